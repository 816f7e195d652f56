/*
 * A split-purchase dialog that divides a saved total among several customers. The constructor
 * opens a split table in the sales data layer, and each customer code plus amount the user
 * confirms is added to that table. The grid shows the table, and the red remainder label is always
 * recomputed as txtSaveSum minus the table's TotalSum. Static flags gate the LostFocus handlers so
 * that validation runs only when a box is left with Enter or Tab while the form is active.
 * btnCheck closes the dialog through the hidden OK button only when the remainder is exactly zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Shops.BLL;
using Shops.DAL;
using Shops.Entities;

using ApplicationMessages;

namespace Shops.PL
{
    /// <summary>
    /// Represents PitzulKnia.
    /// </summary>
    public class PitzulKnia : Form
    {
        /// <summary>
        /// These flags are static, so their values are shared by every instance and carry over
        /// between openings of the dialog; bToCheck is cleared by the picker icon so the next
        /// customer LostFocus skips validation once.
        /// </summary>
        private static bool bToCheck = true;
        private static bool bToCheckAmount = true;
        /// <summary>
        /// Switched by Activated/Deactivate so that focus lost to another window, such as a message
        /// box, does not trigger validation.
        /// </summary>
        private static bool bFormIsActive = true;
        /// <summary>
        /// Set false on GotFocus and true only by Enter or Tab, so clicking away from the customer
        /// box does not validate it.
        /// </summary>
        private static bool bCheckCustomerToCharge = true;
        private static bool bCheckAmount = true;
        private static Control ctlActive = new Control();
        private IContainer components = null;
        internal PictureBox picCustomerToCharge;
        internal TextBox txtCustomerToCharge;
        internal Label lblLakoachToChargeDesc;
        internal Label lblLakoachToCharge;
        private Label lblSum;
        internal TextBox txtKamut;
        internal DataGridView dGVRows;
        internal Button btnCancel;
        internal Button btnOk;
        internal Label txtAccountancy;
        internal TextBox txtMainCustomer;
        internal TextBox txtSaveSum;
        internal Button btnCheck;

        /// <summary>
        /// StartPitzulSale must run before any add or delete call, since those calls work on the
        /// split table it begins.
        /// </summary>
        public PitzulKnia()
        {
            this.InitializeComponent();
            Shops.DAL.AccessDAL.Default.Sales.StartPitzulSale();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// On a valid code, the box gets the returned KodTaktziv, which also refreshes the
        /// description through TextChanged. The amount box is then prefilled with the current
        /// remainder. On an invalid code, focus stays in the customer box with its text selected.
        /// </summary>
        private void txtCustomerToCharge_LostFocus(object sender, EventArgs e)
        {
            if (!bFormIsActive)
                return;

            if (!bCheckCustomerToCharge)
                return;

            if (bToCheck)
            {
                KodTaktzivRec objRecs = new KodTaktzivRec();
                objRecs = AccessBLL.Default.Screen.CheckCustomerValidation(txtCustomerToCharge.Text);

                if (!objRecs.IsValid)
                {
                    txtCustomerToCharge.Select();
                    txtCustomerToCharge.SelectAll();
                }
                else
                {
                    txtCustomerToCharge.Text = objRecs.KodTaktziv;
                    txtKamut.Text = txtAccountancy.Text;
                    txtKamut.Select();
                    txtKamut.SelectAll();
                }
            }
            else
                bToCheck = true;
        }
        /// <summary>
        /// btnOk is hidden and carries DialogResult.OK, so the dialog can close with OK only when
        /// btnCheck clicks it in code; btnCancel closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.picCustomerToCharge = new System.Windows.Forms.PictureBox();
            this.txtCustomerToCharge = new System.Windows.Forms.TextBox();
            this.lblLakoachToChargeDesc = new System.Windows.Forms.Label();
            this.lblLakoachToCharge = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.txtKamut = new System.Windows.Forms.TextBox();
            this.dGVRows = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtAccountancy = new System.Windows.Forms.Label();
            this.txtMainCustomer = new System.Windows.Forms.TextBox();
            this.txtSaveSum = new System.Windows.Forms.TextBox();
            this.btnCheck = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerToCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVRows)).BeginInit();
            this.SuspendLayout();
            // 
            // picCustomerToCharge
            // 
            this.picCustomerToCharge.BackColor = System.Drawing.Color.Transparent;
            this.picCustomerToCharge.Image = global::Shops.Properties.Resources.serach;
            this.picCustomerToCharge.Location = new System.Drawing.Point(400, 69);
            this.picCustomerToCharge.Name = "picCustomerToCharge";
            this.picCustomerToCharge.Size = new System.Drawing.Size(28, 26);
            this.picCustomerToCharge.TabIndex = 26;
            this.picCustomerToCharge.TabStop = false;
            this.picCustomerToCharge.Click += new System.EventHandler(this.picCustomerToCharge_Click);
            // 
            // txtCustomerToCharge
            // 
            this.txtCustomerToCharge.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtCustomerToCharge.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCustomerToCharge.Location = new System.Drawing.Point(434, 69);
            this.txtCustomerToCharge.Name = "txtCustomerToCharge";
            this.txtCustomerToCharge.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCustomerToCharge.Size = new System.Drawing.Size(145, 26);
            this.txtCustomerToCharge.TabIndex = 3;
            this.txtCustomerToCharge.TextChanged += new System.EventHandler(this.txtCustomerToCharge_TextChanged);
            this.txtCustomerToCharge.GotFocus += new System.EventHandler(this.txtCustomerToCharge_GotFocus);
            this.txtCustomerToCharge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomerToCharge_KeyDown);
            this.txtCustomerToCharge.LostFocus += new System.EventHandler(this.txtCustomerToCharge_LostFocus);
            // 
            // lblLakoachToChargeDesc
            // 
            this.lblLakoachToChargeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoachToChargeDesc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoachToChargeDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.lblLakoachToChargeDesc.Location = new System.Drawing.Point(186, 72);
            this.lblLakoachToChargeDesc.Name = "lblLakoachToChargeDesc";
            this.lblLakoachToChargeDesc.Size = new System.Drawing.Size(208, 18);
            this.lblLakoachToChargeDesc.TabIndex = 4;
            // 
            // lblLakoachToCharge
            // 
            this.lblLakoachToCharge.AutoSize = true;
            this.lblLakoachToCharge.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoachToCharge.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoachToCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.lblLakoachToCharge.Location = new System.Drawing.Point(585, 72);
            this.lblLakoachToCharge.Name = "lblLakoachToCharge";
            this.lblLakoachToCharge.Size = new System.Drawing.Size(40, 19);
            this.lblLakoachToCharge.TabIndex = 2;
            this.lblLakoachToCharge.Text = "לקוח";
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.BackColor = System.Drawing.Color.Transparent;
            this.lblSum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.lblSum.Location = new System.Drawing.Point(103, 72);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(77, 19);
            this.lblSum.TabIndex = 5;
            this.lblSum.Text = "סה\"כ כסף";
            // 
            // txtKamut
            // 
            this.txtKamut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtKamut.Location = new System.Drawing.Point(12, 69);
            this.txtKamut.Name = "txtKamut";
            this.txtKamut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtKamut.Size = new System.Drawing.Size(85, 26);
            this.txtKamut.TabIndex = 6;
            this.txtKamut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKamut.GotFocus += new System.EventHandler(this.txtKamut_GotFocus);
            this.txtKamut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKamut_KeyDown);
            this.txtKamut.LostFocus += new System.EventHandler(this.txtKamut_LostFocus);
            // 
            // dGVRows
            // 
            this.dGVRows.AllowUserToAddRows = false;
            this.dGVRows.AllowUserToDeleteRows = false;
            this.dGVRows.AllowUserToResizeColumns = false;
            this.dGVRows.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.dGVRows.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dGVRows.BackgroundColor = System.Drawing.Color.White;
            this.dGVRows.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(160)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(160)))), ((int)(((byte)(205)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVRows.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGVRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGVRows.DefaultCellStyle = dataGridViewCellStyle3;
            this.dGVRows.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(240)))), ((int)(((byte)(249)))));
            this.dGVRows.Location = new System.Drawing.Point(12, 105);
            this.dGVRows.Name = "dGVRows";
            this.dGVRows.ReadOnly = true;
            this.dGVRows.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dGVRows.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVRows.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(79)))), ((int)(((byte)(164)))));
            this.dGVRows.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dGVRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVRows.Size = new System.Drawing.Size(609, 317);
            this.dGVRows.TabIndex = 7;
            this.dGVRows.TabStop = false;
            this.dGVRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVRows_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.Image = global::Shops.Properties.Resources.butt;
            this.btnCancel.Location = new System.Drawing.Point(81, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(144, 36);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "ביטול";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOk.Image = global::Shops.Properties.Resources.butt;
            this.btnOk.Location = new System.Drawing.Point(247, 428);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(144, 36);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "אישור";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Visible = false;
            // 
            // txtAccountancy
            // 
            this.txtAccountancy.BackColor = System.Drawing.Color.Transparent;
            this.txtAccountancy.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtAccountancy.ForeColor = System.Drawing.Color.Red;
            this.txtAccountancy.Location = new System.Drawing.Point(231, 4);
            this.txtAccountancy.Name = "txtAccountancy";
            this.txtAccountancy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAccountancy.Size = new System.Drawing.Size(121, 35);
            this.txtAccountancy.TabIndex = 0;
            // 
            // txtMainCustomer
            // 
            this.txtMainCustomer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtMainCustomer.Location = new System.Drawing.Point(12, 7);
            this.txtMainCustomer.Name = "txtMainCustomer";
            this.txtMainCustomer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMainCustomer.Size = new System.Drawing.Size(145, 26);
            this.txtMainCustomer.TabIndex = 1;
            this.txtMainCustomer.Visible = false;
            // 
            // txtSaveSum
            // 
            this.txtSaveSum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtSaveSum.Location = new System.Drawing.Point(12, 37);
            this.txtSaveSum.Name = "txtSaveSum";
            this.txtSaveSum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSaveSum.Size = new System.Drawing.Size(145, 26);
            this.txtSaveSum.TabIndex = 11;
            this.txtSaveSum.Visible = false;
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.Transparent;
            this.btnCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCheck.Image = global::Shops.Properties.Resources.butt;
            this.btnCheck.Location = new System.Drawing.Point(434, 428);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(144, 36);
            this.btnCheck.TabIndex = 8;
            this.btnCheck.Text = "אישור";
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // PitzulKnia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.pop_up_flat;
            this.ClientSize = new System.Drawing.Size(637, 490);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtSaveSum);
            this.Controls.Add(this.txtMainCustomer);
            this.Controls.Add(this.txtAccountancy);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dGVRows);
            this.Controls.Add(this.lblSum);
            this.Controls.Add(this.txtKamut);
            this.Controls.Add(this.picCustomerToCharge);
            this.Controls.Add(this.txtCustomerToCharge);
            this.Controls.Add(this.lblLakoachToChargeDesc);
            this.Controls.Add(this.lblLakoachToCharge);
            this.Name = "PitzulKnia";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "פיצול קניה";
            this.Deactivate += new System.EventHandler(this.PitzulKnia_Deactivate);
            this.Load += new System.EventHandler(this.PitzulKnia_Load);
            this.Activated += new System.EventHandler(this.PitzulKnia_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerToCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVRows)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void PressedEscape()
        {
            this.btnCancel.PerformClick();
        }

        /// <summary>
        /// Enter moves to the next tab stop, wrapping around, which fires LostFocus on the box just
        /// left; Escape cancels the dialog.
        /// </summary>
        private void TipulKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                PressedEscape();
            }
            else if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "eshkolbo.chm");
            }
        }

        /// <summary>
        /// Only rows that exist can be focused, so an empty grid keeps focus where it is.
        /// </summary>
        private void PressedF12()
        {
            if (this.dGVRows.RowCount > 0)
                this.dGVRows.Select();
        }

        private void txtCustomerToCharge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                bCheckCustomerToCharge = true;

            // F8 opens the customer picker only when the OpenIturitWithF8 setting is on.
            if (AccessBLL.Default.OpenIturitWithF8)
            {
                if (e.KeyCode == Keys.F8)
                    AccessBLL.Default.Screen.DisplayIturit
                        (AccessBLL.Default.Customer.GetCustomerActiveDataSet(), "kod_taktziv", "teur_win", "לקוח:", txtCustomerToCharge,IturitBLL.SugIturit.Customer);
            }

            if (e.KeyCode == Keys.F12)
                PressedF12();
            else
                TipulKeyDown(sender, e);
        }

        private void PitzulKnia_Activated(object sender, EventArgs e)
        {
            bFormIsActive = true;
        }

        private void PitzulKnia_Deactivate(object sender, EventArgs e)
        {
            bFormIsActive = false;
        }

        private void txtCustomerToCharge_TextChanged(object sender, System.EventArgs e)
        {
            lblLakoachToChargeDesc.Text = AccessBLL.Default.Customer.GetCustomersDescription(txtCustomerToCharge.Text);
        }

        private void txtCustomerToCharge_GotFocus(object sender, EventArgs e)
        {
            ctlActive = txtCustomerToCharge;
            bCheckCustomerToCharge = false;
            bToCheck = true;
        }

        private void txtKamut_GotFocus(object sender, EventArgs e)
        {

            ctlActive = txtKamut;
            bCheckAmount = false;
            bToCheckAmount = true;
        }

        private void txtKamut_LostFocus(object sender, EventArgs e)
        {
            if (!bFormIsActive)
                return;

            if (!bCheckAmount)
                return;

            if (bToCheckAmount)
                LeavedKamut();
            else
                bToCheckAmount = true;
        }

        private void txtKamut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                bCheckAmount = true;

            TipulKeyDown(sender, e);
        }

        /// <summary>
        /// Caps the amount at the remainder and adds the row. For example, remainder 100 and amount
        /// 150 give dblMax -50, so 100 is added. Zero or negative amounts add nothing, but both
        /// boxes are still cleared. A non-numeric amount shows a message and returns without
        /// clearing.
        /// </summary>
        private void LeavedKamut()
        {
            Double dblKamut = 0;
            try
            {
                dblKamut = Convert.ToDouble(txtKamut.Text);
            }
            catch (Exception)
            {
                AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.AmountNotValid);
                this.txtCustomerToCharge.Select();
                return;
            }

            Double dblSum = 0;
            try
            {
                // If the remainder label cannot be parsed, dblSum is 0, so any amount is capped to
                // 0 and no row is added.
                dblSum = Convert.ToDouble(this.txtAccountancy.Text);
            }
            catch (Exception objErr)
            {
                AccessBLL.Default.Log.WriteToFile(objErr);
                dblSum = 0;
            }

            double dblMax = dblSum - dblKamut;

            if (dblMax < 0)
                dblKamut = dblSum;

            if (dblKamut > 0)
            {
                if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy(dblKamut))
                {
                    AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga);
                    this.txtCustomerToCharge.Select();
                    return;
                }
                
                // txtSaveSum must hold a number here, since Double.Parse throws otherwise.
                Double dblSaveSum = Double.Parse(this.txtSaveSum.Text);

                DataTable dt = AccessDAL.Default.Sales.AddCustomerToPitzulDt(this.txtCustomerToCharge.Text,
                    this.lblLakoachToChargeDesc.Text, dblSaveSum, dblKamut);

                ShowGrid(dt);
            }

            this.txtKamut.Text = "";
            this.txtCustomerToCharge.Text = "";
            this.txtCustomerToCharge.Select();
            this.txtCustomerToCharge.SelectAll();
        }

        /// <summary>
        /// A null or empty table resets the remainder to the full saved sum and leaves the grid's
        /// data source unchanged. Otherwise the table must have the columns Customer, CustomerName,
        /// TotalSum, MyAddress and Achuz.
        /// </summary>
        private void ShowGrid(DataTable dt)
        {
            if (dt == null)
            {
                txtAccountancy.Text = txtSaveSum.Text;
                return;
            }

            else if (dt.Rows.Count == 0)
            {
                txtAccountancy.Text = txtSaveSum.Text;
                return;
            }

            dt.DefaultView.Sort = "MyAddress desc";
            this.dGVRows.DataSource = dt;
            this.dGVRows.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.dGVRows.Columns["TotalSum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dGVRows.Columns["Customer"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dGVRows.Columns["CustomerName"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            this.dGVRows.Columns["Customer"].Width = 164;
            this.dGVRows.Columns["CustomerName"].Width = 320;
            this.dGVRows.Columns["TotalSum"].Width = 85;
            this.dGVRows.Columns["Customer"].HeaderText = "לקוח";
            this.dGVRows.Columns["CustomerName"].HeaderText = "תאור לקוח";
            this.dGVRows.Columns["TotalSum"].HeaderText = "סה\"כ";
            this.dGVRows.Columns["TotalSum"].DefaultCellStyle.Format = "0.00";
            this.dGVRows.Columns["MyAddress"].Visible = false;
            this.dGVRows.Columns["Achuz"].Visible = false;

            // This is safe because the empty case returned above, so row 0 exists.
            this.dGVRows.CurrentCell = this.dGVRows.Rows[0].Cells[1];

            // Formatting the sum through "0.00" rounds it to two decimals. For example, saved sum
            // 250 and rows of 100 and 80 give a remainder of 70.00.
            string stResult = dt.Compute("sum(TotalSum)", "").ToString();
            
            try
            {
                stResult = double.Parse(stResult).ToString("0.00");
            }
            catch (Exception objErr)
            {
                AccessBLL.Default.Log.WriteToFile(objErr);
                stResult = "0.00";
            }
            
            Double dblSum = Double.Parse(stResult);

            Double dblSaveSum = Double.Parse(txtSaveSum.Text);
            Double dblDescription = dblSaveSum - dblSum;

            txtAccountancy.Text = dblDescription.ToString("0.00");
        }

        private void dGVRows_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Back)
            {
                this.txtCustomerToCharge.SelectAll();
                this.txtCustomerToCharge.Select();
            }

            // The fourth cell's value is passed as the row key to DeleteRowFromPitzulSale, and the
            // grid and remainder are then rebuilt from the table it returns.
            if (e.KeyCode == Keys.Delete && this.dGVRows.CurrentRow != null)
            {
                DeleteRow(this.dGVRows.CurrentRow.Cells[3].Value.ToString());
            }
        }

        private void DeleteRow(string stMyAddress)
        {
            DataTable dt=AccessDAL.Default.Sales.DeleteRowFromPitzulSale(stMyAddress);
            ShowGrid(dt);
            this.txtCustomerToCharge.Text = "";
            this.txtCustomerToCharge.Select();
        }

        /// <summary>
        /// If the remainder label cannot be parsed, the error is logged and the dialog stays open.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {

            Double dblDiffrenceSum = 0;
            try
            {
                dblDiffrenceSum = Convert.ToDouble(this.txtAccountancy.Text);
            }
            catch (Exception objErr)
            {
                AccessBLL.Default.Log.WriteToFile(objErr);
                return;
            }

            // The exact comparison works because the label is always written with "0.00", so a
            // fully split total reads "0.00" and parses to 0. btnOk must be visible and enabled
            // for PerformClick to close the dialog with OK.
            if (dblDiffrenceSum == 0)
            {
                this.btnOk.Enabled = true;
                this.btnOk.Visible = true;
                this.btnOk.PerformClick();

            }
            else
            {
                // Shows the unallocated remainder in the message and returns focus to the customer
                // box.
                AccessBLL.Default.Screen.ShowMsg(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.NotAllSumKnia, dblDiffrenceSum.ToString("0.00")));
                this.txtCustomerToCharge.Select();
                this.txtCustomerToCharge.SelectAll();
            }
        }
        /// <summary>
        /// Fills the customer box's autocomplete list, which uses AutoCompleteSource.CustomSource.
        /// </summary>
        private void PitzulKnia_Load(object sender, EventArgs e)
        {
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source = AccessBLL.Default.Customer.GetCustomerList();
            AccessBLL.Default.Screen.LoadAutoSuggestList(this.txtCustomerToCharge, source);
        }

        private void picCustomerToCharge_Click(object sender, EventArgs e)
        {
            // Clears bToCheck so the LostFocus raised by opening the picker does not validate the
            // half-typed text.
            bToCheck = false;

            AccessBLL.Default.Screen.DisplayIturit(AccessBLL.Default.Customer.GetCustomerActiveDataSet(), "kod_taktziv", 
                "teur_win", "לקוח:", txtCustomerToCharge,IturitBLL.SugIturit.Customer);
        }




    }
}
