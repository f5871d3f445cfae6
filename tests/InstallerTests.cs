using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public class InstallerTests
{
    /// <summary>
    /// Runs Mono's installutil on a copy of the output, with the machine's registry kept in the
    /// copy's own folder, and returns the .lls command that it leaves there.
    /// </summary>
    private static string Install(string dir)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe InstallCompenent.exe");
        info.WorkingDirectory = dir;
        info.UseShellExecute = false;
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
        info.EnvironmentVariables["HOME"] = dir;
        using (Process installutil = Process.Start(info))
        {
            Assert.True(installutil.WaitForExit(120000));
            Assert.Equal(0, installutil.ExitCode);
        }
        return File.ReadAllText(RegistryFile(dir, ".lls/shell/open/command"));
    }

    /// <summary>
    /// The file in which Mono keeps the values of a key under HKEY_CLASSES_ROOT.
    /// </summary>
    private static string RegistryFile(string dir, string key)
    {
        return Directory.GetFiles(Path.Combine(dir, "registry"), "values.xml", SearchOption.AllDirectories)
            .Single(file => file.ToLowerInvariant().EndsWith("/classesroot/" + key + "/values.xml"));
    }

    /// <summary>
    /// Ends the copies of the program that the installs started, waiting up to the given seconds
    /// for one, and says how many there were.
    /// </summary>
    private static int StopProgram(string dir, int seconds)
    {
        int stopped = 0;
        Stopwatch watch = Stopwatch.StartNew();
        do
        {
            foreach (string proc in Directory.GetDirectories("/proc").Where(p => char.IsDigit(Path.GetFileName(p)[0])))
            {
                string cmdline;
                try
                {
                    cmdline = File.ReadAllText(Path.Combine(proc, "cmdline"));
                }
                catch (IOException)
                {
                    continue;
                }
                if (cmdline.Contains(dir) && cmdline.Contains("dbquizshowsystem.exe"))
                {
                    Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
                    stopped++;
                }
            }
            Thread.Sleep(500);
        }
        while (stopped == 0 && watch.Elapsed < TimeSpan.FromSeconds(seconds));
        return stopped;
    }

    [Fact]
    public void InstallRegistersTheBackupFileTypeOnceAndStartsTheProgram()
    {
        string dir = Path.Combine(Path.GetTempPath(), "install " + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
        {
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        }
        try
        {
            string first = Install(dir);
            Assert.True(StopProgram(dir, 30) > 0);
            string keys = Path.Combine(dir, "registry");
            DateTime written = Directory.GetFiles(keys, "values.xml", SearchOption.AllDirectories).Max(File.GetLastWriteTimeUtc);

            string second = Install(dir);
            Assert.True(StopProgram(dir, 30) > 0);

            // The registry file escapes the quotes that keep a path with spaces one argument.
            Assert.Contains(">&quot;" + dir + "/dbquizshowsystem.exe&quot; &quot;%1&quot;<", first);
            Assert.Equal(first, second);
            Assert.Equal(written, Directory.GetFiles(keys, "values.xml", SearchOption.AllDirectories).Max(File.GetLastWriteTimeUtc));
            Assert.Contains("顶伯竞赛系统备份文件", File.ReadAllText(RegistryFile(dir, ".lls")));
        }
        finally
        {
            StopProgram(dir, 0);
            Directory.Delete(dir, true);
        }
    }
}
