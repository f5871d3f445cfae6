namespace MyProject
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Win32;

    internal static class Program
    {
        /// <summary>
        /// The licence check runs first: an unregistered copy counts a trial use, and ends once
        /// the trial count is past 10.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SoftReg reg = new SoftReg();
            reg.CheckReg();
            if (!MyModule.WhetherReg)
            {
                reg.tishi();
                // tishi returns 0 whenever opening the web page fails, so its stored count is read.
                if (!MyModule.WhetherReg && (int)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\angel", "UseTime", 0) > 10)
                {
                    return;
                }
            }
            Application.Run(new Form1());
        }
    }
}
