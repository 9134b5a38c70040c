/*
 * Logs clients on, returning an int cookie used to fetch the service entry and to log off.
 */
using Agilent.B1500.Security;

namespace Agilent.B1500.Session.ServiceInterface
{
   public interface ISessionServer
   {
      int Logon(StaIdentity identity);

      int Logon(string username, string password);

      void Logoff(int cookie);

      IServiceEntry GetServiceEntry(int cookie);


   }
}
