/*
 * Runs the add-in's window against the stub server and checks categories, paging, search, playback
 * keys, tempo and volume, output devices, downloads, desktop hand-offs, sharing and startup
 * arguments. The class fixture writes the settings once for all tests and restores the earlier ini
 * afterwards. Each test starts its own AddInRun and closes it. Actions go through AddInRun by
 * control and handler name, and results are read from rows, button captions, the ini and the
 * recorded host calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ForumCommon;
using RalveZa;
using Xunit;

namespace Tests
{
    public class MainWindowTests : IClassFixture<AddInSettings>
    {
        /// <summary>
        /// Lecture titles numbered from and to inclusive, so Lectures(11, 20) gives ten names.
        /// </summary>
        private static string[] Lectures(int from, int to) => Enumerable.Range(from, to - from + 1).Select(n => $"心理健康第{n}讲").ToArray();

        [Fact]
        public void StartsWithTheCategoriesTheFirstCategorysLecturesAndTheKeptVolume()
        {
            using (var run = new AddInRun())
            {
                Assert.Equal(new[] { "心理健康", "电脑技术", "文学欣赏" }, run.On(() => ((TreeView)run["categoryTreeView"]).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                // The first category has 23 lectures, and a page shows ten of them followed by a
                // paging row.
                Assert.Equal(Lectures(1, 10).Concat(new[] { "下一页" }), run.Rows);
                Assert.Equal(35, run.On(() => ((TrackBar)run["volumeTrackBar"]).Value));
            }
        }

        [Fact]
        public void OpensACategoryAndItsPagingRowsLoadTheirPages()
        {
            using (var run = new AddInRun())
            {
                var tree = (TreeView)run["categoryTreeView"];
                run.Do(() => tree.SelectedNode = tree.Nodes[1]);
                // Return on a node loads it as a double click does. This category fits on one
                // page, so it gets no paging row.
                run.Call("categoryTreeView_KeyDown", tree, new KeyEventArgs(Keys.Return));
                AddInRun.Until(() => run.Rows.Length == 3);
                Assert.Equal(new[] { "读屏软件入门", "网页浏览技巧", "文字处理基础" }, run.Rows);

                run.Do(() => tree.SelectedNode = tree.Nodes[0]);
                run.Call("categoryTreeView_DoubleClick", tree, EventArgs.Empty);
                AddInRun.Until(() => run.Rows.Length == 11);
                // On the first page, row 10 is the next-page row. On page 2 it is followed by the
                // previous-page row at 11.
                run.Activate(10);
                Assert.Equal(Lectures(11, 20).Concat(new[] { "下一页", "上一页" }), run.Rows);
                run.Activate(10);
                // Page 3 holds lectures 21 to 23, so its previous-page row is at 3 and its home
                // row at 4.
                Assert.Equal(Lectures(21, 23).Concat(new[] { "上一页", "回首页" }), run.Rows);
                run.Activate(3);
                Assert.Equal(Lectures(11, 20).Concat(new[] { "下一页", "上一页" }), run.Rows);
                run.Activate(10);
                run.Activate(4);
                Assert.Equal(Lectures(1, 10).Concat(new[] { "下一页" }), run.Rows);

                // Pointing the ini at a closed port makes the next loads fail, so the window takes
                // the server from the ini when it loads. The finally restores it even if an
                // assertion throws.
                ini.Write("djt", "server", "http://127.0.0.1:1/", AddInSettings.Ini);
                try
                {
                    run.Call("categoryTreeView_DoubleClick", tree, EventArgs.Empty);
                    Assert.Equal("多多提醒您", AddInRun.CloseDialog());
                    run.Activate(10);
                }
                finally
                {
                    ini.Write("djt", "server", Env.Home, AddInSettings.Ini);
                }
                // The failed next-page request left the page unchanged, so once the server is
                // back, row 10 still leads to page 2.
                run.Activate(10);
                Assert.Equal("心理健康第11讲", run.Rows[0]);
            }
        }

        [Fact]
        public void SearchesByButtonAndEnterRefusesAnEmptyKeywordAndTellsOfNoResult()
        {
            using (var run = new AddInRun())
            {
                run.Do(() => ((TextBox)run["searchTextBox"]).Text = "唐诗");
                run.Do(((Button)run["searchButton"]).PerformClick);
                AddInRun.Until(() => run.Rows.Length == 1);
                Assert.Equal(new[] { "唐诗赏析" }, run.Rows);

                run.Do(() => ((TextBox)run["searchTextBox"]).Text = "心理");
                run.Call("searchTextBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                AddInRun.Until(() => run.Rows.Length == 11);
                run.Activate(10);
                Assert.Equal(Lectures(11, 20).Concat(new[] { "下一页", "上一页" }), run.Rows);

                foreach (string keyword in new[] { "", "没有这个" })
                {
                    run.Do(() => ((TextBox)run["searchTextBox"]).Text = keyword);
                    // BeginInvoke is needed because the message box is modal: a blocking Invoke
                    // would not return until the dialog closed, and CloseDialog is what closes it.
                    run.Form.BeginInvoke(new Action(((Button)run["searchButton"]).PerformClick));
                    Assert.Equal("多多提醒您", AddInRun.CloseDialog());
                    // Neither an empty keyword nor one without results replaces the rows of the
                    // previous search.
                    Assert.Equal(Lectures(11, 20).Concat(new[] { "下一页", "上一页" }), run.Rows);
                }
            }
        }

        private static int Progress(AddInRun run) => run.On(() => ((TrackBar)run["progressTrackBar"]).Value);

        [Fact]
        public void PlaysPausesSeeksAndStopsByKeysButtonsAndMenu()
        {
            using (var run = new AddInRun())
            {
                run.Activate(0);
                // The play button reads "停止" while playing and "播放" when stopped.
                AddInRun.Until(() => run.Text("playButton") == "停止");
                run.Key(Keys.F5);
                Assert.Equal("继续", run.Text("pauseButton"));
                run.Key(Keys.F4);
                run.Key(Keys.F4);
                run.Key(Keys.F5);
                Assert.Equal("暂停", run.Text("pauseButton"));
                AddInRun.Until(() => Progress(run) >= 30);
                // F3 moves playback back below the 30 already reached.
                run.Key(Keys.F3);
                AddInRun.Until(() => Progress(run) < 30);
                run.Do(() => ((TrackBar)run["progressTrackBar"]).Value = 80);
                // Setting Value does not raise Scroll, so the handler is called to seek to 80.
                run.Call("progressTrackBar_Scroll", null, EventArgs.Empty);
                AddInRun.Until(() => Progress(run) >= 80);
                run.Key(Keys.F6);
                Assert.Equal("播放", run.Text("playButton"));
                // F6 stops playback and resets the progress bar to 0.
                Assert.Equal(0, Progress(run));

                run.Do(() => run.List.Items[1].Selected = true);
                run.Call("playMenu_Click", null, EventArgs.Empty);
                AddInRun.Until(() => run.Text("playButton") == "停止");
                // Clicking play while playing stops, and F5 with nothing playing starts again.
                run.Do(((Button)run["playButton"]).PerformClick);
                Assert.Equal("播放", run.Text("playButton"));
                run.Key(Keys.F5);
                AddInRun.Until(() => run.Text("playButton") == "停止");
            }
        }

        [Fact]
        public void NextAndPreviousLectureKeysMoveThroughTheLectureRows()
        {
            using (var run = new AddInRun())
            {
                // F7 before anything has played leaves playback stopped.
                run.Key(Keys.F7);
                Assert.Equal("播放", run.Text("playButton"));
                foreach (Keys key in new[] { Keys.F8, Keys.F8, Keys.F8, Keys.F7 })
                {
                    run.Key(key);
                    AddInRun.Until(() => run.Text("playButton") == "停止");
                }
                // Three F8 presses play rows 0, 1 and 2, and F7 goes back one. That ends on row 1,
                // whose audio id is 2.
                Assert.Equal(1, run.On(() => run.List.SelectedIndices[0]));
                Assert.EndsWith("-id-2.wav", (string)run["_currentUrl"]);
            }
        }

        [Fact]
        public void TempoAndVolumeKeysAreClampedSpokenAndKept()
        {
            using (var run = new AddInRun())
            {
                run.Key(Keys.F2);
                run.Key(Keys.Shift | Keys.F2);
                run.Key(Keys.Shift | Keys.F2);
                for (int i = 0; i < 20; i++)
                {
                    run.Key(Keys.F2);
                }
                // Tempo moves in steps of 10 from 0 and is spoken through host function 5. It goes
                // up to 10, down to 0 and -10, back up to 0, and twenty more raises stop at 100.
                Assert.Equal(new[] { "10", "0", "-10", "0" }, run.Said(5, "text").Take(4));
                Assert.Equal("100", run.Said(5, "text").Last());

                run.Key(Keys.F10);
                // F10 raises the volume by 5, from 35 to 40, and saves it to the ini.
                Assert.Equal("40", ini.Read("djt", "volume", "", AddInSettings.Ini));
                for (int i = 0; i < 9; i++)
                {
                    run.Key(Keys.F9);
                }
                // Nine F9 presses would take 40 down by 45, but the volume stops at 0.
                Assert.Equal(0, run.On(() => ((TrackBar)run["volumeTrackBar"]).Value));
                run.Do(() => ((TrackBar)run["volumeTrackBar"]).Value = 98);
                run.Key(Keys.F10);
                // 98 plus a step of 5 is capped at 100.
                Assert.Equal("100", ini.Read("djt", "volume", "", AddInSettings.Ini));
            }
        }

        [Fact]
        public void OutputDeviceMenuListsTheDevicesAndMapsItemsFromOne()
        {
            using (var run = new AddInRun())
            {
                var menu = (MenuItem)run["outputDeviceMenuItem"];
                // The submenu is filled on Popup, so the handler is called before it is read.
                run.Call("outputDeviceMenuItem_Popup", menu, EventArgs.Empty);
                Assert.Equal(Sound.SoundCard.Devices, run.On(() => menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray()));
                Assert.True(run.On(() => menu.MenuItems[0].Checked));
                run.Do(menu.MenuItems[2].PerformClick);
                run.Call("outputDeviceMenuItem_Popup", menu, EventArgs.Empty);
                Assert.True(run.On(() => menu.MenuItems[2].Checked && !menu.MenuItems[0].Checked));
                // Menu item 2 selects device 3, since items map to devices counting from one.
                Assert.Equal(3, Sound.SoundCard.Device);
                // Sound.SoundCard is static and outlives this window, so the first device is
                // selected again.
                run.Do(menu.MenuItems[0].PerformClick);
            }
        }

        [Fact]
        public void DownloadsThroughTheHostAndOpensItsManager()
        {
            using (var run = new AddInRun())
            {
                run.Do(() => run.List.Items[10].Selected = true);
                // Ctrl+Return on row 10, a paging row, sends no download.
                run.Call("soundListView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Return));
                run.Do(() => run.List.Items[1].Selected = true);
                Directory.Delete(AddInSettings.Downloads, true);
                // A file standing where the downloads folder should be makes the next download
                // fail. A message box and then a second dialog appear, and both are closed below.
                File.WriteAllText(AddInSettings.Downloads, "");
                run.Call("soundListView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Return));
                Assert.Equal("多多提醒您", AddInRun.CloseDialog());
                AddInRun.CloseDialog();
                System.Threading.Thread.Sleep(500);
                File.Delete(AddInSettings.Downloads);
                run.Do(() => run.List.Items[2].Selected = true);
                run.Call("soundListView_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Return));
                run.Do(((MenuItem)run["downloadManagerMenuItem"]).PerformClick);
                // Only row 2's request reaches the host, as function 3 with the URL, the title
                // plus .wav, and the folder. The manager item calls function 4 once.
                AddInRun.Until(() => run.Said(3, "url").Length == 1);
                Assert.EndsWith("lecture-audio-id-3.wav", run.Said(3, "url")[0]);
                Assert.Equal("心理健康第3讲.wav", run.Said(3, "fileName")[0]);
                Assert.Equal(AddInSettings.Downloads, run.Said(3, "path")[0]);
                Assert.Single(run.Said(4, "url"));
            }
        }

        [Fact]
        public void HandsTheFolderTheBrowserLinkTheHelpAndTheChangeLogToTheDesktop()
        {
            // The desktop here: an xdg-open first on PATH that writes down what it was handed.
            string bin = Path.Combine(Env.Dir, "desktop"), opened = Path.Combine(bin, "opened.txt");
            Directory.CreateDirectory(bin);
            // The script appends its first argument to opened.txt, one line per hand-off. Putting
            // its folder first on PATH makes it the xdg-open that is found.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$1\" >> '{opened}'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            string[] Opened() => File.Exists(opened) ? File.ReadAllLines(opened) : new string[0];
            using (var run = new AddInRun())
            {
                run.Do(() => run.List.Items[2].Selected = true);
                Action[] clicks =
                {
                    ((MenuItem)run["openDownloadFolderMenuItem"]).PerformClick, ((ToolStripMenuItem)run["useBrowserDownloadmenu"]).PerformClick,
                    () => run.Key(Keys.F1), ((MenuItem)run["whatsNewMenuItem"]).PerformClick,
                };
                foreach (Action click in clicks)
                {
                    int count = Opened().Length;
                    run.Do(click);
                    // Each action must add a line before the next one runs, so the lines come in
                    // click order.
                    AddInRun.Until(() => Opened().Length > count);
                }
                string[] lines = Opened();
                Assert.Equal(AddInSettings.Downloads, lines[0]);
                // The browser download hands over the selected row's URL from _soundList.
                Assert.Equal(run.On(() => (SoundList)run["_soundList"]).itemlist[2].url, lines[1]);
                Assert.Equal(Application.StartupPath + "/使用帮助", lines[2]);
                Assert.Equal(Application.StartupPath + "/addins/ralveza/whatsnew.txt", lines[3]);
            }
        }

        [Fact]
        public void AnInvalidDownloadFolderOpensTheFolderPicker()
        {
            // A relative path is refused as the download folder. Startup then shows a message box
            // and the folder picker before any rows load, hence wait false.
            AddInSettings.Write("not-a-rooted-folder");
            try
            {
                using (new AddInRun(wait: false))
                {
                    Assert.Equal("多多提醒您", AddInRun.CloseDialog());
                    AddInRun.CloseDialog();
                }
            }
            finally
            {
                AddInSettings.Write(AddInSettings.Downloads);
            }
        }

        [Fact]
        public void SharesACodeThatAStartFindsOnTheClipboardAndPlays()
        {
            string shared;
            using (var run = new AddInRun())
            {
                run.Do(() => run.List.Items[2].Selected = true);
                run.Call("shareMenuItem_Click", null, EventArgs.Empty);
                shared = run.On(() => Clipboard.GetText());
                // The copied code ends with the quoted title followed by ten more characters.
                Assert.Matches("“心理健康第3讲”.{10}$", shared);
                Assert.Equal("分享口令已复制到剪贴板。", run.Said(5, "text").Single());
                // Changing the last character spoils the code, so the next start ignores it and
                // shows the first page.
                run.Do(() => Clipboard.SetText(shared.Substring(0, shared.Length - 1) + "#"));
            }
            using (var run = new AddInRun())
            {
                Assert.Equal(11, run.Rows.Length);
                // The real code left on the clipboard makes the next start list only that lecture
                // and play it.
                run.Do(() => Clipboard.SetText(shared));
            }
            using (var run = new AddInRun())
            {
                Assert.Equal(new[] { "心理健康第3讲" }, run.Rows);
                AddInRun.Until(() => run.Text("playButton") == "停止");
                // "-" is left on the clipboard so that later starts find no code.
                run.Do(() => Clipboard.SetText("-"));
            }
        }

        [Fact]
        public void StartsWithTheHostsArgumentAsASearch()
        {
            using (var run = new AddInRun("网页"))
            {
                // The start argument is searched at startup, and a single result starts playing.
                Assert.Equal(new[] { "网页浏览技巧" }, run.Rows);
                AddInRun.Until(() => run.Text("playButton") == "停止");
            }
            using (var run = new AddInRun("没有这个", wait: false))
            {
                // With no result no rows ever load, so only the spoken "无结果。" through function 5
                // is awaited.
                AddInRun.Until(() => run.Said(5, "text").Contains("无结果。"));
            }
        }

        [Fact]
        public void PlayerDropsAStalePlayNumberAndStopsBeforeStopReturns()
        {
            using (var run = new AddInRun())
            {
                var player = (djt)run["_djt"];
                string url = run.On(() => (SoundList)run["_soundList"]).itemlist[0].url;
                // IncreaseFlag hands out a new play number, so a second call makes the first one
                // stale.
                int stale = player.IncreaseFlag();
                player.IncreaseFlag();
                // Play with the stale number returns true, yet the button is still "播放" after the
                // next, failing call on a missing id.
                Assert.True(player.Play(url, stale));
                Assert.False(player.Play(url.Replace("-id-1.", "-id-999."), player.IncreaseFlag()));
                Assert.Equal("播放", run.Text("playButton"));

                Assert.True(player.Play(url, player.IncreaseFlag()));
                AddInRun.Until(() => run.Text("playButton") == "停止");
                Assert.Equal("播放", run.On(() =>
                {
                    // Stop and the caption read run in one Invoke on the UI thread. The caption
                    // therefore shows the button was reset before Stop returned.
                    player.Stop();
                    return ((Button)run["playButton"]).Text;
                }));

                Assert.True(player.Play(url, player.IncreaseFlag()));
                // Setting progress to 100 reaches the end, and playback stops on its own.
                player.SetProgress(100);
                AddInRun.Until(() => run.Text("playButton") == "播放");
            }
        }

        [Fact]
        public void EscClosesTheWindowAndStopsPlayback()
        {
            using (var run = new AddInRun())
            {
                run.Activate(0);
                AddInRun.Until(() => run.Text("playButton") == "停止");
                // BeginInvoke keeps the test thread from blocking on a window that Esc closes and
                // disposes.
                run.Form.BeginInvoke(new Action(() => run.Key(Keys.Escape)));
                AddInRun.Until(() => run.Form.IsDisposed);
                // Closing the window stopped the player, leaving its progress at 0.
                Assert.Equal(0, ((djt)run["_djt"]).GetProgress());
            }
        }
    }
}
