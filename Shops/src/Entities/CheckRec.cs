/*
 * Pairs a validity flag with a DataSet; the login code reads the first row of Ds only when IsValid
 * is true.
 */
using System.Data;

namespace Shops.Entities
{
    public class CheckRec
    {
        private bool m_IsValid;

        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }
        private DataSet m_Ds;

        public DataSet Ds
        {
            get { return m_Ds; }
            set { m_Ds = value; }
        }
    }
}
