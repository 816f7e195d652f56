namespace Shops.PL
{
    partial class CancelTeuda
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
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.DgvIturit = new System.Windows.Forms.DataGridView();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblDesc.Location = new System.Drawing.Point(268, 12);
            this.lblDesc.Size = new System.Drawing.Size(120, 24);
            this.lblDesc.Text = "לקוח:";
            this.txtDesc.Location = new System.Drawing.Point(12, 12);
            this.txtDesc.Size = new System.Drawing.Size(250, 24);
            this.txtDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesc_KeyDown);
            this.DgvIturit.AllowUserToAddRows = false;
            this.DgvIturit.AllowUserToDeleteRows = false;
            this.DgvIturit.ReadOnly = true;
            this.DgvIturit.MultiSelect = false;
            this.DgvIturit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvIturit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DgvIturit.Location = new System.Drawing.Point(12, 42);
            this.DgvIturit.Size = new System.Drawing.Size(376, 220);
            this.DgvIturit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DgvIturit_KeyDown);
            this.btnShow.Location = new System.Drawing.Point(288, 278);
            this.btnShow.Size = new System.Drawing.Size(90, 28);
            this.btnShow.Text = "הצג";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.btnOk.Location = new System.Drawing.Point(188, 278);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "אישור";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(88, 278);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "ביטול";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 318);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.DgvIturit);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "CancelTeuda";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ביטול תעודה";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblDesc;
        internal System.Windows.Forms.TextBox txtDesc;
        internal System.Windows.Forms.DataGridView DgvIturit;
        internal System.Windows.Forms.Button btnShow;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
