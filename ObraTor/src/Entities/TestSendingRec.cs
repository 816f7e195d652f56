/*
 * Holds the values both transports use in place of the request's own for a check-only transaction:
 * a zero sum and zero payments, regular credit and the check-only J option. The fields are static
 * and writable, so all transport instances read the same values.
 */
using System;

namespace ObraTor.Entities {
    public static class TestSendingRec {
        
        public static short RetOp = Convert.ToInt16(ObraTor.RetOp.ReturnWinCompleteStructure);

        public static string CreditType = Convert.ToInt16(ObraTor.CreditType.RegularCredit).ToString();
        public static double TransSum = 0;
        public static double FirstPayment = 0;
        public static double FixedPayment = 0;
        public static short NumOfFixedPayments = 0;
        public static short J_Prm = Convert.ToInt16(J_Option.CheckOnly);
        public static string ApprovalCode = "";
    }

}
