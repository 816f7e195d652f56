/*
 * Dialog showing a read-only current price beside an editable new price, with OK/Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class ChangePriceToProduct : Form
    {
        public ChangePriceToProduct()
        {
            InitializeComponent();
        }
    }
}
