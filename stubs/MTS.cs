// Stand-in for the card-clearing COM library MTS (CC, _CC, CCClass), a billing host that is not on
// these machines. It answers CC_Transaction in the fixed-width layout that ObraTor's ResultRec and
// Shops' TelneraRec cut: a card number that passes the Luhn check and whose expiry has not passed is
// approved ("000"), anything else is declined. A check-only request (J 2) gets the same verdict with
// no charge. Only the members that the code calls are here.
using System;
using System.Text;

namespace MTS
{
    public interface _CC
    {
        object CC_Transaction(ref string TerminalNum, ref string MTS_Server, ref short RetOp, ref string CardNum, ref string CardExpiry, ref double TransSum, ref double TransPoints, ref string Last4Digits, ref string CVV2, ref string ID, ref string TransCurrency, ref string CreditType, ref string ApprovalCode, ref double FirstPayment, ref double FixedPayment, ref short NumOfFixedPayments, ref string TransRef, ref string NoteFileName, ref string WindowsPosition, ref short J_Prm, ref string Z_Prm, ref string Email, ref string SenderDisplayName, ref bool DB_TraceTrans, ref string TransID);
        bool PrintNote(ref string FileName, ref bool PageType, ref string Asmachta, ref string H1, ref string H2, ref string H3);
        string ErrorDesc(ref short Status);
    }

    public interface CC : _CC
    {
    }

    public class CCClass : CC
    {
        public const string Approved = "000";
        public const string CallCompany = "003";
        public const string BadCard = "033";
        public const string Expired = "036";

        /// <summary>
        /// For tests only: the status of the next answer ("003" asks for a manual approval code), or
        /// "" for no answer at all. It is used once and then cleared.
        /// </summary>
        public static string NextStatus;

        private static int m_LastApproval;

        public object CC_Transaction(ref string TerminalNum, ref string MTS_Server, ref short RetOp, ref string CardNum, ref string CardExpiry, ref double TransSum, ref double TransPoints, ref string Last4Digits, ref string CVV2, ref string ID, ref string TransCurrency, ref string CreditType, ref string ApprovalCode, ref double FirstPayment, ref double FixedPayment, ref short NumOfFixedPayments, ref string TransRef, ref string NoteFileName, ref string WindowsPosition, ref short J_Prm, ref string Z_Prm, ref string Email, ref string SenderDisplayName, ref bool DB_TraceTrans, ref string TransID)
        {
            string stNext = NextStatus;
            NextStatus = null;
            if (stNext == "")
                throw new TimeoutException("no answer from the clearing service");

            // A swiped card comes as its track: the number, '=', then the expiry as YYMM.
            string stCard = (CardNum ?? "").Trim();
            string stExpiry = (CardExpiry ?? "").Trim();
            int iSep = stCard.IndexOf('=');
            if (iSep >= 0)
            {
                string stTrack = stCard.Substring(iSep + 1);
                stCard = stCard.Substring(0, iSep).TrimStart(';', '%', 'B');
                if (stTrack.Length >= 4)
                    stExpiry = stTrack.Substring(2, 2) + stTrack.Substring(0, 2);
            }

            string stStatus;
            if (stNext != null)
                stStatus = stNext;
            else if (!LuhnValid(stCard))
                stStatus = BadCard;
            else if (!NotExpired(stExpiry))
                stStatus = Expired;
            else
                stStatus = Approved;

            bool bApproved = stStatus == Approved;
            string stApproval = "";
            if (bApproved && J_Prm != 2)
            {
                stApproval = (ApprovalCode ?? "").Trim();
                if (stApproval == "")
                    stApproval = (++m_LastApproval + DateTime.Now.Second * 10000).ToString();
            }

