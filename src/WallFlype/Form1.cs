/*
 * Lets the user pick a folder, lists its image files in a tree, previews one and makes it the
 * desktop wallpaper in Tile, Center or Stretch style. Settings live under HKCU\Software\WallFlype:
 * LoadSettings fills the controls on Load, and SaveSettings writes them back on Apply and on
 * closing, also adding or removing a Run value that starts the program minimized at logon. In auto
 * mode timer1 fires once per interval to preview a random entry of imgPaths and apply it.
 * Meanwhile timer2 ticks each second to redraw a countdown worked out from startTime and
 * returningTimeLeft. Minimizing hides the window behind a tray icon, whose double-click or Open
 * item restores it.
 */
namespace WallFlype
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Timers;
  using System.Windows.Forms;
  using Timer = System.Timers.Timer;

  public partial class Form1 : Form
  {
    /// <summary>
    /// Used by timer2_Elapsed to run TimeToElapseText on the window's thread through Invoke.
    /// </summary>
    delegate void TimeToElapseTextDelegate();

    /// <summary>
    /// 0 is Tile, 1 Center and 2 Stretch; SaveSettings sets it from the radio buttons and
    /// ChangeWallpaper reads it.
    /// </summary>
    UInt32 style;

    /// <summary>
    /// Milliseconds between automatic changes; SaveSettings, LoadSettings and Apply each raise it
    /// to at least 60000.
    /// </summary>
    Double interval;
    /// <summary>
    /// 0 minutes, 1 hours, 2 days; it picks the radio button and how interval is shown back as a
    /// whole count.
    /// </summary>
    UInt32 intervalUnit;

    /// <summary>
    /// Milliseconds left before the next change; it is saved to the registry so a restart can
    /// resume the countdown.
    /// </summary>
    Double timeToElapse;
    /// <summary>
    /// Countdown start value measured from startTime: the time left is returningTimeLeft minus the
    /// time elapsed since startTime.
    /// </summary>
    Double returningTimeLeft;

    /// <summary>
    /// 1 when auto mode is on, otherwise 0; it decides whether the timers run.
    /// </summary>
    UInt32 autoMode;

    /// <summary>
    /// Index of the top-level tree node that EnumerateImageFiles adds the current folder's files
    /// under.
    /// </summary>
    int nodeCount;

    /// <summary>
    /// Set by each control handler; Apply saves only while this is true.
    /// </summary>
    Boolean settingsChanged;

    /// <summary>
    /// When true, FormClosing neither saves nor stops the timers.
    /// </summary>
    Boolean closeInstance;

    String[] cmdArgs; 

    /// <summary>
    /// When the running countdown began.
    /// </summary>
    DateTime startTime;

    Timer timer1;
    Timer timer2;

    /// <summary>
    /// Full path of every listed image; timer1_Elapsed picks from it at random.
    /// </summary>
    List <String> imgPaths;

    /// <summary>
    /// Owns notifyIcon1, so Dispose releases the tray icon through it.
    /// </summary>
    IContainer components;

    GroupBox groupBox_Interval;
    GroupBox groupBox_Format;

    RadioButton radioButton_Minutes;
    RadioButton radioButton_Hours;
    RadioButton radioButton_Days;
    RadioButton radioButton_Center;
    RadioButton radioButton_Tile;
    RadioButton radioButton_Stretch;
    CheckBox checkBox_AutoMode;

    TextBox textBox_srcFolder;
    TextBox textBox_IntervalValue;

    Label label_Interval;
    NotifyIcon notifyIcon1;
    PictureBox pictureBox_Preview;

    Button button_Browse;
    Button button_Apply;
    Button button_Close;

    /// <summary>
    /// Top-level nodes are "None" plus one flat node per folder; image nodes sit under their
    /// folder, keyed by full path.
    /// </summary>
    TreeView treeView1;

    FolderBrowserDialog folderBrowserDialog1;

    MenuItem menuItem_Open;
    MenuItem menuItem_Exit;
    Label label_TimeToElapse;
    MenuStrip menuStrip1;
    ToolStripMenuItem fileToolStripMenuItem;
    ToolStripMenuItem helpToolStripMenuItem;
    ToolStripMenuItem aboutToolStripMenuItem;
    ToolStripMenuItem contributorsToolStripMenuItem;
    ToolStripSeparator toolStripSeparator1;
    ToolStripMenuItem applyToolStripMenuItem;
    ToolStripSeparator toolStripSeparator2;
    ToolStripMenuItem exitToolStripMenuItem;
    ToolStripMenuItem reportToolStripMenuItem;
    Button button_Refresh;
    ToolStripMenuItem donateToolStripMenuItem;
    ToolStripMenuItem wallFlypeHelpToolStripMenuItem;
    ToolStripSeparator toolStripSeparator3;
    GroupBox groupBox_Countdown;
    MenuItem menuItem_Separator;

    public Form1()
    {
      InitializeComponent();
      cmdArgs = null;
      imgPaths = new List <String>();

      // Overrides the Visible = true set in InitializeComponent; the icon only appears once the
      // window is minimized.
      notifyIcon1.Visible = false;

      // 100 ms is only a placeholder; Form1_Load and Apply set the real interval before starting
      // the timer.
      timer1 = new Timer(100);
      // timer2 has no SynchronizingObject, so its handler runs on a pool thread and has to marshal
      // to the label.
      timer2 = new Timer(1000);

      timer1.Elapsed += new ElapsedEventHandler(timer1_Elapsed);
      // timer1's change sets the preview and the countdown, so it runs on the window's thread.
      timer1.SynchronizingObject = this;
      timer2.Elapsed += new ElapsedEventHandler(timer2_Elapsed);

      timer1.Enabled = false;
      timer2.Enabled = false;

      // Tray context menu: Open, a separator ("-" text renders as one) and Exit.
      menuItem_Open = new MenuItem();
      menuItem_Exit = new MenuItem();
      menuItem_Separator = new MenuItem();

      menuItem_Open.Index = 0;
      menuItem_Open.Text  = "&Open";
      menuItem_Open.Click += new EventHandler(this.menuItem_Open_Click);

      menuItem_Separator.Index = 1;
      menuItem_Separator.Text  = "-";

      menuItem_Exit.Index = 2;
      menuItem_Exit.Text  = "E&xit";
      menuItem_Exit.Click += new EventHandler(this.menuItem_Exit_Click);

      notifyIcon1.ContextMenu = new ContextMenu();
      notifyIcon1.ContextMenu.MenuItems.AddRange(new MenuItem[] {
      menuItem_Open, menuItem_Separator, menuItem_Exit });

      // The interval controls stay off until the auto-mode box is checked; checking it, even from
      // LoadSettings, turns them on.
      radioButton_Minutes.Enabled = false;
      radioButton_Hours.Enabled   = false;
      radioButton_Days.Enabled    = false;
      textBox_IntervalValue.Enabled = false;

      // Center is the default when no style is picked; this fires
      // radioButton_Format_CheckedChanged, whose flag is reset below.
      if((radioButton_Tile.Checked == false) && (radioButton_Center.Checked == false) && (radioButton_Stretch.Checked == false))
      {
        radioButton_Center.Checked = true;
      }

      style                   = 0;
      // 60000 ms is one minute, the smallest interval allowed.
      interval                = 60000;
      intervalUnit            = 0;
      timeToElapse            = 0;

      autoMode                = 0;
    
      // Cleared after the steps above so that construction alone does not count as a change.
      settingsChanged         = false;
      closeInstance           = false;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Creates and lays out every control and hooks each event to its handler. The source-folder
    /// box gets its "None" text before its TextChanged handler is attached, so UpdateTreeView does
    /// not run during construction.
    /// </summary>
    void 
    InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
      this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
      this.textBox_srcFolder = new System.Windows.Forms.TextBox();
      this.button_Browse = new System.Windows.Forms.Button();
      this.button_Apply = new System.Windows.Forms.Button();
      this.button_Close = new System.Windows.Forms.Button();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.groupBox_Interval = new System.Windows.Forms.GroupBox();
      this.radioButton_Days = new System.Windows.Forms.RadioButton();
      this.radioButton_Hours = new System.Windows.Forms.RadioButton();
      this.radioButton_Minutes = new System.Windows.Forms.RadioButton();
      this.textBox_IntervalValue = new System.Windows.Forms.TextBox();
      this.label_Interval = new System.Windows.Forms.Label();
      this.checkBox_AutoMode = new System.Windows.Forms.CheckBox();
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.groupBox_Format = new System.Windows.Forms.GroupBox();
      this.radioButton_Stretch = new System.Windows.Forms.RadioButton();
      this.radioButton_Center = new System.Windows.Forms.RadioButton();
      this.radioButton_Tile = new System.Windows.Forms.RadioButton();
      this.label_TimeToElapse = new System.Windows.Forms.Label();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.applyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.wallFlypeHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contributorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.button_Refresh = new System.Windows.Forms.Button();
      this.groupBox_Countdown = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
      this.groupBox_Interval.SuspendLayout();
      this.groupBox_Format.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      this.groupBox_Countdown.SuspendLayout();
      this.SuspendLayout();
      // 
      // notifyIcon1
      // 
      this.notifyIcon1.BalloonTipTitle = "Wall Flype";
      this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
      this.notifyIcon1.Text = "Wall Flype!";
      this.notifyIcon1.Visible = true;
      this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
      // 
      // pictureBox_Preview
      // 
      this.pictureBox_Preview.Location = new System.Drawing.Point(225, 31);
      this.pictureBox_Preview.Name = "pictureBox_Preview";
      this.pictureBox_Preview.Size = new System.Drawing.Size(451, 287);
      this.pictureBox_Preview.TabIndex = 1;
      this.pictureBox_Preview.TabStop = false;
      // 
      // textBox_srcFolder
      // 
      this.textBox_srcFolder.Location = new System.Drawing.Point(225, 327);
      this.textBox_srcFolder.Name = "textBox_srcFolder";
      this.textBox_srcFolder.ReadOnly = true;
      this.textBox_srcFolder.Size = new System.Drawing.Size(370, 20);
      this.textBox_srcFolder.TabIndex = 2;
      this.textBox_srcFolder.Text = "None";
      this.textBox_srcFolder.TextChanged += new System.EventHandler(this.textBox_srcFolder_TextChanged);
      // 
      // button_Browse
      // 
      this.button_Browse.Location = new System.Drawing.Point(601, 324);
      this.button_Browse.Name = "button_Browse";
      this.button_Browse.Size = new System.Drawing.Size(75, 23);
      this.button_Browse.TabIndex = 3;
      this.button_Browse.Text = "Browse...";
      this.button_Browse.UseVisualStyleBackColor = true;
      this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
      // 
      // button_Apply
      // 
      this.button_Apply.Location = new System.Drawing.Point(603, 468);
      this.button_Apply.Name = "button_Apply";
      this.button_Apply.Size = new System.Drawing.Size(75, 26);
      this.button_Apply.TabIndex = 4;
      this.button_Apply.Text = "Apply";
      this.button_Apply.UseVisualStyleBackColor = true;
      this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
      // 
      // button_Close
      // 
      this.button_Close.Location = new System.Drawing.Point(522, 468);
      this.button_Close.Name = "button_Close";
      this.button_Close.Size = new System.Drawing.Size(75, 26);
      this.button_Close.TabIndex = 5;
      this.button_Close.Text = "Close";
      this.button_Close.UseVisualStyleBackColor = true;
      this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
      // 
      // treeView1
      // 
      this.treeView1.Location = new System.Drawing.Point(12, 31);
      this.treeView1.Name = "treeView1";
      this.treeView1.Size = new System.Drawing.Size(195, 421);
      this.treeView1.TabIndex = 6;
      this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
      // 
      // groupBox_Interval
      // 
      this.groupBox_Interval.Controls.Add(this.radioButton_Days);
      this.groupBox_Interval.Controls.Add(this.radioButton_Hours);
      this.groupBox_Interval.Controls.Add(this.radioButton_Minutes);
      this.groupBox_Interval.Location = new System.Drawing.Point(225, 406);
      this.groupBox_Interval.Name = "groupBox_Interval";
      this.groupBox_Interval.Size = new System.Drawing.Size(341, 46);
      this.groupBox_Interval.TabIndex = 7;
      this.groupBox_Interval.TabStop = false;
      this.groupBox_Interval.Text = "Interval";
      // 
      // radioButton_Days
      // 
      this.radioButton_Days.AutoSize = true;
      this.radioButton_Days.Location = new System.Drawing.Point(269, 19);
      this.radioButton_Days.Name = "radioButton_Days";
      this.radioButton_Days.Size = new System.Drawing.Size(63, 17);
      this.radioButton_Days.TabIndex = 2;
      this.radioButton_Days.TabStop = true;
      this.radioButton_Days.Text = "by Days";
      this.radioButton_Days.UseVisualStyleBackColor = true;
      this.radioButton_Days.CheckedChanged += new System.EventHandler(this.radioButton_Days_CheckedChanged);
      // 
      // radioButton_Hours
      // 
      this.radioButton_Hours.AutoSize = true;
      this.radioButton_Hours.Location = new System.Drawing.Point(133, 19);
      this.radioButton_Hours.Name = "radioButton_Hours";
      this.radioButton_Hours.Size = new System.Drawing.Size(67, 17);
      this.radioButton_Hours.TabIndex = 1;
      this.radioButton_Hours.TabStop = true;
      this.radioButton_Hours.Text = "by Hours";
      this.radioButton_Hours.UseVisualStyleBackColor = true;
      this.radioButton_Hours.CheckedChanged += new System.EventHandler(this.radioButton_Hours_CheckedChanged);
      // 
      // radioButton_Minutes
      // 
      this.radioButton_Minutes.AutoSize = true;
      this.radioButton_Minutes.Location = new System.Drawing.Point(6, 19);
      this.radioButton_Minutes.Name = "radioButton_Minutes";
      this.radioButton_Minutes.Size = new System.Drawing.Size(76, 17);
      this.radioButton_Minutes.TabIndex = 0;
      this.radioButton_Minutes.TabStop = true;
      this.radioButton_Minutes.Text = "by Minutes";
      this.radioButton_Minutes.UseVisualStyleBackColor = true;
      this.radioButton_Minutes.CheckedChanged += new System.EventHandler(this.radioButton_Minutes_CheckedChanged);
      // 
      // textBox_IntervalValue
      // 
      this.textBox_IntervalValue.Location = new System.Drawing.Point(572, 424);
      this.textBox_IntervalValue.Name = "textBox_IntervalValue";
      this.textBox_IntervalValue.Size = new System.Drawing.Size(55, 20);
      this.textBox_IntervalValue.TabIndex = 8;
      this.textBox_IntervalValue.TextChanged += new System.EventHandler(this.textBox_IntervalValue_TextChanged);
      // 
      // label_Interval
      // 
      this.label_Interval.AutoSize = true;
      this.label_Interval.Location = new System.Drawing.Point(633, 425);
      this.label_Interval.Name = "label_Interval";
      this.label_Interval.Size = new System.Drawing.Size(0, 13);
      this.label_Interval.TabIndex = 9;
      // 
      // checkBox_AutoMode
      // 
      this.checkBox_AutoMode.AutoSize = true;
      this.checkBox_AutoMode.Location = new System.Drawing.Point(231, 472);
      this.checkBox_AutoMode.Name = "checkBox_AutoMode";
      this.checkBox_AutoMode.Size = new System.Drawing.Size(209, 17);
      this.checkBox_AutoMode.TabIndex = 10;
      this.checkBox_AutoMode.Text = "Auto Mode (loads on Windows startup)";
      this.checkBox_AutoMode.UseVisualStyleBackColor = true;
      this.checkBox_AutoMode.CheckedChanged += new System.EventHandler(this.checkBox_AutoMode_CheckedChanged);
      // 
      // groupBox_Format
      // 
      this.groupBox_Format.Controls.Add(this.radioButton_Stretch);
      this.groupBox_Format.Controls.Add(this.radioButton_Center);
      this.groupBox_Format.Controls.Add(this.radioButton_Tile);
      this.groupBox_Format.Location = new System.Drawing.Point(225, 354);
      this.groupBox_Format.Name = "groupBox_Format";
      this.groupBox_Format.Size = new System.Drawing.Size(341, 46);
      this.groupBox_Format.TabIndex = 11;
      this.groupBox_Format.TabStop = false;
      this.groupBox_Format.Text = "Format";
      // 
      // radioButton_Stretch
      // 
      this.radioButton_Stretch.AutoSize = true;
      this.radioButton_Stretch.Location = new System.Drawing.Point(269, 19);
      this.radioButton_Stretch.Name = "radioButton_Stretch";
      this.radioButton_Stretch.Size = new System.Drawing.Size(59, 17);
      this.radioButton_Stretch.TabIndex = 2;
      this.radioButton_Stretch.TabStop = true;
      this.radioButton_Stretch.Text = "Stretch";
      this.radioButton_Stretch.UseVisualStyleBackColor = true;
      this.radioButton_Stretch.CheckedChanged += new System.EventHandler(this.radioButton_Format_CheckedChanged);
      // 
      // radioButton_Center
      // 
      this.radioButton_Center.AutoSize = true;
      this.radioButton_Center.Location = new System.Drawing.Point(133, 19);
      this.radioButton_Center.Name = "radioButton_Center";
      this.radioButton_Center.Size = new System.Drawing.Size(56, 17);
      this.radioButton_Center.TabIndex = 1;
      this.radioButton_Center.TabStop = true;
      this.radioButton_Center.Text = "Center";
      this.radioButton_Center.UseVisualStyleBackColor = true;
      this.radioButton_Center.CheckedChanged += new System.EventHandler(this.radioButton_Format_CheckedChanged);
      // 
      // radioButton_Tile
      // 
      this.radioButton_Tile.AutoSize = true;
      this.radioButton_Tile.Location = new System.Drawing.Point(6, 19);
      this.radioButton_Tile.Name = "radioButton_Tile";
      this.radioButton_Tile.Size = new System.Drawing.Size(42, 17);
      this.radioButton_Tile.TabIndex = 0;
      this.radioButton_Tile.TabStop = true;
      this.radioButton_Tile.Text = "Tile";
      this.radioButton_Tile.UseVisualStyleBackColor = true;
      this.radioButton_Tile.CheckedChanged += new System.EventHandler(this.radioButton_Format_CheckedChanged);
      // 
      // label_TimeToElapse
      // 
      this.label_TimeToElapse.AutoSize = true;
      this.label_TimeToElapse.Location = new System.Drawing.Point(20, 21);
      this.label_TimeToElapse.Name = "label_TimeToElapse";
      this.label_TimeToElapse.Size = new System.Drawing.Size(64, 13);
      this.label_TimeToElapse.TabIndex = 12;
      this.label_TimeToElapse.Text = "00:00:00:00";
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.donateToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(690, 24);
      this.menuStrip1.TabIndex = 14;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // applyToolStripMenuItem
      // 
      this.applyToolStripMenuItem.Name = "applyToolStripMenuItem";
      this.applyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
      this.applyToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
      this.applyToolStripMenuItem.Text = "&Apply";
      this.applyToolStripMenuItem.Click += new System.EventHandler(this.applyToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(128, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
      this.exitToolStripMenuItem.Text = "E&xit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wallFlypeHelpToolStripMenuItem,
            this.toolStripSeparator3,
            this.reportToolStripMenuItem,
            this.contributorsToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
      this.helpToolStripMenuItem.Text = "&Help";
      // 
      // wallFlypeHelpToolStripMenuItem
      // 
      this.wallFlypeHelpToolStripMenuItem.Name = "wallFlypeHelpToolStripMenuItem";
      this.wallFlypeHelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.wallFlypeHelpToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
      this.wallFlypeHelpToolStripMenuItem.Text = "Wall Flype &Help";
      this.wallFlypeHelpToolStripMenuItem.Click += new System.EventHandler(this.wallFlypeHelpToolStripMenuItem_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
      // 
      // reportToolStripMenuItem
      // 
      this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
      this.reportToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
      this.reportToolStripMenuItem.Text = "&Report Bug/Suggestion";
      this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
      // 
      // contributorsToolStripMenuItem
      // 
      this.contributorsToolStripMenuItem.Name = "contributorsToolStripMenuItem";
      this.contributorsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
      this.contributorsToolStripMenuItem.Text = "&Contributors";
      this.contributorsToolStripMenuItem.Click += new System.EventHandler(this.contributorsToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
      this.aboutToolStripMenuItem.Text = "&About";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // donateToolStripMenuItem
      // 
      this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
      this.donateToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
      this.donateToolStripMenuItem.Text = "Donate!";
      this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
      // 
      // button_Refresh
      // 
      this.button_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("button_Refresh.Image")));
      this.button_Refresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.button_Refresh.Location = new System.Drawing.Point(28, 459);
      this.button_Refresh.Name = "button_Refresh";
      this.button_Refresh.Size = new System.Drawing.Size(164, 41);
      this.button_Refresh.TabIndex = 16;
      this.button_Refresh.Text = "Refresh Image Directory";
      this.button_Refresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.button_Refresh.UseVisualStyleBackColor = true;
      this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
      // 
      // groupBox_Countdown
      // 
      this.groupBox_Countdown.Controls.Add(this.label_TimeToElapse);
      this.groupBox_Countdown.Location = new System.Drawing.Point(572, 354);
      this.groupBox_Countdown.Name = "groupBox_Countdown";
      this.groupBox_Countdown.Size = new System.Drawing.Size(104, 46);
      this.groupBox_Countdown.TabIndex = 17;
      this.groupBox_Countdown.TabStop = false;
      this.groupBox_Countdown.Text = "Flype Countdown";
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(690, 506);
      this.Controls.Add(this.groupBox_Countdown);
      this.Controls.Add(this.button_Refresh);
      this.Controls.Add(this.groupBox_Format);
      this.Controls.Add(this.checkBox_AutoMode);
      this.Controls.Add(this.label_Interval);
      this.Controls.Add(this.textBox_IntervalValue);
      this.Controls.Add(this.groupBox_Interval);
      this.Controls.Add(this.treeView1);
      this.Controls.Add(this.button_Close);
      this.Controls.Add(this.button_Apply);
      this.Controls.Add(this.button_Browse);
      this.Controls.Add(this.textBox_srcFolder);
      this.Controls.Add(this.pictureBox_Preview);
      this.Controls.Add(this.menuStrip1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip1;
      this.MaximizeBox = false;
      this.Name = "Form1";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Wall Flype!";
      this.Load += new System.EventHandler(this.Form1_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.Resize += new System.EventHandler(this.Form1_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
      this.groupBox_Interval.ResumeLayout(false);
      this.groupBox_Interval.PerformLayout();
      this.groupBox_Format.ResumeLayout(false);
      this.groupBox_Format.PerformLayout();
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.groupBox_Countdown.ResumeLayout(false);
      this.groupBox_Countdown.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion 

    /// <summary>
    /// On explicit disposal, releases components (and with it the tray icon), then disposes the
    /// form even if that throws; on the finalizer path only the base form is disposed.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void
    Dispose(Boolean disposing)
    {
      if(disposing)
      {
        try
        {
          if(components != null)
          {
            components.Dispose();
          }
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Update's the tree view to show the available image files inside of the
    /// source folder.
    /// </summary>
    /// 
    private void 
    UpdateTreeView()
    {
      // Restarting at 0 lets the "None" node take index 0 and the source folder index 1.
      nodeCount = 0;
      this.Cursor = Cursors.WaitCursor;

      // "None" means no folder is chosen; the tree then keeps whatever it held.
      if(textBox_srcFolder.Text != "None")
      {
        if(!Directory.Exists(textBox_srcFolder.Text))
        {
          // The tree and imgPaths are left unchanged when the folder is missing.
          MessageBox.Show("The specified directory does not exist.",
                          "Source Folder Error", MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
        }
        else
        {
          // BeginUpdate/EndUpdate hold off repainting while many nodes are added.
          treeView1.BeginUpdate();
          treeView1.Nodes.Clear();
          imgPaths.Clear();
          
          String none = "None";

          // Selecting this node clears the preview in treeView1_AfterSelect.
          treeView1.Nodes.Add(none, none);
          nodeCount++;

          EnumerateImageFiles(textBox_srcFolder.Text);
          treeView1.EndUpdate();
        }
      }

      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Enumerates all image files in the source folder.
    /// </summary>
    /// 
    private void
    EnumerateImageFiles(String parentFolder)
    {
      // The folder node goes at the end of the top-level list, and its index equals nodeCount
      // because nodeCount counts the top-level nodes added so far.
      treeView1.Nodes.Add(GetDirectoryName(parentFolder));

      foreach(String path in Directory.GetFiles(parentFolder))
      {
        String txt = Path.GetExtension(path);
        // Lowercasing lets ".JPG" match; only the six extensions below are listed, so for example
        // ".png" and ".tiff" files are left out.
        txt = txt.ToLower();

        if(txt == ".jpg" || txt == ".jpeg" || txt == ".jpe" ||
           txt == ".bmp" || txt == ".gif"  || txt == ".tif")
        {
          if(txt == ".gif")
          {
            // The GIF is opened only to count its frames and is disposed straight after, so the
            // file is not kept open.
            Image img = Image.FromFile(path);
            // If it is an animated GIF file we don't support it (yet).
            // All animated GIF files are skipped.
            int numOfFrames = img.GetFrameCount(new FrameDimension(
                                                img.FrameDimensionsList[0])); 
            img.Dispose();
            if(numOfFrames > 1) continue;
          }

          // The node key is the full path, which treeView1_AfterSelect reads back as the node's
          // Name; the text is only the file name.
          treeView1.Nodes[nodeCount].Nodes.Add(path,Path.GetFileName(path));
          imgPaths.Add(path);
        }
      }
      
      // Moves past this folder's node so the next subfolder node gets the next index.
      nodeCount++;

      // Depth first and flat: for C:\Pics holding Summer and Winter the nodes are None 0, Pics 1,
      // Summer 2 (then Summer's subfolders), Winter after them.
      foreach(String directory in Directory.GetDirectories(parentFolder))
      {
        try
        {
          EnumerateImageFiles(directory);
        }
        catch(UnauthorizedAccessException)
        {
          // A folder that can't be read keeps its node, with no images.
          nodeCount++;
        }
      }
    }

    /// <summary>
    /// Returns the last path segment, for example "Summer" for "C:\Pics\Summer". The path must
    /// contain a directory separator. A path ending in a separator returns null.
    /// </summary>
    private String
    GetDirectoryName(String path)
    {
      int i;
      String strToReturn = null;

      // Scans back from the last character to the last separator.
      i = path.Length - 1;

      // When the path ends in a separator the scan is skipped; the step past it makes i equal the
      // length, so null is returned.
      if(path[i] != Path.DirectorySeparatorChar)
      {
        do
        {
          i--;
        }
        while(path[i] != Path.DirectorySeparatorChar);
      }

      // For "C:\Pics\Summer" the last separator is at index 7, so collection starts at index 8 and
      // yields "Summer".
      i++;

      if(i < path.Length)
      {
        do
        {
          strToReturn += path[i];
          i++;
        }
        while(i < path.Length);
      }
      return strToReturn;
    }

    /// <summary>
    /// Positive when then is earlier than now, for example 65000 for a countdown started 65 seconds
    /// ago.
    /// </summary>
    private Double
    GetMilliseconds(DateTime now, DateTime then)
    {
      return now.Subtract(then).TotalMilliseconds;
    }

    /// <summary>
    /// Copies the controls into the fields and writes them under HKCU\Software\WallFlype. With auto
    /// mode checked and runAtStartup true it also stores a Run value that starts the program with
    /// "/minimized", which Form1_Load looks for. With auto mode unchecked the Run value is deleted.
    /// </summary>
    private void
    SaveSettings(Boolean runAtStartup)
    {
      if(radioButton_Tile.Checked)
      {
        style = 0;
      }
      else if(radioButton_Center.Checked)
      {
        style = 1;
      }
      else
      {
        style = 2;
      }

      if(checkBox_AutoMode.Checked)
      {
        Microsoft.Win32.RegistryKey startupRun;

        if(runAtStartup)
        {
          autoMode = 1;
          // Opens the per-user Run key for writing.
          startupRun = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run",
                                                                       Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
          startupRun.SetValue("WallFlype",
                                     Application.ExecutablePath + " /minimized",
                               Microsoft.Win32.RegistryValueKind.String);
          startupRun.Close();
        }
        else
        {
          autoMode = 0;
          timeToElapse = 0;
          returningTimeLeft = 0;
        }

        if(textBox_IntervalValue.Text == "")
        {
          // Nothing is entered, so the interval stays as it was.
        }
        else if(radioButton_Minutes.Checked)
        {
          intervalUnit = 0;
          // For example "5" gives 5 × 60 × 1000 = 300000 ms.
          interval = Convert.ToDouble(textBox_IntervalValue.Text) * 60 * 1000;
        }
        else if(radioButton_Hours.Checked)
        {
          intervalUnit = 1;
          // For example "2" gives 2 × 3600000 = 7200000 ms.
          interval = Convert.ToDouble(textBox_IntervalValue.Text) * 60 * 60 * 1000;
        }
        else if(radioButton_Days.Checked)
        {
          intervalUnit = 2;
          // For example "1" gives 86400000 ms.
          interval = Convert.ToDouble(textBox_IntervalValue.Text) *
                     24 * 60 * 60 * 1000;
        }

        // Minimum of 60 seconds (1 minute) alotted between wallpaper changes.
        if(interval < 60000)
        {
          // For example "0" minutes gives 0 ms, which is raised to 60000 and shown as "1".
          interval = 60000;
          textBox_IntervalValue.Text = "1";
        }
      }
      else
      {
        // Passing false to DeleteValue means a missing Run value throws nothing.
        autoMode = 0;
        timeToElapse = 0;

        Microsoft.Win32.RegistryKey startupRun;
        startupRun = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run",
                                                                     Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
        startupRun.DeleteValue("WallFlype", false);
        startupRun.Close();
      }

      Microsoft.Win32.RegistryKey key;
      // CreateSubKey opens the key or creates it on the first save.
      key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\WallFlype",
                                                              Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
      key.SetValue("SrcFolder", textBox_srcFolder.Text,
                   Microsoft.Win32.RegistryValueKind.String);
      key.SetValue("ImgPath", pictureBox_Preview.ImageLocation,
                   Microsoft.Win32.RegistryValueKind.String);
      key.SetValue("WallpaperStyle", style, Microsoft.Win32.RegistryValueKind.DWord);
      key.SetValue("IntervalUnit", intervalUnit,
                   Microsoft.Win32.RegistryValueKind.DWord);
      // The interval and the time left are stored in milliseconds as QWord values.
      key.SetValue("IntervalValue", interval,
                   Microsoft.Win32.RegistryValueKind.QWord);
      key.SetValue("TimeToElapse", timeToElapse,
                   Microsoft.Win32.RegistryValueKind.QWord);
      key.SetValue("AutoMode", autoMode, Microsoft.Win32.RegistryValueKind.DWord);      
      key.Close();
    }

    /// <summary>
    /// Reads the saved settings back into the fields and controls. When the key is missing the
    /// constructor's defaults stay, and a SystemException thrown while reading is shown in full in
    /// a message box.
    /// </summary>
    private void
    LoadSettings()
    {
      Microsoft.Win32.RegistryKey key = null;

      try
      {
        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\WallFlype",
                                                       Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

        if(key != null)
        {
          // Setting the text fires textBox_srcFolder_TextChanged, which rebuilds the tree and
          // clears the preview's location.
          textBox_srcFolder.Text = (String)key.GetValue("SrcFolder", "None");
          // Must come after the folder line, or the TextChanged handler would wipe the location it
          // restores.
          pictureBox_Preview.ImageLocation = (String)key.GetValue("ImgPath", "");
          pictureBox_Preview.SizeMode = PictureBoxSizeMode.StretchImage;

          // 7 lies outside 0 to 2, so a missing value falls to the Center default.
          style = Convert.ToUInt32(key.GetValue("WallpaperStyle", 7));

          switch(style)
          {
            case 0:
              radioButton_Tile.Checked = true;
            break;

            case 1:
              radioButton_Center.Checked = true;
            break;

            case 2:
              radioButton_Stretch.Checked = true;
            break;

            default:
              style = 1;
              radioButton_Center.Checked = true;
            break;
          }

          autoMode = Convert.ToUInt32(key.GetValue("AutoMode", 7));

          switch(autoMode)
          {
            case 0:
              checkBox_AutoMode.Checked = false;
            break;

            case 1:
              // Checking the box fires checkBox_AutoMode_CheckedChanged, which fills the interval
              // box from the old interval; the switch below replaces it with the stored one.
              checkBox_AutoMode.Checked = true;
            break;

            default:
              autoMode = 0;
              checkBox_AutoMode.Checked = false;
            break;
          }

          if(autoMode > 0)
          {
            // Convert.ToUInt32 accepts up to UInt32.MaxValue ms, about 49.7 days; a larger value
            // throws an OverflowException, which the catch below reports.
            interval = Convert.ToUInt32(key.GetValue("IntervalValue"));

            // Minimum of 60 seconds (1 minute) alotted between wallpaper changes.
            if(interval < 60000)
            {
              interval = 60000;
            }

            intervalUnit = Convert.ToUInt32(key.GetValue("IntervalUnit", 7));

            switch(intervalUnit)
            {
              case 0:
                radioButton_Minutes.Checked = true;
                // Truncates: 300000 gives 5, and 90000 gives 1.5 and shows "1".
                UInt32 minutes = (UInt32)(interval / 1000.0 / 60.0);
                textBox_IntervalValue.Text = minutes.ToString();
              break;

              case 1:
                radioButton_Hours.Checked = true;
                UInt32 hours = (UInt32)(interval / 1000.0 / 60.0 / 60.0);
                textBox_IntervalValue.Text = hours.ToString();
              break;

              case 2:
                radioButton_Days.Checked = true;
                UInt32 days = (UInt32)(interval / 1000.0 / 60.0 / 60.0 / 24.0);
                textBox_IntervalValue.Text = days.ToString();
              break;

              // An unknown unit leaves the box as the auto-mode handler filled it.
              default:
                intervalUnit = 0;
              break;
            }

            // Form1_Load uses this as timer1's first interval so that a restart resumes the
            // countdown.
            timeToElapse = Convert.ToDouble(key.GetValue("TimeToElapse"));
          }

          key.Close();
        }
      }
      catch(SystemException e)
      {
        MessageBox.Show(e.ToString(), "Wall Flype", MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Runs after LoadSettings has restored the controls, then starts the timers when auto mode is
    /// on.
    /// </summary>
    private void
    Form1_Load(object sender, EventArgs e)
    {
      LoadSettings();

      if(textBox_srcFolder.Text == "None")
      {
        // With the program in C:\Apps\WallFlype the folder becomes C:\Apps\WallFlype\Wallpaper;
        // this also clears the preview location, so the check below then sees it empty.
        textBox_srcFolder.Text = Path.GetDirectoryName(Application.
                                                        ExecutablePath) +
                                                        Path.DirectorySeparatorChar + "Wallpaper";
      }

      if(pictureBox_Preview.ImageLocation != "")
      {
        int index = treeView1.Nodes.IndexOfKey(pictureBox_Preview.ImageLocation);

        if(index != -1)
        {
          treeView1.SelectedNode = treeView1.Nodes[index];
        }

        // The "/minimized" argument is only looked at when a preview location was restored.
        cmdArgs = Environment.GetCommandLineArgs();

        // Minimize if we were started with Windows (the /minimized
        // command-line argument).
        if(cmdArgs.Length >= 2 && cmdArgs[1] == "/minimized")
        {
          WindowState = FormWindowState.Minimized;
        }
      }

      // Automode timer stuff.
      if(autoMode > 0)
      {
        // The first change comes after the saved time left, for example 120000 ms gives two
        // minutes; timer1_Elapsed then switches to the full interval.
        startTime = DateTime.Now;
        returningTimeLeft = timeToElapse;
        timer1.Interval = timeToElapse;
        timer1.Start();
        timer2.Start();
      }
    }

    /// <summary>
    /// Folder nodes have an empty Name and change nothing; "None" removes the preview image, so
    /// ChangeWallpaper passes an empty path. Any selection marks the settings as changed.
    /// </summary>
    private void
    treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Get the name (full path) of the selected image to show the user.

      String content = treeView1.SelectedNode.Name;

      if(content == "None")
      {
        pictureBox_Preview.Image = null;
      }
      else if(content != "")
      {
        pictureBox_Preview.Image = Image.FromFile(content);
        pictureBox_Preview.ImageLocation = content;
        pictureBox_Preview.SizeMode = PictureBoxSizeMode.StretchImage;
      }

      settingsChanged = true;
    }

    /// <summary>
    /// A minimized window leaves the taskbar and is reached through the tray icon.
    /// </summary>
    private void
    Form1_Resize(object sender, EventArgs e)
    {
      // Hide the app when it's minimized.
      if(WindowState == FormWindowState.Minimized)
      {
        notifyIcon1.Visible = true;
        ShowInTaskbar       = false;
      }
    }

    /// <summary>
    /// Undoes Form1_Resize: hides the tray icon, returns to the taskbar and restores the window.
    /// </summary>
    private void
    notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      notifyIcon1.Visible = false;
      ShowInTaskbar = true;
      WindowState = FormWindowState.Normal;
    }

    /// <summary>
    /// The label beside the value box shows the unit word while this radio is checked and is
    /// cleared when it is unchecked.
    /// </summary>
    private void
    radioButton_Minutes_CheckedChanged(object sender, EventArgs e)
    {
      if(radioButton_Minutes.Checked)
      {
        label_Interval.Text = "minutes";
      }
      else
      {
        label_Interval.Text = "";
      }

      settingsChanged = true;
    }

    private void
    radioButton_Hours_CheckedChanged(object sender, EventArgs e)
    {
      if(radioButton_Hours.Checked)
      {
        label_Interval.Text = "hours";
      }
      else
      {
        label_Interval.Text = "";
      }

      settingsChanged = true;
    }

    private void
    radioButton_Days_CheckedChanged(object sender, EventArgs e)
    {
      if(radioButton_Days.Checked)
      {
        label_Interval.Text = "days";
      }
      else
      {
        label_Interval.Text = "";
      }

      settingsChanged = true;
    }

    /// <summary>
    /// Only flags a change; SaveSettings reads the chosen style from the radio buttons.
    /// </summary>
    private void
    radioButton_Format_CheckedChanged(object sender, EventArgs e)
    {
      settingsChanged = true;
    }

    /// <summary>
    /// Checking fills the box from the stored interval, for example unit 1 and 7200000 ms shows "2"
    /// hours. Unchecking first turns the typed value back into interval and intervalUnit so
    /// re-checking shows it again, then disables and empties the controls. Setting a radio here
    /// fires its own handler.
    /// </summary>
    private void
    checkBox_AutoMode_CheckedChanged(object sender, EventArgs e)
    {
      if(checkBox_AutoMode.Checked)
      {
        radioButton_Minutes.Enabled = true;
        radioButton_Hours.Enabled   = true;
        radioButton_Days.Enabled    = true;
        textBox_IntervalValue.Enabled = true;

        switch(intervalUnit)
        {
          case 0:
            radioButton_Minutes.Checked = true;
            UInt32 minutes = (UInt32)(interval / 1000.0 / 60.0);
            textBox_IntervalValue.Text = minutes.ToString();
          break;

          case 1:
            radioButton_Hours.Checked = true;
            UInt32 hours = (UInt32)(interval / 1000.0 / 60.0 / 60.0);
            textBox_IntervalValue.Text = hours.ToString();
          break;

          case 2:
            radioButton_Days.Checked = true;
            UInt32 days = (UInt32)(interval / 1000.0 / 60.0 / 60.0 / 24.0);
            textBox_IntervalValue.Text = days.ToString();
          break;

          // An unknown unit resets to one minute.
          default:
            radioButton_Minutes.Checked = true;
            textBox_IntervalValue.Text = "1";
            interval = 60000;
            intervalUnit = 0;
          break;
        }
      }
      else
      {
        if(textBox_IntervalValue.Text == "")
        {
          // Nothing is entered, so the interval stays as it was.
        }
        else if(radioButton_Minutes.Checked)
        {
          intervalUnit = 0;
          interval = Convert.ToDouble(textBox_IntervalValue.Text) * 60 * 1000;
        }
        else if(radioButton_Hours.Checked)
        {
          intervalUnit = 1;
          interval = Convert.ToDouble(textBox_IntervalValue.Text) * 60 * 60 * 1000;
        }
        else if(radioButton_Days.Checked)
        {
          intervalUnit = 2;
          interval = Convert.ToDouble(textBox_IntervalValue.Text) *
                     24 * 60 * 60 * 1000;
        }

        // Unchecking all three leaves no unit chosen until auto mode is turned on again.
        radioButton_Minutes.Enabled   = false;
        radioButton_Minutes.Checked   = false;
        radioButton_Hours.Enabled     = false;
        radioButton_Hours.Checked     = false;
        radioButton_Days.Enabled      = false;
        radioButton_Days.Checked      = false;
        textBox_IntervalValue.Enabled = false;
        textBox_IntervalValue.Text    = "";
        label_Interval.Text           = "";
      }

      settingsChanged = true;
    }

    /// <summary>
    /// Close only minimizes; Form1_Resize then moves the window into the tray.
    /// </summary>
    private void
    button_Close_Click(object sender, EventArgs e)
    {
      // Hide the app when it's minimized.
      WindowState = FormWindowState.Minimized;
    }

    private void
    button_Browse_Click(object sender, EventArgs e)
    {
      // The dialog result is not checked; after Cancel SelectedPath keeps its earlier value, and
      // writing unchanged text into the box raises no TextChanged.
      folderBrowserDialog1.ShowDialog(this);

      if(folderBrowserDialog1.SelectedPath != "")
      {
        textBox_srcFolder.Text = folderBrowserDialog1.SelectedPath;
      }
    }

    /// <summary>
    /// Every folder change rebuilds the tree and drops the preview, so an image must be picked
    /// again.
    /// </summary>
    private void
    textBox_srcFolder_TextChanged(object sender, EventArgs e)
    {
      UpdateTreeView();
      pictureBox_Preview.Image = null;
      pictureBox_Preview.ImageLocation = "";
      settingsChanged = true;
    }

    /// <summary>
    /// Removes one non-digit per call. Example "1a2": the scan stops at 'a' (index 1), the text
    /// becomes "12", and the call that change fires finds only digits. Setting the text re-enters
    /// this handler before the message box shows.
    /// </summary>
    private void
    textBox_IntervalValue_TextChanged(object sender, EventArgs e)
    {
      int  index  = textBox_IntervalValue.Text.Length;
      String text = textBox_IntervalValue.Text;
      char c;

      if(index!=0)
      {
        index--;

        // The last non-digit is looked for, and removing it fires this handler again, which
        // removes the next one.
        while(index > 0 && text[index] >= '0' && text[index] <= '9')
        {
          index--;
        }

        c = text[index];

        if(c < '0' || c > '9')
        {
          textBox_IntervalValue.Text = text.Remove(index, 1);

          MessageBox.Show("Please enter numerical characters only.",
                          "Interval Value Error", MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Needs an interval while auto mode is checked. Saves when something changed, restarts the
    /// timers from a full interval when auto mode is on (otherwise stops them), and always applies
    /// the previewed image at once.
    /// </summary>
    private void
    button_Apply_Click(object sender, EventArgs e)
    {
      if(checkBox_AutoMode.Checked &&
         String.IsNullOrEmpty(textBox_IntervalValue.Text))
      {
        MessageBox.Show("Please enter an interval value.",
                        "Interval Value Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

        textBox_IntervalValue.Focus();
      }
      else
      {
        // With nothing changed, autoMode keeps the value last loaded or saved.
        if(settingsChanged)
        {
          SaveSettings(true);
          settingsChanged = false;
        }

        // Automode timer stuff.
        if(autoMode > 0)
        {
          if(interval < 60000)
          {
            interval = 60000;
          }

          timeToElapse = interval;
          returningTimeLeft = interval;
          // For a 5-minute interval timer1 next fires after 300000 ms.
          timer1.Interval = interval;
          timer1.Start();
          timer2.Start();

          startTime = DateTime.Now;
        }
        else
        {
          timer1.Stop();
          timer2.Stop();
          label_TimeToElapse.Text = "00:00:00:00";
        }

        ChangeWallpaper();
      }
    }

    private void
    button_Refresh_Click(object sender, EventArgs e)
    {
      UpdateTreeView();
    }

    /// <summary>
    /// Runs on the window's thread, via SynchronizingObject. It picks an index from 0 to Count − 1,
    /// previews that image, applies it, and restarts the countdown from the full interval.
    /// </summary>
    private void
    timer1_Elapsed(object sender, ElapsedEventArgs e)
    {
      int randomImgPath = new Random().Next(imgPaths.Count);

      // The location is set first: the picture box may show a placeholder while it loads the
      // location, and the image set after it is the one the change below saves.
      pictureBox_Preview.ImageLocation = imgPaths[randomImgPath];
      pictureBox_Preview.Image =
                  Image.FromFile(imgPaths[randomImgPath]);
      // Because this handler runs on the window's thread, the form does not respond during this
      // one-second pause.
      Thread.Sleep(1000);
      ChangeWallpaper();

      startTime     = DateTime.Now;
      timeToElapse  = interval;
      returningTimeLeft = interval;
      timer1.Interval = interval;
    }

    /// <summary>
    /// CharSet.Auto binds the Unicode form of the call on NT-based Windows.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern Int32
    SystemParametersInfo(UInt32 action, UInt32 param, String path, UInt32 winIni);

    /// <summary>
    /// Makes the previewed image the desktop wallpaper in the chosen style. With no image (None
    /// picked) the wallpaper is removed.
    /// </summary>
    private void
    ChangeWallpaper()
    {
      String path = "";

      // Windows takes a BMP file only, so the image is saved as one in the program's folder.
      if(pictureBox_Preview.Image != null)
      {
        // The same WallFlype.bmp file is overwritten on every change.
        path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WallFlype.bmp");
        pictureBox_Preview.Image.Save(path, ImageFormat.Bmp);
      }

      // WallpaperStyle and TileWallpaper are "0" and "1" for Tile, "0" and "0" for Center, and
      // "2" and "0" for Stretch.
      Microsoft.Win32.RegistryKey key;
      // Opened writable, as true asks.
      key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
      key.SetValue("WallpaperStyle", (style == 2) ? "2" : "0");
      key.SetValue("TileWallpaper", (style == 0) ? "1" : "0");
      key.Close();

      // 20 is SPI_SETDESKWALLPAPER, 3 is SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE.
      SystemParametersInfo(20, 0, path, 3);
    }

    /// <summary>
    /// Computes the time left and stores it in timeToElapse. Example: returningTimeLeft 300000 with
    /// 65000 ms elapsed leaves 235000 ms, shown as "00:00:03:55".
    /// </summary>
    private void
    TimeToElapseText()
    {
      String str = null;
      Double number;

      number = returningTimeLeft - GetMilliseconds(DateTime.Now, startTime);
      timeToElapse = number;
      TimeSpan timeLeft = TimeSpan.FromMilliseconds(number);

      // Each part is padded to two digits with a leading "0" when below 10.
      if(timeLeft.Days < 10)
      {
        str = "0";
      }

      str += (timeLeft.Days + ":");

      if(timeLeft.Hours < 10)
      {
        str += "0";
      }

      str += (timeLeft.Hours + ":");

      if(timeLeft.Minutes < 10)
      {
        str += "0";
      }

      str += (timeLeft.Minutes + ":");

      if(timeLeft.Seconds < 10)
      {
        str += "0";
      }

      str += timeLeft.Seconds;

      label_TimeToElapse.Text = str;
      // Refresh repaints the label at once rather than on the next paint.
      label_TimeToElapse.Refresh();
    }

    /// <summary>
    /// Runs on a pool thread, where InvokeRequired is true, so Invoke runs TimeToElapseText on the
    /// window's thread; before the label has a handle InvokeRequired is false and nothing is drawn.
    /// </summary>
    private void
    timer2_Elapsed(object sender, ElapsedEventArgs e)
    {
      if(label_TimeToElapse.InvokeRequired)
      {
        label_TimeToElapse.Invoke(new
                                  TimeToElapseTextDelegate(TimeToElapseText));
      }
    }

    /// <summary>
    /// Saves the time left so the next start resumes the countdown; if the change is already
    /// overdue it comes one minute after the next start. Then stops and releases both timers.
    /// </summary>
    private void
    Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      if(closeInstance == false)
      {
        // SaveSettings(true) also writes the Run value again.
        if(checkBox_AutoMode.Checked)
        {
          double timeLeft = returningTimeLeft - GetMilliseconds(DateTime.Now, startTime);
          timeToElapse = timeLeft;

          if(timeLeft < 0)
          {
            timeToElapse = 60000;
            returningTimeLeft = 60000;
          }

          SaveSettings(true);
        }
        else
        {
          SaveSettings(false);
        }

        timer1.Stop();
        timer2.Stop();
        timer1.Close();
        timer2.Close();
      }
    }

    /// <summary>
    /// Same restore as double-clicking the tray icon.
    /// </summary>
    private void
    menuItem_Open_Click(object sender, EventArgs e)
    {
      notifyIcon1.Visible = false;
      ShowInTaskbar = true;
      WindowState = FormWindowState.Normal;
    }

    private void
    menuItem_Exit_Click(object sender, EventArgs e)
    {
      // Closing goes through Form1_FormClosing, which saves the settings.
      Close();
    }

    private void
    applyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // F5 takes the same path as the Apply button, checks included.
      button_Apply.PerformClick();
    }

    private void
    exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void
    aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      AboutForm about = new AboutForm();
      about.ShowDialog(this);
    }

    private void
    reportToolStripMenuItem_Click(object sender, EventArgs e)
    {
      UniformOps.OpenEmail();
    }

    private void
    contributorsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ContributionsForm contribute = new ContributionsForm();
      contribute.ShowDialog(this);
    }

    private void
    donateToolStripMenuItem_Click(object sender, EventArgs e)
    {
      UniformOps.OpenWebPage("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
    }

    private void
    wallFlypeHelpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // TrimEnd drops trailing characters found in the set until it meets one outside it, such as
      // the separator, so "C:\Apps\Wall Flype.exe" leaves "C:\Apps\".
      String exePath = Application.ExecutablePath.
                                   TrimEnd(new Char[] { 'W',
                                                        'a',
                                                        'l',
                                                        'l',
                                                        ' ',
                                                        'F',
                                                        'l',
                                                        'y',
                                                        'p',
                                                        'e',
                                                        '.',
                                                        'e',
                                                        'x',
                                                        'e' });

      try
      {
        // Process.Start opens the .chm through its file association; any failure shows the message
        // below.
        Process.Start(exePath + "Wall_Flype_Help.chm");
      }
      catch(Exception)
      {
        MessageBox.Show("Cannot locate the help file.  Check your Wall Flype " +
                        "installtion directory for the .chm file.",
                        "Wall Flype Help Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }
  }
}
