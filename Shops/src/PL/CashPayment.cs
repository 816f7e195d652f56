/*
 * A payment dialog with an amount label, a payment box and OK and Cancel buttons. Its texts come
 * from resources, and keys in the payment box drive the buttons.
 */
using System.Windows.Forms;

namespace Shops.PL
{
    public partial class CashPayment : Form
    {
        public CashPayment()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since it overwrites texts of controls the designer
            // creates.
            SetLabelsValues();
        }

        /// <summary>
        /// set the form labels text
        /// </summary>
        private void SetLabelsValues()
        {
            //form text
            Text = global::Shops.Properties.Resources.CashPaymentFormText;
            //labels
            btnCancel.Text = global::Shops.Properties.Resources.CashPaymentBtnCancel;
            btnOk.Text = global::Shops.Properties.Resources.CashPaymentBtnOkText;
            lblAccountancy.Text = global::Shops.Properties.Resources.CashPaymentLblAccountancyText;
            lblPayment.Text = global::Shops.Properties.Resources.CashPaymentLblPayment;
        }

        #region Events
        /// <summary>
        /// Return clicks OK and Escape clicks Cancel; each button carries a DialogResult, so the
        /// click sets the form's result.
        /// </summary>
        private void txtPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnOk.PerformClick();
            if (e.KeyCode == Keys.Escape)
                btnCancel.PerformClick();
        }
        #endregion //Events

    }
}
