using System;
using System.Security.Principal;

namespace Agilent.B1500.Security
{
   [Serializable]
   public class StaIdentity
   {
      public StaIdentity(WindowsIdentity identity)
      {
         this.name = identity.Name;
      }

      public string Name
      {
         get
         {
            return this.name;
         }
      }

      private readonly string name;
   }
}
