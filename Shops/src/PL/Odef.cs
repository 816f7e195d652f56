/*
 * Shows the change due in a read-only box, and only OK closes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class Odef : Form
    {
        public Odef()
        {
            InitializeComponent();
        }
    }
}
