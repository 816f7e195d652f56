/*
 * Turns a fixed-width answer string into named text fields and a one-row DataTable, and adds
 * readable labels for some of the codes. A constructor builds the 33-column table first;
 * DismantlingAnswerString then pads the answer, cuts it at fixed offsets through the property
 * setters, and appends a row with the same values. Setting Status recomputes Result, and setting
 * the issuer, paid-company, card-company, ID-answer and CVV-answer codes recomputes their
 * description fields through the three Get...Description lookups. The note properties, TransID,
 * Email and Exec are plain holders that the parsing leaves alone.
 */
using System;
using System.Data;

namespace ObraTor.Entities
{
    /// <summary>
    /// the class represent the result came from the ws
    /// </summary>
    public class ResultRec
    {
        /// <summary>
        /// Builds the empty result table so that a later DismantlingAnswerString call has a table
        /// to add its row to. TransID and Email start as empty strings, while every other text
        /// field stays null until it is set.
        /// </summary>
        public ResultRec()
        {
            DtResult = createReturnTable();
            TransID = "";
            Email = "";
        }
        /// <summary>
        /// The table is created before parsing because DismantlingAnswerString adds its row to
        /// DtResult and would throw at NewRow if the table were still null. TransID and Email are
        /// set afterwards, and the parse does not touch them.
        /// </summary>
        public ResultRec(string stAns)
        {
            DtResult = createReturnTable();
            DismantlingAnswerString(stAns);
            TransID = "";
            Email = "";
        }

