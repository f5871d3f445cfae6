// Stand-in for the Windows hardware queries (WMI), which throw under Mono: this machine's
// identifiers read from /sys/class/dmi/id, /sys/block, /proc and /etc/machine-id. A missing
// source gives an empty string.
using System.IO;
using System.Linq;

public class HardwareInfo
{
    public static string GetBoardID()
    {
        return Read("/sys/class/dmi/id/board_serial") + Read("/sys/class/dmi/id/board_name");
    }

    /// <summary>
    /// x86 has no readable CPU serial: the vendor (12 letters), the model and the machine id.
    /// </summary>
    public static string GetCPUSerialNumber()
    {
        string[] cpuinfo = File.Exists("/proc/cpuinfo") ? File.ReadAllLines("/proc/cpuinfo") : new string[0];
        string vendor = cpuinfo.FirstOrDefault(line => line.StartsWith("vendor_id")) ?? "";
        string model = cpuinfo.FirstOrDefault(line => line.StartsWith("model name")) ?? "";
        return vendor.Substring(vendor.IndexOf(':') + 1).Trim() + model.Substring(model.IndexOf(':') + 1).Trim() + Read("/etc/machine-id");
    }

    public static string GetHardWareInof()
    {
        if (!Directory.Exists("/sys/block"))
        {
            return "";
        }
        return Directory.GetDirectories("/sys/block")
            .Select(disk => Read(disk + "/serial") + Read(disk + "/device/serial"))
            .FirstOrDefault(serial => serial != "") ?? "";
    }

    public static string GetSoundPNPID()
    {
        return Read("/proc/asound/cards").Split('\n')[0];
    }

    public static string GetBIOSSerialNumber()
    {
        return Read("/sys/class/dmi/id/bios_version") + Read("/sys/class/dmi/id/product_serial");
    }

    private static string Read(string path)
    {
        try
        {
            return File.ReadAllText(path).Trim();
        }
        catch (IOException)
        {
            return "";
        }
        catch (System.UnauthorizedAccessException)
        {
            return "";
        }
    }
}
