/*
 * Login form whose only logic here puts an error text supplied by the caller into lblError.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class Login : Form
    {
        public Login()
        {
            InitializeComponent();
        }

        public void UpdateErrorLabel(string stError)
        {
            lblError.Text = stError;
        }
    }
}
