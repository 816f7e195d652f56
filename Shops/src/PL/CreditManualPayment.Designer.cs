namespace Shops.PL
{
    partial class CreditManualPayment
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
            this.lblApprovalCode = new System.Windows.Forms.Label();
            this.txtApprovalCode = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblApprovalCode.Location = new System.Drawing.Point(268, 12);
            this.lblApprovalCode.Size = new System.Drawing.Size(120, 24);
            this.lblApprovalCode.Text = "מספר אישור:";
            this.txtApprovalCode.Location = new System.Drawing.Point(12, 12);
            this.txtApprovalCode.Size = new System.Drawing.Size(250, 24);
            this.btnOk.Location = new System.Drawing.Point(288, 48);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "אישור";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(188, 48);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "ביטול";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 88);
            this.Controls.Add(this.lblApprovalCode);
            this.Controls.Add(this.txtApprovalCode);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "CreditManualPayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::Shops.Properties.Resources.CreditManualPaymentFormText;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblApprovalCode;
        internal System.Windows.Forms.TextBox txtApprovalCode;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
