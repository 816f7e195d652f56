using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Shops.PL;
using Xunit;
using Msg = ApplicationMessages.ApplicationMessages;

namespace Shops.Tests
{
    /// <summary>
    /// The payments of a customer who pays at the till (customer 900), from the program's start.
    /// </summary>
    [Collection("db")]
    public class PaymentsTests
    {
        private const string Card = "4580000000000000";

        private static DataTable Query(string stSql)
        {
            return Db.Connect().GetDataSet(0, stSql, "data").Tables[0];
        }

        private static int LastTeuda()
        {
            return Convert.ToInt32(Query("SELECT COALESCE(MAX(teuda), 0) FROM ept76 WHERE conc = '1' AND moked = '000001'").Rows[0][0]);
        }

        private static DataTable Payments(int iTeuda)
        {
            return Query("SELECT kod_takbul, schum, mis_ishur, mis_card, bank, mis_check FROM ept761 WHERE conc = '1' AND moked = '000001' AND teuda = " + iTeuda + " ORDER BY shura");
        }

        /// <summary>A sale to customer 900 finished with F6, which opens the payment form.</summary>
        private static List<string> Sale(string stAmount, Action<Form> cashier, Keys key = Keys.F6)
        {
            return Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "900");
                Till.Enter(cash.txtProduct, "1001");
                Till.Enter(cash.txtKamut, stAmount);
                Till.Key(cash.txtProduct, key);
            }, cashier);
        }

        /// <summary>Clicks a button from the message loop, so that the dialog it opens can be answered.</summary>
        private static void Click(Button btn)
        {
            btn.BeginInvoke(new Action(btn.PerformClick));
        }

        /// <summary>The card typed in the manual group of the card form, then charged.</summary>
        private static void PayByCard(CreditPayment cp, string stCard, string stPayment)
        {
            if (stPayment != null)
                cp.txtPayment.Text = stPayment;
            cp.txtCreditCard.Text = stCard;
            cp.txtDateTokef.Text = "1230";
            cp.txtLast4Digits.Text = stCard.Substring(stCard.Length - 4);
            Click(cp.btnManual);
        }

        [Fact]
        public void CashIsPaidAndTheChangeIsShown()
        {
            int iTeuda = LastTeuda();
            double dCash = Db.Z("Cash");
            string stOdef = null;
            bool bPaid = false;
            string stPdf = ReportingTests.PrintedPdf(() => Sale("1", f =>
            {
                if (f is Payment p && !bPaid)
                {
                    bPaid = true;
                    Click(p.btnCash);
                }
                else if (f is CashPayment cp)
                {
                    cp.txtPayment.Text = "20";
                    cp.btnOk.PerformClick();
                }
                else if (f is Odef o)
                {
                    stOdef = o.txtOdef.Text;
                    o.btnOk.PerformClick();
                }
            }, Keys.F5));

            Assert.Equal("11.50", stOdef);
            Assert.Equal(iTeuda + 1, LastTeuda());
            Assert.Equal(11.5m, Query("SELECT odef FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda = " + (iTeuda + 1)).Rows[0][0]);
            DataTable dt = Payments(iTeuda + 1);
            Assert.Equal("01", dt.Rows[0]["kod_takbul"]);
            Assert.Equal(8.5m, dt.Rows[0]["schum"]);
            Assert.Equal(dCash + 8.5, Db.Z("Cash"), 2);
            Assert.NotNull(stPdf);
        }

        [Fact]
        public void ACardIsApprovedAndSeveralPaymentsKeepTheBalance()
        {
            int iTeuda = LastTeuda();
            double dVisa = Db.Z("SumVisaCal");
            string stBalance = null;
            int iPayment = 0;
            Sale("2", f =>
            {
                if (f is Payment p && iPayment == 0)
                {
                    iPayment = 1;
                    Click(p.btnCash);
                }
                else if (f is CashPayment cp)
                {
                    cp.txtPayment.Text = "10";
                    cp.btnOk.PerformClick();
                }
                else if (f is Payment p2 && iPayment == 1 && p2.txtAccountancy.Text != "17.00")
                {
                    iPayment = 2;
                    stBalance = p2.txtAccountancy.Text;
                    Click(p2.btnCredit);
                }
                else if (f is CreditPayment card && iPayment == 2)
                {
                    iPayment = 3;
                    PayByCard(card, Card, null);
                }
                else if (f is Odef o)
                    o.btnOk.PerformClick();
            });

            Assert.Equal("7", stBalance);
            DataTable dt = Payments(iTeuda + 1);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(10m, dt.Rows[0]["schum"]);
            Assert.Equal(7m, dt.Rows[1]["schum"]);
            Assert.Equal("12", dt.Rows[1]["kod_takbul"]);
            Assert.NotEqual("", dt.Rows[1]["mis_ishur"].ToString().Trim());
            Assert.Equal(dVisa + 7, Db.Z("SumVisaCal"), 2);
        }
    }
}
