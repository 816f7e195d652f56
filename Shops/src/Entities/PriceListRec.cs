/*
 * Holds a price list code and a discount percentage, plus Found and IsValid flags, all as plain
 * read/write properties with no checks.
 */
namespace Shops.Entities
{
    public class PriceListRec
    {
        // local variable
        private bool m_IsValid;
        private bool m_Found;
        private string m_PriceList;
        private double m_DiscountPercentage;

        /// <summary>
        /// Constructor
        /// </summary>
        public PriceListRec()
        {
            // A new record starts as not found but valid, with an empty rather than null price
            // list and zero discount, so reading it before any property is set returns these
            // values.
            m_Found = false;
            m_IsValid = true;
            m_PriceList = "";
            m_DiscountPercentage = 0;
        }


        public string PriceList
        {
            get { return m_PriceList; }
            set { m_PriceList = value; }
        }

        public double DiscountPercentage
        {
            get { return m_DiscountPercentage; }
            set { m_DiscountPercentage = value; }
        }
        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }
        public bool Found
        {
            get { return m_Found; }
            set { m_Found = value; }
        }
    }
}
