/*
 * Defines option enums whose members carry explicit, non-consecutive numeric codes; only
 * BroadcastTypes relies on implicit numbering.
 */
namespace ObraTor
{
    public enum RetOp
    {
        ReturnBoolAndShowProcessAndResult = 0,
        ReturnStatusCode = 1,
        ReturnDosCompleteStructure = 2,
        ReturnWinCompleteStructure = 3,
    }

    public enum CreditType
    {
        RegularCredit = 1,
        CreditFixPayment = 6,
        RegularPayment = 8,
    }

    public enum J_Option
    {
        DoRegularBusinessTransaction = 0,
        CheckOnly = 2,
        CheckAndCatchObligoIfGood = 5,
    }

    public enum TransCurrency
    {
        Shekel = 1,
        Dollar = 2,
        TashlumimTazmudDollar = 4,
        TashlumimTazmudMadad = 8,
    }

    public enum BroadcastTypes
    {
        /// <summary>
        /// WebService is 0 and Dll is 1 by implicit numbering, so inserting a member before them
        /// shifts their values.
        /// </summary>
        WebService,
        Dll
    }
}
