/*
 * Has no members; a service entry exposes it as WorkspaceServiceProvider.
 */
namespace Agilent.B1500.Workspace.ServiceInterface
{
   public interface IWorkspaceServiceProvider
   {
   }
}
