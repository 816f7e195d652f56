/*
 * Shows a dialog that lets the user pick allowed payment methods (cash, credit, cheque, voucher)
 * plus an "all" toggle. On load, DisplayCheckBoxs ticks the boxes from
 * AccessBLL.Default.FormOfPayment and hides methods that AccessBLL.Default.FormOfPaymentFromReg
 * does not allow, unless ShowAll is set. Every control's KeyDown goes through TipulKeyDown: Return
 * moves focus, Escape clicks Cancel, F1 opens help, and Ctrl+R asks for a password before setting
 * ShowAll and redrawing the boxes. OK and Cancel carry DialogResult values, and the chosen states
 * stay readable through the internal checkbox fields.
 */
namespace Shops.PL
{
    #region "Using"
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Shops.BLL;
    #endregion

    /// <summary>
    /// Payment Form - Select Payment Methods.
    /// </summary>
    public class PaymentReg : System.Windows.Forms.Form
    {
        #region "Property"
        /// <summary>
        /// When true, DisplayCheckBoxs makes all five checkboxes visible whatever
        /// FormOfPaymentFromReg says. It is read only inside DisplayCheckBoxs, so it must be set
        /// before the form loads, or be followed by a DisplayCheckBoxs call as ChangeRishumPayment
        /// does.
        /// </summary>
        public bool ShowAll
        {
            get { return this.m_ShowAll; }
            set { this.m_ShowAll = value; }
        }
        /// <summary>
        /// Backing field for ShowAll; false by default, so the registered payment form limits what
        /// is shown.
        /// </summary>
        private bool m_ShowAll = false;
        #endregion

        #region " Windows Form Designer generated code "

