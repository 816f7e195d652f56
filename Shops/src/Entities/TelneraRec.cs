/*
 * Turns a fixed-width reply string into a record of named fields and adds readable texts for its
 * coded fields. DismantlingAnswerString pads the reply to 150 characters and cuts it at fixed
 * offsets. The Status setter and each code setter derive a companion description, so assigning a
 * code keeps the pair in step. Status descriptions and note printing go through an MTS.CCClass
 * object on a worker thread that is waited on for at most 30 seconds. Lookup failures are logged
 * and become empty texts or false, but a non-numeric code character throws from its setter.
 */
using System;
using System.Threading;
using Shops.BLL;

namespace Shops.Entities
{
    /// <summary>
    /// TelneraRec
    /// </summary>
    public class TelneraRec
    {
        private Exception m_exec;
        /// <summary>
        /// Set through the Result setter or recomputed on every Status assignment; it stays false
        /// until one of these happens.
        /// </summary>
        private bool m_Result;
        private string m_Status;
        /// <summary>
        /// Written by the Status setter and, for an empty reply, overwritten directly by
        /// DismantlingAnswerString; there is no public setter.
        /// </summary>
        private string m_StatusDescription;
        private string m_Filer;
        private string m_CardNumber;
        private string m_IssueCardCodeCompany;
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

        public Exception Exec
        {
            get { return m_exec; }
            set { m_exec = value; }
        }

        /// <summary>
        /// A value set here is replaced the next time Status is assigned, so Status must be set
        /// first if both are set.
        /// </summary>
        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        /// <summary>
        /// Assigning a status runs GetStatusDescription, which can block for up to 30 seconds, and
        /// then GetResult. A blank or non-numeric status gives an empty description and false, and
        /// both parse failures are logged.
        /// </summary>
        public string Status
        {
            get { return m_Status; }
            set
            {
                m_Status = value;
                m_StatusDescription = GetStatusDescription(m_Status);
                m_Result = GetResult(m_Status);
            }
        }

        public string StatusDescription
        {
            get { return m_StatusDescription; }
        }

        public string Filer
        {
            get { return m_Filer; }
            set { m_Filer = value; }
        }

        public string CardNumber
        {
            get { return m_CardNumber; }
            set { m_CardNumber = value; }
        }

        public string IssueCardCodeCompany
        {
            get { return m_IssueCardCodeCompany; }
            set
            {
                m_IssueCardCodeCompany = value;
                // The code must be a decimal integer or blank, or int.Parse throws out of the setter.
                // A blank or an unlisted value such as 7 gives an empty description.
                m_IssueCardCompany = GetIssueCardCompanyDescription((IssueRec)ParseCode(m_IssueCardCodeCompany));
            }
        }

        public string IssueCardCompany
        {
            get { return m_IssueCardCompany; }
        }

        /// <summary>
        /// Uses the same PaidRec table as CardCodeCompany. PaidRec has no member for 0, so a code
        /// of 0 gives an empty description, as do 7 to 9.
        /// </summary>
        public string PaidCardCodeCompany
        {
            get { return m_PaidCardCodeCompany; }
            set
            {
                m_PaidCardCodeCompany = value;
                m_PaidCardCompany = GetCardCompanyDescription((PaidRec)ParseCode(m_PaidCardCodeCompany));
            }
        }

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

        public string DateValidity
        {
            get { return m_DateValidity; }
            set { m_DateValidity = value; }
        }

        public string IdCardCompanyAns
        {
            get { return m_IdCardCompanyAns; }
            set
            {
                m_IdCardCompanyAns = value;
                // Values 0 to 3 map to the AnswerRec texts; any other digit or a blank gives an
                // empty description, while any other non-digit throws.
                m_IdCardCompanyAnsDesc = GetAnsDescription((AnswerRec)ParseCode(m_IdCardCompanyAns));
            }
        }

