/*
 * Collects a cheque payment: an amount, the cheque number, bank, snif and MisHeshbon fields, and a
 * date. btnCheck_Click validates the fields and, when all pass, closes the form through the hidden
 * OK button. Every input's key handler falls back to TipulKeyDown, so Enter moves focus forward,
 * Escape cancels and F1 opens help. A long string typed into the cheque number box is split by the
 * payment logic into the four cheque fields, and the checks then run at once. The controls are
 * internal, so code in the same assembly can set the balance label and read the entered values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Shops.BLL;
using Shops.Entities;

namespace Shops.PL
{
    public class ChequePayment : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hidden at start by the designer. Only btnCheck_Click shows and clicks it, and its
        /// DialogResult of OK then becomes the form's result.
        /// </summary>
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPayment;
        internal System.Windows.Forms.TextBox txtPayment;
        /// <summary>
        /// This is a Label, not a TextBox. It holds the balance that btnCheck_Click parses, and the
        /// designer starts it at "0".
        /// </summary>
        internal System.Windows.Forms.Label txtAccountancy;
        private System.Windows.Forms.Label lblAccountancy;
        private System.Windows.Forms.Label lblChequeNum;
        internal System.Windows.Forms.TextBox txtChequeNum;
        private System.Windows.Forms.Label lblBank;
        internal System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.Label lblSnif;
        internal System.Windows.Forms.TextBox txtSnif;
        private System.Windows.Forms.Label lblMisHeshbon;
        internal System.Windows.Forms.TextBox txtMisHeshbon;
        private System.Windows.Forms.Label lblDateTokef;
        internal System.Windows.Forms.DateTimePicker dtDateTotkef;
        internal System.Windows.Forms.Button btnCheck;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ChequePayment()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Shared key handling. Enter moves to the next tab stop, looking into nested controls and
        /// wrapping past the last one. Escape clicks Cancel, which closes with DialogResult.Cancel.
        /// F1 shows the help file.
        /// </summary>
        private void TipulKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            else
                if (e.KeyCode == Keys.Escape)
                    btnCancel.PerformClick();
                else
                    if (e.KeyCode == Keys.F1)
                        Help.ShowHelp(this, "eshkolbo.chm");
        }

        private void txtPayment_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void dtDateTotkef_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        #region 3 text boxes

        private void txtChequeNum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Text of 10 or fewer characters is treated as a plain cheque number, so Enter
                // just moves on. Only longer text is offered to the parser as a full cheque
                // string.
                if (txtChequeNum.Text.Trim().Length > 10)
                {
                    ChequeRec chequeRec = new ChequeRec();
                    chequeRec = AccessBLL.Default.Payment.DismantlingChequeString(txtChequeNum.Text.Trim());
                    // When the string parses, its parts replace the box contents and validation
                    // runs straight away. The early return stops TipulKeyDown from also moving
                    // focus. An invalid parse falls through, leaving the text unchanged.
                    if (chequeRec.IsValid)
                    {
                        txtChequeNum.Text = chequeRec.MisCheque;
                        txtBank.Text = chequeRec.Bank;
                        txtSnif.Text = chequeRec.Snif;
                        txtMisHeshbon.Text = chequeRec.MisHeshbon;
                        btnCheck.PerformClick();
                        return;
                    }
                }
            }
            TipulKeyDown(sender, e);
        }

        private void txtBank_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtSnif_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtMisHeshbon_KeyDown(object sender, KeyEventArgs e)
        {
            // MisHeshbon is the last field in tab order before the buttons, so Enter here runs
            // validation instead of moving focus.
            if (e.KeyCode == Keys.Enter)
                btnCheck.PerformClick();
            else
                TipulKeyDown(sender, e);
        }

        #endregion 3 text boxs
  
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                double SchumPrut = 0, Accountancy = 0, SchumChov = 0;

                // An empty box and text that does not parse as a number are both rejected.
                if (string.IsNullOrEmpty(txtPayment.Text) || !double.TryParse(txtPayment.Text, out SchumPrut))
                {
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.HovatCheque, "סכום"),
                            AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtPayment.Select();
                    txtPayment.SelectAll();
                    return;
                }

                try
                {
                    Accountancy = Convert.ToDouble(txtAccountancy.Text);
                }
                catch (Exception)
                {
                    Accountancy = 0;
                }

                //חישוב יתרת חוב להלכה
                SchumChov = Accountancy - SchumPrut;
                // A negative result means the payment is larger than the balance. For example,
                // balance 100 and payment 150.456 give -50.456, which rounds to -50.46. The
                // rounding keeps floating-point noise out of the limit comparison below.
                SchumChov = Math.Round(SchumChov, 2);

                if (SchumChov < 0)
                {
                    double Yitra = Math.Abs(SchumChov);
                    // Overpaying is allowed only up to SchumUpToCheque. Continuing the example, a
                    // limit of 50 rejects the excess of 50.46, while a limit of 60 accepts it.
                    if (Yitra > AccessBLL.Default.SchumUpToCheque)
                    {
                        MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.IlegalSchumForCheque,
                                AccessBLL.Default.ApplicationDescription,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                        txtPayment.Select();
                        txtPayment.SelectAll();
                        return;
                    }
                }

                // The remaining checks run in screen order. The first failure shows its message,
                // focuses and selects the offending box, and stops, so the user fixes one field at
                // a time.
                if (string.IsNullOrEmpty(txtChequeNum.Text))
                {
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.HovatCheque, "מספר השיק"),
                            AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtChequeNum.Select();
                    txtChequeNum.SelectAll();
                    return;
                }

                if (string.IsNullOrEmpty(txtBank.Text))
                {
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.HovatCheque, "בנק"),
                            AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtBank.Select();
                    txtBank.SelectAll();
                    return;
                }

                // Bank is checked for presence first and validity second, so an empty box gets the
                // field-required message rather than the invalid-bank one.
                if (!AccessBLL.Default.Payment.CheckIfBankIsValid(txtBank.Text))
                {
                    MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.InvalidBank,
                           AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtBank.Select();
                    txtBank.SelectAll();
                    return;
                }

                if (string.IsNullOrEmpty(txtSnif.Text))
                {
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.HovatCheque, "סניף"),
                            AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtSnif.Select();
                    txtSnif.SelectAll();
                    return;
                }

                if (string.IsNullOrEmpty(txtMisHeshbon.Text))
                {
                    MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.HovatCheque, "מספר חשבון"),
                            AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    txtMisHeshbon.Select();
                    txtMisHeshbon.SelectAll();
                    return;
                }

                // Button.PerformClick raises Click only when the button can be selected. The
                // hidden OK button must therefore be made visible first, or the form would not
                // close.
                btnOk.Visible = true;
                btnOk.PerformClick();
            }
            catch (Exception ex)
            {
                // Any unexpected error is logged and the form stays open with the amount selected,
                // so the user can retry.
                AccessBLL.Default.Log.WriteToFile(ex);
                txtPayment.SelectAll();
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                {
                    // components holds designer-created non-control components. The controls
                    // themselves are disposed by base.Dispose through the form's Controls
                    // collection.
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChequePayment));
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblPayment = new System.Windows.Forms.Label();
            txtPayment = new System.Windows.Forms.TextBox();
            txtAccountancy = new System.Windows.Forms.Label();
            lblAccountancy = new System.Windows.Forms.Label();
            lblChequeNum = new System.Windows.Forms.Label();
            txtChequeNum = new System.Windows.Forms.TextBox();
            lblBank = new System.Windows.Forms.Label();
            txtBank = new System.Windows.Forms.TextBox();
            lblSnif = new System.Windows.Forms.Label();
            txtSnif = new System.Windows.Forms.TextBox();
            lblMisHeshbon = new System.Windows.Forms.Label();
            txtMisHeshbon = new System.Windows.Forms.TextBox();
            lblDateTokef = new System.Windows.Forms.Label();
            dtDateTotkef = new System.Windows.Forms.DateTimePicker();
            btnCheck = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.BackColor = System.Drawing.Color.Transparent;
            btnOk.BackgroundImage = global::Shops.Properties.Resources.butt;
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            btnOk.ForeColor = System.Drawing.Color.White;
            btnOk.Location = new System.Drawing.Point(56, 51);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(71, 36);
            btnOk.TabIndex = 16;
            btnOk.Text = "אישור";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Visible = false;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Transparent;
            btnCancel.BackgroundImage = global::Shops.Properties.Resources.butt;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(118, 226);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(145, 36);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "ביטול";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblPayment
            // 
            lblPayment.BackColor = System.Drawing.Color.Transparent;
            lblPayment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblPayment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblPayment.Location = new System.Drawing.Point(339, 64);
            lblPayment.Name = "lblPayment";
            lblPayment.Size = new System.Drawing.Size(128, 19);
            lblPayment.TabIndex = 2;
            lblPayment.Text = "סכום:";
            // 
            // txtPayment
            // 
            txtPayment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            txtPayment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtPayment.Location = new System.Drawing.Point(199, 61);
            txtPayment.MaxLength = 50;
            txtPayment.Name = "txtPayment";
            txtPayment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtPayment.Size = new System.Drawing.Size(134, 26);
            txtPayment.TabIndex = 3;
            txtPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayment_KeyDown);
            // 
            // txtAccountancy
            // 
            txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtAccountancy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            txtAccountancy.Location = new System.Drawing.Point(201, 8);
            txtAccountancy.Name = "txtAccountancy";
            txtAccountancy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtAccountancy.Size = new System.Drawing.Size(121, 35);
            txtAccountancy.TabIndex = 1;
            txtAccountancy.Text = "0";
            // 
            // lblAccountancy
            // 
            lblAccountancy.BackColor = System.Drawing.Color.Transparent;
            lblAccountancy.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblAccountancy.ForeColor = System.Drawing.Color.Red;
            lblAccountancy.Location = new System.Drawing.Point(328, 19);
            lblAccountancy.Name = "lblAccountancy";
            lblAccountancy.Size = new System.Drawing.Size(128, 24);
            lblAccountancy.TabIndex = 0;
            lblAccountancy.Text = "יתרה";
            // 
            // lblChequeNum
            // 
            lblChequeNum.BackColor = System.Drawing.Color.Transparent;
            lblChequeNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblChequeNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblChequeNum.Location = new System.Drawing.Point(91, 186);
            lblChequeNum.Name = "lblChequeNum";
            lblChequeNum.Size = new System.Drawing.Size(89, 19);
            lblChequeNum.TabIndex = 10;
            lblChequeNum.Text = "מספר השיק";
            // 
            // txtChequeNum
            // 
            txtChequeNum.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            txtChequeNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtChequeNum.Location = new System.Drawing.Point(69, 157);
            txtChequeNum.MaxLength = 50;
            txtChequeNum.Name = "txtChequeNum";
            txtChequeNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtChequeNum.Size = new System.Drawing.Size(134, 26);
            txtChequeNum.TabIndex = 6;
            txtChequeNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtChequeNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChequeNum_KeyDown);
            // 
            // lblBank
            // 
            lblBank.BackColor = System.Drawing.Color.Transparent;
            lblBank.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblBank.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblBank.Location = new System.Drawing.Point(209, 186);
            lblBank.Name = "lblBank";
            lblBank.Size = new System.Drawing.Size(45, 19);
            lblBank.TabIndex = 11;
            lblBank.Text = "בנק";
            // 
            // txtBank
            // 
            txtBank.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            txtBank.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtBank.Location = new System.Drawing.Point(209, 157);
            txtBank.MaxLength = 6;
            txtBank.Name = "txtBank";
            txtBank.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtBank.Size = new System.Drawing.Size(52, 26);
            txtBank.TabIndex = 7;
            txtBank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBank_KeyDown);
            // 
            // lblSnif
            // 
            lblSnif.BackColor = System.Drawing.Color.Transparent;
            lblSnif.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblSnif.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblSnif.Location = new System.Drawing.Point(288, 186);
            lblSnif.Name = "lblSnif";
            lblSnif.Size = new System.Drawing.Size(52, 19);
            lblSnif.TabIndex = 12;
            lblSnif.Text = "סניף";
            // 
            // txtSnif
            // 
            txtSnif.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            txtSnif.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtSnif.Location = new System.Drawing.Point(267, 157);
            txtSnif.MaxLength = 6;
            txtSnif.Name = "txtSnif";
            txtSnif.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtSnif.Size = new System.Drawing.Size(99, 26);
            txtSnif.TabIndex = 8;
            txtSnif.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtSnif.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSnif_KeyDown);
            // 
            // lblMisHeshbon
            // 
            lblMisHeshbon.BackColor = System.Drawing.Color.Transparent;
            lblMisHeshbon.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblMisHeshbon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblMisHeshbon.Location = new System.Drawing.Point(402, 186);
            lblMisHeshbon.Name = "lblMisHeshbon";
            lblMisHeshbon.Size = new System.Drawing.Size(96, 19);
            lblMisHeshbon.TabIndex = 13;
            lblMisHeshbon.Text = "מספר חשבון";
            // 
            // txtMisHeshbon
            // 
            txtMisHeshbon.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            txtMisHeshbon.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            txtMisHeshbon.Location = new System.Drawing.Point(372, 157);
            txtMisHeshbon.MaxLength = 10;
            txtMisHeshbon.Name = "txtMisHeshbon";
            txtMisHeshbon.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtMisHeshbon.Size = new System.Drawing.Size(154, 26);
            txtMisHeshbon.TabIndex = 9;
            txtMisHeshbon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMisHeshbon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMisHeshbon_KeyDown);
            // 
            // lblDateTokef
            // 
            lblDateTokef.BackColor = System.Drawing.Color.Transparent;
            lblDateTokef.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblDateTokef.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            lblDateTokef.Location = new System.Drawing.Point(339, 105);
            lblDateTokef.Name = "lblDateTokef";
            lblDateTokef.Size = new System.Drawing.Size(128, 19);
            lblDateTokef.TabIndex = 4;
            lblDateTokef.Text = "תאריך פירעון:";
            // 
            // dtDateTotkef
            // 
            dtDateTotkef.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dtDateTotkef.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtDateTotkef.Location = new System.Drawing.Point(199, 105);
            dtDateTotkef.Name = "dtDateTotkef";
            dtDateTotkef.Size = new System.Drawing.Size(134, 26);
            dtDateTotkef.TabIndex = 5;
            dtDateTotkef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtDateTotkef_KeyDown);
            // 
            // btnCheck
            // 
            btnCheck.BackColor = System.Drawing.Color.Transparent;
            btnCheck.BackgroundImage = global::Shops.Properties.Resources.butt;
            btnCheck.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            btnCheck.ForeColor = System.Drawing.Color.White;
            btnCheck.Location = new System.Drawing.Point(318, 226);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new System.Drawing.Size(145, 36);
            btnCheck.TabIndex = 14;
            btnCheck.Text = "אישור";
            btnCheck.UseVisualStyleBackColor = false;
            btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // ChequePayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(595, 286);
            this.Controls.Add(btnCheck);
            this.Controls.Add(dtDateTotkef);
            this.Controls.Add(lblDateTokef);
            this.Controls.Add(lblMisHeshbon);
            this.Controls.Add(txtMisHeshbon);
            this.Controls.Add(lblSnif);
            this.Controls.Add(txtSnif);
            this.Controls.Add(lblBank);
            this.Controls.Add(txtBank);
            this.Controls.Add(lblChequeNum);
            this.Controls.Add(txtChequeNum);
            this.Controls.Add(lblPayment);
            this.Controls.Add(txtPayment);
            this.Controls.Add(txtAccountancy);
            this.Controls.Add(lblAccountancy);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChequePayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "המחאות";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
