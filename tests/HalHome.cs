using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// A fresh copy of the card stand-in's sample HAL home (copied beside the tests) in a temporary
/// folder, set as GEK_HAL_HOME for the managed code and for the native stand-in alike.
/// </summary>
public sealed class HalHome : IDisposable
{
    [DllImport("libc", EntryPoint = "setenv")]
    private static extern int SetEnv(string name, string value, int overwrite);

    [DllImport("libc", EntryPoint = "unsetenv")]
    private static extern int UnsetEnv(string name);

    public string Folder { get; }

    public HalHome()
    {
        Folder = Path.Combine(Path.GetTempPath(), "hal_home_" + Guid.NewGuid().ToString("N"));
        string sample = Path.Combine(AppContext.BaseDirectory, "hal_home");
        foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(Folder, file.Substring(sample.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        Set(Folder);
    }

    public static void Set(string folder)
    {
        Environment.SetEnvironmentVariable("GEK_HAL_HOME", folder);
        if (folder == null)
            UnsetEnv("GEK_HAL_HOME");
        else
            SetEnv("GEK_HAL_HOME", folder, 1);
    }

    public void Dispose()
    {
        Set(null);
        Directory.Delete(Folder, true);
    }
}