        public string CvvCardCompanyAns
        {
            get { return m_CvvCardCompanyAns; }
            set
            {
                m_CvvCardCompanyAns = value;
                m_CvvCardCompanyAnsDesc = GetAnsDescription((AnswerRec)ParseCode(m_CvvCardCompanyAns));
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
        /// A blank, or a digit outside 1 to 6, leaves CardCompany empty; a non-digit character
        /// throws from this setter.
        /// </summary>
        public string CardCodeCompany
        {
            get { return m_CardCodeCompany; }
            set
            {
                m_CardCodeCompany = value;
                m_CardCompany = GetCardCompanyDescription((PaidRec)ParseCode(m_CardCodeCompany));
            }
        }

        public string CardCompany
        {
            get { return m_CardCompany; }
        }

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

        public string UserDetails
        {
            get { return m_UserDetails; }
            set { m_UserDetails = value; }
        }

        public string IdCardCompanyAnsDesc
        {
            get { return m_IdCardCompanyAnsDesc; }
        }

        public string CvvCardCompanyAnsDesc
        {
            get { return m_CvvCardCompanyAnsDesc; }
        }

        /// <summary>
        /// TelneraRec
        /// </summary>
        public TelneraRec()
        {
        }

        /// <summary>
        /// Maps a blank code to -1, which matches no member of any of the three enums and so yields
        /// an empty description. Anything else goes to int.Parse, so null throws
        /// ArgumentNullException and non-numeric text throws FormatException to the calling setter.
        /// </summary>
        private static int ParseCode(string stCode)
        {
            return stCode != null && stCode.Trim().Length == 0 ? -1 : int.Parse(stCode);
        }

        /// <summary>
        /// TelneraRec
        /// </summary>
        /// <param name="stAns">Answer String</param>
        public TelneraRec(string stAns)
        {
            // A null reply throws NullReferenceException from the Trim call in
            // DismantlingAnswerString, so the record is never built.
            DismantlingAnswerString(stAns);
        }

        /// <summary>
        /// GetResult
        /// </summary>
        /// <param name="stStatus">Status</param>
        /// <returns>True/False</returns>
        public bool GetResult(string stStatus)
        {
            try
            {
                // Only a status whose value is zero counts as success: "000" gives true and "012"
                // gives false. A null, blank or non-numeric status throws inside the try, is
                // logged and gives false.
                return int.Parse(stStatus.Trim()) == 0;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        /// <summary>
        /// DismantlingAnswerString
        /// </summary>
        /// <param name="stAns">Answer String</param>
        public void DismantlingAnswerString(string stAns)
        {
            // 119 is the first position after the last fixed field, the one-character field at
            // 118, so by default UserDetails holds everything after the fixed layout.
            DismantlingAnswerString(stAns, 119);
        }

        /// <summary>
        /// DismantlingAnswerString
        /// </summary>
        /// <param name="stAns">Answer String</param>
        /// <param name="iUserDetailsIndex">User Details Index</param>
        public void DismantlingAnswerString(string stAns, int iUserDetailsIndex)
        {
            // An empty or all-blank reply skips parsing. Only the status fields change, and every
            // other field keeps its earlier value. A null reply throws here.
            if (stAns.Trim().CompareTo("") == 0)
            {
                // Assigning the empty status runs both parsers on an empty string, so two parse
                // failures are logged before the next line replaces the description with a fixed
                // message.
                Status = "";
                m_StatusDescription = "Illegal Copy Of defrayal System !!!";
                Result = false;
            }
            else
            {
                // Padding to 150 makes every fixed offset below valid for a short reply, while a
                // longer reply is left intact and its extra characters end up in UserDetails.
                // Example: for a 40-character reply, positions 40 to 149 are spaces, so
                // SumInAgorot (35 to 42) ends with three blanks.
                stAns = stAns.PadRight(150);
                Status = stAns.Substring(0, 3);
                m_StatusDescription = GetStatusDescription(Status);
                Result = GetResult(Status);
                Filer = stAns.Substring(3, 1);
                // The fields are contiguous, each starting where the previous one ends: CardNumber
                // covers 4 to 22 and the issuer code sits at 23. Changing one width therefore
                // shifts every later offset.
                CardNumber = stAns.Substring(4, 19);
                // These one-character code setters parse the code. A space, which padding produces
                // on a short reply, gives an empty description, so the later fields are still set.
                IssueCardCodeCompany = stAns.Substring(23, 1);
                PaidCardCodeCompany = stAns.Substring(24, 1);
                KodShirut = stAns.Substring(25, 3);
                Jparm = stAns.Substring(28, 1);
                DateValidity = stAns.Substring(29, 4);
                IdCardCompanyAns = stAns.Substring(33, 1);
                CvvCardCompanyAns = stAns.Substring(34, 1);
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
                MisparIshur = stAns.Substring(70, 7);
                SchumRishonLeTashlum = stAns.Substring(77, 8);
                SchumLeTashlum = stAns.Substring(85, 8);
                MisparTashlumimKavua = stAns.Substring(93, 2);
                MisparKovetz = stAns.Substring(95, 2);
                MisparKopa = stAns.Substring(97, 3);
                MisparSodarKupa = stAns.Substring(100, 3);
                ShemKartis = stAns.Substring(103, 15);
                TziunLeKartisChul = stAns.Substring(118, 1);
                // Takes the rest of the padded reply from iUserDetailsIndex, trailing padding
                // spaces included. An index greater than the padded length throws
                // ArgumentOutOfRangeException, and an index below 119 overlaps the fixed fields.
                UserDetails = stAns.Substring(iUserDetailsIndex);
            }
        }

        /// <summary>
        /// GetAnsDescription
        /// </summary>
        /// <param name="ar">Answer</param>
        /// <returns>Description</returns>
        public string GetAnsDescription(AnswerRec ar)
        {
            try
            {
                // Codes 0 to 3 map to the four answer texts. The -1 from a blank code, and any
                // other number, fall to the default and give an empty string.
                switch (ar)
                {
                    case AnswerRec.NotEnter:
                        return "לא הוכנס";
                    case AnswerRec.EnterAndValid:
                        return "הוכנס ותקין";
                    case AnswerRec.NotValid:
                        return "לא תקין";
                    case AnswerRec.NotChecked:
                        return "לא נבדק";
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// GetCardCompanyDescription
        /// </summary>
        /// <param name="pr">Card Company</param>
        /// <returns>Description</returns>
        public string GetCardCompanyDescription(PaidRec pr)
        {
            try
            {
                // PaidRec starts at 1, so the valid codes are 1 to 6: "4" gives the
                // AmericanExpress text and "0" gives an empty string.
                switch (pr)
                {
                    case PaidRec.IsraCard:
                        return "ישראכרט";
                    case PaidRec.VisaCal:
                        return "ויזה כ.א.ל";
                    case PaidRec.Diners:
                        return "דיינרס";
                    case PaidRec.AmericanExpress:
                        return "אמריקן אקספרס";
                    case PaidRec.JCB:
                        return "JCB";
                    case PaidRec.LeumiCard:
                        return "לאומיקארד";
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// GetIssueCardCompanyDescription
        /// </summary>
        /// <param name="ir">Issuer</param>
        /// <returns>Description</returns>
        public string GetIssueCardCompanyDescription(IssueRec ir)
        {
            try
            {
                // IssueRec starts at 0, unlike PaidRec, so an issuer code of 0 has a description.
                switch (ir)
                {
                    case IssueRec.PL:
                        return "PL";
                    case IssueRec.MasterCard:
                        return "מסטרכרד";
                    case IssueRec.Visa:
                        return "ויזה";
                    case IssueRec.Mastro:
                        return "מאסטרו";
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// GetStatusDescription
        /// </summary>
        /// <param name="stStatus">Status</param>
        /// <returns>Description</returns>
        public string GetStatusDescription(string stStatus)
        {
            try
            {
                Thread thread;
                StatusDescriptionWorker worker = new StatusDescriptionWorker();
                // short.Parse turns the status text into the number the lookup needs, so a blank
                // or non-numeric status throws here, is logged, and makes the method return an
                // empty string.
                worker.sStatus = short.Parse(stStatus.Trim());
                worker.stDesc = "";
                // The lookup runs on its own thread so that the wait can be capped. Join waits up
                // to 30000 ms, and a thread still running is aborted. The description is read from
                // the worker afterwards, so a call that did not finish returns the empty string
                // set above.
                thread = new Thread(new ThreadStart(worker.Run));
                thread.Start();
                thread.Join(30000);
                if (thread.IsAlive)
                    thread.Abort();
                return worker.stDesc;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// PrintNote
        /// </summary>
        /// <returns>True/False</returns>
        public bool PrintNote(string stFileName, string stAsmachta, string stHeader1, string stHeader2, string stHeader3)
        {
            Thread thread;
            PrintNoteWorker worker;
            // The arguments are copied into a PrintNoteArgs object because the print call takes
            // them by ref and so needs assignable fields. Any changes the call makes stay in that
            // object and are not returned.
            PrintNoteArgs args = new PrintNoteArgs();
            args.stFileName = stFileName;
            args.stAsmachta = stAsmachta;
            args.stHeader1 = stHeader1;
            args.stHeader2 = stHeader2;
            args.stHeader3 = stHeader3;
            try
            {
                worker = new PrintNoteWorker();
                worker.Args = args;
                worker.bAns = false;
                // bPageType is passed as false from here. bAns starts false, so a timeout or a
                // failed call returns false.
                worker.bPageType = false;
                // Uses the same capped wait as GetStatusDescription: up to 30 seconds, then an
                // abort, then bAns is read.
                thread = new Thread(new ThreadStart(worker.Run));
                thread.Start();
                thread.Join(30000);
                if (thread.IsAlive)
                    thread.Abort();
                return worker.bAns;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        /// <summary>
        /// Holds the input and output of one status lookup, shared through fields between the
        /// worker thread and the waiting caller. The caller reads stDesc only after Join returns or
        /// the thread is aborted.
        /// </summary>
        private sealed class StatusDescriptionWorker
        {
            public short sStatus;
            public string stDesc;

            public void Run()
            {
                try
                {
                    MTS.CC cc = new MTS.CCClass();
                    // ErrorDesc takes the status by ref, so it is passed from the field. Any
                    // failure of the call is logged and leaves the description empty.
                    stDesc = ((MTS._CC)cc).ErrorDesc(ref sStatus);
                }
                catch (Exception ex)
                {
                    AccessBLL.Default.Log.WriteToFile(ex);
                    stDesc = "";
                }
            }
        }

        private sealed class PrintNoteArgs
        {
            public string stFileName;
            public string stAsmachta;
            public string stHeader1;
            public string stHeader2;
            public string stHeader3;
        }

        /// <summary>
        /// Carries the arguments, the page-type flag and the result between PrintNote and its
        /// worker thread.
        /// </summary>
        private sealed class PrintNoteWorker
        {
            public PrintNoteArgs Args;
            public bool bAns;
            public bool bPageType;

            public void Run()
            {
                try
                {
                    MTS.CC cc = new MTS.CCClass();
                    // Every print argument is passed by ref from the shared args object. An
                    // exception is logged and reports false.
                    bAns = ((MTS._CC)cc).PrintNote(ref Args.stFileName, ref bPageType, ref Args.stAsmachta, ref Args.stHeader1, ref Args.stHeader2, ref Args.stHeader3);
                }
                catch (Exception ex)
                {
                    AccessBLL.Default.Log.WriteToFile(ex);
                    bAns = false;
                }
            }
        }

        /// <summary>
        /// The numeric values match the one-character codes at reply positions 33 and 34, read by
        /// the IdCardCompanyAns and CvvCardCompanyAns setters.
        /// </summary>
        public enum AnswerRec
        {
            NotEnter = 0,
            EnterAndValid = 1,
            NotValid = 2,
            NotChecked = 3
        }

        /// <summary>
        /// Values for the issuer code at reply position 23.
        /// </summary>
        public enum IssueRec
        {
            PL = 0,
            MasterCard = 1,
            Visa = 2,
            Mastro = 3
        }

        /// <summary>
        /// Values for the card-company codes at reply positions 24 and 59; there is no member for
        /// 0.
        /// </summary>
        public enum PaidRec
        {
            IsraCard = 1,
            VisaCal = 2,
            Diners = 3,
            AmericanExpress = 4,
            JCB = 5,
            LeumiCard = 6
        }
    }
}
