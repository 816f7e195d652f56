using ObraTor.Entities;

namespace ObraTor
{
    /// <summary>
    /// Wraps one of two ways of reaching the clearing service and records which one was chosen, so
    /// callers can branch on BroadcastType while sending through Do.
    /// </summary>
    public class Broadcast
    {
        private BroadcastTypes m_BroadcastType;
        #region memebers
        private TelneraBroadcastInterface m_BroadcastTelnera;
        #endregion
        #region Constructors
        /// <summary>
        /// Web Service broadcast
        /// </summary>
        /// <param name="stTerminalNum">telnera's terminal name</param>
        /// <param name="stTerminalPwd">telnera's terminal's password</param>
        /// <param name="stWebServiceUrl">telnera's web service url</param>
        public Broadcast(string stTerminalNum, string stTerminalPwd, string stWebServiceUrl)
        {
            // BroadcastWithWs takes the URL before the password, unlike this constructor's
            // parameter order, so keep the arguments swapped here.
            m_BroadcastTelnera = new BroadcastWithWs(stTerminalNum, stWebServiceUrl, stTerminalPwd);
            m_BroadcastType = BroadcastTypes.WebService;
        }

        /// <summary>
        /// Dll broadcast
        /// </summary>
        /// <param name="stTerminalNum">telnera's terminal name</param>
        /// <param name="iUserDetailsStartIndex">the user details start index</param>
        /// <param name="stMTS_Server">mts activated machine</param>
        /// <param name="ro">operation type - 0 for trans , 1 for query</param>
        public Broadcast(string stTerminalNum, int iUserDetailsStartIndex, string stMTS_Server, RetOp ro)
        {
            // The start index is passed on so the answer's user-details field is cut at the
            // position this terminal uses.
            m_BroadcastTelnera = new BroadcastWithDll(stTerminalNum, iUserDetailsStartIndex, stMTS_Server, ro);
            m_BroadcastType = BroadcastTypes.Dll;
        }
        #endregion
        #region Getters
        /// <summary>
        /// details about the broadcast type
        /// </summary>
        public BroadcastTypes BroadcastType { get { return m_BroadcastType; } }

        /// <summary>
        /// details about the broadcast object
        /// </summary>
        public TelneraBroadcastInterface Do { get { return m_BroadcastTelnera; } }
        #endregion
    }
}
