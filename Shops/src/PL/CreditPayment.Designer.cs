namespace Shops.PL
{
    partial class CreditPayment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditPayment));
            this.txtAccountancy = new System.Windows.Forms.Label();
            this.lblAccountancy = new System.Windows.Forms.Label();
            this.lblPayment = new System.Windows.Forms.Label();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.btnManual = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtCreditCard = new System.Windows.Forms.TextBox();
            this.lblNumPayments = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.lblCreditCard = new System.Windows.Forms.Label();
            this.cmbNumPayments = new System.Windows.Forms.ComboBox();
            this.lblCredit = new System.Windows.Forms.Label();
            this.chkCredit = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtFirstSchum = new System.Windows.Forms.TextBox();
            this.txtCardId = new System.Windows.Forms.TextBox();
            this.gbManual = new System.Windows.Forms.GroupBox();
            this.txtLast4Digits = new System.Windows.Forms.TextBox();
            this.lblLast4Digits = new System.Windows.Forms.Label();
            this.txtApprovalCode = new System.Windows.Forms.TextBox();
            this.lblApprovalCode = new System.Windows.Forms.Label();
            this.txtDateTokef = new System.Windows.Forms.MaskedTextBox();
            this.lblDateTokef = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.cmdYear = new System.Windows.Forms.ComboBox();
            this.txtAsmachta = new System.Windows.Forms.TextBox();
            this.txtSlikaCompany = new System.Windows.Forms.TextBox();
            this.gbManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAccountancy
            // 
            this.txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtAccountancy.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtAccountancy.Location = new System.Drawing.Point(236, 9);
            this.txtAccountancy.Name = "txtAccountancy";
            this.txtAccountancy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAccountancy.Size = new System.Drawing.Size(121, 35);
            this.txtAccountancy.TabIndex = 1;
            this.txtAccountancy.Text = "0";
            // 
            // lblAccountancy
            // 
            this.lblAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountancy.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblAccountancy.ForeColor = System.Drawing.Color.Red;
            this.lblAccountancy.Location = new System.Drawing.Point(363, 19);
            this.lblAccountancy.Name = "lblAccountancy";
            this.lblAccountancy.Size = new System.Drawing.Size(128, 24);
            this.lblAccountancy.TabIndex = 0;
            this.lblAccountancy.Text = "יתרה";
            // 
            // lblPayment
            // 
            this.lblPayment.BackColor = System.Drawing.Color.Transparent;
            this.lblPayment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblPayment.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblPayment.Location = new System.Drawing.Point(617, 67);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Size = new System.Drawing.Size(124, 19);
            this.lblPayment.TabIndex = 2;
            this.lblPayment.Text = "סכום לתשלום:";
            // 
            // txtPayment
            // 
            this.txtPayment.BackColor = System.Drawing.SystemColors.Window;
            this.txtPayment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtPayment.Location = new System.Drawing.Point(452, 64);
            this.txtPayment.MaxLength = 50;
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPayment.Size = new System.Drawing.Size(159, 26);
            this.txtPayment.TabIndex = 3;
            this.txtPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayment_KeyDown);
            this.txtPayment.Leave += new System.EventHandler(this.txtPayment_Leave);
            // 
            // btnManual
            // 
            this.btnManual.BackColor = System.Drawing.Color.Transparent;
            this.btnManual.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnManual.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnManual.ForeColor = System.Drawing.Color.White;
            this.btnManual.Location = new System.Drawing.Point(375, 306);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(145, 36);
            this.btnManual.TabIndex = 13;
            this.btnManual.Text = "ביצוע";
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(175, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 36);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "ביטול";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // txtCreditCard
            // 
            this.txtCreditCard.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtCreditCard.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCreditCard.Location = new System.Drawing.Point(340, 207);
            this.txtCreditCard.MaxLength = 50;
            this.txtCreditCard.Name = "txtCreditCard";
            this.txtCreditCard.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCreditCard.Size = new System.Drawing.Size(271, 26);
            this.txtCreditCard.TabIndex = 11;
            this.txtCreditCard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCreditCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreditCard_KeyDown);
            this.txtCreditCard.Leave += new System.EventHandler(this.txtCreditCard_Leave);
            this.txtCreditCard.Enter += new System.EventHandler(this.txtCreditCard_Enter);
            this.txtCreditCard.LostFocus += new System.EventHandler(this.txtCreditCard_LostFocus);
            // 
            // lblNumPayments
            // 
            this.lblNumPayments.BackColor = System.Drawing.Color.Transparent;
            this.lblNumPayments.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblNumPayments.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblNumPayments.Location = new System.Drawing.Point(617, 132);
            this.lblNumPayments.Name = "lblNumPayments";
            this.lblNumPayments.Size = new System.Drawing.Size(124, 19);
            this.lblNumPayments.TabIndex = 6;
            this.lblNumPayments.Text = "מספר תשלומים:";
            // 
            // lblId
            // 
            this.lblId.BackColor = System.Drawing.Color.Transparent;
            this.lblId.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblId.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblId.Location = new System.Drawing.Point(617, 174);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(124, 19);
            this.lblId.TabIndex = 8;
            this.lblId.Text = "ת.ז:";
            // 
            // txtId
            // 
            this.txtId.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtId.Location = new System.Drawing.Point(452, 171);
            this.txtId.MaxLength = 50;
            this.txtId.Name = "txtId";
            this.txtId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtId.Size = new System.Drawing.Size(159, 26);
            this.txtId.TabIndex = 9;
            this.txtId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtId_KeyDown);
            // 
            // lblCreditCard
            // 
            this.lblCreditCard.BackColor = System.Drawing.Color.Transparent;
            this.lblCreditCard.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblCreditCard.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblCreditCard.Location = new System.Drawing.Point(617, 210);
            this.lblCreditCard.Name = "lblCreditCard";
            this.lblCreditCard.Size = new System.Drawing.Size(124, 19);
            this.lblCreditCard.TabIndex = 10;
            this.lblCreditCard.Text = "מספר כרטיס:";
            // 
            // cmbNumPayments
            // 
            this.cmbNumPayments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumPayments.Font = new System.Drawing.Font("Arial", 12F);
            this.cmbNumPayments.FormattingEnabled = true;
            this.cmbNumPayments.Location = new System.Drawing.Point(545, 129);
            this.cmbNumPayments.Name = "cmbNumPayments";
            this.cmbNumPayments.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbNumPayments.Size = new System.Drawing.Size(66, 26);
            this.cmbNumPayments.TabIndex = 7;
            this.cmbNumPayments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbNumPayments_KeyDown);
            // 
            // lblCredit
            // 
            this.lblCredit.BackColor = System.Drawing.Color.Transparent;
            this.lblCredit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblCredit.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblCredit.Location = new System.Drawing.Point(617, 102);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(124, 19);
            this.lblCredit.TabIndex = 4;
            this.lblCredit.Text = "קרדיט:";
            // 
            // chkCredit
            // 
            this.chkCredit.AutoSize = true;
            this.chkCredit.BackColor = System.Drawing.Color.Transparent;
            this.chkCredit.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkCredit.Location = new System.Drawing.Point(596, 106);
            this.chkCredit.Name = "chkCredit";
            this.chkCredit.Size = new System.Drawing.Size(15, 14);
            this.chkCredit.TabIndex = 5;
            this.chkCredit.UseVisualStyleBackColor = false;
            this.chkCredit.CheckedChanged += new System.EventHandler(this.chkCredit_CheckedChanged);
            this.chkCredit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkCredit_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Shops.Properties.Resources.buttSmall;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(555, 306);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 36);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "אישור";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Visible = false;
            // 
            // txtFirstSchum
            // 
            this.txtFirstSchum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtFirstSchum.Location = new System.Drawing.Point(10, 12);
            this.txtFirstSchum.MaxLength = 50;
            this.txtFirstSchum.Name = "txtFirstSchum";
            this.txtFirstSchum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFirstSchum.Size = new System.Drawing.Size(28, 26);
            this.txtFirstSchum.TabIndex = 17;
            this.txtFirstSchum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFirstSchum.Visible = false;
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCardId.Location = new System.Drawing.Point(44, 12);
            this.txtCardId.MaxLength = 50;
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCardId.Size = new System.Drawing.Size(28, 26);
            this.txtCardId.TabIndex = 16;
            this.txtCardId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCardId.Visible = false;
            // 
            // gbManual
            // 
            this.gbManual.BackColor = System.Drawing.Color.Transparent;
            this.gbManual.Controls.Add(this.txtLast4Digits);
            this.gbManual.Controls.Add(this.lblLast4Digits);
            this.gbManual.Controls.Add(this.txtApprovalCode);
            this.gbManual.Controls.Add(this.lblApprovalCode);
            this.gbManual.Controls.Add(this.txtDateTokef);
            this.gbManual.Controls.Add(this.lblDateTokef);
            this.gbManual.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.gbManual.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.gbManual.Location = new System.Drawing.Point(12, 64);
            this.gbManual.Name = "gbManual";
            this.gbManual.Size = new System.Drawing.Size(322, 184);
            this.gbManual.TabIndex = 12;
            this.gbManual.TabStop = false;
            this.gbManual.Text = "נתוני כרטיס";
            // 
            // txtLast4Digits
            // 
            this.txtLast4Digits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtLast4Digits.Location = new System.Drawing.Point(91, 69);
            this.txtLast4Digits.MaxLength = 50;
            this.txtLast4Digits.Name = "txtLast4Digits";
            this.txtLast4Digits.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLast4Digits.Size = new System.Drawing.Size(81, 26);
            this.txtLast4Digits.TabIndex = 3;
            this.txtLast4Digits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLast4Digits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLast4Digits_KeyDown);
            // 
            // lblLast4Digits
            // 
            this.lblLast4Digits.BackColor = System.Drawing.Color.Transparent;
            this.lblLast4Digits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLast4Digits.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblLast4Digits.Location = new System.Drawing.Point(178, 72);
            this.lblLast4Digits.Name = "lblLast4Digits";
            this.lblLast4Digits.Size = new System.Drawing.Size(126, 19);
            this.lblLast4Digits.TabIndex = 2;
            this.lblLast4Digits.Text = "4 ספרות אחרונות:";
            // 
            // txtApprovalCode
            // 
            this.txtApprovalCode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtApprovalCode.Location = new System.Drawing.Point(13, 107);
            this.txtApprovalCode.MaxLength = 50;
            this.txtApprovalCode.Name = "txtApprovalCode";
            this.txtApprovalCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtApprovalCode.Size = new System.Drawing.Size(159, 26);
            this.txtApprovalCode.TabIndex = 5;
            this.txtApprovalCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtApprovalCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtApprovalCode_KeyDown);
            // 
            // lblApprovalCode
            // 
            this.lblApprovalCode.BackColor = System.Drawing.Color.Transparent;
            this.lblApprovalCode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblApprovalCode.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblApprovalCode.Location = new System.Drawing.Point(178, 110);
            this.lblApprovalCode.Name = "lblApprovalCode";
            this.lblApprovalCode.Size = new System.Drawing.Size(124, 19);
            this.lblApprovalCode.TabIndex = 4;
            this.lblApprovalCode.Text = "קוד אישור:";
            // 
            // txtDateTokef
            // 
            this.txtDateTokef.Culture = new System.Globalization.CultureInfo("he-IL");
            this.txtDateTokef.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtDateTokef.Location = new System.Drawing.Point(120, 34);
            this.txtDateTokef.Mask = "00/00";
            this.txtDateTokef.Name = "txtDateTokef";
            this.txtDateTokef.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDateTokef.Size = new System.Drawing.Size(52, 26);
            this.txtDateTokef.TabIndex = 1;
            this.txtDateTokef.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtDateTokef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDateTokef_KeyDown);
            // 
            // lblDateTokef
            // 
            this.lblDateTokef.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTokef.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDateTokef.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblDateTokef.Location = new System.Drawing.Point(178, 37);
            this.lblDateTokef.Name = "lblDateTokef";
            this.lblDateTokef.Size = new System.Drawing.Size(124, 19);
            this.lblDateTokef.TabIndex = 0;
            this.lblDateTokef.Text = "תאריך תוקף:";
            // 
            // cmbMonth
            // 
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.Font = new System.Drawing.Font("Arial", 12F);
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Location = new System.Drawing.Point(44, 278);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbMonth.Size = new System.Drawing.Size(66, 26);
            this.cmbMonth.TabIndex = 18;
            // 
            // cmdYear
            // 
            this.cmdYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdYear.Font = new System.Drawing.Font("Arial", 12F);
            this.cmdYear.FormattingEnabled = true;
            this.cmdYear.Location = new System.Drawing.Point(44, 328);
            this.cmdYear.Name = "cmdYear";
            this.cmdYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdYear.Size = new System.Drawing.Size(66, 26);
            this.cmdYear.TabIndex = 19;
            // 
            // txtAsmachta
            // 
            this.txtAsmachta.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtAsmachta.Location = new System.Drawing.Point(78, 12);
            this.txtAsmachta.MaxLength = 50;
            this.txtAsmachta.Name = "txtAsmachta";
            this.txtAsmachta.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAsmachta.Size = new System.Drawing.Size(28, 26);
            this.txtAsmachta.TabIndex = 20;
            this.txtAsmachta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAsmachta.Visible = false;
            // 
            // txtSlikaCompany
            // 
            this.txtSlikaCompany.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtSlikaCompany.Location = new System.Drawing.Point(112, 12);
            this.txtSlikaCompany.MaxLength = 50;
            this.txtSlikaCompany.Name = "txtSlikaCompany";
            this.txtSlikaCompany.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSlikaCompany.Size = new System.Drawing.Size(28, 26);
            this.txtSlikaCompany.TabIndex = 21;
            this.txtSlikaCompany.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSlikaCompany.Visible = false;
            // 
            // CreditPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(753, 395);
            this.Controls.Add(this.txtSlikaCompany);
            this.Controls.Add(this.txtAsmachta);
            this.Controls.Add(this.cmdYear);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.gbManual);
            this.Controls.Add(this.txtCardId);
            this.Controls.Add(this.txtFirstSchum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkCredit);
            this.Controls.Add(this.lblCredit);
            this.Controls.Add(this.cmbNumPayments);
            this.Controls.Add(this.lblCreditCard);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.lblNumPayments);
            this.Controls.Add(this.txtCreditCard);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPayment);
            this.Controls.Add(this.txtPayment);
            this.Controls.Add(this.txtAccountancy);
            this.Controls.Add(this.lblAccountancy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CreditPayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreditPayment";
            this.Load += new System.EventHandler(this.CreditPayment_Load);
            this.gbManual.ResumeLayout(false);
            this.gbManual.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label txtAccountancy;
        private System.Windows.Forms.Label lblAccountancy;
        private System.Windows.Forms.Label lblPayment;
        internal System.Windows.Forms.TextBox txtPayment;
        internal System.Windows.Forms.Button btnManual;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtCreditCard;
        private System.Windows.Forms.Label lblNumPayments;
        private System.Windows.Forms.Label lblId;
        internal System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label lblCreditCard;
        internal System.Windows.Forms.ComboBox cmbNumPayments;
        private System.Windows.Forms.Label lblCredit;
        internal System.Windows.Forms.CheckBox chkCredit;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.TextBox txtFirstSchum;
        internal System.Windows.Forms.TextBox txtCardId;
        private System.Windows.Forms.GroupBox gbManual;
        internal System.Windows.Forms.TextBox txtApprovalCode;
        private System.Windows.Forms.Label lblApprovalCode;
        internal System.Windows.Forms.MaskedTextBox txtDateTokef;
        private System.Windows.Forms.Label lblDateTokef;
        private System.Windows.Forms.Label lblLast4Digits;
        internal System.Windows.Forms.TextBox txtLast4Digits;
        internal System.Windows.Forms.ComboBox cmbMonth;
        internal System.Windows.Forms.ComboBox cmdYear;
        internal System.Windows.Forms.TextBox txtAsmachta;
        internal System.Windows.Forms.TextBox txtSlikaCompany;
    }
}
