/*
 * Logs a StaSession on, taking two arguments as user name and password and any other count as a
 * logon without them, prints its state and service entry, then logs off and prints the state
 * again.
 */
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
            // Exit code 1 reports a failed logon.
            return 1;
         }
         Console.WriteLine("IsConnected: " + session.IsConnected);
         Console.WriteLine("Service entry handed: " + session.ServiceEntry);
         session.Logoff();
         Console.WriteLine("IsConnected: " + session.IsConnected);
         return 0;
      }
   }
}
