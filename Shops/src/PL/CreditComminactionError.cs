/*
 * A modal dialog for a failed credit transmission. Retry closes it with DialogResult.OK and Cancel
 * with DialogResult.Cancel, so the caller decides what to do from the dialog's result. The test
 * button has no DialogResult: it runs a connectivity check and shows a message while the dialog
 * stays open. Each button's KeyDown goes to one handler, so the keyboard shortcuts work whichever
 * button has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ApplicationMessages;

using Shops.BLL;
using Shops.Entities;
using Shops.PL;

namespace Shops.PL
{
    /// <summary>
    /// Credit transmission error dialog.
    /// </summary>
    public class CreditComminactionError : System.Windows.Forms.Form
    {
        #region Form Designer
        internal System.Windows.Forms.Label lblMessage;
        internal System.Windows.Forms.Button btnTryAgain;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnTest;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditComminactionError));
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnTryAgain = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(458, 54);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "תקלה בשידור לארקום !!!";
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.BackColor = System.Drawing.Color.Transparent;
            this.btnTryAgain.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnTryAgain.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTryAgain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.btnTryAgain.ForeColor = System.Drawing.Color.White;
            this.btnTryAgain.Location = new System.Drawing.Point(347, 85);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Size = new System.Drawing.Size(145, 36);
            this.btnTryAgain.TabIndex = 4;
            this.btnTryAgain.Text = "נסיון נוסף";
            this.btnTryAgain.UseVisualStyleBackColor = false;
            this.btnTryAgain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnTryAgain_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(183, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(145, 36);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ביטול";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancel_KeyDown);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.Transparent;
            this.btnTest.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnTest.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(23, 85);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(145, 36);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "בדיקת תקשורת";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            this.btnTest.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnTest_KeyDown);
            // 
            // CreditComminactionError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(504, 143);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.lblMessage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CreditComminactionError";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "תקלה בשידור לארקום";
            this.ResumeLayout(false);

        }
        #endregion

        public CreditComminactionError()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Maps Space to retry, Escape to cancel and T to the communication test. Other keys are
        /// ignored here and keep their normal handling.
        /// </summary>
        private void TipulKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // PerformClick on a button that has a DialogResult closes the modal dialog with
                // that result, just as a mouse click would.
                btnTryAgain.PerformClick();                
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.T)
            {
                btnTest.PerformClick();
            }
        }

        private void btnTryAgain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void btnCancel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void btnTest_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        /// <summary>
        /// Shows the good or the invalid communication message depending on whether PingTest.Test
        /// returns true. The dialog stays open, so the user can still retry or cancel afterwards.
        /// </summary>
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            if (PingTest.Test())
                AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Communications.GoodCommunication);
            else
                AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Communications.InvalidCommunication);
        }

    }
}
