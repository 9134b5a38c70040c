/*
 * xUnit builds one instance per test, so each test gets its own stub server process, started under
 * mono with the credentials tester and secret. Tests act on the session field, and Dispose logs
 * that session off and makes sure the server has exited.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Agilent.B1500.Session.ServiceInterface;
using Xunit;

namespace Tests
{
   // One class: StaSession's channel is process-wide, so one session at a time.
   public class StaSessionTests : IDisposable
   {
      public StaSessionTests()
      {
         string server = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "SessionServer.exe");
         this.server = Process.Start(new ProcessStartInfo("mono", "\"" + server + "\" tester secret") { UseShellExecute = false, RedirectStandardOutput = true });
         // Waiting for the ready line means the server's channel and object are registered before
         // any logon.
         Assert.Equal("ready", this.server.StandardOutput.ReadLine());
      }

      public void Dispose()
      {
         this.session.Logoff();
         if (!this.server.HasExited)
         {
            this.server.Kill();
         }
         // Waiting for exit frees the server's port name before the next test starts another
         // server on it.
         this.server.WaitForExit();
      }

      [Fact]
      public void LogonAsCurrentUserStaysConnectedPastTheLeaseTime()
      {
         Assert.Throws<ArgumentNullException>(() => new StaSession("", 1500));
         this.session.Logon();
         Assert.True(this.session.IsConnected);
         // Six seconds is three times the stub entry's two-second lease, so the session must keep
         // that lease alive.
         Thread.Sleep(6000);
         Assert.True(this.session.IsConnected);
         Assert.NotNull(this.session.ServiceEntry.CalibLoggingServiceProvider);
      }

      [Fact]
      public void LogonWithWrongPasswordIsRefusedAndReleasesTheChannel()
      {
         Exception refusal = Assert.Throws<UnauthorizedAccessException>(() => this.session.Logon("tester", "wrong"));
         Assert.Equal("Logon refused for tester", refusal.Message);
         Assert.False(this.session.IsConnected);
         // The refused session is replaced by a new one to show the channel was released and can
         // be taken again.
         this.session = new StaSession();
         this.session.Logon("tester", "secret");
         Assert.True(this.session.IsConnected);
      }

      [Fact]
      public void LogoffEndsTheSessionOnBothSides()
      {
         this.session.Logon("tester", "secret");
         // A second logon ends the first, because the expected output below has logoff 1 before
         // logon tester 2.
         this.session.Logon("tester", "secret");
         this.session.Logoff();
         Assert.False(this.session.IsConnected);
         Assert.Null(this.session.ServiceEntry);
         // Killing the server first lets ReadToEnd return at end of stream, and the constructor
         // has already read the ready line.
         this.server.Kill();
         this.server.WaitForExit();
         Assert.Equal("logon tester 1\nlogoff 1\nlogon tester 2\nlogoff 2\n", this.server.StandardOutput.ReadToEnd());
      }

      [Fact]
      public void ServerGoneTurnsNotConnected()
      {
         this.session.Logon();
         this.server.Kill();
         this.server.WaitForExit();
         Assert.False(this.session.IsConnected);
      }

      private StaSession session = new StaSession();
      private readonly Process server;
   }
}
