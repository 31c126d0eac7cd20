// Stand-in for Microsoft.VisualBasic.Devices.Computer (My.Computer) and its FileSystem, which Mono on Linux lacks:
// only SpecialDirectories.Programs and RenameFile, the members that SetupClubManager calls.
using System;
using System.IO;
using Microsoft.VisualBasic.MyServices;

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public FileSystemProxy FileSystem { get; } = new FileSystemProxy();
    }
}

namespace Microsoft.VisualBasic.MyServices
{
    public class FileSystemProxy
    {
        public SpecialDirectoriesProxy SpecialDirectories { get; } = new SpecialDirectoriesProxy();

        // Gives the file the new name in its own folder, a backslash separating folders as on Windows:
        // c:\Club_Manager\VersionS.txt becomes c:\Club_Manager\VersionL.txt.
        public void RenameFile(string file, string newName)
        {
            int cut = file.LastIndexOfAny(new[] { '\\', '/' });
            // The library throws ArgumentException when newName holds a path, but this stub lets
            // it move the file into another folder.
            File.Move(file, file.Substring(0, cut + 1) + newName);
        }
    }

    public class SpecialDirectoriesProxy
    {
        // Mono has no Start-menu folder on Linux: the folder Programs in the user's home stands for it.
        public string Programs => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Programs");
    }
}