            int iCompany = CardCompany(stCard);
            StringBuilder sb = new StringBuilder();
            sb.Append(stStatus.PadLeft(3, '0'));                  // 0-2 status
            sb.Append(' ');                                       // 3
            sb.Append(Fit(stCard, 19));                           // 4-22 card number
            sb.Append(Issuer(stCard));                            // 23 issuer
            sb.Append(iCompany);                                  // 24 acquirer
            sb.Append("000");                                     // 25-27 service code
            sb.Append(J_Prm % 10);                                // 28 J
            sb.Append(Fit(stExpiry, 4));                          // 29-32 expiry MMYY
            sb.Append(String.IsNullOrEmpty(ID) ? '0' : '1');      // 33 ID answer
            sb.Append(String.IsNullOrEmpty(CVV2) ? '0' : '1');    // 34 CVV answer
            sb.Append(Agorot(J_Prm == 2 ? 0 : TransSum));         // 35-42 sum
            sb.Append(new string('0', 16));                       // 43-58
            sb.Append(iCompany);                                  // 59 card company
            sb.Append("01");                                      // 60-61 transaction type
            sb.Append(Fit(CreditType, 1));                        // 62 credit type
            sb.Append('0');                                       // 63
            sb.Append(Fit(TransCurrency, 1));                     // 64 currency
            sb.Append("00000");                                   // 65-69
            sb.Append(stApproval.PadLeft(7, '0'));                // 70-76 approval number
            sb.Append(Agorot(J_Prm == 2 ? 0 : (FirstPayment > 0 ? FirstPayment : TransSum)));   // 77-84 first payment
            sb.Append(Agorot(FixedPayment));                      // 85-92
            sb.Append(NumOfFixedPayments.ToString("00"));         // 93-94
            sb.Append("00");                                      // 95-96
            sb.Append((TerminalNum ?? "").Trim().PadLeft(3, '0').Substring(0, 3)); // 97-99
            sb.Append("000");                                     // 100-102
            sb.Append(Fit(CompanyName(iCompany), 15));            // 103-117 card name
            sb.Append('0');                                       // 118
            sb.Append(DateTime.Now.ToString("ddMMyyyyHHmmss"));   // 119- user details
            return sb.ToString();
        }

        public bool PrintNote(ref string FileName, ref bool PageType, ref string Asmachta, ref string H1, ref string H2, ref string H3)
        {
            return true;
        }

        public string ErrorDesc(ref short Status)
        {
            switch (Status)
            {
                case 0: return "עסקה מאושרת";
                case 3: return "התקשר לחברת האשראי";
                case 33: return "כרטיס לא תקין";
                case 36: return "כרטיס פג תוקף";
                default: return "שגיאה " + Status;
            }
        }

        private static bool LuhnValid(string stCard)
        {
            if (stCard.Length < 8)
                return false;
            int iSum = 0;
            for (int i = 0; i < stCard.Length; i++)
            {
                char c = stCard[stCard.Length - 1 - i];
                if (c < '0' || c > '9')
                    return false;
                int d = c - '0';
                if (i % 2 == 1)
                    d = d * 2 > 9 ? d * 2 - 9 : d * 2;
                iSum += d;
            }
            return iSum % 10 == 0;
        }

        private static bool NotExpired(string stMMYY)
        {
            int iMonth, iYear;
            if (stMMYY.Length != 4 || !int.TryParse(stMMYY.Substring(0, 2), out iMonth) || !int.TryParse(stMMYY.Substring(2, 2), out iYear)
                || iMonth < 1 || iMonth > 12)
                return false;
            // A card's two-digit year is of this century.
            return new DateTime(2000 + iYear, iMonth, 1).AddMonths(1) > DateTime.Today;
        }

        private static char Issuer(string stCard)
        {
            if (stCard.StartsWith("4")) return '2';
            if (stCard.StartsWith("5")) return '1';
            if (stCard.StartsWith("6")) return '3';
            return '0';
        }

        private static int CardCompany(string stCard)
        {
            if (stCard.StartsWith("37") || stCard.StartsWith("34")) return 4;
            if (stCard.StartsWith("36") || stCard.StartsWith("30")) return 3;
            if (stCard.StartsWith("35")) return 5;
            if (stCard.StartsWith("4")) return 2;
            if (stCard.StartsWith("5")) return 6;
            return 1;
        }

        private static string CompanyName(int iCompany)
        {
            string[] names = { "", "ISRACARD", "VISA CAL", "DINERS", "AMEX", "JCB", "LEUMI CARD" };
            return names[iCompany];
        }

        private static string Agorot(double dSum)
        {
            return ((long)Math.Round(Math.Abs(dSum) * 100)).ToString("00000000");
        }

        private static string Fit(string st, int iLen)
        {
            st = st ?? "";
            return st.Length > iLen ? st.Substring(0, iLen) : st.PadRight(iLen);
        }
    }
}
