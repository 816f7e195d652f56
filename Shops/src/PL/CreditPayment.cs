/*
 * Drives a payment dialog that charges a card for the amount in txtPayment, capped at the balance
 * shown in txtAccountancy. The constructor fills labels and combo lists from resources and the
 * data layer, and the Load handler sets up a tooltip balloon on the card box. Enter walks the
 * fields through TipulKeyDown, and the card field's Enter key either opens the manual group or
 * starts the charge in btnManual_Click. On success the hidden text boxes receive the transaction
 * details and the form closes with OK through btnOk, so callers read those internal controls after
 * ShowDialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Shops.PL
{
    public partial class CreditPayment : Form
    {
        /// <summary>
        /// Balloon bound to txtCreditCard in CreditPayment_Load; shown when that box gets focus and
        /// hidden when it leaves or loses focus.
        /// </summary>
        private BalloonCS.MessageBalloon bb = new BalloonCS.MessageBalloon();
        public CreditPayment()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to the controls that call creates.
            SetLabelsValues();
        }

        #region Set Labels Values
        private void SetLabelsValues()
        {
            Text = Shops.Properties.Resources.CreditPaymentFormText;
            btnCancel.Text = Shops.Properties.Resources.CreditPaymentbtnCancelText;
            btnManual.Text = Shops.Properties.Resources.CreditPaymentbtnManualText;
            lblAccountancy.Text = Shops.Properties.Resources.CreditPaymentlblAccountancyText;
            lblPayment.Text = Shops.Properties.Resources.CreditPaymentlblPaymentText;
            lblCreditCard.Text = Shops.Properties.Resources.CreditPaymentlblCreditCardText;
            lblId.Text = Shops.Properties.Resources.CreditPaymentlblIdText;
            lblNumPayments.Text = Shops.Properties.Resources.CreditPaymentlblNumPaymentsText;
            lblApprovalCode.Text = Shops.Properties.Resources.CreditPaymentlblApprovalCodeText;
            txtApprovalCode.Text = "";
            lblDateTokef.Text = Shops.Properties.Resources.CreditPaymentlblDateTokefText;
            txtDateTokef.Text = "";
            lblLast4Digits.Text = Shops.Properties.Resources.CreditPaymentlblLastFourDigitsText;
            txtLast4Digits.Text = "";

            // Month and year lists are filled here but then hidden; no code in this class reads
            // them.
            LoadMonthCombo();
            LoadYearCombo();

            cmbMonth.Visible = false;
            cmdYear.Visible = false;
            gbManual.Visible = false;
            // The credit checkbox and its label appear only when the data layer reports that
            // credit deals are allowed; otherwise chkCredit stays unchecked, and btnManual_Click
            // never picks the fixed-payment credit type.
            if (Shops.DAL.AccessDAL.Default.Payment.CheckIfCompanyAllowCreditDeal())
            {
                lblCredit.Visible = true;
                chkCredit.Visible = true;
                lblCredit.Text = Shops.Properties.Resources.CreditPaymentlblCreditText;
            }
            else
            {
                lblCredit.Visible = false;
                chkCredit.Visible = false;
            }
            // Loads the installment list for the non-credit case; chkCredit_CheckedChanged reloads
            // it when the box is toggled. Setting Text to "1" selects the matching item in this
            // drop-down-only list.
            Shops.DAL.AccessDAL.Default.Payment.LoadNumPaymentsComboBoxList(cmbNumPayments, false);
            cmbNumPayments.Text = "1";
        }
        #endregion

        #region Tipul Key Down

        /// <summary>
        /// Shared key handler: Return moves to the next tab stop and wraps after the last one,
        /// Escape clicks btnCancel, whose DialogResult of Cancel closes the dialog, and F1 opens
        /// the help file.
        /// </summary>
        private void TipulKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "eshkolbo.chm");
            }
        }
        #endregion
        #region Form events


        private void CreditPayment_Load(object sender, EventArgs e)
        {
            bb.Title = "אשכולבו";
            bb.TitleIcon = BalloonCS.TooltipIcon.Warning;
            bb.Text = "נא להעביר כרטיס בקורא כרטיסים";
            bb.Parent = txtCreditCard;
            bb.Align = BalloonCS.BalloonAlignment.BottomCenter;

        }

        private void txtCreditCard_Leave(object sender, EventArgs e)
        {
            bb.Hide();
        }

        private void txtCreditCard_LostFocus(object sender, EventArgs e)
        {
            bb.Hide();
        }

        private void txtCreditCard_Enter(object sender, EventArgs e)
        {
            bb.Show();
        }

        private void txtPayment_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);

        }
       
        private void cmbNumPayments_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void chkCredit_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtId_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtCreditCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Input of 20 characters or fewer opens the manual group for expiry, last digits
                // and approval code, with focus on the expiry; longer input goes straight to the
                // charge.
                if (txtCreditCard.Text.Length <= 20)
                {
                    gbManual.Visible = true;
                    txtDateTokef.Select();
                    txtDateTokef.SelectAll();
                }
                else
                {
                    btnManual.PerformClick();
                }
            }
            else
                TipulKeyDown(sender, e);
        }

        private void chkCredit_CheckedChanged(object sender, EventArgs e)
        {
            // The list depends on whether credit is on, so it is reloaded and reset to one payment
            // before focus moves on.
            Shops.DAL.AccessDAL.Default.Payment.LoadNumPaymentsComboBoxList(cmbNumPayments, chkCredit.Checked);
            cmbNumPayments.Text = "1";
            SelectNextControl(this.ActiveControl, true, true, true, true);

        }

        /// <summary>
        /// Pads the number with leading zeros to 9 digits, doubles every second digit, replaces a
        /// result over 9 with the sum of its digits, e.g. 16 becomes 7, and accepts only if the
        /// total is a multiple of 10. Example "123456782": 1+4+3+8+5+3+7+7+2 = 40, valid. Input
        /// that is longer is judged on its first 9 characters; a non-digit or null input throws and
        /// the catch returns false.
        /// </summary>
        public bool CheckUserId(string stUserID)
        {
            try
            {
                while (stUserID.Length < 9)
                {
                    stUserID = "0" + stUserID;
                }
                int pos1 = Convert.ToInt32(stUserID.Substring(0, 1));
                int pos2 = Convert.ToInt32(stUserID.Substring(1, 1)) * 2;
                int pos3 = Convert.ToInt32(stUserID.Substring(2, 1));
                int pos4 = Convert.ToInt32(stUserID.Substring(3, 1)) * 2;
                int pos5 = Convert.ToInt32(stUserID.Substring(4, 1));
                int pos6 = Convert.ToInt32(stUserID.Substring(5, 1)) * 2;
                int pos7 = Convert.ToInt32(stUserID.Substring(6, 1));
                int pos8 = Convert.ToInt32(stUserID.Substring(7, 1)) * 2;
                int pos9 = Convert.ToInt32(stUserID.Substring(8, 1));

                if (pos1 > 9) pos1 = (pos1 % 10) + 1;
                if (pos2 > 9) pos2 = (pos2 % 10) + 1;
                if (pos3 > 9) pos3 = (pos3 % 10) + 1;
                if (pos4 > 9) pos4 = (pos4 % 10) + 1;
                if (pos5 > 9) pos5 = (pos5 % 10) + 1;
                if (pos6 > 9) pos6 = (pos6 % 10) + 1;
                if (pos7 > 9) pos7 = (pos7 % 10) + 1;
                if (pos8 > 9) pos8 = (pos8 % 10) + 1;
                if (pos9 > 9) pos9 = (pos9 % 10) + 1;

                int total = pos1 + pos2 + pos3 + pos4 + pos5 + pos6 + pos7 + pos8 + pos9;
                total = total % 10;
                if (total > 0) return false;

                return true;
            }
            catch (Exception) { return false; }

        }

        /// <summary>
        /// Checks run in order and stop at the first failure: card number not blank, ID valid if
        /// given, and payment parsable. A bad payment only refocuses the box, with no message. A
        /// bad ID shows the same message as a missing card number.
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {
            double dubPayment;
            if (txtCreditCard.Text.Trim().CompareTo("") == 0)
            {
                MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.MisparCardNotValid, Shops.BLL.AccessBLL.Default.ApplicationDescription,
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                              MessageBoxOptions.RightAlign, false);
                txtCreditCard.Select();
                txtCreditCard.SelectAll();
            }
            else if (!string.IsNullOrEmpty(txtId.Text.Trim()) && !CheckUserId(txtId.Text.Trim()))
            {
                MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.MisparCardNotValid, Shops.BLL.AccessBLL.Default.ApplicationDescription,
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                              MessageBoxOptions.RightAlign, false);
                txtId.Select();
                txtId.SelectAll();
            }
            else if (!double.TryParse(txtPayment.Text, out dubPayment))
            {
                txtPayment.Select();
                txtPayment.SelectAll();
            }
            else
            {
                // A checked credit box means fixed-payment credit; otherwise one installment means
                // regular credit and any other count means payments.
                DAL.PaymentDAL.CreditType credit = DAL.PaymentDAL.CreditType.NoCredit;
                if (chkCredit.Checked)
                    credit = DAL.PaymentDAL.CreditType.CreditFixPayment;
                else if (cmbNumPayments.Text.CompareTo("1") == 0)
                    credit = DAL.PaymentDAL.CreditType.RegularCredit;
                else
                    credit = DAL.PaymentDAL.CreditType.RegularPayment;

                // Results of an earlier attempt are cleared so a failed call leaves no stale
                // values in the fields callers read.
                txtCardId.Text = "";
                txtFirstSchum.Text = "";
                txtAsmachta.Text = "";
                txtSlikaCompany.Text = "";                
                      
               // The document number is the last stored one for the current Moked plus one, e.g.
               // last 57 gives 58.
               int telneraTeuda = DAL.AccessDAL.Default.Sales.GetLastTeudaForMoked(DataProperty.DataManage.DataTypes.DataBase, BLL.AccessBLL.Default.Moked) + 1;
               Entities.TelneraRec ss = new Entities.TelneraRec();
               // int.Parse of the combo text throws if the list left it empty or non-numeric.
               ss = DAL.AccessDAL.Default.Payment.DoBusinessTransaction(telneraTeuda, DAL.PaymentDAL.RetOp.ReturnWinCompleteStructure, txtCreditCard.Text,
                 txtDateTokef.Text, dubPayment, 0, "", txtLast4Digits.Text.Trim(), txtId.Text, Shops.DAL.PaymentDAL.TransCurrency.Shekel,
                 credit, txtApprovalCode.Text, 0, 0, int.Parse(cmbNumPayments.Text), "אסמכתא פרטית", Shops.BLL.AccessBLL.Default.PaymentFile, "CS", Shops.DAL.PaymentDAL.J_Option.DoRegularBusinessTransaction,0,"", Shops.DAL.AccessDAL.Default.Screen.MokedDescription,true);
              
               // The hidden fields carry the result back to the caller. The card number loses its
               // leading zeros, e.g. "0001234" becomes "1234".
               if (ss.Result)
               {
                   txtCardId.Text = ss.CardNumber.TrimStart(new char[] { '0' });
                   txtFirstSchum.Text = ss.SchumRishonLeTashlum;
                   txtApprovalCode.Text = ss.MisparIshur;
                   txtDateTokef.Text = ss.DateValidity;
                   txtAsmachta.Text = ss.UserDetails;
                   txtSlikaCompany.Text = ss.PaidCardCodeCompany;
                   // btnOk is made visible first because PerformClick does nothing on a hidden
                   // button; its DialogResult of OK then closes the form.
                   btnOk.Visible = true;
                   btnOk.PerformClick();
               }
                else
               {
                   // For status "003" the user enters an approval code in a second dialog; on OK
                   // the code is copied into txtApprovalCode and the whole charge is run again
                   // through btnManual. Cancelling that dialog leaves this form open.
                   if (ss.Status.Trim().CompareTo("003") == 0)
                   {
                       if (!gbManual.Visible)
                           gbManual.Visible = true;
                       CreditManualPayment Cmanual = new CreditManualPayment();
                       try
                       {
                           if (Cmanual.ShowDialog() == DialogResult.OK)
                           {
                               txtApprovalCode.Text = Cmanual.txtApprovalCode.Text;
                               Cmanual.Dispose();

                               btnManual.PerformClick();
                           }
                           else
                               Cmanual.Dispose();

                       }
                       finally
                       {
                           if (Cmanual != null)
                               Cmanual.Dispose();
                       }

                   }
                   else if (ss.Status.Trim().CompareTo("200") != 0)
                       MessageBox.Show(ss.Status + "==> " + ss.StatusDescription, "Telnera Result");
                
                }
            }
        }

        /// <summary>
        /// Does the same as the short-input path of the card field's Enter key.
        /// </summary>
        private void btnYadani_Click(object sender, EventArgs e)
        {
            gbManual.Visible = true;
            txtDateTokef.Select();
            txtDateTokef.SelectAll();
        }


        private void LoadMonthCombo()
        {
            cmbMonth.Items.Clear();

            for (int i = 1; i < 13; i++)
            {
                cmbMonth.Items.Insert(i - 1, i);
            }
        }

        private void LoadYearCombo()
        {
            // Lists the current year and the next four, five items in all.
            int year = System.DateTime.Today.Year;
            cmdYear.Items.Clear();

            int j = 0;
            for (int i = year; i < year + 5; i++)
            {
                cmdYear.Items.Insert(j, i);
                j++;
            }
        }
        #endregion

        /// <summary>
        /// Caps the payment at the balance: with 150 entered and a balance of 100, the box becomes
        /// "100". Text that does not parse counts as 0, so a bad payment is left alone unless the
        /// balance is negative, and a bad balance caps any positive payment to that text.
        /// </summary>
        private void txtPayment_Leave(object sender, EventArgs e)
        {
            double dubPayment = 0;
            double dubBalance = 0;
            if (!double.TryParse(txtPayment.Text, out dubPayment)) dubPayment = 0;
            if (!double.TryParse(txtAccountancy.Text, out dubBalance)) dubBalance = 0;
            if (dubPayment> dubBalance)
            {
                txtPayment.Text = txtAccountancy.Text;
            }

        }

        private void txtDateTokef_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtLast4Digits_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtApprovalCode_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }


    }
}
