using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using 酒店叫醒系统.Interface;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    /// <summary>
    /// Starts the REST stand-in (stubs/RestServer, built by the solution) on a free port, keeps its console
    /// lines, points CCPCall at it and hands RestHttpAPI this fixture's callbacks.
    /// </summary>
    public class RestServerFixture : IDisposable, IRestCommonInterface, IRestInstantMessageInterface
    {
        private readonly Process server;
        private readonly List<string> console = new List<string>();
        private readonly BlockingCollection<object[]> answers = new BlockingCollection<object[]>();

        public RestServerFixture()
        {
            // The tests and the stand-in share a time zone where it is now evening, so that a 12-hour
            // clock in the signed timestamp is 12 hours off.
            int offset = (18 - DateTime.UtcNow.Hour + 24) % 24;
            // Example: at 03 UTC, (18 - 3 + 24) % 24 = 15, which becomes -9 and yields Etc/GMT+9,
            // where it is 18:00. This keeps the offset between -9 and 14.
            offset = offset > 14 ? offset - 24 : offset;
            // Etc zone names carry the opposite sign, so a zone ahead of UTC is written Etc/GMT-;
            // the child process inherits this variable.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            // Drops the cached zone data so that this process looks up its local zone again.
            TimeZoneInfo.ClearCachedData();

            int port = FreePort();

            // tests/bin/<configuration>/net48/ -> stubs/RestServer/bin/<configuration>/net10.0/
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string dll = Path.Combine(output.Parent.Parent.Parent.Parent.FullName, "stubs", "RestServer", "bin", output.Parent.Name, "net10.0", "RestServer.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls https://localhost:" + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            server = Process.Start(start);
            // Only standard output lines pulse the waiters; error lines are kept as well but are
            // seen only when a waiter's 500 ms wait times out.
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (console) { console.Add(e.Data); Monitor.PulseAll(console); } };
            server.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (console) { console.Add(e.Data); } };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            WaitForConsole(line => line.Contains("Now listening on"));

            var config = CCPCall.instance.configInfo;
            config.main_account = "mainaccount";
            config.main_token = "maintoken";
            config.sub_account = "subaccount";
            config.sub_token = "subtoken";
            config.app_id = "wakeupapp";
            config.rest_IP = "localhost";
            config.port = port.ToString();
            RestHttpAPI.instance.commonInterface = this;
            RestHttpAPI.instance.restIMInterface = this;
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick one, and it is read back before the listener releases
            // it.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }

        /// <summary>Waits for a console line of the stand-in that matches.</summary>
        public string WaitForConsole(Func<string, bool> match)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            lock (console)
            {
                string found;
                // This searches every line since start, so each match must be narrow enough not to
                // hit an earlier test's line; the tests use a different phone number each time.
                while ((found = console.FirstOrDefault(match)) == null)
                {
                    Assert.True(DateTime.Now < end, "stand-in console: " + string.Join("\n", console));
                    // Wait releases the lock until a pulse arrives or 500 ms pass, and then the
                    // list is searched again.
                    Monitor.Wait(console, 500);
                }
                return found;
            }
        }

        /// <summary>Waits for the next callback, which must be the one named; gives its arguments.</summary>
        public object[] Next(string callback)
        {
            object[] answer;
            // Waits up to 30 s; a callback with another name fails the test instead of being
            // skipped.
            Assert.True(answers.TryTake(out answer, 30000), "no answer for " + callback);
            Assert.Equal(callback, answer[0]);
            return answer;
        }

        private void Add(params object[] answer) { answers.Add(answer); }

        public void onLandingCalls(MarkingCallInfo data) { Add("onLandingCalls", data); }
        public void onCreateGroup(int reason, string groupId) { Add("onCreateGroup", reason, groupId); }
        public void onModifyGroup(int reason, string groupId) { Add("onModifyGroup", reason, groupId); }
        public void onDeleteGroup(int reason, string groupId) { Add("onDeleteGroup", reason, groupId); }
        public void onGetPublicGroups(int reason, string updateTime, List<GroupInfo> groups) { Add("onGetPublicGroups", reason, updateTime, groups); }
        public void onSearchPublicGroups(int reason, List<GroupInfo> groups) { Add("onSearchPublicGroups", reason, groups); }
        public void onQueryGroupDetail(int reason, GroupDetail group) { Add("onQueryGroupDetail", reason, group); }
        public void onJoinGroup(int reason, string groupId) { Add("onJoinGroup", reason, groupId); }
        public void onInviteJoinGroup(int reason, string groupId) { Add("onInviteJoinGroup", reason, groupId); }
        public void onDeleteGroupMember(int reason, string groupId) { Add("onDeleteGroupMember", reason, groupId); }
        public void onLogoutGroup(int reason, string groupId) { Add("onLogoutGroup", reason, groupId); }
        public void onQueryMember(int reason, string groupId, List<IMMember> members) { Add("onQueryMember", reason, groupId, members); }
        public void onQueryGroup(int reason, List<GroupInfo> groups) { Add("onQueryGroup", reason, groups); }
        public void onForbidSpeak(int reason, string groupId) { Add("onForbidSpeak", reason, groupId); }
        public void onAskJoin(int reason, string groupId) { Add("onAskJoin", reason, groupId); }
        public void onInviteGroup(int reason, string groupId) { Add("onInviteGroup", reason, groupId); }
        public void onSetGroupMsg(int reason, string groupId) { Add("onSetGroupMsg", reason, groupId); }
        public void onQueryMemberCard(int reason, IMMemberCard memberCard) { Add("onQueryMemberCard", reason, memberCard); }
        public void onModifyMemberCard(int reason, string groupId) { Add("onModifyMemberCard", reason, groupId); }
    }

    /// <summary>
    /// This collection never runs beside others, because its tests change the shared configuration
    /// and read one queue.
    /// </summary>
    [CollectionDefinition("REST", DisableParallelization = true)]
    public class RestCollection : ICollectionFixture<RestServerFixture>
    {
    }
}
