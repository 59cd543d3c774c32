/*
 * Runs the program's installer classes through InstallerHost, installing into a target folder and
 * uninstalling, then checks the registry and the disk.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

public class InstallerClassTests : Running
{
    static readonly string Exe = Path.Combine(ExeFolder, "WallFlype.exe");

    [Fact]
    public void InstallRecordsTheFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "Wall Flype");

        // The folder name contains a space, and the whole path must still arrive as one TargetDir
        // value.
        InstallerHost.Main(new[] { Exe, "/TargetDir=" + folder });

        Assert.Equal(folder, Saved().GetValue("InstallDir"));
    }

    [Fact]
    public void UninstallRemovesTheFolderThenTheKeyAndTheRunValue()
    {
        string folder = Path.Combine(Path.GetTempPath(), "WallFlypeInstall");
        Directory.CreateDirectory(Path.Combine(folder, "Wallpaper"));
        File.WriteAllText(Path.Combine(folder, "Wallpaper", "Blank.bmp"), "");
        InstallerHost.Main(new[] { Exe, "/TargetDir=" + folder });
        RunKey().SetValue("WallFlype", Exe + " /minimized");
        // Only the program's own Run value must go; the other program's value must survive.
        RunKey().SetValue("Other", "kept");

        InstallerHost.Main(new[] { Exe, "/u" });
        Assert.False(Directory.Exists(folder));
        Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\WallFlype"));
        Assert.Null(RunKey().GetValue("WallFlype"));

        // A second uninstall, with the folder and key already gone, must still finish and leave
        // other Run values alone.
        InstallerHost.Main(new[] { Exe, "/u" });
        Assert.Equal("kept", RunKey().GetValue("Other"));
        RunKey().DeleteValue("Other");
    }
}
