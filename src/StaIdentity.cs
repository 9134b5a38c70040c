/*
 * Holds only a Windows identity's name, and being serializable, remoting copies it across by
 * value.
 */
using System;
using System.Security.Principal;

namespace Agilent.B1500.Security
{
   [Serializable]
   public class StaIdentity
   {
      public StaIdentity(WindowsIdentity identity)
      {
         this.Name = identity.Name;
      }

      public string Name { get; }
   }
}
