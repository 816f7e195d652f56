/*
 * A lookup dialog for one product. Return in the product box, or the show button, fills three
 * labels: the product's description, its stock in the current store room and its price. The
 * product box is then selected, so the next code the user types replaces the old one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class SelMlaiAndPriceToProduct : Form
    {
        public SelMlaiAndPriceToProduct()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the product's stock in this store room and its price for the customer.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            lblDesc.Text = AccessBLL.Default.Products.GetProductDescription(txtProduct.Text.Trim());
            // Stock shows up to three decimals with trailing zeros dropped, e.g. 2.5 gives "2.5"
            // and 3 gives "3".
            lblMlai.Text = "מלאי: " + AccessBLL.Default.Inventory.GetInventoryForProduct(txtProduct.Text.Trim(), AccessBLL.Default.StoreRoom).ToString("0.###");
            double dPrice = AccessBLL.Default.PriceList.GetPriceToProduct(txtProduct.Text.Trim());
            // A NaN price shows the shared no-price message. Any other price shows two decimals,
            // e.g. 12.5 gives "12.50".
            lblPrice.Text = double.IsNaN(dPrice) ? ApplicationMessages.ApplicationMessages.Default.Product.NoPriceToProduct : "מחיר: " + dPrice.ToString("0.00");
            txtProduct.SelectAll();
        }

        private void txtProduct_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press keeps Return from also reaching the text box.
                e.SuppressKeyPress = true;
                btnShow.PerformClick();
            }
        }
    }
}
