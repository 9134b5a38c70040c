// Stand-in for the measurement service's session server, which commands instruments and is not rebuilt here.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Agilent.B1500.Security;
using Agilent.B1500.Session.ServiceInterface;

namespace Stubs
{
   public class StubSessionServer : MarshalByRefObject, ISessionServer
   {
      public static void Main(string[] args)
      {
         LifetimeServices.LeaseManagerPollTime = TimeSpan.FromSeconds(1);
         string[] address = ((string)typeof(StaSession).GetField("url", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new StaSession())).Split('/');
         BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
         provider.TypeFilterLevel = TypeFilterLevel.Full;
         IDictionary properties = new Hashtable();
         properties["portName"] = address[2];
         ChannelServices.RegisterChannel(new IpcChannel(properties, null, provider), false);
         RemotingServices.Marshal(new StubSessionServer(args[0], args[1]), address[3]);
         Console.WriteLine("ready");
         Thread.Sleep(Timeout.Infinite);
      }

      public StubSessionServer(string userName, string password)
      {
         this.userName = userName;
         this.password = password;
      }

      public override object InitializeLifetimeService()
      {
         return null;
      }

      public int Logon(StaIdentity identity)
      {
         return this.addEntry(identity.Name);
      }

      public int Logon(string userName, string password)
      {
         if (userName != this.userName || password != this.password)
         {
            throw new UnauthorizedAccessException("Logon refused for " + userName);
         }
         return this.addEntry(userName);
      }

      public void Logoff(int cookie)
      {
         this.entries.TryRemove(cookie, out _);
         Console.WriteLine("logoff " + cookie);
      }

      public IServiceEntry GetServiceEntry(int cookie)
      {
         if (!this.entries.TryGetValue(cookie, out StubServiceEntry entry))
         {
            throw new ArgumentException("No session for cookie " + cookie);
         }
         return entry;
      }

      private int addEntry(string name)
      {
         int cookie = Interlocked.Increment(ref this.lastCookie);
         this.entries[cookie] = new StubServiceEntry();
         Console.WriteLine("logon " + name + " " + cookie);
         return cookie;
      }

      private readonly string userName;
      private readonly string password;
      private readonly ConcurrentDictionary<int, StubServiceEntry> entries = new ConcurrentDictionary<int, StubServiceEntry>();
      private int lastCookie;
   }
}
