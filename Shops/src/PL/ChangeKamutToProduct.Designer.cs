namespace Shops.PL
{
    partial class ChangeKamutToProduct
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
            this.lblKamut = new System.Windows.Forms.Label();
            this.txtKamut = new System.Windows.Forms.TextBox();
            this.lblNewKamut = new System.Windows.Forms.Label();
            this.txtNewKamut = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblProductDesc.Location = new System.Drawing.Point(12, 12);
            this.lblProductDesc.Size = new System.Drawing.Size(376, 24);
            this.lblProductDesc.Text = "";
            this.lblKamut.Location = new System.Drawing.Point(268, 42);
            this.lblKamut.Size = new System.Drawing.Size(120, 24);
            this.lblKamut.Text = "כמות נוכחית:";
            this.txtKamut.Location = new System.Drawing.Point(12, 42);
            this.txtKamut.Size = new System.Drawing.Size(250, 24);
            this.txtKamut.ReadOnly = true;
            this.lblNewKamut.Location = new System.Drawing.Point(268, 72);
            this.lblNewKamut.Size = new System.Drawing.Size(120, 24);
            this.lblNewKamut.Text = "כמות חדשה:";
            this.txtNewKamut.Location = new System.Drawing.Point(12, 72);
            this.txtNewKamut.Size = new System.Drawing.Size(250, 24);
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
            this.Controls.Add(this.lblKamut);
            this.Controls.Add(this.txtKamut);
            this.Controls.Add(this.lblNewKamut);
            this.Controls.Add(this.txtNewKamut);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "ChangeKamutToProduct";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "שינוי כמות";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblProductDesc;
        internal System.Windows.Forms.Label lblKamut;
        internal System.Windows.Forms.TextBox txtKamut;
        internal System.Windows.Forms.Label lblNewKamut;
        internal System.Windows.Forms.TextBox txtNewKamut;
        internal System.Windows.Forms.Label lblError;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
