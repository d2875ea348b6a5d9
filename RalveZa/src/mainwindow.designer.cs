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
      this.categoryTreeView = new System.Windows.Forms.TreeView();
      this.soundListView = new System.Windows.Forms.ListView();
      this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.versionColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.updateTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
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
      this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
      this.fileMenuItem = new System.Windows.Forms.MenuItem();
      this.openDownloadFolderMenuItem = new System.Windows.Forms.MenuItem();
      this.downloadManagerMenuItem = new System.Windows.Forms.MenuItem();
      this.optionsMenuItem = new System.Windows.Forms.MenuItem();
      this.setDownloadFolderMenuItem = new System.Windows.Forms.MenuItem();
      this.outputDeviceMenuItem = new System.Windows.Forms.MenuItem();
      this.defaultDeviceMenuItem = new System.Windows.Forms.MenuItem();
      this.helpMenuItem = new System.Windows.Forms.MenuItem();
      this.userGuideMenuItem = new System.Windows.Forms.MenuItem();
      this.whatsNewMenuItem = new System.Windows.Forms.MenuItem();
      this.progressTimer = new System.Windows.Forms.Timer(this.components);
      this.listContextMenu.SuspendLayout();
      this.searchGroupBox.SuspendLayout();
      this.playControlGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
      this.SuspendLayout();
      // 
      // categoryTreeView
      // 
      this.categoryTreeView.Location = new System.Drawing.Point(6, 63);
      this.categoryTreeView.Name = "categoryTreeView";
      this.categoryTreeView.Size = new System.Drawing.Size(319, 544);
      this.categoryTreeView.TabIndex = 0;
      this.categoryTreeView.DoubleClick += new System.EventHandler(this.categoryTreeView_DoubleClick);
      this.categoryTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.categoryTreeView_KeyDown);
      // 
      // soundListView
      // 
      this.soundListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.versionColumnHeader,
            this.updateTimeColumnHeader});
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
      // nameColumnHeader
      // 
      this.nameColumnHeader.Text = "名称";
      this.nameColumnHeader.Width = 180;
      // 
      // versionColumnHeader
      // 
      this.versionColumnHeader.Text = "版本";
      // 
      // updateTimeColumnHeader
      // 
      this.updateTimeColumnHeader.Text = "更新时间";
      this.updateTimeColumnHeader.Width = 80;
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
      // mainMenu
      // 
      this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenuItem,
            this.optionsMenuItem,
            this.helpMenuItem});
      // 
      // fileMenuItem
      // 
      this.fileMenuItem.Index = 0;
      this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.openDownloadFolderMenuItem,
            this.downloadManagerMenuItem});
      this.fileMenuItem.Text = "文件(&F)";
      // 
      // openDownloadFolderMenuItem
      // 
      this.openDownloadFolderMenuItem.Index = 0;
      this.openDownloadFolderMenuItem.Text = "打开下载文件夹(&R)";
      this.openDownloadFolderMenuItem.Click += new System.EventHandler(this.openDownloadFolderMenuItem_Click);
      // 
      // downloadManagerMenuItem
      // 
      this.downloadManagerMenuItem.Index = 1;
      this.downloadManagerMenuItem.Text = "下载管理器(&M)";
      this.downloadManagerMenuItem.Click += new System.EventHandler(this.downloadManagerMenuItem_Click);
      // 
      // optionsMenuItem
      // 
      this.optionsMenuItem.Index = 1;
      this.optionsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.setDownloadFolderMenuItem,
            this.outputDeviceMenuItem});
      this.optionsMenuItem.Text = "选项(&O)";
      // 
      // setDownloadFolderMenuItem
      // 
      this.setDownloadFolderMenuItem.Index = 0;
      this.setDownloadFolderMenuItem.Text = "设置默认下载路径(&P)";
      this.setDownloadFolderMenuItem.Click += new System.EventHandler(this.setDownloadFolderMenuItem_Click);
      // 
      // outputDeviceMenuItem
      // 
      this.outputDeviceMenuItem.Index = 1;
      this.outputDeviceMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.defaultDeviceMenuItem});
      this.outputDeviceMenuItem.Text = "输出设备(&D)";
      this.outputDeviceMenuItem.Popup += new System.EventHandler(this.outputDeviceMenuItem_Popup);
      // 
      // defaultDeviceMenuItem
      // 
      this.defaultDeviceMenuItem.Index = 0;
      this.defaultDeviceMenuItem.Text = "Windows 默认设备";
      // 
      // helpMenuItem
      // 
      this.helpMenuItem.Index = 2;
      this.helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.userGuideMenuItem,
            this.whatsNewMenuItem});
      this.helpMenuItem.Text = "帮助(&H)";
      // 
      // userGuideMenuItem
      // 
      this.userGuideMenuItem.Index = 0;
      this.userGuideMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
      this.userGuideMenuItem.Text = "使用帮助(&R)";
      this.userGuideMenuItem.Click += new System.EventHandler(this.userGuideMenuItem_Click);
      // 
      // whatsNewMenuItem
      // 
      this.whatsNewMenuItem.Index = 1;
      this.whatsNewMenuItem.Text = "查看升级日志(&W)";
      this.whatsNewMenuItem.Click += new System.EventHandler(this.whatsNewMenuItem_Click);
      // 
      // progressTimer
      // 
      this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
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
      this.Controls.Add(this.categoryTreeView);
      this.Menu = this.mainMenu;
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

    private System.Windows.Forms.TreeView categoryTreeView;
    private System.Windows.Forms.ListView soundListView;
    private System.Windows.Forms.GroupBox searchGroupBox;
    private System.Windows.Forms.TextBox searchTextBox;
    private System.Windows.Forms.Label searchLabel;
    private System.Windows.Forms.Button searchButton;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    private System.Windows.Forms.ColumnHeader versionColumnHeader;
    private System.Windows.Forms.ColumnHeader updateTimeColumnHeader;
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
    private System.Windows.Forms.MainMenu mainMenu;
    private System.Windows.Forms.MenuItem fileMenuItem;
    private System.Windows.Forms.MenuItem openDownloadFolderMenuItem;
    private System.Windows.Forms.MenuItem optionsMenuItem;
    private System.Windows.Forms.MenuItem setDownloadFolderMenuItem;
    private System.Windows.Forms.MenuItem outputDeviceMenuItem;
    private System.Windows.Forms.MenuItem defaultDeviceMenuItem;
    private System.Windows.Forms.MenuItem helpMenuItem;
    private System.Windows.Forms.MenuItem userGuideMenuItem;
    private System.Windows.Forms.MenuItem whatsNewMenuItem;
    private System.Windows.Forms.Button pauseButton;
    private System.Windows.Forms.Button backwardButton;
    private System.Windows.Forms.Button forwardButton;
    private System.Windows.Forms.Timer progressTimer;
    private System.Windows.Forms.TrackBar progressTrackBar;
    private System.Windows.Forms.Label progressLabel;
    private System.Windows.Forms.MenuItem downloadManagerMenuItem;
  }
}
