// Stand-in session server: the providers a service entry hands out.
using System;
using Agilent.B1500.Logging.ServiceInterface;
using Agilent.B1500.Workspace.ServiceInterface;
using Agilent.B1500.Instrumentation.Configuration.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.DialogboxInterface.ServiceInterface;

namespace Stubs
{
   public class StubServiceProvider : MarshalByRefObject, ILoggingServiceProvider, ICalibLoggingServiceProvider, IWorkspaceServiceProvider,
      IConfigurationServiceProvider, ITestBenchServiceProvider, IDialogboxServiceProvider
   {
   }
}
