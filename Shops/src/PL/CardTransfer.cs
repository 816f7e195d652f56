/*
 * Dialog that asks for a card number and closes with OK or Cancel.
 */
using System.Windows.Forms;

namespace Shops.PL
{
    public partial class CardTransfer : Form
    {
        public CardTransfer()
        {
            InitializeComponent();
        }
    }
}
