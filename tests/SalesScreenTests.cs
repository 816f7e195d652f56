/*
 * Drives the sales screen through the Till helpers. Each test starts the screen with
 * OnSalesScreen, types into its controls with Enter and Key, and reads fields back before the run
 * ends. An optional second delegate answers the dialogs that open, and an optional third one
 * changes a setting for that run. The returned list is searched for shown message texts. Results
 * are also checked in the database through Db, where a sale is a header row in ept76 with its
 * lines in ept77, keyed by teuda. The "db" collection keeps these tests from running in parallel
 * over the shared data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataProperty;
using Shops.BLL;
using Shops.PL;
using Xunit;
using Msg = ApplicationMessages.ApplicationMessages;

namespace Shops.Tests
{
    /// <summary>
    /// The jobs of the sales screen, done with the keys the cashier presses, from the program's start.
    /// </summary>
    [Collection("db")]
    public class SalesScreenTests
    {
        /// <summary>Customer, product and amount as the cashier types them.</summary>
        private static void Line(CashRegister cash, string stProduct, string stAmount)
        {
            // Order matters: the amount typed here closes the line for the product entered just
            // before, which the sums in the tests rely on.
            Till.Enter(cash.txtProduct, stProduct);
            Till.Enter(cash.txtKamut, stAmount);
        }

        [Fact]
        public void ASaleOnAccountIsFinishedWithF6()
        {
            // The last document number is read before the sale, so the asserts can require exactly
            // one new document, iTeuda + 1.
            int iTeuda = Db.LastTeuda();
            double dHakafa = Db.Z("Hakafa");
            string stCustomer = null, stBuyer = null, stSum = null;

            Till.OnSalesScreen(cash =>
            {
                // As the asserts show, typing 100 in the charge field is turned into account 10,
                // with 100 moved to the buyer field.
                Till.Enter(cash.txtCustomerToCharge, "100");
                stCustomer = cash.txtCustomerToCharge.Text;
                stBuyer = cash.txtCustomer.Text;
                Line(cash, "1001", "2");
                // Two units of 1001 at 8.50 give the 17.00 checked below. The sum is read before
                // F6 finishes the sale.
                stSum = cash.txtSum.Text;
                Till.Key(cash.txtProduct, Keys.F6);
            });

            Assert.Equal("10", stCustomer);
            Assert.Equal("100", stBuyer);
            Assert.Equal("17.00", stSum);
            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            // Header and lines are joined on the five key columns they share. Rows[0] is the first
            // line of the new document.
            DataTable dt = Db.Query("SELECT ept76.heshbon, ept76.kod_kone, ept76.schum_knia, ept77.parit, ept77.kamut, ept77.mchir FROM ept76 JOIN ept77 USING (conc, hevra, shana, moked, teuda) WHERE ept76.conc = '1' AND ept76.moked = '000001' AND ept76.teuda = " + (iTeuda + 1));
            Assert.Equal("10", dt.Rows[0]["heshbon"]);
            Assert.Equal("100", dt.Rows[0]["kod_kone"]);
            Assert.Equal(17m, dt.Rows[0]["schum_knia"]);
            Assert.Equal("1001", dt.Rows[0]["parit"]);
            // The 'Hakafa' value must rise by exactly the sale's 17, compared to two decimal
            // places.
            Assert.Equal(dHakafa + 17, Db.Z("Hakafa"), 2);
        }
    
        [Fact]
        public void ACardIsMappedToItsCustomer()
        {
            string stCustomer = null, stBuyer = null;
            Till.OnSalesScreen(cash =>
            {
                // A card number typed where the customer code goes lands on the same account 10
                // and buyer 100.
                Till.Enter(cash.txtCustomerToCharge, "5555");
                stCustomer = cash.txtCustomerToCharge.Text;
                stBuyer = cash.txtCustomer.Text;
            });

            Assert.Equal("10", stCustomer);
            Assert.Equal("100", stBuyer);
        }

        [Fact]
        public void AnUnknownProductAndAProductWithNoPriceAreRefused()
        {
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                // Both codes are entered one after the other in the product field. 9999 draws
                // ProductNotExists and 3001 draws NoPriceToProduct.
                Till.Enter(cash.txtProduct, "9999");
                Till.Enter(cash.txtProduct, "3001");
            });

            Assert.Contains(Msg.Default.Product.ProductNotExists, lst);
            Assert.Contains(Msg.Default.Product.NoPriceToProduct, lst);
        }

        [Fact]
        public void APriceComesFromTheCustomersListOrItsBaseList()
        {
            string stDesc = null, stSum = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                // The description is read as soon as the product alone is entered, before any
                // amount.
                Till.Enter(cash.txtProduct, "1001");
                stDesc = cash.lblProductDesc.Text;
                Till.Enter(cash.txtKamut, "1");
                Line(cash, "1002", "1");
                stSum = cash.txtSum.Text;
            });

            Assert.Equal("לחם", stDesc.Trim());
            // 14.70 is 8.50 for 1001 plus 6.20 for 1002.
            Assert.Equal("14.70", stSum);
        }

        [Fact]
        public void AnAmountOfUnitsMustBeWholeAndABigOneIsAskedAbout()
        {
            string stSum = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                // 2.5 is refused as a non-whole number of units, and 150 draws the too-big
                // question. The empty sum shows that neither amount made a line.
                Line(cash, "1001", "2.5");
                Till.Enter(cash.txtKamut, "150");
                stSum = cash.txtSum.Text;
            });

            Assert.Contains(Msg.Default.Sales.AmountNotValid, lst);
            Assert.Contains(Msg.Default.Sales.AmountTooBig, lst);
            Assert.Equal("", stSum);
        }

        [Fact]
        public void CreditIsRefusedOverTheBudget()
        {
            string stSum = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                // 3000 × 8.50 goes over the customer's budget. The dialog is answered Yes, and
                // still no line is added.
                Line(cash, "1001", "3000");
                stSum = cash.txtSum.Text;
            }, f => Till.Press(f, "Yes"));

            Assert.Equal("", stSum);
            // CanNotBuy is a format string that starts with a placeholder, so only the text after
            // its first '}' is compared, with EndsWith.
            Assert.Contains(lst, st => st.EndsWith(Msg.Default.Customer.CanNotBuy.Substring(Msg.Default.Customer.CanNotBuy.IndexOf('}') + 1)));
        }

        [Fact]
        public void TheWeightIsTakenFromTheScaleWithSpace()
        {
            string stAmount = null, stSum = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Enter(cash.txtProduct, "2001");
                // Space fills the amount from the scale, 1.25 here. Only Return closes the line,
                // and 9.88 is that weight priced and rounded to two places.
                Till.Key(cash.txtKamut, Keys.Space);
                stAmount = cash.txtKamut.Text;
                Till.Key(cash.txtKamut, Keys.Return);
                stSum = cash.txtSum.Text;
            });

            Assert.Equal("1.25", stAmount);
            Assert.Equal("9.88", stSum);
        }

        [Fact]
        public void F2RepeatsTheLastProductAndF4DeletesTheLastLine()
        {
            string stRepeated = null, stSum = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1001", "1");
                Line(cash, "1002", "1");
                // F2 puts the last product, 1002, back into the product field. Return and amount 1
                // then add it as a third line.
                Till.Key(cash.txtProduct, Keys.F2);
                stRepeated = cash.txtProduct.Text;
                Till.Key(cash.txtProduct, Keys.Return);
                Till.Enter(cash.txtKamut, "1");
                // F4 asks to delete the last line, naming its description in the message. Answered
                // Yes, the sum falls back to 8.50 + 6.20 = 14.70.
                Till.Key(cash.txtProduct, Keys.F4);
                stSum = cash.txtSum.Text;
            }, f => Till.Press(f, "Yes"));

            Assert.Equal("1002", stRepeated);
            Assert.Contains(string.Format(Msg.Default.Product.DeleteProduct, "חלב"), lst);
            Assert.Equal("14.70", stSum);
        }

        [Fact]
        public void InTheGridInsertRepeatsALineAndDeleteRemovesOne()
        {
            string stRepeated = null, stSum = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1001", "1");
                Line(cash, "1002", "1");
                // The asserts show the grid lists the newest line first. Row 1 holds 1001, so
                // Insert copies 1001 into the product field without adding a line. Deleting row 0
                // removes 1002 and leaves 8.50.
                cash.dGVRows.CurrentCell = cash.dGVRows.Rows[1].Cells[1];
                Till.Key(cash.dGVRows, Keys.Insert);
                stRepeated = cash.txtProduct.Text;
                cash.dGVRows.CurrentCell = cash.dGVRows.Rows[0].Cells[1];
                Till.Key(cash.dGVRows, Keys.Delete);
                stSum = cash.txtSum.Text;
            }, f => Till.Press(f, "Yes"));

            Assert.Equal("1001", stRepeated);
            Assert.Equal("8.50", stSum);
        }

        [Fact]
        public void APriceIsChangedOnlyWithTheManagersPassword()
        {
            int iAsked = 0;
            string stSum = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1001", "2");
                // Ctrl+C on the grid asks for the manager password before the price dialog opens.
                Till.Key(cash.dGVRows, Keys.Control | Keys.C);
                stSum = cash.txtSum.Text;
            }, f =>
            {
                if (f is ManagerPwd pwd)
                {
                    // The first password is refused and the password dialog opens again. The
                    // second one passes, so WrongPwd appears and the count ends at 2.
                    pwd.txtPassword.Text = ++iAsked == 1 ? "1111" : "4321";
                    pwd.btnOk.PerformClick();
                }
                else if (f is ChangePriceToProduct price)
                {
                    // A new price of 5 for the two units gives the 10.00 checked below.
                    price.txtNewPrice.Text = "5";
                    price.btnOk.PerformClick();
                }
                else
                    Till.Press(f, "OK");
            });

            Assert.Contains(Msg.Default.Product.WrongPwd, lst);
            Assert.Equal(2, iAsked);
            Assert.Equal("10.00", stSum);
        }

        [Fact]
        public void AnAmountIsChangedInTheGrid()
        {
            string stSum = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1001", "2");
                Till.Key(cash.dGVRows, Keys.Control | Keys.K);
                stSum = cash.txtSum.Text;
            }, f =>
            {
                if (f is ChangeKamutToProduct kamut)
                {
                    // Three units at 8.50 give 25.50.
                    kamut.txtNewKamut.Text = "3";
                    kamut.btnOk.PerformClick();
                }
            });

            Assert.Equal("25.50", stSum);
        }

        [Fact]
        public void F7CancelsTheSale()
        {
            int iTeuda = Db.LastTeuda();
            string stSum = null, stCustomer = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1001", "1");
                // F7 asks CancelSaleQuestion. With Yes, the sum and the customer field are emptied
                // and no document is written, so the last teuda stays the same.
                Till.Key(cash.txtProduct, Keys.F7);
                stSum = cash.txtSum.Text;
                stCustomer = cash.txtCustomerToCharge.Text;
            }, f => Till.Press(f, "Yes"));

            Assert.Contains(Msg.Default.Sales.CancelSaleQuestion, lst);
            Assert.Equal("", stSum);
            Assert.Equal("", stCustomer);
            Assert.Equal(iTeuda, Db.LastTeuda());
        }
    
        [Fact]
        public void F5FinishesTheSaleAndPrintsTheReceipt()
        {
            int iTeuda = Db.LastTeuda();
            // The whole screen run goes inside PrintedPdf, so the receipt's PDF is looked for only
            // after F5 has run.
            string stPdf = ReportingTests.PrintedPdf(() => Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Line(cash, "1002", "1");
                Till.Key(cash.txtProduct, Keys.F5);
            }));

            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            Assert.NotNull(stPdf);
        }

        [Fact]
        public void ReturnOnAnEmptyProductLineFinishesTheSaleWithItsComment()
        {
            int iTeuda = Db.LastTeuda();
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                // F10 shows the comment field. Its text is saved with the sale in ept76.comment_1.
                Till.Key(cash.txtProduct, Keys.F10);
                Assert.True(cash.txtComment.Visible);
                cash.txtComment.Text = "לגן ג'";
                Line(cash, "1001", "1");
                // An empty product followed by Return on the amount field finishes the sale.
                Till.Enter(cash.txtProduct, "");
                Till.Key(cash.txtKamut, Keys.Return);
            });

            Assert.Equal(iTeuda + 1, Db.LastTeuda());
            Assert.Equal("לגן ג'", Db.Query("SELECT comment_1 FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda = " + (iTeuda + 1)).Rows[0][0]);
        }

        [Fact]
        public void F9ShowsTheStockAndThePriceOfAProduct()
        {
            string stPrice = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Key(cash.txtProduct, Keys.F9);
            }, f =>
            {
                // The stock and price form is driven inside the dialog handler: the product is
                // typed and shown, the price label is read, then the form is closed with Cancel.
                if (f is SelMlaiAndPriceToProduct frm)
                {
                    frm.txtProduct.Text = "1001";
                    frm.btnShow.PerformClick();
                    stPrice = frm.lblPrice.Text;
                    frm.btnCancel.PerformClick();
                }
            });

            Assert.Equal("מחיר: 8.50", stPrice);
        }

        [Fact]
        public void AShortcutSetIsChosenAndKeptInTheSettings()
        {
            string stSet = null, stProduct = null;
            System.Configuration.KeyValueConfigurationCollection settings;
            try
            {
                Till.OnSalesScreen(cash =>
                {
                    // Ctrl+S moves to the shortcut-set box, where Return confirms set 1.
                    Till.Key(cash.txtProduct, Keys.Control | Keys.S);
                    cash.cmbShortcutsSet.SelectedValue = "1";
                    Till.Key(cash.cmbShortcutsSet, Keys.Return);
                    stSet = cash.lblShortcutSetDesc.Text;
                    Till.Enter(cash.txtCustomerToCharge, "100");
                    // Under set 1, the short code 2 resolves to a product, and its description is
                    // checked below.
                    Till.Enter(cash.txtProduct, "2");
                    stProduct = cash.lblProductDesc.Text;
                });
                // The chosen set and its description are read back from the exe's config file.
                settings = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings;
                Assert.Equal("1", settings["LastShortcutSet"].Value);
                Assert.Equal("מאפייה", settings["LastShortcutDesc"].Value);
            }
            finally
            {
                // Both keys are emptied whatever happens, so later tests start with no shortcut
                // set chosen.
                AccessDALScreen().UpdateConfigFile("LastShortcutSet", "");
                AccessDALScreen().UpdateConfigFile("LastShortcutDesc", "");
            }

            Assert.EndsWith("מאפייה", stSet);
            Assert.Equal("חלב", stProduct.Trim());
        }

        private static Shops.DAL.ScreenDAL AccessDALScreen()
        {
            return Shops.DAL.AccessDAL.Default.Screen;
        }

        [Fact]
        public void CtrlLShowsTheCreditBalance()
        {
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Key(cash.txtProduct, Keys.Control | Keys.L);
            });

            // Only the fixed opening of the balance message is compared, since the amount follows
            // it.
            Assert.Contains(lst, st => st.StartsWith("יתרת אשראי לרשת גנים היא"));
        }

        [Fact]
        public void F8PicksTheCustomerFromAList()
        {
            string stCustomer = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Key(cash.txtCustomerToCharge, Keys.F8);
                stCustomer = cash.txtCustomerToCharge.Text;
            }, f =>
            {
                if (f is Iturit frm)
                {
                    // The row whose second cell reads 900 after trimming is made current before OK
                    // is clicked.
                    foreach (DataGridViewRow r in frm.DgvIturit.Rows)
                        if (r.Cells[1].Value.ToString().Trim() == "900")
                            frm.DgvIturit.CurrentCell = r.Cells[0];
                    frm.btnOk.PerformClick();
                }
            });

            Assert.Equal("900", stCustomer);
        }

        [Fact]
        public void F3RefreshesTheXmlFolder()
        {
            // The path gets a value here in case the action never runs. It is built again inside,
            // from the folder value at that time.
            string stFile = System.IO.Path.Combine(AccessBLL.Default.XmlFolder ?? "", "emt034.xml");
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                stFile = System.IO.Path.Combine(AccessBLL.Default.XmlFolder, "emt034.xml");
                // The file is deleted so that its return proves the F3 refresh wrote it. The wait
                // is up to 40 × 250 ms = 10 s.
                System.IO.File.Delete(stFile);
                Till.Key(cash.txtCustomerToCharge, Keys.F3);
                for (int i = 0; i < 40 && !System.IO.File.Exists(stFile); i++)
                    System.Threading.Thread.Sleep(250);
            }, f => Till.Press(f, "Yes"));

            Assert.Contains(Msg.Default.Synchronize.ExecuteSynchronizeQuestion, lst);
            Assert.True(System.IO.File.Exists(stFile));
        }

        [Fact]
        public void EscapeAsksBeforeLeaving()
        {
            List<string> lst = Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Escape));

            Assert.Contains(Msg.Default.Screen.CloseApplication, lst);
        }
    
        [Fact]
        public void OfflineASaleGoesToTheXmlFolderAndIsUploadedAtTheNextStart()
        {
            // The count taken before the test must grow by exactly one once the offline sale is
            // uploaded.
            int iCount = Convert.ToInt32(Db.Query("SELECT COUNT(*) FROM ept76 WHERE conc = '1' AND moked = '000001'").Rows[0][0]);
            string stMessage = null, stXml = null, stFile = null;
            // No sales wait in the XML folder; the start makes its files afresh.
            foreach (string st in new[] { "ept76", "ept77", "ept761" })
                System.IO.File.Delete(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XmlFolder", st + ".xml"));
            Till.OnSalesScreen(cash =>
            {
                // Waits up to 10 s for the start to write ept76.xml before the database is cut
                // off.
                stFile = System.IO.Path.Combine(AccessBLL.Default.XmlFolder, "ept76.xml");
                for (int i = 0; i < 40 && !System.IO.File.Exists(stFile); i++)
                    System.Threading.Thread.Sleep(250);
                // The database goes out of reach: the user loses it and its connections are cut.
                Db.Root("REVOKE ALL ON shops.* FROM 'kupai'@'localhost', 'kupai'@'%'");
                // Connections the user already holds are killed too, so none of them keeps working
                // after the revoke.
                Db.Root("BEGIN NOT ATOMIC FOR r IN (SELECT id FROM information_schema.processlist WHERE user = 'kupai') DO KILL CONNECTION r.id; END FOR; END");
                try
                {
                    Till.Enter(cash.txtCustomerToCharge, "100");
                    Line(cash, "1001", "1");
                    stMessage = cash.lblMessages.Text;
                    Till.Key(cash.txtProduct, Keys.F6);
                    stXml = System.IO.File.ReadAllText(stFile);
                }
                finally
                {
                    // Access is granted back even if a step throws, so later database tests still
                    // reach the data.
                    Db.Root("GRANT ALL ON shops.* TO 'kupai'@'localhost', 'kupai'@'%'");
                }
            });

            // The message label is read before F6, right after the first line was added offline.
            Assert.Equal(Msg.Default.Synchronize.WorkingOffline, stMessage);
            Assert.Contains("<kod_kone>100</kod_kone>", stXml);
            Assert.Contains("<schum_knia>8.5</schum_knia>", stXml);

            // An empty run is a second program start. It must upload the waiting sale and leave
            // the XML file without its buyer entry.
            Till.OnSalesScreen(cash => { });

            Assert.Equal(iCount + 1, Convert.ToInt32(Db.Query("SELECT COUNT(*) FROM ept76 WHERE conc = '1' AND moked = '000001'").Rows[0][0]));
            Assert.DoesNotContain("<kod_kone>", System.IO.File.ReadAllText(stFile));
        }
    
        [Fact]
        public void WithTheAmountOneByDefaultCtrlAStopsAtTheAmountOnce()
        {
            string stFirst = null, stSecond = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Enter(cash.txtProduct, "1001");
                stFirst = cash.txtSum.Text;
                // With the amount 1 by default, a product alone makes a line at 8.50. After
                // Ctrl+A, entering 1001 again stops at the amount and leaves the sum unchanged,
                // until amount 3 adds 25.50 for a total of 34.00.
                Till.Key(cash.txtProduct, Keys.Control | Keys.A);
                Till.Enter(cash.txtProduct, "1001");
                Assert.Equal(stFirst, cash.txtSum.Text);
                Till.Enter(cash.txtKamut, "3");
                stSecond = cash.txtSum.Text;
            }, null, () => AccessBLL.Default.AmountIsByDefaultOne = true);

            Assert.Equal("8.50", stFirst);
            Assert.Equal("34.00", stSecond);
        }

        [Fact]
        public void TheBuyerIsChosenInTheComboBox()
        {
            int iTeuda = Db.LastTeuda();
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "10");
                // With the combo-box setting on, entering account 10 shows cmbBuyer. Buyer 100
                // chosen there is saved as kod_kone.
                Assert.True(cash.cmbBuyer.Visible);
                cash.cmbBuyer.SelectedItem = "100";
                Till.Key(cash.cmbBuyer, Keys.Return);
                Line(cash, "1001", "1");
                Till.Key(cash.txtProduct, Keys.F6);
            }, null, () => AccessBLL.Default.UseComboBox = true);

            Assert.Equal("100", Db.Query("SELECT kod_kone FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda = " + (iTeuda + 1)).Rows[0][0]);
        }

        [Fact]
        public void F8PicksTheProductFromAList()
        {
            string stProduct = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Key(cash.txtProduct, Keys.F8);
                stProduct = cash.txtProduct.Text;
            }, f =>
            {
                if (f is IturitItem frm)
                {
                    foreach (DataGridViewRow r in frm.DgvIturit.Rows)
                        if (r.Cells[1].Value.ToString().Trim() == "1002")
                            frm.DgvIturit.CurrentCell = r.Cells[0];
                    frm.btnOk.PerformClick();
                }
            });

            Assert.Equal("1002", stProduct);
        }

        [Fact]
        public void CtrlFRefreshesTheListsAndTheTimerRefreshesTheXmlFolder()
        {
            bool bTimer = false;
            string stFile = null;
            List<string> lst = Till.OnSalesScreen(cash =>
            {
                // The timer's state is read at once, with the 1000 ms interval set by the third
                // delegate.
                bTimer = cash.timerSynchronize.Enabled;
                stFile = System.IO.Path.Combine(AccessBLL.Default.XmlFolder, "emt033.xml");
                System.IO.File.Delete(stFile);
                // Ctrl+F asks ExecuteFastSynchronizeQuestion. emt033.xml was deleted just before,
                // so its return shows the refresh ran.
                Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.F);
                for (int i = 0; i < 40 && !System.IO.File.Exists(stFile); i++)
                {
                    System.Threading.Thread.Sleep(250);
                    // DoEvents lets the form's pending messages, the timer's ticks among them, run
                    // while the loop waits.
                    Application.DoEvents();
                }
            }, f => Till.Press(f, "Yes"), () => AccessBLL.Default.Screen.SynchronizeTimerInterVal = 1000);

            Assert.Contains(Msg.Default.Synchronize.ExecuteFastSynchronizeQuestion, lst);
            Assert.True(bTimer);
            Assert.True(System.IO.File.Exists(stFile));
        }
    }
}
