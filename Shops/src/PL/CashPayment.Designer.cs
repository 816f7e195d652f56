namespace Shops.PL
{
    public partial class CashPayment : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.Label txtAccountancy;
        private System.Windows.Forms.Label lblAccountancy;
        private System.Windows.Forms.Label lblPayment;
        internal System.Windows.Forms.TextBox txtPayment;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashPayment));
            this.txtAccountancy = new System.Windows.Forms.Label();
            this.lblAccountancy = new System.Windows.Forms.Label();
            this.lblPayment = new System.Windows.Forms.Label();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtAccountancy
            // 
            this.txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtAccountancy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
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
            this.lblPayment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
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
            this.btnCancel.Location = new System.Drawing.Point(22, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 36);
            this.btnCancel.TabIndex = 5;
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
            this.btnOk.Location = new System.Drawing.Point(222, 144);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(145, 36);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "אישור";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // CashPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(409, 216);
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
            this.Name = "CashPayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CashPayment";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
