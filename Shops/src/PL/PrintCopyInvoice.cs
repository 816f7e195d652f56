/*
 * Lets the user search past invoices for a customer and a date, then pick one from a grid. The
 * customer is chosen by typing with auto-complete or through the lookup list, and lblDescription
 * follows the typed code. btnShow asks AccessBLL.Default.Sales for the matching invoices and shows
 * them newest first. In the fields, Enter moves focus onward and Escape cancels through
 * Tipul_KeyUp; in the grid, Enter confirms with btnOk.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;
using Shops.Properties;
using Shops.Entities;

namespace Shops.PL
{
    public partial class PrintCopyInvoice : Form
    {
        public PrintCopyInvoice()
        {
            InitializeComponent();
        }
        private void txtDesc_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so each keystroke fetches the customer description again.
            lblDescription.Text = AccessBLL.Default.Customer.GetCustomersDescription(txtDesc.Text);
        }
        private void txtDesc_KeyUp(object sender, KeyEventArgs e)
        {
            // F8 opens the customer lookup only when OpenIturitWithF8 is on; any other key, or F8
            // when it is off, goes to the shared Enter and Escape handling.
            if (AccessBLL.Default.OpenIturitWithF8)
            {
                if (e.KeyCode == Keys.F8)
                    AccessBLL.Default.Screen.DisplayIturit(
                        AccessBLL.Default.Customer.GetCustomerActiveDataSet(),
                        "kod_taktziv", "teur_win", "לקוח:", txtDesc, IturitBLL.SugIturit.Customer);
                else
                    Tipul_KeyUp(sender, e);
            }
            else
                Tipul_KeyUp(sender, e);

        }
        private void btnOk_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape on the OK button cancels through btnCancel, whose DialogResult is Cancel.
                btnCancel.PerformClick();
            }
        }
        private void DgvIturit_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        private void DgvIturit_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace in the grid undoes the last edit in txtDesc and puts focus back there, so
            // typing can carry on from the grid.
            if (e.KeyCode == Keys.Back)
            {
                txtDesc.Undo();
                txtDesc.Select();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Handled stops the grid's own Enter step to the next row before OK is clicked, so
                // the selected row stays current.
                e.Handled = true;
                btnOk.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        private void PrintCopyInvoice_Load(object sender, EventArgs e)
        {
            AutoCompleteStringCollection col = new AutoCompleteStringCollection();
            // The new collection is replaced at once by the customer list from the business layer.
            col = AccessBLL.Default.Customer.GetCustomerList();
            AccessBLL.Default.Screen.LoadAutoSuggestList(txtDesc, col);


            // Today's date replaces the fixed date set in the designer each time the form loads.
            dtpDate.Value = System.DateTime.Today;
        }
        private void picCustomerToCharge_Click(object sender, EventArgs e)
        {
            AccessBLL.Default.Screen.DisplayIturit(
                        AccessBLL.Default.Customer.GetCustomerActiveDataSet(),
                        "kod_taktziv", "teur_win", "לקוח:", txtDesc, IturitBLL.SugIturit.Customer);
        }
        private void btnShow_Click(object sender, EventArgs e)
        {
            // The date is passed in the database's date format (the DateFormat setting).
            if (AccessBLL.Default.Sales.GetSearchCopyInvoiceDs(txtDesc.Text.ToString(),
                dtpDate.Value.ToString(AccessBLL.Default.DbDateFormat), "", ""))
            {
                // The search call only reports whether it succeeded; the data is fetched by this
                // second call.
                DataSet dsData = AccessBLL.Default.Sales.GetSearchCopyInvoiceDataSet();
                DataTable dtSource = dsData.Tables["data"];
                // Sorting by date and then time, both descending, lists the newest invoice first;
                // of two rows on the same day, the later time comes first.
                dtSource.DefaultView.Sort = "d_erua desc,t_erua desc";
                DgvIturit.DataSource = dtSource;
                DgvIturit.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Each name here must be a column of the search result, since the indexer gives no
                // column for an unknown name.
                DgvIturit.Columns["moked"].Visible = false;
                DgvIturit.Columns["teuda"].Visible = false;
                DgvIturit.Columns["shana"].Visible = false;
                DgvIturit.Columns["teur"].Visible = false;
                DgvIturit.Columns["kod_kone"].Visible = false;
                DgvIturit.Columns["comment_1"].Visible = false;
                DgvIturit.Columns["user_name"].Visible = false;
                DgvIturit.Columns["SumOdef"].Visible = false;
                DgvIturit.Columns["SumHefresh"].Visible = false;
                DgvIturit.Columns["d_erua"].HeaderText = "תאריך";
                DgvIturit.Columns["t_erua"].HeaderText = "שעה";
                DgvIturit.Columns["win_teur"].HeaderText = "קונה";
                DgvIturit.Columns["SumAmount"].HeaderText = "סה\"כ";
                DgvIturit.Columns["d_erua"].Width = 100;
                // d_erua shows as day/month/two-digit year and t_erua as 24-hour time, while
                // SumAmount below shows two decimals.
                DgvIturit.Columns["d_erua"].DefaultCellStyle.Format = "dd/MM/yy";
                DgvIturit.Columns["t_erua"].Width = 80;
                DgvIturit.Columns["t_erua"].DefaultCellStyle.Format = "HH:mm:ss";
                
                DgvIturit.Columns["win_teur"].Width = 150;
                DgvIturit.Columns["SumAmount"].Width = 85;
                DgvIturit.Columns["SumAmount"].DefaultCellStyle.Format = "0.00";
            }
        }
        private void dtpDate_KeyUp(object sender, KeyEventArgs e)
        {
            Tipul_KeyUp(sender, e);
        }
        private void Tipul_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus forward to the next tab stop, including controls nested in
                // containers, and wraps around after the last one.
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape in any control wired to this handler cancels the dialog.
                btnCancel.PerformClick();
            }
        }

        private void btnShow_KeyUp(object sender, KeyEventArgs e)
        {
            Tipul_KeyUp(sender, e);
        }

    }
}
