namespace Shops.PL
{
    partial class ChangePriceToProduct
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
            this.lblProductDesc = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.lblNewPrice = new System.Windows.Forms.Label();
            this.txtNewPrice = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblProductDesc.Location = new System.Drawing.Point(12, 12);
            this.lblProductDesc.Size = new System.Drawing.Size(376, 24);
            this.lblProductDesc.Text = "";
            this.lblPrice.Location = new System.Drawing.Point(268, 42);
            this.lblPrice.Size = new System.Drawing.Size(120, 24);
            this.lblPrice.Text = "מחיר נוכחי:";
            this.txtPrice.Location = new System.Drawing.Point(12, 42);
            this.txtPrice.Size = new System.Drawing.Size(250, 24);
            this.txtPrice.ReadOnly = true;
            this.lblNewPrice.Location = new System.Drawing.Point(268, 72);
            this.lblNewPrice.Size = new System.Drawing.Size(120, 24);
            this.lblNewPrice.Text = "מחיר חדש:";
            this.txtNewPrice.Location = new System.Drawing.Point(12, 72);
            this.txtNewPrice.Size = new System.Drawing.Size(250, 24);
            this.lblError.Location = new System.Drawing.Point(12, 102);
            this.lblError.Size = new System.Drawing.Size(376, 24);
            this.lblError.Text = "";
            this.btnOk.Location = new System.Drawing.Point(288, 138);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "אישור";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(188, 138);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "ביטול";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 178);
            this.Controls.Add(this.lblProductDesc);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblNewPrice);
            this.Controls.Add(this.txtNewPrice);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "ChangePriceToProduct";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "שינוי מחיר";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblProductDesc;
        internal System.Windows.Forms.Label lblPrice;
        internal System.Windows.Forms.TextBox txtPrice;
        internal System.Windows.Forms.Label lblNewPrice;
        internal System.Windows.Forms.TextBox txtNewPrice;
        internal System.Windows.Forms.Label lblError;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
