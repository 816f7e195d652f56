/*
 * Full-screen point-of-sale form where the user enters a customer to charge, a buyer, product
 * codes and quantities. Nearly every decision is handed to AccessBLL.Default.Screen, which
 * receives the form itself and works on its controls. Keys are handled in layers: each input
 * field's KeyDown first treats its own keys (F8 search, the product field's validated Return,
 * F2/F4/F12/Ctrl+A), then passes the rest to TipulKeyDown, which maps function keys and Ctrl
 * combinations to the PressedXxx actions that link labels and buttons also call. Static flags
 * coordinate focus, and most actions end by selecting ctlActive so the cursor returns to the field
 * the user was in.
 */
#region #$ using directive $#

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Shops.BLL;

#endregion

namespace Shops.PL
{
    public class CashRegister : System.Windows.Forms.Form
    {
        #region #$ VS Generated variables/properties/events $#

        private System.Windows.Forms.Label lblSum;
        /// <summary>
        /// Most controls are internal, so other code in the same assembly can reach them through
        /// the form instance that every Screen call receives as this.
        /// </summary>
        internal System.Windows.Forms.Label lblMachsan;
		internal System.Windows.Forms.Label lblMokedDesc;
		internal System.Windows.Forms.TextBox txtKamut;
		internal System.Windows.Forms.Label lblLakoachDesc;
		internal System.Windows.Forms.Label lblLakoachToChargeDesc;
		internal System.Windows.Forms.TextBox txtCustomer;
		internal System.Windows.Forms.TextBox txtCustomerToCharge;
		internal System.Windows.Forms.TextBox txtProduct;
		internal System.Windows.Forms.DataGridView dGVRows;
		internal System.Windows.Forms.Button btnPrint;
		internal System.Windows.Forms.Label lblProductDesc;
		internal System.Windows.Forms.TextBox txtComment;
		internal System.Windows.Forms.PictureBox picCustomerToCharge;
		internal System.Windows.Forms.PictureBox picCustomer;
		internal System.Windows.Forms.PictureBox picProduct;
		internal System.Windows.Forms.Label lblLakoachToCharge;
		internal System.Windows.Forms.Label lblLakoach;
		internal System.Windows.Forms.Label lblConcHevra;
		/// <summary>
		/// Its Tick hands off to TimerSynchronizeTicked; InitializeComponent sets no Interval for
		/// it, so the Timer default applies.
		/// </summary>
		internal System.Windows.Forms.Timer timerSynchronize;
		internal System.Windows.Forms.Label lblMessages;
		internal System.Windows.Forms.Label txtDate;
		internal System.Windows.Forms.Label lblUser;
		internal System.Windows.Forms.Label txtSum;
		internal System.Windows.Forms.LinkLabel lLblCancelSale;
		internal System.Windows.Forms.LinkLabel lLblExit;
		internal System.Windows.Forms.LinkLabel lLblEndOfSale;
		internal System.Windows.Forms.LinkLabel lLblSelMlaiAndPriceToProduct;
		internal System.Windows.Forms.LinkLabel lLblRefreshData;
		private System.Windows.Forms.Label lblParit;
		private System.Windows.Forms.Label lblKamut;
		internal System.Windows.Forms.LinkLabel lLblComment;
		internal System.Windows.Forms.LinkLabel lLblGetLastParit;
		internal System.Windows.Forms.LinkLabel lLblDelLastRow;
		/// <summary>
		/// Placed at the same location and size as txtCustomer, and wired with the same customer
		/// handlers, so either can serve as the buyer input.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbBuyer;
		internal System.Windows.Forms.LinkLabel lLblReports;
		internal System.Windows.Forms.Label lblTeurKodKamut;
		/// <summary>
		/// Polls the weight each tick (Interval 1000 ms in InitializeComponent) through the same
		/// gettingMishkal call that the Space key makes in the quantity field.
		/// </summary>
		internal System.Windows.Forms.Timer timerWeight;
		internal System.Windows.Forms.Label lblMishkalErrors;
		internal System.Windows.Forms.Label txtSumKg;
		internal System.Windows.Forms.Label txtNumPritim;
		internal System.Windows.Forms.Label lblSumKg;
		internal System.Windows.Forms.Label lblNumPritim;
		internal System.Windows.Forms.LinkLabel lLblFastLink;
		internal System.Windows.Forms.LinkLabel lLblCreditBalance;
		internal System.Windows.Forms.LinkLabel lLblShortCuts;
		internal System.Windows.Forms.Label lblShortcutSetDesc;
		/// <summary>
		/// Starts hidden, at the same location as lblShortcutSetDesc; PressedControlPlusS selects
		/// it only when LoadShortcutsComboBox returns true.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbShortcutsSet;
		internal System.Windows.Forms.Button btnCancelTeuda;
		internal System.Windows.Forms.Button btnCopyTeuda;
		internal System.Windows.Forms.TextBox txtMokedMakor;
        internal System.Windows.Forms.TextBox txtTeudaMakor;
        private Panel panelMain;
        internal System.Windows.Forms.Label lblPitzulKnia;
        internal System.Windows.Forms.CheckBox chkBoxPitzulKnia;
        internal System.Windows.Forms.Label lblPitzulKniaDesc;
        internal System.Windows.Forms.Label lblValidKamut;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region #$ Fields $#

        /// <summary>
        /// One-shot skip for the customer leave checks: link, picture, button and checkbox handlers
        /// clear it, and the next customer LostFocus that reaches it restores it to true instead of
        /// validating. Being static, this and the flags below are shared by every CashRegister
        /// instance.
        /// </summary>
        private static bool bToCheck = true;
        /// <summary>
        /// Kept in step with Activated and Deactivate; txtCustomerToCharge_LostFocus does nothing
        /// while it is false.
        /// </summary>
        private static bool bFormIsActive = true;
        /// <summary>
        /// When true, txtKamut_LostFocus runs LeavedAmountField; GotFocus clears it, and the
        /// Return/Tab path leaves it false because it calls LeavedAmountField itself.
        /// </summary>
        private static bool bCheckKamut = true;
        /// <summary>
        /// Cleared on GotFocus and set only by Return or Tab, so leaving the field by a mouse click
        /// skips the LeavedCustomerToChargeField check.
        /// </summary>
        private static bool bCheckCustomerToCharge = true;
        /// <summary>
        /// Same scheme as bCheckCustomerToCharge, shared by txtCustomer and cmbBuyer.
        /// </summary>
        private static bool bCheckCustomer = true;
        /// <summary>
        /// The input field that last got focus, restored by most PressedXxx methods; it starts as a
        /// bare Control that is on no form until an input field gets focus.
        /// </summary>
        private static System.Windows.Forms.Control ctlActive = new System.Windows.Forms.Control();

        #endregion

        #region #$ Constructors $#

        /// <summary>
        /// Initializes a new instance of the <see cref="CashRegister" /> class.
        /// </summary>
		public CashRegister()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Centers the panel on the screen holding the form, e.g. width 1280 and panel 993 give
            // (1280 - 993) / 2 = 143; a screen narrower than the panel gives a negative offset.
            panelMain.Left = (System.Windows.Forms.Screen.GetBounds(this).Width - panelMain.Width) / 2;
            panelMain.Top = (System.Windows.Forms.Screen.GetBounds(this).Height - panelMain.Height) / 2;
            
            // Runs after InitializeComponent, whose designer values set these TabStop properties
            // to true.
            SetTabStop();
        }

        #endregion
        /// <summary>
        /// Takes the links and the print button out of the tab order, so SelectNextControl with
        /// tabStopOnly true (used on Return) moves only among the input fields.
        /// </summary>
        private void SetTabStop()
        {
            lLblCancelSale.TabStop = false;
            lLblComment.TabStop = false;
            lLblDelLastRow.TabStop = false;
            lLblEndOfSale.TabStop = false;
            lLblFastLink.TabStop = false;
            lLblExit.TabStop = false;
            lLblGetLastParit.TabStop = false;
            lLblRefreshData.TabStop = false;
            lLblSelMlaiAndPriceToProduct.TabStop = false;
            lLblCreditBalance.TabStop = false;
            lLblShortCuts.TabStop = false;
            btnPrint.TabStop = false;
        }

        private void txtComment_GotFocus(object sender, System.EventArgs e)
        {
            // Recorded first so later shortcuts can return focus to the comment box.
            ctlActive = txtComment;
            
            //אם לא ממלאים כמות ומוצר אזי הפוקס לא יהיה בטקסטבוקס ולא יהיה ניתן להפעיל קיצורי מקשים
            if (!txtProduct.Enabled)
            {
                // With the product field disabled, focus is sent to the charged-customer field
                // with its text selected, so typing replaces it.
                txtCustomerToCharge.Select();
                txtCustomerToCharge.SelectAll();
            }
            else
                LanguageSelectorNs.LanguageSelector.Hebrew();
        }

