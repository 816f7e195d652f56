/*
 * Carries one card transaction request from the caller to a transport: card data, amounts, payment
 * plan, parameters, note settings and the transaction ID. The constructor gives every field a
 * starting value except the three note headers, which start null. The four money setters round to
 * two decimal places. BroadcastWithDll copies most fields into its worker holder, while
 * BroadcastWithWs passes them straight to the service and writes TransID and CardExpiry back into
 * this object.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObraTor.Entities {
    public class SendingRec {

        private string m_CardNumber;
        private string m_CardExpiry;
        private double m_TransSum;
        private double m_TransPoints;
        private string m_Last4Digits;
        private string m_CVV2;
        private string m_ID;
        /// <summary>
        /// Both transports send the currency as text, through ToString.
        /// </summary>
        private Int32 m_TransCurrency;
        /// <summary>
        /// Read by BroadcastWithWs but not by BroadcastWithDll.
        /// </summary>
        private string m_ISO_Currency;
        /// <summary>
        /// BroadcastWithDll sends it as text and BroadcastWithWs as an int.
        /// </summary>
        private Int32 m_CreditType;
        private string m_ApprovalCode;
        private double m_FirstPayment;
        private double m_FixedPayment;
        /// <summary>
        /// BroadcastWithDll converts it to a short and sends a count of 1 as 0.
        /// </summary>
        private Int32 m_NumOfFixedPayments;
        private string m_TransRef;
        private string m_NoteFileName;

        /// <summary>
        /// The only fields the constructor leaves null; BroadcastWithDll copies them onto the
        /// result for PrintNote.
        /// </summary>
        private string m_noteHeader1;
        private string m_noteHeader2;
        private string m_noteHeader3;

        /// <summary>
        /// Defaults to "CS"; read by BroadcastWithDll but not by BroadcastWithWs.
        /// </summary>
        private string m_WindowsPosition;

        private Int16 m_J_Prm;
        private string m_Z_Prm;
        /// <summary>
        /// Q_Prm and R_Prm are read by BroadcastWithWs but not by BroadcastWithDll.
        /// </summary>
        private string m_Q_Prm;
        private string m_R_Prm;

        private string m_Email;
        private string m_SenderDisplayName;

        /// <summary>
        /// Defaults to true; read by BroadcastWithDll but not by BroadcastWithWs.
        /// </summary>
        private bool m_DbTraceTrans;

        /// <summary>
        /// An empty ID makes BroadcastWithWs fetch one from the service and store it here.
        /// </summary>
        private string m_TransID;

        public SendingRec() {
            m_CardNumber = "";
            m_CardExpiry = "";
            m_TransSum = 0;
            m_TransPoints = 0;
            m_Last4Digits = "";
            m_CVV2 = "";
            m_ID = "";
            m_TransCurrency = 1;
            m_ISO_Currency = "ILS";
            m_CreditType = 1;
            m_ApprovalCode = "";
            m_FirstPayment = 0;
            m_FixedPayment = 0;
            m_NumOfFixedPayments = 0;
            m_TransRef = "";
            m_NoteFileName = "";
            m_WindowsPosition = "CS";
            m_J_Prm = 0;
            m_Z_Prm = "";
            m_Q_Prm = "";
            m_Email = "";
            m_SenderDisplayName = "";
            m_DbTraceTrans = true;
            m_TransID = "";
            m_R_Prm = "";
        }

        public string CardNumber {
            get { return m_CardNumber; }
            set { m_CardNumber = value; }
        }

        /// <summary>
        /// BroadcastWithWs replaces a blank expiry with "0000" before sending.
        /// </summary>
        public string CardExpiry {
            get { return m_CardExpiry; }
            set { m_CardExpiry = value; }
        }

        public double TransSum {
            get { return m_TransSum; }
            // Math.Round to two places rounds exact halves to even, so 0.125 becomes 0.12 and
            // 0.375 becomes 0.38.
            set { m_TransSum = Math.Round(value,2); }
        }

        public double TransPoints {
            get { return m_TransPoints; }
            // Rounded the same way as TransSum.
            set { m_TransPoints = Math.Round(value,2); }
        }

        public string Last4Digits {
            get { return m_Last4Digits; }
            set { m_Last4Digits = value; }
        }

        public string CVV2 {
            get { return m_CVV2; }
            set { m_CVV2 = value; }
        }

        public string ID {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public Int32 TransCurrency {
            get { return m_TransCurrency; }
            set { m_TransCurrency = value; }
        }

        public string ISO_Currency {
            get { return m_ISO_Currency; }
            set { m_ISO_Currency = value; }
        }

        public int CreditType {
            get { return m_CreditType; }
            set { m_CreditType = value; }
        }

        public string ApprovalCode {
            get { return m_ApprovalCode; }
            set { m_ApprovalCode = value; }
        }

        public string NoteHeader1 {
            get { return m_noteHeader1; }
            set { m_noteHeader1 = value; }
        }

        public string NoteHeader2 {
            get { return m_noteHeader2; }
            set { m_noteHeader2 = value; }
        }

        public string NoteHeader3 {
            get { return m_noteHeader3; }
            set { m_noteHeader3 = value; }
        }

        public double FirstPayment {
            get { return m_FirstPayment; }
            // FirstPayment and FixedPayment are rounded the same way as TransSum.
            set { m_FirstPayment = Math.Round(value, 2); }
        }

        public double FixedPayment {
            get { return m_FixedPayment; }
            set { m_FixedPayment = Math.Round(value, 2); }
        }

        public Int32 NumOfFixedPayments {
            get { return m_NumOfFixedPayments; }
            set { m_NumOfFixedPayments = value; }
        }

        public string TransRef  {
            get { return m_TransRef; }
            set { m_TransRef = value; }
        }

        public string NoteFileName {
            get { return m_NoteFileName; }
            set { m_NoteFileName = value; }
        }

        public string WindowsPosition {
            get { return m_WindowsPosition; }
            set { m_WindowsPosition = value; }
        }

        public Int16 J_Prm {
            get { return m_J_Prm; }
            set { m_J_Prm = value; }
        } 

        public string Z_Prm {
            get { return m_Z_Prm; }
            set { m_Z_Prm = value; }
        }

        public string Q_Prm  {
            get { return m_Q_Prm; }
            set { m_Q_Prm = value; }
        }

        public string R_Prm {
            get { return m_R_Prm; }
            set { m_R_Prm = value; }
        } 

        public string Email {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public string SenderDisplayName {
            get { return m_SenderDisplayName; }
            set { m_SenderDisplayName = value; }
        }

        public bool DbTraceTrans {
            get { return m_DbTraceTrans; }
            set { m_DbTraceTrans = value; }
        }

        public string TransID {
            get { return m_TransID; }
            set { m_TransID = value; }
        }
    }
}
