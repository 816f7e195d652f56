namespace Shops.PL
{
    partial class BitulCredit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPayment = new System.Windows.Forms.Label();
            this.txtPayment = new System.Windows.Forms.TextBox();
            this.lblCreditCard = new System.Windows.Forms.Label();
            this.txtCreditCard = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblPayment.Location = new System.Drawing.Point(268, 12);
            this.lblPayment.Size = new System.Drawing.Size(120, 24);
            this.lblPayment.Text = "סכום לזיכוי:";
            this.txtPayment.Location = new System.Drawing.Point(12, 12);
            this.txtPayment.Size = new System.Drawing.Size(250, 24);
            this.txtPayment.ReadOnly = true;
            this.lblCreditCard.Location = new System.Drawing.Point(268, 42);
            this.lblCreditCard.Size = new System.Drawing.Size(120, 24);
            this.lblCreditCard.Text = "העבר כרטיס:";
            this.txtCreditCard.Location = new System.Drawing.Point(12, 42);
            this.txtCreditCard.Size = new System.Drawing.Size(250, 24);
            this.btnOk.Location = new System.Drawing.Point(288, 78);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "אישור";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(188, 78);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "ביטול";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 118);
            this.Controls.Add(this.lblPayment);
            this.Controls.Add(this.txtPayment);
            this.Controls.Add(this.lblCreditCard);
            this.Controls.Add(this.txtCreditCard);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "BitulCredit";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "זיכוי כרטיס אשראי";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblPayment;
        internal System.Windows.Forms.TextBox txtPayment;
        internal System.Windows.Forms.Label lblCreditCard;
        internal System.Windows.Forms.TextBox txtCreditCard;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
