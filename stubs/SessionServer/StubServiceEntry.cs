// Stand-in session server: a session's service entry; only a sponsor keeps its short lease alive.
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

      public ILoggingServiceProvider LoggingServiceProvider => this.provider;
      public IWorkspaceServiceProvider WorkspaceServiceProvider => this.provider;
      public IConfigurationServiceProvider ConfigurationServiceProvider => this.provider;
      public ITestBenchServiceProvider TestBenchServiceProvider => this.provider;
      public IDialogboxServiceProvider DialogboxServiceProvider => this.provider;
      public ICalibLoggingServiceProvider CalibLoggingServiceProvider => this.provider;

      private readonly StubServiceProvider provider = new StubServiceProvider();
   }
}
