/*
 * Runs Form1 under Mono for the tests and controls it from outside. Each test's constructor clears
 * the WallFlype registry key and its Run value. Create then sets the process's main arguments
 * before building the form, and Start shows it and pumps messages. Answer and GoesToTray start a
 * Windows Forms timer that ticks inside whatever message loop the action blocks in, so modal
 * windows get closed and the tray state gets restored. Printed points file descriptor 1 at a
 * temporary file. Tests run one at a time, since they share the registry, the process arguments
 * and standard output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using WallFlype;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts Form1 as `mono WallFlype.exe ARGS` does, on a clean WallFlype key, and answers the
// message boxes and dialogs it opens.
public abstract class Running : IDisposable
{
    protected static readonly string ExeFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
    protected static readonly string Wallpaper = Path.Combine(ExeFolder, "Wallpaper");
    protected static readonly string Jpg = Path.Combine(Wallpaper, "Blank.jpg");
    protected static readonly string Bmp = Path.Combine(ExeFolder, "WallFlype.bmp");
    protected Form1 form;

    protected Running()
    {
        // Passing false means an absent key or value raises nothing, so a first run on a fresh
        // profile works.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\WallFlype", false);
        RunKey().DeleteValue("WallFlype", false);
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed)
            form.Close();
    }

    protected static RegistryKey RunKey() =>
        Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);

    protected static RegistryKey Saved() => Registry.CurrentUser.CreateSubKey(@"Software\WallFlype");

    [DllImport("__Internal")]
    static extern void mono_runtime_set_main_args(int argc, string[] argv);

    // Application.ExecutablePath and Environment.GetCommandLineArgs read the process's arguments.
    protected Form1 Create(params string[] args)
    {
        // The executable path goes first so that Application.ExecutablePath names WallFlype.exe in
        // the test folder; for example Create("a","b") passes argc 3.
        string[] argv = new[] { Path.Combine(ExeFolder, "WallFlype.exe") }.Concat(args).ToArray();
        mono_runtime_set_main_args(argv.Length, argv);
        // The form is kept in the field so that Dispose and every helper act on the newest form.
        return form = new Form1();
    }

    protected void Start(params string[] args)
    {
        Create(args).Show();
        // Pumping once lets the form's load and show handlers run before the test inspects it.
        Application.DoEvents();
    }

    /// <summary>
    /// The search covers nested controls; Single throws if no control or more than one has the
    /// name.
    /// </summary>
    protected T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>
    /// Looks one level deep: a top menu by its own name or a direct drop-down child, where the
    /// indexer gives null when absent; First throws if none matches.
    /// </summary>
    protected ToolStripItem Menu(string name) => Find<MenuStrip>("menuStrip1").Items.Cast<ToolStripMenuItem>()
        .Select(top => top.Name == name ? top : top.DropDownItems[name]).First(item => item != null);

    protected TreeNode Node(string key) => Find<TreeView>("treeView1").Nodes.Find(key, true).Single();

    /// <summary>
    /// GetField gives null for an unknown name, so a misspelt name ends in a
    /// NullReferenceException.
    /// </summary>
    protected object Field(string name) =>
        typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    protected void Call(string name, params object[] args) =>
        typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

    protected static void Wait(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        // DoEvents between short sleeps keeps timers and painting running; sleeping alone would
        // stall them.
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    // Runs the action; each modal window it opens is closed (by its Close or OK button) and its
    // message, or its name, is returned.
    protected static List<string> Answer(Action action)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            // The list is copied first because closing a form changes OpenForms during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // Message boxes carry their text in this private field; any other modal form is
                // reported by its Name.
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                seen.Add(text != null ? (string)text.GetValue(open) : open.Name);
                IButtonControl button = open.Controls.Find("button_Close", true).FirstOrDefault() as Button ?? open.AcceptButton;
                if (button != null)
                    button.PerformClick();
                else
                    open.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return seen;
    }

    // Runs the action until the window has gone to the tray (tray icon shown, no taskbar entry);
    // there restore is run, from within whatever loop Mono runs while the window is minimized.
    protected bool GoesToTray(Action action, Action restore)
    {
        bool wentToTray = false;
        var timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            // Reaching the tray means the icon is visible and the taskbar entry is gone.
            if (form != null && ((NotifyIcon)Field("notifyIcon1")).Visible && !form.ShowInTaskbar)
            {
                timer.Stop();
                wentToTray = true;
                restore();
            }
        };
        timer.Start();
        action();
        // After the action returns, waits up to 30 × 100 ms = 3 s for the tray.
        for (int i = 0; i < 30 && !wentToTray; i++)
            Wait(100);
        timer.Dispose();
        return wentToTray;
    }

    [DllImport("libc")] static extern int dup(int fd);
    [DllImport("libc")] static extern int dup2(int fd, int fd2);
    [DllImport("libc")] static extern int open(string path, int flags);
    [DllImport("libc")] static extern int close(int fd);

    // What the action prints on the process's standard output, where the user32 stand-in writes.
    protected static string Printed(Action action)
    {
        string file = Path.GetTempFileName();
        // dup saves the real standard output; the file is opened write-only.
        int saved = dup(1), to = open(file, 1);
        // From here fd 1 is the file; the extra descriptor is closed since fd 1 now holds it.
        dup2(to, 1);
        close(to);
        try { action(); }
        finally { dup2(saved, 1); close(saved); }
        return File.ReadAllText(file);
    }
}
