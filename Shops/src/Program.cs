/*
 * Loads configuration, then makes sure only one instance runs by holding a named mutex. It reads a
 * version from a file downloaded from the configured URL. If that version is newer than the
 * running one, it launches the update program and exits; otherwise it starts the application. A
 * failure while downloading or reading the file falls back to the current version, so the
 * application still starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Shops
{
    static class Program
    {
        private delegate void SetLabelCallback(Label label, String text);

        /// <summary>
        /// Created with initial ownership, so the first process owns it at once. Keeping it in a
        /// static field keeps it alive for the life of the process.
        /// </summary>
        static private System.Threading.Mutex mutex = new System.Threading.Mutex(true, "{Midanex-LordenixBo-555-0-1000000}");

        public static List<string> info = new List<string>();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Shops.BLL.AccessBLL.Default.GetConfigurationParms();

            // The zero timeout returns immediately: true in the owning process, false when another
            // running instance already holds the mutex.
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                string lstrNewVersion;

                try
                {
                    info = getUpdateInfo(Shops.BLL.AccessBLL.Default.URL, Shops.BLL.AccessBLL.Default.VersionFileName
                        , Shops.BLL.AccessBLL.Default.AddSlashToEndOfPath(Application.StartupPath), 1);
                    // If getUpdateInfo returns null, this indexing throws, and the catch treats
                    // that as no update.
                    lstrNewVersion = info[0].ToString().Trim();
                }
                catch (Exception)
                {
                    lstrNewVersion = System.Windows.Forms.Application.ProductVersion;
                }

                Version newVersion = new Version(lstrNewVersion);
                if (newVersion > new Version(System.Windows.Forms.Application.ProductVersion))
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    startInfo.FileName = Shops.BLL.AccessBLL.Default.UpdateProgram;
                    startInfo.Arguments = "Alert Seconds 75";

                    System.Diagnostics.Process.Start(startInfo);
                    Application.Exit();
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Shops.BLL.AccessBLL.Default.StartApplication();
                }

            }
            else Shops.BLL.AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Screen.OnlyOneProccess);
        }

        /// <summary>
        /// Creates the folder if it does not exist, downloads the version file into it, and returns
        /// the split cells of line startLine. Returns null if the download reports failure.
        /// </summary>
        public static List<string> getUpdateInfo(string downloadsURL, string versionFile, string resourceDownloadFolder, int startLine)
        {
            bool isBesuccessful = false;
            if (!System.IO.Directory.Exists(resourceDownloadFolder))
            {
                System.IO.Directory.CreateDirectory(resourceDownloadFolder);
            }

            isBesuccessful = webdata.downloadFromWeb(downloadsURL, versionFile, resourceDownloadFolder);

            if (isBesuccessful)
            {
                return populateInfoFromWeb(versionFile, resourceDownloadFolder, startLine);
            }
            else
            {
                return null;
            }
        }

        private static List<string> populateInfoFromWeb(string versionFile, string resourceDownloadFolder, int line)
        {
            List<string> updateInfo = new List<string>();
            int c = 0;
            string[] lines = System.IO.File.ReadAllLines(resourceDownloadFolder + versionFile);
            foreach (string l in lines)
            {
                if (c == line)
                {
                    string[] cells = l.Split('|');
                    foreach (string cell in cells)
                    {
                        updateInfo.Add(cell);
                    }
                    return updateInfo;
                }
                c++;
            }

            return null;
        }
    }
}