        /// <summary>
        /// True only when the trimmed text parses as an integer equal to zero: "000" and " 0" give
        /// true, and "004" gives false. Empty, blank, non-numeric or overflowing text makes
        /// Int32.Parse throw, and null text makes Trim throw; each exception is caught and turned
        /// into false.
        /// </summary>
        public bool GetResult(string stStatus)
        {
            try
            {
                return (Int32.Parse(stStatus.Trim()) == 0);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// create the return data table
        /// </summary>
        private DataTable createReturnTable()
        {
            // Builds a table named TelneraReturnTable whose string columns carry the same names as
            // the properties, so DismantlingAnswerString can fill a row column by column by name.
            try
            {
                
                return new DataTable
                {
                    #region create telnera return table
                    TableName = "TelneraReturnTable",
                    Columns =
                     {
                        new DataColumn("Status", typeof(string)),
                        new DataColumn("TeurStatus", typeof(string)),
                        new DataColumn("Filer", typeof(string)),
                        new DataColumn("CardNumber", typeof(string)),
                        new DataColumn("IssueCardCodeCompany", typeof(string)),
                        new DataColumn("PaidCardCodeCompany", typeof(string)),
                        new DataColumn("KodShirut", typeof(string)),
                        new DataColumn("Jparm", typeof(string)),
                        new DataColumn("DateValidity", typeof(string)),
                        new DataColumn("IdCardCompanyAns", typeof(string)),
                        new DataColumn("CvvCardCompanyAns", typeof(string)),
                        new DataColumn("SumInAgorot", typeof(string)),
                        new DataColumn("MoreInfo", typeof(string)),
                        new DataColumn("SumStar", typeof(string)),
                        new DataColumn("CardCodeCompany", typeof(string)),
                        new DataColumn("TypeOfBusinessTransaction", typeof(string)),
                        new DataColumn("SugAshrai", typeof(string)),
                        new DataColumn("UcafCavv", typeof(string)),
                        new DataColumn("SugCoin", typeof(string)),
                        new DataColumn("BusinessTransactionCode", typeof(string)),
                        new DataColumn("ClubCode", typeof(string)),
                        new DataColumn("CommunicationReason", typeof(string)),
                        new DataColumn("MakorIshur", typeof(string)),
                        new DataColumn("MisparIshur", typeof(string)),
                        new DataColumn("SchumRishonLeTashlum", typeof(string)),
                        new DataColumn("SchumLeTashlum", typeof(string)),
                        new DataColumn("MisparTashlumimKavua", typeof(string)),
                        new DataColumn("MisparKovetz", typeof(string)),
                        new DataColumn("MisparKopa", typeof(string)),
                        new DataColumn("MisparSodarKupa", typeof(string)),
                        new DataColumn("ShemKartis", typeof(string)),
                        new DataColumn("TziunLeKartisChul", typeof(string)),
                        new DataColumn("UserDetails", typeof(string))
                    }
                    #endregion
                };
            }
            catch (Exception)
            {
                // If building fails, DtResult ends up null, and the next non-empty parse into it
                // then throws at NewRow.
                return null;
            }
        }

        /// <summary>
        /// Uses 119 as the start of the user details. That is the first position after the last
        /// fixed field, TziunLeKartisChul, which starts at 118 and is one character long.
        /// </summary>
        public void DismantlingAnswerString(string stAns)
        {
            DismantlingAnswerString(stAns, 119);
        }

        /// <summary>
        /// Parses one answer and appends one row to DtResult. Calling it again on the same instance
        /// overwrites the properties with the newer values but adds a second row. A null answer
        /// throws at Trim. An empty or blank answer only sets the status description, clears Status
        /// and leaves Result false: no row is added and the other fields keep their previous
        /// values.
        /// </summary>
        public void DismantlingAnswerString(string stAns, int iUserDetailsIndex)
        {
            if(stAns.Trim().CompareTo("") == 0)
            {
                m_StatusDescription = "Illegal Copy Of defrayal System !!!";
                // Assigning Status runs its setter, which already makes Result false for empty
                // text.
                Status = "";
                Result = false;
            }
            else
            {
                // The unpadded answer is kept here, before padding, so that the raw text can still
                // be read back afterwards.
                OriginalStringReault = stAns;
                // Padding to 150 characters lets every fixed Substring below succeed on a short
                // answer, with the missing positions filled by spaces. For example, "000" parses
                // as success, and every other fixed field comes out as spaces. An answer longer
                // than 150 characters keeps its length.
                stAns = stAns.PadRight(150);
                #region divide result string from monitor into parameters
                // Offsets are fixed and each field starts where the previous one ends. Status
                // covers 0 to 2, Filer 3, CardNumber 4 to 22, and the fields run on to
                // TziunLeKartisChul at 118. Values are stored exactly as read, including spaces.
                Status = stAns.Substring(0, 3);
                Result = GetResult(Status);
                Filer = stAns.Substring(3, 1);
                CardNumber = stAns.Substring(4, 19);
                // The setters of this field and of PaidCardCodeCompany, IdCardCompanyAns,
                // CvvCardCompanyAns and CardCodeCompany parse their text as a number, so a
                // space or letter in these single positions gives an empty description.
                IssueCardCodeCompany = stAns.Substring(23, 1);
                PaidCardCodeCompany = stAns.Substring(24, 1);
                KodShirut = stAns.Substring(25, 3);
                Jparm = stAns.Substring(28, 1);
                DateValidity = stAns.Substring(29, 4);
                IdCardCompanyAns = stAns.Substring(33, 1);
                CvvCardCompanyAns = stAns.Substring(34, 1);
                // SumInAgorot, MoreInfo and SumStar are eight characters each, covering 35 to 42,
                // 43 to 50 and 51 to 58. They stay text, and nothing here turns them into numbers.
                SumInAgorot = stAns.Substring(35, 8);
                MoreInfo = stAns.Substring(43, 8);
                SumStar = stAns.Substring(51, 8);
                CardCodeCompany = stAns.Substring(59, 1);
                TypeOfBusinessTransaction = stAns.Substring(60, 2);
                SugAshrai = stAns.Substring(62, 1);
                UcafCavv = stAns.Substring(63, 1);
                SugCoin = stAns.Substring(64, 1);
                BusinessTransactionCode = stAns.Substring(65, 2);
                ClubCode = stAns.Substring(67, 1);
                CommunicationReason = stAns.Substring(68, 1);
                MakorIshur = stAns.Substring(69, 1);
                // MisparIshur takes seven characters, 70 to 76, and the two amounts that follow
                // take eight characters each, ending at 92.
                MisparIshur = stAns.Substring(70, 7);
                SchumRishonLeTashlum = stAns.Substring(77, 8);
                SchumLeTashlum = stAns.Substring(85, 8);
                MisparTashlumimKavua = stAns.Substring(93, 2);
                MisparKovetz = stAns.Substring(95, 2);
                MisparKopa = stAns.Substring(97, 3);
                MisparSodarKupa = stAns.Substring(100, 3);
                // ShemKartis covers 103 to 117, which leaves 118 for the single-character
                // TziunLeKartisChul.
                ShemKartis = stAns.Substring(103, 15);
                TziunLeKartisChul = stAns.Substring(118, 1);
                // Takes everything from the given index to the end, so its length depends on the
                // answer. With the default 119 and a 150-character padded string, it is at least
                // 31 characters. An index equal to the length gives an empty string, a larger one
                // makes Substring throw ArgumentOutOfRangeException, and an index below 119
                // overlaps the fixed fields.
                UserDetails = stAns.Substring(iUserDetailsIndex);
                #endregion

                #region build data table
                // The row is filled from the properties just set, so the table and the properties
                // hold the same text.
                DataRow dr = DtResult.NewRow();
                dr["Status"] = Status;
                dr["Filer"] = Filer;
                dr["CardNumber"] = CardNumber;
                dr["IssueCardCodeCompany"] = IssueCardCodeCompany;
                dr["PaidCardCodeCompany"] = PaidCardCodeCompany;
                dr["KodShirut"] = KodShirut;
                dr["Jparm"] = Jparm;
                dr["DateValidity"] = DateValidity;
                dr["IdCardCompanyAns"] = IdCardCompanyAns;
                dr["CvvCardCompanyAns"] = CvvCardCompanyAns;
                dr["SumInAgorot"] = SumInAgorot;
                dr["MoreInfo"] = MoreInfo;
                dr["SumStar"] = SumStar;
                dr["CardCodeCompany"] = CardCodeCompany;
                dr["TypeOfBusinessTransaction"] = TypeOfBusinessTransaction;
                dr["SugAshrai"] = SugAshrai;
                dr["UcafCavv"] = UcafCavv;
                dr["SugCoin"] = SugCoin;
                dr["BusinessTransactionCode"] = BusinessTransactionCode;
                dr["ClubCode"] = ClubCode;
                dr["CommunicationReason"] = CommunicationReason;
                dr["MakorIshur"] = MakorIshur;
                dr["MisparIshur"] = MisparIshur;
                dr["SchumRishonLeTashlum"] = SchumRishonLeTashlum;
                dr["SchumLeTashlum"] = SchumLeTashlum;
                dr["MisparTashlumimKavua"] = MisparTashlumimKavua;
                dr["MisparKovetz"] = MisparKovetz;
                dr["MisparKopa"] = MisparKopa;
                dr["MisparSodarKupa"] = MisparSodarKupa;
                dr["ShemKartis"] = ShemKartis;
                dr["TziunLeKartisChul"] = TziunLeKartisChul;
                dr["UserDetails"] = UserDetails;
                // DtResult is not cleared before this, so each successful parse adds one more row.
                DtResult.Rows.Add(dr);
                #endregion
            }
        }

        /// <summary>
        /// Maps each of the four AnswerRec values to a fixed Hebrew label. Any other value,
        /// including a number cast to AnswerRec that matches no member, gives an empty string.
        /// </summary>
        public string GetAnsDescription(AnswerRec ar)
        {
            try
            {
                switch (ar)
                {
                    case AnswerRec.NotEnter:
                        {
                            return "לא הוכנס";

                        }
                    case AnswerRec.EnterAndValid:
                        {
                            return "הוכנס ותקין";

                        }
                    case AnswerRec.NotValid:
                        {
                            return "לא תקין";

                        }
                    case AnswerRec.NotChecked:
                        {
                            return "לא נבדק";
                        }
                    default:
                        {
                            return String.Empty;
                        }
                }
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Shared by the PaidCardCodeCompany and CardCodeCompany setters, so both codes are read
        /// through the same six-company table. Unmatched values give an empty string.
        /// </summary>
        public string GetCardCompanyDescription(PaidRec pr)
        {
            try
            {
                switch (pr)
                {
                    case PaidRec.IsraCard:
                        {
                            return "ישראכרט";

                        }
                    case PaidRec.VisaCal:
                        {
                            return "ויזה כ.א.ל";

                        }
                    case PaidRec.Diners:
                        {
                            return "דיינרס";

                        }
                    case PaidRec.AmericanExpress:
                        {
                            return "אמריקן אקספרס";

                        }
                    case PaidRec.JCB:
                        {
                            return "JCB";

                        }
                    case PaidRec.LeumiCard:
                        {
                            return "לאומיקארד";
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Called from the IssueCardCodeCompany setter. Four IssueRec members have labels, and any
        /// other value gives an empty string.
        /// </summary>
        public string GetIssueCardCompanyDescription(IssueRec ir)
        {
            try
            {
                switch (ir)
                {
                    case IssueRec.PL:
                        {
                            return "PL";

                        }
                    case IssueRec.MasterCard:
                        {
                            return "מסטרכרד";

                        }
                    case IssueRec.Visa:
                        {
                            return "ויזה";

                        }
                    case IssueRec.Mastro:
                        {
                            return "מאסטרו";
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

    #region getters and setters
        /// <summary>
        /// Not set by parsing; both constructors start it as an empty string.
        /// </summary>
        public string TransID
        {
            get { return m_TransID; }
            set { m_TransID = value; }
        }
        /// <summary>
        /// Replacing the table changes where later parses add their rows, and a null table makes
        /// the next non-empty parse throw at NewRow.
        /// </summary>
        public DataTable DtResult
        {
            get { return m_dtResult; }
            set { m_dtResult = value; }
        }
        /// <summary>
        /// A holder for an exception that callers can attach; nothing in this class assigns it.
        /// </summary>
        public Exception Exec
        {
            get { return m_exec; }
            set { m_exec = value; }
        }
        /// <summary>
        /// MerchantNote, ClientNote, NoteFileName and the three note headers are plain holders that
        /// this class never fills.
        /// </summary>
        public string MerchantNote
        {
            get { return m_MerchantNote; }
            set { m_MerchantNote = value; }
        }
        public string ClientNote
        {
            get { return m_ClientNote; }
            set { m_ClientNote = value; }
        }

        /// <summary>
        /// Can be set directly, but the next Status assignment recomputes it and replaces the value
        /// set here.
        /// </summary>
        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }
        /// <summary>
        /// Every assignment recomputes Result through GetResult, so the two agree unless Result is
        /// set afterwards.
        /// </summary>
        public string Status
        {
            get { return m_Status; }
            set 
            {
                m_Status = value;
                m_Result = GetResult(m_Status);
            }
        }
        /// <summary>
        /// Assigned here only for an empty answer. A non-empty parse leaves it unchanged, which is
        /// null on a fresh instance.
        /// </summary>
        public string StatusDescription
        {
            get { return m_StatusDescription; }
            set { m_StatusDescription = value; }
        }
        public string Filer
        {
            get { return m_Filer; }
            set { m_Filer = value; }
        }
        /// <summary>
        /// Nineteen characters from offset 4, kept as read, including any padding spaces.
        /// </summary>
        public string CardNumber
        {
            get { return m_CardNumber; }
            set { m_CardNumber = value; }
        }
        /// <summary>
        /// Stores the raw code and recomputes IssueCardCompany. For example, "3" parses to 3, is
        /// cast to IssueRec and is labelled by GetIssueCardCompanyDescription, and a number that
        /// matches no member gives an empty label.
        /// </summary>
        public string IssueCardCodeCompany
        {
            get { return m_IssueCardCodeCompany; }
            set 
            {
                m_IssueCardCodeCompany = value;
                int iCode;
                m_IssueCardCompany = Int32.TryParse(m_IssueCardCodeCompany, out iCode) ? GetIssueCardCompanyDescription((IssueRec)iCode) : string.Empty;
            }
        }
        public string NoteFileName
        {
            get { return m_NoteFileName; }
            set { m_NoteFileName = value; }
        }
        public string NoteHeader1
        {
            get { return m_noteHeader1; }
            set { m_noteHeader1 = value; }
        }
        public string NoteHeader2
        {
            get { return m_noteHeader2; }
            set { m_noteHeader2 = value; }
        }
        public string NoteHeader3
        {
            get { return m_noteHeader3; }
            set { m_noteHeader3 = value; }
        }
        /// <summary>
        /// Read-only; it changes only through the IssueCardCodeCompany setter.
        /// </summary>
        public string IssueCardCompany
        {
            get { return m_IssueCardCompany; }
        }
        /// <summary>
        /// Stores the raw code and recomputes PaidCardCompany through the PaidRec lookup.
        /// </summary>
        public string PaidCardCodeCompany
        {
            get { return m_PaidCardCodeCompany; }
            set 
            { 
                m_PaidCardCodeCompany = value;
                int iCode;
                m_PaidCardCompany = Int32.TryParse(m_PaidCardCodeCompany, out iCode) ? GetCardCompanyDescription((PaidRec)iCode) : string.Empty;
            }
        }
        /// <summary>
        /// Read-only; it changes only through the PaidCardCodeCompany setter.
        /// </summary>
        public string PaidCardCompany
        {
            get { return m_PaidCardCompany; }
        }
        public string KodShirut
        {
            get { return m_KodShirut; }
            set { m_KodShirut = value; }
        }
        public string Jparm
        {
            get { return m_Jparm; }
            set { m_Jparm = value; }
        }
        /// <summary>
        /// Four characters from offsets 29 to 32, kept as text without any date parsing.
        /// </summary>
        public string DateValidity
        {
            get { return m_DateValidity; }
            set { m_DateValidity = value; }
        }
        public string IdCardCompanyAns
        {
            get { return m_IdCardCompanyAns; }
            // A non-numeric code gives an empty description. Its description is kept in
            // IdCardCompanyAnsDesc, which has no setter of its own.
            set 
            { 
                m_IdCardCompanyAns = value;
                int iCode;
                // The parsed number is cast to AnswerRec as it stands, so GetAnsDescription
                // decides the label, and a number with no matching member gives an empty string.
                m_IdCardCompanyAnsDesc = Int32.TryParse(m_IdCardCompanyAns, out iCode) ? GetAnsDescription((AnswerRec)iCode) : String.Empty;
            }
        }
        public string CvvCardCompanyAns
        {
            get { return m_CvvCardCompanyAns; }
            // A non-numeric code gives an empty description. Its description is kept in
            // CvvCardCompanyAnsDesc, which has no setter of its own.
            set 
            {
                m_CvvCardCompanyAns = value;
                int iCode;
                m_CvvCardCompanyAnsDesc = Int32.TryParse(m_CvvCardCompanyAns, out iCode) ? GetAnsDescription((AnswerRec)iCode) : String.Empty;
            }
        }
        public string SumInAgorot
        {
            get { return m_SumInAgorot; }
            set { m_SumInAgorot = value; }
        }
        public string MoreInfo
        {
            get { return m_MoreInfo; }
            set { m_MoreInfo = value; }
        }
        public string SumStar
        {
            get { return m_SumStar; }
            set { m_SumStar = value; }
        }
        /// <summary>
        /// Decoded with the same PaidRec table as PaidCardCodeCompany, and its label goes to
        /// CardCompany.
        /// </summary>
        public string CardCodeCompany
        {
            get { return m_CardCodeCompany; }
            set 
            {
                m_CardCodeCompany = value;
                int iCode;
                m_CardCompany = Int32.TryParse(m_CardCodeCompany, out iCode) ? GetCardCompanyDescription((PaidRec)iCode) : string.Empty;
            }
        }
        /// <summary>
        /// Read-only; it changes only through the CardCodeCompany setter.
        /// </summary>
        public string CardCompany
        {
            get { return m_CardCompany; }
        }
        /// <summary>
        /// Two characters from offsets 60 to 61; BusinessTransactionCode takes another two
        /// characters at 65 to 66.
        /// </summary>
        public string TypeOfBusinessTransaction
        {
            get { return m_TypeOfBusinessTransaction; }
            set { m_TypeOfBusinessTransaction = value; }
        }
        public string SugAshrai
        {
            get { return m_SugAshrai; }
            set { m_SugAshrai = value; }
        }
        public string UcafCavv
        {
            get { return m_UcafCavv; }
            set { m_UcafCavv = value; }
        }
        public string SugCoin
        {
            get { return m_SugCoin; }
            set { m_SugCoin = value; }
        }
        public string BusinessTransactionCode
        {
            get { return m_BusinessTransactionCode; }
            set { m_BusinessTransactionCode = value; }
        }
        public string ClubCode
        {
            get { return m_ClubCode; }
            set { m_ClubCode = value; }
        }
        public string CommunicationReason
        {
            get { return m_CommunicationReason; }
            set { m_CommunicationReason = value; }
        }
        public string MakorIshur
        {
            get { return m_MakorIshur; }
            set { m_MakorIshur = value; }
        }
        public string MisparIshur
        {
            get { return m_MisparIshur; }
            set { m_MisparIshur = value; }
        }
        public string SchumRishonLeTashlum
        {
            get { return m_SchumRishonLeTashlum; }
            set { m_SchumRishonLeTashlum = value; }
        }
        public string SchumLeTashlum
        {
            get { return m_SchumLeTashlum; }
            set { m_SchumLeTashlum = value; }
        }
        public string MisparTashlumimKavua
        {
            get { return m_MisparTashlumimKavua; }
            set { m_MisparTashlumimKavua = value; }
        }
        /// <summary>
        /// MisparKovetz covers 95 to 96, and the two following fields take three characters each,
        /// from 97 and 100.
        /// </summary>
        public string MisparKovetz
        {
            get { return m_MisparKovetz; }
            set { m_MisparKovetz = value; }
        }
        public string MisparKopa
        {
            get { return m_MisparKopa; }
            set { m_MisparKopa = value; }
        }
        public string MisparSodarKupa
        {
            get { return m_MisparSodarKupa; }
            set { m_MisparSodarKupa = value; }
        }
        public string ShemKartis
        {
            get { return m_ShemKartis; }
            set { m_ShemKartis = value; }
        }
        public string TziunLeKartisChul
        {
            get { return m_TziunLeKartisChul; }
            set { m_TziunLeKartisChul = value; }
        }
        /// <summary>
        /// The variable-length tail of the answer, from the start index passed to
        /// DismantlingAnswerString to the end, including the padding spaces.
        /// </summary>
        public string UserDetails
        {
            get { return m_UserDetails; }
            set { m_UserDetails = value; }
        }
        /// <summary>
        /// Written only by the IdCardCompanyAns setter.
        /// </summary>
        public string IdCardCompanyAnsDesc
        {
            get { return m_IdCardCompanyAnsDesc; }
        }
        /// <summary>
        /// Written only by the CvvCardCompanyAns setter.
        /// </summary>
        public string CvvCardCompanyAnsDesc
        {
            get { return m_CvvCardCompanyAnsDesc; }
        }
        
        /// <summary>
        /// Holds the answer before padding. An empty answer leaves it unchanged, so it can still
        /// hold the text of an earlier parse.
        /// </summary>
        public string OriginalStringReault
        {
            get { return m_OriginalStringReault; }
            set { m_OriginalStringReault = value; }
        }

        /// <summary>
        /// Both constructors start it as an empty string, and parsing leaves it alone.
        /// </summary>
        public string Email
        {
            set { m_Email = value; }
            get { return m_Email; }        
        }
        #endregion
    #region private members
        /// <summary>
        /// Backing stores for the properties above. None has an initializer, so the text fields are
        /// null and m_Result is false until a constructor or setter assigns them.
        /// </summary>
        private string m_TransID;
        private DataTable m_dtResult;
        private Exception m_exec;
        private bool m_Result;
        private string m_Status;
        private string m_StatusDescription;
        private string m_Filer;
        private string m_CardNumber;
        private string m_IssueCardCodeCompany;
        /// <summary>
        /// The description fields m_IssueCardCompany, m_PaidCardCompany, m_CardCompany,
        /// m_IdCardCompanyAnsDesc and m_CvvCardCompanyAnsDesc are written only by the setters of
        /// their code properties.
        /// </summary>
        private string m_IssueCardCompany;
        private string m_PaidCardCodeCompany;
        private string m_PaidCardCompany;
        private string m_KodShirut;
        private string m_Jparm;
        private string m_DateValidity;
        private string m_IdCardCompanyAns;
        private string m_IdCardCompanyAnsDesc;
        private string m_CvvCardCompanyAns;
        private string m_CvvCardCompanyAnsDesc;
        private string m_SumInAgorot;
        private string m_MoreInfo;
        private string m_SumStar;
        private string m_CardCodeCompany;
        private string m_CardCompany;
        private string m_TypeOfBusinessTransaction;
        private string m_SugAshrai;
        private string m_UcafCavv;
        private string m_SugCoin;
        private string m_BusinessTransactionCode;
        private string m_ClubCode;
        private string m_CommunicationReason;
        private string m_MakorIshur;
        private string m_MisparIshur;
        private string m_SchumRishonLeTashlum;
        private string m_SchumLeTashlum;
        private string m_MisparTashlumimKavua;
        private string m_MisparKovetz;
        private string m_MisparKopa;
        private string m_MisparSodarKupa;
        private string m_ShemKartis;
        private string m_TziunLeKartisChul;
        private string m_UserDetails;
        /// <summary>
        /// Keeps the unpadded answer text.
        /// </summary>
        private string m_OriginalStringReault;
        private string m_MerchantNote;
        private string m_ClientNote;
        private string m_NoteFileName;
        private string m_noteHeader1;
        private string m_noteHeader2;
        private string m_noteHeader3;
        private string m_Email;
        #endregion
    }
}
