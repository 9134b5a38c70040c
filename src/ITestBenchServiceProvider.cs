/*
 * Has no members; a service entry exposes it as TestBenchServiceProvider.
 */
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
   public interface ITestBenchServiceProvider
   {
   }
}
