/*
 * Presents the tender choices for a sale and records each tender through
 * AccessDAL.Default.Payment. It shows only the cash, credit, cheque and voucher buttons that
 * AccessBLL.Default.FormOfPayment allows. Every tender handler opens its own dialog seeded with
 * the outstanding amount in txtAccountancy and subtracts what was entered. It then updates static
 * PaymentDAL values such as SachPayment, Odef and IgulHagorot and writes the new remainder back.
 * Once the remainder reaches zero or below, btnOk is enabled and clicked, returning
 * DialogResult.OK. Focus handlers keep a red flat outline on the focused button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Shops.BLL;
using ApplicationMessages;
using Shops.DAL;

namespace Shops.PL
{
    public class Payment : Form
    {
        /// <summary>
        /// Although named like a text box, this is a Label holding the outstanding amount as text.
        /// The form itself writes it only after a recorded tender, so it must already contain a
        /// parsable number before any tender button is used, since every handler parses it directly
        /// or through its dialog.
        /// </summary>
        internal Label txtAccountancy;
        private Label lblAccountancy;
        internal Button btnCash;
        internal Button btnCheque;
        internal Button btnCredit;
        internal Button btnBack;
        internal Button btnOk;
        internal Button btnCancel;
        internal Button btnVoucher;
        /// <summary>
        /// Never shown. Its Checked state is set to true only by the voucher path when an Odef
        /// amount remains, and it is reset to false in SetLables.
        /// </summary>
        internal CheckBox cbPrintOdefVoucher;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets Form release the
        /// window itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout. Only the four tender buttons get Click handlers; btnOk,
        /// btnBack and btnCancel end the dialog purely through their DialogResult values (OK,
        /// Abort, Cancel). btnOk starts disabled, so the form cannot return OK before a tender
        /// settles the amount.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Payment));
            this.txtAccountancy = new System.Windows.Forms.Label();
            this.lblAccountancy = new System.Windows.Forms.Label();
            this.btnCash = new System.Windows.Forms.Button();
            this.btnCheque = new System.Windows.Forms.Button();
            this.btnCredit = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnVoucher = new System.Windows.Forms.Button();
            this.cbPrintOdefVoucher = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtAccountancy
            // 
            this.txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                               ((byte)(177)));
            this.txtAccountancy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.txtAccountancy.Location = new System.Drawing.Point(175, 15);
            this.txtAccountancy.Name = "txtAccountancy";
            this.txtAccountancy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAccountancy.Size = new System.Drawing.Size(121, 35);
            this.txtAccountancy.TabIndex = 1;
            // 
            // lblAccountancy
            // 
            this.lblAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountancy.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                               ((byte)(177)));
            this.lblAccountancy.ForeColor = System.Drawing.Color.Red;
            this.lblAccountancy.Location = new System.Drawing.Point(314, 26);
            this.lblAccountancy.Name = "lblAccountancy";
            this.lblAccountancy.Size = new System.Drawing.Size(128, 24);
            this.lblAccountancy.TabIndex = 0;
            // 
            // btnCash
            // 
            this.btnCash.BackColor = System.Drawing.Color.Transparent;
            this.btnCash.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnCash.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                        ((byte)(177)));
            this.btnCash.ForeColor = System.Drawing.Color.White;
            this.btnCash.Location = new System.Drawing.Point(163, 79);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(145, 36);
            this.btnCash.TabIndex = 2;
            this.btnCash.UseVisualStyleBackColor = false;
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
            this.btnCash.GotFocus += new System.EventHandler(this.btnCash_GotFocus);
            // 
            // btnCheque
            // 
            this.btnCheque.BackColor = System.Drawing.Color.Transparent;
            this.btnCheque.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnCheque.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                          ((byte)(177)));
            this.btnCheque.ForeColor = System.Drawing.Color.White;
            this.btnCheque.Location = new System.Drawing.Point(163, 195);
            this.btnCheque.Name = "btnCheque";
            this.btnCheque.Size = new System.Drawing.Size(145, 36);
            this.btnCheque.TabIndex = 4;
            this.btnCheque.UseVisualStyleBackColor = false;
            this.btnCheque.Click += new System.EventHandler(this.btnCheque_Click);
            this.btnCheque.GotFocus += new System.EventHandler(this.btnCheque_GotFocus);
            // 
            // btnCredit
            // 
            this.btnCredit.BackColor = System.Drawing.Color.Transparent;
            this.btnCredit.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnCredit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                          ((byte)(177)));
            this.btnCredit.ForeColor = System.Drawing.Color.White;
            this.btnCredit.Location = new System.Drawing.Point(163, 137);
            this.btnCredit.Name = "btnCredit";
            this.btnCredit.Size = new System.Drawing.Size(145, 36);
            this.btnCredit.TabIndex = 3;
            this.btnCredit.UseVisualStyleBackColor = false;
            this.btnCredit.Click += new System.EventHandler(this.btnCredit_Click);
            this.btnCredit.GotFocus += new System.EventHandler(this.btnCredit_GotFocus);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnBack.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                        ((byte)(177)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(163, 305);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(145, 36);
            this.btnBack.TabIndex = 6;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.GotFocus += new System.EventHandler(this.btnBack_GotFocus);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                      ((byte)(177)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(314, 305);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(147, 36);
            this.btnOk.TabIndex = 5;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.GotFocus += new System.EventHandler(this.btnOk_GotFocus);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                          ((byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(12, 305);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 36);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnVoucher
            // 
            this.btnVoucher.BackColor = System.Drawing.Color.Transparent;
            this.btnVoucher.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.butt));
            this.btnVoucher.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                           ((byte)(177)));
            this.btnVoucher.ForeColor = System.Drawing.Color.White;
            this.btnVoucher.Location = new System.Drawing.Point(163, 251);
            this.btnVoucher.Name = "btnVoucher";
            this.btnVoucher.Size = new System.Drawing.Size(145, 36);
            this.btnVoucher.TabIndex = 8;
            this.btnVoucher.UseVisualStyleBackColor = false;
            this.btnVoucher.Click += new System.EventHandler(this.btnVoucher_Click);
            this.btnVoucher.GotFocus += new System.EventHandler(this.btnVoucher_GotFocus);
            // 
            // cbPrintOdefVoucher
            // 
            this.cbPrintOdefVoucher.AutoSize = true;
            this.cbPrintOdefVoucher.Location = new System.Drawing.Point(420, 338);
            this.cbPrintOdefVoucher.Name = "cbPrintOdefVoucher";
            this.cbPrintOdefVoucher.Size = new System.Drawing.Size(15, 14);
            this.cbPrintOdefVoucher.TabIndex = 9;
            this.cbPrintOdefVoucher.UseVisualStyleBackColor = true;
            this.cbPrintOdefVoucher.Visible = false;
            // 
            // Payment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(Properties.Resources.pop_up_flat));
            this.ClientSize = new System.Drawing.Size(496, 353);
            this.Controls.Add(this.cbPrintOdefVoucher);
            this.Controls.Add(this.btnVoucher);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnCredit);
            this.Controls.Add(this.btnCheque);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.txtAccountancy);
            this.Controls.Add(this.lblAccountancy);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Payment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "צורת תשלום";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Released in Dispose. InitializeComponent never assigns it, so it stays null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        

        /// <summary>
        /// InitializeComponent must run first because SetLables writes to the controls it creates.
        /// </summary>
        public Payment()
        {
            
            InitializeComponent();
            SetLables();

        }
        /// <summary>
        /// Each GotFocus handler marks its own button with a red flat border and asks SetAllButt to
        /// return the other buttons to the standard look, so the highlight follows focus.
        /// </summary>
        private void btnCash_GotFocus(object sender, EventArgs e)
        {
            // The border colour is visible only once FlatStyle is Flat, which the next line sets.
            btnCash.FlatAppearance.BorderColor = Color.Red;
            btnCash.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnCash);
        }
        private void btnCredit_GotFocus(object sender, EventArgs e)
        {
            btnCredit.FlatAppearance.BorderColor = Color.Red;
            btnCredit.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnCredit);
        }
        private void btnVoucher_GotFocus(object sender, EventArgs e)
        {
            btnVoucher.FlatAppearance.BorderColor = Color.Red;
            btnVoucher.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnVoucher);
        }
        private void btnBack_GotFocus(object sender, EventArgs e)
        {
            btnBack.FlatAppearance.BorderColor = Color.Red;
            btnBack.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnBack);
        }
        private void btnCheque_GotFocus(object sender, EventArgs e)
        {
            btnCheque.FlatAppearance.BorderColor = Color.Red;
            btnCheque.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnCheque);
        }
        private void btnOk_GotFocus(object sender, EventArgs e)
        {
            btnOk.FlatAppearance.BorderColor = Color.Red;
            btnOk.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnOk);
        }
        /// <summary>
        /// Identifies the focused button by comparing its Text with each resource caption rather
        /// than by reference, so it relies on SetLables having assigned those captions. Every
        /// listed button whose caption differs from the focused one is reset to FlatStyle.Standard.
        /// btnCancel is not listed because it has no focus handler and never turns flat.
        /// </summary>
        private void SetAllButt(Button btnFocus)
        {
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnCashText) != 0)
                btnCash.FlatStyle = FlatStyle.Standard;
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnBackText) != 0)
                btnBack.FlatStyle = FlatStyle.Standard;
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnChequeText) != 0)
                btnCheque.FlatStyle = FlatStyle.Standard;
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnVoucherText) != 0)
                btnVoucher.FlatStyle = FlatStyle.Standard;
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnCreditText) != 0)
                btnCredit.FlatStyle = FlatStyle.Standard;
            if (btnFocus.Text.CompareTo(Properties.Resources.PaymentbtnOkText) != 0)
                btnOk.FlatStyle = FlatStyle.Standard;
        }
        /// <summary>
        /// Assigns the resource captions and chooses the visible tender buttons from
        /// AccessBLL.Default.FormOfPayment. btnOk, btnBack and btnCancel are not touched by the
        /// switch, so they keep their designer visibility.
        /// </summary>
        private void SetLables()
        {
            btnBack.Text = Properties.Resources.PaymentbtnBackText;
            btnCash.Text = Properties.Resources.PaymentbtnCashText;
            btnCheque.Text = Properties.Resources.PaymentbtnChequeText;
            btnCredit.Text = Properties.Resources.PaymentbtnCreditText;
            btnVoucher.Text = Properties.Resources.PaymentbtnVoucherText;
            // Each case sets all four tender buttons explicitly; for example, CashAndCheque shows
            // btnCash and btnCheque and hides btnCredit and btnVoucher. Nothing and any unlisted
            // value both hide all four, leaving only Back, OK and Cancel.
            switch (AccessBLL.Default.FormOfPayment)
            {
                case AccessBLL.FormOfPaymentRec.Nothing:
                    btnCash.Visible = false;
                    btnCredit.Visible = false;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCash:
                    btnCash.Visible = true;
                    btnCredit.Visible = false;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CashAndCredit:
                    btnCash.Visible = true;
                    btnCredit.Visible = true;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CashAndCheque:
                    btnCash.Visible = true;
                    btnCredit.Visible = false;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCredit:
                    btnCash.Visible = false;
                    btnCredit.Visible = true;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CreditAndCheque:
                    btnCash.Visible = false;
                    btnCredit.Visible = true;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCheque:
                    btnCash.Visible = false;
                    btnCredit.Visible = false;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.All:
                    btnCash.Visible = true;
                    btnCredit.Visible = true;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherOnly:
                    btnCash.Visible = false;
                    btnCredit.Visible = false;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.CreditAndChequeAndCash:
                    btnCash.Visible = true;
                    btnCredit.Visible = true;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = false;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCreditAndCheque:
                    btnCash.Visible = false;
                    btnCredit.Visible = true;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCredit:
                    btnCash.Visible = false;
                    btnCredit.Visible = true;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCheque:
                    btnCash.Visible = false;
                    btnCredit.Visible = false;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCredit:
                    btnCash.Visible = true;
                    btnCredit.Visible = true;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCheque:
                    btnCash.Visible = true;
                    btnCredit.Visible = false;
                    btnCheque.Visible = true;
                    btnVoucher.Visible = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCash:
                    btnCash.Visible = true;
                    btnCredit.Visible = false;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = true;
                    break;
                default:
                    btnCash.Visible = false;
                    btnCredit.Visible = false;
                    btnCheque.Visible = false;
                    btnVoucher.Visible = false;
                    break;
            }
            btnOk.Text = Properties.Resources.PaymentbtnOkText;
            Text = Properties.Resources.PaymentFormText;
            lblAccountancy.Text = Properties.Resources.PaymentlblAccountancyText;
            btnCancel.Text = Properties.Resources.PaymentbtnCancelText;
            cbPrintOdefVoucher.Checked = false;
        }
        /// <summary>
        /// Records a cash tender. On OK, the difference between the amount owed and the entered
        /// payment becomes the new remainder. Any overpayment is stored as Odef, and a small
        /// positive remainder below GetMinCoin is moved into igul.
        /// </summary>
        private void btnCash_Click(object sender, EventArgs e)
        {
            using (CashPayment cp = new CashPayment())
            {
                cp.txtAccountancy.Text = txtAccountancy.Text;
                if (cp.ShowDialog() == DialogResult.OK)
                {
                    // Set before parsing, so it remains true even when the payment text fails to
                    // parse and the handler returns early.
                    PaymentDAL.CanotDeleteSale = true;                    
                       
                        double dNewAccountancy = 0;
                        try
                        {
                            // A non-numeric amount or payment throws here. The handler then
                            // returns without recording anything and skips the btnOk check at the
                            // end.
                            dNewAccountancy = double.Parse(cp.txtAccountancy.Text) - double.Parse(cp.txtPayment.Text);
                        }
                        catch (Exception ex)
                        {
                            cp.Dispose();
                            return;
                        }
                        dNewAccountancy = Math.Round(dNewAccountancy, 2);
                        // Accumulated before AddCashPayment is called, so it counts the entered
                        // payment even if that call returns false.
                        PaymentDAL.SachPayment += double.Parse(cp.txtPayment.Text);
                        double min = AccessDAL.Default.Payment.GetMinCoin();
                        double toPay = 0;
                        double igul = 0;
                        double toSetOdef=0;
                        // toPay is capped at the amount owed. If 100 is owed and 120 is entered,
                        // dNewAccountancy is -20, toPay is 100 and toSetOdef becomes 20.
                        if (dNewAccountancy <= 0)
                            toPay = double.Parse(cp.txtAccountancy.Text);
                        else
                            toPay = double.Parse(cp.txtPayment.Text);
                        if (dNewAccountancy < 0)
                            toSetOdef += (dNewAccountancy * -1);
                        // A positive remainder smaller than GetMinCoin is treated as settled. With
                        // a minimum of 0.10 and 99.95 paid against 100, dNewAccountancy is 0.05,
                        // which moves to igul, and the remainder becomes 0, enabling btnOk. toPay
                        // was chosen before this step, so it stays 99.95.
                        if (dNewAccountancy < min && dNewAccountancy > 0)
                        {
                            igul = dNewAccountancy;
                            dNewAccountancy = 0;
                        }
                        else
                        {
                            // Otherwise igul comes from GetHefreshIgul applied to the overpayment
                            // (0 when nothing was overpaid) and is added to it, so the Odef stored
                            // below includes igul.
                            igul = AccessDAL.Default.Payment.GetHefreshIgul(toSetOdef);
                            toSetOdef += igul;
                        }
                        // These static values are written before AddCashPayment runs, whether or
                        // not that call succeeds.
                        Shops.DAL.PaymentDAL.Odef = toSetOdef;
                        Shops.DAL.PaymentDAL.IgulHagorot = igul;
                        if (AccessDAL.Default.Payment.AddCashPayment(toPay, igul, toSetOdef))
                        {                                                    
                            
                                // A negative remainder, e.g. -20 after an overpayment, is shown as
                                // is and also enables btnOk.
                                txtAccountancy.Text = dNewAccountancy.ToString();
                                // Disabling btnBack after any recorded tender removes the Abort
                                // result from then on; btnCancel stays available.
                                btnBack.Enabled = false;
                                if (dNewAccountancy <= 0)
                                    btnOk.Enabled = true;                             
                        }
                   
                }
                cp.Dispose();
            }
            // Clicking the enabled btnOk returns DialogResult.OK, so a tender that settles the
            // remainder finishes the whole payment without a further click. The other handlers end
            // the same way.
            if (btnOk.Enabled)
                btnOk.PerformClick();
            

        }
              

        /// <summary>
        /// Records a credit tender, prefilling the dialog with the outstanding amount both as the
        /// amount owed and as the suggested payment. Unlike cash, the remainder is not rounded, and
        /// any overpayment is added to the existing PaymentDAL.Odef rather than replacing it.
        /// </summary>
        private void btnCredit_Click(object sender, EventArgs e)
        {
            using (CreditPayment cp = new CreditPayment())
            {
                cp.txtAccountancy.Text = txtAccountancy.Text;
                cp.txtPayment.Text = txtAccountancy.Text;
                if (cp.ShowDialog() == DialogResult.OK)
                {

                        // Both static values change before AddCreditPayment runs, so they keep
                        // their new values on the failure path below as well.
                        PaymentDAL.CanotDeleteSale = true;
                        PaymentDAL.SachPayment += double.Parse(cp.txtPayment.Text);
                        double dNewAccountancy = double.Parse(cp.txtAccountancy.Text) - double.Parse(cp.txtPayment.Text);
                        double toPay = 0;
                        if (dNewAccountancy <= 0)
                            toPay = double.Parse(cp.txtAccountancy.Text);
                        else
                            toPay = double.Parse(cp.txtPayment.Text);
                        if (dNewAccountancy < 0)
                            PaymentDAL.Odef += (dNewAccountancy*-1);

                        // txtDateTokef is read as four digits: the first pair is the month and the
                        // second pair is passed unchanged to DateTime as the year. So "1226" gives
                        // month 12, year 26, day 1; text shorter than four characters throws.
                        DateTime dtDateTokef = new DateTime(int.Parse(cp.txtDateTokef.Text.Substring(2, 2)), int.Parse(cp.txtDateTokef.Text.Substring(0, 2)), 1);
                        double dSchumFirst = 0;
                        // An empty or non-numeric first amount counts as 0. The value is then
                        // divided by 100, so "2500" becomes 25.
                        if (!double.TryParse(cp.txtFirstSchum.Text, out dSchumFirst))
                            dSchumFirst = 0;
                        dSchumFirst /= 100;
                        if (AccessDAL.Default.Payment.AddCreditPayment(double.Parse(cp.txtPayment.Text), dSchumFirst,
                                                               int.Parse(cp.cmbNumPayments.Text), cp.txtCardId.Text,
                                                               cp.txtId.Text, cp.txtApprovalCode.Text, dtDateTokef,
                                                               cp.chkCredit.Checked, cp.txtAsmachta.Text, cp.txtSlikaCompany.Text))
                        {                                                      
                                txtAccountancy.Text = dNewAccountancy.ToString();
                                btnBack.Enabled = false;
                                if (dNewAccountancy <= 0)
                                    btnOk.Enabled = true;                            
                        }
                        else
                        {
                            // When AddCreditPayment returns false, the handler logs, shows a
                            // message and sends a business transaction for the same card with the
                            // payment amount negated. It then cancels the whole form.
                            AccessBLL.Default.Log.WriteToFile("Failed Adding Credit PayMent after Making Arkum Business --> Payment line 172");
                            AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.SlikaGoodTablesNot);                                                                                                    
                            PaymentDAL.CreditType credittype=new PaymentDAL.CreditType();
                            // A checked chkCredit gives CreditFixPayment, a payment count of
                            // exactly "1" gives RegularCredit, and any other count gives
                            // RegularPayment. The default value created above is always replaced.
                            if(cp.chkCredit.Checked)
                                credittype=PaymentDAL.CreditType.CreditFixPayment;
                            else if(cp.cmbNumPayments.Text.CompareTo("1")==0)
                                credittype=PaymentDAL.CreditType.RegularCredit;
                            else
                                credittype=PaymentDAL.CreditType.RegularPayment;
                            // The document number sent is one past the last one found for
                            // AccessBLL.Default.Moked.
                            int lastTeuda=AccessDAL.Default.Sales.GetLastTeudaForMoked(DataProperty.DataManage.DataTypes.DataBase,AccessBLL.Default.Moked)+1;
                            AccessDAL.Default.Payment.DoBusinessTransaction(lastTeuda, PaymentDAL.RetOp.ReturnWinCompleteStructure, cp.txtCardId.Text, cp.txtDateTokef.Text, double.Parse(cp.txtPayment.Text) * -1, 0,
                                "", cp.txtLast4Digits.Text.Trim(), cp.txtId.Text, PaymentDAL.TransCurrency.Shekel, credittype, "", 0, 0, int.Parse(cp.cmbNumPayments.Text), "אסמכתא פרטית", AccessBLL.Default.PaymentFile, "CS", PaymentDAL.J_Option.DoRegularBusinessTransaction, 0, "", AccessDAL.Default.Screen.MokedDescription, true);
                            // Ends the dialog with DialogResult.Cancel.
                            btnCancel.PerformClick();
                        }
                    
                }
                cp.Dispose();
            }
            if (btnOk.Enabled)
                btnOk.PerformClick();
            

        }

        /// <summary>
        /// Records a cheque tender, with the cheque date defaulting to today. The full rounded
        /// cheque amount is always passed as toPay, and any difference from the amount owed goes to
        /// igul rather than Odef.
        /// </summary>
        private void btnCheque_Click(object sender, EventArgs e)
        {
            using (ChequePayment cp = new ChequePayment())
            {
                cp.dtDateTotkef.Value = System.DateTime.Today;
                cp.txtAccountancy.Text = txtAccountancy.Text;
                if (cp.ShowDialog() == DialogResult.OK)
                {
                    PaymentDAL.CanotDeleteSale = true;
                    double dNewAccountancy = double.Parse(cp.txtAccountancy.Text) - double.Parse(cp.txtPayment.Text);
                    dNewAccountancy = Math.Round(dNewAccountancy, 2);
                    PaymentDAL.SachPayment += double.Parse(cp.txtPayment.Text);
                    double toPay = 0;
                    double igul = 0;
                    toPay = double.Parse(cp.txtPayment.Text);
                    toPay = Math.Round(toPay, 2);
                    // An overpayment gives a negative igul: 105 against 100 gives igul -5. A
                    // shortfall up to SchumDownToCheque gives a positive igul: with a limit of 1,
                    // 99.50 against 100 gives igul 0.50. In both cases the remainder becomes 0 and
                    // btnOk is enabled; a larger shortfall leaves igul at 0 and the remainder
                    // open.
                    if (dNewAccountancy < 0)
                    {
                        igul = dNewAccountancy;
                        dNewAccountancy = 0;
                    }
                    else if (dNewAccountancy <= BLL.AccessBLL.Default.SchumDownToCheque && dNewAccountancy > 0)
                    {
                        igul = dNewAccountancy;
                        dNewAccountancy = 0;
                    }
                    // IgulHagorot is set before AddChequePayment runs, and unlike the cash and
                    // voucher paths, Odef is not touched here.
                    PaymentDAL.IgulHagorot = igul;
                    if (AccessDAL.Default.Payment.AddChequePayment(toPay, cp.txtBank.Text,
                                                            cp.txtSnif.Text, cp.txtMisHeshbon.Text,
                                                            cp.txtChequeNum.Text, cp.dtDateTotkef.Value, igul)) {
                            txtAccountancy.Text = dNewAccountancy.ToString();
                            btnBack.Enabled = false;
                            if (dNewAccountancy <= 0)
                                btnOk.Enabled = true;
                    
                    }
                   
                }
                cp.Dispose();
            }
            if (btnOk.Enabled)
                btnOk.PerformClick();
        }


        /// <summary>
        /// Records a voucher tender. A negative outstanding amount skips the dialog: it is rounded
        /// and passed straight to AddVoucherPayment with SalesDAL.HeshbonitKabala, and success
        /// completes the form.
        /// </summary>
        private void btnVoucher_Click(object sender, EventArgs e)
        {
            // Parses the label directly, so a non-numeric value throws here rather than being
            // caught.
            double acc = double.Parse(txtAccountancy.Text);
            acc = Math.Round(acc, 2);
            if (acc < 0)
            {
                if (AccessDAL.Default.Payment.AddVoucherPayment(acc, SalesDAL.HeshbonitKabala.ToString()))
                {
                    btnOk.Enabled = true;
                    btnOk.PerformClick();
                }
            }
            else
            {
                // A zero or positive amount follows the cash pattern, except that igul always
                // stays 0 and Odef is assigned only the overpaid amount.
                using (VoucherPayment vp = new VoucherPayment())
                {
                    vp.txtAccountancy.Text = txtAccountancy.Text;
                    if (vp.ShowDialog() == DialogResult.OK)
                    {
                        PaymentDAL.CanotDeleteSale = true;
                        
                        
                            double dNewAccountancy = 0;
                            try
                            {
                                dNewAccountancy = double.Parse(vp.txtAccountancy.Text) - double.Parse(vp.txtPayment.Text);
                            }
                            catch (Exception ex)
                            {
                                vp.Dispose();
                                return;
                            }
                            dNewAccountancy = Math.Round(dNewAccountancy, 2);
                            PaymentDAL.SachPayment += double.Parse(vp.txtPayment.Text);
                            double min = AccessDAL.Default.Payment.GetMinCoin();
                            acc = 0;
                            double igul = 0;
                            double toSetOdef = 0;
                            // acc is reused as the amount to record, capped at the amount owed as
                            // in the cash path.
                            if (dNewAccountancy <= 0)
                                acc = double.Parse(vp.txtAccountancy.Text);
                            else
                                acc = double.Parse(vp.txtPayment.Text);
                            if (dNewAccountancy < 0)
                                toSetOdef += (dNewAccountancy * -1);
                            PaymentDAL.Odef = toSetOdef;
                            PaymentDAL.IgulHagorot = igul;
                            // An overpayment, e.g. 50 paid against 40 leaving Odef at 10, checks
                            // the hidden cbPrintOdefVoucher. It is set before
                            // AddChargeVoucherPayment and stays checked even if that call fails.
                            if (toSetOdef>0)
                                cbPrintOdefVoucher.Checked = true;
                            if (AccessDAL.Default.Payment.AddChargeVoucherPayment(acc, vp.txtVocherNumber.Text.Trim(), toSetOdef))
                            {
                                
                                    txtAccountancy.Text = dNewAccountancy.ToString();
                                    btnBack.Enabled = false;
                                    if (dNewAccountancy <= 0)
                                        btnOk.Enabled = true;
                                
                            }
                        
                    }
                    vp.Dispose();
                }
                // Applies only to the dialog path; the negative-amount path clicks btnOk itself.
                if (btnOk.Enabled)
                    btnOk.PerformClick();
               
            }

        }

    }
}
