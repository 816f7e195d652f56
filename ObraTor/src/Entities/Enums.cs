/*
 * Defines three enums with explicit numeric codes; PaidRec starts at 1, so default(PaidRec), which
 * is 0, matches none of its members.
 */
namespace ObraTor.Entities
{
    public enum AnswerRec
    {
        NotEnter = 0,
        EnterAndValid = 1,
        NotValid = 2,
        NotChecked = 3
    }

    public enum IssueRec
    {
        PL = 0,
        MasterCard = 1,
        Visa = 2,
        Mastro = 3
    }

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
