namespace Shops.PL
{
    partial class ReportMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportMenu));
            this.btnBack = new System.Windows.Forms.Button();
            this.btnReportX = new System.Windows.Forms.Button();
            this.btnReportZ = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnBack.Image = global::Shops.Properties.Resources.butt;
            this.btnBack.Location = new System.Drawing.Point(30, 96);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(144, 36);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "חזרה ";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBack_KeyDown);
            this.btnBack.GotFocus += new System.EventHandler(this.btnBack_GotFocus);
            // 
            // btnReportX
            // 
            this.btnReportX.BackColor = System.Drawing.Color.Transparent;
            this.btnReportX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnReportX.Image = global::Shops.Properties.Resources.butt;
            this.btnReportX.Location = new System.Drawing.Point(30, 12);
            this.btnReportX.Name = "btnReportX";
            this.btnReportX.Size = new System.Drawing.Size(144, 36);
            this.btnReportX.TabIndex = 15;
            this.btnReportX.Text = "דוח X";
            this.btnReportX.UseVisualStyleBackColor = false;
            this.btnReportX.Click += new System.EventHandler(this.btnReportX_Click);
            this.btnReportX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnReportX_KeyDown);
            this.btnReportX.GotFocus += new System.EventHandler(this.btnReportX_GotFocus);
            // 
            // btnReportZ
            // 
            this.btnReportZ.BackColor = System.Drawing.Color.Transparent;
            this.btnReportZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnReportZ.Image = global::Shops.Properties.Resources.butt;
            this.btnReportZ.Location = new System.Drawing.Point(30, 54);
            this.btnReportZ.Name = "btnReportZ";
            this.btnReportZ.Size = new System.Drawing.Size(144, 36);
            this.btnReportZ.TabIndex = 16;
            this.btnReportZ.Text = "דוח Z";
            this.btnReportZ.UseVisualStyleBackColor = false;
            this.btnReportZ.Click += new System.EventHandler(this.btnReportZ_Click);
            this.btnReportZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnReportZ_KeyDown);
            this.btnReportZ.GotFocus += new System.EventHandler(this.btnReportZ_GotFocus);
            // 
            // ReportMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(205, 155);
            this.Controls.Add(this.btnReportZ);
            this.Controls.Add(this.btnReportX);
            this.Controls.Add(this.btnBack);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportMenu";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "דוחות";
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button btnBack;
        internal System.Windows.Forms.Button btnReportX;
        internal System.Windows.Forms.Button btnReportZ;
    }
}
