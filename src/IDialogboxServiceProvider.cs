/*
 * Has no members; a service entry exposes it as DialogboxServiceProvider.
 */
namespace Agilent.B1500.DialogboxInterface.ServiceInterface
{
   public interface IDialogboxServiceProvider
   {
   }
}
