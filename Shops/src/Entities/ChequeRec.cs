/*
 * Carries the cheque fields MisCheque, Bank, Snif and MisHeshbon, plus an IsValid flag, as plain
 * read-write properties. The setters perform no checks, so any value, including null or an empty
 * string, is stored as given. The only defaults come from the constructor.
 */
namespace Shops.Entities
{
    public class ChequeRec
    {
        #region Fields 
        string m_MisCheque;
        string m_Bank;
        string m_Snif;
        string m_MisHeshbon;

        bool m_IsValid;
        #endregion

        #region Constructors
        public ChequeRec()
        {
            // A new record counts as valid from the start, so code that finds a problem must set
            // IsValid to false explicitly.
            m_IsValid = true;

            // The strings start empty rather than null, so a freshly built record can be read and
            // concatenated without null checks until a setter assigns something else.
            m_MisCheque = "";
            m_Bank = "";
            m_Snif = "";
            m_MisHeshbon = "";
        }
        #endregion

        #region Properties
        public string MisCheque
        {
            get
            {
                return m_MisCheque;
            }
            set
            {
                m_MisCheque = value;
            }
        }

        public string Bank
        {
            get
            {
                return m_Bank;
            }
            set
            {
                m_Bank = value;
            }
        }

        public string Snif
        {
            get
            {
                return m_Snif;
            }
            set
            {
                m_Snif = value;
            }
        }

        public string MisHeshbon
        {
            get
            {
                return m_MisHeshbon;
            }
            set
            {
                m_MisHeshbon = value;
            }
        }

        /// <summary>
        /// Callers should read this flag, because nothing in this class checks the field values
        /// against it.
        /// </summary>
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
        #endregion
    }
}
