/*
 * Drives the sales screen through Till to cancel, copy and reprint a saved sale and to print the X
 * and Z reports. It then checks ept76, the Z-report database or the printed PDF. Each test first
 * makes its own sale on account with SaleOnAccount and finds it again by the number Db.LastTeuda
 * returns. The second callback of Till.OnSalesScreen receives each other form that opens. The
 * guards on RowCount, iRows and stButton let it act on a given form only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Shops.PL;
using Xunit;

namespace Shops.Tests
{
    /// <summary>
    /// The jobs on sales already saved: cancel, copy, reprint, and the X and Z reports.
    /// </summary>
    [Collection("db")]
    public class DocumentsTests
    {
        /// <summary>A sale on account to customer 100 (charged to 10): two of product 1001.</summary>
        private static int SaleOnAccount()
        {
            // Two of product 1001 come to the 17.00 that the cancel and copy tests expect.
            Till.OnSalesScreen(cash =>
            {
                Till.Enter(cash.txtCustomerToCharge, "100");
                Till.Enter(cash.txtProduct, "1001");
                Till.Enter(cash.txtKamut, "2");
                Till.Key(cash.txtProduct, Keys.F6);
            });
            return Db.LastTeuda();
        }

        /// <summary>Picks the document in a search form's grid.</summary>
        private static void Pick(DataGridView dgv, int iTeuda)
        {
            // Column 1 of the search grid holds the document number. The current cell is set to
            // the row's first visible cell, since a hidden cell cannot be made current.
            foreach (DataGridViewRow r in dgv.Rows)
                if (Convert.ToInt32(r.Cells[1].Value) == iTeuda)
                    dgv.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        [Fact]
        public void ADocumentIsCancelledAsANewSaleThatRefersToIt()
        {
            int iSource = SaleOnAccount();
            string stSum = null;
            Till.OnSalesScreen(cash =>
            {
                Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.Z);
                stSum = cash.txtSum.Text;
                Till.Key(cash.txtProduct, Keys.F6);
            }, f =>
            {
                // The grid is empty only before Show is pressed, so the form is filled just once.
                if (f is CancelTeuda frm && frm.DgvIturit.RowCount == 0)
                {
                    frm.txtDesc.Text = "10";
                    frm.btnShow.PerformClick();
                    Pick(frm.DgvIturit, iSource);
                    frm.btnOk.PerformClick();
                }
            });

            // The cancelling sale carries the source's 17.00 with its sign reversed.
            Assert.Equal("-17.00", stSum);
            DataTable dt = Db.Query("SELECT schum_knia, moked_makor, teuda_makor FROM ept76 WHERE conc = '1' AND moked = '000001' AND teuda = " + Db.LastTeuda());
            Assert.Equal(-17m, dt.Rows[0]["schum_knia"]);
            Assert.Equal("000001", dt.Rows[0]["moked_makor"]);
            // The new document points back to its source by station and number.
            Assert.Equal((decimal)iSource, dt.Rows[0]["teuda_makor"]);
        }

        [Fact]
        public void ADocumentIsCopiedToAnotherCustomer()
        {
            int iSource = SaleOnAccount();
            string stSum = null;
            bool bWhole = false;
            Till.OnSalesScreen(cash =>
            {
                Till.Key(cash.txtProduct, Keys.Control | Keys.C);
                stSum = cash.txtSum.Text;
                Till.Key(cash.txtProduct, Keys.F6);
            }, f =>
            {
                if (f is CopyTeuda frm && frm.DgvIturit.RowCount == 0)
                {
                    // The grid, the added row and the three buttons lie whole inside the form.
                    bWhole = new Control[] { frm.DgvIturit, frm.txtToCustomer, frm.btnShow, frm.btnOk, frm.btnCancel }
                        .All(c => c.Right <= frm.ClientSize.Width && c.Bottom <= frm.ClientSize.Height)
                        && frm.txtToCustomer.Top >= frm.DgvIturit.Bottom;
                    frm.txtDesc.Text = "10";
                    frm.btnShow.PerformClick();
                    Pick(frm.DgvIturit, iSource);
                    // Customer 900 pays at the till, so the copy opens the Payment form, which the
                    // branch below cancels. Any other form is answered Yes.
                    frm.txtToCustomer.Text = "900";
                    frm.btnOk.PerformClick();
                }
                else if (f is Payment p)
                    p.btnCancel.PerformClick();
                else
                    Till.Press(f, "Yes");
            });

            Assert.Equal("17.00", stSum);
            Assert.True(bWhole);
        }

        [Fact]
        public void ACopyIsFoundByCustomerAndDateAndReprinted()
        {
            int iSource = SaleOnAccount();
            int iRows = -1;
            string stPdf = ReportingTests.PrintedPdf(() => Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.F11), f =>
            {
                // iRows moves from -1 to -2 at once, so the form is handled only once. The work is
                // posted with BeginInvoke so that it runs inside the form's own message loop after
                // the form is shown.
                if (f is PrintCopyInvoice frm && iRows == -1)
                {
                    iRows = -2;
                    frm.BeginInvoke(new Action(() =>
                    {
                        frm.txtDesc.Text = "10";
                        // Tomorrow's date finds no document, so iRows is 0. Today's date then
                        // finds the new sale.
                        frm.dtpDate.Value = DateTime.Today.AddDays(1);
                        frm.btnShow.PerformClick();
                        iRows = frm.DgvIturit.RowCount;
                        frm.dtpDate.Value = DateTime.Today;
                        frm.btnShow.PerformClick();
                        Pick(frm.DgvIturit, iSource);
                        frm.btnOk.PerformClick();
                    }));
                }
            }));

            Assert.Equal(0, iRows);
            Assert.NotNull(stPdf);
        }

        [Fact]
        public void XPrintsTheTotalsAndZNumbersAndResetsThem()
        {
            SaleOnAccount();
            // The credit total before the X report, which the X report must leave unchanged.
            double dHakafa = Db.Z("Hakafa");
            // The Z number is kept per year in DocZSerialTbl.
            string stZNumber = "SELECT DocZnumber FROM DocZSerialTbl WHERE Shana = '" + DateTime.Today.Year + "'";
            double dZ = Db.ZValue(stZNumber);
            string stButton = "X";

            string stX = ReportingTests.PrintedPdf(() => Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.R), f =>
            {
                if (f is ReportMenu menu)
                {
                    menu.btnReportX.PerformClick();
                    menu.btnBack.PerformClick();
                }
            }));
            Assert.NotNull(stX);
            // X prints but leaves the totals as they were, compared to two decimals.
            Assert.Equal(dHakafa, Db.Z("Hakafa"), 2);

            List<string> lst = null;
            string stZ = ReportingTests.PrintedPdf(() => lst = Till.OnSalesScreen(cash => Till.Key(cash.txtCustomerToCharge, Keys.Control | Keys.R), f =>
            {
                // stButton turns to Z at the first menu, so the Z button is pressed only once.
                // Every other form, including the Z question, is answered Yes.
                if (f is ReportMenu menu && stButton == "X")
                {
                    stButton = "Z";
                    menu.BeginInvoke(new Action(() =>
                    {
                        menu.btnReportZ.PerformClick();
                        menu.btnBack.PerformClick();
                    }));
                }
                else
                    Till.Press(f, "Yes");
            }));

            Assert.NotNull(stZ);
            Assert.Contains("האם להדפיס דוח Z?", lst);
            Assert.Equal(0, Db.Z("Hakafa"));
            // Z zeroes the credit total and raises this year's Z number by exactly one.
            Assert.Equal(dZ + 1, Db.ZValue(stZNumber));
        }
    }
}
