using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Shops.BLL;
using Xunit;

namespace Shops.Tests
{
    /// <summary>
    /// Runs the program's own classes as Program.Main joins them, on a UI thread, and answers the
    /// forms they show the way a cashier would.
    /// </summary>
    public static class Till
    {
        /// <summary>
        /// Reads the settings as the program's start does; the tests' settings are the program's.
        /// </summary>
        public static void ReadSettings()
        {
            AccessBLL.Default.GetConfigurationParms();
            Directory.CreateDirectory(AccessBLL.Default.XmlFolder);
        }

        public static void LogIn()
        {
            ReadSettings();
            Assert.True(AccessBLL.Default.Login.CheckUserPwd("kupai", "1234", "").bIsValidate);
            DataProperty.DataManage.Default.DataType = AccessBLL.Default.DataType;
        }

        /// <summary>
        /// Runs the job on a UI thread. Every 200 ms each form on the screen is handed to the
        /// answer, which may fill it in and close it.
        /// </summary>
        public static void Run(Action job, Action<Form> answer, int iSeconds = 90)
        {
            Exception exJob = null;
            Thread th = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Visible)
                            answer(f);
                };
                timer.Start();
                try { job(); }
                catch (Exception ex) { exJob = ex; }
                timer.Stop();
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            if (!th.Join(iSeconds * 1000))
                throw new TimeoutException("the job did not end");
            if (exJob != null)
                throw exJob;
        }
    }
}
