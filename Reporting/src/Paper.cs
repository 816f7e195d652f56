/*
 * Paper records one sheet size as a width and a height; setDeviceInfo writes both values out in
 * inches.
 */
namespace Reporting
{
    public class Paper
    {
        private double m_Width ;
        private double m_Height ;

        public double Width 
        {
            get { return m_Width ;}
            set { m_Width = value; }
        }
        public double Height 
        {
            get { return m_Height ;}
            set { m_Height = value;}

        }

        /// <summary>
        /// The argument order is width first and then height, while the body assigns them the other
        /// way round.
        /// </summary>
        public Paper(double dWidth, double dHeight)
	    {
                m_Height = dHeight ;
                m_Width = dWidth ;		 
	}
    }
}
