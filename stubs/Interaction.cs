// Stand-in for the Windows-only members of Microsoft.VisualBasic.Interaction that SetupClubManager calls:
// CreateObject, which starts a COM object, and MsgBox, which shows a message box.
using System;
using IWshRuntimeLibrary;

namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle { OkOnly = 0 }

    public static class Interaction
    {
        /// <summary>
        /// This stub ignores ServerName, while the library creates the object on that server.
        /// </summary>
        public static object CreateObject(string ProgId, string ServerName = "") =>
            ProgId == "WScript.Shell" ? new WshShell() : throw new Exception("Cannot create ActiveX component.");

        // The console has no message box: the prompt is written as a line.
        public static void MsgBox(object Prompt, MsgBoxStyle Buttons, object Title) => Console.WriteLine(Prompt);
    }
}
