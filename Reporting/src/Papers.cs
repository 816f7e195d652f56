/*
 * Papers holds four shared page sizes, A4 and Letter, each in portrait and landscape, expressed in
 * inches. The private constructor leaves the static properties as the only way to reach them.
 */
namespace Reporting
{
    public class Papers
    {
        /// <summary>
        /// Every caller receives the same Paper instance, so changing Width or Height on it changes
        /// the size for every later use.
        /// </summary>
        static private Paper m_A4Portrait = new Paper(8.3, 11.7);
        static private Paper m_A4Landscape = new Paper(11.7, 8.3);
        static private Paper m_LetterPortrait = new Paper(8.5, 11) ;
        static private Paper m_LetterLandscape = new Paper(11, 8.5);

        private Papers()
        { }

        static public Paper A4Portrait
        {
            get { return m_A4Portrait; }
        }

        static public Paper A4Landscape
        {
            get { return m_A4Landscape ;}
        }

        static public Paper LetterPortrait
        {
            get { return m_LetterPortrait; }
        }

        static public Paper LetterLandscape
        {
            get { return m_LetterLandscape ;}
        }
    }

}
