/*
 * Exercises the forum client against the stub server at Env.Home. It covers login and cloud
 * sign-in, list sorts and type filters, thread pages, publishing, search, moderation, user info,
 * the blacklist file, a saved setting and the window handle BaseForm shares. All tests use one
 * server, so published threads accumulate; assertions rely on seeded ids, Contains or the newest
 * post rather than fixed counts. The logged-in user is static and carries over between tests, so
 * each test logs in as the account it needs.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ForumCommon;
using Xunit;

namespace Tests
{
    public class ForumTests
    {
        public ForumTests()
        {
            // xUnit builds a new instance for each test, so every test first checks that the
            // server address is set.
            Assert.NotNull(Env.Home);
        }

        [Fact]
        public void RestoresTheSavedSessionOnFirstUse()
        {
            // The session restored on first use is reader's, and Env.RestoredEvent stays false.
            Assert.Equal("reader", Env.RestoredName);
            Assert.False(Env.RestoredEvent);
        }

        [Fact]
        public void LogsInSavesTheSessionAndLoadsTheForumList()
        {
            // Null means onLoginSuccess never fired. The handler is removed again so that later
            // logins do not write to it.
            bool? reLogin = null;
            Action<bool> onLogin = r => reLogin = r;
            Forum.onLoginSuccess += onLogin;
            Assert.True(Forum.Login("admin", "admin123"));
            Forum.onLoginSuccess -= onLogin;
            Assert.True(reLogin);
            Assert.Equal("admin", ini.Read("user", "name", "", Const.iniPath));
            Assert.Equal(Forum.userKey, ini.Read("USER", "Auth", "", Const.iniPath));
            Assert.Contains(Forum.ForumInfoArray, f => f.fid == 2 && f.name == "软件使用");

            // A wrong password returns false and leaves the server's message in ErrorStr.
            Assert.False(Forum.Login("admin", "wrong"));
            Assert.Equal("用户名或密码错误", Forum.ErrorStr);
        }

        [Fact]
        public void CloudSignInTakesTheHostAccountAndARefusalGivesErrorAndRedirect()
        {
            // Without ZDC_UID there is no cloud account to sign in with.
            Environment.SetEnvironmentVariable("ZDC_UID", null);
            Assert.False(Forum.LoginZDC());
            Environment.SetEnvironmentVariable("ZDC_UID", "3");
            Environment.SetEnvironmentVariable("ZDC_NAME", "云用户");
            Environment.SetEnvironmentVariable("ZDC_AUTH", "never-issued");
            try
            {
                // Sign-in succeeds from the variables, but the server never issued this auth. The
                // first request therefore fails with the login prompt, and RdUrl points at the
                // login page.
                Assert.True(Forum.LoginZDC());
                Assert.Equal("云用户", Forum.userName);
                Assert.Null(Forum.GetUserInfo("3"));
                Assert.Equal("请先登录", Forum.ErrorStr);
                Assert.Equal(Env.Home + "user-login.htm", Forum.RdUrl);
            }
            finally
            {
                // Clearing ZDC_UID keeps later tests from taking the cloud path.
                Environment.SetEnvironmentVariable("ZDC_UID", null);
            }
        }

        private static int[] Tids(int sort, int fid, int[] typeid) => Forum.GetForumContent(sort, fid, typeid).threadlist.Select(t => t.tid).ToArray();

        [Fact]
        public void HomeListFollowsEachSortAndForumListFollowsTypeFilters()
        {
            Assert.True(Forum.Login("reader", "reader"));
            Assert.True(Forum.Publish(1, new int[4], "排序一", "x"));
            Assert.True(Forum.Publish(1, new int[4], "排序二", "x"));
            // Sort 1 lists the newest thread first, so index 1 is the one published just before
            // the last, "排序一".
            int first = Tids(1, 0, null)[1];
            // Replying moves that thread to the top of sort 0.
            Assert.True(Forum.Repost(1, first, 0, "顶"));
            Assert.Equal(first, Tids(0, 0, null)[0]);
            Assert.Equal(Tids(1, 0, null).OrderByDescending(t => t), Tids(1, 0, null));
            int[] views = Forum.GetForumContent(2, 0, null).threadlist.Select(t => t.views).ToArray();
            Assert.Equal(views.OrderByDescending(v => v), views);
            // Assert.Subset takes the superset first, so sort 3 may list only threads from 1 and
            // 3.
            Assert.Subset(new[] { 1, 3 }.ToHashSet(), Tids(3, 0, null).ToHashSet());
            Assert.DoesNotContain(2, Tids(3, 0, null));

            // In forum 2, type filter 1 leaves only thread 4, while an all-zero filter keeps both
            // 3 and 4.
            Assert.Equal(new[] { 4 }, Tids(0, 2, new[] { 1, 0, 0, 0 }));
            Assert.Equal(new[] { 3, 4 }, Tids(0, 2, new int[4]).OrderBy(t => t));
        }

        [Fact]
        public void ReplyRecordsCarryTheirThreadsFieldsUp()
        {
            // Seeded reply pid 5 belongs to thread 2. Listed among user 2's replies, it carries
            // the thread's subject and the thread author reader, uid 3.
            ThreadList reply = Forum.GetUserThread(1, "2", 1).threadlist.Single(t => t.pid == 5);
            Assert.Equal("求助：软件无法朗读", reply.subject);
            Assert.Equal("reader", reply.username);
            Assert.Equal(3, reply.uid);
            Assert.Equal("1", reply.posts_fmt);
            Assert.Contains(Forum.GetUserThread(0, "2", 1).threadlist, t => t.tid == 2 && t.username == "小明");
        }

        [Fact]
        public void ReadsAThreadByPageAndOneAuthorOnly()
        {
            // Thread 4 in forum 2 shows posts 4 and 5. Extra arguments 2 and 1 leave only post 5,
            // while 2 alone leaves none.
            Assert.Equal(new[] { 4, 5 }, Forum.GetThread(2, 4).postlist.Select(p => p.pid));
            Assert.Equal(new[] { 5 }, Forum.GetThread(2, 4, 2, 1).postlist.Select(p => p.pid));
            Assert.Empty(Forum.GetThread(2, 4, 2).postlist);
        }

        [Fact]
        public void PublishesRepliesAndEditsWithEncodedTextAndTail()
        {
            Assert.True(Forum.Login("小明", "xiaoming"));
            // The subject holds & and % and the message a newline, to check that they survive the
            // round trip.
            Assert.True(Forum.Publish(1, new[] { 1, 0, 0, 0 }, "标题 & 100%", "第一行\n第二行"));
            ThreadList mine = Forum.GetUserThread(0, Forum.userID, 1).threadlist[0];
            Assert.Equal("标题 & 100%", mine.subject);
            Assert.True(Forum.Repost(1, mine.tid, 0, "回复&"));
            ThreadList[] posts = Forum.GetThread(1, mine.tid).postlist;
            // Replying with a pid quotes that post: its author and message are wrapped in quote
            // tags before the new text.
            Assert.True(Forum.Repost(1, mine.tid, posts[1].pid, "引用"));
            Assert.True(Forum.Edit(1, posts[0].pid, new[] { 1, 0, 0, 0 }, "新 & 标题", "改过\n"));

            Thread thread = Forum.GetThread(1, mine.tid);
            Assert.Equal("新 & 标题", thread.subject);
            // The edited first post has its newline turned into <br /> and gets no [tail], while
            // each reply has [tail] appended.
            Assert.Equal(new[] { "改过<br />", "回复&[tail]", "[quote]小明: 回复&[tail][/quote]引用[tail]" }, thread.postlist.Select(p => p.message));
        }

        [Fact]
        public void SearchRemovesTheHighlightAndCountsPagesOfThirty()
        {
            Assert.True(Forum.Login("reader", "reader"));
            ForumContent found = Forum.Search("快捷键", 1);
            Assert.Equal("读屏软件快捷键整理", found.threadlist.Single().subject);
            Assert.Equal(1, found.totalpage);
            for (int i = 0; i < 65; i++)
            {
                Assert.True(Forum.Publish(1, new int[4], $"翻页{i}", "x"));
            }
            // 65 matches at thirty per page give pages of 30, 30 and 5, so three pages.
            Assert.Equal(3, Forum.Search("翻页", 1).totalpage);
        }

        [Fact]
        public void ModerationActionsSendTheFieldsOfTheirKind()
        {
            string error = null;
            Assert.True(Forum.Login("reader", "reader"));
            Assert.True(Forum.Publish(1, new int[4], "管理测试", "正文"));
            int tid = Forum.GetUserThread(0, Forum.userID, 1).threadlist[0].tid;
            Assert.True(Forum.Repost(1, tid, 0, "回复"));
            int pid = Forum.GetThread(1, tid).postlist[1].pid;
            bool Mod(Forum.ModType type, int fid2 = 0, int[] typeids = null, int rank = 0, int credits = 0) =>
                Forum.Mod(type, 1, tid, pid, fid2, typeids, rank, credits, credits, 0, "", ref error);
            // Looks only at the first page of sort 0, where the test's thread sits as the newest.
            ThreadList Listed(int fid, int[] typeid = null) => Forum.GetForumContent(0, fid, typeid ?? new int[4]).threadlist.SingleOrDefault(x => x.tid == tid);

            // Reader cannot moderate, so the first action is refused and error holds "无权管理".
            Assert.False(Mod(Forum.ModType.close));
            Assert.Equal("无权管理", error);
            Assert.True(Forum.Login("admin", "admin123"));
            Assert.True(Mod(Forum.ModType.close));
            Assert.Equal(1, Listed(1).closed);
            Assert.False(Forum.Repost(1, tid, 0, "关闭后"));
            Assert.True(Mod(Forum.ModType.open));
            Assert.Equal(0, Listed(1).closed);
            Assert.True(Mod(Forum.ModType.top, rank: 2));
            Assert.Equal(2, Listed(1).top);
            Assert.True(Mod(Forum.ModType.digest, rank: 1));
            Assert.Contains(tid, Tids(3, 0, null));
            Assert.True(Mod(Forum.ModType.type, typeids: new[] { 2, 0, 0, 0 }));
            Assert.NotNull(Listed(1, new[] { 2, 0, 0, 0 }));
            Assert.True(Mod(Forum.ModType.shield, rank: 1));
            Assert.Equal("该帖已被屏蔽", Forum.GetThread(1, tid).postlist[1].message);
            // The reply's author is reader, uid 3, so rating it adds the credits to that account.
            int before = Forum.GetUserInfo("3").credits;
            Assert.True(Mod(Forum.ModType.rate, credits: 5));
            Assert.Equal(before + 5, Forum.GetUserInfo("3").credits);
            Assert.True(Mod(Forum.ModType.down));
            // Pushing the thread down puts it last on the home list's last page, which is reached
            // through totalpage.
            Assert.Equal(tid, Forum.GetForumContent(0, 0, null, Forum.GetForumContent(0, 0, null).totalpage).threadlist.Last().tid);
            Assert.True(Mod(Forum.ModType.move, fid2: 3));
            Assert.NotNull(Listed(3));
            Assert.Null(Listed(1));
            Assert.True(Mod(Forum.ModType.delete));
            Assert.Null(Forum.GetThread(3, tid));
        }

        [Fact]
        public void UserInfoOfOneselfAndOfAnother()
        {
            Assert.True(Forum.Login("小明", "xiaoming"));
            Assert.Equal("小明", Forum.GetUserInfo(Forum.userID).username);
            UserInfo other = Forum.GetUserInfo("1");
            Assert.Equal("admin", other.username);
            Assert.True(other.threads >= 2);
        }

        [Fact]
        public void BlacklistIsReadFromAndKeptInItsFile()
        {
            // The seeded file holds ids 7 and 8, the latter named "a=b". Each line is the id, "=",
            // then the name, and the name may itself contain "=".
            Assert.True(Blacklist.Exists(7));
            Assert.Contains("a=b", Blacklist.NameList);
            Blacklist.Add(9, "新");
            Assert.Throws<ArgumentException>(() => Blacklist.Add(9, "again"));
            Blacklist.Remove(7);
            Assert.False(Blacklist.Exists(7));
            // After the changes the file lists only 8 and the new 9, in that order.
            Assert.Equal(new[] { "8=a=b", "9=新" }, File.ReadAllLines(Const.blacklistPath));
        }

        [Fact]
        public void SaveHistoryDefaultsToTrueAndIsKeptInTheIni()
        {
            Assert.True(Config.SaveHistory);
            Config.SaveHistory = false;
            Assert.False(Config.SaveHistory);
            // The setter writes the bool's ToString, "False", under the settings section.
            Assert.Equal("False", ini.Read("settings", "SaveHistory", "", Const.iniPath));
        }

        [Fact]
        public void BaseFormRecordsTheNewestWindowAndPutsThePreviousBack()
        {
            Env.OnSta(() =>
            {
                // The map is named after the entry assembly, or "debug_ForumCommon" when there is
                // none, so this opens the same map the forms write.
                string name = Assembly.GetEntryAssembly()?.FullName ?? "debug_ForumCommon";
                using (var map = MemoryMappedFile.CreateOrOpen(name, 10))
                using (var view = map.CreateViewAccessor())
                {
                    var first = new BaseForm();
                    first.Show();
                    Application.DoEvents();
                    var second = new BaseForm();
                    second.Show();
                    Application.DoEvents();
                    // The first four bytes hold the handle of the most recently shown BaseForm.
                    // Closing that form writes back the one shown before it.
                    Assert.Equal(second.Handle.ToInt32(), view.ReadInt32(0));
                    second.Close();
                    Assert.Equal(first.Handle.ToInt32(), view.ReadInt32(0));
                    first.Close();
                }
            });
        }
    }
}
