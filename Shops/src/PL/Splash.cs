using System;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;

namespace Shops.PL
{
    public partial class Splash : Form
    {
        /// <summary>
        /// A borderless loading screen, centered on the screen, with a fixed please-wait label.
        /// </summary>
        public Splash()
        {
            InitializeComponent();
        }
    }
}
