/*
 * A pick-list form that shows the "Iturit" table from the shared AccessBLL data set in a grid.
 * Pressing Return in the grid picks the current row by clicking OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class Iturit : Form
    {
        public Iturit()
        {
            InitializeComponent();
        }

        private void Iturit_Load(object sender, EventArgs e)
        {
            DgvIturit.DataSource = AccessBLL.Default.Iturit.IturitDs.Tables["Iturit"];
            // Headers are set by column position, so the table's first column must be the
            // description and the second the code.
            DgvIturit.Columns[0].HeaderText = "תאור";
            DgvIturit.Columns[1].HeaderText = "קוד";
            DgvIturit.Select();
        }

        /// <summary>
        /// Return picks the current row, as the OK button does.
        /// </summary>
        private void DgvIturit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled stops the grid from moving to the next row, so OK acts
                // on the row the user chose.
                e.Handled = true;
                btnOk.PerformClick();
            }
        }
    }
}
