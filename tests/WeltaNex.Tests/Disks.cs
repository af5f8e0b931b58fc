using System;
using System.IO;

namespace WeltaNex.Tests
{
    /// <summary>
    /// Copies the .ini files of stubs/disks to a fresh temp folder and points WINSTUB_DIR at it,
    /// so the test owns its drives (the stand-in makes new blank images there).
    /// </summary>
    static class Disks
    {
        internal static string Copy()
        {
            string root = Path.GetDirectoryName(typeof(Disks).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "WeltaNex.csproj"))) root = Path.GetDirectoryName(root);
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(Path.Combine(root, "stubs", "disks"), "*.ini"))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            Environment.SetEnvironmentVariable("WINSTUB_DIR", dir);
            return dir;
        }
    }
}
