/*
 * Console walk-through that sets Const from the command line and then calls the forum API in a
 * fixed order, printing each result through Show. The order is: restored session, sign-in, login,
 * listings, publish, reply, edit, read, search, user info and closing a thread. The steps after
 * publishing work on the first entry of the user's own thread list, so their order must be kept.
 * It ends with the blacklist, a settings toggle and the machine details.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ForumCommon;
using RackAssistant;


namespace ForumExample
{
    /// <summary>
    /// 论坛客户端示例：依次调用 ForumCommon 的每项功能并打印结果
    /// 用法：ForumExample 论坛地址 appkey seckey 用户名 密码 设置文件 黑名单文件
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // UTF-8 without a byte-order mark, so the Chinese text prints and no BOM is written
            // first.
            Console.OutputEncoding = new UTF8Encoding(false);
            // Seven arguments are needed. With fewer, an index here throws before any forum call.
            Const.homePage = args[0];
            Const.appKey = args[1];
            Const.secKey = args[2];
            Const.iniPath = Path.GetFullPath(args[5]);
            Const.blacklistPath = Path.GetFullPath(args[6]);
            Const.tail = "\n—— 来自论坛示例";

            Show("restored session", Forum.userName ?? "(none)");
            Forum.onLoginSuccess += reLogin => Console.WriteLine($"login event: re-login {reLogin}");
            Show("cloud sign-in", $"{Forum.LoginZDC()} {Forum.userName}");
            Show("log in", $"{Forum.Login(args[3], args[4])} {Forum.userName} uid {Forum.userID}");
            Show("forum list", string.Join(", ", Forum.ForumInfoArray.Select(f => $"{f.fid} {f.name}")));
            Show("home threads by last post", Threads(Forum.GetForumContent(0, 0, null, 1)));
            // The first board is used for publishing and for the board listing below. An empty
            // list throws here.
            int fid = Forum.ForumInfoArray[0].fid;
            Show("publish", Forum.Publish(fid, new int[4], "示例主题", "第一行\n第二行"));
            // The first entry on the user's first page of threads becomes the thread for the
            // reply, edit, read and close steps. An empty page throws here.
            ThreadList mine = Forum.GetUserThread(0, Forum.userID, 1).threadlist[0];
            Show("reply", Forum.Repost(fid, mine.tid, 0, "示例回复"));
            Thread thread = Forum.GetThread(fid, mine.tid);
            // postlist[0] is the thread's first post, which gets the new subject and text.
            Show("edit", Forum.Edit(fid, thread.postlist[0].pid, new int[4], "示例主题（已编辑）", "编辑后的内容"));
            // The thread is read again after the edit, so the read line shows the changed text.
            thread = Forum.GetThread(fid, mine.tid);
            Show("read", $"{thread.subject}: " + string.Join(" | ", thread.postlist.Select(p => $"{p.username}: {p.message}")));
            Show("search 示例", Threads(Forum.Search("示例", 1)));
            Show("forum threads", Threads(Forum.GetForumContent(0, fid, new int[4], 1)));
            Show("my threads", Threads(Forum.GetUserThread(0, Forum.userID, 1)));
            Show("my replies", Threads(Forum.GetUserThread(1, Forum.userID, 1)));
            UserInfo me = Forum.GetUserInfo(Forum.userID);
            Show("my info", me == null ? null : $"{me.username} threads {me.threads} posts {me.posts} credits {me.credits}");
            UserInfo other = Forum.GetUserInfo("2");
            Show("user 2", other == null ? null : $"{other.username} threads {other.threads} posts {other.posts}");
            string error = null;
            // Mod also reports through error, passed by ref and printed after the result. The
            // reply that follows shows how the closed thread responds.
            Show("close the thread", $"{Forum.Mod(Forum.ModType.close, fid, mine.tid, 0, 0, null, 0, 0, 0, 0, "", ref error)} {error}");
            Show("reply to the closed thread", Forum.Repost(fid, mine.tid, 0, "再回复"));

            if (!Blacklist.Exists(3))
            {
                Blacklist.Add(3, "reader");
            }
            // Zip pairs the two lists by position and stops at the shorter one.
            Console.WriteLine("blacklist: " + string.Join(", ", Blacklist.UidList.Zip(Blacklist.NameList, (uid, name) => $"{uid}={name}")));
            Blacklist.Remove(3);
            Console.WriteLine($"blacklist after removing 3: {string.Join(", ", Blacklist.NameList)} (3 listed: {Blacklist.Exists(3)})");
            Config.SaveHistory = !Config.SaveHistory;
            Console.WriteLine($"save history: {Config.SaveHistory}");
            Console.WriteLine($"computer: cpu {Computer.GetCpuID()}, mac {Computer.GetMacAddress()}, board {Computer.GetDiskID()}, disk {Computer.GetRealDiskID()}, "
                + $"ip {Computer.GetIPAddress()}, user {Computer.GetUserName()}, name {Computer.GetComputerName()}, system {Computer.GetSystemType()}");
        }


        /// <summary>
        /// A null page gives null, which Show prints as nothing. A null threadlist inside a page
        /// would throw.
        /// </summary>
        private static string Threads(ForumContent fc)
        {
            return fc == null ? null : $"{fc.totalpage} page(s): " + string.Join(" | ", fc.threadlist.Select(t => $"{t.tid} {t.subject} ({t.username}, {t.posts_fmt} replies)"));
        }


        private static void Show(string job, object result)
        {
            // result is computed before Show runs, so ErrorStr is read after the call. It is
            // appended only when it is set.
            Console.WriteLine($"{job}: {result}{(Forum.ErrorStr == null ? "" : $" [error: {Forum.ErrorStr}]")}");
        }
    }
}
