/*
 * Has no members; a service entry exposes it as LoggingServiceProvider.
 */
namespace Agilent.B1500.Logging.ServiceInterface
{
   public interface ILoggingServiceProvider
   {
   }
}
