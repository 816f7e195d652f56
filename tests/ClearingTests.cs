/*
 * Sends single card transactions through Broadcast and checks how each answer is parsed into a
 * ResultRec: an approved card, a card that differs only in its last digit, an expired card, and
 * two answers forced through MTS.CCClass.NextStatus. Each test builds its own Broadcast in Send.
 * Only the static NextStatus is shared between tests, and these tests stay apart from the others
 * in the clearing collection.
 */
using System;
using ObraTor;
using ObraTor.Entities;
using Xunit;

namespace Shops.Tests
{
    [Collection("clearing")]
    public class ClearingTests
    {
        private static ResultRec Send(string stCard, string stExpiry, double dSum)
        {
            Broadcast tran = new Broadcast("0882016", 119, "localhost", RetOp.ReturnWinCompleteStructure);
            // Fails early if these constructor arguments select a broadcast type other than Dll.
            Assert.Equal(BroadcastTypes.Dll, tran.BroadcastType);
            SendingRec snd = new SendingRec();
            snd.CardNumber = stCard;
            snd.CardExpiry = stExpiry;
            snd.TransSum = dSum;
            // Every test asks for a regular business transaction. Only the card, its expiry and
            // the sum change between tests.
            snd.J_Prm = (short)J_Option.DoRegularBusinessTransaction;
            return tran.Do.DoTransactionRequest(snd);
        }

        private static string NextYear
        {
            // Month, then two-digit year, one year ahead, so the expiry stays valid on whatever
            // day the tests run.
            get { return DateTime.Today.AddYears(1).ToString("MMyy"); }
        }

        [Fact]
        public void AnApprovedCardIsParsedIntoTheResult()
        {
            ResultRec rr = Send("4580000000000000", NextYear, 12.5);

            Assert.True(rr.Result);
            Assert.Equal("000", rr.Status);
            Assert.NotEqual(0, int.Parse(rr.MisparIshur));
            Assert.Equal("ויזה כ.א.ל", rr.CardCompany);
            // The sum of 12.5 comes back in hundredths, padded to eight digits: 12.5 × 100 = 1250,
            // giving 00001250.
            Assert.Equal("00001250", rr.SchumRishonLeTashlum);
        }

        [Fact]
        public void ACardThatFailsTheCheckIsDeclined()
        {
            ResultRec rr = Send("4580000000000008", NextYear, 12.5);

            Assert.False(rr.Result);
            Assert.Equal("033", rr.Status);
            Assert.Equal(0, int.Parse(rr.MisparIshur));
        }

        [Fact]
        public void AnExpiredCardIsDeclined()
        {
            // Last month's expiry, in the same MMyy form, has passed and gives status 036.
            ResultRec rr = Send("4580000000000000", DateTime.Today.AddMonths(-1).ToString("MMyy"), 12.5);

            Assert.False(rr.Result);
            Assert.Equal("036", rr.Status);
        }

        [Fact]
        public void AManualApprovalAnswerKeepsItsStatus()
        {
            // The answer to the next request is forced to 003. The transaction is not approved,
            // yet its status is passed through unchanged.
            MTS.CCClass.NextStatus = "003";
            ResultRec rr = Send("4580000000000000", NextYear, 12.5);

            Assert.False(rr.Result);
            Assert.Equal("003", rr.Status);
        }

        [Fact]
        public void NoAnswerIsACommunicationError()
        {
            // An empty answer is reported as status 200.
            MTS.CCClass.NextStatus = "";
            ResultRec rr = Send("4580000000000000", NextYear, 12.5);

            Assert.False(rr.Result);
            Assert.Equal("200", rr.Status);
        }
    }
}
