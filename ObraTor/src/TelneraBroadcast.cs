/*
 * Base state shared by both transports: the terminal number sent with every request, the start
 * index used to parse structured answers, and a transaction ID that subclasses can set but callers
 * can only read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ObraTor {
    public class TelneraBroadcast {

        private string m_TerminalNum;
        private Int32 m_UserDetailsStartIndex;

        /// <summary>
        /// Set by BroadcastWithWs.GetTransactionID; BroadcastWithDll never assigns it.
        /// </summary>
        protected string m_TransactionID;

        public Int32 UserDetailsStartIndex {
            get { return m_UserDetailsStartIndex; }
            set { m_UserDetailsStartIndex = value; }
        }

        public string TerminalNum {
            get { return m_TerminalNum; }
            set { m_TerminalNum = value; }
        }

        public string TransactionID {
            get { return m_TransactionID; }
        }

        public TelneraBroadcast(string stTerminalNum, Int32 iUserDetailsStartIndex) {
            m_TerminalNum = stTerminalNum;
            m_UserDetailsStartIndex = iUserDetailsStartIndex;
        }

        /// <summary>
        /// Used by BroadcastWithWs, whose constructor takes no start index.
        /// </summary>
        public TelneraBroadcast(string stTerminalNum) : this(stTerminalNum, 119) {}
    }
}
