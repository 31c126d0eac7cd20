// Stand-in for the Windows Script Host's WScript.Shell COM object, which Linux lacks: SpecialFolders and
// CreateShortcut. A shortcut's Save writes what was set as Name=value lines, in place of a .lnk file.
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public WshSpecialFolders SpecialFolders { get; } = new WshSpecialFolders();

        public WshShortcut CreateShortcut(string PathLink) => new WshShortcut { FullName = PathLink };
    }

    /// <summary>
    /// Here, names that Environment.SpecialFolder lacks, such as AllUsersDesktop, make Enum.Parse
    /// throw, though WSH knows them.
    /// </summary>
    public class WshSpecialFolders
    {
        // A folder by its name, such as "Desktop", as Environment knows it.
        public string Item(string name) =>
            Environment.GetFolderPath((Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), name));
    }

    public class WshShortcut
    {
        public string FullName, TargetPath, Description, WorkingDirectory, IconLocation;
        public int WindowStyle;

        public void Save() => File.WriteAllLines(FullName, new[] {
            "TargetPath=" + TargetPath, "WindowStyle=" + WindowStyle, "Description=" + Description,
            "WorkingDirectory=" + WorkingDirectory, "IconLocation=" + IconLocation });
    }
}
