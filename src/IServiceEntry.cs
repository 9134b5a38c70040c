/*
 * Groups, as read-only properties, the service providers a client reaches through one remote entry
 * point, one provider per service area. An ISessionServer returns an instance for a logon cookie,
 * and StaSession hands it out only while connected.
 */
using Agilent.B1500.Logging.ServiceInterface;
using Agilent.B1500.Workspace.ServiceInterface;
using Agilent.B1500.Instrumentation.Configuration.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.DialogboxInterface.ServiceInterface;

namespace Agilent.B1500.Session.ServiceInterface
{
   public interface IServiceEntry
   {
      ILoggingServiceProvider LoggingServiceProvider { get; }

      IWorkspaceServiceProvider WorkspaceServiceProvider { get; }

      IConfigurationServiceProvider ConfigurationServiceProvider { get; }

      ITestBenchServiceProvider TestBenchServiceProvider { get; }

      IDialogboxServiceProvider DialogboxServiceProvider { get; }

      ICalibLoggingServiceProvider CalibLoggingServiceProvider { get; }

   }

}
