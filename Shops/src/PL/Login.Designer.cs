namespace Shops.PL
{
    partial class Login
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblSecendUser = new System.Windows.Forms.Label();
            this.txtSecendUser = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblUserName.Location = new System.Drawing.Point(268, 12);
            this.lblUserName.Size = new System.Drawing.Size(120, 24);
            this.lblUserName.Text = "שם משתמש:";
            this.txtUserName.Location = new System.Drawing.Point(12, 12);
            this.txtUserName.Size = new System.Drawing.Size(250, 24);
            this.lblPassword.Location = new System.Drawing.Point(268, 42);
            this.lblPassword.Size = new System.Drawing.Size(120, 24);
            this.lblPassword.Text = "סיסמה:";
            this.txtPassword.Location = new System.Drawing.Point(12, 42);
            this.txtPassword.Size = new System.Drawing.Size(250, 24);
            this.txtPassword.PasswordChar = '*';
            this.lblSecendUser.Location = new System.Drawing.Point(268, 72);
            this.lblSecendUser.Size = new System.Drawing.Size(120, 24);
            this.lblSecendUser.Text = "משתמש משני:";
            this.txtSecendUser.Location = new System.Drawing.Point(12, 72);
            this.txtSecendUser.Size = new System.Drawing.Size(250, 24);
            this.lblError.Location = new System.Drawing.Point(12, 102);
            this.lblError.Size = new System.Drawing.Size(376, 24);
            this.lblError.Text = "";
            this.btnOk.Location = new System.Drawing.Point(288, 138);
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.Text = "כניסה";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRetry.Location = new System.Drawing.Point(188, 138);
            this.btnRetry.Size = new System.Drawing.Size(90, 28);
            this.btnRetry.Text = "נקה";
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnCancel.Location = new System.Drawing.Point(88, 138);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Text = "יציאה";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 178);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblSecendUser);
            this.Controls.Add(this.txtSecendUser);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnCancel);
            this.Name = "Login";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.BackgroundImage = global::Shops.Properties.Resources.sign_in_01;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "כניסה למערכת";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Label lblSecendUser;
        internal System.Windows.Forms.TextBox txtSecendUser;
        internal System.Windows.Forms.Label lblError;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnRetry;
        internal System.Windows.Forms.Button btnCancel;
    }
}
