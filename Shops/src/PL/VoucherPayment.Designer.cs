namespace Shops.PL
{
    partial class VoucherPayment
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

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoucherPayment));
            this.txtAccountancy = new System.Windows.Forms.Label();
            this.lblAccountancy = new System.Windows.Forms.Label();
            this.lblPayment = new System.Windows.Forms.Label();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVocherNumber = new System.Windows.Forms.TextBox();
            this.btnOkCheck = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAccountancy
            // 
            this.txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtAccountancy.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtAccountancy.Location = new System.Drawing.Point(116, 34);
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
            this.lblAccountancy.Location = new System.Drawing.Point(243, 45);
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
            this.lblPayment.Location = new System.Drawing.Point(243, 104);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Size = new System.Drawing.Size(128, 19);
            this.lblPayment.TabIndex = 2;
            this.lblPayment.Text = "פריט";
            // 
            // txtPayment
            // 
            this.txtPayment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtPayment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtPayment.Location = new System.Drawing.Point(103, 101);
            this.txtPayment.MaxLength = 50;
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPayment.Size = new System.Drawing.Size(134, 26);
            this.txtPayment.TabIndex = 3;
            this.txtPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayment_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(28, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 36);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "ביטול";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(39, 230);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(74, 36);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "אישור";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.label1.Location = new System.Drawing.Point(243, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "מספר שובר";
            // 
            // txtVocherNumber
            // 
            this.txtVocherNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtVocherNumber.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtVocherNumber.Location = new System.Drawing.Point(103, 144);
            this.txtVocherNumber.MaxLength = 50;
            this.txtVocherNumber.Name = "txtVocherNumber";
            this.txtVocherNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVocherNumber.Size = new System.Drawing.Size(134, 26);
            this.txtVocherNumber.TabIndex = 4;
            this.txtVocherNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnOkCheck
            // 
            this.btnOkCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnOkCheck.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnOkCheck.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOkCheck.ForeColor = System.Drawing.Color.White;
            this.btnOkCheck.Location = new System.Drawing.Point(200, 188);
            this.btnOkCheck.Name = "btnOkCheck";
            this.btnOkCheck.Size = new System.Drawing.Size(145, 36);
            this.btnOkCheck.TabIndex = 7;
            this.btnOkCheck.Text = "אישור";
            this.btnOkCheck.UseVisualStyleBackColor = false;
            this.btnOkCheck.Click += new System.EventHandler(this.btnOkCheck_Click);
            // 
            // VoucherPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(427, 271);
            this.Controls.Add(this.btnOkCheck);
            this.Controls.Add(this.txtVocherNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPayment);
            this.Controls.Add(this.txtPayment);
            this.Controls.Add(this.txtAccountancy);
            this.Controls.Add(this.lblAccountancy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VoucherPayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VoucherPayment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label txtAccountancy;
        private System.Windows.Forms.Label lblAccountancy;
        private System.Windows.Forms.Label lblPayment;
        internal System.Windows.Forms.TextBox txtPayment;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtVocherNumber;
        internal System.Windows.Forms.Button btnOkCheck;
    }
}
