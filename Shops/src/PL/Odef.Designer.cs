namespace Shops.PL
{
    partial class Odef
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
            this.lblOdef = new System.Windows.Forms.Label();
            this.txtOdef = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblOdef.Location = new System.Drawing.Point(268, 12);
            this.lblOdef.Size = new System.Drawing.Size(120, 24);
            this.lblOdef.Text = "עודף ללקוח:";
            this.txtOdef.Location = new System.Drawing.Point(12, 12);
            this.txtOdef.Size = new System.Drawing.Size(250, 24);
            this.txtOdef.ReadOnly = true;
            this.btnOk.Location = new System.Drawing.Point(288, 48);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "אישור";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 88);
            this.Controls.Add(this.lblOdef);
            this.Controls.Add(this.txtOdef);
            this.Controls.Add(this.btnOk);
            this.Name = "Odef";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.BackgroundImage = global::Shops.Properties.Resources.Odefbackground;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "עודף";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblOdef;
        internal System.Windows.Forms.TextBox txtOdef;
        internal System.Windows.Forms.Button btnOk;
    }
}