        /// <summary>
        /// The controls below exist only after InitializeComponent runs, so no code may touch them
        /// before this call.
        /// </summary>
        public PaymentReg()
            : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any constructor code after InitializeComponent call

        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer path
            // where disposing is false.
            if (disposing)
            {
                // InitializeComponent never assigns components, so it can stay null and must be
                // checked.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal System.Windows.Forms.CheckBox chkCash;
        internal System.Windows.Forms.CheckBox chkCredit;
        internal System.Windows.Forms.CheckBox chkCheque;
        internal System.Windows.Forms.CheckBox chkAll;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.CheckBox chkVoucher;
        /// <summary>
        /// Tab order runs chkAll 0, chkCash 1, chkCredit 2, chkCheque 3, btnOk 4, btnCancel 5,
        /// chkVoucher 6. The Return handling in TipulKeyDown follows this order, so changing a
        /// TabIndex changes where Enter moves focus. chkAll is the only control with a Click
        /// handler, and every control routes KeyDown to TipulKeyDown.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentReg));
            this.chkCash = new System.Windows.Forms.CheckBox();
            this.chkCredit = new System.Windows.Forms.CheckBox();
            this.chkCheque = new System.Windows.Forms.CheckBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkVoucher = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkCash
            // 
            this.chkCash.BackColor = System.Drawing.Color.Transparent;
            this.chkCash.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkCash.Location = new System.Drawing.Point(174, 35);
            this.chkCash.Name = "chkCash";
            this.chkCash.Size = new System.Drawing.Size(161, 18);
            this.chkCash.TabIndex = 1;
            this.chkCash.Text = "מזומן";
            this.chkCash.UseVisualStyleBackColor = false;
            this.chkCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkCash_KeyDown);
            // 
            // chkCredit
            // 
            this.chkCredit.BackColor = System.Drawing.Color.Transparent;
            this.chkCredit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkCredit.Location = new System.Drawing.Point(174, 59);
            this.chkCredit.Name = "chkCredit";
            this.chkCredit.Size = new System.Drawing.Size(161, 18);
            this.chkCredit.TabIndex = 2;
            this.chkCredit.Text = "כרטיסי אשראי";
            this.chkCredit.UseVisualStyleBackColor = false;
            this.chkCredit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkCredit_KeyDown);
            // 
            // chkCheque
            // 
            this.chkCheque.BackColor = System.Drawing.Color.Transparent;
            this.chkCheque.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkCheque.Location = new System.Drawing.Point(174, 83);
            this.chkCheque.Name = "chkCheque";
            this.chkCheque.Size = new System.Drawing.Size(161, 18);
            this.chkCheque.TabIndex = 3;
            this.chkCheque.Text = "המחאות";
            this.chkCheque.UseVisualStyleBackColor = false;
            this.chkCheque.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkCheque_KeyDown);
            // 
            // chkAll
            // 
            this.chkAll.BackColor = System.Drawing.Color.Transparent;
            this.chkAll.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkAll.Location = new System.Drawing.Point(174, 11);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(161, 18);
            this.chkAll.TabIndex = 0;
            this.chkAll.Text = "הכל";
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.Click += new System.EventHandler(this.chkAll_Click);
            this.chkAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkAll_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(190, 149);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(145, 36);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "אישור";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnOk_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(16, 149);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(147, 36);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ביטול";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancel_KeyDown);
            // 
            // chkVoucher
            // 
            this.chkVoucher.BackColor = System.Drawing.Color.Transparent;
            this.chkVoucher.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkVoucher.Location = new System.Drawing.Point(174, 107);
            this.chkVoucher.Name = "chkVoucher";
            this.chkVoucher.Size = new System.Drawing.Size(161, 18);
            this.chkVoucher.TabIndex = 6;
            this.chkVoucher.Text = "שובר זיכוי";
            this.chkVoucher.UseVisualStyleBackColor = false;
            this.chkVoucher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkVoucher_KeyDown);
            // 
            // PaymentReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(358, 197);
            this.Controls.Add(this.chkVoucher);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.chkCheque);
            this.Controls.Add(this.chkCredit);
            this.Controls.Add(this.chkCash);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PaymentReg";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "הגדרת אפשרויות תשלום";
            this.Load += new System.EventHandler(this.PaymentReg_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region "Events"
        /// <summary>
        /// Copies chkAll's new state onto the four method boxes. Ticking the four boxes one by one
        /// does not update chkAll. Setting chkAll.Checked from code, as DisplayCheckBoxs does,
        /// raises CheckedChanged but not Click, so it does not cascade through here.
        /// </summary>
        private void chkAll_Click(object sender, System.EventArgs e)
        {
            if (this.chkAll.Checked)
            {
                this.chkCash.Checked = true;
                this.chkCheque.Checked = true;
                this.chkCredit.Checked = true;
                this.chkVoucher.Checked = true;
            }
            else
            {
                this.chkCash.Checked = false;
                this.chkCheque.Checked = false;
                this.chkCredit.Checked = false;
                this.chkVoucher.Checked = false;
            }
        }

        /// <summary>
        /// Runs in two passes. The first switch sets Checked from FormOfPayment; the second sets
        /// Visible from FormOfPaymentFromReg, or shows everything when ShowAll is true. Cases
        /// before All do not touch chkAll.Checked, so it keeps whatever state it had.
        /// </summary>
        private void DisplayCheckBoxs()
        {
            // Only the record in the form reg that be can using.
            switch (AccessBLL.Default.FormOfPayment)
            {
                // Example: OnlyCash leaves only chkCash ticked. Each case spells out all four
                // method boxes, so no earlier state leaks through for them.
                case AccessBLL.FormOfPaymentRec.Nothing:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCash:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CashAndCredit:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = true;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CashAndCheque:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCredit:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = true;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.CreditAndCheque:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = true;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.OnlyCheque:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
                // All is the only case that ticks chkAll. It matches what chkAll_Click would
                // produce by hand.
                case AccessBLL.FormOfPaymentRec.All:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = true;
                    this.chkAll.Checked = true;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.CreditAndChequeAndCash:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = true;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherOnly:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = false;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCreditAndCheque:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = true;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCredit:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = true;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCheque:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = false;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCredit:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = true;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCheque:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = true;
                    this.chkCredit.Checked = false;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                case AccessBLL.FormOfPaymentRec.VoucherAndCash:
                    this.chkCash.Checked = true;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = false;
                    this.chkAll.Checked = false;
                    this.chkVoucher.Checked = true;
                    break;
                // An unknown value clears the four method boxes, the same as Nothing.
                default:
                    this.chkCash.Checked = false;
                    this.chkCheque.Checked = false;
                    this.chkCredit.Checked = false;
                    this.chkVoucher.Checked = false;
                    break;
            }


            // Display only the pressible ways.
            if (this.ShowAll)
            {
                // ShowAll changes only visibility; the ticks set by the first switch stay as they
                // were.
                this.chkAll.Visible = true;
                this.chkCash.Visible = true;
                this.chkCheque.Visible = true;
                this.chkCredit.Visible = true;
                this.chkVoucher.Visible = true;
            }
            else
            {
                // The second switch hides methods not in the registered form. Some non-voucher
                // cases also clear the hidden boxes, but the voucher cases change only Visible.
                // Example: FormOfPayment All with FromReg CashAndCredit unticks and hides
                // chkCheque. chkVoucher is hidden but stays ticked, and chkAll is hidden but stays
                // ticked.
                switch (AccessBLL.Default.FormOfPaymentFromReg)
                {
                    case AccessBLL.FormOfPaymentRec.OnlyCash:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Checked = false;
                        this.chkCredit.Checked = false;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = false;
                        break;
                    case AccessBLL.FormOfPaymentRec.CashAndCredit:
                        this.chkCheque.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = false;
                        break;
                    case AccessBLL.FormOfPaymentRec.CashAndCheque:
                        this.chkCredit.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = false;
                        break;
                    case AccessBLL.FormOfPaymentRec.OnlyCredit:
                        this.chkCash.Checked = false;
                        this.chkCheque.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = false;
                        break;
                    case AccessBLL.FormOfPaymentRec.CreditAndCheque:
                        this.chkCash.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = false;
                        break;
                    case AccessBLL.FormOfPaymentRec.OnlyCheque:
                        this.chkCash.Checked = false;
                        this.chkCredit.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = false;
                        break;
                    // This case forces cash and credit to ticked instead of clearing anything.
                    // Cheque keeps the tick from the first switch.
                    case AccessBLL.FormOfPaymentRec.CreditAndChequeAndCash:
                        this.chkCash.Checked = true;
                        this.chkCredit.Checked = true;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = false;
                        break;
                    // All shows every box, the same as ShowAll, including chkAll.
                    case AccessBLL.FormOfPaymentRec.All:
                        this.chkAll.Visible = true;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherOnly:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCreditAndCheque:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCredit:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCheque:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCredit:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = true;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCheque:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = true;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = true;
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCash:
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = true;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = true;
                        break;
                    // An unrecognised registered form hides every box and unticks cash, cheque and
                    // credit. chkVoucher and chkAll keep their Checked state.
                    default:
                        this.chkCash.Checked = false;
                        this.chkCheque.Checked = false;
                        this.chkCredit.Checked = false;
                        this.chkAll.Visible = false;
                        this.chkCash.Visible = false;
                        this.chkCheque.Visible = false;
                        this.chkCredit.Visible = false;
                        this.chkVoucher.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The boxes are laid out once, at load. ShowAll and the two AccessBLL payment values must
        /// be in place before the form is shown.
        /// </summary>
        private void PaymentReg_Load(object sender, System.EventArgs e)
        {
            this.DisplayCheckBoxs();
        }

        // To Change Access Record - Define.
        private void ChangeRishumPayment()
        {
            // The password form gets the caption shown to the user. Only a true result unlocks the
            // full list.
            bool bOk = AccessBLL.Default.Screen.ShowPaymentPwdForm("סיסמת גישה לצורת תשלום");
            if (bOk)
            {
                // ShowAll is set before the redraw because DisplayCheckBoxs reads it.
                ShowAll = true;
                this.DisplayCheckBoxs();
            }
            else
                ShowAll = false;
        }
        #endregion

        #region "KeyDown Events"
        /// <summary>
        /// Each KeyDown handler only forwards to TipulKeyDown, so key handling stays in one place.
        /// </summary>
        private void chkAll_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        /// <summary>
        /// Handles keys the same way for whichever control has focus. Return and Escape return
        /// early. F1 falls through to the Ctrl+R check, which cannot match F1.
        /// </summary>
        private void TipulKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Moves forward through tab stops, including nested controls, and wraps. Enter on
                // chkVoucher (TabIndex 6) goes back to chkAll (0).
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // btnCancel has DialogResult.Cancel, so clicking it from code closes a modal
                // dialog with that result.
                this.btnCancel.PerformClick();
                return;
            }
            else
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F1)
                {
                    // Opens the named help file relative to the working directory.
                    Help.ShowHelp(this, "eshkolbo.chm");
                }
                // Ctrl+R is the only way to reach ChangeRishumPayment. Without the Control check,
                // a plain R key would open the password prompt.
                if (e.KeyCode == System.Windows.Forms.Keys.R && e.Control)
                {
                    this.ChangeRishumPayment();
                    return;
                }
            }
        }

        /// <summary>
        /// Same forwarding as chkAll_KeyDown. The credit, cheque, OK, Cancel and voucher handlers
        /// below do the same.
        /// </summary>
        private void chkCash_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        private void chkCredit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        private void chkCheque_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        private void btnOk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        private void btnCancel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }

        private void chkVoucher_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.TipulKeyDown(sender, e);
        }
        #endregion
    }
}
