/*
 * Shows a borderless modal wait message that closes itself once another thread sets the volatile
 * ShouldCloseNow flag. The timer started on Load checks the flag on the UI thread, so the form is
 * closed only from its own thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace ObraTor {
    public class PleaseWaitDlg : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer tmrCheckIfNeedToCloseDialog;
        public volatile bool ShouldCloseNow;
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PleaseWaitDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.tmrCheckIfNeedToCloseDialog = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.label1.Location = new System.Drawing.Point(58, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(340, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "נא להמתין מתבצעת סליקת כרטיס האשראי";
            this.label1.UseWaitCursor = true;
            // 
            // tmrCheckIfNeedToCloseDialog
            // 
            this.tmrCheckIfNeedToCloseDialog.Tick += new System.EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            // 
            // PleaseWaitDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ObraTor.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(453, 202);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PleaseWaitDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PleaseWaitDlg";
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.PleaseWaitDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.ComponentModel.IContainer components = null;
        public PleaseWaitDlg() {
            InitializeComponent();
        }
        /// <summary>
        /// Runs on the UI thread at the timer's default 100 ms interval, since no Interval is set.
        /// Clearing the flag before Close means one set of the flag causes exactly one close.
        /// </summary>
        private void tmrCheckIfNeedToCloseDialog_Tick(object sender, System.EventArgs e) {
            if (ShouldCloseNow) {
                ShouldCloseNow = false;
                Close();
            }
        }
        /// <summary>
        /// The flag is reset when the dialog closes, so a value set before ShowDialog is kept.
        /// </summary>
        private void PleaseWaitDlg_Load(object sender, System.EventArgs e) {
            tmrCheckIfNeedToCloseDialog.Start();
        }
    }
}
