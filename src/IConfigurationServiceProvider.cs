/*
 * Has no members; a service entry exposes it as ConfigurationServiceProvider.
 */
namespace Agilent.B1500.Instrumentation.Configuration.ServiceInterface
{
   public interface IConfigurationServiceProvider
   {
   }
}
