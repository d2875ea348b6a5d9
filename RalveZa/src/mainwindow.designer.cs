namespace RalveZa
{
  partial class MainWindow
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.soundListView = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.listContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.playMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.downloadMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.useBrowserDownloadmenu = new System.Windows.Forms.ToolStripMenuItem();
      this.shareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.searchGroupBox = new System.Windows.Forms.GroupBox();
      this.searchButton = new System.Windows.Forms.Button();
      this.searchTextBox = new System.Windows.Forms.TextBox();
      this.searchLabel = new System.Windows.Forms.Label();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.playControlGroupBox = new System.Windows.Forms.GroupBox();
      this.progressTrackBar = new System.Windows.Forms.TrackBar();
      this.progressLabel = new System.Windows.Forms.Label();
      this.backwardButton = new System.Windows.Forms.Button();
      this.forwardButton = new System.Windows.Forms.Button();
      this.pauseButton = new System.Windows.Forms.Button();
      this.volumeTrackBar = new System.Windows.Forms.TrackBar();
      this.volumeLabel = new System.Windows.Forms.Label();
      this.nextButton = new System.Windows.Forms.Button();
      this.previousButton = new System.Windows.Forms.Button();
      this.playButton = new System.Windows.Forms.Button();
      this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
      this.menuItem9 = new System.Windows.Forms.MenuItem();
      this.menuItem10 = new System.Windows.Forms.MenuItem();
      this.menuItem11 = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.menuItem8 = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.menuItem5 = new System.Windows.Forms.MenuItem();
      this.menuItem6 = new System.Windows.Forms.MenuItem();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.listContextMenu.SuspendLayout();
      this.searchGroupBox.SuspendLayout();
      this.playControlGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.Location = new System.Drawing.Point(6, 63);
      this.treeView1.Name = "treeView1";
      this.treeView1.Size = new System.Drawing.Size(319, 544);
      this.treeView1.TabIndex = 0;
      this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
      this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
      // 
      // soundListView
      // 
      this.soundListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
      this.soundListView.ContextMenuStrip = this.listContextMenu;
      this.soundListView.HideSelection = false;
      this.soundListView.Location = new System.Drawing.Point(345, 63);
      this.soundListView.MultiSelect = false;
      this.soundListView.Name = "soundListView";
      this.soundListView.Size = new System.Drawing.Size(356, 223);
      this.soundListView.TabIndex = 1;
      this.soundListView.UseCompatibleStateImageBehavior = false;
      this.soundListView.View = System.Windows.Forms.View.Details;
      this.soundListView.ItemActivate += new System.EventHandler(this.soundListView_ItemActivate);
      this.soundListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.soundListView_KeyDown);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "名称";
      this.columnHeader1.Width = 180;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "版本";
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "更新时间";
      this.columnHeader3.Width = 80;
      // 
      // listContextMenu
      // 
      this.listContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
      this.listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playMenu,
            this.downloadMenu,
            this.useBrowserDownloadmenu,
            this.shareMenuItem});
      this.listContextMenu.Name = "listContextMenu";
      this.listContextMenu.Size = new System.Drawing.Size(177, 92);
      this.listContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listContextMenu_Opening);
      // 
      // playMenu
      // 
      this.playMenu.Name = "playMenu";
      this.playMenu.Size = new System.Drawing.Size(176, 22);
      this.playMenu.Text = "播放(&P)";
      this.playMenu.Click += new System.EventHandler(this.playMenu_Click);
      // 
      // downloadMenu
      // 
      this.downloadMenu.Name = "downloadMenu";
      this.downloadMenu.Size = new System.Drawing.Size(176, 22);
      this.downloadMenu.Text = "下载(&D)";
      this.downloadMenu.Click += new System.EventHandler(this.downloadMenu_Click);
      // 
      // useBrowserDownloadmenu
      // 
      this.useBrowserDownloadmenu.Name = "useBrowserDownloadmenu";
      this.useBrowserDownloadmenu.Size = new System.Drawing.Size(176, 22);
      this.useBrowserDownloadmenu.Text = "使用浏览器下载(&B)";
      this.useBrowserDownloadmenu.Click += new System.EventHandler(this.useBrowserDownloadmenu_Click);
      // 
      // shareMenuItem
      // 
      this.shareMenuItem.Name = "shareMenuItem";
      this.shareMenuItem.Size = new System.Drawing.Size(176, 22);
      this.shareMenuItem.Text = "分享 (&S)";
      this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
      // 
      // searchGroupBox
      // 
      this.searchGroupBox.Controls.Add(this.searchButton);
      this.searchGroupBox.Controls.Add(this.searchTextBox);
      this.searchGroupBox.Controls.Add(this.searchLabel);
      this.searchGroupBox.Location = new System.Drawing.Point(3, 4);
      this.searchGroupBox.Name = "searchGroupBox";
      this.searchGroupBox.Size = new System.Drawing.Size(411, 53);
      this.searchGroupBox.TabIndex = 2;
      this.searchGroupBox.TabStop = false;
      this.searchGroupBox.Text = "搜索";
      // 
      // searchButton
      // 
      this.searchButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.searchButton.Location = new System.Drawing.Point(318, 20);
      this.searchButton.Name = "searchButton";
      this.searchButton.Size = new System.Drawing.Size(75, 23);
      this.searchButton.TabIndex = 2;
      this.searchButton.Text = "搜 索 (&S)";
      this.searchButton.UseVisualStyleBackColor = true;
      this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
      // 
      // searchTextBox
      // 
      this.searchTextBox.Location = new System.Drawing.Point(83, 20);
      this.searchTextBox.Name = "searchTextBox";
      this.searchTextBox.Size = new System.Drawing.Size(215, 21);
      this.searchTextBox.TabIndex = 1;
      this.searchTextBox.WordWrap = false;
      this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
      this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
      // 
      // searchLabel
      // 
      this.searchLabel.AutoSize = true;
      this.searchLabel.Location = new System.Drawing.Point(6, 23);
      this.searchLabel.Name = "searchLabel";
      this.searchLabel.Size = new System.Drawing.Size(71, 12);
      this.searchLabel.TabIndex = 0;
      this.searchLabel.Text = "搜索关键字:";
      // 
      // folderBrowserDialog
      // 
      this.folderBrowserDialog.Description = "选择下载路径";
      // 
      // playControlGroupBox
      // 
      this.playControlGroupBox.Controls.Add(this.progressTrackBar);
      this.playControlGroupBox.Controls.Add(this.progressLabel);
      this.playControlGroupBox.Controls.Add(this.backwardButton);
      this.playControlGroupBox.Controls.Add(this.forwardButton);
      this.playControlGroupBox.Controls.Add(this.pauseButton);
      this.playControlGroupBox.Controls.Add(this.volumeTrackBar);
      this.playControlGroupBox.Controls.Add(this.volumeLabel);
      this.playControlGroupBox.Controls.Add(this.nextButton);
      this.playControlGroupBox.Controls.Add(this.previousButton);
      this.playControlGroupBox.Controls.Add(this.playButton);
      this.playControlGroupBox.Location = new System.Drawing.Point(337, 301);
      this.playControlGroupBox.Name = "playControlGroupBox";
      this.playControlGroupBox.Size = new System.Drawing.Size(433, 154);
      this.playControlGroupBox.TabIndex = 8;
      this.playControlGroupBox.TabStop = false;
      this.playControlGroupBox.Text = "播放控制";
      // 
      // progressTrackBar
      // 
      this.progressTrackBar.Location = new System.Drawing.Point(71, 19);
      this.progressTrackBar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.progressTrackBar.Maximum = 100;
      this.progressTrackBar.Name = "progressTrackBar";
      this.progressTrackBar.Size = new System.Drawing.Size(335, 45);
      this.progressTrackBar.TabIndex = 9;
      this.progressTrackBar.Scroll += new System.EventHandler(this.progressTrackBar_Scroll);
      // 
      // progressLabel
      // 
      this.progressLabel.AutoSize = true;
      this.progressLabel.Location = new System.Drawing.Point(6, 28);
      this.progressLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.progressLabel.Name = "progressLabel";
      this.progressLabel.Size = new System.Drawing.Size(53, 12);
      this.progressLabel.TabIndex = 8;
      this.progressLabel.Text = "播放进度";
      // 
      // backwardButton
      // 
      this.backwardButton.Location = new System.Drawing.Point(277, 111);
      this.backwardButton.Name = "backwardButton";
      this.backwardButton.Size = new System.Drawing.Size(67, 23);
      this.backwardButton.TabIndex = 7;
      this.backwardButton.Text = "后退五秒";
      this.backwardButton.UseVisualStyleBackColor = true;
      this.backwardButton.Click += new System.EventHandler(this.backwardButton_Click);
      // 
      // forwardButton
      // 
      this.forwardButton.Location = new System.Drawing.Point(361, 111);
      this.forwardButton.Name = "forwardButton";
      this.forwardButton.Size = new System.Drawing.Size(65, 23);
      this.forwardButton.TabIndex = 6;
      this.forwardButton.Text = "前进五秒";
      this.forwardButton.UseVisualStyleBackColor = true;
      this.forwardButton.Click += new System.EventHandler(this.forwardButton_Click);
      // 
      // pauseButton
      // 
      this.pauseButton.Enabled = false;
      this.pauseButton.Location = new System.Drawing.Point(212, 111);
      this.pauseButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.pauseButton.Name = "pauseButton";
      this.pauseButton.Size = new System.Drawing.Size(50, 23);
      this.pauseButton.TabIndex = 1;
      this.pauseButton.Text = "暂停";
      this.pauseButton.UseVisualStyleBackColor = true;
      this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
      // 
      // volumeTrackBar
      // 
      this.volumeTrackBar.Location = new System.Drawing.Point(71, 61);
      this.volumeTrackBar.Maximum = 100;
      this.volumeTrackBar.Name = "volumeTrackBar";
      this.volumeTrackBar.Size = new System.Drawing.Size(103, 45);
      this.volumeTrackBar.TabIndex = 5;
      this.volumeTrackBar.ValueChanged += new System.EventHandler(this.volumeTrackBar_ValueChanged);
      // 
      // volumeLabel
      // 
      this.volumeLabel.AutoSize = true;
      this.volumeLabel.Location = new System.Drawing.Point(6, 65);
      this.volumeLabel.Name = "volumeLabel";
      this.volumeLabel.Size = new System.Drawing.Size(29, 12);
      this.volumeLabel.TabIndex = 4;
      this.volumeLabel.Text = "音量";
      // 
      // nextButton
      // 
      this.nextButton.Location = new System.Drawing.Point(143, 111);
      this.nextButton.Name = "nextButton";
      this.nextButton.Size = new System.Drawing.Size(57, 23);
      this.nextButton.TabIndex = 2;
      this.nextButton.Text = "下一个";
      this.nextButton.UseVisualStyleBackColor = true;
      this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
      // 
      // previousButton
      // 
      this.previousButton.Location = new System.Drawing.Point(6, 111);
      this.previousButton.Name = "previousButton";
      this.previousButton.Size = new System.Drawing.Size(53, 23);
      this.previousButton.TabIndex = 3;
      this.previousButton.Text = "上一个";
      this.previousButton.UseVisualStyleBackColor = true;
      this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
      // 
      // playButton
      // 
      this.playButton.Location = new System.Drawing.Point(71, 111);
      this.playButton.Name = "playButton";
      this.playButton.Size = new System.Drawing.Size(57, 23);
      this.playButton.TabIndex = 0;
      this.playButton.Text = "播放";
      this.playButton.UseVisualStyleBackColor = true;
      this.playButton.Click += new System.EventHandler(this.playButton_Click);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem9,
            this.menuItem1,
            this.menuItem4});
      // 
      // menuItem9
      // 
      this.menuItem9.Index = 0;
      this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem10,
            this.menuItem11});
      this.menuItem9.Text = "文件(&F)";
      // 
      // menuItem10
      // 
      this.menuItem10.Index = 0;
      this.menuItem10.Text = "打开下载文件夹(&R)";
      this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
      // 
      // menuItem11
      // 
      this.menuItem11.Index = 1;
      this.menuItem11.Text = "下载管理器(&M)";
      this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 1;
      this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem3});
      this.menuItem1.Text = "选项(&O)";
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 0;
      this.menuItem2.Text = "设置默认下载路径(&P)";
      this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 1;
      this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8});
      this.menuItem3.Text = "输出设备(&D)";
      this.menuItem3.Popup += new System.EventHandler(this.menuItem3_Popup);
      // 
      // menuItem8
      // 
      this.menuItem8.Index = 0;
      this.menuItem8.Text = "Windows 默认设备";
      // 
      // menuItem4
      // 
      this.menuItem4.Index = 2;
      this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem6});
      this.menuItem4.Text = "帮助(&H)";
      // 
      // menuItem5
      // 
      this.menuItem5.Index = 0;
      this.menuItem5.Shortcut = System.Windows.Forms.Shortcut.F1;
      this.menuItem5.Text = "使用帮助(&R)";
      this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
      // 
      // menuItem6
      // 
      this.menuItem6.Index = 1;
      this.menuItem6.Text = "查看升级日志(&W)";
      this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // MainWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.searchButton;
      this.ClientSize = new System.Drawing.Size(782, 467);
      this.Controls.Add(this.playControlGroupBox);
      this.Controls.Add(this.searchGroupBox);
      this.Controls.Add(this.soundListView);
      this.Controls.Add(this.treeView1);
      this.Menu = this.mainMenu1;
      this.Name = "MainWindow";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "争渡大讲堂";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
      this.Load += new System.EventHandler(this.MainWindow_Load);
      this.Shown += new System.EventHandler(this.MainWindow_Shown);
      this.listContextMenu.ResumeLayout(false);
      this.searchGroupBox.ResumeLayout(false);
      this.searchGroupBox.PerformLayout();
      this.playControlGroupBox.ResumeLayout(false);
      this.playControlGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TreeView treeView1;
    private System.Windows.Forms.ListView soundListView;
    private System.Windows.Forms.GroupBox searchGroupBox;
    private System.Windows.Forms.TextBox searchTextBox;
    private System.Windows.Forms.Label searchLabel;
    private System.Windows.Forms.Button searchButton;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ContextMenuStrip listContextMenu;
    private System.Windows.Forms.ToolStripMenuItem playMenu;
    private System.Windows.Forms.ToolStripMenuItem downloadMenu;
    private System.Windows.Forms.ToolStripMenuItem useBrowserDownloadmenu;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.ToolStripMenuItem shareMenuItem;
    private System.Windows.Forms.GroupBox playControlGroupBox;
    private System.Windows.Forms.TrackBar volumeTrackBar;
    private System.Windows.Forms.Label volumeLabel;
    private System.Windows.Forms.Button nextButton;
    private System.Windows.Forms.Button previousButton;
    public System.Windows.Forms.Button playButton;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem9;
    private System.Windows.Forms.MenuItem menuItem10;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.MenuItem menuItem8;
    private System.Windows.Forms.MenuItem menuItem4;
    private System.Windows.Forms.MenuItem menuItem5;
    private System.Windows.Forms.MenuItem menuItem6;
    private System.Windows.Forms.Button pauseButton;
    private System.Windows.Forms.Button backwardButton;
    private System.Windows.Forms.Button forwardButton;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.TrackBar progressTrackBar;
    private System.Windows.Forms.Label progressLabel;
    private System.Windows.Forms.MenuItem menuItem11;
  }
}
