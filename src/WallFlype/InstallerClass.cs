/*
 * Saves the install directory in the current user's registry after install, and after uninstall
 * removes that directory and the application's registry entries. Exceptions during uninstall
 * cleanup are swallowed so the uninstall itself is not failed by them.
 */
namespace WallFlype {
    using System;
    using System.ComponentModel;
    using System.Configuration.Install;
    
    
    /// <summary>
    /// Marks this installer so install tooling such as InstallUtil runs it.
    /// </summary>
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class InstallerClass : System.Configuration.Install.Installer {
        
        private System.ComponentModel.Container components;
        
        public InstallerClass() {
            // Handlers are attached in the constructor, so they fire for every install and
            // uninstall this instance runs.
            this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.After_Install);
            this.AfterUninstall += new System.Configuration.Install.InstallEventHandler(this.After_Uninstall);
        }

        private void After_Install(object sender, System.Configuration.Install.InstallEventArgs e) {
            Microsoft.Win32.RegistryKey WallFlypeKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\WallFlype", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

            // TargetDir comes from the install context's parameters and is stored as a string for
            // DeleteAppFolder to read back.
            WallFlypeKey.SetValue("InstallDir", this.Context.Parameters["TargetDir"], Microsoft.Win32.RegistryValueKind.String);

            WallFlypeKey.Close();
        }

        private void After_Uninstall(object sender, System.Configuration.Install.InstallEventArgs e) {

            // The folder must be deleted first, because its path is read from the registry key
            // that DeleteRegKeys removes.
            this.DeleteAppFolder();
            this.DeleteRegKeys();
        }

        private void DeleteAppFolder() {
            Microsoft.Win32.RegistryKey key = null;

            System.String folder = null;
            try {

                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\WallFlype", false);

                // Delete the application folder
                if (key == null) {// key has not been initilized so this app never used to run in
                    // this user's context
                    return;
                }

                else {

                    // If InstallDir is absent, GetValue returns null and ToString throws, so the
                    // catch ends the method without deleting anything.
                    folder = key.GetValue("InstallDir").ToString();
                }

                if (System.IO.Directory.Exists(folder)) {

                    // Recursive delete removes all files and subfolders under the install
                    // directory.
                    System.IO.Directory.Delete(folder, true);
                }
            }

            catch (System.Exception) {
            }

            finally {
                if (key != null) {
                    key.Close();
                }
            }
        }

        private void DeleteRegKeys() {
            Microsoft.Win32.RegistryKey key = null;

            try {

                // Opened writable because deleting a subkey requires write access on its parent
                // key.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);


                if (key == null) {// key was not initialized.  App never ran in current user.
                    return;
                }

                else {// Delete entire WallFlype sub-key in registry

                    // Passing false means no exception is thrown if the subkey does not exist.
                    key.DeleteSubKey("WallFlype", false);

                    key.Close();

                    // Delete autorun from current user
                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (key == null) {
                        return;
                    }

                    // Removes the WallFlype autorun entry, and a missing value is ignored.
                    key.DeleteValue("WallFlype", false);

                    key.Close();
                }
            }

            catch (System.Exception) {// skip it.  App never ran
            }
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent() {
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            // The finally block makes sure base disposal still runs even if disposing the
            // components throws.
            if (disposing) {

                try {
                    if (this.components != null) {
                        this.components.Dispose();
                    }
                }

                finally {
                    base.Dispose(true);
                }
            }

            else {
                base.Dispose(false);
            }
        }
    }
}
