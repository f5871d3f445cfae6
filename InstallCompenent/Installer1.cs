using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.Generic;

namespace InstallCompenent
{
    [RunInstaller(true)]
    public partial class Installer1 : Installer
     {
        public Installer1()
        {
            InitializeComponent();
        }



        public static void Main()
        {
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            Assembly executableAssembly = Assembly.GetExecutingAssembly();
            // Keep everything up to and including the last directory separator of this system, so
            // "C:\App\Setup.dll" becomes "C:\App\" and "/opt/app/Setup.exe" becomes "/opt/app/". Every
            // path below appends to this prefix.
            string assemblyPath = executableAssembly.Location.Remove(executableAssembly.Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar))+System.IO.Path.DirectorySeparatorChar;

            string appPath = assemblyPath + "dbquizshowsystem.exe";
            // The app is started before the file type is registered, and Process.Start does not
            // wait for it to exit.
            Process.Start(appPath);

            // Quoted, so a path with spaces stays one program path and one file argument.
            string command = "\"" + appPath + "\" \"%1\"";
            string extension = ".lls";
            string fileTypeName = "顶伯竞赛系统备份文件";
            string contentType = "text/plain";

            RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(extension);
            RegistryKey commandKey;
            object commandValue;
            if (extKey != null && extKey.OpenSubKey("shell") != null && extKey.OpenSubKey("shell").OpenSubKey("open") != null && extKey.OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command") != null)
            {
                commandKey = extKey.OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command");
                commandValue = commandKey.GetValue("");
                // The match must be exact, quotes included. Any other command, or a
                // missing shell\open\command chain, causes the whole registration to be rewritten.
                if (object.Equals(commandValue, command))
                {
                    return;
                }
            }

            // Passing false means no exception is thrown when the extension is absent. Any
            // existing key and all its subkeys are removed first.
            Registry.ClassesRoot.DeleteSubKeyTree(extension, false);
            extKey = Registry.ClassesRoot.CreateSubKey(extension);
            extKey.SetValue("文件类型", fileTypeName);
            extKey.SetValue("Content Type", contentType);
            RegistryKey iconKey = extKey.CreateSubKey("DefaultIcon");
            iconKey.SetValue("", assemblyPath + "file.ico");
            extKey = extKey.CreateSubKey("shell\\open\\command");
            // This must stay identical to the string compared above; otherwise the registration is
            // deleted and rebuilt on every install.
            extKey.SetValue("", command);
            extKey.Close();
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            base.OnBeforeInstall(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
    }
}
