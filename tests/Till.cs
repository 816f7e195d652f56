using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Shops.BLL;
using Shops.PL;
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
            // A new start has no connection yet.
            DataProperty.DataManage.Default.ClearConnections();
            AccessBLL.Default.GetConfigurationParms();
            // The program keeps its XML folder beside itself: here, beside the tests.
            AccessBLL.Default.XmlFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlFolder");
            DataProperty.DataManage.Default.XmlFolder = AccessBLL.Default.XmlFolder;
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
                    foreach (Form f in Forms())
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
            {
                string stForms = string.Join(", ", Forms().Select(f => f.GetType().Name + " " + Message(f)));
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    f.BeginInvoke(new Action(() => Application.ExitThread()));
                throw new TimeoutException("the job did not end: " + stForms);
            }
            if (exJob != null)
                throw exJob;
        }
    
        /// <summary>
        /// The forms on the screen. Mono leaves a message box whose owner has just closed out of
        /// OpenForms, so its windows are looked through as well.
        /// </summary>
        public static List<Form> Forms()
        {
            List<Form> lstForms = Application.OpenForms.Cast<Form>().ToList();
            Type tHwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            System.Collections.Hashtable ht = (System.Collections.Hashtable)tHwnd.GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object[] hwnds;
            lock (ht.SyncRoot)
                hwnds = ht.Values.Cast<object>().ToArray();
            foreach (object hwnd in hwnds)
            {
                Form f = Control.FromHandle((IntPtr)tHwnd.GetProperty("Handle").GetValue(hwnd, null)) as Form;
                if (f != null && !lstForms.Contains(f))
                    lstForms.Add(f);
            }
            return lstForms;
        }

        /// <summary>
        /// Starts the program as Program.Main does, logs in, and runs the job on the sales screen;
        /// every other form, message boxes too, goes to the answer. The messages shown are kept.
        /// </summary>
        public static List<string> OnSalesScreen(Action<CashRegister> job, Action<Form> answer = null, Action settings = null)
        {
            ReadSettings();
            if (settings != null)
                settings();
            List<string> lstMessages = new List<string>();
            Exception exJob = null;
            bool bStarted = false;
            Run(() => AccessBLL.Default.StartApplication(), f =>
            {
                if (f is Login login)
                {
                    login.txtUserName.Text = "kupai";
                    login.txtPassword.Text = "1234";
                    login.btnOk.PerformClick();
                }
                else if (f is CashRegister cash)
                {
                    if (bStarted)
                        return;
                    bStarted = true;
                    // Run from the message loop, not from this timer's tick, so that the timer
                    // still answers the dialogs the job opens.
                    cash.BeginInvoke(new Action(() =>
                    {
                        try { job(cash); }
                        catch (Exception ex) { exJob = ex; }
                        cash.Close();
                    }));
                }
                else
                {
                    string stText = Message(f);
                    if (stText != null && !lstMessages.Contains(stText))
                        lstMessages.Add(stText);
                    if (answer != null)
                        answer(f);
                    if (stText != null && f.Visible)
                        Press(f, "OK", "No");
                }
            });
            if (exJob != null)
                throw exJob;
            return lstMessages;
        }

        /// <summary>
        /// A key pressed on a control of the form, handed to its KeyDown handlers as the keyboard
        /// would.
        /// </summary>
        public static void Key(Control ctl, Keys keys)
        {
            ctl.Focus();
            // The handlers of the KeyDown event are called as they are, whatever the control's own
            // key handling does (Mono's combo box keeps Return to itself).
            object key = typeof(Control).GetField("KeyDownEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            System.ComponentModel.EventHandlerList events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                .GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctl, null);
            KeyEventHandler handler = events[key] as KeyEventHandler;
            if (handler != null)
                handler(ctl, new KeyEventArgs(keys));
            Application.DoEvents();
        }

        /// <summary>
        /// Types the text into the control and presses Return.
        /// </summary>
        public static void Enter(Control ctl, string stText)
        {
            ctl.Focus();
            ctl.Text = stText;
            Key(ctl, Keys.Return);
        }

        /// <summary>
        /// The text of a message box, or null when the form is not one.
        /// </summary>
        public static string Message(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return fi == null ? null : (string)fi.GetValue(f);
        }

        /// <summary>
        /// Clicks the first button of the form whose text is one of those given.
        /// </summary>
        public static void Press(Form f, params string[] stTexts)
        {
            foreach (string st in stTexts)
            {
                Button btn = All(f).OfType<Button>().FirstOrDefault(b => b.Text == st);
                if (btn != null)
                {
                    btn.PerformClick();
                    return;
                }
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in All(c))
                    yield return cc;
            }
        }
    }
}