        private void txtComment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void txtComment_LostFocus(object sender, System.EventArgs e)
        {
            // Undoes the Hebrew switch made on GotFocus.
            LanguageSelectorNs.LanguageSelector.RestoreDefault();
        }

        /// <summary>
        /// Detaches txtProduct_GotFocus so focus set from code does not run ProductGotFocus or
        /// reset the quantity; pair each call with EnableProductEvent.
        /// </summary>
        public void DisableProductEvent()
        {
            txtProduct.GotFocus -= new EventHandler(txtProduct_GotFocus);
        }
        /// <summary>
        /// Each call adds one subscription, so calling it without a matching DisableProductEvent
        /// makes the handler run twice per focus.
        /// </summary>
        public void EnableProductEvent()
        {
            txtProduct.GotFocus += new EventHandler(txtProduct_GotFocus);
        }

        private void txtProduct_GotFocus(object sender, System.EventArgs e)
        {
            // The BLL call runs before ctlActive is updated, so anything it reads from ctlActive
            // still points at the previous field.
            AccessBLL.Default.Screen.ProductGotFocus(this);
            ctlActive = txtProduct;
            txtKamut.Text = "1";//לדצמבר 2011- ביקשו לאפס את ערך השדה בכל פעם שניכסים את שדה המוצר
        }

        private void txtProduct_Leave(object sender, System.EventArgs e)
        {
            AccessBLL.Default.Screen.LeavedProductField(this);
        }

        private void txtProduct_TextChanged(object sender, System.EventArgs e)
        {
            AccessBLL.Default.Screen.ProductCodeChanged(this);
        }

