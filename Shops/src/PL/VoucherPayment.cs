#region Imports

using System;
using System.Data;
using System.Windows.Forms;

using ApplicationMessages;

#endregion

namespace Shops.PL
{
    /// <summary>
    /// VoucherPayment holds the voucher payment functionality
    /// </summary>
    public partial class VoucherPayment : Form
    {
        #region Constructors

        /// <summary>
        /// VoucherPayment constructor
        /// No params
        /// </summary>
        public VoucherPayment()
        {
            InitializeComponent();
            // Resource texts replace the designer texts, so labels must be set after
            // InitializeComponent.
            SetLabelsValues();
        }

        #endregion

        #region Private Methodes

        /// <summary>
        /// Set Labels Values
        /// </summary>
        private void SetLabelsValues()
        {
            Text = Properties.Resources.PaymentbtnVoucherText;
            btnCancel.Text = Properties.Resources.CashPaymentBtnCancel;
            btnOk.Text = Properties.Resources.CashPaymentBtnOkText;
            lblAccountancy.Text = Properties.Resources.CashPaymentLblAccountancyText;
            lblPayment.Text = Properties.Resources.CashPaymentLblPayment;
        }

        #endregion
        #region Events

        /// <summary>
        /// key down event for txt Payment
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Args</param>
        private void txtPayment_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the amount and voucher-number checks in btnOkCheck_Click before
            // closing with OK.
            if ((e.KeyCode == Keys.Return)) btnOkCheck_Click(sender, EventArgs.Empty);
            // Escape clicks btnCancel, which closes the dialog with DialogResult.Cancel.
            if ((e.KeyCode == Keys.Escape)) btnCancel.PerformClick();
        }

        /// <summary>
        /// ok button click event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Args</param>
        private void btnOkCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The amount is required; its content is not checked as a number here.
                if (string.IsNullOrEmpty(txtPayment.Text))
                {
                    // The message template takes the field name as its argument.
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.IlegalSchumForVoucher, "סכום"), BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    // Focus goes back to the empty field with its text selected, so the cashier
                    // can type over it.
                    txtPayment.Select();
                    txtPayment.SelectAll();
                    return;
                }
                if (string.IsNullOrEmpty(txtVocherNumber.Text))
                {
                    MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.HovatVoucherNumber, BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtVocherNumber.Select();
                    txtVocherNumber.SelectAll();
                    return;
                }
                // btnOk is hidden by the designer and carries DialogResult.OK; clicking it closes
                // the dialog with OK only after both fields pass.
                btnOk.Visible = true;
                // PerformClick does nothing on a hidden button, so the Visible line above must
                // come first.
                btnOk.PerformClick();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
