/*
 * Carries a FromValue and ToValue pair with Found and IsValid flags, all as plain read/write
 * properties.
 */
namespace Shops.Entities
{
    /// <summary>
    /// With no constructor, both flags start false and both strings start null until a caller sets
    /// them.
    /// </summary>
    public class ParmRec
    {
        // local variable
        private bool m_IsValid;
        private string m_FromValue;
        private string m_ToValue;
        private bool m_Found;

        public bool Found
        {
            get { return m_Found; }
            set { m_Found = value; }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }

        public string FromValue
        {
            get { return m_FromValue; }
            set { m_FromValue = value; }
        }
    
        public string ToValue
        {
            get { return m_ToValue; }
            set { m_ToValue = value; }
        }
    }

}
