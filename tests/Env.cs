using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ForumCommon;
using Newtonsoft.Json.Linq;

namespace Tests
{
    /// The stub server on a free loopback port, ForumCommon's Const pointed at it and at files in a
    /// fresh folder, and a session saved there by an earlier "run", before Forum is first used.
    internal static class Env
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Home;
        public static readonly string RestoredName;
        public static bool? RestoredEvent;

        static Env()
        {
            Directory.CreateDirectory(Dir);
            // One process holds the server, the add-in's windows and Mono's sound player, which blocks a
            // pool thread without a sound card; Mono's pool starts with a thread a core and grows slowly.
            System.Threading.ThreadPool.SetMinThreads(16, 16);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new StubServer.Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")).Start();
            Home = $"http://127.0.0.1:{port}/";

            Const.homePage = Home;
            Const.appKey = "stub-appkey";
            Const.secKey = "stub-seckey";
            Const.tail = "[tail]";
            Const.iniPath = Path.Combine(Dir, "forum.ini");
            Const.blacklistPath = Path.Combine(Dir, "blacklist.txt");
            File.WriteAllText(Const.blacklistPath, "7=老用户\n8=a=b");

            JToken user = JObject.Parse(Request.post(Home + "user-login.htm", $"appkey=stub-appkey&seckey=stub-seckey&email=reader&password={StubServer.Server.Md5("reader")}"))["message"]["user"];
            ini.Write("user", "uid", (string)user["uid"], Const.iniPath);
            ini.Write("user", "name", (string)user["username"], Const.iniPath);
            ini.Write("user", "auth", (string)user["auth"], Const.iniPath);
            Forum.onLoginSuccess += reLogin => RestoredEvent = RestoredEvent ?? reLogin;
            RestoredName = Forum.userName;
        }

        /// Runs the action on an STA thread, as Windows Forms needs, and rethrows what it threw.
        public static void OnSta(Action action)
        {
            Exception failure = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw failure;
            }
        }
    }
}
