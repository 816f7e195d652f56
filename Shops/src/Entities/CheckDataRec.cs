/*
 * Holds the result of a check as two flags, IsValid and IsFound, plus a DataTable. All three are
 * plain read-write properties with no validation, and no constructor sets them.
 */
using System.Data;

namespace Shops.Entities
{
    public class CheckDataRec
    {
        #region Fields
        /// <summary>
        /// Both flags start false because nothing initialises them.
        /// </summary>
        bool m_IsValid;
        bool m_IsFound;
        /// <summary>
        /// This stays null until it is assigned, so callers reading Dt must allow for null.
        /// </summary>
        DataTable m_Dt;
        #endregion

        #region Properties
        public bool IsValid
        {
            get
            {
                return m_IsValid;
            }
            set
            {
                m_IsValid = value;
            }
        }

        public bool IsFound
        {
            get
            {
                return m_IsFound;
            }
            set
            {
                m_IsFound = value;
            }
        }

        public DataTable Dt
        {
            get
            {
                return m_Dt;
            }
            set
            {
                m_Dt = value;
            }
        }
        #endregion
    }
}
