/*
 * Dialog for choosing a past document: Return in the customer box triggers Show, which fills the
 * grid, and Return in the grid triggers OK, closing with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class CancelTeuda : Form
    {
        public CancelTeuda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the customer's documents of this store room, newest first.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // Nothing is shown when the search reports failure, and the grid keeps its earlier
            // rows.
            if (!AccessBLL.Default.Sales.GetSearchCopyInvoiceDs(txtDesc.Text.Trim(), "", "", ""))
                return;
            DataTable dtSource = AccessBLL.Default.Sales.GetSearchCopyInvoiceDataSet().Tables["data"];
            // The sort needs columns d_erua and t_erua in the returned data table; setting it
            // throws if either is missing.
            dtSource.DefaultView.Sort = "d_erua desc,t_erua desc";
            DgvIturit.DataSource = dtSource;
            // Focus moves to the grid so the next Return picks a row.
            DgvIturit.Select();
        }

        private void txtDesc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                btnShow.PerformClick();
            }
        }

        /// <summary>
        /// Return picks the current row, as the OK button does.
        /// </summary>
        private void DgvIturit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnOk.PerformClick();
            }
        }
    }
}
