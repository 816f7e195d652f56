namespace Shops.PL
{
    partial class SelMlaiAndPriceToProduct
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
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.txtProduct = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblMlai = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCustomer.Location = new System.Drawing.Point(268, 12);
            this.lblCustomer.Size = new System.Drawing.Size(120, 24);
            this.lblCustomer.Text = "לקוח:";
            this.txtCustomer.Location = new System.Drawing.Point(12, 12);
            this.txtCustomer.Size = new System.Drawing.Size(250, 24);
            this.txtCustomer.ReadOnly = true;
            this.lblProduct.Location = new System.Drawing.Point(268, 42);
            this.lblProduct.Size = new System.Drawing.Size(120, 24);
            this.lblProduct.Text = "פריט:";
            this.txtProduct.Location = new System.Drawing.Point(12, 42);
            this.txtProduct.Size = new System.Drawing.Size(250, 24);
            this.txtProduct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduct_KeyDown);
            this.lblDesc.Location = new System.Drawing.Point(12, 72);
            this.lblDesc.Size = new System.Drawing.Size(376, 24);
            this.lblDesc.Text = "";
            this.lblMlai.Location = new System.Drawing.Point(12, 102);
            this.lblMlai.Size = new System.Drawing.Size(376, 24);
            this.lblMlai.Text = "";
            this.lblPrice.Location = new System.Drawing.Point(12, 132);
            this.lblPrice.Size = new System.Drawing.Size(376, 24);
            this.lblPrice.Text = "";
            this.btnShow.Location = new System.Drawing.Point(288, 168);
            this.btnShow.Size = new System.Drawing.Size(90, 28);
            this.btnShow.Text = "הצג";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.btnCancel.Location = new System.Drawing.Point(188, 168);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "סגור";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 208);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.txtProduct);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblMlai);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnCancel);
            this.Name = "SelMlaiAndPriceToProduct";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "שאילתת מלאי ומחיר";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblCustomer;
        internal System.Windows.Forms.TextBox txtCustomer;
        internal System.Windows.Forms.Label lblProduct;
        internal System.Windows.Forms.TextBox txtProduct;
        internal System.Windows.Forms.Label lblDesc;
        internal System.Windows.Forms.Label lblMlai;
        internal System.Windows.Forms.Label lblPrice;
        internal System.Windows.Forms.Button btnShow;
        internal System.Windows.Forms.Button btnCancel;
    }
}
