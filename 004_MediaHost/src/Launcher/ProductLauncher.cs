using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Launcher
{
    internal static class ProductLauncher
    {
        #region MethodsAndEventHandle
        /// <summary>
        /// Upgrade Or Inastall New Version
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LaunchDownload()
        {
            // Only XP 32-bit (version 5.1) takes the installer path; XP x64 and Server 2003 report
            // 5.2 and open the site instead.
            if (IsXp32())
            {
                UpgradeOrInstallForXp32();
                return;
            }
            try
            {
                // Starting a URL relies on the shell's default browser; with none registered
                // Win32Exception is thrown and only written to debug output.
                Process.Start(@"http://www.softwarehome.example");
            }
            catch (System.ComponentModel.Win32Exception wine)
            {
                Debug.Write(wine.Message);
            }
        }
        /// <summary>
        /// Upgrade Or Inastall New Version for windows xp
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UpgradeOrInstallForXp32()
        {
            // Reuses an open player window so a second download is not started.
            if (ActivateOpendForm())
                return;
            // The installer goes to the user's temp folder and is told the OS bitness and the
            // current culture name.
            new DSProductDownloader.SoftwareDownloader("KingMP8", GetOSVer(), Path.GetTempPath(), "KingMp8Player.exe", Thread.CurrentThread.CurrentCulture.ToString()).StartProductDownload();
        }
        /// <summary>
        /// Activate Opend Form or Bringto Front
        /// </summary>
        /// <returns></returns>
        private static bool ActivateOpendForm()
        {
            // Title match ignores case; only the first matching form is brought forward.
            foreach (var openForm in Application.OpenForms.Cast<Form>().Where(openForm => openForm.Text.ToLower() == "KingMP8".ToLower()))
            {   //Format the activation or the Forefront
                openForm.Activate();
                openForm.BringToFront();
                // Restores a minimized window so activation actually makes it visible.
                openForm.WindowState = FormWindowState.Normal;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Get an applicable version of this OS
        /// </summary>
        /// <returns></returns>
        private static string GetOSVer()
        {
            return Environment.Is64BitOperatingSystem ? "Windows64" : "Windows32";
        }

        /// <summary>
        /// Check to see if Windows XP
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsXp32()
        {
            return (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1);
        }
        #endregion
    }
}
