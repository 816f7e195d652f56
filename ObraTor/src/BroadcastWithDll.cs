/*
 * Runs card charges through the MTS CC COM object, and puts each call on a worker thread that the
 * caller joins with a time limit. DoTransactionRequest copies the SendingRec into a
 * LocalProcMakeTransaction holder. Its RunTransaction first sends a check-only request built from
 * TestSendingRec. If the check code passes and more than a test was asked for, it then sends the
 * real charge. The holder is the only state the two threads share: oResult carries the raw answer
 * back, and bChargeSent tells the caller to keep waiting past its limit. PrintNote and
 * GetStatusDescription use the same thread-and-join pattern with a 30 second limit.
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
    /// <summary>
    /// Transport that clears charges through the local MTS COM component, with each COM call run on
    /// its own thread that is waited on for a bounded time, except a real charge already sent,
    /// which is waited on until it completes.
    /// </summary>
    public class BroadcastWithDll : TelneraBroadcast, TelneraBroadcastInterface {

        /// <summary>
        /// Status reported when the worker leaves no answer: a timeout, an abort, or any exception
        /// inside RunTransaction.
        /// </summary>
        private const string COMMINACTION_ERROR_STATUS = "200";
        /// <summary>
        /// Compared with the first three characters of the check answer; a match lets the real
        /// charge go ahead.
        /// </summary>
        private const string SUCCESS_ERROR = "000";
        /// <summary>
        /// Compared with the first two characters of the check answer, so an answer starting "04"
        /// passes even though its first three characters differ from SUCCESS_ERROR.
        /// </summary>
        private const string CONTINUE_TRANS_ERROR = "04";

        private string m_MTS_Server;
        /// <summary>
        /// Sets both the answer format the real charge asks for, sent as a short, and the way
        /// DoTransactionRequest parses the answer. The check request always asks with
        /// TestSendingRec.RetOp instead.
        /// </summary>
        private RetOp m_ReturnOption;

        /// <summary>
        /// The start index is kept by the base class and later passed to DismantlingAnswerString
        /// for the two complete-structure return options.
        /// </summary>
        public BroadcastWithDll(string stTerminalNum, int iUserDetailsStartIndex, string stMTS_Server, RetOp ro)
            : base(stTerminalNum, iUserDetailsStartIndex) {
            MTS_Server = stMTS_Server;
            this.m_ReturnOption = ro;
        }

        public RetOp ReturnOption {
            get { return m_ReturnOption; }
            set { m_ReturnOption = value; }
        }

        public string MTS_Server {
            get { return m_MTS_Server; }
            set { m_MTS_Server = value; }
        }

        /// <summary>
        /// Returns an empty ID without calling the component.
        /// </summary>
        public string GetTransactionID() {
            return ""; 
        }

        /// <summary>
        /// bShowWaitingDialog is ignored here; the call blocks without a dialog for up to 60
        /// seconds, or until a real charge already sent completes.
        /// </summary>
        public ResultRec DoTransactionRequest(SendingRec sr, bool bOnlyTest, bool bShowWaitingDialog) {
            ResultRec rr;
            Thread thMakeTransaction;

            // local class for make transaction
            LocalProcMakeTransaction lpmt = new LocalProcMakeTransaction();
            // bOnlyTest makes the worker stop after the check-only request, so the check answer
            // becomes the result.
            lpmt.bOnlyTest = bOnlyTest;
            lpmt.broadcast = this;

            rr = new ResultRec();

            try {

                // class use to send trans to MTS
                lpmt.stTerminalNum = TerminalNum;
                lpmt.stMtsServer = MTS_Server;
                // The enum becomes a short because the COM call takes the return option as a short
                // by reference.
                lpmt.sRetOp = Convert.ToInt16(m_ReturnOption);
                lpmt.stCardNum = sr.CardNumber;
                lpmt.stCardexpiry = sr.CardExpiry;
                lpmt.dTransSum = sr.TransSum;
                lpmt.dTransPoints = sr.TransPoints;
                lpmt.stLast4Digits = sr.Last4Digits;
                lpmt.stCvv2 = sr.CVV2;
                lpmt.stID = sr.ID;
                lpmt.stTranCurrency = sr.TransCurrency.ToString();
                lpmt.stCreditType = sr.CreditType.ToString();
                lpmt.stApprovalCode = sr.ApprovalCode;
                lpmt.dFirstPayment = sr.FirstPayment;
                lpmt.dFixedPayment = sr.FixedPayment;
                // Convert.ToInt16 throws OverflowException for counts above 32767; the catch below
                // turns that into a failed result with the exception in Exec.
                lpmt.sNumOfFixedPayments = Convert.ToInt16(sr.NumOfFixedPayments);
                // A count of 1 is sent as 0, while other counts pass through unchanged; for
                // example 1 becomes 0 and 3 stays 3.
                if (lpmt.sNumOfFixedPayments == 1)
                    lpmt.sNumOfFixedPayments = 0;
                lpmt.stTransRef = sr.TransRef;
                lpmt.stNoteFileName = sr.NoteFileName;
                lpmt.stWindowsPosition = sr.WindowsPosition;
                lpmt.sJParm = sr.J_Prm;
                lpmt.stZParm = sr.Z_Prm;
                lpmt.stEmail = sr.Email;
                lpmt.stSenderDisplayName = sr.SenderDisplayName;
                lpmt.bDB_TraceTrans = sr.DbTraceTrans;
                lpmt.stTransID = sr.TransID;
                // The note file name and headers are copied onto the result so that PrintNote can
                // later work from the ResultRec alone.
                rr.NoteFileName = sr.NoteFileName;
                rr.NoteHeader1 = sr.NoteHeader1;
                rr.NoteHeader2 = sr.NoteHeader2;
                rr.NoteHeader3 = sr.NoteHeader3;

                // Null means no answer yet; after the joins, a still-null oResult is what reports
                // the communication error.
                lpmt.oResult = null;

                // run transaction in thread
                thMakeTransaction = new Thread(lpmt.RunTransaction);
                thMakeTransaction.Start();
                // Waits at most 60 seconds, unless the real charge was already sent, which is then
                // waited on to completion; otherwise the thread is aborted and the empty result
                // is treated as a communication error.
                thMakeTransaction.Join(60000);
                // bChargeSent is volatile and is set only just before the real charge call, so a
                // worker stuck in the check-only call is still cut off at 60 seconds.
                if (thMakeTransaction.IsAlive && lpmt.bChargeSent) thMakeTransaction.Join();
                // An abort during either call leaves oResult null, because the check call has not
                // returned yet or the worker cleared the check answer before starting the charge.
                if (thMakeTransaction.IsAlive) thMakeTransaction.Abort();
                // end run transaction in thread

                if (lpmt.oResult == null) {
                    rr.Status = COMMINACTION_ERROR_STATUS;
                    rr.Result = false;
                }
                else {
                    string stResult;
                    // The raw answer is handled as text for every return option.
                    stResult = lpmt.oResult.ToString();

                    switch (m_ReturnOption) {
                        case RetOp.ReturnBoolAndShowProcessAndResult:
                            // bool.Parse accepts only "True" or "False", in any case and with
                            // surrounding whitespace; any other text throws and ends in the catch
                            // with Result false.
                            rr.Result = bool.Parse(stResult);
                            break;
                        case RetOp.ReturnStatusCode:
                            // Only Status is set here; Result keeps whatever value a new ResultRec
                            // starts with.
                            rr.Status = stResult.Trim();
                            break;
                        case RetOp.ReturnDosCompleteStructure:
                            // Both complete-structure options parse the answer the same way, using
                            // the start index from the base class.
                            rr.DismantlingAnswerString(stResult.Trim(), UserDetailsStartIndex);
                            break;
                        case RetOp.ReturnWinCompleteStructure:
                            rr.DismantlingAnswerString(stResult.Trim(), UserDetailsStartIndex);
                            break;
                        default:
                            // An unknown option gives a failed result even though an answer
                            // arrived.
                            rr.Result = false;
                            break;
                    }

                    // A description is fetched only for a successful result with a non-blank
                    // status, which starts one more worker thread with its own 30 second limit.
                    if (rr.Result) {
                        if (rr.Status.Trim().CompareTo("") != 0)
                            rr.StatusDescription = GetStatusDescription(sr, rr.Status);
                    }
                }
            }
            catch (Exception e) {
                // An exception while building or parsing the request is reported through Exec with
                // an empty Status, unlike the 200 used when no answer came back.
                rr.Exec = e;
                rr.Result = false;
                rr.Status = "";
            }

            return rr;
        }

        /// <summary>
        /// Passes true for the wait dialog, which this transport does not use.
        /// </summary>
        public ResultRec DoTransactionRequest(SendingRec sr, bool bOnlyTest) {
            return DoTransactionRequest(sr, bOnlyTest, true);
        }

        /// <summary>
        /// The one-argument form sends a real charge, not a check only.
        /// </summary>
        public ResultRec DoTransactionRequest(SendingRec sr) {
            return DoTransactionRequest(sr, false);
        }

        public bool PrintNote(ResultRec rr) {

            try {
                Thread thPrintNote;
                LocalProcPrintNote lppn = new LocalProcPrintNote();
                // Starting from false means a timed-out or aborted print reports failure.
                lppn.bAns = false;
                lppn.bPageType = false;
                lppn.stFileName = rr.NoteFileName;
                // rr.UserDetails from the parsed answer is passed in the component's stAsmachta
                // slot.
                lppn.stAsmachta = rr.UserDetails;
                lppn.stHeader1 = rr.NoteHeader1;
                lppn.stHeader2 = rr.NoteHeader2;
                lppn.stHeader3 = rr.NoteHeader3;
                thPrintNote = new Thread(lppn.PrintNote);
                thPrintNote.Start();
                // Printing gets 30 seconds at most and is then aborted; unlike a sent charge, it
                // is never waited on past the limit.
                thPrintNote.Join(30000);
                if (thPrintNote.IsAlive) thPrintNote.Abort();
                return lppn.bAns;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns true for every ID without contacting the component.
        /// </summary>
        public Boolean PutTransactionAcknowledge(string stTransId) {
            return true;
        }

        public string GetStatusDescription(SendingRec sr, string stStatus) {

            try {
                Thread th;
                LocalProcGetStatusDescription lpgsd = new LocalProcGetStatusDescription();
                // Int16.Parse throws for a blank or non-numeric status, or one outside the short
                // range such as "40000", and the catch then returns an empty string.
                lpgsd.sStatus = Int16.Parse(stStatus.Trim());
                // Starts empty, so a timeout or an abort before the component answers yields an
                // empty description.
                lpgsd.stDesc = "";
                th = new Thread(lpgsd.GetStatusDescription);
                th.Start();
                th.Join(30000);
                if (th.IsAlive) th.Abort();
                return lpgsd.stDesc;
            }
            catch (Exception) {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike BroadcastWithWs, this sends no notes and returns true.
        /// </summary>
        public bool SendNotes(ResultRec rr) {
            return true;
        }

        // data and work of the transaction thread
        private sealed class LocalProcMakeTransaction {
            public BroadcastWithDll broadcast;
            public bool bOnlyTest;
            public string stTerminalNum;
            public string stMtsServer;
            public short sRetOp;
            public string stCardNum;
            public string stCardexpiry;
            public double dTransSum;
            public double dTransPoints;
            public string stLast4Digits;
            public string stCvv2;
            public string stID;
            public string stTranCurrency;
            public string stCreditType;
            public string stApprovalCode;
            public double dFirstPayment;
            public double dFixedPayment;
            public short sNumOfFixedPayments;
            public string stTransRef;
            public string stNoteFileName;
            public string stWindowsPosition;
            public short sJParm;
            public string stZParm;
            public string stEmail;
            public string stSenderDisplayName;
            public bool bDB_TraceTrans;
            public string stTransID;
            public object oResult;
            /// <summary>
            /// volatile so that the caller, reading it after a timed-out Join, sees a value set on
            /// the worker thread.
            /// </summary>
            public volatile bool bChargeSent;

            public void RunTransaction() {
                try {
                    // The check-only call below takes the sum, credit type, payments, J parameter
                    // and RetOp from TestSendingRec instead of the request, while card, terminal
                    // and the other fields come from the request.
                    MTS.CC cc = new MTS.CCClass();

                    // first send a check only transaction
                    oResult = cc.CC_Transaction(ref stTerminalNum, ref stMtsServer, ref TestSendingRec.RetOp,
                                                ref stCardNum, ref stCardexpiry, ref TestSendingRec.TransSum,
                                                ref dTransPoints, ref stLast4Digits, ref stCvv2, ref stID,
                                                ref stTranCurrency, ref TestSendingRec.CreditType, ref stApprovalCode,
                                                ref TestSendingRec.FirstPayment, ref TestSendingRec.FixedPayment,
                                                ref TestSendingRec.NumOfFixedPayments, ref stTransRef, ref stNoteFileName,
                                                ref stWindowsPosition, ref TestSendingRec.J_Prm, ref stZParm, ref stEmail,
                                                ref stSenderDisplayName, ref bDB_TraceTrans, ref stTransID);

                    // With bOnlyTest the check answer stays in oResult as the final result.
                    // Otherwise a null check answer throws on ToString, and one shorter than three
                    // characters throws on Substring; either way the catch leaves oResult null.
                    if (!bOnlyTest) {
                        // check passed - send the real transaction
                        if (oResult.ToString().Substring(0, 3).CompareTo(SUCCESS_ERROR) == 0 ||
                            oResult.ToString().Substring(0, 2).CompareTo(CONTINUE_TRANS_ERROR) == 0) {
                            // Cleared before bChargeSent is set, so the check answer is never
                            // taken for the charge's answer while the caller waits without limit
                            // on the charge.
                            oResult = null;
                            bChargeSent = true;
                            // The real charge uses the request's own values, including the payment
                            // count where 1 was turned into 0.
                            oResult = cc.CC_Transaction(ref stTerminalNum, ref stMtsServer, ref sRetOp,
                                                        ref stCardNum, ref stCardexpiry, ref dTransSum,
                                                        ref dTransPoints, ref stLast4Digits, ref stCvv2, ref stID,
                                                        ref stTranCurrency, ref stCreditType, ref stApprovalCode,
                                                        ref dFirstPayment, ref dFixedPayment,
                                                        ref sNumOfFixedPayments, ref stTransRef, ref stNoteFileName,
                                                        ref stWindowsPosition, ref sJParm, ref stZParm, ref stEmail,
                                                        ref stSenderDisplayName, ref bDB_TraceTrans, ref stTransID);
                        }
                    }
                }
                catch (Exception) {
                    // Any failure in either COM call ends as a null answer, which the caller
                    // reports as status 200.
                    oResult = null;
                }
            }
        }

        // data and work of the print note thread
        private sealed class LocalProcPrintNote {
            public bool bAns;
            public bool bPageType;
            public string stFileName;
            public string stAsmachta;
            public string stHeader1;
            public string stHeader2;
            public string stHeader3;

            public void PrintNote() {
                try {
                    MTS.CC cc = new MTS.CCClass();
                    bAns = cc.PrintNote(ref stFileName, ref bPageType, ref stAsmachta, ref stHeader1, ref stHeader2, ref stHeader3);
                }
                catch (Exception) {
                    bAns = false;
                }
            }
        }

        // data and work of the status description thread
        private sealed class LocalProcGetStatusDescription {
            public short sStatus;
            public string stDesc;

            public void GetStatusDescription() {
                try {
                    MTS.CC cc = new MTS.CCClass();
                    stDesc = cc.ErrorDesc(ref sStatus);
                }
                catch (Exception) {
                    // An empty description on failure matches what a timeout gives.
                    stDesc = "";
                }
            }
        }
    }
}
