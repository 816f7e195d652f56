/*
 * Drives whole sales to customer 900 through the payment forms, then checks the payment rows in
 * ept761, the documents in ept76, the Z-report totals and, where a receipt is printed, the PDF.
 * Sale types the sale and presses F6 or another key. The cashier callback then answers each form
 * as it opens, using step counters or flags so that a form that comes back is handled differently.
 * Card answers are forced through MTS.CCClass.NextStatus.
 */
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
        /// <summary>
        /// An approved card number, the same one the clearing tests approve.
        /// </summary>
        private const string Card = "4580000000000000";

        private static DataTable Payments(int iTeuda)
        {
            // Ordered by shura, so Rows[0] is the first payment line.
            return Db.Query("SELECT kod_takbul, schum, mis_ishur, mis_card, bank, mis_check FROM ept761 WHERE conc = '1' AND moked = '000001' AND teuda = " + iTeuda + " ORDER BY shura");
        }

        /// <summary>A sale to customer 900 finished with F6, which opens the payment form.</summary>
        private static List<string> Sale(string stAmount, Action<Form> cashier, Keys key = Keys.F6, params Keys[] after)
        {
            // The keys in after follow the first key in order, each sent to the product field.
            return Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "900");
                Till.Enter(cash.txtProduct, "1001");
                Till.Enter(cash.txtKamut, stAmount);
                Till.Key(cash.txtProduct, key);
                foreach (Keys k in after)
                    Till.Key(cash.txtProduct, k);
            }, cashier);
        }

        /// <summary>Clicks a button from the message loop, so that the dialog it opens can be answered.</summary>
        private static void Click(Button btn)
        {
            // Posting the click lets the callback return first. Clicking directly would leave the
            // callback waiting inside the modal dialog the button opens.
            btn.BeginInvoke(new Action(btn.PerformClick));
        }

        /// <summary>The card typed in the manual group of the card form, then charged.</summary>
        private static void PayByCard(CreditPayment cp, string stCard, string stPayment)
        {
            // With null the amount field is left as the form filled it, so the card pays the whole
            // balance shown.
            if (stPayment != null)
                cp.txtPayment.Text = stPayment;
            cp.txtCreditCard.Text = stCard;
            // A fixed expiry in MMyy form: month 12 of year 30. The last four digits are taken
            // from the card itself, so they match the number typed.
            cp.txtDateTokef.Text = "1230";
            cp.txtLast4Digits.Text = stCard.Substring(stCard.Length - 4);
            Click(cp.btnManual);
        }

        [Fact]
        public void CashIsPaidAndTheChangeIsShown()
        {
            int iTeuda = Db.LastTeuda();
            double dCash = Db.Z("Cash");
            string stOdef = null;
            bool bPaid = false;
            // This test finishes the sale with F5 instead of F6.
            string stPdf = ReportingTests.PrintedPdf(() => Sale("1", f =>
            {
                // bPaid makes the cash button be pressed only at the first Payment form.
                if (f is Payment p && !bPaid)
                {
                    bPaid = true;
                    Click(p.btnCash);
                }
                else if (f is CashPayment cp)
                {
                    // Paying 20 for a sale of 8.50 leaves 11.50 in change, which Odef shows.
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
            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            // The change is stored on the document. The cash payment row holds only the 8.50 of
            // the sale, and the Z cash total rises by that amount.
            Assert.Equal(11.5m, Db.Query("SELECT odef FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda = " + (iTeuda + 1)).Rows[0][0]);
            DataTable dt = Payments(Db.LastTeuda());
            Assert.Equal("01", dt.Rows[0]["kod_takbul"]);
            Assert.Equal(8.5m, dt.Rows[0]["schum"]);
            Assert.Equal(dCash + 8.5, Db.Z("Cash"), 2);
            Assert.NotNull(stPdf);
        }

        [Fact]
        public void ACardIsApprovedAndSeveralPaymentsKeepTheBalance()
        {
            int iTeuda = Db.LastTeuda();
            double dVisa = Db.Z("SumVisaCal");
            string stBalance = null;
            int iPayment = 0;
            Sale("2", f =>
            {
                // Steps: at 0, pay 10 of the 17.00 in cash. At 1, when Payment comes back with
                // another balance, read it and choose the card. At 2, charge the card for the
                // rest.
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

            // 17 less the 10 paid in cash leaves 7, shown without decimals.
            Assert.Equal("7", stBalance);
            DataTable dt = Payments(Db.LastTeuda());
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(10m, dt.Rows[0]["schum"]);
            Assert.Equal(7m, dt.Rows[1]["schum"]);
            // Code 12 marks the card payment, which must carry a non-blank approval number. The
            // card company's Z total rises by the 7 charged.
            Assert.Equal("12", dt.Rows[1]["kod_takbul"]);
            Assert.NotEqual("", dt.Rows[1]["mis_ishur"].ToString().Trim());
            Assert.Equal(dVisa + 7, Db.Z("SumVisaCal"), 2);
        }
    
        /// <summary>
        /// The cashier of the card tests: the card button once, the card, and then the answers.
        /// </summary>
        private static Action<Form> ByCard(string stCard, Action<Form> then)
        {
            // iStep is captured by the returned delegate, so it lasts across all the forms of one
            // sale. The card button and the card are each handled once, and every other form goes
            // to then.
            int iStep = 0;
            return f =>
            {
                if (f is Payment p && iStep == 0)
                {
                    iStep = 1;
                    Click(p.btnCredit);
                }
                else if (f is CreditPayment cp && iStep == 1)
                {
                    iStep = 2;
                    PayByCard(cp, stCard, null);
                }
                else
                    then(f);
            };
        }

        [Fact]
        public void ADeclinedCardShowsTheServicesMessage()
        {
            int iTeuda = Db.LastTeuda();
            // This card is declined, and the message shown starts with status 033. No document is
            // saved, so the last number stays the same.
            List<string> lst = Sale("1", ByCard("4580000000000001", f =>
            {
                // The card form is cancelled only when Till.Message gives null for it. The Payment
                // form is then cancelled as well.
                if (f is CreditPayment cp && Till.Message(f) == null)
                    Click(cp.btnCancel);
                else if (f is Payment p)
                    Click(p.btnCancel);
            }));

            Assert.Contains(lst, st => st.StartsWith("033==> "));
            Assert.Equal(iTeuda, Db.LastTeuda());
        }

        [Fact]
        public void TheApprovalCodeIsTypedWhenTheServiceAsksForIt()
        {
            int iTeuda = Db.LastTeuda();
            bool bAsked = false;
            // Status 003 asks for manual approval, so CreditManualPayment opens and takes the
            // code.
            MTS.CCClass.NextStatus = "003";
            Sale("1", ByCard(Card, f =>
            {
                if (f is CreditManualPayment m)
                {
                    bAsked = true;
                    m.txtApprovalCode.Text = "77777";
                    m.btnOk.PerformClick();
                }
            }));

            Assert.True(bAsked);
            // Leading zeros are stripped before comparing, so a zero-padded stored code still
            // matches.
            Assert.Equal("77777", Payments(Db.LastTeuda()).Rows[0]["mis_ishur"].ToString().Trim().TrimStart('0'));
        }

        [Fact]
        public void NoAnswerFromTheServiceOpensTheCommunicationError()
        {
            int iTeuda = Db.LastTeuda();
            bool bShown = false;
            // An empty answer is status 200, which opens the communication error form. Cancelling
            // everything leaves no new document.
            MTS.CCClass.NextStatus = "";
            Sale("1", ByCard(Card, f =>
            {
                if (f is CreditComminactionError err)
                {
                    bShown = true;
                    err.btnCancel.PerformClick();
                }
                else if (f is CreditPayment cp)
                    Click(cp.btnCancel);
                else if (f is Payment p)
                    Click(p.btnCancel);
            }));

            Assert.True(bShown);
            Assert.Equal(iTeuda, Db.LastTeuda());
        }

        [Fact]
        public void AScannedChequeIsSplitAndItsBankChecked()
        {
            int iTeuda = Db.LastTeuda();
            int iStep = 0;
            List<string> lst = Sale("1", f =>
            {
                if (f is Payment p && iStep == 0)
                {
                    iStep = 1;
                    Click(p.btnCheque);
                }
                else if (f is ChequePayment cp && iStep == 1)
                {
                    iStep = 2;
                    // Posted so that the typing runs inside ChequePayment's message loop, after
                    // the form is shown.
                    cp.BeginInvoke(new Action(() =>
                    {
                        // A cheque of 200 on a sale of 8.50 is refused with IlegalSchumForCheque.
                        // A cheque of 8.50 with bank 99 is refused with InvalidBank. The same line
                        // with bank 12 is then accepted.
                        cp.txtPayment.Text = "200";
                        // The scanned line is split at its slashes. The first part is stored as
                        // the cheque number and the second as the bank, as the assertions below
                        // check.
                        cp.txtChequeNum.Text = "123456/12/345/678901";
                        Till.Key(cp.txtChequeNum, Keys.Return);
                        cp.txtPayment.Text = "8.50";
                        cp.txtChequeNum.Text = "123456/99/345/678901";
                        Till.Key(cp.txtChequeNum, Keys.Return);
                        cp.txtChequeNum.Text = "123456/12/345/678901";
                        Till.Key(cp.txtChequeNum, Keys.Return);
                    }));
                }
            });

            Assert.Contains(Msg.Default.Sales.IlegalSchumForCheque, lst);
            Assert.Contains(Msg.Default.Sales.InvalidBank, lst);
            DataTable dt = Payments(Db.LastTeuda());
            Assert.Equal("02", dt.Rows[0]["kod_takbul"]);
            Assert.Equal("12", dt.Rows[0]["bank"]);
            Assert.Equal("123456", dt.Rows[0]["mis_check"]);
        }

        [Fact]
        public void AVoucherPaysTheSale()
        {
            int iTeuda = Db.LastTeuda();
            double dVoucher = Db.Z("Voucher");
            bool bPaid = false;
            Sale("1", f =>
            {
                if (f is Payment p && !bPaid)
                {
                    bPaid = true;
                    Click(p.btnVoucher);
                }
                else if (f is VoucherPayment vp)
                {
                    // The voucher pays the whole 8.50 and is recorded with code 03, raising the Z
                    // voucher total by the same amount.
                    vp.txtPayment.Text = "8.50";
                    vp.txtVocherNumber.Text = "V100";
                    vp.btnOkCheck.PerformClick();
                }
            });

            Assert.Equal("03", Payments(Db.LastTeuda()).Rows[0]["kod_takbul"]);
            Assert.Equal(dVoucher + 8.5, Db.Z("Voucher"), 2);
        }

        [Fact]
        public void AReturnGetsACreditVoucherPrinted()
        {
            int iTeuda = Db.LastTeuda();
            bool bPaid = false;
            // A quantity of -1 makes a return of -8.50. The voucher button then gives a credit
            // voucher with code 04 and a negative sum, and prints it.
            string stPdf = ReportingTests.PrintedPdf(() => Sale("-1", f =>
            {
                if (f is Payment p && !bPaid)
                {
                    bPaid = true;
                    Click(p.btnVoucher);
                }
            }));

            Assert.Equal("04", Payments(Db.LastTeuda()).Rows[0]["kod_takbul"]);
            Assert.Equal(-8.5m, Payments(Db.LastTeuda()).Rows[0]["schum"]);
            Assert.NotNull(stPdf);
        }

        [Fact]
        public void F7AfterACardRefundsItAndSavesTheCancellingDocument()
        {
            int iTeuda = Db.LastTeuda();
            int iStep = 0;
            // F7 is pressed after F6. Every form that no step handles, including the cancel
            // question, is answered Yes.
            List<string> lst = Sale("2", f =>
            {
                if (f is Payment p && iStep == 0)
                {
                    iStep = 1;
                    Click(p.btnCredit);
                }
                else if (f is CreditPayment cp && iStep == 1)
                {
                    iStep = 2;
                    // The card pays 7 of the 17.00, leaving 10. At that point the Payment form is
                    // cancelled.
                    PayByCard(cp, Card, "7");
                }
                else if (f is Payment p2 && iStep == 2 && p2.txtAccountancy.Text == "10")
                {
                    iStep = 3;
                    Click(p2.btnCancel);
                }
                else
                    Till.Press(f, "Yes");
            }, Keys.F6, Keys.F7);

            Assert.Contains(Msg.Default.Sales.CancelSaleQuestion, lst);
            DataTable dt = Db.Query("SELECT teuda, schum_knia FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda > " + iTeuda + " ORDER BY teuda");
            // Two documents result: the sale of 17 and its cancelling document of -17.
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(17m, dt.Rows[0]["schum_knia"]);
            Assert.Equal(-17m, dt.Rows[1]["schum_knia"]);
            // The cancelling document is the second one after iTeuda, hence iTeuda + 2. Its
            // payment row refunds the 7 charged to the card.
            DataTable dtPay = Payments(iTeuda + 2);
            Assert.Equal(-7m, dtPay.Rows[0]["schum"]);
        }

        [Fact]
        public void CtrlBCancelsTheLastSaleAndRefundsItsCard()
        {
            int iStep = 0;
            // The sale is paid in full by card, so no further form needs an answer.
            Sale("1", ByCard(Card, f => { }));
            int iTeuda = Db.LastTeuda();
            // The machine keeps the last cancelled number apart from the database, which may be
            // newer than it: none is cancelled yet.
            Shops.DAL.AccessDAL.Default.Payment.UpdateBitulTeuda(0);

            List<string> lst = Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.B), f =>
            {
                // The card is typed once on the cancel form and confirmed.
                if (f is BitulCredit b && iStep == 0)
                {
                    iStep = 1;
                    b.txtCreditCard.Text = Card;
                    b.btnOk.PerformClick();
                }
            });

            Assert.Contains("עסקה בוטלה בהצלחה", lst);
            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            // Cancelling adds a new document whose payment refunds the 8.50 charged.
            Assert.Equal(-8.5m, Payments(Db.LastTeuda()).Rows[0]["schum"]);
        }

        [Fact]
        public void CtrlBCancelsAReturnPaidWithACreditVoucher()
        {
            bool bPaid = false;
            Sale("-1", f =>
            {
                if (f is Payment p && !bPaid)
                {
                    bPaid = true;
                    Click(p.btnVoucher);
                }
            });
            int iTeuda = Db.LastTeuda();
            Shops.DAL.AccessDAL.Default.Payment.UpdateBitulTeuda(0);

            // The callback answers no form here.
            List<string> lst = Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.B), f => { });

            Assert.Contains("עסקה בוטלה בהצלחה", lst);
            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            Assert.Equal("04", Payments(Db.LastTeuda()).Rows[0]["kod_takbul"]);
            // The credit voucher of -8.50 is reversed with the same code 04 and a positive sum.
            Assert.Equal(8.5m, Payments(Db.LastTeuda()).Rows[0]["schum"]);
        }

        [Fact]
        public void ThePaymentWaysRegistrationStaysBehindItsPassword()
        {
            List<string> lst = Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.P), f =>
            {
                if (f is PaymentPwd pwd)
                {
                    // The first time, the form is filled with credentials that must be refused.
                    // When it shows again with the name still filled in, it is cancelled.
                    if (pwd.txtUserName.Text == "")
                    {
                        pwd.txtUserName.Text = "manager";
                        pwd.txtPassword.Text = "1234";
                        pwd.btnOk.PerformClick();
                    }
                    else
                        pwd.btnCancel.PerformClick();
                }
            });

            Assert.Contains(Msg.Default.Login.InvalidLogin, lst);
        }
    
        [Fact]
        public void SplitPurchaseAndDiscountsStayBehindTheirPasswordAndACancelTurnsThemOff()
        {
            List<string> lstCaptions = new List<string>();
            // The finally block writes false back to the configuration however the test ends, so
            // later tests start with both gates closed.
            try
            {
                List<string> lst = Till.OnSalesScreen(cash => { }, f =>
                {
                    if (f is PaymentPwd pwd)
                    {
                        // Each caption is answered once with refused credentials and cancelled
                        // when it appears again.
                        if (!lstCaptions.Contains(pwd.Text))
                        {
                            lstCaptions.Add(pwd.Text);
                            pwd.txtUserName.Text = "manager";
                            pwd.txtPassword.Text = "1234";
                            pwd.btnOk.PerformClick();
                        }
                        else
                            pwd.btnCancel.PerformClick();
                    }
                }, () =>
                {
                    // This third callback turns both gates on. The captions asserted below show
                    // that the split-purchase password is asked for before the offers one.
                    Shops.BLL.AccessBLL.Default.CanSplitPurchase = true;
                    Shops.BLL.AccessBLL.Default.DiscountEnable = true;
                });

                Assert.Contains(Msg.Default.Login.InvalidLogin, lst);
                Assert.Equal(new[] { "סיסמת גישה לרישום פיצול קניה", "סיסמת גישה למבצעים" }, lstCaptions.ToArray());
                System.Configuration.KeyValueConfigurationCollection settings = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings;
                // A cancelled password turns the setting off both in the configuration file and in
                // AccessBLL.
                Assert.Equal("false", settings["CanSplitPurchase"].Value);
                Assert.Equal("false", settings["DiscountEnable"].Value);
                Assert.False(Shops.BLL.AccessBLL.Default.CanSplitPurchase);
                Assert.False(Shops.BLL.AccessBLL.Default.DiscountEnable);
            }
            finally
            {
                Shops.DAL.AccessDAL.Default.Screen.UpdateConfigFile("CanSplitPurchase", "false");
                Shops.DAL.AccessDAL.Default.Screen.UpdateConfigFile("DiscountEnable", "false");
            }
        }
    
        [Fact]
        public void BehindItsGateASplitPurchaseIsChargedToTheCustomersItIsSplitBetween()
        {
            int iTeuda = Db.LastTeuda();
            bool bSplit = false;
            Till.OnSalesScreen(cash =>
            {
                // Past the gate, as a station registered for split purchases would be.
                Shops.BLL.AccessBLL.Default.CanSplitPurchase = true;
                Till.Enter(cash.txtCustomerToCharge, "100");
                // With the split box checked, F6 opens PitzulKnia.
                cash.chkBoxPitzulKnia.Checked = true;
                Till.Enter(cash.txtProduct, "1001");
                Till.Enter(cash.txtKamut, "2");
                Till.Key(cash.txtProduct, Keys.F6);
            }, f =>
            {
                if (f is PitzulKnia pk && !bSplit)
                {
                    bSplit = true;
                    pk.BeginInvoke(new Action(() =>
                    {
                        // The 17.00 is split as 10 to customer 10 and 7 to customer 100, each line
                        // entered with Return.
                        pk.txtCustomerToCharge.Text = "10";
                        pk.txtKamut.Text = "10";
                        Till.Key(pk.txtKamut, Keys.Return);
                        pk.txtCustomerToCharge.Text = "100";
                        pk.txtKamut.Text = "7";
                        Till.Key(pk.txtKamut, Keys.Return);
                        pk.btnCheck.PerformClick();
                    }));
                }
            });

            Assert.True(bSplit);
            DataTable dt = Db.Query("SELECT heshbon, schum_knia FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda > " + iTeuda + " ORDER BY teuda");
            // One document per customer, each holding the amount given to it.
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(10m, dt.Rows[0]["schum_knia"]);
            Assert.Equal(7m, dt.Rows[1]["schum_knia"]);
        }
    
        [Fact]
        public void BehindItsGateAnOfferAddsItsDiscountLine()
        {
            string stSum = null;
            int iRows = 0;
            Till.OnSalesScreen(cash =>
            {
                // Past the gate, as a station registered for offers would be.
                Shops.BLL.AccessBLL.Default.DiscountEnable = true;
                // The item used for the offer's discount line is read from the named parameter.
                Shops.BLL.AccessBLL.Default.ItemSpecialDiscount = Shops.DAL.AccessDAL.GetParameter("פריט-עבור-מבצע-הנחה");
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Enter(cash.txtProduct, "1001");
                Till.Enter(cash.txtKamut, "2");
                stSum = cash.txtSum.Text;
                iRows = cash.dGVRows.RowCount;
                // Offers are turned off again before F7 cancels the sale. Its questions are
                // answered Yes or OK.
                Shops.BLL.AccessBLL.Default.DiscountEnable = false;
                Till.Key(cash.txtProduct, Keys.F7);
            }, f => Till.Press(f, "Yes", "OK"));

            Assert.Equal(2, iRows);
            // The two rows are the product and its discount line: 17.00 less 1.70 gives 15.30.
            Assert.Equal("15.30", stSum);
        }
    }
}
