/*
 * Runs card charges through a remote web service proxy in a fixed order of calls. DoSlika pings
 * the terminal, gets a transaction ID if the request has none, and puts a test or real request. It
 * then polls for the results until the service stops answering with the try-again code.
 * DoTransactionRequest either calls DoSlika directly or runs it on a worker thread while a modal
 * PleaseWaitDlg blocks the caller, and the two threads share the result through a
 * LocalProcMakeTransaction holder. The merchant note, client note and e-mail that DoSlika copies
 * onto the result are what PrintNote and SendNotes later use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Threading;
using ObraTor.Entities;

namespace ObraTor {
    public class BroadcastWithWs : TelneraBroadcast, TelneraBroadcastInterface {

        private string m_TerminalPwd;
        private string m_WebServiceUrl;
        /// <summary>
        /// Proxy used for every service call; it is replaced whenever WebServiceUrl is set.
        /// </summary>
        private TelneraWs.MTS_WebService m_TelneraWebService;
        /// <summary>
        /// Service return code that makes DoSlika poll for results again instead of failing.
        /// </summary>
        private int m_TryAgainErr;

        /// <summary>
        /// Uses the base constructor that sets the user-details start index to 119.
        /// </summary>
        public BroadcastWithWs(string stTerminalNum, string stWebServiceUrl, string stTerminalPwd) : base(stTerminalNum) {

            m_TerminalPwd = stTerminalPwd;
            m_WebServiceUrl = stWebServiceUrl;
            // Default value; set TryAgainErr to change which code DoSlika treats as not ready yet.
            m_TryAgainErr = 902;

            // The proxy is pointed at the constructor URL when one is given; otherwise it keeps
            // its configured default URL.
            m_TelneraWebService = new TelneraWs.MTS_WebService();
            if (!string.IsNullOrEmpty(stWebServiceUrl)) m_TelneraWebService.Url = stWebServiceUrl;
        }

        public string TerminalPwd {
            get { return m_TerminalPwd; }
            set { m_TerminalPwd = value; }
        }

        public string WebServiceUrl {
            get { return m_WebServiceUrl; }
            set {
                // Unlike the constructor, the setter assigns the value to the new proxy even when
                // it is empty.
                m_WebServiceUrl = value;
                m_TelneraWebService = new ObraTor.TelneraWs.MTS_WebService();
                m_TelneraWebService.Url = value;
            }
        }

        public int TryAgainErr {
            get { return m_TryAgainErr; }
            set { m_TryAgainErr = value; }
        }

        /// <summary>
        /// Success means only that the service call did not throw; the value it returns is not
        /// looked at.
        /// </summary>
        public bool SendNotes(ResultRec rr) {
            // A null Email throws on Trim and is reported as false by the catch, the same as a
            // blank one.
            try {
                // אם אין מייל לשליחה אז מיד לפרוש
                if (rr.Email.Trim().CompareTo("") == 0) return false;

                // send notes to email
                m_TelneraWebService.MTS_SendNotes(TerminalNum, 
                                                TerminalPwd, 
                                                rr.TransID,
                                                rr.MerchantNote,
                                                rr.ClientNote,
                                                rr.Email);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Prints the merchant note and then the client note. The client note is skipped when the
        /// merchant note fails, and the return value is that of the last print tried.
        /// </summary>
        public bool PrintNote(ResultRec rr) {

            try {

                bool bAns = false;

                // print notes using DLL
                Reporting.Reporting r = new Reporting.Reporting();

                // print merchant note
                bAns = r.SendStringToPrinter(rr.MerchantNote);
                if (!bAns) return false;

                // print client note
                bAns = r.SendStringToPrinter(rr.ClientNote);

                return bAns;

            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Does not catch exceptions, so a throwing proxy call reaches the caller; inside DoSlika
        /// that case lands in DoSlika's own catch.
        /// </summary>
        public string GetTransactionID() {

            // on failure return empty id
            string stTransID = "";
            // A non-zero return code means failure; the ID is then neither returned nor stored.
            if (m_TelneraWebService.MTS_GetTransactionID(TerminalNum, TerminalPwd, ref stTransID) != 0) {
                return "";
            }
            else {
                // Stored in the base field so it can be read back through TransactionID.
                m_TransactionID = stTransID;
                return stTransID;
            }
        }

        /// <summary>
        /// Each failure path returns early with Result false and Exec set. Status is 999 for a
        /// failed ping, a failed put or an exception, and the service's own code when fetching the
        /// results fails.
        /// </summary>
        private ResultRec DoSlika(SendingRec sr, bool bOnlyTest) {

            ResultRec rr = new ResultRec();

            try {

                int iRes = 0;

                // verify that the port in telnera is open
                // if not - return fail and error
                if (m_TelneraWebService.MTS_Ping(TerminalNum, TerminalPwd) != 0) {
                    // A failed ping gets a fixed message as its description, without asking the
                    // service.
                    rr.Exec = new Exception("Sending Ping To Telnera Failed");
                    rr.Result = false;
                    rr.Status = "999";
                    rr.StatusDescription = "Sending Ping To Telnera Failed";
                    return rr;
                }

                // ask for transaction id
                if (sr.TransID.Trim().CompareTo("") == 0)
                    sr.TransID = GetTransactionID();
                // sr is the caller's object, so an ID fetched above and the blank-expiry default
                // below are written back into it. A failed ID request leaves an empty ID, and the
                // request still goes ahead with it.
                rr.TransID = sr.TransID;

                // if expiry is null then 0000
                if (sr.CardExpiry.Trim().CompareTo("") == 0) sr.CardExpiry = "0000";

                // A test keeps the caller's card, points, currency and reference fields, but takes
                // the sum, credit type, approval code, payments and J parameter from
                // TestSendingRec. TestSendingRec.CreditType is a string, so it is parsed to an
                // int.
                if (bOnlyTest) {
                    // send only test trans to telnera
                    iRes = m_TelneraWebService.MTS_PutTransactionRequest(TerminalNum,
                                                                       TerminalPwd,
                                                                       sr.TransID,
                                                                       sr.CardNumber,
                                                                       sr.CardExpiry,
                                                                       TestSendingRec.TransSum,
                                                                       sr.TransPoints,
                                                                       sr.Last4Digits,
                                                                       sr.CVV2,
                                                                       sr.ID,
                                                                       sr.TransCurrency.ToString(),
                                                                       sr.ISO_Currency,
                                                                       int.Parse(TestSendingRec.CreditType),
                                                                       TestSendingRec.ApprovalCode,
                                                                       TestSendingRec.FirstPayment,
                                                                       TestSendingRec.FixedPayment,
                                                                       TestSendingRec.NumOfFixedPayments,
                                                                       sr.TransRef,
                                                                       TestSendingRec.J_Prm,
                                                                       sr.Z_Prm,
                                                                       sr.Q_Prm,
                                                                       sr.R_Prm);
                }
                else {
                    // send real trans to telnera
                    iRes = m_TelneraWebService.MTS_PutTransactionRequest(TerminalNum,
                                                                       TerminalPwd,
                                                                       sr.TransID,
                                                                       sr.CardNumber,
                                                                       sr.CardExpiry,
                                                                       sr.TransSum,
                                                                       sr.TransPoints,
                                                                       sr.Last4Digits,
                                                                       sr.CVV2,
                                                                       sr.ID,
                                                                       sr.TransCurrency.ToString(),
                                                                       sr.ISO_Currency,
                                                                       sr.CreditType,
                                                                       sr.ApprovalCode,
                                                                       sr.FirstPayment,
                                                                       sr.FixedPayment,
                                                                       sr.NumOfFixedPayments,
                                                                       sr.TransRef,
                                                                       sr.J_Prm,
                                                                       sr.Z_Prm,
                                                                       sr.Q_Prm,
                                                                       sr.R_Prm);
                }

                // Status is a fixed 999 here, while the description is looked up for the put code
                // itself.
                if (iRes != 0) {
                    // like error has returned
                    rr.Exec = new Exception("Sending PutTransactionRequest To Telnera Failed, Got The Result=>" + iRes.ToString());
                    rr.Result = false;
                    rr.Status = "999";
                    rr.StatusDescription = GetStatusDescription(sr, iRes.ToString());
                    return rr;
                }

                // Resetting to 0 makes the first pass of the loop call the service at once,
                // without sleeping.
                iRes = 0;
                string stAns = "";
                string stMNote = "";
                string stCNote = "";
                // Polls until the code is no longer TryAgainErr, sleeping 50 ms between tries,
                // for at most one minute, as the COM route waits; a service still answering
                // TryAgainErr then fails with that code.
                DateTime dtGiveUp = DateTime.Now.AddMinutes(1);
                do {
                    // Example with the default TryAgainErr: answers 902, 902 and then 0 give three
                    // calls and two 50 ms sleeps before the answer is parsed.
                    if (iRes == m_TryAgainErr) System.Threading.Thread.Sleep(50);
                    iRes = m_TelneraWebService.MTS_GetTransactionResults(TerminalNum,
                                                                       TerminalPwd,
                                                                       sr.TransID,
                                                                       ref stAns,
                                                                       ref stMNote,
                                                                       ref stCNote);
                    
                } while (iRes == m_TryAgainErr && DateTime.Now < dtGiveUp);

                // Status carries the service's code itself, which is the try-again code when the
                // minute runs out.
                if (iRes != 0) {
                    rr.StatusDescription = GetStatusDescription(sr, iRes.ToString());
                    rr.Exec = new Exception("GetTransactionResults Function Failed, Got The Result=>" + iRes.ToString() + " ,Description=>" + rr.StatusDescription);
                    rr.Result = false;
                    rr.Status = iRes.ToString();
                    return rr;
                }

                // Result and Status come from parsing the answer string; the description is then
                // fetched for that Status whether or not Result is true.
                rr.DismantlingAnswerString(stAns);
                rr.StatusDescription = GetStatusDescription(sr, rr.Status);
                rr.MerchantNote = stMNote;
                rr.ClientNote = stCNote;
                // Email is copied so that SendNotes can work from the result alone, like the two
                // notes that PrintNote and SendNotes use.
                rr.Email = sr.Email;

            }
            catch (Exception e) {
                rr.Exec = e;
                rr.Result = false;
                // An exception inside the sequence is reported as 999, with its message as the
                // description.
                rr.Status = "999";
                rr.StatusDescription = e.Message;
            }

            return rr;
        }

        /// <summary>
        /// The one-argument form sends a real charge.
        /// </summary>
        public ResultRec DoTransactionRequest(SendingRec sr) {
            return DoTransactionRequest(sr, false);
        }

        /// <summary>
        /// The two-argument form shows the wait dialog.
        /// </summary>
        public ResultRec DoTransactionRequest(SendingRec sr, bool bOnlyTest) {
            return DoTransactionRequest(sr, bOnlyTest, true);
        }

        public ResultRec DoTransactionRequest(SendingRec sr, bool bOnlyTest, bool bShowWaitingDialog) {
            Thread thPleaseWaitDlg;
            LocalProcShowPleaseWaitDlg lpPWD;

            // local class to run the transaction from thread
            LocalProcMakeTransaction lpmt = new LocalProcMakeTransaction();
            // rr starts as an empty result so the catches have an object to fill if DoSlika never
            // replaces it.
            lpmt.rr = new ResultRec();
            lpmt.broadcast = this;
            lpmt.sr = sr;
            lpmt.bOnlyTest = bOnlyTest;

            try {
                // show dialog that say system is working
                if (bShowWaitingDialog) {
                    // The worker starts before ShowDialog. If it finishes first, the flag is
                    // already set and the dialog closes on its first timer tick.
                    lpPWD = new LocalProcShowPleaseWaitDlg();
                    lpPWD.bpm = lpmt;
                    lpPWD._pleaseWaitDlg = new PleaseWaitDlg();
                    thPleaseWaitDlg = new Thread(lpPWD.CallSlika);
                    thPleaseWaitDlg.Start();
                    // ShowDialog blocks this thread, pumping messages, until the dialog's timer
                    // sees ShouldCloseNow; this wait has no time limit of its own.
                    lpPWD._pleaseWaitDlg.ShowDialog();
                    lpPWD._pleaseWaitDlg.ShouldCloseNow = false;
                    lpPWD._pleaseWaitDlg.Dispose();
                    // The worker sets the flag in its finally block, so by the time the dialog has
                    // closed it is at most finishing that block.
                    if (thPleaseWaitDlg.IsAlive) thPleaseWaitDlg.Abort();
                }
                else 
                    // run transaction
                    lpmt.rr = DoSlika(lpmt.sr, lpmt.bOnlyTest);
            }
            catch (Exception e) {
                // Exceptions caught here report an empty Status, while those caught in DoSlika or
                // CallSlika report 999.
                lpmt.rr.Exec = e;
                lpmt.rr.Result = false;
                lpmt.rr.Status = "";
            }

            return lpmt.rr;
        }

        /// <summary>
        /// True only for a zero return code; a throwing proxy call is not caught here.
        /// </summary>
        public Boolean PutTransactionAcknowledge(string stTransId) {
            if (m_TelneraWebService.MTS_PutTransactionAcknowledge(TerminalNum, TerminalPwd, stTransId) == 0) return true;
            else return false;
        }

        /// <summary>
        /// The service's return code is not checked. The description is whatever the service wrote
        /// into stDesc, which stays empty if it wrote nothing. Any exception, including one from a
        /// null sr, gives an empty string.
        /// </summary>
        public string GetStatusDescription(SendingRec sr, string stStatus) {
            try {

                string stDesc = "";
                m_TelneraWebService.MTS_GetErrorDescription(TerminalNum, TerminalPwd, sr.TransID, stStatus, ref stDesc);
                return stDesc;

            }
            catch (Exception) {
                return "";
            }
        }

        // data of the transaction run from thread
        private sealed class LocalProcMakeTransaction {
            public ResultRec rr;
            public BroadcastWithWs broadcast;
            public SendingRec sr;
            public bool bOnlyTest;
        }

        // runs the transaction while the wait dialog is shown
        private sealed class LocalProcShowPleaseWaitDlg {
            public LocalProcMakeTransaction bpm;
            public PleaseWaitDlg _pleaseWaitDlg;

            /// <summary>
            /// The flag is set in a finally block, so the caller's ShowDialog returns even when
            /// DoSlika throws.
            /// </summary>
            public void CallSlika() {
                try {
                    // The catch records exceptions that escape DoSlika into the empty result the
                    // caller started with.
                    bpm.rr = bpm.broadcast.DoSlika(bpm.sr, bpm.bOnlyTest);
                }
                catch (Exception e) {
                    bpm.rr.Exec = e;
                    bpm.rr.Result = false;
                    bpm.rr.Status = "999";
                    bpm.rr.StatusDescription = e.Message;
                }
                finally {
                    // let the dialog close itself
                    _pleaseWaitDlg.ShouldCloseNow = true;
                }
            }
        }
    }
}
