using System;
using Agilent.B1500.Session.ServiceInterface;

namespace Example
{
   public static class Program
   {
      public static int Main(string[] args)
      {
         StaSession session = new StaSession();
         try
         {
            if (args.Length == 2)
            {
               session.Logon(args[0], args[1]);
            }
            else
            {
               session.Logon();
            }
         }
         catch (Exception e)
         {
            Console.WriteLine("Logon failed: " + e.Message);
            return 1;
         }
         Console.WriteLine("IsConnected: " + session.IsConnected);
         IServiceEntry entry = session.ServiceEntry;
         Console.WriteLine("Providers handed: Logging {0}, Workspace {1}, Configuration {2}, TestBench {3}, Dialogbox {4}, CalibLogging {5}",
            entry.LoggingServiceProvider != null, entry.WorkspaceServiceProvider != null, entry.ConfigurationServiceProvider != null,
            entry.TestBenchServiceProvider != null, entry.DialogboxServiceProvider != null, entry.CalibLoggingServiceProvider != null);
         session.Logoff();
         Console.WriteLine("IsConnected: " + session.IsConnected);
         return 0;
      }
   }
}
