// Stand-in for the Windows installer's custom actions, the host that runs a program's installer
// classes; these machines lack it, and Mono's installutil.exe sets no Context and raises no After
// events. It does the host's part and no more:
//   mono InstallerHost.exe PROGRAM.exe /TargetDir=DIR   install: Install, then Commit
//   mono InstallerHost.exe PROGRAM.exe /u               uninstall
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

public static class InstallerHost
{
    public static void Main(string[] args)
    {
        Assembly program = Assembly.LoadFrom(args[0]);
        bool uninstall = Array.IndexOf(args, "/u") > 0;

        foreach (Type type in program.GetTypes())
        {
            RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
            if (run == null || !run.RunInstaller)
                continue;

            Installer installer = (Installer)Activator.CreateInstance(type);
            installer.Context = new InstallContext();
            // Mono's InstallContext leaves the command line unread: /Name=value becomes a parameter.
            foreach (string arg in args)
            {
                int equals = arg.IndexOf('=');
                if (arg.StartsWith("/") && equals > 0)
                    installer.Context.Parameters[arg.Substring(1, equals - 1)] = arg.Substring(equals + 1);
            }
            IDictionary state = new Hashtable();

            if (uninstall)
            {
                installer.Uninstall(state);
                Raise(installer, "OnAfterUninstall", state);
            }
            else
            {
                installer.Install(state);
                Raise(installer, "OnAfterInstall", state);
                installer.Commit(state);
            }
        }
    }

    // Mono's Installer raises no After events; they are raised here as the .NET Framework's
    // Installer raises them at the end of Install and Uninstall.
    static void Raise(Installer installer, string method, IDictionary state)
    {
        typeof(Installer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(installer, new object[] { state });
    }
}
