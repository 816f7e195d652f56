/*
 * A station-registration dialog that asks for a password. The caller can use UpdateErrorLabel to
 * show why an attempt failed and leave the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class MokedReg : Form
    {
        public MokedReg()
        {
            InitializeComponent();
        }

        public void UpdateErrorLabel(string stError)
        {
            lblError.Text = stError;
        }
    }
}
