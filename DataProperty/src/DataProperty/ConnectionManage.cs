/*
 * Holds up to four database connections in parallel connection, command and transaction arrays
 * indexed 0–3, plus flags for taken, initialized and in-transaction. The constructor only
 * allocates the arrays and clears the flags, so callers fill slots and set the flags themselves.
 */
using System;
using System.Data.Common;
using DataTreatment;

namespace DataProperty
{
    public class ConnectionManage
    {
        /// <summary>
        /// Length of each array, so valid slot indexes run 0 through MaxCon-1.
        /// </summary>
        public const int MaxCon = 4;

        private bool m_isTaken = false;
        private bool m_isInitialize = false;
        private bool m_isInTran = false;
        private DbConnection[] m_cn = null;
        private DbCommand[] m_com = null;
        private DbTransaction[] m_tran = null;

        public ConnectionManage()
        {
            m_com = new DbCommand[MaxCon];
            m_tran = new DbTransaction[MaxCon];
            m_cn = new DbConnection[MaxCon];
            m_isInTran = false;
            m_isInitialize = false;
            m_isTaken = false;
        }

        /// <summary>
        /// Setters replace a whole array, so its length may differ from MaxCon.
        /// </summary>
        public DbTransaction[] Tran
        {
            set { m_tran = value; }
            get {return m_tran;}
        }

        public DbCommand[] Com
        {
            set { m_com = value; }
            get { return m_com; }
        }

        public DbConnection[] Cn
        {
            set { m_cn = value; }
            get { return m_cn; }
        }

        public bool IsTaken
        {
            set { m_isTaken = value; }
            get { return m_isTaken; }
        }

        public bool IsInitialize
        {
            set { m_isInitialize = value; }
            get { return m_isInitialize; }
        }

        public bool IsInTran
        {
            set { m_isInTran = value; }
            get { return m_isInTran; }
        }

        public String GetConnectionString(int iIndex)
        {
            // Until IsInitialize is set, every index returns null.
            if (!m_isInitialize)
                return null;

            // With MaxCon 4, an index of 4 or -1 returns null here.
            if(iIndex > MaxCon-1 || iIndex < 0)
                return null;

            // An unfilled slot holds null, so the read throws and the catch returns null.
            try
            {
                return m_cn[iIndex].ConnectionString;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
