/*
 * Keeps a client connected to a remote session server over .NET Remoting IPC. Logon tears down any
 * earlier session, registers a channel, gets a server proxy and logs on for a cookie. It then
 * fetches that cookie's service entry and sponsors its remote lease; Logoff reverses these steps,
 * ignoring errors. The private helpers set and clear the shared fields in pairs.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;
using Agilent.B1500.Security;

namespace Agilent.B1500.Session.ServiceInterface
{
   public class StaSession
   {
      public StaSession()
         : this("localhost",1500)
      {
          
      }

      public StaSession(string server,int port)
      {
         // A null or empty server throws; the channel and proxy are created only at Logon.
         if (server != null && server.Length > 0)
         {
            this.url = "ipc://EasyEXPERTSvcIPC/SessionServer";
            channel = null;
            session = null;
            service = null;
            lease = null;
            sponsor = null;
            cookie = 0;
         }
         else
         {
            throw new ArgumentNullException();
         }
      }

      public IServiceEntry ServiceEntry
      {
         get
         {
            return getServiceEntry();
         }
      }

      private IServiceEntry getServiceEntry()
      {
         IServiceEntry valueReturned = null;
         if (IsConnected) valueReturned = service;
         return valueReturned;
      }

      public bool IsConnected
      {
         get
         {
            return getConnectionStatus();
         }
      }

      private bool getConnectionStatus()
      {
         bool valueReturned = false;
         // True only when the lease is Active or Renewing; any failure reading the remote state
         // yields false.
         if (session != null && service != null)
         {
            try
            {
               LeaseState state = lease.CurrentState;
               if(state == LeaseState.Active || state == LeaseState.Renewing)
               {
                  valueReturned = true;
               }
            }
            catch
            {
            }
         }
         return valueReturned;
      }

      public void Logon()
      {
         // Drops any earlier logon first, so a repeated Logon leaves one live session.
         Logoff();
         connectSession();
         try
         {
            StaIdentity identity = new StaIdentity(WindowsIdentity.GetCurrent());
            cookie = session.Logon(identity);
         }
         catch
         {
            // A failed server logon holds no cookie, so only the channel is dropped; a later
            // connectService failure calls Logoff to release the cookie too.
            disconnectSession();
            throw;
         }
         try
         {
            connectService();
         }
         catch
         {
            Logoff();
            throw;
         }
      }

      public void Logon(string userName, string password)
      {
         Logoff();
         connectSession();
         try
         {
            cookie = session.Logon(userName, password);
         }
         catch
         {
            disconnectSession();
            throw;
         }
         try
         {
            connectService();
         }
         catch
         {
            Logoff();
            throw;
         }
      }

      public void Logoff()
      {
         disconnectService();
         try
         {
            // Before any Logon the proxy is null and this call throws; like a server failure it is
            // swallowed, and cookie keeps its value.
            session.Logoff(cookie);
            cookie = 0;
         }
         catch
         {
         }
         disconnectSession();
      }

      private void connectSession()
      {
         if (session == null)
         {
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            // Full deserialization lets calls from the server, such as renewal requests to the
            // sponsor, carry object references.
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary ht = new Hashtable();
            // A new GUID port name per connection avoids collisions between clients and between
            // reconnects.
            ht["portName"] = Guid.NewGuid().ToString();
            channel = new IpcChannel(ht, null, provider);
            ChannelServices.RegisterChannel(channel, false);
            // This only builds a proxy; an unreachable server surfaces at the first remote call.
            session = (ISessionServer)Activator.GetObject(typeof(ISessionServer), this.url);
         }
      }

      private void disconnectSession()
      {
         session = null;
         if (channel != null)
         {
            try
            {
               ChannelServices.UnregisterChannel(this.channel);
            }
            catch (RemotingException)
            {

            }
            channel = null;
         }
      }

      /// <summary>
      /// While registered on the service entry's lease, renews that lease by 60 seconds at each
      /// request.
      /// </summary>
      private class SessionSponsor : MarshalByRefObject, ISponsor
      {
         public SessionSponsor()
            : base()
         {

         }

         public TimeSpan Renewal(ILease lease)
         {
            return TimeSpan.FromSeconds(renewalTime);
         }

         public override Object InitializeLifetimeService()
         {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
               // A zero initial lease time gives the sponsor an infinite lifetime, so the server
               // can keep calling it.
               lease.InitialLeaseTime = TimeSpan.Zero;
            }
            return lease;
         }

         private const int renewalTime = 60;
      }

      private void connectService()
      {
         if (service == null)
         {
            // Fields are set only after the sponsor is registered, so a failure here leaves the
            // service disconnected.
            IServiceEntry serviceEntry = session.GetServiceEntry(cookie);
            ILease newLease = (ILease)RemotingServices.GetLifetimeService((MarshalByRefObject)serviceEntry);
            SessionSponsor newSponsor = new SessionSponsor();
            newLease.Register(newSponsor);
            service = serviceEntry;
            lease = newLease;
            sponsor = newSponsor;
         }
      }

      private void disconnectService()
      {
         if (service != null)
         {
            try
            {
               // Fails if the server is gone; the references are cleared anyway.
               lease.Unregister(sponsor);
            }
            catch
            {
            }
            service = null;
            lease = null;
            sponsor = null;
         }
      }

      private readonly string url;
      private IpcChannel channel;
      private ISessionServer session;
      private IServiceEntry service;
      private ILease lease;
      private SessionSponsor sponsor;
      /// <summary>
      /// Zero after a successful server Logoff.
      /// </summary>
      private int cookie;
   }
}
