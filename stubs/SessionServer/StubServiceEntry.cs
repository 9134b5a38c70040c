// Part of the stand-in session server: one session's service entry, whose short lease only a sponsor keeps alive.
using System;
using System.Runtime.Remoting.Lifetime;
using Agilent.B1500.Logging.ServiceInterface;
using Agilent.B1500.Workspace.ServiceInterface;
using Agilent.B1500.Instrumentation.Configuration.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.DialogboxInterface.ServiceInterface;
using Agilent.B1500.Session.ServiceInterface;

namespace Stubs
{
   public class StubServiceEntry : MarshalByRefObject, IServiceEntry
   {
      public override object InitializeLifetimeService()
      {
         ILease lease = (ILease)base.InitializeLifetimeService();
         lease.InitialLeaseTime = TimeSpan.FromSeconds(2);
         lease.RenewOnCallTime = TimeSpan.FromSeconds(2);
         return lease;
      }

      public ILoggingServiceProvider LoggingServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      public IWorkspaceServiceProvider WorkspaceServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      public IConfigurationServiceProvider ConfigurationServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      public ITestBenchServiceProvider TestBenchServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      public IDialogboxServiceProvider DialogboxServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      public ICalibLoggingServiceProvider CalibLoggingServiceProvider
      {
         get
         {
            return this.provider;
         }
      }

      private readonly StubServiceProvider provider = new StubServiceProvider();
   }
}
