/*
 * Drives Form1 through its controls, menus and private members, then checks the registry values it
 * saves, the tree of images, the preview and the wallpaper it prints. Each test seeds values with
 * Saved before Start, acts through Find, Menu, Call or Field, and reads results from the saved
 * key, the Run key or the printed output. Actions that open a message box or window run inside
 * Answer, whose result is compared with the texts or form names shown. Tests that rely on the
 * form's timers or image loading pause with Wait.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class Form1Tests : Running
{
    [Fact]
    public void StartListsNoneTheFolderAndItsImages()
    {
        Start();

        TreeView tree = Find<TreeView>("treeView1");
        Assert.Equal(Wallpaper, Find<TextBox>("textBox_srcFolder").Text);
        Assert.Equal(new[] { "None", "Wallpaper", "More" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // Sorted before comparing, so the order in which the folder listing returns files does not
        // matter.
        Assert.Equal(new[] { "Blank.bmp", "Blank.jpg" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
        // Image nodes show the file name as Text and keep the full path as Name.
        Assert.Equal(Path.Combine(Wallpaper, "More", "Blank.gif"), tree.Nodes[2].Nodes[0].Name);
    }

    [Fact]
    public void StartWithAFolderThatIsGoneSaysSo()
    {
        // A saved folder that no longer exists makes Start show exactly one message.
        Saved().SetValue("SrcFolder", "/no/such/folder");

        Assert.Equal(new[] { "The specified directory does not exist." }, Answer(() => Start()));
    }

    [Fact]
    public void BrowseAndRefreshListEverySubfolderAndOnlyStillImages()
    {
        // A GUID in the name gives a fresh folder, so files from an earlier run cannot change the
        // listing.
        string folder = Path.Combine(Path.GetTempPath(), "WallFlypeBrowse" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "Sub", "Deeper"));
        // Extensions in mixed case; g.png and h.txt must stay out of the tree, and i.jpg goes into
        // the subfolder.
        foreach (string name in new[] { "a.jpg", "b.JPEG", "c.jpe", "d.bmp", "f.tif", "g.png", "h.txt", @"Sub/i.jpg" })
            File.WriteAllText(Path.Combine(folder, name), "");
        File.Copy(Path.Combine(Wallpaper, "More", "Blank.gif"), Path.Combine(folder, "e.gif"));
        // Both GIFs end in .gif, yet only e.gif is listed: the animated one must not appear under
        // Deeper.
        File.Copy(Path.Combine(ExeFolder, "data", "Animated.gif"), Path.Combine(folder, "Sub", "Deeper", "anim.gif"));
        Start();
        ((FolderBrowserDialog)Field("folderBrowserDialog1")).SelectedPath = folder;

        Answer(() => Find<Button>("button_Browse").PerformClick());
        File.WriteAllText(Path.Combine(folder, "Sub", "Deeper", "j.bmp"), "");
        // j.bmp is written after Browse, so finding it under Deeper shows that Refresh reads the
        // folders again.
        Find<Button>("button_Refresh").PerformClick();

        TreeView tree = Find<TreeView>("treeView1");
        Assert.Equal(folder, Find<TextBox>("textBox_srcFolder").Text);
        // Each subfolder, at any depth, becomes its own top-level node after the chosen folder's
        // node, not a child of it.
        Assert.Equal(new[] { "None", Path.GetFileName(folder), "Sub", "Deeper" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "a.jpg", "b.JPEG", "c.jpe", "d.bmp", "e.gif", "f.tif" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
        Assert.Equal("i.jpg", tree.Nodes[2].Nodes.Cast<TreeNode>().Single().Text);
        Assert.Equal("j.bmp", tree.Nodes[3].Nodes.Cast<TreeNode>().Single().Text);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void PickingAnImagePreviewsItAndNoneClearsIt()
    {
        Start();
        TreeView tree = Find<TreeView>("treeView1");
        PictureBox preview = Find<PictureBox>("pictureBox_Preview");

        tree.SelectedNode = Node(Jpg);
        // The preview loads its image after a delay, so the test waits before reading its size.
        Wait(300);
        Assert.Equal(new Size(64, 48), preview.Image.Size);
        Assert.Equal(Jpg, preview.ImageLocation);

        tree.SelectedNode = Node("None");
        // Selecting None clears the image at once, with no wait.
        Assert.Null(preview.Image);
    }

    [Fact]
    public void ApplyWritesTheSettingsAndTheNextStartReadsThem()
    {
        Start();
        Find<TreeView>("treeView1").SelectedNode = Node(Jpg);
        Find<RadioButton>("radioButton_Tile").Checked = true;
        Find<Button>("button_Apply").PerformClick();
        // Tile is saved as WallpaperStyle 0 and Stretch as 2.
        Assert.Equal(0, Saved().GetValue("WallpaperStyle"));

        Find<RadioButton>("radioButton_Stretch").Checked = true;
        // The Apply menu item saves the same values as the button.
        Menu("applyToolStripMenuItem").PerformClick();
        RegistryKey key = Saved();
        Assert.Equal(Wallpaper, key.GetValue("SrcFolder"));
        Assert.Equal(Jpg, key.GetValue("ImgPath"));
        Assert.Equal(2, key.GetValue("WallpaperStyle"));
        // With the check box left unchecked, AutoMode is saved as 0.
        Assert.Equal(0, key.GetValue("AutoMode"));
        form.Close();

        // A second Start reads the same key back, restoring the style and the preview path.
        Start();
        Assert.True(Find<RadioButton>("radioButton_Stretch").Checked);
        Assert.Equal(Jpg, Find<PictureBox>("pictureBox_Preview").ImageLocation);
    }

    [Fact]
    public void OutOfRangeSettingsFallToTheirDefaults()
    {
        // Values outside the known choices are stored as they are; on load the style falls back to
        // Center and auto mode stays off.
        Saved().SetValue("WallpaperStyle", 9);
        Saved().SetValue("AutoMode", 5);

        Start();

        Assert.True(Find<RadioButton>("radioButton_Center").Checked);
        Assert.False(Find<CheckBox>("checkBox_AutoMode").Checked);
    }

    [Fact]
    public void AutoModeSavesTheIntervalInMillisecondsAndRunsAtStartup()
    {
        Start();
        Find<CheckBox>("checkBox_AutoMode").Checked = true;
        // Checking auto mode selects Minutes as the unit.
        Assert.True(Find<RadioButton>("radioButton_Minutes").Checked);
        Find<RadioButton>("radioButton_Hours").Checked = true;
        Find<TextBox>("textBox_IntervalValue").Text = "2";

        Find<Button>("button_Apply").PerformClick();
        // Hours is saved as unit 1; the later test saves Minutes as unit 0.
        Assert.Equal(1, Saved().GetValue("IntervalUnit"));
        // The interval is saved as a 64-bit count of milliseconds: 2 hours is 2 × 3,600,000 =
        // 7,200,000.
        Assert.Equal(7200000L, Saved().GetValue("IntervalValue"));
        Assert.Equal(1, Saved().GetValue("AutoMode"));
        // With auto mode on, the Run key holds the executable's full path followed by /minimized,
        // so Windows starts it at logon.
        Assert.Equal(Path.Combine(ExeFolder, "WallFlype.exe") + " /minimized", RunKey().GetValue("WallFlype"));

        Find<RadioButton>("radioButton_Minutes").Checked = true;
        // An interval of 0 is raised to 1, saved as 1 × 60,000 ms, and the box is rewritten to
        // show 1.
        Find<TextBox>("textBox_IntervalValue").Text = "0";
        Find<Button>("button_Apply").PerformClick();
        Assert.Equal(60000L, Saved().GetValue("IntervalValue"));
        Assert.Equal("1", Find<TextBox>("textBox_IntervalValue").Text);

        Find<CheckBox>("checkBox_AutoMode").Checked = false;
        Find<Button>("button_Apply").PerformClick();
        Assert.Equal(0, Saved().GetValue("AutoMode"));
        // Unchecking auto mode deletes the Run value rather than leaving it behind.
        Assert.Null(RunKey().GetValue("WallFlype"));
    }

    [Fact]
    public void TheIntervalMustBeGivenInDigits()
    {
        Start();
        Find<CheckBox>("checkBox_AutoMode").Checked = true;
        TextBox value = Find<TextBox>("textBox_IntervalValue");

        value.Text = "";
        // An empty interval blocks Apply with a message, so nothing is saved, not even AutoMode.
        Assert.Equal(new[] { "Please enter an interval value." }, Answer(() => Find<Button>("button_Apply").PerformClick()));
        Assert.Null(Saved().GetValue("AutoMode"));

        // Non-digits trigger a message and are stripped, and the remaining digits keep their
        // order: 5x becomes 5 and 1a2 becomes 12.
        Assert.Equal(new[] { "Please enter numerical characters only." }, Answer(() => value.Text = "5x"));
        Assert.Equal("5", value.Text);
        Assert.Equal(new[] { "Please enter numerical characters only." }, Answer(() => value.Text = "1a2"));
        Assert.Equal("12", value.Text);

        // An empty box keeps the interval, when auto mode is unchecked and when the window closes.
        value.Text = "";
        // Turning auto mode off and on again with the box empty refills it with 1, the one-minute
        // interval.
        Find<CheckBox>("checkBox_AutoMode").Checked = false;
        Find<CheckBox>("checkBox_AutoMode").Checked = true;
        Assert.Equal("1", value.Text);
        value.Text = "";
        form.Close();
        // Closing with the box empty still saves one minute, 60,000 ms.
        Assert.Equal(60000L, Saved().GetValue("IntervalValue"));
    }

    [Fact]
    public void TheCountdownCountsDownAndClosingSavesTheTimeLeft()
    {
        Start();
        Find<CheckBox>("checkBox_AutoMode").Checked = true;
        Find<Button>("button_Apply").PerformClick();
        DateTime applied = DateTime.Now;

        // After about 2.5 s of a one-minute countdown, roughly 57 s remain, so the label starts
        // with 00:00:00:5.
        Wait(2500);
        Assert.StartsWith("00:00:00:5", Find<Label>("label_TimeToElapse").Text);
        form.Close();

        // The TimeToElapse saved at close must be 60,000 ms minus the time since Apply, within
        // half a second; closed 2.6 s later, that is about 57,400.
        double left = 60000 - (DateTime.Now - applied).TotalMilliseconds;
        Assert.InRange(Convert.ToDouble(Saved().GetValue("TimeToElapse")), left - 500, left + 500);
    }

    [Fact]
    public void CloseSendsTheWindowToTheTrayWhoseDoubleClickRestoresIt()
    {
        Start();

        // After the restoring double-click, the tray icon is hidden and the window is back in the
        // taskbar, neither minimized nor maximized.
        Assert.True(GoesToTray(() => Find<Button>("button_Close").PerformClick(),
                               () => Call("notifyIcon1_DoubleClick", null, EventArgs.Empty)));
        Assert.False(((NotifyIcon)Field("notifyIcon1")).Visible);
        Assert.True(form.ShowInTaskbar);
        Assert.Equal(FormWindowState.Normal, form.WindowState);
    }

    // Shown, the form would hang here: hiding a window that is minimized during its first show
    // makes Mono 6.8 recreate it and wait for it forever. The load is run as Show runs it.
    [Fact]
    public void StartedMinimizedWithASavedImageTheWindowStartsMinimized()
    {
        Saved().SetValue("SrcFolder", Wallpaper);
        Saved().SetValue("ImgPath", Jpg);

        Create("/minimized");
        // The window is never shown, so Dispose, not Close, releases it.
        Call("Form1_Load", null, EventArgs.Empty);

        Assert.Equal(FormWindowState.Minimized, form.WindowState);
        form.Dispose();
    }

    [Fact]
    public void ExitFromTheTrayOrTheFileMenuSavesAndQuits()
    {
        Start();
        ((NotifyIcon)Field("notifyIcon1")).ContextMenu.MenuItems[2].PerformClick();
        Assert.True(form.IsDisposed);
        Assert.Equal(Wallpaper, Saved().GetValue("SrcFolder"));

        // The value is deleted between the two runs, so the second check proves that the File
        // menu's exit saved it again.
        Saved().DeleteValue("SrcFolder");
        Start();
        Menu("exitToolStripMenuItem").PerformClick();
        Assert.True(form.IsDisposed);
        Assert.Equal(Wallpaper, Saved().GetValue("SrcFolder"));
    }

    [Fact]
    public void AboutAndContributorsOpenTheirDialogsWhichCloseWithClose()
    {
        Start();

        // Each menu item opens exactly one window, identified by its type name.
        Assert.Equal(new[] { "AboutForm" }, Answer(() => Menu("aboutToolStripMenuItem").PerformClick()));
        Assert.Equal(new[] { "ContributionsForm" }, Answer(() => Menu("contributorsToolStripMenuItem").PerformClick()));
    }

    [Fact]
    public void ApplyMakesThePreviewTheWallpaperInEachStyleAndNoneRemovesIt()
    {
        // Deleting Bmp first means any file found there afterwards came from this Apply.
        File.Delete(Bmp);
        Start();
        Find<TreeView>("treeView1").SelectedNode = Node(Jpg);
        Wait(300);

        // Tile and Center both set WallpaperStyle 0 and differ only in TileWallpaper.
        foreach (var (radio, style, tile) in new[] { ("radioButton_Tile", "0", "1"), ("radioButton_Center", "0", "0"), ("radioButton_Stretch", "2", "0") })
        {
            Find<RadioButton>(radio).Checked = true;
            // Apply prints the path of the BMP it writes, and that BMP keeps the preview's size of
            // 64 by 48.
            Assert.Contains("wallpaper: " + Bmp + "\n", Printed(() => Find<Button>("button_Apply").PerformClick()));
            Assert.Equal(new Size(64, 48), BmpSize(Bmp));
            RegistryKey desktop = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");
            Assert.Equal(style, desktop.GetValue("WallpaperStyle"));
            Assert.Equal(tile, desktop.GetValue("TileWallpaper"));
        }

        Find<TreeView>("treeView1").SelectedNode = Node("None");
        // With None selected, the printed path is empty, which removes the wallpaper.
        Assert.Contains("wallpaper: \n", Printed(() => Find<Button>("button_Apply").PerformClick()));
    }

    [Fact]
    public void AnAutoModeChangeMakesAnImageOfTheFolderTheWallpaperAndRestartsTheCountdown()
    {
        File.Delete(Bmp);
        RegistryKey key = Saved();
        key.SetValue("SrcFolder", Wallpaper);
        key.SetValue("AutoMode", 1);
        key.SetValue("IntervalUnit", 0);
        // QWord matches the 64-bit values the form saves; only 500 ms are left of a two-minute
        // interval, so the change falls inside the 2.5 s wait.
        key.SetValue("IntervalValue", 120000L, RegistryValueKind.QWord);
        key.SetValue("TimeToElapse", 500L, RegistryValueKind.QWord);

        // With no image saved the countdown starts all the same; the change, after the half second
        // left, touches the window only from the window's thread.
        bool check = Control.CheckForIllegalCrossThreadCalls;
        // Switched on so that touching a control from the timer's thread throws; finally restores
        // the earlier setting for later tests.
        Control.CheckForIllegalCrossThreadCalls = true;
        string printed;
        try { printed = Printed(() => { Start(); Wait(2500); }); }
        finally { Control.CheckForIllegalCrossThreadCalls = check; }

        var timer1 = (System.Timers.Timer)Field("timer1");
        // The preview now shows one of the files found anywhere under the wallpaper folder.
        Assert.Contains(Find<PictureBox>("pictureBox_Preview").ImageLocation, Directory.GetFiles(Wallpaper, "*", SearchOption.AllDirectories));
        Assert.Contains("wallpaper: " + Bmp + "\n", printed);
        Assert.Equal(new Size(64, 48), BmpSize(Bmp));
        // After the change, the timer runs the full saved interval of 120,000 ms, not the 500 ms
        // that were left.
        Assert.Equal(120000, timer1.Interval);
    }

    // libgdiplus writes an 8-bit BMP (from a GIF) that it cannot read back, so the header is read.
    static Size BmpSize(string path)
    {
        // A BMP starts with the two letters BM; width and height are the signed 32-bit values at
        // offsets 18 and 22, just past the 14-byte file header and the info header's size field.
        byte[] bytes = File.ReadAllBytes(path);
        Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
        return new Size(BitConverter.ToInt32(bytes, 18), BitConverter.ToInt32(bytes, 22));
    }
}