        /// <summary>
        /// F2, F4, F12, Ctrl+A and the validated Return are handled only here, so those shortcuts
        /// work only while the product field has the keyboard.
        /// </summary>
        private void txtProduct_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F8 is tested apart from the chain below, so after the search opens, F8 still falls
            // into the final else and reaches TipulKeyDown, which ignores it.
            if (AccessBLL.Default.OpenIturitWithF8)
            {
                if (e.KeyCode == Keys.F8)
                    AccessBLL.Default.Screen.IturitOnParit(this);
            }
            if (e.KeyCode == Keys.F2)
                PressedF2();
            else if (e.KeyCode == Keys.F4)
                PressedF4();
            else if (e.KeyCode == Keys.F12)
                PressedF12();
            else if (e.KeyCode == Keys.A && e.Control)
                PressedControlPlusA();
            else if (e.KeyCode == Keys.Return)
            {
                // A failed validation marks the key handled and keeps focus on the product; a
                // valid code moves focus to the next tab stop, normally the quantity.
                if (!AccessBLL.Default.Screen.ValidateProduct(this))
                    e.Handled = true;

                else
                   this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }            
            else
                TipulKeyDown(sender, e);

        }

        private void txtCustomer_TextChanged(object sender, System.EventArgs e)
        {
            // Passes the raw text, as cmbBuyer_TextChanged does, so both buyer inputs reach
            // CustomerCodeChanged with the same meaning.
            AccessBLL.Default.Screen.CustomerCodeChanged(this, txtCustomer.Text.ToString());
        }

        private void txtCustomer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return or Tab arms the leave check. E.g. GotFocus sets bCheckCustomer false, Tab
            // sets it true, and the LostFocus that follows calls LeavedCustomerField.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                bCheckCustomer = true;
            
            if (AccessBLL.Default.OpenIturitWithF8)
            {
                if (e.KeyCode == Keys.F8)
                    AccessBLL.Default.Screen.IturitOnCustomer(this);
                else
                    TipulKeyDown(sender, e);
            }
            else
                TipulKeyDown(sender, e);            
        }

        private void txtCustomer_LostFocus(object sender, System.EventArgs e)
        {
           // Focus left by a mouse click, with bCheckCustomer still false, skips the check.
           if (!bCheckCustomer)
                return;
            // A cleared bToCheck is consumed here: the check is skipped once and the flag reset
            // for later leaves.
            if (bToCheck)
                AccessBLL.Default.Screen.LeavedCustomerField(this);
            else
                bToCheck = true;
		}

        private void txtCustomer_GotFocus(object sender, System.EventArgs e)
        {
            ctlActive = txtCustomer;
            // Disarms the leave check and drops any pending skip left by a link or picture click.
            bCheckCustomer = false;
            bToCheck = true;
        }

        private void txtCustomerToCharge_TextChanged(object sender, System.EventArgs e)
        {
            AccessBLL.Default.Screen.CustomerCodeToChargeChanged(this);
        }

        private void txtCustomerToCharge_GotFocus(object sender, System.EventArgs e)
        {
            ctlActive = txtCustomerToCharge;
            bCheckCustomerToCharge = false;
            bToCheck = true;
        }

        private void txtCustomerToCharge_LostFocus(object sender, System.EventArgs e)
        {
            // Switching to another window fires LostFocus; this guard keeps that from running the
            // check.
            if (!bFormIsActive)
                return;

            if (!bCheckCustomerToCharge)
                return;
            if (bToCheck)
                AccessBLL.Default.Screen.LeavedCustomerToChargeField(this);
            else
                bToCheck = true;
        }

        private void txtCustomerToCharge_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return||e.KeyCode==Keys.Tab)
                bCheckCustomerToCharge = true;
            if (AccessBLL.Default.OpenIturitWithF8)
            {
                if (e.KeyCode == Keys.F8)
                    AccessBLL.Default.Screen.IturitOnCustomerToCharge(this);
                else
                    TipulKeyDown(sender, e);
            }
            else
                TipulKeyDown(sender, e);
        }

        private void txtKamut_GotFocus(object sender, System.EventArgs e)
        {
            // A repeated GotFocus with no other input field focused in between returns here, so
            // AmountGotFocus runs once per entry into the field.
            if (ctlActive == txtKamut)//hack for BUG 38842
                return;
            ctlActive = txtKamut;
            bCheckKamut = false;
            AccessBLL.Default.Screen.AmountGotFocus(this);
        }

		private void txtKamut_LostFocus(object sender, System.EventArgs e)
		{
			// Passes false as the second argument, where the Return/Tab path in txtKamut_KeyDown
			// passes true.
			if (bCheckKamut)
                AccessBLL.Default.Screen.LeavedAmountField(this, false,false);
		}

        private void txtKamut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return||e.KeyCode==Keys.Tab)
            {
                bCheckKamut = true;
                // When either customer field has text after trimming, both drop out of the tab
                // order, so tabbing onward stays among the product and quantity fields.
                if (txtCustomerToCharge.Text.ToString().Trim().CompareTo("") != 0 ||
                    AccessBLL.Default.Screen.GetCustomerControl(this).Text.ToString().Trim().CompareTo("") != 0)
                {
                    AccessBLL.Default.Screen.GetCustomerControl(this).TabStop = false;
                    txtCustomerToCharge.TabStop = false;
                }
                // Cleared before the call so the LostFocus that follows focus leaving does not run
                // LeavedAmountField a second time.
                bCheckKamut = false;
                AccessBLL.Default.Screen.LeavedAmountField(this, true, false);
            }
            else if (e.KeyCode == Keys.Space)
            {
                // Space reads the weight on demand instead of being typed into the quantity.
                AccessBLL.Default.Screen.gettingMishkal(this); 
            }
            else
                TipulKeyDown(sender, e);
        }

        /// <summary>
        /// ביטול קניה
        /// </summary>
        private void PressedF7()
        {
            // Cancel sale, reached by F7 and lLblCancelSale.
            AccessBLL.Default.Screen.CancelSale(this);
            ctlActive.Select();
        }
        /// <summary>
        /// אישור והדפסה
        /// </summary>
        private void PressedF6()
        {
            // When MustPrintInvoice returns true, F6 does nothing but refocus; only F5 or the
            // print button, which pass true, end the sale then.
            if (!AccessBLL.Default.Screen.MustPrintInvoice())
                AccessBLL.Default.Screen.EndOfSale(this, false);
            ctlActive.Select();
        }
        /// <summary>
        /// F2 -פריט אחרון
        /// </summary> 
        private void PressedF2()
        {
            // Acts only when the product field was the last input focused, also when reached
            // through lLblGetLastParit; otherwise it just returns focus.
            if (ctlActive == txtProduct)
                AccessBLL.Default.Screen.EnterLastProduct(this);
            else
                ctlActive.Select();
        }
        /// <summary>
        /// F3 -רענון
        /// </summary>
        private void PressedF3()
        {
            AccessBLL.Default.Screen.RefreshData(this);
            ctlActive.Select();
        }
        /// <summary>
        /// Control+F -רענון מהיר
        /// </summary>
        private void PressedControlPlusF()
        {
            // Gated by ShowFastRefreshLink, so Ctrl+F and the fast-refresh link do nothing when it
            // is off, apart from refocusing.
            if(AccessBLL.Default.ShowFastRefreshLink)
                AccessBLL.Default.Screen.RefreshFastData(this);
            ctlActive.Select();
        }
        /// <summary>
        /// Control+A -ערך ברירת מחדל למספר ליחידות
        /// </summary>
        private void PressedControlPlusA()
        {
            // Ctrl+A reaches here only from the product field and acts only when
            // AmountIsByDefaultOne is set.
            if (AccessBLL.Default.AmountIsByDefaultOne)
            {
                AccessBLL.Default.Screen.UpdateStopAtAmountControls(this, true);
            }
            ctlActive.Select();
        }
        /// <summary>
        /// Control+L -יתרת אשראי
        /// </summary>
        private void PressedControlPlusL()
        {
            AccessBLL.Default.Screen.ShowCurrentCreditBalance(this);
            ctlActive.Select();
        }
        /// <summary>
        /// Control+Z -ביטול תעודה
        /// </summary>
        private void PressedControlPlusZ()
        {
            AccessBLL.Default.Screen.ShowCancelTeudaForm(this);
            ctlActive.Select();
        }
        /// <summary>
        /// Control+C -העתקת תעודה
        /// </summary>
        private void PressedControlPlusC()
        {
            AccessBLL.Default.Screen.ShowCopyTeudaForm(this);
            ctlActive.Select();
        }
        /// <summary>
        /// Control+S -בחירת סט מפתחות
        /// </summary>
        private void PressedControlPlusS()
        {
            // A true result from LoadShortcutsComboBox moves focus to the shortcut set combo;
            // false returns focus to the last field.
            if(AccessBLL.Default.Screen.LoadShortcutsComboBox(this))
                cmbShortcutsSet.Select();
            else
                ctlActive.Select();
        }
        /// <summary>
        /// Control+P -רישום אמצעי תשלום
        /// </summary>
        private void PressedControlPlusP()
        {
            AccessBLL.Default.Screen.RegisterPaymentWay();
            ctlActive.Select();
        }
        /// <summary>
        /// F4 -מחיקת שורה אחרונה
        /// </summary>
        private void PressedF4()
        {
            // Like PressedF2, deletes the last row only when the product field was the last
            // focused input.
            if (ctlActive == txtProduct)
                AccessBLL.Default.Screen.DeleteLastRow(this);
            else
                ctlActive.Select();
        }
        /// <summary>
        /// F12 -מעבר לטבלה
        /// </summary>
        private void PressedF12()
        {
            {
                // An empty grid is not selected, and no refocus happens, so focus stays on the
                // product field.
                if (dGVRows.RowCount > 0)
                    dGVRows.Select();
            }
        }
        /// <summary>
        /// F9 -שאילתות
        /// </summary>
        private void PressedF9()
        {
            AccessBLL.Default.Screen.ShowShilta(this);
            ctlActive.Select();
        }
        private void PressedF10()
        {
            // Unlike its neighbours it does not reselect ctlActive, so focus stays where
            // ShowCommentField leaves it.
            AccessBLL.Default.Screen.ShowCommentField(this);
        }
        /// <summary>
        /// מסך העתקת חשבונית F11
        /// </summary>
        private void PressedF11()
        {
            AccessBLL.Default.Screen.ShowSearchCopyInvoiceScreen(this);
            ctlActive.Select();
        }

        private void PressedControlPlusR()
        {
            AccessBLL.Default.Screen.ShowReportsMenu();
            ctlActive.Select();
        }
        private void PressedControlPlusB()
        {
            // Goes through AccessBLL.Default.Payment, unlike the other actions, which use Screen.
            AccessBLL.Default.Payment.BitulLastIska();
            ctlActive.Select();
        }
        private void PressedEscape()
        {
            // Escape and lLblExit both come here.
            AccessBLL.Default.Screen.CloseApplication();
            ctlActive.Select();
        }
        /// <summary>
        /// Shared key map for every input field; Return here moves on without validation, which is
        /// why the product, quantity, cmbBuyer and shortcut combo handlers treat Return or Tab
        /// before calling it. Keys not listed are ignored.
        /// </summary>
        private void TipulKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                PressedEscape();
            }
            else if (e.KeyCode == Keys.F3)
            {
                PressedF3();
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 reuses the print button handler, so EndOfSale runs with true, whatever
                // MustPrintInvoice returns.
                btnPrint_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F6)
            {
                PressedF6();
            }
            else if (e.KeyCode == Keys.F7)
            {
                PressedF7();
            }
            else if (e.KeyCode == Keys.F9)
            {
                PressedF9();
            }
            else if (e.KeyCode == Keys.F10)
            {
                // e.Handled is set only for F10 among the keys mapped here.
                PressedF10();
                //השורה הבאה נוספה בעקבות באג 15201 שכתובה בהערות שם
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F11)
            {
                PressedF11();
            }
            else
            {
                // F1 is a separate if, not part of the chain below, so after the help file opens
                // the Ctrl checks still run.
                if (e.KeyCode == Keys.F1)
                {
                    // The help file name is relative, so Help.ShowHelp resolves it from the
                    // process's lookup rules, not from this form.
                    Help.ShowHelp(this, "eshkolbo.chm");
                }
                if (e.KeyCode == Keys.B && e.Control)
                {
                    PressedControlPlusB();
                }
                else if (e.KeyCode == Keys.F && e.Control)
                {
                    PressedControlPlusF();
                }
                else if (e.KeyCode == Keys.P && e.Control)
                {
                    PressedControlPlusP();
                }
                else if (e.KeyCode == Keys.L && e.Control)
                {
                    PressedControlPlusL();
                }
                else if (e.KeyCode == Keys.S && e.Control)
                {
                    PressedControlPlusS();
                }
                else if (e.KeyCode == Keys.R && e.Control)
                {
                    // The reports link's visibility doubles as the switch for Ctrl+R.
                    if (!lLblReports.Visible)
                        return;
                    PressedControlPlusR();
                }
                else if (e.KeyCode == Keys.Z && e.Control)
                {
                    PressedControlPlusZ();
                }
                else if (e.KeyCode == Keys.C && e.Control)
                {
                    // In the grid, Ctrl+C is handled by dGVRows_KeyDown instead, where it changes
                    // the price.
                    PressedControlPlusC();
                }
            }
            
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Ends the sale with true, the print variant; reached by clicking the button and by
            // F5.
            AccessBLL.Default.Screen.EndOfSale(this, true);
        }

        private void btnCancelTeuda_Click(object sender, EventArgs e)
        {
            // Cleared so that the next customer-field LostFocus that reaches bToCheck skips its
            // check once, unless a customer field gets focus first and resets it; the link,
            // picture and checkbox handlers below follow the same pattern.
            bToCheck = false;
            PressedControlPlusZ();
        }

        private void btnCopyTeuda_Click(object sender, EventArgs e)
        {
            bToCheck = false;
            PressedControlPlusC();
        }

        private void picCustomerToCharge_Click(object sender, System.EventArgs e)
        {
            bToCheck = false;
            AccessBLL.Default.Screen.IturitOnCustomerToCharge(this);
        }

        private void picCustomer_Click(object sender, System.EventArgs e)
        {
            bToCheck = false;
            AccessBLL.Default.Screen.IturitOnCustomer(this);
        }

        private void picProduct_Click(object sender, System.EventArgs e)
        {
            // Unlike the two customer pictures it leaves bToCheck alone; the product field has no
            // LostFocus check to skip.
            AccessBLL.Default.Screen.IturitOnParit(this);
        }

        private void timerWeight_Tick(object sender, System.EventArgs e)
        {
            // Runs every second while the timer is enabled, as well as on Space in the quantity
            // field.
            AccessBLL.Default.Screen.gettingMishkal(this);
        }

        private void timerSynchronize_Tick(object sender, System.EventArgs e)
        {
            AccessBLL.Default.Screen.TimerSynchronizeTicked(this);
        }

        private void CashRegister_Activated(object sender, System.EventArgs e)
        {
            bFormIsActive = true;
            // Runs on each activation, so the cursor is hidden again every time the form regains
            // focus while ShowMouse is false.
            if (!AccessBLL.Default.ShowMouse)
                Cursor.Hide();
        }

        private void CashRegister_Deactivate(object sender, System.EventArgs e)
        {
            // Clearing the flag blocks the charged-customer leave check while another window has
            // focus.
            bFormIsActive = false;
        }

        private void lLblCancelSale_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            PressedF7();
        }

        private void lLblExit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            PressedEscape();
        }

        private void lLblEndOfSale_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            PressedF6();
        }

        private void lLblSelMlaiAndPriceToProduct_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bToCheck = false;
            PressedF9();
        }

        private void lLblRefreshData_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bToCheck = false;
            PressedF3();
        }

        private void lLblComment_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bToCheck = false;
            PressedF10();
        }

        private void lLblGetLastParit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bToCheck = false;
            PressedF2();
        }

        private void lLblDelLastRow_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bToCheck = false;
            PressedF4();
        }

		/// <summary>
		/// The grid has its own key map and does not call TipulKeyDown, so F-key and other Ctrl
		/// shortcuts have no effect while it has focus; the checks are independent ifs, not a
		/// chain.
		/// </summary>
		private void dGVRows_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Back)
			{
				// Backspace returns to the product field with its text selected, undoing F12.
				txtProduct.SelectAll();
				txtProduct.Select();
			}
            // CurrentRow is null on an empty grid, so the Delete and Insert actions are skipped
            // there.
            if (e.KeyCode == Keys.Delete && dGVRows.CurrentRow != null)
            {
                {
                    // The row is identified by the text of the cell at index 7, the eighth column;
                    // Insert below passes the same value.
                    AccessBLL.Default.Screen.DeleteRow(this, dGVRows.CurrentRow.Cells[7].Value.ToString());
                }
            }
            if (e.KeyCode == Keys.Insert && dGVRows.CurrentRow != null)
            {
                AccessBLL.Default.Screen.EnterTheCurrentProduct(this, dGVRows.CurrentRow.Cells[7].Value.ToString());
            }
            if (e.KeyCode == Keys.C && e.Control)
            {
                AccessBLL.Default.Screen.ChangePriceToProduct(this);
            }
            if (e.KeyCode == Keys.K && e.Control)
            {
                AccessBLL.Default.Screen.ChangeKamutToProduct(this);
            }
		}

		private void cmbBuyer_TextChanged(object sender, System.EventArgs e)
		{
            // Forwards the combo text to the same call as txtCustomer_TextChanged.
            AccessBLL.Default.Screen.CustomerCodeChanged(this, cmbBuyer.Text.ToString());
		}

		private void cmbBuyer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// With UseComboBox set, Return or Tab validates at once and returns, so TipulKeyDown
			// is not called and Return does not move focus from here.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
			{
				bCheckCustomer = true;
				if (AccessBLL.Default.UseComboBox)
				{
					AccessBLL.Default.Screen.LeavedCustomerField(this);
					return;
				}
			}
			if (AccessBLL.Default.OpenIturitWithF8)
			{
				if (e.KeyCode == Keys.F8)
					AccessBLL.Default.Screen.IturitOnCustomer(this);
				else
					TipulKeyDown(sender, e);
			}
			else
				TipulKeyDown(sender, e);      
		}

		private void cmbBuyer_GotFocus(object sender, System.EventArgs e)
		{
			// Same bookkeeping as txtCustomer_GotFocus, since both controls act as the buyer
			// field.
			ctlActive = cmbBuyer;
			bCheckCustomer = false;
			bToCheck = true;
		}

		private void cmbBuyer_LostFocus(object sender, System.EventArgs e)
		{
			// Same leave logic as txtCustomer_LostFocus, driven by the shared bCheckCustomer and
			// bToCheck flags.
			if (!bCheckCustomer)
				return;
			if (bToCheck)
				AccessBLL.Default.Screen.LeavedCustomerField(this);
			else
				bToCheck = true;
		}

		private void lLblReports_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			bToCheck = false;
			PressedControlPlusR();
		}

		private void lLblFastLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			bToCheck = false;
			PressedControlPlusF();
		}

		private void lLblCreditBalance_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			bToCheck = false;
			PressedControlPlusL();
		}

		private void lLblShortCuts_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			bToCheck = false;
			PressedControlPlusS();
		}

		private void cmbShortcutsSet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Return or Tab confirms the chosen set through LeavedcmbShortcutsSet; other keys go
            // to the shared map.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                AccessBLL.Default.Screen.LeavedcmbShortcutsSet(this);
            }
            else
                TipulKeyDown(sender, e);
		}

        private void chkBoxPitzulKnia_KeyDown(object sender, KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void chkBoxPitzulKnia_CheckedChanged(object sender, EventArgs e)
        {
            // Cleared before the BLL call, so a customer-field LostFocus caused by toggling the
            // box skips its check once.
            bToCheck = false;
            AccessBLL.Default.Screen.chkBoxPitzulKniaCheckedChanged(this);
        }

        #region #$ Windows Form Designer generated code $#

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the two timers, so disposing it also disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashRegister));
            this.lblPitzulKniaDesc = new System.Windows.Forms.Label();
            this.lblLakoach = new System.Windows.Forms.Label();
            this.picProduct = new System.Windows.Forms.PictureBox();
            this.lblProductDesc = new System.Windows.Forms.Label();
            this.txtProduct = new System.Windows.Forms.TextBox();
            this.txtKamut = new System.Windows.Forms.TextBox();
            this.dGVRows = new System.Windows.Forms.DataGridView();
            this.lblLakoachToCharge = new System.Windows.Forms.Label();
            this.lblLakoachDesc = new System.Windows.Forms.Label();
            this.lblLakoachToChargeDesc = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.lblMokedDesc = new System.Windows.Forms.Label();
            this.lblMachsan = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.txtCustomerToCharge = new System.Windows.Forms.TextBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.picCustomerToCharge = new System.Windows.Forms.PictureBox();
            this.picCustomer = new System.Windows.Forms.PictureBox();
            this.lblConcHevra = new System.Windows.Forms.Label();
            this.timerSynchronize = new System.Windows.Forms.Timer(this.components);
            this.lblMessages = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtSum = new System.Windows.Forms.Label();
            this.lLblCancelSale = new System.Windows.Forms.LinkLabel();
            this.lLblExit = new System.Windows.Forms.LinkLabel();
            this.lLblEndOfSale = new System.Windows.Forms.LinkLabel();
            this.lLblSelMlaiAndPriceToProduct = new System.Windows.Forms.LinkLabel();
            this.lLblRefreshData = new System.Windows.Forms.LinkLabel();
            this.lblParit = new System.Windows.Forms.Label();
            this.lblKamut = new System.Windows.Forms.Label();
            this.lLblComment = new System.Windows.Forms.LinkLabel();
            this.lLblGetLastParit = new System.Windows.Forms.LinkLabel();
            this.lLblDelLastRow = new System.Windows.Forms.LinkLabel();
            this.cmbBuyer = new System.Windows.Forms.ComboBox();
            this.lLblReports = new System.Windows.Forms.LinkLabel();
            this.lblTeurKodKamut = new System.Windows.Forms.Label();
            this.timerWeight = new System.Windows.Forms.Timer(this.components);
            this.lblMishkalErrors = new System.Windows.Forms.Label();
            this.lblSumKg = new System.Windows.Forms.Label();
            this.txtSumKg = new System.Windows.Forms.Label();
            this.lblNumPritim = new System.Windows.Forms.Label();
            this.txtNumPritim = new System.Windows.Forms.Label();
            this.lLblFastLink = new System.Windows.Forms.LinkLabel();
            this.lLblCreditBalance = new System.Windows.Forms.LinkLabel();
            this.lLblShortCuts = new System.Windows.Forms.LinkLabel();
            this.lblShortcutSetDesc = new System.Windows.Forms.Label();
            this.cmbShortcutsSet = new System.Windows.Forms.ComboBox();
            this.btnCancelTeuda = new System.Windows.Forms.Button();
            this.btnCopyTeuda = new System.Windows.Forms.Button();
            this.txtMokedMakor = new System.Windows.Forms.TextBox();
            this.txtTeudaMakor = new System.Windows.Forms.TextBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblValidKamut = new System.Windows.Forms.Label();
            this.chkBoxPitzulKnia = new System.Windows.Forms.CheckBox();
            this.lblPitzulKnia = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerToCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomer)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPitzulKniaDesc
            // 
            this.lblPitzulKniaDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblPitzulKniaDesc.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblPitzulKniaDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblPitzulKniaDesc.Location = new System.Drawing.Point(353, 10);
            this.lblPitzulKniaDesc.Name = "lblPitzulKniaDesc";
            this.lblPitzulKniaDesc.Size = new System.Drawing.Size(359, 33);
            this.lblPitzulKniaDesc.TabIndex = 2;
            this.lblPitzulKniaDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLakoach
            // 
            this.lblLakoach.AutoSize = true;
            this.lblLakoach.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoach.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoach.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblLakoach.Location = new System.Drawing.Point(948, 88);
            this.lblLakoach.Name = "lblLakoach";
            this.lblLakoach.Size = new System.Drawing.Size(38, 19);
            this.lblLakoach.TabIndex = 10;
            this.lblLakoach.Text = "קונה";
            // 
            // picProduct
            // 
            this.picProduct.BackColor = System.Drawing.Color.Transparent;
            this.picProduct.Image = global::Shops.Properties.Resources.serach;
            this.picProduct.Location = new System.Drawing.Point(739, 153);
            this.picProduct.Name = "picProduct";
            this.picProduct.Size = new System.Drawing.Size(28, 26);
            this.picProduct.TabIndex = 21;
            this.picProduct.TabStop = false;
            this.picProduct.Click += new System.EventHandler(this.picProduct_Click);
            // 
            // lblProductDesc
            // 
            this.lblProductDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblProductDesc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblProductDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblProductDesc.Location = new System.Drawing.Point(457, 158);
            this.lblProductDesc.Name = "lblProductDesc";
            this.lblProductDesc.Size = new System.Drawing.Size(276, 18);
            this.lblProductDesc.TabIndex = 18;
            // 
            // txtProduct
            // 
            this.txtProduct.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtProduct.Location = new System.Drawing.Point(773, 155);
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProduct.Size = new System.Drawing.Size(167, 26);
            this.txtProduct.TabIndex = 17;
            this.txtProduct.TextChanged += new System.EventHandler(this.txtProduct_TextChanged);
            this.txtProduct.GotFocus += new System.EventHandler(this.txtProduct_GotFocus);
            this.txtProduct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduct_KeyDown);
            this.txtProduct.Leave += new System.EventHandler(this.txtProduct_Leave);
            // 
            // txtKamut
            // 
            this.txtKamut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtKamut.Location = new System.Drawing.Point(285, 155);
            this.txtKamut.Name = "txtKamut";
            this.txtKamut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtKamut.Size = new System.Drawing.Size(85, 26);
            this.txtKamut.TabIndex = 20;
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
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.dGVRows.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dGVRows.BackgroundColor = System.Drawing.Color.White;
            this.dGVRows.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 231, 231);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(124, 160, 205);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(231, 231, 231);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(124, 160, 205);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVRows.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGVRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGVRows.DefaultCellStyle = dataGridViewCellStyle3;
            this.dGVRows.GridColor = System.Drawing.Color.FromArgb(232, 240, 249);
            this.dGVRows.Location = new System.Drawing.Point(194, 190);
            this.dGVRows.Name = "dGVRows";
            this.dGVRows.ReadOnly = true;
            this.dGVRows.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dGVRows.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGVRows.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.dGVRows.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dGVRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVRows.Size = new System.Drawing.Size(788, 306);
            this.dGVRows.TabIndex = 22;
            this.dGVRows.TabStop = false;
            this.dGVRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVRows_KeyDown);
            // 
            // lblLakoachToCharge
            // 
            this.lblLakoachToCharge.AutoSize = true;
            this.lblLakoachToCharge.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoachToCharge.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoachToCharge.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblLakoachToCharge.Location = new System.Drawing.Point(906, 50);
            this.lblLakoachToCharge.Name = "lblLakoachToCharge";
            this.lblLakoachToCharge.Size = new System.Drawing.Size(79, 19);
            this.lblLakoachToCharge.TabIndex = 5;
            this.lblLakoachToCharge.Text = "לקוח לחיוב";
            // 
            // lblLakoachDesc
            // 
            this.lblLakoachDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoachDesc.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoachDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblLakoachDesc.Location = new System.Drawing.Point(437, 91);
            this.lblLakoachDesc.Name = "lblLakoachDesc";
            this.lblLakoachDesc.Size = new System.Drawing.Size(279, 26);
            this.lblLakoachDesc.TabIndex = 12;
            // 
            // lblLakoachToChargeDesc
            // 
            this.lblLakoachToChargeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblLakoachToChargeDesc.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblLakoachToChargeDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblLakoachToChargeDesc.Location = new System.Drawing.Point(437, 53);
            this.lblLakoachToChargeDesc.Name = "lblLakoachToChargeDesc";
            this.lblLakoachToChargeDesc.Size = new System.Drawing.Size(278, 26);
            this.lblLakoachToChargeDesc.TabIndex = 7;
            // 
            // lblSum
            // 
            this.lblSum.BackColor = System.Drawing.Color.Transparent;
            this.lblSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSum.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblSum.Image = global::Shops.Properties.Resources.TotalNew;
            this.lblSum.Location = new System.Drawing.Point(352, 510);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(56, 24);
            this.lblSum.TabIndex = 26;
            // 
            // lblMokedDesc
            // 
            this.lblMokedDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblMokedDesc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMokedDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblMokedDesc.Location = new System.Drawing.Point(126, 40);
            this.lblMokedDesc.Name = "lblMokedDesc";
            this.lblMokedDesc.Size = new System.Drawing.Size(102, 18);
            this.lblMokedDesc.TabIndex = 8;
            this.lblMokedDesc.Text = "תאור מוקד";
            // 
            // lblMachsan
            // 
            this.lblMachsan.BackColor = System.Drawing.Color.Transparent;
            this.lblMachsan.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMachsan.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblMachsan.Location = new System.Drawing.Point(3, 40);
            this.lblMachsan.Name = "lblMachsan";
            this.lblMachsan.Size = new System.Drawing.Size(109, 18);
            this.lblMachsan.TabIndex = 9;
            this.lblMachsan.Text = "תאור מחסן";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(26, 460);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(145, 36);
            this.btnPrint.TabIndex = 23;
            this.btnPrint.Text = "אישור והדפסה F5";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtCustomer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtCustomer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCustomer.Location = new System.Drawing.Point(756, 88);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCustomer.Size = new System.Drawing.Size(145, 26);
            this.txtCustomer.TabIndex = 6;
            this.txtCustomer.TextChanged += new System.EventHandler(this.txtCustomer_TextChanged);
            this.txtCustomer.GotFocus += new System.EventHandler(this.txtCustomer_GotFocus);
            this.txtCustomer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomer_KeyDown);
            this.txtCustomer.LostFocus += new System.EventHandler(this.txtCustomer_LostFocus);
            // 
            // txtCustomerToCharge
            // 
            this.txtCustomerToCharge.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtCustomerToCharge.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCustomerToCharge.Location = new System.Drawing.Point(755, 50);
            this.txtCustomerToCharge.Name = "txtCustomerToCharge";
            this.txtCustomerToCharge.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCustomerToCharge.Size = new System.Drawing.Size(145, 26);
            this.txtCustomerToCharge.TabIndex = 6;
            this.txtCustomerToCharge.TextChanged += new System.EventHandler(this.txtCustomerToCharge_TextChanged);
            this.txtCustomerToCharge.GotFocus += new System.EventHandler(this.txtCustomerToCharge_GotFocus);
            this.txtCustomerToCharge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomerToCharge_KeyDown);
            this.txtCustomerToCharge.LostFocus += new System.EventHandler(this.txtCustomerToCharge_LostFocus);
            // 
            // txtComment
            // 
            this.txtComment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtComment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtComment.Location = new System.Drawing.Point(495, 120);
            this.txtComment.MaxLength = 50;
            this.txtComment.Name = "txtComment";
            this.txtComment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtComment.Size = new System.Drawing.Size(445, 26);
            this.txtComment.TabIndex = 15;
            this.txtComment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComment.Visible = false;
            this.txtComment.GotFocus += new System.EventHandler(this.txtComment_GotFocus);
            this.txtComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtComment_KeyDown);
            this.txtComment.LostFocus += new System.EventHandler(this.txtComment_LostFocus);
            // 
            // picCustomerToCharge
            // 
            this.picCustomerToCharge.BackColor = System.Drawing.Color.Transparent;
            this.picCustomerToCharge.Image = global::Shops.Properties.Resources.serach;
            this.picCustomerToCharge.Location = new System.Drawing.Point(721, 50);
            this.picCustomerToCharge.Name = "picCustomerToCharge";
            this.picCustomerToCharge.Size = new System.Drawing.Size(28, 26);
            this.picCustomerToCharge.TabIndex = 22;
            this.picCustomerToCharge.TabStop = false;
            this.picCustomerToCharge.Click += new System.EventHandler(this.picCustomerToCharge_Click);
            // 
            // picCustomer
            // 
            this.picCustomer.BackColor = System.Drawing.Color.Transparent;
            this.picCustomer.Image = global::Shops.Properties.Resources.serach;
            this.picCustomer.Location = new System.Drawing.Point(722, 88);
            this.picCustomer.Name = "picCustomer";
            this.picCustomer.Size = new System.Drawing.Size(28, 26);
            this.picCustomer.TabIndex = 23;
            this.picCustomer.TabStop = false;
            this.picCustomer.Click += new System.EventHandler(this.picCustomer_Click);
            // 
            // lblConcHevra
            // 
            this.lblConcHevra.BackColor = System.Drawing.Color.Transparent;
            this.lblConcHevra.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblConcHevra.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblConcHevra.Location = new System.Drawing.Point(9, 71);
            this.lblConcHevra.Name = "lblConcHevra";
            this.lblConcHevra.Size = new System.Drawing.Size(219, 23);
            this.lblConcHevra.TabIndex = 13;
            this.lblConcHevra.Text = "קונצרן: {0}          חברה: {1} ";
            // 
            // timerSynchronize
            // 
            this.timerSynchronize.Tick += new System.EventHandler(this.timerSynchronize_Tick);
            // 
            // lblMessages
            // 
            this.lblMessages.BackColor = System.Drawing.Color.Transparent;
            this.lblMessages.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMessages.ForeColor = System.Drawing.Color.Red;
            this.lblMessages.Location = new System.Drawing.Point(526, 512);
            this.lblMessages.Name = "lblMessages";
            this.lblMessages.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMessages.Size = new System.Drawing.Size(456, 23);
            this.lblMessages.TabIndex = 24;
            this.lblMessages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDate
            // 
            this.txtDate.BackColor = System.Drawing.Color.Transparent;
            this.txtDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtDate.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtDate.Location = new System.Drawing.Point(3, 10);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(106, 23);
            this.txtDate.TabIndex = 4;
            this.txtDate.Text = "01/01/08";
            // 
            // lblUser
            // 
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUser.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblUser.Location = new System.Drawing.Point(126, 10);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(100, 23);
            this.lblUser.TabIndex = 3;
            this.lblUser.Text = "ישראל ישראלי";
            // 
            // txtSum
            // 
            this.txtSum.BackColor = System.Drawing.Color.Transparent;
            this.txtSum.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtSum.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtSum.Location = new System.Drawing.Point(225, 500);
            this.txtSum.Name = "txtSum";
            this.txtSum.Size = new System.Drawing.Size(121, 35);
            this.txtSum.TabIndex = 28;
            // 
            // lLblCancelSale
            // 
            this.lLblCancelSale.AccessibleDescription = "";
            this.lLblCancelSale.BackColor = System.Drawing.Color.Transparent;
            this.lLblCancelSale.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblCancelSale.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblCancelSale.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblCancelSale.Location = new System.Drawing.Point(828, 570);
            this.lLblCancelSale.Name = "lLblCancelSale";
            this.lLblCancelSale.Size = new System.Drawing.Size(76, 23);
            this.lLblCancelSale.TabIndex = 33;
            this.lLblCancelSale.TabStop = true;
            this.lLblCancelSale.Text = "ביטול קניה";
            this.lLblCancelSale.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblCancelSale_LinkClicked);
            // 
            // lLblExit
            // 
            this.lLblExit.AccessibleDescription = "";
            this.lLblExit.BackColor = System.Drawing.Color.Transparent;
            this.lLblExit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblExit.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblExit.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblExit.Location = new System.Drawing.Point(26, 570);
            this.lLblExit.Name = "lLblExit";
            this.lLblExit.Size = new System.Drawing.Size(52, 23);
            this.lLblExit.TabIndex = 47;
            this.lLblExit.TabStop = true;
            this.lLblExit.Text = "יציאה";
            this.lLblExit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblExit_LinkClicked);
            // 
            // lLblEndOfSale
            // 
            this.lLblEndOfSale.AccessibleDescription = "";
            this.lLblEndOfSale.BackColor = System.Drawing.Color.Transparent;
            this.lLblEndOfSale.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblEndOfSale.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblEndOfSale.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblEndOfSale.Location = new System.Drawing.Point(900, 570);
            this.lLblEndOfSale.Name = "lLblEndOfSale";
            this.lLblEndOfSale.Size = new System.Drawing.Size(85, 23);
            this.lLblEndOfSale.TabIndex = 32;
            this.lLblEndOfSale.TabStop = true;
            this.lLblEndOfSale.Text = "אישור וקניה";
            this.lLblEndOfSale.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblEndOfSale_LinkClicked);
            // 
            // lLblSelMlaiAndPriceToProduct
            // 
            this.lLblSelMlaiAndPriceToProduct.AccessibleDescription = "";
            this.lLblSelMlaiAndPriceToProduct.BackColor = System.Drawing.Color.Transparent;
            this.lLblSelMlaiAndPriceToProduct.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblSelMlaiAndPriceToProduct.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblSelMlaiAndPriceToProduct.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblSelMlaiAndPriceToProduct.Location = new System.Drawing.Point(126, 158);
            this.lLblSelMlaiAndPriceToProduct.Name = "lLblSelMlaiAndPriceToProduct";
            this.lLblSelMlaiAndPriceToProduct.Size = new System.Drawing.Size(61, 23);
            this.lLblSelMlaiAndPriceToProduct.TabIndex = 42;
            this.lLblSelMlaiAndPriceToProduct.TabStop = true;
            this.lLblSelMlaiAndPriceToProduct.Text = "שאילתה";
            this.lLblSelMlaiAndPriceToProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblSelMlaiAndPriceToProduct_LinkClicked);
            // 
            // lLblRefreshData
            // 
            this.lLblRefreshData.AccessibleDescription = "";
            this.lLblRefreshData.BackColor = System.Drawing.Color.Transparent;
            this.lLblRefreshData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblRefreshData.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblRefreshData.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblRefreshData.Location = new System.Drawing.Point(782, 570);
            this.lLblRefreshData.Name = "lLblRefreshData";
            this.lLblRefreshData.Size = new System.Drawing.Size(40, 23);
            this.lLblRefreshData.TabIndex = 34;
            this.lLblRefreshData.TabStop = true;
            this.lLblRefreshData.Text = "רענון";
            this.lLblRefreshData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblRefreshData_LinkClicked);
            // 
            // lblParit
            // 
            this.lblParit.BackColor = System.Drawing.Color.Transparent;
            this.lblParit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblParit.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblParit.Location = new System.Drawing.Point(946, 158);
            this.lblParit.Name = "lblParit";
            this.lblParit.Size = new System.Drawing.Size(40, 19);
            this.lblParit.TabIndex = 16;
            this.lblParit.Text = "פריט";
            // 
            // lblKamut
            // 
            this.lblKamut.AutoSize = true;
            this.lblKamut.BackColor = System.Drawing.Color.Transparent;
            this.lblKamut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblKamut.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblKamut.Location = new System.Drawing.Point(376, 158);
            this.lblKamut.Name = "lblKamut";
            this.lblKamut.Size = new System.Drawing.Size(42, 19);
            this.lblKamut.TabIndex = 19;
            this.lblKamut.Text = "כמות";
            // 
            // lLblComment
            // 
            this.lLblComment.AccessibleDescription = "";
            this.lLblComment.BackColor = System.Drawing.Color.Transparent;
            this.lLblComment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblComment.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lLblComment.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblComment.Location = new System.Drawing.Point(938, 120);
            this.lLblComment.Name = "lLblComment";
            this.lLblComment.Size = new System.Drawing.Size(48, 23);
            this.lLblComment.TabIndex = 14;
            this.lLblComment.TabStop = true;
            this.lLblComment.Text = "הערה";
            this.lLblComment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblComment_LinkClicked);
            // 
            // lLblGetLastParit
            // 
            this.lLblGetLastParit.AccessibleDescription = "";
            this.lLblGetLastParit.BackColor = System.Drawing.Color.Transparent;
            this.lLblGetLastParit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblGetLastParit.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblGetLastParit.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblGetLastParit.Location = new System.Drawing.Point(604, 570);
            this.lLblGetLastParit.Name = "lLblGetLastParit";
            this.lLblGetLastParit.Size = new System.Drawing.Size(170, 23);
            this.lLblGetLastParit.TabIndex = 35;
            this.lLblGetLastParit.TabStop = true;
            this.lLblGetLastParit.Text = "מכירה חוזרת לפריט אחרון";
            this.lLblGetLastParit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblGetLastParit_LinkClicked);
            // 
            // lLblDelLastRow
            // 
            this.lLblDelLastRow.AccessibleDescription = "";
            this.lLblDelLastRow.BackColor = System.Drawing.Color.Transparent;
            this.lLblDelLastRow.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblDelLastRow.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblDelLastRow.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblDelLastRow.Location = new System.Drawing.Point(472, 570);
            this.lLblDelLastRow.Name = "lLblDelLastRow";
            this.lLblDelLastRow.Size = new System.Drawing.Size(126, 23);
            this.lLblDelLastRow.TabIndex = 36;
            this.lLblDelLastRow.TabStop = true;
            this.lLblDelLastRow.Text = "ביטול שורה אחרונה";
            this.lLblDelLastRow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblDelLastRow_LinkClicked);
            // 
            // cmbBuyer
            // 
            this.cmbBuyer.Font = new System.Drawing.Font("Arial", 12F);
            this.cmbBuyer.FormattingEnabled = true;
            this.cmbBuyer.Location = new System.Drawing.Point(756, 88);
            this.cmbBuyer.Name = "cmbBuyer";
            this.cmbBuyer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbBuyer.Size = new System.Drawing.Size(145, 26);
            this.cmbBuyer.TabIndex = 11;
            this.cmbBuyer.LostFocus += new System.EventHandler(this.cmbBuyer_LostFocus);
            this.cmbBuyer.GotFocus += new System.EventHandler(this.cmbBuyer_GotFocus);
            this.cmbBuyer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbBuyer_KeyDown);
            this.cmbBuyer.TextChanged += new System.EventHandler(this.cmbBuyer_TextChanged);
            // 
            // lLblReports
            // 
            this.lLblReports.AccessibleDescription = "";
            this.lLblReports.BackColor = System.Drawing.Color.Transparent;
            this.lLblReports.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblReports.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblReports.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblReports.Location = new System.Drawing.Point(414, 570);
            this.lLblReports.Name = "lLblReports";
            this.lLblReports.Size = new System.Drawing.Size(52, 23);
            this.lLblReports.TabIndex = 37;
            this.lLblReports.TabStop = true;
            this.lLblReports.Text = "דוחות";
            this.lLblReports.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblReports_LinkClicked);
            // 
            // lblTeurKodKamut
            // 
            this.lblTeurKodKamut.BackColor = System.Drawing.Color.Transparent;
            this.lblTeurKodKamut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblTeurKodKamut.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblTeurKodKamut.Location = new System.Drawing.Point(194, 158);
            this.lblTeurKodKamut.Name = "lblTeurKodKamut";
            this.lblTeurKodKamut.Size = new System.Drawing.Size(85, 18);
            this.lblTeurKodKamut.TabIndex = 21;
            // 
            // timerWeight
            // 
            this.timerWeight.Interval = 1000;
            this.timerWeight.Tick += new System.EventHandler(this.timerWeight_Tick);
            // 
            // lblMishkalErrors
            // 
            this.lblMishkalErrors.BackColor = System.Drawing.Color.Transparent;
            this.lblMishkalErrors.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMishkalErrors.ForeColor = System.Drawing.Color.Red;
            this.lblMishkalErrors.Location = new System.Drawing.Point(525, 535);
            this.lblMishkalErrors.Name = "lblMishkalErrors";
            this.lblMishkalErrors.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMishkalErrors.Size = new System.Drawing.Size(456, 23);
            this.lblMishkalErrors.TabIndex = 25;
            this.lblMishkalErrors.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSumKg
            // 
            this.lblSumKg.BackColor = System.Drawing.Color.Transparent;
            this.lblSumKg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSumKg.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblSumKg.Image = global::Shops.Properties.Resources.Totalkg;
            this.lblSumKg.Location = new System.Drawing.Point(353, 546);
            this.lblSumKg.Name = "lblSumKg";
            this.lblSumKg.Size = new System.Drawing.Size(88, 23);
            this.lblSumKg.TabIndex = 27;
            // 
            // txtSumKg
            // 
            this.txtSumKg.BackColor = System.Drawing.Color.Transparent;
            this.txtSumKg.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtSumKg.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtSumKg.Location = new System.Drawing.Point(225, 535);
            this.txtSumKg.Name = "txtSumKg";
            this.txtSumKg.Size = new System.Drawing.Size(121, 35);
            this.txtSumKg.TabIndex = 29;
            // 
            // lblNumPritim
            // 
            this.lblNumPritim.BackColor = System.Drawing.Color.Transparent;
            this.lblNumPritim.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblNumPritim.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblNumPritim.Image = global::Shops.Properties.Resources.NumParit;
            this.lblNumPritim.Location = new System.Drawing.Point(105, 510);
            this.lblNumPritim.Name = "lblNumPritim";
            this.lblNumPritim.Size = new System.Drawing.Size(83, 24);
            this.lblNumPritim.TabIndex = 30;
            // 
            // txtNumPritim
            // 
            this.txtNumPritim.BackColor = System.Drawing.Color.Transparent;
            this.txtNumPritim.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtNumPritim.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.txtNumPritim.Location = new System.Drawing.Point(9, 500);
            this.txtNumPritim.Name = "txtNumPritim";
            this.txtNumPritim.Size = new System.Drawing.Size(73, 35);
            this.txtNumPritim.TabIndex = 31;
            // 
            // lLblFastLink
            // 
            this.lLblFastLink.AccessibleDescription = "";
            this.lLblFastLink.BackColor = System.Drawing.Color.Transparent;
            this.lLblFastLink.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblFastLink.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblFastLink.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblFastLink.Location = new System.Drawing.Point(333, 570);
            this.lLblFastLink.Name = "lLblFastLink";
            this.lLblFastLink.Size = new System.Drawing.Size(75, 23);
            this.lLblFastLink.TabIndex = 38;
            this.lLblFastLink.TabStop = true;
            this.lLblFastLink.Text = "רענון מהיר";
            this.lLblFastLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblFastLink_LinkClicked);
            // 
            // lLblCreditBalance
            // 
            this.lLblCreditBalance.AccessibleDescription = "";
            this.lLblCreditBalance.BackColor = System.Drawing.Color.Transparent;
            this.lLblCreditBalance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblCreditBalance.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblCreditBalance.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblCreditBalance.Location = new System.Drawing.Point(235, 570);
            this.lLblCreditBalance.Name = "lLblCreditBalance";
            this.lLblCreditBalance.Size = new System.Drawing.Size(92, 23);
            this.lLblCreditBalance.TabIndex = 39;
            this.lLblCreditBalance.TabStop = true;
            this.lLblCreditBalance.Text = "יתרת אשראי";
            this.lLblCreditBalance.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblCreditBalance_LinkClicked);
            // 
            // lLblShortCuts
            // 
            this.lLblShortCuts.AccessibleDescription = "";
            this.lLblShortCuts.BackColor = System.Drawing.Color.Transparent;
            this.lLblShortCuts.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lLblShortCuts.ForeColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblShortCuts.LinkColor = System.Drawing.Color.FromArgb(7, 9, 79, 164);
            this.lLblShortCuts.Location = new System.Drawing.Point(84, 570);
            this.lLblShortCuts.Name = "lLblShortCuts";
            this.lLblShortCuts.Size = new System.Drawing.Size(145, 23);
            this.lLblShortCuts.TabIndex = 40;
            this.lLblShortCuts.TabStop = true;
            this.lLblShortCuts.Text = "בחירת סט מקשי קיצור";
            this.lLblShortCuts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblShortCuts_LinkClicked);
            // 
            // lblShortcutSetDesc
            // 
            this.lblShortcutSetDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblShortcutSetDesc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblShortcutSetDesc.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblShortcutSetDesc.Location = new System.Drawing.Point(3, 97);
            this.lblShortcutSetDesc.Name = "lblShortcutSetDesc";
            this.lblShortcutSetDesc.Size = new System.Drawing.Size(273, 23);
            this.lblShortcutSetDesc.TabIndex = 41;
            this.lblShortcutSetDesc.Text = "תאור הסט";
            this.lblShortcutSetDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmbShortcutsSet
            // 
            this.cmbShortcutsSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortcutsSet.Font = new System.Drawing.Font("Arial", 12F);
            this.cmbShortcutsSet.FormattingEnabled = true;
            this.cmbShortcutsSet.Location = new System.Drawing.Point(3, 97);
            this.cmbShortcutsSet.Name = "cmbShortcutsSet";
            this.cmbShortcutsSet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbShortcutsSet.Size = new System.Drawing.Size(273, 26);
            this.cmbShortcutsSet.TabIndex = 41;
            this.cmbShortcutsSet.Visible = false;
            this.cmbShortcutsSet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbShortcutsSet_KeyDown);
            // 
            // btnCancelTeuda
            // 
            this.btnCancelTeuda.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelTeuda.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCancelTeuda.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancelTeuda.ForeColor = System.Drawing.Color.White;
            this.btnCancelTeuda.Location = new System.Drawing.Point(26, 418);
            this.btnCancelTeuda.Name = "btnCancelTeuda";
            this.btnCancelTeuda.Size = new System.Drawing.Size(145, 36);
            this.btnCancelTeuda.TabIndex = 45;
            this.btnCancelTeuda.Text = "ביטול תעודה";
            this.btnCancelTeuda.UseVisualStyleBackColor = false;
            this.btnCancelTeuda.Click += new System.EventHandler(this.btnCancelTeuda_Click);
            // 
            // btnCopyTeuda
            // 
            this.btnCopyTeuda.BackColor = System.Drawing.Color.Transparent;
            this.btnCopyTeuda.BackgroundImage = global::Shops.Properties.Resources.butt;
            this.btnCopyTeuda.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCopyTeuda.ForeColor = System.Drawing.Color.White;
            this.btnCopyTeuda.Location = new System.Drawing.Point(26, 376);
            this.btnCopyTeuda.Name = "btnCopyTeuda";
            this.btnCopyTeuda.Size = new System.Drawing.Size(145, 36);
            this.btnCopyTeuda.TabIndex = 46;
            this.btnCopyTeuda.Text = "העתקת תעודה";
            this.btnCopyTeuda.UseVisualStyleBackColor = false;
            this.btnCopyTeuda.Click += new System.EventHandler(this.btnCopyTeuda_Click);
            // 
            // txtMokedMakor
            // 
            this.txtMokedMakor.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtMokedMakor.Location = new System.Drawing.Point(26, 200);
            this.txtMokedMakor.Name = "txtMokedMakor";
            this.txtMokedMakor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMokedMakor.Size = new System.Drawing.Size(145, 26);
            this.txtMokedMakor.TabIndex = 43;
            this.txtMokedMakor.Visible = false;
            // 
            // txtTeudaMakor
            // 
            this.txtTeudaMakor.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtTeudaMakor.Location = new System.Drawing.Point(26, 232);
            this.txtTeudaMakor.Name = "txtTeudaMakor";
            this.txtTeudaMakor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTeudaMakor.Size = new System.Drawing.Size(145, 26);
            this.txtTeudaMakor.TabIndex = 44;
            this.txtTeudaMakor.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.lblValidKamut);
            this.panelMain.Controls.Add(this.lblPitzulKniaDesc);
            this.panelMain.Controls.Add(this.chkBoxPitzulKnia);
            this.panelMain.Controls.Add(this.lblPitzulKnia);
            this.panelMain.Controls.Add(this.txtTeudaMakor);
            this.panelMain.Controls.Add(this.txtMokedMakor);
            this.panelMain.Controls.Add(this.btnCopyTeuda);
            this.panelMain.Controls.Add(this.btnCancelTeuda);
            this.panelMain.Controls.Add(this.cmbShortcutsSet);
            this.panelMain.Controls.Add(this.lblShortcutSetDesc);
            this.panelMain.Controls.Add(this.lLblShortCuts);
            this.panelMain.Controls.Add(this.lLblCreditBalance);
            this.panelMain.Controls.Add(this.lLblFastLink);
            this.panelMain.Controls.Add(this.txtNumPritim);
            this.panelMain.Controls.Add(this.lblNumPritim);
            this.panelMain.Controls.Add(this.txtSumKg);
            this.panelMain.Controls.Add(this.lblSumKg);
            this.panelMain.Controls.Add(this.lblMishkalErrors);
            this.panelMain.Controls.Add(this.lblTeurKodKamut);
            this.panelMain.Controls.Add(this.lLblReports);
            this.panelMain.Controls.Add(this.cmbBuyer);
            this.panelMain.Controls.Add(this.lLblDelLastRow);
            this.panelMain.Controls.Add(this.lLblGetLastParit);
            this.panelMain.Controls.Add(this.lLblComment);
            this.panelMain.Controls.Add(this.lblKamut);
            this.panelMain.Controls.Add(this.lblParit);
            this.panelMain.Controls.Add(this.lLblRefreshData);
            this.panelMain.Controls.Add(this.lLblSelMlaiAndPriceToProduct);
            this.panelMain.Controls.Add(this.lLblEndOfSale);
            this.panelMain.Controls.Add(this.lLblExit);
            this.panelMain.Controls.Add(this.lLblCancelSale);
            this.panelMain.Controls.Add(this.txtSum);
            this.panelMain.Controls.Add(this.dGVRows);
            this.panelMain.Controls.Add(this.txtProduct);
            this.panelMain.Controls.Add(this.lblProductDesc);
            this.panelMain.Controls.Add(this.picProduct);
            this.panelMain.Controls.Add(this.lblUser);
            this.panelMain.Controls.Add(this.txtKamut);
            this.panelMain.Controls.Add(this.lblConcHevra);
            this.panelMain.Controls.Add(this.txtDate);
            this.panelMain.Controls.Add(this.lblMessages);
            this.panelMain.Controls.Add(this.picCustomer);
            this.panelMain.Controls.Add(this.picCustomerToCharge);
            this.panelMain.Controls.Add(this.txtComment);
            this.panelMain.Controls.Add(this.txtCustomerToCharge);
            this.panelMain.Controls.Add(this.txtCustomer);
            this.panelMain.Controls.Add(this.btnPrint);
            this.panelMain.Controls.Add(this.lblMachsan);
            this.panelMain.Controls.Add(this.lblMokedDesc);
            this.panelMain.Controls.Add(this.lblSum);
            this.panelMain.Controls.Add(this.lblLakoachToChargeDesc);
            this.panelMain.Controls.Add(this.lblLakoachDesc);
            this.panelMain.Controls.Add(this.lblLakoachToCharge);
            this.panelMain.Controls.Add(this.lblLakoach);
            this.panelMain.Location = new System.Drawing.Point(12, 88);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(993, 609);
            this.panelMain.TabIndex = 0;
            // 
            // lblValidKamut
            // 
            this.lblValidKamut.AutoSize = true;
            this.lblValidKamut.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblValidKamut.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblValidKamut.Location = new System.Drawing.Point(273, 136);
            this.lblValidKamut.Name = "lblValidKamut";
            this.lblValidKamut.Size = new System.Drawing.Size(100, 16);
            this.lblValidKamut.TabIndex = 48;
            this.lblValidKamut.Text = "*ניתן לעדכן כמות";
            this.lblValidKamut.Visible = false;
            // 
            // chkBoxPitzulKnia
            // 
            this.chkBoxPitzulKnia.AutoSize = true;
            this.chkBoxPitzulKnia.Location = new System.Drawing.Point(885, 18);
            this.chkBoxPitzulKnia.Name = "chkBoxPitzulKnia";
            this.chkBoxPitzulKnia.Size = new System.Drawing.Size(15, 14);
            this.chkBoxPitzulKnia.TabIndex = 1;
            this.chkBoxPitzulKnia.UseVisualStyleBackColor = true;
            this.chkBoxPitzulKnia.CheckedChanged += new System.EventHandler(this.chkBoxPitzulKnia_CheckedChanged);
            this.chkBoxPitzulKnia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkBoxPitzulKnia_KeyDown);
            // 
            // lblPitzulKnia
            // 
            this.lblPitzulKnia.AutoSize = true;
            this.lblPitzulKnia.BackColor = System.Drawing.Color.Transparent;
            this.lblPitzulKnia.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblPitzulKnia.ForeColor = System.Drawing.Color.FromArgb(9, 79, 164);
            this.lblPitzulKnia.Location = new System.Drawing.Point(911, 14);
            this.lblPitzulKnia.Name = "lblPitzulKnia";
            this.lblPitzulKnia.Size = new System.Drawing.Size(75, 19);
            this.lblPitzulKnia.TabIndex = 0;
            this.lblPitzulKnia.Text = "פיצול קניה";
            // 
            // CashRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Shops.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1028, 739);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CashRegister";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cash Register";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.CashRegister_Deactivate);
            this.Activated += new System.EventHandler(this.CashRegister_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerToCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomer)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
     }
}
