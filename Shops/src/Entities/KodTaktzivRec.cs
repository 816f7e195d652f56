namespace Shops.Entities
{
    /// <summary>
    /// Result of a customer check: valid until a check fails, with the customer's code to charge.
    /// </summary>
    public class KodTaktzivRec
    {
        private bool m_IsValid = true;

        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }
        private string m_KodTaktziv = "";

        public string KodTaktziv
        {
            get { return m_KodTaktziv; }
            set { m_KodTaktziv = value; }
        }
    }
}
