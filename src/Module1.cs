/*
 * Installs the club program into a fixed folder. Main empties or creates that folder, has
 * DownloadPrg copy every file listed in two FTP directories into it, renames a version file, and
 * then builds two identical shortcuts, one on the desktop and one in the Start-menu Programs
 * folder, through the WScript.Shell COM object using late binding. DownloadPrg writes into the
 * folder named by the shared Path field, so that folder must exist before it runs. Any exception
 * in these steps skips the remaining steps and is shown in a message box rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SetupClubManager.My;

namespace SetupClubManager
{
    [StandardModule]
    internal static class Module1
    {
        [STAThread]
        public static void Main()
        {
            // The shell object is created outside the try, so a failure here is not caught by the
            // message box handler. The same object builds both shortcuts.
            var shell = Interaction.CreateObject("WScript.Shell");
            var specialFolders = NewLateBinding.LateGet(shell, null, "SpecialFolders", new object[0], null, null, null);
            var desktopPath = Conversions.ToString(NewLateBinding.LateGet(specialFolders, null, "Item", new object[]{ "Desktop" }, null, null, null)); 

            try {
                // On a reinstall, both old shortcuts and the whole folder are removed, and an
                // empty folder is recreated. File.Delete does not throw when a shortcut is absent.
                if (!Directory.Exists(Path.ToString())) {
                    Directory.CreateDirectory(Path.ToString());
                } else {
                    Console.WriteLine("Delete Old Version");
                    File.Delete(desktopPath + "\\ClubManager.lnk");
                    File.Delete(My.MyProject.Computer.FileSystem.SpecialDirectories.Programs + "\\ClubManager.lnk");
                    Directory.Delete(Path.ToString(), true);
                    System.Threading.Thread.Sleep(3000);
                    Directory.CreateDirectory(Path.ToString());
                }

                // Both downloads must finish before the rename, because VersionS.txt has to come
                // from one of them. If it is missing, RenameFile throws and no shortcut is
                // created.
                DownloadPrg("start");
                DownloadPrg("club");

                My.MyProject.Computer.FileSystem.RenameFile(Path.ToString() + "\\VersionS.txt", "VersionL.txt");
                
                object link = NewLateBinding.LateGet(shell, null, "CreateShortcut", new object[]{desktopPath + "\\ClubManager.lnk"}, null, null, null);
                NewLateBinding.LateSet(link, null, "TargetPath", new object[]{Path + "\\Start_ClubManager.exe"}, null, null);
                NewLateBinding.LateSet(link, null, "WindowStyle", new object[] {2}, null, null);
                NewLateBinding.LateSet(link, null, "Description", new object[]{"Gestion Club Basket"}, null, null);
                NewLateBinding.LateSet(link, null, "WorkingDirectory", new object[]{Path}, null, null);
                // The ", 0" suffix selects the first icon resource inside the executable.
                NewLateBinding.LateSet(link, null, "IconLocation", new object[]{ Path + "\\Start_ClubManager.exe, 0" }, null, null);

                NewLateBinding.LateCall(link, null, "Save", new object[]{}, null, null, null, true);

                // The Programs shortcut repeats every setting of the desktop shortcut. Only its
                // save location differs.
                var linkp = NewLateBinding.LateGet(shell, null, "CreateShortcut",new object[]{My.MyProject.Computer.FileSystem.SpecialDirectories.Programs + "\\ClubManager.lnk"}, null, null, null);
                NewLateBinding.LateSet(linkp, null, "TargetPath", new object[]{Path + "\\Start_ClubManager.exe"}, null, null);
                NewLateBinding.LateSet(linkp, null, "WindowStyle", new object[]{ 2 }, null, null);
                NewLateBinding.LateSet(linkp, null, "Description", new object[]{"Gestion Club Basket"}, null, null);
                NewLateBinding.LateSet(linkp, null, "WorkingDirectory", new object[]{Path}, null, null);
                NewLateBinding.LateSet(linkp, null, "IconLocation", new object[]{Path + "\\Start_ClubManager.exe, 0"}, null, null);

                NewLateBinding.LateCall(linkp, null, "Save", new object[]{}, null, null, null, true); 
            } catch (Exception ex) {
                // These calls keep the Visual Basic runtime's Err state in step with the caught
                // exception.
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null); 
                ProjectData.ClearProjectError();
            }
        }

        private static string Path = @"c:\Club_Manager";

        /// <summary>
        /// The method lists the remote directory first, then downloads each entry with its own
        /// request. Every request uses the same credentials, TLS and passive mode.
        /// </summary>
        public static void DownloadPrg(object prg)
        {
            var request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://ftp.clubsite.example/www/prg/" + (string)prg + "/"));
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.EnableSsl = true;
            request.Credentials = new NetworkCredential("clubuser", "FTP_PASSWORD_PLACEHOLDER");
            request.UsePassive = true;

            var response = (FtpWebResponse)request.GetResponse();
            List<string> files;
            using (var sr = new StreamReader(response.GetResponseStream())) {
                // The listing gives one name per CRLF line. RemoveEmptyEntries drops the blank
                // piece after the final line break.
                files = sr.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            response.Close();
            int i = 1;
            foreach (var f in files) {
                if (f != "." & f != "..") {
                    // The total subtracts two for the dot entries. For example, a listing of 5
                    // entries that includes "." and ".." prints "File 1/3" for the first real
                    // file.
                    Console.WriteLine("Download : \\" + (string)prg + "\\" + f + "   || File " + Conversions.ToString(i) + "/" + Conversions.ToString(files.Count - 2));

                    var requested = (FtpWebRequest)WebRequest.Create(new Uri("ftp://ftp.clubsite.example/www/prg/" + (string)prg + "/" + f));
                    requested.Method = WebRequestMethods.Ftp.DownloadFile;
                    requested.EnableSsl = true;
                    requested.Credentials = new NetworkCredential("clubuser", "FTP_PASSWORD_PLACEHOLDER");
                    requested.UsePassive = true;

                    var downloadResponse = (FtpWebResponse)requested.GetResponse();

                    using (downloadResponse)
                    using (var fileStream = File.OpenWrite(Path.ToString() + "\\" + f)) {
                        downloadResponse.GetResponseStream().CopyTo(fileStream);
                    }

                    downloadResponse.Close();
                    i += 1;
                }
            }
        }
    }
}
