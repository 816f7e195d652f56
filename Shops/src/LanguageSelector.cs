using System.Windows.Forms;

namespace LanguageSelectorNs
{
    /// <summary>
    /// Switches the input language to Hebrew while a Hebrew field is typed in, and back.
    /// </summary>
    public static class LanguageSelector
    {
        private static InputLanguage m_Default;

        public static void Hebrew()
        {
            if (m_Default == null)
                m_Default = InputLanguage.CurrentInputLanguage;
            foreach (InputLanguage il in InputLanguage.InstalledInputLanguages)
            {
                if (il.Culture.TwoLetterISOLanguageName == "he")
                {
                    InputLanguage.CurrentInputLanguage = il;
                    return;
                }
            }
        }

        public static void RestoreDefault()
        {
            InputLanguage.CurrentInputLanguage = m_Default ?? InputLanguage.DefaultInputLanguage;
        }
    }
}
