/*
 * Shows lecture categories in a tree, loads one page of lectures for a category or a search into a
 * list view, and plays, downloads or shares the selected lecture through `_djt` and the host
 * add-in. At start the window hides while categories load on a pool thread; a share phrase on the
 * clipboard can replace the launch text. After loading, the window either opens the selected
 * category or searches for that text. `_soundList` holds the current page: its items fill the
 * first rows of `soundListView` and paging rows follow them, so a row index below
 * `itemlist.Length` means a lecture row. Background work uses delegate `BeginInvoke`, and results
 * go back to the UI thread with `Invoke` or `BeginInvoke`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZDCloudAddInInterface;
using ForumCommon;

namespace RalveZa
{
  public partial class MainWindow : Form
  {
    /// <summary>
    /// Every hostFunction call in this class, for downloads, the download manager and speech, goes
    /// through this object.
    /// </summary>
    private AddInClass _addinClass;

    /// <summary>
    /// Environment.SpecialFolder.Personal is the user's Documents folder. Load reads the download
    /// folder and volume from this file, and choosing a folder writes the folder back.
    /// </summary>
    internal readonly string _iniPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\my_zdsr\\zdcloud\\zdcloud.ini";
    /// <summary>
    /// Launch text to search for at start. Shown replaces it with the lecture name from a valid
    /// share phrase; when it is empty, Shown opens a category instead.
    /// </summary>
    private string _args;
    private int _startType;
    /// <summary>
    /// Indexed by tree node Index, so it must stay in the same order as the nodes that Shown adds.
    /// </summary>
    private Categories[] _categories;
    /// <summary>
    /// Current page. Its itemlist maps one to one onto the first rows of soundListView, and
    /// nextpage and prevpage decide which paging rows appear.
    /// </summary>
    private SoundList _soundList;
    private string _downloadFolderPath;
    /// <summary>
    /// Id of the last opened category, reused when paging a category list.
    /// </summary>
    private string _cid;
    /// <summary>
    /// Last search term, reused when paging search results.
    /// </summary>
    private string _searchText;
    private djt _djt;
    /// <summary>
    /// Address that playButton plays; playMenu_Click sets it.
    /// </summary>
    private string _currentUrl;
    /// <summary>
    /// Index of the lecture row last played. LoadList resets it to -1 so that Next starts at row 0.
    /// </summary>
    private int _num;

    //constructor
    public MainWindow(AddInClass addinClass, int startType, string args)
    {
      _args = args;
      _startType = startType;
      _addinClass = addinClass;
      _djt = new djt(this);
      _djt.OnPlayStartedEvent += DJT_PlayStarted;
      _djt.OnPlayStoppedEvent += DJT_PlayStopped;
      InitializeComponent();
    }


    //methods
    void LoadList(bool isfocus)
    {
      LoadList(soundListView, isfocus);
    }

    /// <summary>
    /// Rebuilds the rows from `_soundList`. When the page is empty, the old rows are already gone
    /// and only a warning shows.
    /// </summary>
    void LoadList(ListView lv, bool isfocus)
    {
      lv.Items.Clear();

      var items = new List<ListViewItem>(); //listview增加每行ListViewItem

      foreach (ItemList ls in _soundList.itemlist)
      {
        items.Add(new ListViewItem(ls.Name));
      }

      if (items.Count == 0)
      {
        MessageBox.Show("这个分类貌似啥都没有哦！", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning); //错误提示框体    
        // Returns before row 0 is selected, which an empty list does not have.
        return;
      }

      lv.Items.AddRange(items.ToArray());
      // Paging rows always come after the lectures in the order next, previous, home. For example,
      // nextpage 4 and prevpage 2 add all three rows, and prevpage 1 adds previous but not home.
      if (_soundList.nextpage != 0)
      {
        lv.Items.Add("下一页");
      }
      if (_soundList.prevpage > 0)
      {
        lv.Items.Add("上一页");
      }
      if (_soundList.prevpage > 1)
      {
        lv.Items.Add("回首页");
      }

      // Row 0 becomes the selected and focused row, but keyboard focus moves to the list only when
      // isfocus is true.
      lv.Items[0].Selected = true;
      lv.Items[0].Focused = true;
      if (isfocus)
      {
        lv.Focus();
      }
      _num = -1;
    }


    //event handlers
    void MainWindow_Load(object sender, EventArgs e)
    {
      // Reads the folder from the ini file, falling back to a default path. An invalid folder
      // opens the picker through the menu item's click handler.
      _downloadFolderPath = ini.Read("Settings", "djtdownload", @"d:\zd_download\争渡大讲堂", _iniPath);
      if (_djt.CheckDownloadFolder(_downloadFolderPath) == false)
      {
        MessageBox.Show("下载目录无效，请修改。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        setDownloadFolderMenuItem.PerformClick();
      }

      int volume;
      // TryParse leaves 0 when parsing fails, and 0 is then turned into 10, so a stored 0 also
      // starts at 10. Setting Value raises ValueChanged, which passes the volume to `_djt`.
      int.TryParse(ini.Read("djt", "volume", "100", _iniPath), out volume);
      volumeTrackBar.Value = volume == 0 ? 10 : volume;
    }

    void MainWindow_Shown(object sender, EventArgs e)
    {
      // The window stays hidden until the categories have loaded; the callback below shows it.
      Hide();
      //判断剪贴板内容
      var text = Clipboard.GetText(TextDataFormat.UnicodeText);
      // Group 1 is the quoted lecture name and group 2 is the ten characters after it, in the
      // format that shareMenuItem_Click writes.
      var pattern = new Regex(@".*复制这条信息，打开#争渡大讲堂#即可收听“(.+)”(.{10}).*");
      var m = pattern.Match(text);
      string mycode;
      try
      {
        // Encrypts the prefixed name again and compares its first five and last five characters
        // with the ten-character code. When they match, the name becomes the search text.
        mycode = XXTEA.Encrypt($"之:_-口:_-令:_-{m.Groups[1].Value}", "ralveza");
      }
      catch
      {
        mycode = "";
      }
      if (mycode.Substring(0, 5) + mycode.Substring(mycode.Length - 5) == m.Groups[2].Value)
      {
        _args = m.Groups[1].Value;
      }

      new Action(() =>
      {
        // Runs on a pool thread; the Invoke below brings the result back to the UI thread.
        _categories = _djt.GetCategories();
        Invoke(new Action(() =>
        {
          if (_categories == null)
          {
            MessageBox.Show("分类加载失败。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
            return;
          }

          foreach (var category in _categories)
          {
            categoryTreeView.Nodes.Add(category.Name);
          }
          Show();
          BringToFront();
          if (string.IsNullOrEmpty(_args))
          {
            // A null sender means LoadList does not move focus into the list.
            categoryTreeView_DoubleClick(null, null);
          }
          else
          {
            // This search runs on the UI thread inside the Invoke. A single row means one lecture
            // and no paging rows, and that lecture starts playing at once.
            var sl = _djt.Search(_args, 1);
            if (sl.itemlist.Length > 0)
            {
              _soundList = sl;
              soundListView.AccessibleName = "搜索结果";
              LoadList(true);
              if (soundListView.Items.Count == 1)
              {
                playMenu_Click(null, null);
              }
            }
            else
            {
              // Spoken through the host rather than shown in a dialog.
              SpeakAsync("无结果。");
            }
          }
        }));
      }).BeginInvoke(null, null);
    }

    void categoryTreeView_DoubleClick(object sender, EventArgs e)
    {
      _cid = _categories[categoryTreeView.SelectedNode.Index].Cid;
      // Loads page 1 of the category off the UI thread; the list view is passed in as the
      // argument.
      new Action<ListView>((lv) =>
        {
          var soundList = _djt.GetLists(_cid, 1);

          // On failure the shown rows and _soundList stay as they were, and the message shows on the
          // UI thread.
          if (soundList == null)
          {
            lv.Invoke(new Action(() => MessageBox.Show("课程列表加载失败。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
            return;
          }
          lv.BeginInvoke(new Action(() =>
          {
            _soundList = soundList;
            lv.AccessibleName = "课程";
            // Focus moves into the list only when the user started the load, as from the Enter
            // key; the call from Shown passes null.
            LoadList(lv, sender != null);
          }));
        }
      ).BeginInvoke(soundListView, null, null);
    }

    void categoryTreeView_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
      {
        // Passes the tree as sender so that the loaded list takes focus. SuppressKeyPress stops
        // the key from reaching the control.
        categoryTreeView_DoubleClick(categoryTreeView, null);
        e.SuppressKeyPress = true;
      }
    }

    void soundListView_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && e.KeyCode == Keys.Return)
      {
        // Like the context menu, the download is only for a selected lecture row.
        if (IsLectureSelected())
        {
          downloadMenu_Click(null, null);
        }
        // Ctrl+Enter is swallowed even on a paging row.
        e.SuppressKeyPress = true;
      }
    }

    private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
      {
        searchButton.PerformClick();
        e.SuppressKeyPress = true;
      }
    }

    void playMenu_Click(object sender, EventArgs e)
    {
      // Requires a selected lecture row. When something is playing, the first click stops it and
      // the second starts the new address, since the button label tracks the play state.
      _currentUrl = _soundList.itemlist[soundListView.SelectedIndices[0]].url;
      _num = soundListView.SelectedIndices[0];
      if (playButton.Text == "停止")
      {
        playButton.PerformClick();
      }
      playButton.PerformClick();
    }

    void downloadMenu_Click(object sender, EventArgs e)
    {
      // The item is read on the UI thread before the background work begins.
      var ls = _soundList.itemlist[soundListView.SelectedIndices[0]];
      new Action(() =>
      {
        var url = ls.url;
        // An empty extension counts as a failure, the same as an empty address.
        var extension = Request.GetFileExtension(url);
        if (string.IsNullOrEmpty(url) || String.IsNullOrEmpty(extension))
        {
          Invoke(new Action(() => MessageBox.Show("获取下载地址失败！", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
          return;
        }

        // The folder is checked again before every download, because the folder on disk may have
        // changed since it was chosen. The message and picker show on the UI thread, and the
        // download stops when the folder is still invalid after them.
        if (_djt.CheckDownloadFolder(_downloadFolderPath) == false)
        {
          Invoke(new Action(() =>
          {
            MessageBox.Show("下载目录无效，请修改。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            setDownloadFolderMenuItem.PerformClick();
          }));
          // Invoke waits for the picker to close, so this check sees any folder just chosen.
          if (_djt.CheckDownloadFolder(_downloadFolderPath) == false)
          {
            return;
          }
        }

        // fileName joins the lecture name and the extension, so name "A" with ".mp3" gives
        // "A.mp3".
        var properties = new Dictionary<string, string>
        {
          { "url", url },
          { "fileName", $"{ls.Name}{extension}" },
          { "path", _downloadFolderPath },
          { "bShowWindow", "false" }
        };
        _addinClass.hostFunction(3, 0, properties, out Dictionary<string, string> backProperties);
      }).BeginInvoke(null, null);
    }

    void useBrowserDownloadmenu_Click(object sender, EventArgs e)
    {
      var ls = _soundList.itemlist[soundListView.SelectedIndices[0]];
      var url = ls.url;
      // Only absolute http or https addresses are opened.
      if (url == "" || !IsWebUrl(url))
      {
        MessageBox.Show("获取下载地址失败！", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      Desktop.Open(url);
    }

    private static bool IsWebUrl(string url)
    {
      return Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
        && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    void shareMenuItem_Click(object sender, EventArgs e)
    {
      // Produces the same first five and last five characters that Shown checks, after the quoted
      // name.
      var mycode = XXTEA.Encrypt($"之:_-口:_-令:_-{soundListView.SelectedItems[0].Text}", "ralveza");
      Clipboard.SetText($"复制这条信息，打开#争渡大讲堂#即可收听“{soundListView.SelectedItems[0].Text}”{mycode.Substring(0, 5)}{mycode.Substring(mycode.Length - 5)}");
      SpeakAsync("分享口令已复制到剪贴板。");
    }

    private void listContextMenu_Opening(object sender, CancelEventArgs e)
    {
      // With no row or a paging row selected, the menu does not open.
      if (!IsLectureSelected())
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// 选中的是课程行，不是翻页行
    /// </summary>
    private bool IsLectureSelected()
    {
      // Paging rows sit after the lectures, so any index at or past itemlist.Length is a paging
      // row.
      return soundListView.SelectedIndices.Count > 0 && soundListView.SelectedIndices[0] < _soundList.itemlist.Length;
    }

    void searchButton_Click(object sender, EventArgs e)
    {
      // Only an empty box is rejected; text made only of spaces is searched.
      if (searchTextBox.Text == "")
      {
        MessageBox.Show("搜索关键字不能为空。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        searchTextBox.Focus();
        return;
      }

      _searchText = searchTextBox.Text;
      // Searches off the UI thread. An empty result keeps the current list and returns focus to
      // the box.
      new Action<ListView>((lv) =>
      {
        var sl = _djt.Search(_searchText, 1);
        soundListView.BeginInvoke(new Action(() =>
        {
          if (sl.itemlist.Length == 0)
          {
            MessageBox.Show("无搜索结果。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            searchTextBox.Focus();
            return;
          }
          _soundList = sl;
          soundListView.AccessibleName = "搜索结果";
          LoadList(true);
        }));
      }
      ).BeginInvoke(soundListView, null, null);
    }

    private void searchTextBox_Enter(object sender, EventArgs e)
    {
      // Selecting all lets typed text replace the old term.
      searchTextBox.SelectAll();
    }

    void soundListView_ItemActivate(object sender, EventArgs e)
    {
      if (soundListView.SelectedIndices.Count == 0)
      {
        return;
      }
      if (soundListView.SelectedIndices[0] >= _soundList.itemlist.Length)
      {
        // 下一页，上一页，首页
        switch (soundListView.Items[soundListView.SelectedIndices[0]].Text)
        {
          case "下一页":
            NextPage();
            break;
          case "上一页":
            PrevPage();
            break;
          default:
            HomePage();
            break;
        }
        LoadList(true);
        return;
      }
      playMenu_Click(null, null);
    }

    private void NextPage()
    {
      // The list's AccessibleName tells category pages apart from search results. A failed
      // category load (null) keeps the current page, but a search result is used as returned.
      if (soundListView.AccessibleName == "课程")
      {
        _soundList = _djt.GetLists(_cid, _soundList.nextpage) ?? _soundList;
      }
      else
      {
        _soundList = _djt.Search(_searchText, _soundList.nextpage);
      }
    }


    public void PrevPage()
    {
      if (soundListView.AccessibleName == "课程")
      {
        _soundList = _djt.GetLists(_cid, _soundList.prevpage) ?? _soundList;
      }
      else
      {
        _soundList = _djt.Search(_searchText, _soundList.prevpage);
      }
    }

    public void HomePage()
    {
      if (soundListView.AccessibleName == "课程")
      {
        _soundList = _djt.GetLists(_cid, 1) ?? _soundList;
      }
      else
      {
        _soundList = _djt.Search(_searchText, 1);
      }
    }

    /// <summary>
    /// 朗读文字
    /// </summary>
    /// <param name="text"></param>
    void SpeakAsync(string text)
    {
      // Speech goes through the host; the text and windowChangedStop are passed as strings.
      var properties = new Dictionary<string, string>
                        {
                          { "text", text },
                          { "windowChangedStop", "false" }
                        };
      _addinClass.hostFunction(5, 0, properties, out Dictionary<string, string> backProperties);
    }

    //处理快捷键
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Checked before the switch because keyData must match exactly, so Shift+F2 lowers the tempo
      // while plain F2 raises it. Returning true consumes the key.
      if (keyData == (Keys.Shift | Keys.F2))
      {
        _djt.tempo -= 10;
        SpeakAsync(_djt.tempo.ToString());
        return true;
      }
      // Keys that end with break still go on to base.ProcessCmdKey; only F2, F9 and F10 return
      // true.
      switch (keyData)
      {
        case Keys.Escape:
          Close();
          break;
        case Keys.F3:
          backwardButton.PerformClick();
          break;
        case Keys.F4:
          forwardButton.PerformClick();
          break;
        case Keys.F5:
          // F5 plays while stopped; otherwise it pauses or resumes.
          if (playButton.Text == "播放")
          {
            playButton.PerformClick();
          }
          else
          {
            pauseButton.PerformClick();
          }
          break;
        case Keys.F6:
          if (playButton.Text == "停止")
          {
            playButton.PerformClick();
          }
          break;
        case Keys.F7:
          previousButton.PerformClick();
          break;
        case Keys.F8:
          nextButton.PerformClick();
          break;
        case Keys.F9:
          // Steps of 5, clamped to 0 to 100, with a beep at the limit. For example, 3 becomes 0
          // and 98 becomes 100.
          if (volumeTrackBar.Value == 0)
          {
            SystemSounds.Beep.Play();
          }
          else if (volumeTrackBar.Value - 5 < 0)
          {
            volumeTrackBar.Value = 0;
          }
          else
          {
            volumeTrackBar.Value -= 5;
          }
          return true;
        case Keys.F10:
          if (volumeTrackBar.Value == 100)
          {
            SystemSounds.Beep.Play();
          }
          else if (volumeTrackBar.Value + 5 > 100)
          {
            volumeTrackBar.Value = 100;
          }
          else
          {
            volumeTrackBar.Value += 5;
          }
          return true;
        case Keys.F2:
          _djt.tempo += 10;
          SpeakAsync(_djt.tempo.ToString());
          return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void volumeTrackBar_ValueChanged(object sender, EventArgs e)
    {
      // Runs on every value change, including the one set in Load.
      _djt.Volume = volumeTrackBar.Value;
    }

    //播放函数
    private void PlayUrl(string url, int flag)
    {
      // Runs on a pool thread with the flag taken from IncreaseFlag. A false result plays a local
      // error sound.
      var result = _djt.Play(url, flag);
      if (result == false)
      {
        Player.PlayFile($@"{Application.StartupPath}\sound\wrong.wav");
      }
    }

    private void playButton_Click(object sender, EventArgs e)
    {
      if (playButton.Text == "播放")
      {
        new Action<string, int>(PlayUrl).BeginInvoke(_currentUrl, _djt.IncreaseFlag(), null, null);
      }
      else
      {
        _djt.Stop();
      }
    }

    private void pauseButton_Click(object sender, EventArgs e)
    {
      // The button label holds the state: "继续" means paused. The progress timer runs only while
      // playing.
      if (pauseButton.Text == "继续")
      {
        _djt.Resume();
        pauseButton.Text = "暂停";
        progressTimer.Start();
      }
      else
      {
        _djt.Pause();
        pauseButton.Text = "继续";
        progressTimer.Stop();
      }
    }

    private void DJT_PlayStarted()
    {
      // Invoke moves the button and timer changes onto the UI thread.
      Invoke(new Action(() =>
      {
        playButton.Text = "停止";

        pauseButton.Enabled = true;
        pauseButton.Text = "暂停";
        progressTimer.Start();
      }));
    }

    private void DJT_PlayStopped()
    {
      pauseButton.Enabled = false;
      playButton.Text = "播放";

      // Progress goes back to the start and stops updating.
      progressTrackBar.Value = 0;
      progressTimer.Stop();
    }

    private void nextButton_Click(object sender, EventArgs e)
    {
      // _num only covers lecture rows, so Next stops at the last lecture and never reaches a
      // paging row. No list is loaded when the first category failed to load at start.
      if (_soundList == null || _num == _soundList.itemlist.Length - 1)
      {
        SystemSounds.Beep.Play();
        return;
      }
      // MultiSelect is off, so selecting the row replaces the old selection. ItemActivate then
      // plays the row, and playMenu_Click stores the index in `_num`.
      _num++;
      soundListView.Items[_num].Selected = true;
      soundListView_ItemActivate(soundListView, null);
    }

    private void previousButton_Click(object sender, EventArgs e)
    {
      // Both -1, set after a load, and 0 beep.
      if (_num <= 0)
      {
        SystemSounds.Beep.Play();
        return;
      }
      _num--;
      soundListView.Items[_num].Selected = true;
      soundListView_ItemActivate(soundListView, null);
    }

    private void forwardButton_Click(object sender, EventArgs e)
    {
      // Five seconds, matching the button text.
      _djt.Forward(5);
    }

    private void backwardButton_Click(object sender, EventArgs e)
    {
      _djt.Backward(5);
    }

    private void progressTimer_Tick(object sender, EventArgs e)
    {
      // The track bar has a Maximum of 100 in the designer.
      progressTrackBar.Value = _djt.GetProgress();
    }

    private void progressTrackBar_Scroll(object sender, EventArgs e)
    {
      // Scroll is raised only by the user moving the slider, not when the timer sets Value, so the
      // two do not feed each other.
      _djt.SetProgress(progressTrackBar.Value);
    }

    private void openDownloadFolderMenuItem_Click(object sender, EventArgs e)
    {
      Desktop.Open(_downloadFolderPath);
    }

    private void downloadManagerMenuItem_Click(object sender, EventArgs e)
    {
      _addinClass.hostFunction(4, 0, null, out Dictionary<string, string> backProperties);
    }

    private void setDownloadFolderMenuItem_Click(object sender, EventArgs e)
    {
      // Cancelling keeps the old path; the CheckDownloadFolder result is not used here.
      var result = folderBrowserDialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        _downloadFolderPath = folderBrowserDialog.SelectedPath;
        ini.Write("Settings", "djtdownload", _downloadFolderPath, _iniPath);
        _djt.CheckDownloadFolder(_downloadFolderPath);
      }
    }

    private void whatsNewMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Any exception from opening the file is swallowed.
        Desktop.Open($@"{Application.StartupPath}\addins\ralveza\whatsnew.txt");
      }
      catch { }
    }
    private void userGuideMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Desktop.Open($@"{Application.StartupPath}\使用帮助");
      }
      catch { }
    }

    private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Playback stops before the form closes.
      _djt.Stop();
      GC.Collect();
    }

    private void outputDeviceMenuItem_Popup(object sender, EventArgs e)
    {
      // Rebuilt on every popup, which also clears the designer's default entry. GetCurrentDevice
      // is 1-based, so device 2 checks MenuItems[1].
      var item = (MenuItem)sender;
      var clickHandler = new EventHandler(SetOutputDeviceMenu_Click);
      item.MenuItems.Clear();
      //添加菜单
      foreach (string menu in _djt.GetOutputDevice())
      {
        item.MenuItems.Add(menu, clickHandler);
      }
      //设置菜单选择
      item.MenuItems[_djt.GetCurrentDevice() - 1].Checked = true;
    }

    private void SetOutputDeviceMenu_Click(object sender, EventArgs e)
    {
      var menuItem = (MenuItem)sender;
      // The checked item is already the current device. Index + 1 converts back to the 1-based
      // device number.
      if (menuItem.Checked)
      {
        return;
      }
      var result = _djt.SetOutputDevice(menuItem.Index + 1);
      if (result == false)
      {
        MessageBox.Show("切换失败", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
