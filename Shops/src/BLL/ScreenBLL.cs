/*
 * Drives the cash-register screen: ScreenBLL loads settings and parameters, builds and runs the
 * CashRegister form, and then handles its events by reading and writing the form's controls
 * directly. A sale starts in the customer-to-charge field (LeavedCustomerToChargeField), passes
 * through product and amount entry (ValidateProduct, LeavedAmountField) into the active sale held
 * by AccessBLL/DAL Sales, and each returned DataTable is redrawn by ShowGrid. EndOfSale then
 * merges rows, adds discount lines, takes payment, stores and prints the sale, and calls
 * StartNewCustomer. PriceForCurrentProduct is shared state: ValidateProduct or
 * GetPriceForCopyTeuda must set it before LeavedAmountField, and NaN there blocks the line. Local
 * XML copies of tables are refreshed on background threads and by a timer, and invoices, vouchers
 * and X/Z reports print through LocalReport.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Data;
using System.IO;
using System.Threading;
using DataProperty;
using Shops;
using Shops.PL;
using Microsoft.Reporting.WinForms;
using LanguageSelectorNs;

#endregion using

namespace Shops.BLL
{
    /// <summary>
    /// Other code in this class reaches the screen object through AccessBLL.Default.Screen
    /// (ShowPaymentPwdForm, ShortcutCurrentSet, PrintInVoice, StartNewCustomer), so instance state
    /// such as PriceForCurrentProduct and CanInterveneManually is shared with whatever holds that
    /// object.
    /// </summary>
    class ScreenBLL
    {
        #region Data Members

        /// <summary>
        /// Auto-complete mode that LoadAutoSuggestList gives every text box it fills; SuggestAppend
        /// both drops down matching entries and completes the typed text inline.
        /// </summary>
        private AutoCompleteMode acm = AutoCompleteMode.SuggestAppend;
        /// <summary>
        /// Becomes true only after a manager password passes in ChangePriceToProduct, and
        /// StartNewCustomer clears it, so the password is asked at most once per customer.
        /// </summary>
        bool m_CanInterveneManually = false;
        bool m_IsManageBudgetInspection = false;
        /// <summary>
        /// Derived by SetIsMaxAmountToSale from the store room's MaxAmountToSale; while true,
        /// LeavedAmountField asks the user before accepting an amount whose absolute value is above
        /// that limit.
        /// </summary>
        bool m_IsMaxAmountToSale = false;
        /// <summary>
        /// Interval that StartSynchronizeTimer gives timerSynchronize; the default 0, or any
        /// negative value, leaves the timer switched off.
        /// </summary>
        int m_SynchronizeTimerInterVal = 0;
        /// <summary>
        /// Interval given to timerWeight when AmountGotFocus starts automatic reading of the scale.
        /// </summary>
        int m_WeightTimerInterVal = 0;
        /// <summary>
        /// While false and AmountIsByDefaultOne is set, AmountGotFocus puts 1 in the amount and
        /// adds the line at once for products that are not weighed; UpdateStopAtAmountControls
        /// changes it together with lblValidKamut.
        /// </summary>
        bool m_StopAtFieldAmount = false;
        /// <summary>
        /// Chooses, whenever a credit check fails, between the CanNotBuy message formatted with
        /// GetCustomerAccountancy and the plain CustomerHariga message; ShowScreen loads it from a
        /// parameter.
        /// </summary>
        private bool m_ToShowYitratTaktziv = false;
        /// <summary>
        /// Static, so shared by every ScreenBLL instance. LeavedCustomerField checks only while it
        /// is true and clears it while its message box and Select move focus, so a leave raised
        /// during that focus change does not repeat the message; LeavedCustomerToChargeField sets
        /// it false on failure and true on success.
        /// </summary>
        private static bool ToCheckCustomer = true;
        /// <summary>
        /// Kod set of the active shortcut keys; DEFAULT_KOD_SET until a set is chosen in
        /// cmbShortcutsSet or restored from LastShortcutSet by SetStoreRoomDetails.
        /// </summary>
        string m_ShortcutCurrentSet = DEFAULT_KOD_SET;
        /// <summary>
        /// Price at which the product in txtProduct will be sold. NaN means no valid price:
        /// ProductGotFocus and GetPriceForCopyTeuda reset it, ValidateProduct or
        /// GetPriceForCopyTeuda fill it, and LeavedAmountField refuses the line while it is NaN.
        /// </summary>
        double m_PriceForCurrentProduct = Double.NaN;
        /// <summary>
        /// Teur parit mivtza text that LeavedAmountField passes to AddProductToSale for a line of
        /// one of the three discount items; ShowCopyTeudaForm fills it from the copied document
        /// row.
        /// </summary>
        string m_TeurPritMivtza = "";

        /// <summary>
        /// Format for the document line printed on an invoice: {0} receives the document (teuda)
        /// number and {1} the moked, in the order PrintInVoice and ShowSearchCopyInvoiceScreen pass
        /// them. Chosen for external customers and for customers marked SwMechiraHitzoni.
        /// </summary>
        const string HESHBONIT_KABALA = "מקור-חשבונית/קבלה:{0}   קופה:{1}";
        /// <summary>
        /// Same two arguments as HESHBONIT_KABALA; chosen for all other customers.
        /// </summary>
        const string TEUDA_KABALA = "תעודה:{0}   קופה:{1}";
        /// <summary>
        /// Kod set of the extra row LoadShortcutsComboBox adds to the shortcut list;
        /// LeavedcmbShortcutsSet shows its description without the STR_TO_ADD_BEFORE_TEUR_KOD_SET
        /// prefix.
        /// </summary>
        public const string DEFAULT_KOD_SET = "MidanexDefault";
        /// <summary>
        /// Description of the DEFAULT_KOD_SET row, also shown in lblShortcutSetDesc when no last
        /// set is stored.
        /// </summary>
        private const string DEFAULT_TEUR_KOD_SET = "ללא סט מקשי קיצור";
        /// <summary>
        /// Prefix placed before a chosen set's description in lblShortcutSetDesc.
        /// </summary>
        public const string STR_TO_ADD_BEFORE_TEUR_KOD_SET = "סט מקשי קיצור - ";
        /// <summary>
        /// the teur parit mivtza on product
        /// </summary>
        public string TeurPritMivtza
        {
            get { return m_TeurPritMivtza; }
            set { m_TeurPritMivtza = value; }
        }

        /// <summary>
        /// Read by LeavedAmountField and AddDiscountRow as the unit price of the line being added.
        /// </summary>
        public double PriceForCurrentProduct
        {
            get { return m_PriceForCurrentProduct; }
            set { m_PriceForCurrentProduct = value; }
        }

        public bool StopAtFieldAmount
        {
            get { return m_StopAtFieldAmount; }
            set { m_StopAtFieldAmount = value; }
        }

        public int WeightTimerInterVal
        {
            get { return m_WeightTimerInterVal; }
            set { m_WeightTimerInterVal = value; }
        }

        public string ShortcutCurrentSet
        {
            get { return m_ShortcutCurrentSet; }
            set { m_ShortcutCurrentSet = value; }
        }

        public int SynchronizeTimerInterVal
        {
            get { return m_SynchronizeTimerInterVal; }
            set { m_SynchronizeTimerInterVal = value; }
        }

        public bool IsManageBudgetInspection
        {
            get { return m_IsManageBudgetInspection; }
            set { m_IsManageBudgetInspection = value; }
        }

        public bool CanInterveneManually
        {
            get { return m_CanInterveneManually; }
            set { m_CanInterveneManually = value; }
        }

        public bool IsMaxAmountToSale
        {
            get { return m_IsMaxAmountToSale; }
            set { m_IsMaxAmountToSale = value; }
        }

        /// <summary>
        /// Any non-zero MaxAmountToSale, negative values included, turns the limit on; 0 turns it
        /// off. ShowScreen calls this right after SetStoreRoomDetails has set the store room
        /// details.
        /// </summary>
        public void SetIsMaxAmountToSale()
        {
                if (DAL.AccessDAL.Default.StoreRoom.MaxAmountToSale == 0)
                    IsMaxAmountToSale = false;
                else 
                    IsMaxAmountToSale = true;
        }

        public bool ToShowYitratTaktziv
        {
            get { return m_ToShowYitratTaktziv; }
            set { m_ToShowYitratTaktziv = value; }
        }
        #endregion Data Members

        #region Form Events

        #region constractor and get information from DataBase
        /// <summary>
        /// get the auto complete collection list from dataset.
        /// </summary>
        /// <param name="ds">the dataset .</param>
        public AutoCompleteStringCollection GetList(DataSet ds, string stDataSetField)
        {

            // Builds an auto-complete list from column stDataSetField of table "data", trimming
            // each value; returns null, not an empty list, when DataManage.CheckDataSet rejects
            // the data set, so callers must handle null.
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();

            if (!DataManage.Default.CheckDataSet(ds))
                return null;

            ds.Tables["data"].CaseSensitive = true;
            foreach (DataRow dr in ds.Tables["data"].Rows)
            {
                acsc.Add(dr[stDataSetField].ToString().Trim());
            }
            return acsc;
        }
        public void CheckExistsXmlFiles(CashRegister xForm)
        {
            // When ect06.xml is missing, a full SynchronizeFiles run replaces all the per-file
            // checks below; otherwise only files that are absent are fetched and existing ones are
            // left untouched.
            if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect06.xml"))
            {
                SynchronizeFiles(xForm);
                return;
            }

            Thread myThread;
            // The work runs on a separate thread and this method returns at once, so ShowScreen
            // goes on to build the auto-suggest lists and start the timer while files may still be
            // missing.
            myThread = new Thread(delegate() 
            {
                try
                {
                    // SetDetails must come first: each synchronize call below works on the
                    // connection string, folder, conc and hevra given here.
                    SynchronizeNs.SynchronizeXml.Default.SetDetails(AccessBLL.Default.ConnectionString,
                        AccessBLL.Default.XmlFolder, AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra);
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect02.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeEct02();
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect11.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeEct11();

                    // ept07 and ept01 are fetched by one call, and only when both files are
                    // missing; if either one exists, neither is fetched here.
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept01.xml") &&
                        !File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept07.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeEpt07AndEpt01();
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept14.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("ept14");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emt03.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("emt03");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept011.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("ept011");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emt032.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("emt032");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emt033.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("emt033");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emt034.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("emt034");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emt035.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("emt035");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect36.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("ect36");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect361.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("ect361");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "emv012.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeEmv012();
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est153.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est153");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est02.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est02");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est03.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est03");
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est04.xml"))
                        SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est04");
                    // ShowScreen calls this after checkIfCanUseDiscounts, so DiscountEnable is
                    // already settled when deciding whether to fetch est731 to est733.
                    if (AccessBLL.Default.DiscountEnable)
                    {
                        if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est731.xml"))
                            SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est731");
                        if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est732.xml"))
                            SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est732");
                        if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "est733.xml"))
                            SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("est733");
                    }
                    // ect062 is fetched only when the user is a secondary user.
                    if (AccessBLL.Default.SecondaryUser)
                    {
                        if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ect062.xml"))
                        {
                            SynchronizeNs.SynchronizeXml.Default.SynchronizeTable("ect062");
                        }
                    }
                    // SynchronizeEpt76AndEpt77 runs on every call that reaches this point; a true
                    // result makes it create empty ept76 and ept77 files.
                    bool createTableAndSaveIt = SynchronizeNs.SynchronizeXml.Default.SynchronizeEpt76AndEpt77();
                    if (createTableAndSaveIt)
                        SynchronizeNs.SynchronizeXml.Default.CreateEmptyEpt76AndEpt77Files();

                    DataSet dsToWriteXml = new DataSet();

                    // Any of ept76, ept77 or ept761 still missing is read through
                    // ReadDbTableSchema with a fixed filter into a table named data and written by
                    // WriteXmlFileWithTruncate under the table's name.
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept76.xml"))
                    {
                        dsToWriteXml = DataManage.Default.ReadDbTableSchema(0, "ept76",
                            "conc='MAX' and hevra='MA' and shana='2009' and moked='MAX' and teuda = -1", "data");
                        DataManage.Default.WriteXmlFileWithTruncate(dsToWriteXml, "ept76");
                    }
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept77.xml"))
                    {
                        dsToWriteXml = DataManage.Default.ReadDbTableSchema(0, "ept77",
                            "conc='MAX' and hevra='MA' and shana='2009' and moked='MAX' and teuda = -1 and shura=-1", "data");
                        DataManage.Default.WriteXmlFileWithTruncate(dsToWriteXml, "ept77");
                
                    }
                    if (!File.Exists(AccessBLL.Default.AddSlashToEndOfPath(AccessBLL.Default.XmlFolder) + "ept761.xml"))
                    {
                        dsToWriteXml = DataManage.Default.ReadDbTableSchema(0, "ept761",
                            "conc='MAX' and hevra='MA' and shana='2009' and moked='MAX' and teuda = -1 and shura=-1", "data");
                        DataManage.Default.WriteXmlFileWithTruncate(dsToWriteXml, "ept761");
                
                    }
                }
                catch (Exception ex)
                {
                    // A failure is shown on lblMessages and logged; files written before the
                    // exception stay in place and the remaining checks are skipped.
                    xForm.lblMessages.Text = ApplicationMessages.ApplicationMessages.Default.Synchronize.Synchronize_failed;

                    AccessBLL.Default.Log.WriteToFile(ex);
                    return;
                }
            });
            lock (myThread)
            {
                // Starts the background work; nothing waits for it to finish.
                myThread.Start();
            }
        }

        /// <summary>
        /// Lays out the customer area. With split purchase allowed, the customer-to-charge row sits
        /// at y 47–50, the buyer row at 85–88 and the comment at 117–120, leaving room above for
        /// the split controls. Otherwise the split label, description and check box are hidden and
        /// the rows move up to 16–19, 48–51 and 87–90. Only Y changes; each X is kept.
        /// </summary>
        private void setFormControlsPostionBySplitPurchase(CashRegister xForm, bool bCanSplitPurchase)
        {
            if (bCanSplitPurchase)
            {
                xForm.lblLakoachToChargeDesc.Location = new System.Drawing.Point(xForm.lblLakoachToChargeDesc.Location.X, 47);
                xForm.lblLakoachToCharge.Location = new System.Drawing.Point(xForm.lblLakoachToCharge.Location.X, 50);
                xForm.txtCustomerToCharge.Location = new System.Drawing.Point(xForm.txtCustomerToCharge.Location.X, 50);
                xForm.picCustomerToCharge.Location = new System.Drawing.Point(xForm.picCustomerToCharge.Location.X, 50);
                xForm.lblLakoachDesc.Location = new System.Drawing.Point(xForm.lblLakoachDesc.Location.X, 82 + 3);
                xForm.lblLakoach.Location = new System.Drawing.Point(xForm.lblLakoach.Location.X, 85 + 3);
                xForm.txtCustomer.Location = new System.Drawing.Point(xForm.txtCustomer.Location.X, 85 + 3);
                // cmbBuyer takes txtCustomer's X, so both buyer controls share one place;
                // UpdateAutoSuggestDetails shows only one of them.
                xForm.cmbBuyer.Location = new System.Drawing.Point(xForm.txtCustomer.Location.X, 85 + 3);
                xForm.picCustomer.Location = new System.Drawing.Point(xForm.picCustomer.Location.X, 85 + 3);
                xForm.lLblComment.Location = new System.Drawing.Point(xForm.lLblComment.Location.X, 120);
                xForm.txtComment.Location = new System.Drawing.Point(xForm.txtComment.Location.X, 117);
            }
            else
            {
                xForm.lblPitzulKnia.Visible = false;
                xForm.lblPitzulKniaDesc.Visible = false;
                xForm.chkBoxPitzulKnia.Visible = false;
                xForm.lblLakoachToChargeDesc.Location = new System.Drawing.Point(xForm.lblLakoachToChargeDesc.Location.X, 16);
                xForm.lblLakoachToCharge.Location = new System.Drawing.Point(xForm.lblLakoachToCharge.Location.X, 19);
                xForm.txtCustomerToCharge.Location = new System.Drawing.Point(xForm.txtCustomerToCharge.Location.X, 19);
                xForm.picCustomerToCharge.Location = new System.Drawing.Point(xForm.picCustomerToCharge.Location.X, 19);
                xForm.lblLakoachDesc.Location = new System.Drawing.Point(xForm.lblLakoachDesc.Location.X, 48);
                xForm.lblLakoach.Location = new System.Drawing.Point(xForm.lblLakoach.Location.X, 51);
                xForm.txtCustomer.Location = new System.Drawing.Point(xForm.txtCustomer.Location.X, 51);
                xForm.cmbBuyer.Location = new System.Drawing.Point(xForm.txtCustomer.Location.X, 51);
                xForm.picCustomer.Location = new System.Drawing.Point(xForm.picCustomer.Location.X, 51);
                xForm.lLblComment.Location = new System.Drawing.Point(xForm.lLblComment.Location.X, 90);
                xForm.txtComment.Location = new System.Drawing.Point(xForm.txtComment.Location.X, 87);
            }
        }
        /// <summary>
        /// Reverses the characters of s: "12345" becomes "54321". checkIfCanUseDiscounts uses it on
        /// an address's digit string.
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] arr = s.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }
        /// <summary>
        /// Returns the first address Dns.Resolve gives for this host name; checkIfCanUseDiscounts
        /// falls back to it when the GetHostEntry address does not convert to a number.
        /// </summary>
        private string getIP()
        {
            IPHostEntry IPHost = Dns.Resolve(Dns.GetHostName());
            IPAddress selfASendingMachine = IPHost.AddressList[0];
            return selfASendingMachine.ToString();
        }
        /// <summary>
        /// Decides whether split purchase stays on for this machine. The key is the host name's
        /// ASCII codes joined as decimal text, so "AB" gives "6566". A registry value SplitPurchase
        /// equal to that key returns true without a prompt. Otherwise a payment password is asked:
        /// success writes the key so later starts skip the prompt, refusal writes "false" to config
        /// key stKeyName. Any exception is logged and gives false.
        /// </summary>
        private bool checkIfCanSplitPurchase(string stKeyName, bool bStatus)
        {
            try
            {
                // A feature already off in the configuration comes back off without reading the
                // registry or asking for a password.
                if (!bStatus)
                    return false;
                string hName = Dns.GetHostName();
                Byte[] b;
                string iname = "";

                b = System.Text.Encoding.ASCII.GetBytes(hName);
                for (int i = 0; i < b.Length; i++)
                {
                    iname += b[i].ToString();
                }

                Utility.ModifyRegistry.RegistryManage reg = new Utility.ModifyRegistry.RegistryManage();
                string regAddress = reg.Read("SplitPurchase");
                if (string.IsNullOrEmpty(regAddress))
                    regAddress = "";

                if (regAddress.Trim().CompareTo(iname) != 0)
                {
                    bool withPassword = AccessBLL.Default.Screen.ShowPaymentPwdForm("סיסמת גישה לרישום פיצול קניה");
                    if (withPassword)
                        reg.Write("SplitPurchase", iname);
                    else
                        DAL.AccessDAL.Default.Screen.UpdateConfigFile(stKeyName, "false");
                    return withPassword;
                }
                return true;
            }
            catch (System.Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }
        /// <summary>
        /// Same pattern as checkIfCanSplitPurchase, but the key comes from the host's first
        /// address: dots removed, digits reversed, converted to double and turned into db*5-600+6.
        /// Digits 12345 become 54321, then 54321*5-594 = 271011, whose text is compared with
        /// registry value Discount. A mismatch asks for the discounts password and either stores
        /// the key or writes "false" to the config key.
        /// </summary>
        private bool checkIfCanUseDiscounts(string stKeyName, bool bStatus)
        {
            try
            {
                if (!bStatus)
                    return false;
                string hName = Dns.GetHostName();
                string ip = (Dns.GetHostEntry(hName)).AddressList[0].ToString();

                ip = ip.Replace(".", "");
                ip = ReverseString(ip);
                double db = 0d;
                try
                {
                    db = Convert.ToDouble(ip);
                }
                catch (Exception)
                {
                    ip = getIP();
                    ip = ip.Replace(".", "");
                    ip = ReverseString(ip);
                    db = Convert.ToDouble(ip);
                }
                db = db * 5 - 600 + 6;
                ip = db.ToString();
                Utility.ModifyRegistry.RegistryManage reg = new Utility.ModifyRegistry.RegistryManage();
                string regAddress = reg.Read("Discount");
                if (string.IsNullOrEmpty(regAddress))
                    regAddress = "";

                if (regAddress.Trim().CompareTo(ip) != 0)
                {
                    bool withPassword = AccessBLL.Default.Screen.ShowPaymentPwdForm("סיסמת גישה למבצעים");
                    if (withPassword)
                        reg.Write("Discount", ip);
                    else
                        DAL.AccessDAL.Default.Screen.UpdateConfigFile(stKeyName, "false");
                    return withPassword;
                }
                return true;
            }
            catch (System.Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }
        /// <summary>
        /// Copies parameter values into AccessBLL.Default. The discount item codes and copy-policy
        /// values are read only when DiscountEnable is already true; ShowScreen calls this before
        /// checkIfCanUseDiscounts, so they are read from the configured flag even if that check
        /// later turns discounts off.
        /// </summary>
        private void getParameters()
        {
            AccessBLL.Default.OshekMurshe = DAL.AccessDAL.GetParameter("מספר-עוסק-חברה");
            if (AccessBLL.Default.DiscountEnable)
            {
                AccessBLL.Default.ItemSpecialDiscount = DAL.AccessDAL.GetParameter("פריט-עבור-מבצע-הנחה");
                AccessBLL.Default.ItemOperationQuantity = DAL.AccessDAL.GetParameter("פריט-עבור-מבצע-כמות");
                AccessBLL.Default.PromotionItem = DAL.AccessDAL.GetParameter("פריט-עבור-קידום-מכיר");

                // CopySpecialBuyCertificate holds the active copy policy; ShowCancelTeudaForm and
                // ShowCopyTeudaForm compare it with the three option values below to refuse, copy
                // or skip discount rows.
                AccessBLL.Default.CopySpecialBuyCertificate = DAL.AccessDAL.GetParameter("טי-בה-תע-מבצ-אשכולבו");
                AccessBLL.Default.CanCopySpecialBuyCertificate = DAL.AccessDAL.GetParameter("הע-תע-מבצע-אשכולבו");
                AccessBLL.Default.CanNotCopySpecialBuyCertificate = DAL.AccessDAL.GetParameter("ללא-הע-תע-מב-אשכולבו");
                AccessBLL.Default.CanCopySpecialBuyCertificateWithNotBonus = DAL.AccessDAL.GetParameter("הע-תע-ללא-מב-אשכולבו");
            }
        }
        /// <summary>
        /// show the cash Register screen(and show the splash scren)
        /// </summary>
        public void ShowScreen(string stUserDescription)
        {
            // Builds the cash-register form and runs it as the application's main form. The order
            // matters: parameters and store room details load before the feature checks, the
            // checks before the layout and visibility that depend on them, and the XML check
            // before the auto-suggest lists. Application.Run blocks until the form is closed.
            using (CashRegister xForm = new CashRegister())
            {
                //to save time that why we show it AFTER xForm===> we pay a little bit for the first time , but at the end it's save time.
                Splash xForm1 = new Splash();
                // The splash stays up during setup and is closed just before Application.Run.
                xForm1.Show();
                getParameters();

                string stYitratTaktziv = DAL.AccessDAL.GetParameter("הצ-יתרת-תק-ב-ח-אשכולבו");
                // setToBooleanValue turns the trimmed parameter text into ToShowYitratTaktziv,
                // which later picks the credit-failure message.
                ToShowYitratTaktziv = DAL.AccessDAL.setToBooleanValue(stYitratTaktziv.Trim());
                DAL.AccessDAL.Default.Payment.SetPaymentParameters();
                AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();

                xForm.Text = AccessBLL.Default.ApplicationDescription;
                // lblConcHevra's own design-time text is used as the format string, with {0}
                // getting conc and {1} hevra.
                xForm.lblConcHevra.Text = string.Format(xForm.lblConcHevra.Text, AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra);
                xForm.lblUser.Text = AccessBLL.Default.Login.UserDescription.Trim();

                SetStoreRoomDetails(xForm);
                SetIsMaxAmountToSale();
                // When the store room requires a printed invoice, lLblEndOfSale is hidden;
                // otherwise it is shown.
                if (MustPrintInvoice())//needn't print on money
                {
                    xForm.lLblEndOfSale.Visible = false;
                }
                else
                {
                    xForm.lLblEndOfSale.Visible = true;
                }

                xForm.btnCancelTeuda.Visible = AccessBLL.Default.CanCancelTeuda;
                xForm.btnCopyTeuda.Visible = AccessBLL.Default.CanCopyTeuda;

                // Each check can clear its flag for this session and write "false" to the config
                // file when the password is refused; the layout call below depends on the settled
                // CanSplitPurchase.
                AccessBLL.Default.CanSplitPurchase = checkIfCanSplitPurchase("CanSplitPurchase", AccessBLL.Default.CanSplitPurchase);
                AccessBLL.Default.DiscountEnable = checkIfCanUseDiscounts("DiscountEnable", AccessBLL.Default.DiscountEnable);
                setFormControlsPostionBySplitPurchase(xForm, AccessBLL.Default.CanSplitPurchase);

                xForm.lLblCreditBalance.Visible = AccessBLL.Default.ShowBudgetBalanceQuery;

                xForm.lLblFastLink.Visible = AccessBLL.Default.ShowFastRefreshLink;
                xForm.txtSumKg.Visible = AccessBLL.Default.ShowSumKg;
                xForm.lblSumKg.Visible = AccessBLL.Default.ShowSumKg;
                xForm.txtNumPritim.Visible = AccessBLL.Default.ShowNumberOfItems;
                xForm.lblNumPritim.Visible = AccessBLL.Default.ShowNumberOfItems;

                xForm.lLblReports.Visible = AccessBLL.Default.WithMoney;

                //get the description of the shop
                xForm.lblMachsan.Text = GetStoreRoomDescription();
                xForm.lblMachsan.Text = xForm.lblMachsan.Text.Trim();

                xForm.txtDate.Text = GetCurrentDate();

                // SetMokedDescription must run before GetMokedDescription, which only returns the
                // description stored by that call.
                SetMokedDescription();
                DAL.AccessDAL.Default.Screen.SetAmountCodeForUnits();
                xForm.lblMokedDesc.Text = GetMokedDescription();
                xForm.lblMokedDesc.Text = xForm.lblMokedDesc.Text.Trim();

                // Launches the background file check before the lists are built;
                // UpdateAutoSuggestDetails reads product and customer lists without waiting for
                // it.
                CheckExistsXmlFiles(xForm);
                UpdateAutoSuggestDetails(xForm);

                // The synchronize timer starts only when SynchronizeTimerInterVal is positive.
                StartSynchronizeTimer(xForm);
                xForm1.Close();
                xForm1.Dispose();
                // Blocks until the cash-register form closes.
                Application.Run(xForm);
                xForm.Dispose();

            }

        }
        /// <summary>
        /// Stops the timer, starts a background synchronize and restarts the timer.
        /// SynchronizeFiles only starts a thread, so the timer restarts right after the thread
        /// starts, not when the synchronize ends.
        /// </summary>
        public void TimerSynchronizeTicked(CashRegister xForm)
        {
            StopTimers(xForm);
            SynchronizeFiles(xForm);
            StartSynchronizeTimer(xForm);

        }
        /// <summary>
        /// synchronize the local data files from the database in a background thread.
        /// </summary>
        public void SynchronizeFiles(CashRegister xForm)
        {
            // Runs a full StartSynchronize on a background thread, but only when DataManage is
            // working against the database; for any other data type the thread does nothing.
            // Errors are shown on lblMessages and logged.
            Thread myThread;
            myThread = new Thread(delegate() 
            {
                try
                {
                    if (DataManage.Default.DataType == DataManage.DataTypes.DataBase)
                    {
                        SynchronizeNs.SynchronizeXml.Default.SetDetails(AccessBLL.Default.ConnectionString,
                        AccessBLL.Default.XmlFolder, AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra);
                        SynchronizeNs.SynchronizeXml.Default.StartSynchronize();
                    }
                }
                catch (Exception ex)
                {
                    xForm.lblMessages.Text = ApplicationMessages.ApplicationMessages.Default.Synchronize.Synchronize_failed;

                    AccessBLL.Default.Log.WriteToFile(ex);
                    return;
                }
            });
            lock (myThread)
            {
                myThread.Start();
            }
        }
        public void StartSynchronizeTimer(CashRegister xForm)
        {
            // Stopping first means a changed interval is applied to a stopped timer; a zero or
            // negative interval leaves it stopped.
            StopTimers(xForm);
            if (SynchronizeTimerInterVal > 0)
            {
                xForm.timerSynchronize.Interval = SynchronizeTimerInterVal;
                xForm.timerSynchronize.Enabled = true;
            }

        }
        public void StopTimers(CashRegister xForm)
        {
            // Only the synchronize timer is stopped here; timerWeight is switched by the weight
            // and amount methods.
            xForm.timerSynchronize.Enabled = false;
        }
        #endregion constractor and get information from DataBase
        




        public DataTable UpdateDataTableToTheReportType(DataTable dt)
        {
            // Works on a copy, so the sale table keeps plain names. With PrintWithItemCode on,
            // each ProductName becomes the trimmed barcode, a space and the name: barcode "123 "
            // and name "Soap" give "123 Soap".
            DataTable myDt = dt.Copy();
            if (!AccessBLL.Default.PrintWithItemCode)
                return myDt;

            foreach (DataRow dr in myDt.Rows)
            {
                dr["ProductName"] = dr["ProductBarCode"].ToString().Trim()
                    + " " + dr["ProductName"].ToString();
            }
            return myDt;
        }
        public void UpdateAutoSuggestDetails(CashRegister xForm)
        {
            // Refreshes every list, customers included.
            UpdateAutoSuggestDetails(xForm, false);
        }
        public void UpdateAutoSuggestDetails(CashRegister xForm,bool bOnlyProducts)
        {
            //get the suggest list in the task field
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            // The product list is always reloaded; with bOnlyProducts, used by the fast refresh
            // during a sale, the method stops here and leaves customer controls and focus
            // untouched.
            acsc = AccessBLL.Default.Products.GetProductList();
            LoadAutoSuggestList(xForm.txtProduct, acsc);
            if (bOnlyProducts)
                return;
            //get the suggest list in the customer to charge field
            acsc = AccessBLL.Default.Customer.GetCustomerList();
            // Exactly one buyer control is shown: cmbBuyer when UseComboBox is set, txtCustomer
            // otherwise; with ShowBuyer off, both and their labels are hidden.
            if (AccessBLL.Default.ShowBuyer)
            {
                if (AccessBLL.Default.UseComboBox)
                {
                    xForm.cmbBuyer.Visible = true;
                    xForm.txtCustomer.Visible = false;
                    xForm.cmbBuyer.Enabled = AccessBLL.Default.BuyerFiledEnable;
                }
                else
                {
                    xForm.cmbBuyer.Visible = false;
                    xForm.txtCustomer.Visible = true;
                    xForm.txtCustomer.Enabled = AccessBLL.Default.BuyerFiledEnable;
                    LoadAutoSuggestList(xForm.txtCustomer, acsc);
                }
                xForm.picCustomer.Enabled = AccessBLL.Default.BuyerFiledEnable;
            }
            else
            {
                xForm.cmbBuyer.Visible = false;
                xForm.txtCustomer.Visible = false;
                xForm.lblLakoach.Visible = false;
                xForm.picCustomer.Visible = false;
                xForm.lblLakoachDesc.Visible = false;
            }

            if (AccessBLL.Default.DoAutoSuggestOnCustomerToCharge)
                LoadAutoSuggestList(xForm.txtCustomerToCharge, acsc);

            // With no customer to charge yet, focus goes to that field; otherwise the customer
            // details are loaded again for the code already shown, as after a refresh.
            if (xForm.txtCustomerToCharge.Text.Trim().CompareTo("") == 0)
            {
                xForm.txtCustomerToCharge.Select();

            }
            else
                AccessBLL.Default.Customer.SetCustomerDetails(xForm.txtCustomerToCharge.Text);
        }
        public void LoadAutoSuggestList(TextBox txt, AutoCompleteStringCollection acsc)
        {
            // AutoCompleteSource.CustomSource makes the text box complete from the collection
            // given here.
            txt.AutoCompleteCustomSource = acsc;
            txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txt.AutoCompleteMode = acm;
        }

        private void LoadComboBoxWithDataSet(ComboBox cmb,DataSet ds , string stValueMember, string stDisplayMember)
        {

            // Binds the combo to table "data" of the data set; ValueMember and DisplayMember name
            // its columns.
            cmb.DataSource = ds.Tables["data"];
            cmb.ValueMember = stValueMember;
            cmb.DisplayMember = stDisplayMember;
        }

        /// <summary>
        /// set the customer description by kod_taktziv
        /// </summary>
        /// <param name="stKodTaktziv"></param>
        public void CustomerCodeChanged(CashRegister xForm, string stKodTaktziv)
        {
            xForm.lblLakoachDesc.Text = AccessBLL.Default.Customer.GetCustomersDescription(stKodTaktziv);
        }
        public void CustomerCodeToChargeChanged(CashRegister xForm)
        {
            // With ShowDescToCustomerToChargeOnChange on, the description follows every change;
            // otherwise LeavedCustomerToChargeField fills it on leave.
            if (AccessBLL.Default.ShowDescToCustomerToChargeOnChange)
                xForm.lblLakoachToChargeDesc.Text = AccessBLL.Default.Customer.GetCustomersDescription(xForm.txtCustomerToCharge.Text);
        }
        /// <summary>
        /// set the product description by shem_katzar field
        /// </summary>
        public void ProductCodeChanged(CashRegister xForm)
        {
          // A lone "?" clears the field instead of being looked up as a product.
          if (xForm.txtProduct.Text.Trim().CompareTo("?")==0)
              xForm.txtProduct.Text="";
          else
          {
            xForm.lblProductDesc.Text = AccessBLL.Default.Products.GetProductDescription(xForm.txtProduct.Text);
            xForm.lblTeurKodKamut.Text = AccessBLL.Default.Products.GetProductAmountCodeDescription(xForm.txtProduct.Text);
          }
           
        }
        public void ProductGotFocus(CashRegister xForm)
        {

            // Entering the product field drops any earlier price, so LeavedAmountField refuses the
            // next line until ValidateProduct or GetPriceForCopyTeuda sets a price again.
            PriceForCurrentProduct = Double.NaN;

            // GetCustomerControl also sets the control's Enabled to BuyerFiledEnable on every
            // call, so this test reads that setting rather than a state set earlier through the
            // same method.
            if (!GetCustomerControl(xForm).Enabled)//when it's disabled , that means he is in the List or search
                return;
            //if the customer box is empty,
            if (GetCustomerControl(xForm).Text.ToString().Trim().CompareTo("") == 0)
            {
                // An empty buyer, or one that does not exist, is replaced by the customer to
                // charge.
                GetCustomerControl(xForm).Text = xForm.txtCustomerToCharge.Text;
            }
            else if (!AccessBLL.Default.Customer.IsCustomerExists(GetCustomerControl(xForm).Text.ToString()))
                GetCustomerControl(xForm).Text = xForm.txtCustomerToCharge.Text;
        }
        public void LeavedProductField(CashRegister xForm)
        {

        }

        private void CustomerCanBuy(CashRegister xForm, bool bFlag)
        {
            // Enables or disables every control that adds to or finishes a sale; picCustomer is
            // enabled only when BuyerFiledEnable is also set.
            xForm.lLblEndOfSale.Enabled = bFlag;
            xForm.lLblComment.Enabled = bFlag;
            xForm.lLblSelMlaiAndPriceToProduct.Enabled = bFlag;
            xForm.lLblGetLastParit.Enabled = bFlag;
            xForm.lLblDelLastRow.Enabled = bFlag;
            xForm.btnPrint.Enabled = bFlag;
            xForm.txtKamut.Enabled = bFlag;
            xForm.picProduct.Enabled = bFlag;
            xForm.txtProduct.Enabled = bFlag;
            xForm.picCustomer.Enabled = bFlag && AccessBLL.Default.BuyerFiledEnable;

        }
        /// <summary>
        /// check if customer exists
        /// </summary>
        public void LeavedCustomerField(CashRegister xForm)
        {
            // Both the customer to charge and the buyer must exist; if either does not, buying is
            // locked and focus returns to the buyer control. Leaving toward lLblExit skips the
            // message so the user can still exit.
            if (ToCheckCustomer)
            {
                if (!(AccessBLL.Default.Customer.IsCustomerExists(xForm.txtCustomerToCharge.Text)) ||
                    !(AccessBLL.Default.Customer.IsCustomerExists(GetCustomerControl(xForm).Text.ToString())))
                {
                    if (xForm.lLblExit.Focused)
                        return;
                    // ToCheckCustomer is false only while the message and Select run, so a leave
                    // event fired by that focus change skips this check.
                    ToCheckCustomer = false;
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerNotExists);
                    CustomerCanBuy(xForm, false);
                    GetCustomerControl(xForm).Select();
                    ToCheckCustomer = true;
                }
                else
                {
                    CustomerCanBuy(xForm, true);
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                }
            }
        }
        #region change product or kamut 
        /// <summary>
        /// Changes the price of the grid's current row. Unless already granted for this customer, a
        /// manager password is asked in a loop: a wrong one shows WrongPwd and asks again, Cancel
        /// leaves without access. Without access the product field is cleared. With access, the
        /// price dialog repeats until a new price passes the customer credit check or the dialog is
        /// cancelled.
        /// </summary>
        public void ChangePriceToProduct(CashRegister xForm)
        {
            bool leave = false;
            if (!CanInterveneManually)
            {
                using (ManagerPwd frm = new ManagerPwd())
                {
                    while (!leave)
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (DAL.AccessDAL.Default.PriceList.CheckIfValidPwdToChangePriceToProduct(frm.txtPassword.Text))
                            {
                                CanInterveneManually = true;
                                leave = true;
                            }
                            else
                            {
                                AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Product.WrongPwd);
                                frm.txtPassword.Select();
                                frm.txtPassword.SelectAll();
                            }
                        }
                        else
                            leave = true;

                    }
                    frm.Dispose();
                }
            }

            if (!CanInterveneManually)
            {
                xForm.txtProduct.Text = "";
                xForm.txtProduct.Select();
                return;
            }
            
            bool bLeaveChangeProduct = false;
            using (ChangePriceToProduct frm = new ChangePriceToProduct())
            {
                
                while (!bLeaveChangeProduct)
                {
                    // Cells of the current row by index: 2 the description, 4 the price, 5 the
                    // amount, 7 the value passed to UpdatePrice.
                    frm.lblProductDesc.Text = xForm.dGVRows.CurrentRow.Cells[2].Value.ToString();
                    frm.txtPrice.Text = double.Parse(xForm.dGVRows.CurrentRow.Cells[4].Value.ToString()).ToString("0.00");

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string stNewPrice = frm.txtNewPrice.Text;
                        double dNewPrice = Convert.ToDouble(stNewPrice);
                        double oldPrice = double.Parse(frm.txtPrice.Text);
                        // Only the change is checked against the customer's credit: old price 10,
                        // new price 12 and amount 3 call CheckIfCustomerCanBuy(2, 3).
                        double dDifferentZakifut = dNewPrice - oldPrice;
                        double dCheckZakifut = double.Parse(xForm.dGVRows.CurrentRow.Cells[5].Value.ToString());//kamut from dgvRows
                        if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy(dDifferentZakifut, dCheckZakifut))
                        {
                            // External customers get MaxSumToCustomerMizdamen; others get the
                            // balance message or CustomerHariga as ToShowYitratTaktziv chooses.
                            // The dialog then opens again for another try.
                            if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)
                                frm.lblError.Text = ApplicationMessages.ApplicationMessages.Default.Sales.MaxSumToCustomerMizdamen;
                            else
                            {
                                if (ToShowYitratTaktziv)
                                    frm.lblError.Text = string.Format(ApplicationMessages.ApplicationMessages.Default.Customer.CanNotBuy, AccessBLL.Default.Customer.GetCustomerAccountancy().ToString("0.00"));
                                else
                                    frm.lblError.Text = ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga;

                            }
                        }
                        else
                        {

                            // UpdatePrice returns the updated sale table, which ShowGrid redraws;
                            // with discounts on, the user is only told to check discount rows,
                            // which are not recalculated here.
                            DataTable dt = DAL.AccessDAL.Default.Sales.UpdatePrice(xForm.dGVRows.CurrentRow.Cells[7].Value.ToString(), stNewPrice);
                            if (AccessBLL.Default.DiscountEnable)
                                MessageBox.Show(
                                   string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CheckDiscountRows, "בדיקת שורות הנחה"),
                                    AccessBLL.Default.ApplicationDescription,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                            ShowGrid(dt, xForm);
                            xForm.txtProduct.Text = "";
                            xForm.txtProduct.Select();
                            bLeaveChangeProduct = true;
                        }

                    }
                    else
                        bLeaveChangeProduct = true;

                }
                frm.Dispose();
            }
        }
        /// <summary>
        /// Changes the amount of the current row in a loop like ChangePriceToProduct, but without a
        /// password. The credit check gets the row price and the amount change: price 10 with
        /// amount 3 changed to 5 calls CheckIfCustomerCanBuy(10, 2).
        /// </summary>
        public void ChangeKamutToProduct(CashRegister xForm)
        {
            bool bLeaveChangeKamut = false;
            using (ChangeKamutToProduct frm = new ChangeKamutToProduct())
            {
                while (!bLeaveChangeKamut)
                {
                    frm.lblProductDesc.Text = xForm.dGVRows.CurrentRow.Cells[2].Value.ToString();
                    frm.txtKamut.Text = double.Parse(xForm.dGVRows.CurrentRow.Cells[5].Value.ToString()).ToString("0.00");

                    double dCheckPrice = double.Parse(xForm.dGVRows.CurrentRow.Cells[4].Value.ToString());
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string stNewKamut = frm.txtNewKamut.Text;
                        double dDifferentZakifut = Convert.ToDouble(stNewKamut) - Convert.ToDouble(frm.txtKamut.Text);
                        if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy(dCheckPrice, dDifferentZakifut))
                        {
                            if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)
                                frm.lblError.Text = ApplicationMessages.ApplicationMessages.Default.Sales.MaxSumToCustomerMizdamen;
                            else
                            {
                                if (ToShowYitratTaktziv)
                                    frm.lblError.Text = string.Format(ApplicationMessages.ApplicationMessages.Default.Customer.CanNotBuy, AccessBLL.Default.Customer.GetCustomerAccountancy().ToString("0.00"));
                                else
                                    frm.lblError.Text = ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga;

                            }
                        }
                        else
                        {
                            // UpdateKamut returns the updated sale table; focus then returns to an
                            // empty product field.
                            DataTable dt = DAL.AccessDAL.Default.Sales.UpdateKamut(xForm.dGVRows.CurrentRow.Cells[7].Value.ToString(), stNewKamut);
                            if (AccessBLL.Default.DiscountEnable)
                                MessageBox.Show(
                                    string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CheckDiscountRows, "בדיקת שורות הנחה"),
                                    AccessBLL.Default.ApplicationDescription,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                            ShowGrid(dt, xForm);
                            xForm.txtProduct.Text = "";
                            xForm.txtProduct.Select();
                            bLeaveChangeKamut = true;
                        }
                    }
                    else
                        bLeaveChangeKamut = true;
                }
                frm.Dispose();
            }
        }
        #endregion change product or kamut

        #region shortcut set

        /// <summary>
        /// get the cash register group list and display it in Combo-Box
        /// </summary>
        /// <returns>if succeed: if cmb visible else: if not cmb</returns>
        public bool LoadShortcutsComboBox(CashRegister xForm)
        {
            try
            {
                // The list is loaded only the first time, while DataSource is still null; later
                // calls just swap lblShortcutSetDesc for the combo. Returns false when the store
                // room has no sets or on any exception.
                if (xForm.cmbShortcutsSet.DataSource == null)
                {
                    DataSet ds = DAL.AccessDAL.Default.StoreRoom.getStoreRoomProductsSetsDs(AccessBLL.Default.StoreRoom);
                    if (ds == null)
                    {
                        ShowMsg(ApplicationMessages.ApplicationMessages.Default.Product.NotExistsShortcutsToStoreRoom);
                        return false;
                    }
                    // A DEFAULT_KOD_SET row is appended to the store room's sets and selected;
                    // AcceptChanges marks it unchanged like the loaded rows.
                    DataRow dr = ds.Tables["data"].NewRow();
                    dr["kod_set"] = DEFAULT_KOD_SET;
                    dr["teur"] = DEFAULT_TEUR_KOD_SET;
                    ds.Tables["data"].Rows.Add(dr);
                    ds.Tables["data"].AcceptChanges();
                    LoadComboBoxWithDataSet(xForm.cmbShortcutsSet, ds, "kod_set", "teur");
                    xForm.cmbShortcutsSet.SelectedValue = DEFAULT_KOD_SET;
                }
                xForm.lblShortcutSetDesc.Visible = false;
                xForm.cmbShortcutsSet.Visible = true;
                return true;
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }
        #endregion shortcut set

        #region leave customer fileddd
        /// <summary>
        /// Validates a card or customer code without touching the form. The code is mapped through
        /// Kartis.getKodTaktziv, and an empty result is invalid without a message. The mapped code
        /// gives the customer to charge, which must exist and pass CheckIfCustomerCanBuy; those
        /// failures show a message. On success KodTaktziv holds the customer to charge, and IsValid
        /// keeps whatever the record's constructor gave it. Exceptions are logged and make the
        /// record invalid.
        /// </summary>
        public Shops.Entities.KodTaktzivRec CheckCustomerValidation(string  stKodTaktziv)
        {
            Shops.Entities.KodTaktzivRec rec = new Shops.Entities.KodTaktzivRec();
            try
            {
                string kodTaktziv = "";
                kodTaktziv = AccessBLL.Default.Kartis.getKodTaktziv(AccessBLL.Default.StoreRoom, stKodTaktziv);
                if (kodTaktziv.Trim().CompareTo("") == 0)
                {
                    rec.IsValid = false;
                    return rec;
                }
                string stCustomer = "";
                if (kodTaktziv.Trim().CompareTo("") == 0)
                    stCustomer = AccessBLL.Default.Customer.GetCustomerToCharge(stKodTaktziv, AccessBLL.Default.StoreRoom);
                else
                    stCustomer = AccessBLL.Default.Customer.GetCustomerToCharge(kodTaktziv, AccessBLL.Default.StoreRoom);

                if (!AccessBLL.Default.Customer.IsCustomerExists(stCustomer))
                {
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerNotExists);
                    rec.IsValid = false;
                    return rec;
                }
                // SetCustomerDetails makes this the current customer, so shared customer state
                // changes even when the credit check below fails.
                AccessBLL.Default.Customer.SetCustomerDetails(stCustomer);
                if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy())
                {
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga);
                    rec.IsValid = false;
                    return rec;
                }
                rec.KodTaktziv = stCustomer;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                rec.IsValid = false;
            }
            return rec;
        }
        public bool LeavedCustomerToChargeField(CashRegister xForm)
        {
            // Applies card mapping by default.
            return LeavedCustomerToChargeField(xForm, true);
        }
        /// <summary>
        /// Handles leaving the customer-to-charge field and returns true when a sale may start.
        /// With toCheckIfWorkingWithCards and card work on, the typed text is mapped through the
        /// card table and an empty result rejects it. ShowCopyTeudaForm passes false so the typed
        /// code is used as it is.
        /// </summary>
        public bool LeavedCustomerToChargeField(CashRegister xForm, bool toCheckIfWorkingWithCards)
        {
            xForm.lblMessages.Text = "";
            string kodTaktziv = "";
            if (toCheckIfWorkingWithCards)
            {
                if (DAL.AccessDAL.Default.Kartis.WorkingWithCards)
                {
                    kodTaktziv = AccessBLL.Default.Kartis.getKodTaktziv(AccessBLL.Default.StoreRoom, xForm.txtCustomerToCharge.Text);
                    if (kodTaktziv.Trim().CompareTo("") == 0)
                    {
                        GetCustomerControl(xForm).Text = "";
                        ToCheckCustomer = false;
                        CustomerCanBuy(xForm, false);
                        xForm.txtCustomerToCharge.Select();
                        xForm.txtCustomerToCharge.SelectAll();
                        return false;
                    }
                }
            }
            // StringTemp keeps the code the user or card gave; stCustomer is the customer to
            // charge it resolves to, which may be a different code. When they differ, the typed
            // code becomes the buyer and stCustomer the account charged.
            string stCustomer = "";
            string StringTemp = "";
            if (kodTaktziv.Trim().CompareTo("") == 0)
            {
                stCustomer = AccessBLL.Default.Customer.GetCustomerToCharge(xForm.txtCustomerToCharge.Text, AccessBLL.Default.StoreRoom);
                StringTemp = xForm.txtCustomerToCharge.Text;
            }
            else
            {
                stCustomer = AccessBLL.Default.Customer.GetCustomerToCharge(kodTaktziv, AccessBLL.Default.StoreRoom);
                StringTemp = kodTaktziv;
            }
            // The field is overwritten with the resolved customer to charge.
            xForm.txtCustomerToCharge.Text = stCustomer;
            if (!AccessBLL.Default.ShowDescToCustomerToChargeOnChange)
                xForm.lblLakoachToChargeDesc.Text = AccessBLL.Default.Customer.GetCustomersDescription(xForm.txtCustomerToCharge.Text);

            if (!(AccessBLL.Default.Customer.IsCustomerExists(xForm.txtCustomerToCharge.Text)))
            {
                if (xForm.lLblExit.Focused)
                    return false;
                GetCustomerControl(xForm).Text = "";
                ToCheckCustomer = false;
                // A code that resolved to another code gets KodTaktzivAvNotExists; an unchanged
                // code gets CustomerNotExists.
                if (stCustomer.Trim().CompareTo(StringTemp.Trim()) != 0)
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.KodTaktzivAvNotExists);
                else
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerNotExists);
                CustomerCanBuy(xForm, false);
                xForm.txtCustomerToCharge.Select();
                xForm.txtCustomerToCharge.SelectAll();
                return false;

            }
            else
            {
                ToCheckCustomer = true;
                AccessBLL.Default.Customer.SetCustomerDetails(stCustomer);
                if (AccessBLL.Default.CanSplitPurchase)
                {
                    // A split purchase is not kept for an external customer: the check box is
                    // cleared.
                    if (xForm.chkBoxPitzulKnia.Checked && DAL.AccessDAL.Default.Customer.IsExternalCustomer)// check if the customer can get credit ,
                    {// if not , can't split the purchase
                        xForm.chkBoxPitzulKnia.Checked = false;
                    }
                }
                // Credit is checked only for a normal purchase; with split purchase checked this
                // check is skipped.
                if (!xForm.chkBoxPitzulKnia.Checked)
                {
                    if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy())
                    {// check if the can buy with the new data of the customer
                        if (xForm.lLblExit.Focused)
                            return false;
                        if (ToShowYitratTaktziv)
                            ShowMsg(string.Format(ApplicationMessages.ApplicationMessages.Default.Customer.CanNotBuy, AccessBLL.Default.Customer.GetCustomerAccountancy().ToString("0.00")));
                        else
                            ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga);

                        CustomerCanBuy(xForm, false);
                        return false;
                    }
                }

                // StartNewSale is called only after the customer has passed every check.
                AccessBLL.Default.Sales.StartNewSale();

                CustomerCanBuy(xForm, true);
                if (AccessBLL.Default.UseComboBox)
                {
                    // The buyer combo is refilled for this customer to charge.
                    xForm.cmbBuyer.Items.Clear();

                    DAL.AccessDAL.Default.Customer.GetComboBoxList(xForm.cmbBuyer, stCustomer);
                    xForm.cmbBuyer.Refresh();
                }
                
                // The buyer control gets the typed or card code. Focus then goes to the product
                // field when buyers are hidden, the customer is external, or the code resolved to
                // another account; in that last case every customer field stays locked until
                // StartNewCustomer. Otherwise focus goes to the buyer control.
                GetCustomerControl(xForm).Text = StringTemp;
                if (!AccessBLL.Default.ShowBuyer)
                {
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                }
                else if (DAL.AccessDAL.Default.Customer.IsExternalCustomer || stCustomer.Trim().CompareTo(StringTemp.Trim())!=0)
                {
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                    if (stCustomer.Trim().CompareTo(StringTemp.Trim()) != 0)
                    {
                        GetCustomerControl(xForm).Enabled = false;
                        xForm.txtCustomerToCharge.Enabled = false;
                        xForm.picCustomer.Enabled = false;
                        xForm.picCustomerToCharge.Enabled = false;
                    }
                }
                else
                    GetCustomerControl(xForm).Select();

                return true;
            }
        }
        public void CheckIfGoodConnection(CashRegister xForm)
        {
            // Shows WorkingOffline whenever DataManage's current data type differs from the
            // configured one, and clears the message when they match; Update repaints the form at
            // once.
            if (DataManage.Default.CurrentDataType == AccessBLL.Default.DataType)
                xForm.lblMessages.Text = "";
            else
                xForm.lblMessages.Text = ApplicationMessages.ApplicationMessages.Default.Synchronize.WorkingOffline;
            xForm.Update();
        }
        #endregion leave customer fileddd


        /// <summary>
        /// Show the all group from product table( group with the same idetification field)... depends on the customer priceList.
        /// </summary>
        public void ShowShilta(CashRegister xForm)
        {
            using (SelMlaiAndPriceToProduct frm = new SelMlaiAndPriceToProduct())
            {
                // Opens SelMlaiAndPriceToProduct modally, prefilled with the customer to charge.
                frm.txtCustomer.Text = xForm.txtCustomerToCharge.Text;
                frm.ShowDialog();
                frm.Dispose();
            }
        }
        /// <summary>
        /// Asks for user name and password until they match or the dialog is cancelled, and returns
        /// true only on a match. An empty field gets a message and focus. The user name is
        /// lower-cased before comparing, the password is compared as typed, and each is compared
        /// with the value returned by Login.EncryptDecrypt. Exceptions are logged and give false.
        /// </summary>
        public bool ShowPaymentPwdForm(string stCaption)
        {
            try
            {
                bool bSucceed = false;
                bool bLeave = false;
                using (PaymentPwd frm = new PaymentPwd())
                {
                    frm.Text = stCaption.Trim();
                    while (!bLeave)
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            string userName = frm.txtUserName.Text;
                            string stPassword = frm.txtPassword.Text;
                            if (string.IsNullOrEmpty(userName))
                            {
                                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Login.MissingUser);
                                frm.txtUserName.Select();
                            }
                            else if (string.IsNullOrEmpty(stPassword))
                            {
                                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Login.MissingPassword);
                                frm.txtPassword.Select();
                            }
                            else
                            {
                                userName = userName.ToLower();

                                if ((AccessBLL.Default.Login.EncryptDecrypt("")).CompareTo(userName) != 0)
                                {
                                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
                                    frm.txtUserName.Select();
                                }
                                else if ((AccessBLL.Default.Login.EncryptDecrypt("")).CompareTo(stPassword) != 0)
                                {
                                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Login.InvalidPassword);
                                    frm.txtPassword.Select();
                                }
                                else
                                {
                                    bLeave = true;
                                    bSucceed = true;
                                }
                            }
                        }
                        else
                            bLeave = true;
                    }
                    frm.Dispose();
                }
                return bSucceed;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }

        }
        /// <summary>
        /// Stores the payment way in registry value Payment as number text: only cheque 1, only
        /// credit 2, credit and cheque 3, only cash 4, cash and cheque 5, cash and credit 6, all
        /// three 7, voucher combinations 8–14, All 15. Nothing and any unknown value store an empty
        /// text. ReadPaymentWayFromRegister reverses this table, so the two must change together.
        /// </summary>
        public void WritePaymentWayToRegister(AccessBLL.FormOfPaymentRec fop)
        {
            try
            {
                string stVal = "";
                switch (fop)
                {
                    case AccessBLL.FormOfPaymentRec.Nothing:
                        stVal = "";
                        break;
                    case AccessBLL.FormOfPaymentRec.OnlyCash:
                        stVal = "4";
                        break;
                    case AccessBLL.FormOfPaymentRec.CashAndCredit:
                        stVal = "6";
                        break;
                    case AccessBLL.FormOfPaymentRec.CashAndCheque:
                        stVal = "5";
                        break;
                    case AccessBLL.FormOfPaymentRec.OnlyCredit:
                        stVal = "2";
                        break;
                    case AccessBLL.FormOfPaymentRec.CreditAndCheque:
                        stVal = "3";
                        break;
                    case AccessBLL.FormOfPaymentRec.OnlyCheque:
                        stVal = "1";
                        break;
                    case AccessBLL.FormOfPaymentRec.CreditAndChequeAndCash:
                        stVal = "7";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherOnly:
                        stVal = "8";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCheque:
                        stVal = "9";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCredit:
                        stVal = "10";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCreditAndCheque:
                        stVal = "11";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCash:
                        stVal = "12";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCheque:
                        stVal = "13";
                        break;
                    case AccessBLL.FormOfPaymentRec.VoucherAndCashAndCredit:
                        stVal = "14";
                        break;
                    case AccessBLL.FormOfPaymentRec.All:
                        stVal = "15";
                        break;
                    default:
                        stVal = "";
                        break;
                }

                // Registry errors are logged and swallowed; callers cannot tell whether the value
                // was written.
                Utility.ModifyRegistry.RegistryManage reg = new Utility.ModifyRegistry.RegistryManage();
                reg.Write("Payment", stVal); 
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
            }
            return;
        }
        /// <summary>
        /// Missing, empty or unknown values, and any exception, give Nothing; the value is trimmed
        /// first, so " 4" reads as OnlyCash.
        /// </summary>
        public AccessBLL.FormOfPaymentRec ReadPaymentWayFromRegister()
        {
            AccessBLL.FormOfPaymentRec rec = AccessBLL.FormOfPaymentRec.Nothing;
            try
            {
                Utility.ModifyRegistry.RegistryManage reg = new Utility.ModifyRegistry.RegistryManage();
                string stVal = reg.Read("Payment");

                if (string.IsNullOrEmpty(stVal))
                    rec = AccessBLL.FormOfPaymentRec.Nothing;
                else
                {
                    stVal = stVal.Trim();
                    if (stVal.CompareTo("1") == 0)
                        rec = AccessBLL.FormOfPaymentRec.OnlyCheque;
                    else if (stVal.CompareTo("2") == 0)
                        rec = AccessBLL.FormOfPaymentRec.OnlyCredit;
                    else if (stVal.CompareTo("3") == 0)
                        rec = AccessBLL.FormOfPaymentRec.CreditAndCheque;
                    else if (stVal.CompareTo("4") == 0)
                        rec = AccessBLL.FormOfPaymentRec.OnlyCash;
                    else if (stVal.CompareTo("5") == 0)
                        rec = AccessBLL.FormOfPaymentRec.CashAndCheque;
                    else if (stVal.CompareTo("6") == 0)
                        rec = AccessBLL.FormOfPaymentRec.CashAndCredit;
                    else if (stVal.CompareTo("7") == 0)
                        rec = AccessBLL.FormOfPaymentRec.CreditAndChequeAndCash;
                    else if (stVal.CompareTo("8") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherOnly;
                    else if (stVal.CompareTo("9") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCheque;
                    else if (stVal.CompareTo("10") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCredit;
                    else if (stVal.CompareTo("11") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCreditAndCheque;
                    else if (stVal.CompareTo("12") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCash;
                    else if (stVal.CompareTo("13") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCashAndCheque;
                    else if (stVal.CompareTo("14") == 0)
                        rec = AccessBLL.FormOfPaymentRec.VoucherAndCashAndCredit;
                    else if (stVal.CompareTo("15") == 0)
                        rec = AccessBLL.FormOfPaymentRec.All;
                    else
                        rec = AccessBLL.FormOfPaymentRec.Nothing;
                }
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                rec =  AccessBLL.FormOfPaymentRec.Nothing;
            }
            return rec;
        }
        public void RegisterPaymentWay()
        {
            // Lets the user choose the allowed payment ways. With nothing stored in the registry,
            // a password is required first and the form shows all options; once a choice has been
            // stored, later calls open the form without a password.
            AccessBLL.Default.FormOfPaymentFromReg = ReadPaymentWayFromRegister();

            bool showAll = false;
            if (AccessBLL.Default.FormOfPaymentFromReg == AccessBLL.FormOfPaymentRec.Nothing)
            {
                bool firstPwd = ShowPaymentPwdForm("סיסמת גישה לצורת תשלום");
                if (!firstPwd)
                    return;
                showAll = true;
            }
            using (PaymentReg frm = new PaymentReg())
            {
                frm.ShowAll = showAll;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string newType = "";
                    // Choices become letters in the fixed order m, a, c, v: chkAll gives "macv",
                    // cash plus voucher gives "mv", and no box gives an empty text. The text goes
                    // to config key FormOfPayment and is turned into FormOfPayment by
                    // GetFormOfPayment.
                    if (frm.chkAll.Checked)
                        newType = "macv";
                    else
                    {
                        if (frm.chkCash.Checked)
                            newType += "m";
                        if (frm.chkCredit.Checked)
                            newType += "a";
                        if (frm.chkCheque.Checked)
                            newType += "c";
                        if (frm.chkVoucher.Checked)
                            newType += "v";
                    }
                    DAL.AccessDAL.Default.Screen.UpdateConfigFile("FormOfPayment", newType);
                    AccessBLL.Default.FormOfPayment = AccessBLL.Default.GetFormOfPayment(newType);
                    // Only a password-opened choice is written to the registry, which is what
                    // skips the password next time.
                    if (frm.ShowAll)
                        WritePaymentWayToRegister(AccessBLL.Default.FormOfPayment);
                }
                frm.Dispose();
            }
        }

        #region Utieties

        #region cancel the sale
        public void ShowCancelTeudaForm(CashRegister xForm)
        {
            // Loads a chosen earlier document as a new sale with every amount negated. The screen
            // is reset, the customer to charge comes from txtDesc and the buyer from column 5, and
            // each row is added at its own price with its amount times -1, so 3 becomes -3.
            xForm.lblMessages.Text = "";
            if(!AccessBLL.Default.CanCancelTeuda)
                return ;
            using (CancelTeuda frm = new CancelTeuda())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.DgvIturit.RowCount > 0)
                    {
                        StartNewCustomer(xForm);
                        string stmoked = "";
                        string sttudatMakor = "";
                        string stSemelMahsan = "";
                        string stCustomer = "";
                        // Without a current row the first row is used; cells 0, 1 and 2 give
                        // moked, document and store room, cell 5 the buyer.
                        if (frm.DgvIturit.CurrentRow == null)
                        {
                            stmoked = frm.DgvIturit.Rows[0].Cells[0].Value.ToString();
                            sttudatMakor = frm.DgvIturit.Rows[0].Cells[1].Value.ToString();
                            stSemelMahsan = frm.DgvIturit.Rows[0].Cells[2].Value.ToString();
                            stCustomer = frm.DgvIturit.Rows[0].Cells[5].Value.ToString();
                        }
                        else
                        {
                            stmoked = frm.DgvIturit.CurrentRow.Cells[0].Value.ToString();
                            sttudatMakor = frm.DgvIturit.CurrentRow.Cells[1].Value.ToString();
                            stSemelMahsan = frm.DgvIturit.CurrentRow.Cells[2].Value.ToString();
                            stCustomer = frm.DgvIturit.CurrentRow.Cells[5].Value.ToString();
                        }
                        string stTarich = frm.txtDesc.Text.ToString();


                        xForm.txtCustomerToCharge.Text = stTarich;
                        AccessBLL.Default.Customer.SetCustomerDetails(stTarich);

                        AccessBLL.Default.Sales.StartNewSale();
                        CustomerCanBuy(xForm, true);

                        GetCustomerControl(xForm).Text = stCustomer;

                        bool bFirstTimeAllowMsg = true;
                        DataTable dt1 = AccessBLL.Default.Sales.GetCopyInvoiceRowsDt(AccessBLL.Default.Login.Conc,
                            AccessBLL.Default.Login.Hevra, stSemelMahsan.Trim(), stmoked.Trim(), sttudatMakor.Trim());
                        // Every product must still exist: the first missing one stops the load,
                        // shows its document number and resets the screen, dropping rows already
                        // added.
                        foreach (DataRow dr in dt1.Rows)
                        {
                            string stProductBarCode = dr["ProductBarCode"].ToString();

                            if (!AccessBLL.Default.Products.IsProductExists(stProductBarCode.Trim()))
                            {
                                xForm.lblMessages.Text = string.Format(ApplicationMessages.ApplicationMessages.Default.Product.ProductNotExistsCancelTeudaStopped,
                                    sttudatMakor.Trim());
                                StartNewCustomer(xForm);
                                frm.Dispose();
                                return;
                            }
                            double dTotal = 0;
                            try
                            {
                                // An Amount or Price that does not convert counts as 0.
                                dTotal = Convert.ToDouble(dr["Amount"]); ;
                            }
                            catch (Exception)
                            {
                                dTotal = 0;
                            }
                            dTotal = dTotal * -1;
                            double dPrice = 0;
                            try
                            {
                               dPrice =  Convert.ToDouble(dr["Price"]);
                            }
                            catch (Exception)
                            {
                                dPrice =  0;
                            }

                            DataTable dtOnForm = null;

                            // With discounts on, a row carrying Teur_Parit_Mivtza follows the copy
                            // policy: the cannot-copy value refuses the whole cancel and resets
                            // the sale, the can-copy value adds the row with its text and the last
                            // flag true, the without-bonus value skips the row. Under any other
                            // policy value such a row leaves dtOnForm null, and ShowGrid then only
                            // clears the totals.
                            if (AccessBLL.Default.DiscountEnable)
                            {
                                if (dr["Teur_Parit_Mivtza"].ToString().Trim().CompareTo("") != 0)
                                {
                                    if (AccessBLL.Default.CopySpecialBuyCertificate.CompareTo(AccessBLL.Default.CanNotCopySpecialBuyCertificate) == 0)
                                    {
                                        MessageBox.Show("לא ניתן לבטל תעודה עם פרטי מבצע");
                                        CancelTheSale(xForm);
                                        return;
                                    }
                                    else if (AccessBLL.Default.CopySpecialBuyCertificate.CompareTo(AccessBLL.Default.CanCopySpecialBuyCertificate) == 0)
                                        dtOnForm = AccessBLL.Default.Sales.AddProductToSale(stProductBarCode, dTotal, dPrice,
                                            dr["Teur_Parit_Mivtza"].ToString().Trim(), true);
                                    else if (AccessBLL.Default.CopySpecialBuyCertificate.CompareTo(AccessBLL.Default.CanCopySpecialBuyCertificateWithNotBonus) == 0)
                                    {
                                        continue;
                                    }
                                }
                                else
                                    dtOnForm = AccessBLL.Default.Sales.AddProductToSale(stProductBarCode, dTotal, dPrice,
                                        "", false);
                            }
                            else
                                dtOnForm = AccessBLL.Default.Sales.AddProductToSale(stProductBarCode, dTotal, dPrice,
                                    "", false);
                            ShowGrid(dtOnForm, xForm);
                            // After the first added row, the customer fields are locked and the
                            // source moked and document go into txtMokedMakor and txtTeudaMakor,
                            // which UpdateTableWithActiveSale later receives.
                            if (bFirstTimeAllowMsg)
                            {
                                bFirstTimeAllowMsg = false;
                                GetCustomerControl(xForm).Enabled = false;
                                xForm.txtCustomerToCharge.Enabled = false;
                                xForm.picCustomer.Enabled = false;
                                xForm.picCustomerToCharge.Enabled = false;

                                xForm.txtMokedMakor.Text = stmoked.Trim();
                                xForm.txtTeudaMakor.Text = sttudatMakor.Trim();
                            }

                        }
                        xForm.txtProduct.Text = "";
                        xForm.txtProduct.Select();
                        xForm.txtProduct.SelectAll();
                    }
                }
                frm.Dispose();
            }
        }
        #endregion cancel the sale

        #region copy invoice
        public void ShowCopyTeudaForm(CashRegister xForm)
        {
            // Re-enters an earlier document's rows as a new sale for the customer typed in the
            // dialog, passing each row through the normal customer and amount checks so it is
            // priced and credit-checked like a typed line.
            if (!AccessBLL.Default.CanCopyTeuda)
                return;
            using (CopyTeuda frm = new CopyTeuda())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.DgvIturit.RowCount > 0)
                    {
                        string stmoked = "";
                        string sttudatMakor = "";
                        string stSemelMahsan = "";
                        if (frm.DgvIturit.CurrentRow == null)
                        {
                            stmoked = frm.DgvIturit.Rows[0].Cells[0].Value.ToString();
                            sttudatMakor = frm.DgvIturit.Rows[0].Cells[1].Value.ToString();
                            stSemelMahsan = frm.DgvIturit.Rows[0].Cells[2].Value.ToString();
                        }
                        else
                        {
                            stmoked = frm.DgvIturit.CurrentRow.Cells[0].Value.ToString();
                            sttudatMakor = frm.DgvIturit.CurrentRow.Cells[1].Value.ToString();
                            stSemelMahsan = frm.DgvIturit.CurrentRow.Cells[2].Value.ToString();
                        }
                        string stTarich = frm.txtToCustomer.Text.ToString();

                        StartNewCustomer(xForm);
                        xForm.txtCustomerToCharge.Text = stTarich;
                        // The customer is validated without card mapping; if it fails, nothing is
                        // copied.
                        if (LeavedCustomerToChargeField(xForm,false))
                        {
                            // Product events stay off while rows are typed into the fields; every
                            // exit from the loop, including the early return below, turns them
                            // back on.
                            xForm.DisableProductEvent();
                            DataTable dt1 = AccessBLL.Default.Sales.GetCopyInvoiceRowsDt(AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra, stSemelMahsan.Trim(), stmoked.Trim(), sttudatMakor.Trim());
                            foreach (DataRow dr in dt1.Rows)
                            {

                                string stPlu = dr["ProductBarCode"].ToString();
                                string stAmount = dr["Amount"].ToString();
                                xForm.txtProduct.Text = stPlu;
                                xForm.txtKamut.Text = stAmount;
                                if (AccessBLL.Default.DiscountEnable)
                                {
                                    string productID = "";
                                    if (!dr.IsNull("ProductID"))
                                        productID = dr["ProductID"].ToString().Trim();
                                    // Ordinary rows are priced by GetPriceForCopyTeuda; rows of
                                    // the three discount items instead follow the copy policy:
                                    // refuse and cancel, keep their text and price, or skip.
                                    if (productID.CompareTo(AccessBLL.Default.ItemSpecialDiscount) != 0 &&
                                        productID.CompareTo(AccessBLL.Default.ItemOperationQuantity) != 0 &&
                                        productID.CompareTo(AccessBLL.Default.PromotionItem) != 0)
                                    {
                                        // The first row that gets no price, or that
                                        // LeavedAmountField refuses, stops the copy; rows already
                                        // added stay in the sale.
                                        if (!GetPriceForCopyTeuda(xForm, Convert.ToDouble(dr["Price"])))
                                        { break; }

                                    }
                                    else
                                    {
                                        if (AccessBLL.Default.CanNotCopySpecialBuyCertificate.CompareTo(AccessBLL.Default.CopySpecialBuyCertificate) == 0)
                                        {
                                            MessageBox.Show("לא ניתן להעתיק תעודה עם פרטי מבצע");
                                            CancelTheSale(xForm);
                                            xForm.EnableProductEvent();
                                            return;
                                        }
                                        else if (AccessBLL.Default.CanCopySpecialBuyCertificate.CompareTo(AccessBLL.Default.CopySpecialBuyCertificate) == 0)
                                        {
                                            // A kept discount row takes its description and price
                                            // straight from the document row.
                                            TeurPritMivtza = dr["Teur_Parit_Mivtza"].ToString().Trim();
                                            PriceForCurrentProduct = Convert.ToDouble(dr["Price"]);
                                        }
                                        else if (AccessBLL.Default.CanCopySpecialBuyCertificateWithNotBonus.CompareTo(AccessBLL.Default.CopySpecialBuyCertificate) == 0)
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    if (!GetPriceForCopyTeuda(xForm, Convert.ToDouble(dr["Price"])))
                                    { break; }
                                }
                                if (!LeavedAmountField(xForm, true, true))
                                { break; }

                            }
                            xForm.EnableProductEvent();
                            // The amount field is reset to 1 for normal entry after the copy.
                            xForm.txtKamut.Text = "1";
                            xForm.txtProduct.Select();
                            xForm.txtProduct.SelectAll();
                        }
                    }
                }
                frm.Dispose();
            }
        }
        public bool GetPriceForCopyTeuda(CashRegister xForm, double dPriceTeuda)
        {
            // With CopyTeudaWithCurrPrice on, the document's own price is used and always
            // accepted; otherwise ValidateProduct prices the product from the customer's price
            // list and may refuse it.
            PriceForCurrentProduct = Double.NaN;
            if (AccessBLL.Default.CopyTeudaWithCurrPrice)
            {
                PriceForCurrentProduct = dPriceTeuda;
                return true;
            }
            else
               return ValidateProduct(xForm);
        }
        public void ShowSearchCopyInvoiceScreen(CashRegister xForm)
        {
            using (PrintCopyInvoice frm = new PrintCopyInvoice())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.DgvIturit.RowCount > 0)
                    {
                        // Reprints an earlier invoice as a copy; every value comes from fixed
                        // cells of the chosen row (10 sach achar tashlum, 11 odef lekach, 12 igul
                        // hagorot, 7 cashier, 5 and 9 further texts, 6 total, 3 and 4 date and
                        // time).
                        string stMoked = frm.DgvIturit.CurrentRow.Cells[0].Value.ToString();  //the moked of the invoice
                        string stTeuda = frm.DgvIturit.CurrentRow.Cells[1].Value.ToString(); //teuda
                        string stMachsanMakor = frm.DgvIturit.CurrentRow.Cells[2].Value.ToString();  //the machsan of the invoice
                        string sSachAcharTashlum = frm.DgvIturit.CurrentRow.Cells[10].Value.ToString();
                        string sOdefLekach = frm.DgvIturit.CurrentRow.Cells[11].Value.ToString();
                        string sIgulHagorot = frm.DgvIturit.CurrentRow.Cells[12].Value.ToString();

                        string stPaymentWay = "";
                        double dSach = 0;
                        double dOdef = 0;
                        double dOdefNoFee;
                        double.TryParse(sOdefLekach, out dOdef);
                        double.TryParse(sIgulHagorot, out dOdefNoFee);
                        double.TryParse(sSachAcharTashlum, out dSach);
                        // Printed sum is sach + odef - igul: 100, 20 and 0.3 give 119.70. Any
                        // value that does not parse counts as 0.
                        dSach = dSach + dOdef - dOdefNoFee;
                        sOdefLekach = dOdef.ToString("0.00");
                        sIgulHagorot = dOdefNoFee.ToString("0.00");
                        sSachAcharTashlum = dSach.ToString("0.00");

                        stPaymentWay = DAL.AccessDAL.Default.Payment.GetPaymentWayStr(stMoked,stTeuda);

                        string stMokedDesc = GetMokedDescription(stMoked);
                        string stWorkStation = stMokedDesc.Trim() + " " + GetStoreRoomDescription();

                        string stCashier = frm.DgvIturit.CurrentRow.Cells[7].Value.ToString();
                        string stCashierDesc = AccessBLL.Default.Login.GetUserDescription(stCashier);
                        string stTarich = frm.DgvIturit.CurrentRow.Cells[5].Value.ToString();
                        string stCustomer = frm.txtDesc.Text.ToString();
                        string stComment = frm.DgvIturit.CurrentRow.Cells[9].Value.ToString();
                        string stProductionDate = frm.lblDescription.Text.ToString();
                        string stTotalSum = frm.DgvIturit.CurrentRow.Cells[6].Value.ToString();
                        string stCompaniDesc = GetStoreRoomDescription().Trim() + " " + AccessBLL.Default.CompanyDescription.Trim();
                        string sDate = frm.DgvIturit.CurrentRow.Cells[3].FormattedValue.ToString() + " " + frm.DgvIturit.CurrentRow.Cells[4].FormattedValue.ToString();
                        string stSwMechiraHitzoni = DAL.AccessDAL.Default.Customer.GetCustomerSwMechiraHitzoni(stCustomer);
                        // The customer's SwMechiraHitzoni flag picks the invoice form; empty or
                        // unparsable means false.
                        bool isMechiraHitzoni = false;
                        if (string.IsNullOrEmpty(stSwMechiraHitzoni))
                        {
                            isMechiraHitzoni = false;
                        }
                        else
                        {
                            try
                            {
                                isMechiraHitzoni = DAL.AccessDAL.setToBooleanValue(stSwMechiraHitzoni.Trim());
                            }
                            catch (Exception)
                            {
                                isMechiraHitzoni = false;
                            }
                        }
                        string stMokorInvoice = "";
                        if (isMechiraHitzoni)
                        {
                            // For such a customer the HESHBONIT_KABALA line is used with the word
                            // מקור replaced by העתק; otherwise TEUDA_KABALA is used unchanged.
                            stMokorInvoice = string.Format(HESHBONIT_KABALA,
                               stTeuda.Trim(), stMoked.Trim());
                            stMokorInvoice = stMokorInvoice.Replace("מקור", "העתק");
                        }
                        else
                        {
                            stMokorInvoice = string.Format(TEUDA_KABALA,
                                stTeuda.Trim(), stMoked.Trim());
                        }
                        // Arguments bind to the 22 report parameters purely by position in
                        // SetReportParameters' order; the starred text lands in CopyValue and the
                        // sum is fixed at 0.00 with the balance hidden.
                        ReportParameter[] Param = SetReportParameters(AccessBLL.Default.CompanyDescription, "",
                            stWorkStation.Trim(),
                            stCashier.Trim(), stCashierDesc.Trim(),
                            stTotalSum.Trim(), "", stTarich.Trim(),
                            stCustomer.Trim(), stComment.Trim(), stProductionDate.Trim(),
                            stCompaniDesc, "0.00", false,
                            "********* העתק *********", sDate,
                            stPaymentWay, sSachAcharTashlum, sOdefLekach,
                            stMokorInvoice, sIgulHagorot, AccessBLL.Default.OshekMurshe);
                        DataTable dt1 = AccessBLL.Default.Sales.GetCopyInvoiceRowsDt(AccessBLL.Default.Login.Conc,
                            AccessBLL.Default.Login.Hevra, stMachsanMakor.Trim(), stMoked.Trim(), stTeuda.Trim());
                        // The money layout is chosen by the same SwMechiraHitzoni flag.
                        PrintTheInvoice(Param, dt1, isMechiraHitzoni);
                    }
                }
                frm.Dispose();
            }
        }
        #endregion copy invoice

        public void chkBoxPitzulKniaCheckedChanged(CashRegister xForm)
        {
            // The description is shown only while split purchase is checked; focus then returns to
            // the customer to charge.
            if (xForm.chkBoxPitzulKnia.Checked)
                xForm.lblPitzulKniaDesc.Text = "קניה מפוצלת";
            else
                xForm.lblPitzulKniaDesc.Text = "";
            xForm.txtCustomerToCharge.Select();
            xForm.txtCustomerToCharge.SelectAll();
        }
        public void ShowCommentField(CashRegister xForm)
        {
            // The comment box is hidden by StartNewCustomer and shown here on demand.
            xForm.txtComment.Visible = true;
            xForm.txtComment.Select();
            xForm.txtComment.SelectAll();
        }
        /// <summary>
        /// Update all the controls on the screen about the status bStatus
        /// </summary>
        /// <param name="bValue">the new status</param>
        public void UpdateStopAtAmountControls(CashRegister xForm, bool bValue)
        {
            // Keeps StopAtFieldAmount and the visibility of lblValidKamut in step.
            StopAtFieldAmount = bValue;
            xForm.lblValidKamut.Visible = bValue;
        }

        /// <summary>
        /// copy last invoice row 
        /// </summary>
        public void EnterLastProduct(CashRegister xForm)
        {
            // With discounts on, the last line cannot be repeated when it is a line of one of the
            // three discount items; otherwise its product code is put back into the product field,
            // and an empty code leaves the field unchanged.
            if (AccessBLL.Default.DiscountEnable)
            {
                string productID = AccessBLL.Default.Sales.GetLastProductID().Trim();
                if (productID.CompareTo(AccessBLL.Default.ItemSpecialDiscount) == 0 ||
                    productID.CompareTo(AccessBLL.Default.ItemOperationQuantity) == 0 ||
                    productID.CompareTo(AccessBLL.Default.PromotionItem) == 0)
                {
                    MessageBox.Show(
                   string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CanNotCopyDiscountRow, 
                   "העתקת שורת מבצע"), 
                    AccessBLL.Default.ApplicationDescription,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    return;
                }
            }
            string stPlu = AccessBLL.Default.Sales.GetLastProduct();
            if (stPlu.Trim().CompareTo("") != 0)
                xForm.txtProduct.Text = stPlu;
            xForm.txtProduct.Select();
        }
        public void EnterTheCurrentProduct(CashRegister xForm, string stMyAddress)
        {
            // Same rules as EnterLastProduct, applied to the row with address stMyAddress.
            string stPlu = AccessBLL.Default.Sales.GetProductByAddress(stMyAddress);
            if (AccessBLL.Default.DiscountEnable)
            {
                string productID = AccessBLL.Default.Sales.GetProductIDByAddress(stMyAddress).Trim();
                if (productID.CompareTo(AccessBLL.Default.ItemSpecialDiscount) == 0 ||
                    productID.CompareTo(AccessBLL.Default.ItemOperationQuantity) == 0 ||
                    productID.CompareTo(AccessBLL.Default.PromotionItem) == 0)
                {
                    MessageBox.Show(
                   string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CanNotCopyDiscountRow,
                   "העתקת שורת מבצע"),
                    AccessBLL.Default.ApplicationDescription,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    return;
                }
            }
            if (stPlu.Trim().CompareTo("") != 0)
                xForm.txtProduct.Text = stPlu;
            xForm.txtProduct.Select();
        }
        /// <summary>
        /// check if budget good
        /// </summary>
        public void ShowCurrentCreditBalance(CashRegister xForm)
        {
            // Shows the customer's balance only when ShowBudgetBalanceQuery is on.
            if (!AccessBLL.Default.ShowBudgetBalanceQuery)
                return;
            ShowMsg(string.Format(ApplicationMessages.ApplicationMessages.Default.Customer.CurrentCreditBalance,
                              xForm.lblLakoachToChargeDesc.Text.Trim(),
                              AccessBLL.Default.Customer.GetCustomerAccountancy().ToString("0.00")));
        }
        public bool ChangeShortcutsToStoreRoom(CashRegister xForm)
        {
            // True exactly when the store room has shortcut keys.
            if (!DAL.AccessDAL.Default.StoreRoom.GotShortcutKeys)
                return false;
            else
                return true;
        }
        /// <summary>
        /// check connacting to database, after that if necessery to synchronize, do it.
        /// </summary>
        public void RefreshFastData(CashRegister xForm)
        {
            // Between sales the user is asked and every list is refreshed; during a sale only the
            // product list is refreshed, without asking. Neither path starts the background
            // synchronize.
            if (xForm.txtCustomerToCharge.Text.Trim().CompareTo("") == 0)// not in middle of invoice
            {
                DialogResult res = MessageBox.Show(
                    ApplicationMessages.ApplicationMessages.Default.Synchronize.ExecuteFastSynchronizeQuestion,
                    AccessBLL.Default.ApplicationDescription,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
                if (res == DialogResult.Yes)
                {
                    SynchronizeData(xForm, true, false);
                }
            }
            else
            {
                SynchronizeData(xForm, true ,true);
            }
        }
        private bool SynchronizeData(CashRegister xForm, bool bIsFastSynchronize, bool bOnlyProducts)
        {
            
            // Focus is parked on lLblExit during the refresh, which makes the customer leave
            // handlers skip their checks, and is given back afterwards to the control that had it.
            try
            {
                xForm.lblMessages.Text = ApplicationMessages.ApplicationMessages.Default.Synchronize.SynchronizeIsRunning;
                xForm.Refresh();
                Control ctr = xForm.ActiveControl;
                xForm.lLblExit.Select();
                xForm.Cursor = Cursors.WaitCursor;
                // A full refresh first launches the background synchronize through
                // TimerSynchronizeTicked; the lists below are then read without waiting for it.
                if (!bIsFastSynchronize)
                    TimerSynchronizeTicked(xForm);
                // DataManage.DataType is set back to the configured type before the lists are
                // read, and CheckIfGoodConnection then reports which type is in use.
                DataManage.Default.DataType = AccessBLL.Default.DataType;
                UpdateAutoSuggestDetails(xForm, bOnlyProducts);
                CheckIfGoodConnection(xForm);

                xForm.Cursor = Cursors.Default;
                ctr.Select();
                xForm.lblMessages.Text = "";
                return true;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                xForm.lblMessages.Text = ApplicationMessages.ApplicationMessages.Default.Synchronize.Synchronize_failed;
                return false;
            }
        }
        /// <summary>
        /// check if necessery  to synchronize, after that check connacting to database ,and do it.
        /// </summary>
        public void RefreshData(CashRegister xForm)
        {
            

            // A full refresh happens only between sales and only after the user agrees; during a
            // sale this does nothing.
            if (xForm.txtCustomerToCharge.Text.Trim().CompareTo("") == 0)// not in middle of invoice
            {
                DialogResult res;
                res = MessageBox.Show(
                    ApplicationMessages.ApplicationMessages.Default.Synchronize.ExecuteSynchronizeQuestion,
                    AccessBLL.Default.ApplicationDescription,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
                if (res == DialogResult.Yes)
                {
                    SynchronizeData(xForm, false, false);
                }
            }
        }

        public void CancelTheSale(CashRegister xForm)
        {
            // For an external customer whose sale is marked CanotDeleteSale, the payment is undone
            // by BitulIska and the sale is stored with the cancel flag true; if storing fails, the
            // screen is left as it is. Every other case just resets for a new customer.
            if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)
            {
                if (DAL.PaymentDAL.CanotDeleteSale)
                {
                    DAL.AccessDAL.Default.Payment.BitulIska();
                    if (!AccessBLL.Default.Sales.UpdateTableWithActiveSale(
                        GetCustomerControl(xForm).Text.ToString(),
                        xForm.txtCustomerToCharge.Text, xForm.txtComment.Text.Trim(), true, double.Parse(xForm.txtSum.Text.Trim()),
                        xForm.txtMokedMakor.Text.Trim(), xForm.txtTeudaMakor.Text.Trim()))
                    {
                        return;
                    }
                }
            }
            StartNewCustomer(xForm);
        }
        public void CancelSale(CashRegister xForm)
        {
            DialogResult res = MessageBox.Show(
                ApplicationMessages.ApplicationMessages.Default.Sales.CancelSaleQuestion,
                AccessBLL.Default.ApplicationDescription,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
            // On Yes the sale is cancelled. On No it stays open, but promotion and quantity
            // discount lines are removed and the payment restarts, so the next EndOfSale adds them
            // again.
            if (res == DialogResult.Yes)
                CancelTheSale(xForm);
            else
            {
                if (AccessBLL.Default.DiscountEnable)
                    DeleteMivtzaRows(xForm);
                DAL.AccessDAL.Default.Payment.StartNewPayment();
            }
        }
        /// <summary>
        /// write the sale on the database the invoice table(mida-rishom), rows(parit-poel),the cash register , kef...
        /// </summary>
        public void EndOfSale(CashRegister xForm, bool bToPrint)
        {

            // DataType is set back to the configured type before the sale is written.
            DataManage.Default.DataType = AccessBLL.Default.DataType;

            #region check if the customer has something to buy
            // An empty grid finishes nothing and returns focus to the product field.
            if (xForm.dGVRows.RowCount == 0)
            {
                xForm.txtProduct.Select();
                xForm.txtProduct.SelectAll();
                return;
            }

            #endregion check if the customer has something to buy

            bool OkToprint = false;
            bool leaved = false;
            bool bIsIskatOdefVoucher = false;
            #region check if there is a discount
            // With discounts on, grid rows are merged per ProductID into Customer.DiscountBuy,
            // summing Amount and keeping the first row's barcode, discount group and price, so
            // lines of 2 and 3 become one of 5. The grid holds at least one row here, which the
            // seed row below needs.
            if (AccessBLL.Default.DiscountEnable)
            {
                #region merge
                double dWithoutVat = 0;
                try
                {
                    // dWithoutVat is the displayed total from txtSum, 0 if it does not parse;
                    // promotion thresholds are compared with it.
                    dWithoutVat = Convert.ToDouble(xForm.txtSum.Text);
                }
                catch (Exception)
                {
                    dWithoutVat = 0;
                }
                DataTable dtOnForm = (DataTable)xForm.dGVRows.DataSource;
                DAL.AccessDAL.Default.Customer.DiscountBuy = DAL.AccessDAL.Default.Sales.CreateTableDiscount();
                DataRow newDr = DAL.AccessDAL.Default.Customer.DiscountBuy.NewRow();
                newDr["ProductId"] = dtOnForm.Rows[0]["ProductID"].ToString().Trim();
                newDr["ProductBarCode"] = dtOnForm.Rows[0]["ProductBarCode"].ToString().Trim();
                newDr["ProductDiscount"] = dtOnForm.Rows[0]["ProductDiscount"].ToString().Trim();
                newDr["Amount"] = Convert.ToDouble(dtOnForm.Rows[0]["Amount"]);
                newDr["Price"] = Convert.ToDouble(dtOnForm.Rows[0]["Price"]);
                DAL.AccessDAL.Default.Customer.DiscountBuy.Rows.Add(newDr);
                DataRow[] findDiscountBuyRow;

                for (int i = 1; i < dtOnForm.Rows.Count; i++)
                {
                    bool notInArray = true;
                    foreach (DataRow dr in DAL.AccessDAL.Default.Customer.DiscountBuy.Rows)
                    {
                        if (dr["productid"].ToString().Trim().CompareTo(dtOnForm.Rows[i]["productid"].ToString().Trim()) == 0)
                        {
                            dr["Amount"] = Convert.ToDouble(dr["Amount"]) +
                                Convert.ToDouble(dtOnForm.Rows[i]["Amount"]);
                            notInArray = false;
                        }
                    }
                    if (notInArray)
                    {
                        newDr = DAL.AccessDAL.Default.Customer.DiscountBuy.NewRow();
                        newDr["ProductId"] = dtOnForm.Rows[i]["ProductID"].ToString().Trim();
                        newDr["ProductBarCode"] = dtOnForm.Rows[i]["ProductBarCode"].ToString().Trim();
                        newDr["ProductDiscount"] = dtOnForm.Rows[i]["ProductDiscount"].ToString().Trim();
                        newDr["Amount"] = Convert.ToDouble(dtOnForm.Rows[i]["Amount"]);
                        newDr["Price"] = Convert.ToDouble(dtOnForm.Rows[i]["Price"]);
                        DAL.AccessDAL.Default.Customer.DiscountBuy.Rows.Add(newDr);
                    }
                    DAL.AccessDAL.Default.Customer.DiscountBuy.AcceptChanges();
                }

                // For each merged product two lookups run: rules whose parit is the product and
                // whose bonus item is a different product, then rules whose parit is the product's
                // discount group. Each hit calls AddDiscountRow in end-of-sale mode with the
                // merged table and the row index, then redraws the grid from the form's table.
                for (int i = 0; i < DAL.AccessDAL.Default.Customer.DiscountBuy.Rows.Count; i++)
                {
                    string stOpration = "parit = '" + DAL.AccessDAL.Default.Customer.DiscountBuy.Rows[i]["productid"].ToString().Trim() + "' AND parit_bonus <> '" + DAL.AccessDAL.Default.Customer.DiscountBuy.Rows[i]["productid"].ToString().Trim() + "'";

                    findDiscountBuyRow = DAL.AccessDAL.Default.Customer.CustomerDiscount.Select(stOpration);
                    if (findDiscountBuyRow.Length > 0)
                    {
                        AddDiscountRow(findDiscountBuyRow, DAL.AccessDAL.Default.Customer.DiscountBuy, i, true, dWithoutVat,
                            (DataTable)xForm.dGVRows.DataSource);
                        ShowGrid((DataTable)xForm.dGVRows.DataSource, xForm);
                    }
                    stOpration = "parit = '" + DAL.AccessDAL.Default.Customer.DiscountBuy.Rows[i]["productdiscount"].ToString().Trim() + "'";
                    findDiscountBuyRow = DAL.AccessDAL.Default.Customer.CustomerDiscount.Select(stOpration);
                    if (findDiscountBuyRow.Length > 0)
                    {
                        AddDiscountRow(findDiscountBuyRow, DAL.AccessDAL.Default.Customer.DiscountBuy, i, true, dWithoutVat,
                            (DataTable)xForm.dGVRows.DataSource);
                        ShowGrid((DataTable)xForm.dGVRows.DataSource, xForm);
                    }
                }
                #endregion merge
            }
            #endregion check if there is a discount

            // External customers pay through the Payment dialog; any other customer is charged to
            // account, the sum is passed to ReportZ.UpdateHakafaTransaction and printing is
            // allowed.
            if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)// if the client can buy money
            {
                using (Payment frmPayment = new Payment())
                {
                    try
                    {
                        frmPayment.txtAccountancy.Text = xForm.txtSum.Text;
                        DialogResult res = DialogResult.None;
                    
                        res = frmPayment.ShowDialog();
                        frmPayment.Dispose();
                        if (res == DialogResult.OK)
                        {
                            // When there is odef, either the Odef dialog shows it or, with
                            // cbPrintOdefVoucher checked, a voucher for it is printed after the
                            // sale is stored.
                            if (DAL.PaymentDAL.Odef != 0.00)
                            {
                                if (!frmPayment.cbPrintOdefVoucher.Checked)
                                {
                                    using (Odef frmOdef = new Odef())
                                    {
                                        frmOdef.txtOdef.Text = DAL.PaymentDAL.Odef.ToString("0.00"); ;
                                        frmOdef.ShowDialog();
                                        frmOdef.Dispose();
                                    }
                                }
                                else
                                    bIsIskatOdefVoucher = true;
                            }
                            OkToprint = true;
                        }
                        else if (res == DialogResult.Abort)
                        {
                            // Abort keeps the sale open and removes promotion and quantity
                            // discount lines so the next EndOfSale rebuilds them; Cancel marks the
                            // sale to be offered for cancelling below; any other result leaves
                            // everything as it is.
                            OkToprint = false;
                            leaved = false;
                            if (AccessBLL.Default.DiscountEnable)
                                DeleteMivtzaRows(xForm);
                        }
                        else if (res == DialogResult.Cancel)
                        {
                            OkToprint = false;
                            leaved = true;
                        }
                        else
                        {
                            leaved = false;
                            OkToprint = false;
                        }
                    }
                    finally
                    {
                        if (frmPayment != null)
                            frmPayment.Dispose();
                    }
                }
            }
            else
            {
                DAL.AccessDAL.Default.ReportZ.UpdateHakafaTransaction(double.Parse(xForm.txtSum.Text));
                OkToprint = true;
            }
            if (OkToprint)
            {
                // Split purchase goes through the PitzulKnia dialog and
                // UpdateTableWithActiveSaleWithPitzul with empty source moked and document; its
                // invoice prints as a split, without the customer to charge or a monthly total.
                if (xForm.chkBoxPitzulKnia.Checked)
                {
                    using (PitzulKnia pitzulKniahScreen = new PitzulKnia())
                    {
                        try
                        {
                            pitzulKniahScreen.txtSaveSum.Text = xForm.txtSum.Text;
                            pitzulKniahScreen.txtAccountancy.Text = xForm.txtSum.Text;
                            DialogResult res = DialogResult.None;
                            res = pitzulKniahScreen.ShowDialog();
                            pitzulKniahScreen.Dispose();
                            if (res == DialogResult.OK)
                            {
                                if (AccessBLL.Default.Sales.UpdateTableWithActiveSaleWithPitzul(
                                    GetCustomerControl(xForm).Text.ToString(),
                                    xForm.txtCustomerToCharge.Text, xForm.txtComment.Text.Trim(), false, double.Parse(xForm.txtSum.Text.Trim()), "", ""))
                                {
                                    if (bToPrint)
                                        AccessBLL.Default.Screen.PrintInVoice(xForm, true);
                                    AccessBLL.Default.Screen.StartNewCustomer(xForm);
                                }
                                else
                                {
                                    // A failed store shows InsertFaild and restarts the payment,
                                    // leaving the sale on screen.
                                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.InsertFaild);
                                    DAL.AccessDAL.Default.Payment.StartNewPayment();
                                }

                            }
                        }
                        finally
                        {
                            if (pitzulKniahScreen != null)
                                pitzulKniahScreen.Dispose();
                        }
                    }
                }
                else if (AccessBLL.Default.Sales.UpdateTableWithActiveSale(
                        GetCustomerControl(xForm).Text.ToString(),
                        xForm.txtCustomerToCharge.Text, xForm.txtComment.Text.Trim(), false, double.Parse(xForm.txtSum.Text.Trim()),
                        xForm.txtMokedMakor.Text.Trim(), xForm.txtTeudaMakor.Text.Trim()))
                {
                    // After storing, at most one thing prints: the odef voucher, a voucher for the
                    // whole payment when the first payment way equals the voucher name in the
                    // literal, or otherwise the invoice when bToPrint is set.
                    if (bIsIskatOdefVoucher)
                        PrintVoucher(DateTime.Today.ToString("dd/MM/yyyy"), DAL.PaymentDAL.Odef.ToString("0.00"), DAL.SalesDAL.HeshbonitKabala.ToString());
                    else if (DAL.PaymentDAL.PaymentWay[0].stPaymentWay.CompareTo("שובר-זיכוי") == 0)
                        PrintVoucher(DateTime.Today.ToString("dd/MM/yyyy"), DAL.PaymentDAL.SachPayment.ToString("0.00"), DAL.SalesDAL.HeshbonitKabala.ToString());
                    else if (bToPrint)
                    {
                        AccessBLL.Default.Screen.PrintInVoice(xForm);
                    }
                    AccessBLL.Default.Screen.StartNewCustomer(xForm);
                }
                else
                {
                    // A failed store shows InsertFaild and restarts the payment, leaving the sale
                    // on screen for another try.
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.InsertFaild);
                    DAL.AccessDAL.Default.Payment.StartNewPayment();
                }
            }
            else
            {
                // leaved is set only by Cancel in the Payment dialog, and CancelSale then asks
                // before cancelling.
                if (leaved)
                {// and the sale is cancelled
                    CancelSale(xForm);
                }
            }
            CheckIfGoodConnection(xForm);
        }
        /// <summary>
        /// Removes every line whose ProductID is the promotion item or the quantity discount item,
        /// read from the parameters at call time; special-discount lines stay. A copy is iterated
        /// because each delete returns a new active-sale table, which becomes what ShowGrid shows;
        /// with no match the grid's own table is redrawn.
        /// </summary>
        public void DeleteMivtzaRows(CashRegister xForm)
        {
            string stCodeParitMivtzaIskatOdef = DAL.AccessDAL.GetParameter("פריט-עבור-קידום-מכיר");
            string stCodeParitMivtzaIskatExtra = DAL.AccessDAL.GetParameter("פריט-עבור-מבצע-כמות");
            DataTable dt = (DataTable)xForm.dGVRows.DataSource;
            DataTable dtForIteration = dt.Copy();
            for (int i = 0; i < dtForIteration.Rows.Count; i++)
            {
                if (dtForIteration.Rows[i]["ProductID"].ToString().Trim().CompareTo(stCodeParitMivtzaIskatOdef.Trim()) == 0 ||
                    dtForIteration.Rows[i]["ProductID"].ToString().Trim().CompareTo(stCodeParitMivtzaIskatExtra.Trim()) == 0)
                    dt = DAL.AccessDAL.Default.Sales.DeleteRowFromActiveSale(dtForIteration.Rows[i]["MyAddress"].ToString());
            }
            ShowGrid(dt, xForm);
        }
        #endregion Utieties


        #region available Iturit
        public void IturitOnParit(CashRegister xForm)
        {
            // Opens the product search; the chosen code goes into txtProduct.
            DisplayIturit(AccessBLL.Default.Products.GetProductsActiveDataSet(), "shem_katzar", "teur_parit_win",
                "פריט:", xForm.txtProduct, IturitBLL.SugIturit.Parit);
        }
        public void IturitOnCustomerToCharge(CashRegister xForm)
        {
            // Searching for a customer to charge resets the screen first, so a sale in progress is
            // dropped.
            StartNewCustomer(xForm);
            DisplayIturit(AccessBLL.Default.Customer.GetCustomerActiveDataSet(), "kod_taktziv", "teur_win",
                "לקוח:", xForm.txtCustomerToCharge, IturitBLL.SugIturit.Customer);
        }

        public void IturitOnCustomer(CashRegister xForm)
        {
            // Opens the customer search; the chosen code goes into whichever buyer control is in
            // use.
            Control cmb = GetCustomerControl(xForm);
            DisplayIturit(AccessBLL.Default.Customer.GetCustomerActiveDataSet(), "kod_taktziv", "teur_win",
                "לקוח:", cmb, IturitBLL.SugIturit.Customer);

        }
        /// <summary>
        /// Returns the buyer control in use. Each call also sets that control's Enabled to
        /// BuyerFiledEnable, so disabling it through one call lasts only until the next call.
        /// </summary>
        public Control GetCustomerControl(CashRegister xForm)
        {
            if (AccessBLL.Default.UseComboBox)
            {
                xForm.cmbBuyer.Enabled = AccessBLL.Default.BuyerFiledEnable;
                return xForm.cmbBuyer;
            }
            else
            {
                xForm.txtCustomer.Enabled = AccessBLL.Default.BuyerFiledEnable;
                return xForm.txtCustomer;
            }
        }
        public void DisplayIturit(DataSet ds, string stCodeField, string stDescField, string stLabelDesc, Control txtBack, IturitBLL.SugIturit sugIturit)
        {
            // Loads the data set and its code and description field names into the shared Iturit
            // object, which the search forms read.
            AccessBLL.Default.Iturit.CodeField = stCodeField;
            AccessBLL.Default.Iturit.DescField = stDescField;
            AccessBLL.Default.Iturit.LoadDataSet(ds);
            // The input language is switched to Hebrew for the dialog and restored after it
            // closes.
            LanguageSelector.Hebrew();
            // Customer searches use the Iturit form, all others IturitItem; on OK with rows,
            // column 1 of the current row goes into txtBack.
            if (sugIturit.CompareTo(IturitBLL.SugIturit.Customer) == 0)
            {
                using (Iturit frmIturit = new Iturit())
                {
                    frmIturit.lblIturit.Text = stLabelDesc;

                    if (frmIturit.ShowDialog() == DialogResult.OK)
                    {
                        if (frmIturit.DgvIturit.RowCount > 0)
                            txtBack.Text = frmIturit.DgvIturit.CurrentRow.Cells[1].Value.ToString();
                    }
                    frmIturit.Dispose();
                }
            }
            else
            {
                using (IturitItem frmIturit = new IturitItem())
                {
                    frmIturit.lblIturit.Text = stLabelDesc;

                    if (frmIturit.ShowDialog() == DialogResult.OK)
                    {
                        if (frmIturit.DgvIturit.RowCount > 0)
                            txtBack.Text = frmIturit.DgvIturit.CurrentRow.Cells[1].Value.ToString();
                    }
                    frmIturit.Dispose();
                }
            }
            LanguageSelector.RestoreDefault();
        }
        #endregion available Iturit

        #region set TextBox Fields
        private bool CheckIfValidAmount(string stAmount)
        {
            // Compares the absolute amount with the store room limit, so returns count too: with a
            // limit of 50, both 60 and -60 fail and 50 passes. LeavedAmountField calls this only
            // after ValidateNumeric has accepted the text.
            double dAmount = double.Parse(stAmount);
            if (Math.Abs(dAmount) > DAL.AccessDAL.Default.StoreRoom.MaxAmountToSale)
                return false;
            return true;
        }

        /// <summary>
        /// get weight from digital SCALE and set it in the Text feild of txtAmount
        /// </summary>
        /// <param name="xForm"></param>
        public void gettingMishkal(CashRegister xForm)
        {
            // The scale is read only for products whose amount code is the kg or gram code; any
            // other product returns at once.
            string stKodKamut = AccessBLL.Default.Products.GetProductKodKamut(xForm.txtProduct.Text);
            if (DAL.AccessDAL.Default.Screen.AmountCodeForKg.CompareTo(stKodKamut.Trim()) != 0 &&
                DAL.AccessDAL.Default.Screen.AmountCodeForGram.CompareTo(stKodKamut.Trim()) != 0)
                return;
            double dMishkal = 0;
            try
            {
                dMishkal = Weight.Weight.Default.getMishkal();
            }
            catch (System.Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                dMishkal = Weight.Weight.RETURN_ERROR;
            }
            // RETURN_ERROR, including a thrown exception, returns quietly; NO_COMMUNICATION shows
            // a message, puts 1 in the amount and leaves focus there for typing.
            if (dMishkal == Weight.Weight.RETURN_ERROR)
                return;
            if (dMishkal == Weight.Weight.NO_COMMUNICATION)//there was something wrong, but here it's no importent
            {
                xForm.lblMishkalErrors.Text = ApplicationMessages.ApplicationMessages.Default.Weight.NoCommunicationToWeight;
                xForm.txtKamut.Text = "1";
                xForm.txtKamut.Select();
                xForm.txtKamut.SelectAll();
                return;

            }
            else if (DAL.AccessDAL.Default.Screen.AmountCodeForKg.CompareTo(stKodKamut.Trim()) == 0)
                dMishkal = dMishkal / 1000;
            // A zero reading changes nothing and leaves timerWeight as it was.
            if (dMishkal == 0)
                return;
            // A non-zero reading is shown with two or three decimals and stops the weight timer;
            // with AutoEnterAfterReadingWeight the line is added at once, without the add-time
            // discount lookup.
            xForm.txtKamut.Text = dMishkal.ToString("0.00#");
            xForm.timerWeight.Enabled = false;
            if (!AccessBLL.Default.AutoEnterAfterReadingWeight)
                return;
            LeavedAmountField(xForm,false, false);
        }
        /// <summary>
        /// When get focus , try to get amount from the digital scale
        /// </summary>
        /// <param name="xForm"></param>
        public void AmountGotFocus(CashRegister xForm)
        {
            // Products that are not weighed, with AmountIsByDefaultOne set and StopAtFieldAmount
            // off, get amount 1 and are added immediately, without the add-time discount lookup.
            string stKodKamut = AccessBLL.Default.Products.GetProductKodKamut(xForm.txtProduct.Text);
            if (DAL.AccessDAL.Default.Screen.AmountCodeForKg.CompareTo(stKodKamut.Trim()) != 0 &&
                 DAL.AccessDAL.Default.Screen.AmountCodeForGram.CompareTo(stKodKamut.Trim()) != 0)
            {
                if (AccessBLL.Default.AmountIsByDefaultOne && !StopAtFieldAmount)
                {
                    xForm.txtKamut.Text = "1";
                    LeavedAmountField(xForm,false, false);
                }
                return;
            }
                

            // Weighed products get an empty amount; with automatic reading the weight timer starts
            // with WeightTimerInterVal. Without a connected scale nothing more happens and the
            // user types the weight.
            if (AccessBLL.Default.IsWeightConnected)
            {
                xForm.txtKamut.Text = "";
                if (AccessBLL.Default.ReadingTheWeightAutomatically)
                {
                    xForm.timerWeight.Interval = WeightTimerInterVal;
                    xForm.timerWeight.Enabled = true;
                }
            }
        }
        public void LeavedcmbShortcutsSet(CashRegister xForm)
        {
            // DEFAULT_KOD_SET shows its own text; any other set gets the
            // STR_TO_ADD_BEFORE_TEUR_KOD_SET prefix.
            if (xForm.cmbShortcutsSet.SelectedValue.ToString().CompareTo(DEFAULT_KOD_SET) == 0)//default
                xForm.lblShortcutSetDesc.Text = xForm.cmbShortcutsSet.Text;
            else
                xForm.lblShortcutSetDesc.Text =STR_TO_ADD_BEFORE_TEUR_KOD_SET + xForm.cmbShortcutsSet.Text;
           
            ShortcutCurrentSet = xForm.cmbShortcutsSet.SelectedValue.ToString();
            // The set code and description go to config keys LastShortcutSet and LastShortcutDesc,
            // which SetStoreRoomDetails reads back on the next start.
            DAL.AccessDAL.Default.Screen.UpdateConfigFile("LastShortcutSet", ShortcutCurrentSet.Trim());
            DAL.AccessDAL.Default.Screen.UpdateConfigFile("LastShortcutDesc", xForm.cmbShortcutsSet.Text.Trim());
            AccessBLL.Default.Products.SetProductShortcutDataSet(AccessBLL.Default.StoreRoom, ShortcutCurrentSet);
            xForm.lblShortcutSetDesc.Visible = true;
            xForm.cmbShortcutsSet.Visible = false;

            xForm.txtCustomerToCharge.Select();
        }
        /// <summary>
        /// the function is to check if the prodcut exists and has a price
        /// </summary>
        /// <param name="xForm">the all screen</param>
        /// <returns></returns>
        public bool ValidateProduct(CashRegister xForm)
        {
            // Sets PriceForCurrentProduct and returns true only when the product exists, the
            // customer has a price list and the list gives a price; each failure shows its own
            // message and reselects the product text.
            Button btnFoucs = new Button();
            if (!AccessBLL.Default.Products.IsProductExists(xForm.txtProduct.Text))
            {
                btnFoucs.Focus();
                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Product.ProductNotExists);
                xForm.txtProduct.Select();
                xForm.txtProduct.SelectAll();
                return false;
            }
            else if (AccessBLL.Default.Customer.GetCustomerPriceList().Trim().CompareTo("") == 0)
            {
                btnFoucs.Focus();
                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHasNotGotPriceList);
                xForm.txtProduct.Select();
                xForm.txtProduct.SelectAll();
                return false;
            }
            else
            {
                double dPrice = AccessBLL.Default.PriceList.GetPriceToProduct(xForm.txtProduct.Text);
                // Double.NaN.CompareTo returns 0 for a NaN price, which an == test would not,
                // since NaN never equals itself.
                if (Double.NaN.CompareTo(dPrice) == 0)
                {
                    btnFoucs.Focus();
                    ShowMsg(ApplicationMessages.ApplicationMessages.Default.Product.NoPriceToProduct);
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                    return false;
                }
                else
                {
                    PriceForCurrentProduct = dPrice;
                    return true;
                }
            }

        }

        /// <summary>
        /// Adds the product and amount in the fields as a sale line and returns true, or returns
        /// false leaving focus where the user must correct. bDoDiscount runs the add-time discount
        /// lookup, and bIsCopyTeuda marks rows coming from ShowCopyTeudaForm.
        /// </summary>
        public bool LeavedAmountField(CashRegister xForm, bool bDoDiscount, bool bIsCopyTeuda)
        {
            Button btnFoucs = new Button();
            xForm.lblMishkalErrors.Text = "";
            xForm.timerWeight.Enabled = false;
            //from textbox of the amount
            string stProductAmount = xForm.txtKamut.Text;
            string stProductID = AccessBLL.Default.Products.GetProductId(xForm.txtProduct.Text);

            // Falls back to the emt01 lookup when the loaded products give no id for the code.
            if (stProductID.Trim().CompareTo("") == 0)
                stProductID = DAL.AccessDAL.Default.Products.GetPruductIDFromEmt01(AccessBLL.Default.Login.Conc,
                    AccessBLL.Default.Login.Hevra, xForm.txtProduct.Text);

            // An empty product with amount 1 is the finish gesture: without AmountIsByDefaultOne
            // it ends the sale with printing; with it, focus just returns to the product field.
            if (xForm.txtProduct.Text.CompareTo("") == 0 && stProductAmount.CompareTo("1") == 0)
            {
                if (!AccessBLL.Default.AmountIsByDefaultOne)
                {
                    EndOfSale(xForm, true);
                    return true;
                }
                else
                {
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                    return false;
                }
            }
            else if (stProductAmount.CompareTo("") == 0)
            {
                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.MustEnterAmount);
                xForm.txtKamut.Select();
                xForm.txtKamut.SelectAll();
                return false;
            }
            else if (!ValidateNumeric(xForm.txtProduct.Text, stProductAmount))
            {
                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.AmountNotValid);
                xForm.txtKamut.Select();
                xForm.txtKamut.SelectAll();
                return false;
            }
            else
            {
                double dProductAmount = double.Parse(stProductAmount);
                // A negative amount typed by hand only triggers a reminder to check discount
                // lines; it is still added.
                if (dProductAmount < 0 &&  !bIsCopyTeuda)
                {
                    //   if we cancel a row, when there would have been a discount 
                    //   after the end of the sale there might be a discount,
                    if (AccessBLL.Default.DiscountEnable)
                        MessageBox.Show(
                            string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CheckDiscountRows, "בדיקת שורות הנחה"),
                            AccessBLL.Default.ApplicationDescription,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                }
                // Above the store room limit the user may still confirm with Yes; No returns to
                // the amount field.
                if (IsMaxAmountToSale)
                {
                    if (!CheckIfValidAmount(stProductAmount.Trim()))
                    {
                        DialogResult res = MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Sales.AmountTooBig,
                            AccessBLL.Default.ApplicationDescription,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
                        if (res == DialogResult.No)
                        {
                            xForm.txtKamut.Select();
                            xForm.txtKamut.SelectAll();
                            return false;
                        }
                    }
                }

                // With no valid price yet (see ProductGotFocus) the user is sent back to the
                // product field without a message.
                if (double.NaN.CompareTo(PriceForCurrentProduct) == 0)
                {
                    xForm.txtProduct.Select();
                    xForm.txtProduct.SelectAll();
                    return false;
                }

                //check if customer can that
                if (AccessBLL.Default.CanSplitPurchase)
                {
                    if (xForm.chkBoxPitzulKnia.Checked && DAL.AccessDAL.Default.Customer.IsExternalCustomer)// check if the customer can get credit ,
                    {// if not , can't split the purchase
                        xForm.chkBoxPitzulKnia.Checked = false;
                    }
                    // After the first line the split choice is frozen for the rest of the sale;
                    // StartNewCustomer enables it again.
                    xForm.chkBoxPitzulKnia.Enabled = false;
                }
                // not in split purchase
                if (!xForm.chkBoxPitzulKnia.Checked)
                {
                    // Credit is checked with this line's price and amount. On failure, focus goes
                    // to the product field when the amount is defaulted to 1 and not stopped at,
                    // otherwise back to the amount.
                    if (!AccessBLL.Default.Customer.CheckIfCustomerCanBuy(PriceForCurrentProduct, dProductAmount))
                    {
                        xForm.txtKamut.Select();
                        xForm.txtKamut.SelectAll();
                        if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)
                            ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.MaxSumToCustomerMizdamen);
                        else
                        {
                            if (ToShowYitratTaktziv)
                                ShowMsg(string.Format(ApplicationMessages.ApplicationMessages.Default.Customer.CanNotBuy, AccessBLL.Default.Customer.GetCustomerAccountancy().ToString("0.00")));
                            else
                                ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.CustomerHariga);
                        }
                        if (AccessBLL.Default.AmountIsByDefaultOne && !StopAtFieldAmount)
                        {
                            xForm.txtProduct.Select();
                            xForm.txtProduct.SelectAll();
                        }
                        else
                        {
                            xForm.txtKamut.Select();
                            xForm.txtKamut.SelectAll();
                        }
                        return false;
                    }
                }
                CheckIfGoodConnection(xForm);
                // Customer fields are locked once a line is added; StartNewCustomer unlocks them.
                GetCustomerControl(xForm).Enabled = false;
                xForm.txtCustomerToCharge.Enabled = false;
                xForm.picCustomer.Enabled = false;
                xForm.picCustomerToCharge.Enabled = false;

                DataTable dt = null;

                // With discounts on, lines of the three discount items carry TeurPritMivtza; every
                // other line gets an empty text.
                if (AccessBLL.Default.DiscountEnable)
                {
                    stProductID = stProductID.Trim();
                    if (stProductID.CompareTo(AccessBLL.Default.ItemSpecialDiscount) == 0 ||
                         stProductID.CompareTo(AccessBLL.Default.ItemOperationQuantity) == 0 ||
                         stProductID.CompareTo(AccessBLL.Default.PromotionItem) == 0)
                    {
                        if (bIsCopyTeuda)
                        {
                            return true;
                        }
                        dt = AccessBLL.Default.Sales.AddProductToSale(xForm.txtProduct.Text,
                            dProductAmount, PriceForCurrentProduct, TeurPritMivtza, false);
                    }
                    else
                        dt = AccessBLL.Default.Sales.AddProductToSale(xForm.txtProduct.Text,
                            dProductAmount, PriceForCurrentProduct, "", false);
                }
                else
                    dt = AccessBLL.Default.Sales.AddProductToSale(xForm.txtProduct.Text,
                       dProductAmount, PriceForCurrentProduct, "", false);
                // Add-time lookup: rules whose parit is this product, else rules for its discount
                // group. CheckAtTheEnd is false here, so only special-discount rules add a line
                // now; promotion and quantity rules wait for EndOfSale.
                if (AccessBLL.Default.DiscountEnable && bDoDiscount)
                {
                    DataRow[] findDriscountRow = DAL.AccessDAL.Default.Customer.CustomerDiscount.Select("parit = '" + stProductID + "'");
                    if (findDriscountRow.Length > 0)
                        AddDiscountRow(findDriscountRow, dt, 0, false, 0, (DataTable)xForm.dGVRows.DataSource);
                    else//curent product is part of diffren group
                    {
                        string stProdDiscount = DAL.AccessDAL.Default.Products.GetProductDiscount(stProductID);
                        if (stProdDiscount.Trim().CompareTo("") != 0)
                        {
                            findDriscountRow = DAL.AccessDAL.Default.Customer.CustomerDiscount.Select("parit = '" + stProdDiscount + "'");
                            if (findDriscountRow.Length > 0)
                                AddDiscountRow(findDriscountRow, dt, 0, false, 0, (DataTable)xForm.dGVRows.DataSource);
                        }
                    }
                }
                // The grid is redrawn and the stop-at-amount state reset only for an accepted
                // line.
                ShowGrid(dt, xForm);
                UpdateStopAtAmountControls(xForm, false);

                xForm.txtProduct.Text = "";
                xForm.txtProduct.Select();
                return true;
            }

        }
        /// <summary>Add mivtza row in the mainTable
        /// <param name="drDiscount">the discount row</param>
        ///  <param name="dt">main table</param>
        ///   <param name="iShura">if need the number of the current row</param>
        /// </summary>
        private void AddDiscountRow(DataRow[] drDiscount, DataTable dt, int iShura, bool CheckAtTheEnd, double dsumAll,
            DataTable dtMyShops)
        {
            // Adds discount lines for the rules in drDiscount, whose first row decides the kind:
            // sug_mivtza 1 maps to the special discount item, 2 to the quantity item, 3 to the
            // promotion item. The item's shem katzar from emt01 becomes the added line's product.
            // Every added line has a negative amount, so it lowers the sale by amount × price.
            // Lines go through DAL Sales.AddProductToSale; callers redraw the grid afterwards.
            string stProduct = "";
            string stProductForMivtza = "";
            double dPrice = 0;
            switch (drDiscount[0]["sug_mivtza"].ToString().Trim())
            {
                case "1":
                    stProduct = AccessBLL.Default.ItemSpecialDiscount;
                    break;
                case "2":
                    stProduct = AccessBLL.Default.ItemOperationQuantity;
                    break;
                case "3":
                    stProduct = AccessBLL.Default.PromotionItem;
                    break;
            }

            stProductForMivtza = DAL.AccessDAL.Default.Products.GetShemKatzarFromEmt01(AccessBLL.Default.Login.Conc,
                    AccessBLL.Default.Login.Hevra, stProduct);
            double dProductAmount = 0;
            // Promotion rules act only at the end of sale, once the sale total dsumAll reaches
            // schum_lezikuy (0 if unreadable), and only when no promotion line exists yet.
            if (stProduct.CompareTo(AccessBLL.Default.PromotionItem) == 0)// check if there is prom
            {
                if (CheckAtTheEnd)
                {
                    try
                    {
                        double dSumMustToBuy;
                        try
                        {
                            dSumMustToBuy = Convert.ToDouble(drDiscount[0]["schum_lezikuy"]);
                        }
                        catch (Exception)
                        {
                            dSumMustToBuy = 0;
                        }
                        if (dSumMustToBuy <= dsumAll)
                        {
                            // check if it exist
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows[i]["ProductID"].ToString().Trim().CompareTo(AccessBLL.Default.PromotionItem) == 0)
                                    return;
                            }
                            // For the first sale row whose ProductID matches any rule's parit, one
                            // line is added from the first rule's values, tried in order:
                            // achuz_hanacha_glob (price × percent/100), mchir_kavua and m_kvua
                            // (price minus that value), achuz_hanachToParit. The amount is the
                            // matching rule's kamut: price 20 at 10% with kamut 2 adds amount -2
                            // at 2, taking 4 off.
                            for (int i = 0; i < drDiscount.Length; i++)
                            {
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    if (dt.Rows[j]["ProductID"].ToString().Trim().CompareTo(drDiscount[i]["parit"].ToString().Trim()) == 0)
                                    {
                                        if (drDiscount[0]["achuz_hanacha_glob"].ToString().Trim().CompareTo("") != 0)
                                        {
                                            double dAmountChuz = Convert.ToDouble(drDiscount[0]["achuz_hanacha_glob"]);
                                            dPrice = Convert.ToDouble(dt.Rows[j]["Price"]) * (dAmountChuz / 100);
                                            dProductAmount = Convert.ToDouble(drDiscount[i]["kamut"]);
                                             dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                                                 drDiscount[0]["achuz_hanacha_glob"] + "% הנחה"
                                                , stProduct, stProductForMivtza,
                                                 AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                 dProductAmount * (-1), dPrice,
                                                 AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                 drDiscount[0]["parit"].ToString().Trim());
                                            return;
                                        }
                                        else if (drDiscount[0]["mchir_kavua"].ToString().Trim().CompareTo("") != 0)
                                        {
                                            dPrice = Convert.ToDouble(dt.Rows[j]["Price"]) - Convert.ToDouble(drDiscount[0]["mchir_kavua"].ToString());
                                            dProductAmount = Convert.ToDouble(drDiscount[i]["kamut"]);
                                             dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                                                "מחיר קבוע של " + drDiscount[0]["mchir_kavua"].ToString().Trim() + " שקלים "
                                                 , stProduct, stProductForMivtza,
                                                AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                 dProductAmount * (-1), dPrice,
                                                 AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                 drDiscount[0]["parit"].ToString().Trim());
                                            return;
                                        }
                                        else if (drDiscount[0]["m_kvua"].ToString().Trim().CompareTo("") != 0)
                                        {
                                            dPrice = Convert.ToDouble(dt.Rows[j]["Price"]) - Convert.ToDouble(drDiscount[0]["m_kvua"].ToString());
                                            dProductAmount = Convert.ToDouble(drDiscount[i]["kamut"]);
                                            dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                                                 "מחיר קבוע של " + drDiscount[0]["m_kvua"].ToString().Trim() + " שקלים "
                                                 , stProduct, stProductForMivtza,
                                                AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                 dProductAmount * (-1), dPrice,
                                                 AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                 drDiscount[0]["parit"].ToString().Trim());
                                            return;
                                        }
                                        else if (drDiscount[0]["achuz_hanachToParit"].ToString().Trim().CompareTo("") != 0)
                                        {
                                            double dAmountChuz = Convert.ToDouble(drDiscount[0]["achuz_hanachToParit"]);
                                            dPrice = Convert.ToDouble(dt.Rows[j]["Price"]) * (dAmountChuz / 100); ;
                                            dProductAmount = Convert.ToDouble(drDiscount[i]["kamut"]);
                                             dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                                                  drDiscount[0]["achuz_hanachToParit"] + "% הנחה"
                                                 , stProduct, stProductForMivtza,
                                                AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                 dProductAmount * (-1), dPrice,
                                                 AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                 drDiscount[0]["parit"].ToString().Trim());
                                             return;
                                        }


                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            else//Product NOT null PROM
            {
                dProductAmount = 0;
                // Special-discount rules act only at add time, using PriceForCurrentProduct and
                // the amount of the table's last row. Fields are tried in the order
                // achuz_hanacha_glob, mchir_kavua, achuz_hanachToParit, m_kvua; price 12 with
                // mchir_kavua 9 and amount 2 adds amount -2 at 3, taking 6 off.
                if (stProduct.CompareTo(AccessBLL.Default.ItemSpecialDiscount) == 0 && !CheckAtTheEnd)
                {
                    if (drDiscount[0]["achuz_hanacha_glob"].ToString().Trim().CompareTo("") != 0)
                    {
                        double dAmountChuz = Convert.ToDouble(drDiscount[0]["achuz_hanacha_glob"]);
                        dPrice = PriceForCurrentProduct * (dAmountChuz / 100);
                        dProductAmount = Convert.ToDouble(dt.Rows[dt.Rows.Count -1]["Amount"]);
                         dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                             drDiscount[0]["achuz_hanacha_glob"] +"% הנחה"
                            , stProduct, stProductForMivtza,
                            AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                             dProductAmount * (-1), dPrice,
                             AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                             drDiscount[0]["parit"].ToString().Trim());
                        return;
                    }
                    else if (drDiscount[0]["mchir_kavua"].ToString().Trim().CompareTo("") != 0)
                    {
                        dPrice = PriceForCurrentProduct - Convert.ToDouble(drDiscount[0]["mchir_kavua"].ToString());
                        dProductAmount = Convert.ToDouble(dt.Rows[dt.Rows.Count - 1]["Amount"]);
                         dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                            "מחיר קבוע של " + drDiscount[0]["mchir_kavua"].ToString().Trim()  +" שקלים "
                            , stProduct, stProductForMivtza,
                            AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                             dProductAmount * (-1), dPrice,
                             AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                             drDiscount[0]["parit"].ToString().Trim());
                        return;
                    }
                    else if (drDiscount[0]["achuz_hanachToParit"].ToString().Trim().CompareTo("") != 0)
                    {
                        double dAmountChuz = Convert.ToDouble(drDiscount[0]["achuz_hanachToParit"]);
                        dPrice = PriceForCurrentProduct * (dAmountChuz / 100);
                        dProductAmount = Convert.ToDouble(dt.Rows[dt.Rows.Count - 1]["Amount"]);
                        dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                             drDiscount[0]["achuz_hanachToParit"] + "% הנחה"
                            , stProduct, stProductForMivtza,
                           AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                            dProductAmount * (-1), dPrice,
                            AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                            drDiscount[0]["parit"].ToString().Trim());
                        return;
                    }
                    else if (drDiscount[0]["m_kvua"].ToString().Trim().CompareTo("") != 0)
                    {
                        dPrice = PriceForCurrentProduct - Convert.ToDouble(drDiscount[0]["m_kvua"].ToString());
                        dProductAmount = Convert.ToDouble(dt.Rows[dt.Rows.Count - 1]["Amount"]);
                         dt = DAL.AccessDAL.Default.Sales.AddProductToSale(
                           "מחיר קבוע של " + Math.Round(Convert.ToDouble(drDiscount[0]["m_kvua"].ToString().Trim()), 0) + " שקלים "
                            , stProduct, stProductForMivtza,
                            AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                             dProductAmount * (-1), dPrice,
                             AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                             drDiscount[0]["parit"].ToString().Trim());
                        return;
                    }
                }

                dProductAmount = 0;
                double dOptionKamut = Convert.ToDouble(drDiscount[0]["kamut"]);
                // Taken together, the two alternatives hold whenever Parit_Bonus is not blank; the
                // bonus logic inside then runs only for quantity rules in end-of-sale mode.
                if (drDiscount[0]["Parit_Bonus"].ToString().Trim().CompareTo("") != 0 &&
                 drDiscount[0]["Parit_Bonus"].ToString().Trim().CompareTo(drDiscount[0]["parit"].ToString().Trim()) != 0// when its not byMchir
                 ||// or 
                 (drDiscount[0]["Parit_Bonus"].ToString().Trim().CompareTo("") != 0 &&//  already it's by bmchir but not so evident
                 drDiscount[0]["Parit_Bonus"].ToString().Trim().CompareTo(drDiscount[0]["parit"].ToString().Trim()) == 0))
                {
                    if (CheckAtTheEnd && stProduct == AccessBLL.Default.ItemOperationQuantity)
                    {
                        #region mine but ok
                        dOptionKamut = Convert.ToDouble(drDiscount[0]["kamut"]);
                        double dSumAmountBonus = 0;
                        double dMainAmountBonus = 0;
                        // dSumAmountBonus adds the amounts of rows that are the rule's parit or
                        // belong to it as their discount group.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (
                                dt.Rows[i]["productId"].ToString().Trim().CompareTo(drDiscount[0]["Parit"].ToString().Trim()) == 0
                                ||
                                 dt.Rows[i]["productDiscount"].ToString().Trim().CompareTo(drDiscount[0]["Parit"].ToString().Trim()) == 0
                                    )
                            {
                                dSumAmountBonus += Convert.ToDouble(dt.Rows[i]["Amount"]);
                            }
                        }
                        // dontUpdate is true when the row at iShura reached this rule through its
                        // discount group. Then each bonus needs kamut+1 units, otherwise kamut:
                        // with kamut 3 and 7 units, floor(7/4) = 1 and floor(7/3) = 2.
                        bool dontUpdate = false;
                        if (dt.Rows[iShura]["productdiscount"].ToString().Trim().CompareTo(drDiscount[0]["Parit"].ToString().Trim()) == 0)
                            dontUpdate = true;
                        if (dontUpdate)
                            dMainAmountBonus = Math.Floor(dSumAmountBonus / (dOptionKamut + 1));
                        else
                            dMainAmountBonus = Math.Floor(dSumAmountBonus / dOptionKamut);
                        bool isWasInBonus = false;
                        bool updateMainTable = true;
                        if (dMainAmountBonus > 0)
                        {
                            #region change the amount in the Maintable
                            // Group case: kamut units are taken off the group's rows, most
                            // expensive first. With kamut 3 and rows of 2 at price 10 and 5 at
                            // price 8, the first drops to 0 and the second to 4.
                            if ((updateMainTable && dontUpdate))
                            {
                                double dTempCurrentAmount = dOptionKamut;
                                foreach (DataRow dr in dt.Select("productDiscount = '" + drDiscount[0]["Parit"].ToString().Trim() +
                                              "'", " price desc"))
                                {
                                    if (dTempCurrentAmount == 0)
                                    {
                                        break;
                                    }
                                    if (dTempCurrentAmount <= Convert.ToDouble(dr["Amount"]))
                                    {
                                        dr["Amount"] = Convert.ToDouble(dr["Amount"]) - dTempCurrentAmount;
                                        break;
                                    }
                                    else
                                    {
                                        dTempCurrentAmount = dTempCurrentAmount - Convert.ToDouble(dr["Amount"]);
                                        dr["Amount"] = 0.0;
                                    }
                                }
                            }
                            // Direct case: each row of the rule's parit loses kamut × bonuses, so
                            // kamut 3 with 2 bonuses takes 6 off.
                            if (updateMainTable && !dontUpdate)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (dr["productid"].ToString().Trim().CompareTo(drDiscount[0]["Parit"].ToString().Trim()) == 0)
                                        dr["Amount"] = Convert.ToDouble(dr["Amount"]) - (dOptionKamut * dMainAmountBonus);
                                }
                                updateMainTable = false;
                            }
                            #endregion change the amount in the Maintable
                            // The bonus item is looked up first among rows whose discount group is
                            // Parit_Bonus.
                            DataRow[] dRows = dt.Select("productDiscount = '" + drDiscount[0]["Parit_Bonus"].ToString().Trim() + "'");
                            // With exactly one such row, the bonus count is capped at its amount
                            // and priced from the price list by its barcode.
                            if (dRows.Length == 1)//ther's only one bonus product
                            {
                                if (Convert.ToDouble(dRows[0]["Amount"]) < dMainAmountBonus)
                                    dMainAmountBonus = Convert.ToDouble(dRows[0]["Amount"]);
                                dPrice = AccessBLL.Default.PriceList.GetPriceToProduct(dRows[0]["ProductBarCode"].ToString().Trim());
                                DAL.AccessDAL.Default.Sales.AddProductToSale(
                                    "פריט בונוס על כמות של " + Math.Round(Convert.ToDouble(drDiscount[0]["kamut"]), 0)
                                    , stProduct, stProductForMivtza,
                                    AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                    dMainAmountBonus * (-1), dPrice,
                                    AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                    drDiscount[0]["Parit_Bonus"].ToString().Trim());
                            }
                            else if (dRows.Length > 1)
                            {
                                #region select datatable with price low to low
                                // With several rows, they are copied with price-list prices and
                                // sorted cheapest first. If the cheapest holds at least the
                                // remaining count, one line takes it all; otherwise a line takes
                                // its whole amount and the rest moves on. For 3 bonuses over
                                // amounts 2 (cheapest) and 4, lines of -2 and -1 are added.
                                DataTable dtSorted = CreateTableForDiscount();
                                
                                for (int i = 0; i < dRows.Length; i++)
                                {
                                    DataRow drNew = dtSorted.NewRow();
                                    drNew["ProductId"] = dRows[i]["productId"].ToString().Trim();
                                    drNew["ProductPrice"] = AccessBLL.Default.PriceList.GetPriceToProduct(dRows[i]["ProductBarCode"].ToString().Trim());
                                    drNew["ProductAmount"] = Convert.ToDouble(dRows[i]["Amount"]);
                                    dtSorted.Rows.Add(drNew);
                                    dtSorted.AcceptChanges();
                                }
                                DataRow[] dRowsSorted = dtSorted.Select("", "ProductPrice");
                                #endregion select datatable with price low to low
                                isWasInBonus = false;
                                for (int i = 0; i < dRowsSorted.Length; i++)
                                {
                                    if (dMainAmountBonus > 0)
                                    {
                                        if (Convert.ToDouble(dRowsSorted[i]["ProductAmount"]) >= dMainAmountBonus)
                                        {
                                            isWasInBonus = true;
                                            DAL.AccessDAL.Default.Sales.AddProductToSale(
                                            "פריט בונוס על כמות של " + Math.Round(Convert.ToDouble(drDiscount[0]["kamut"]), 0).ToString()
                                                , stProduct, stProductForMivtza,
                                                AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                dMainAmountBonus * (-1), Convert.ToDouble(dRowsSorted[i]["ProductPrice"]),
                                                AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                dRowsSorted[i]["ProductId"].ToString());
                                            foreach (DataRow dr in dt.Rows)
                                            {
                                                if (dr["productid"].ToString().Trim().CompareTo(dRowsSorted[i]["ProductId"].ToString().Trim()) == 0)
                                                    dr["Amount"] = Convert.ToDouble(dr["Amount"]) - 1;
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            if (Convert.ToDouble(dRowsSorted[i]["ProductAmount"]) != 0)
                                            {
                                                isWasInBonus = true;
                                                DAL.AccessDAL.Default.Sales.AddProductToSale(
                                                "פריט בונוס על כמות של " + Math.Round(Convert.ToDouble(drDiscount[0]["kamut"]), 0).ToString()
                                                    , stProduct, stProductForMivtza,
                                                    AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                                    Convert.ToDouble(dRowsSorted[i]["ProductAmount"]) * (-1), Convert.ToDouble(dRowsSorted[i]["ProductPrice"]),
                                                    AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                                    dRowsSorted[i]["ProductId"].ToString());
                                                foreach (DataRow dr in dt.Rows)
                                                {
                                                    if (dr["productid"].ToString().Trim().CompareTo(dRowsSorted[i]["ProductId"].ToString().Trim()) == 0)
                                                        dr["Amount"] = Convert.ToDouble(dr["Amount"]) - 1;
                                                }
                                                dMainAmountBonus = dMainAmountBonus - Convert.ToDouble(dRowsSorted[i]["ProductAmount"]);
                                            }

                                        }

                                    }
                                    else
                                        break;
                                    

                                }
                            }
                            else
                            {
                                // Without a group match, rows whose productId is Parit_Bonus are
                                // used; the bonus count is capped at their total amount and
                                // nothing is added when that total is 0 or less.
                                dRows = dt.Select("productId = '" + drDiscount[0]["Parit_Bonus"].ToString().Trim() + "'");
                                if (dRows.Length > 0)
                                {
                                    #region not in selling, added in copy teuda
                                    double dSumAmount = 0;
                                    for (int i = 0; i < dRows.Length; i++)
                                    {
                                        dSumAmount += Convert.ToDouble(dRows[i]["Amount"]);
                                    }
                                    double dAmoutOfBonus = dSumAmount;
                                    if (dMainAmountBonus > dAmoutOfBonus)
                                        dMainAmountBonus = dAmoutOfBonus;
                                    if (dMainAmountBonus <= 0)
                                        return;

                                    dPrice = AccessBLL.Default.PriceList.GetPriceToProduct(dRows[0]["ProductBarCode"].ToString().Trim());
                                    isWasInBonus = true;
                                     DAL.AccessDAL.Default.Sales.AddProductToSale(
                                        "פריט בונוס על כמות של " + Math.Round(Convert.ToDouble(drDiscount[0]["kamut"]), 0).ToString()
                                        , stProduct, stProductForMivtza,
                                        AccessBLL.Default.Products.GetProductAmountCodeDescription(stProductForMivtza),
                                        dMainAmountBonus * (-1), dPrice,
                                        AccessBLL.Default.Products.GetProductKodKamut(stProductForMivtza), "",
                                        drDiscount[0]["Parit_Bonus"].ToString().Trim());
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        if (dr["productid"].ToString().Trim().CompareTo(drDiscount[0]["Parit_Bonus"].ToString().Trim()) == 0)
                                            dr["Amount"] = Convert.ToDouble(dr["Amount"]) - 1;
                                    }
                                    #endregion not in selling, added in copy teuda
                                }
                                else
                                {
                                    // When the bonus item is not in the sale at all, the amount
                                    // taken off the parit rows in the direct case is added back:
                                    // kamut 3 × 2 bonuses restores 6.
                                    if (!isWasInBonus && !dontUpdate)//copy teuda bonus by operation quan and the product is not in the sale
                                    {
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            if (dr["productid"].ToString().Trim().CompareTo(drDiscount[0]["Parit"].ToString().Trim()) == 0)
                                                dr["Amount"] = Convert.ToDouble(dr["Amount"]) + (dOptionKamut * dMainAmountBonus);
                                        }
                                    }
                                }
                            }
                        }

                        #endregion mine but ok
                    }
                }
            }
        }
        /// <summary>
        /// Scratch table for the cheapest-first bonus split in AddDiscountRow: product id,
        /// price-list price and amount.
        /// </summary>
        DataTable CreateTableForDiscount()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ProductId", typeof(string));
            dt.Columns.Add("ProductPrice", typeof(double));
            dt.Columns.Add("ProductAmount", typeof(double));
            return dt;
        }
        public void DeleteLastRow(CashRegister xForm)
        {
            // Asks, naming the description of the grid's current row; on Yes,
            // Sales.DeleteProductFromSale runs and the grid is redrawn. The product field is
            // cleared whatever the answer.
            DialogResult res = MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Product.DeleteProduct,
               xForm.dGVRows.CurrentRow.Cells[2].Value.ToString()),
               AccessBLL.Default.ApplicationDescription,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
            if (res == DialogResult.Yes)
            {
                DataTable dt = AccessBLL.Default.Sales.DeleteProductFromSale();
                ShowGrid(dt, xForm);

            }

            xForm.txtProduct.Text = "";
            xForm.txtProduct.Select();
        }
        public void DeleteRow(CashRegister xForm, string stMyAddress)
        {
            // Deletes the line with address stMyAddress after confirmation; on No the product
            // field is left as it is.
            DialogResult res = MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Product.DeleteProduct,
                xForm.dGVRows.CurrentRow.Cells[2].Value.ToString()),
                AccessBLL.Default.ApplicationDescription,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
            if (res == DialogResult.Yes)
            {
                DataTable dt = AccessBLL.Default.Sales.DeleteRowFromActiveSale(stMyAddress);
                ShowGrid(dt, xForm);

                xForm.txtProduct.Text = "";
                xForm.txtProduct.Select();
            }
        }
        #endregion set TextBox Fields

        #region grid
        /// <summary>
        /// show the data in  grid
        /// </summary>
        /// <param name="dt"></param>
        public void ShowGrid(DataTable dt, CashRegister xForm)
        {
            // A null or empty table only clears the totals; the grid keeps its previous
            // DataSource, which StartNewCustomer clears separately.
            if (dt == null)
            {
                xForm.txtSum.Text = "";
                if(AccessBLL.Default.ShowSumKg)
                    xForm.txtSumKg.Text = "";
                if (AccessBLL.Default.ShowNumberOfItems)
                    xForm.txtNumPritim.Text = "";
            }
            else if (dt.Rows.Count == 0)
            {
                xForm.txtSum.Text = "";
                if (AccessBLL.Default.ShowSumKg)
                    xForm.txtSumKg.Text = "";
                if (AccessBLL.Default.ShowNumberOfItems)
                    xForm.txtNumPritim.Text = "";
            }
            else
            {
                // Rows display sorted by MyAddress descending, and after binding the first row in
                // that order becomes current, which ChangePriceToProduct, ChangeKamutToProduct and
                // DeleteLastRow read.
                dt.DefaultView.Sort = "MyAddress desc";
                xForm.dGVRows.DataSource = dt;
                // Widths, alignment, headers and formats are reapplied on every call; hidden
                // columns keep address, codes, ids and discount groups out of view.
                xForm.dGVRows.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                xForm.dGVRows.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                xForm.dGVRows.Columns["TotalSum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                xForm.dGVRows.Columns["Price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                xForm.dGVRows.Columns["ProductBarCode"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                xForm.dGVRows.Columns["ProductName"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                xForm.dGVRows.Columns["ProductBarCode"].Width = 164;
                xForm.dGVRows.Columns["ProductName"].Width = 320;
                xForm.dGVRows.Columns["Price"].Width = 85;
                xForm.dGVRows.Columns["Amount"].Width = 85;
                xForm.dGVRows.Columns["TotalSum"].Width = 85;

                xForm.dGVRows.Columns["ProductBarCode"].HeaderText = "קוד פריט";
                xForm.dGVRows.Columns["ProductName"].HeaderText = "פריט";
                xForm.dGVRows.Columns["Price"].HeaderText = "מחיר";
                xForm.dGVRows.Columns["Price"].DefaultCellStyle.Format = "0.00";
                xForm.dGVRows.Columns["Amount"].HeaderText = "כמות";
                xForm.dGVRows.Columns["Amount"].DefaultCellStyle.Format = "0.00#";
                xForm.dGVRows.Columns["TotalSum"].HeaderText = "סה\"כ";
                xForm.dGVRows.Columns["TotalSum"].DefaultCellStyle.Format = "0.00";

                xForm.dGVRows.Columns["MyAddress"].Visible = false;
                xForm.dGVRows.Columns["ProductAmountCode"].Visible = false;
                xForm.dGVRows.Columns["ProductId"].Visible = false;
                xForm.dGVRows.Columns["KodKamut"].Visible = false;
                xForm.dGVRows.Columns["ProductDiscount"].Visible = false;

                xForm.dGVRows.CurrentCell = xForm.dGVRows.Rows[0].Cells[1];
                // Compute sums TotalSum over all rows; a result that does not parse is logged and
                // shown as 0.00.
                string stSum = dt.Compute("sum(TotalSum)", "").ToString();
                try
                {
                    stSum = double.Parse(stSum).ToString("0.00");
                }
                catch (Exception ex)
                {
                    AccessBLL.Default.Log.WriteToFile(ex);
                    stSum = "0.00";
                }
                xForm.txtSum.Text = stSum;
                if (AccessBLL.Default.ShowSumKg)
                {
                    // The kg total adds kg-coded amounts and gram-coded amounts divided by 1000:
                    // 1.5 kg and 250 g show 1.75. When no row matches, Compute yields an empty
                    // value that TryParse turns into 0.
                    stSum = dt.Compute("sum(Amount)", "KodKamut='" + DAL.AccessDAL.Default.Screen.AmountCodeForKg + "'").ToString();
                    double dSumKg = 0; double dSumGram = 0;
                    if (!double.TryParse(stSum, out dSumKg))
                        dSumKg = 0;
                    stSum = dt.Compute("sum(Amount)", "KodKamut='" + DAL.AccessDAL.Default.Screen.AmountCodeForGram + "'").ToString();
                    if (!double.TryParse(stSum, out dSumGram))
                        dSumGram = 0;
                    dSumGram = dSumGram / 1000;
                    try
                    {
                        dSumKg = dSumKg + dSumGram;
                        stSum = dSumKg.ToString("0.00#");
                    }
                    catch (Exception ex)
                    {
                        AccessBLL.Default.Log.WriteToFile(ex);
                        stSum = "0.00#";
                    }
                    xForm.txtSumKg.Text = stSum;
                }
                if (AccessBLL.Default.ShowNumberOfItems)
                {
                    int iPritim = 0;
                    string stPlu = "";
                    // The item count is the number of distinct barcodes: rows are sorted by
                    // ProductBarCode and counted each time the barcode changes, so A, B, A counts
                    // 2.
                    DataRow[] FindRowsArray = dt.Select("", "ProductBarCode");
                    for (int i = 0; i < FindRowsArray.Length; i++)
                    {
                        if (FindRowsArray[i]["ProductBarCode"].ToString().Trim().CompareTo(stPlu) != 0)
                        {
                            iPritim++;
                            stPlu = FindRowsArray[i]["ProductBarCode"].ToString().Trim();
                        }
                    }
                    xForm.txtNumPritim.Text = iPritim.ToString();
                }
            }
        }
        #endregion grid

        #region start a new costumer
        public void StartNewCustomer(CashRegister xForm)
        {
            // Resets everything tied to one customer: the manual-price grant, the cannot-delete
            // mark, customer and sale fields, field locks, the grid, the active sale and customer
            // details, and the split state; focus returns to the customer to charge.
            AccessBLL.Default.ShowTotalToBayer = false;
            CanInterveneManually = false;
            DAL.PaymentDAL.CanotDeleteSale = false;
            xForm.txtComment.Visible = false;
            GetCustomerControl(xForm).Enabled = true;
            xForm.txtCustomerToCharge.Enabled = true;
            xForm.picCustomer.Enabled = AccessBLL.Default.BuyerFiledEnable;
            xForm.picCustomerToCharge.Enabled = true;
            GetCustomerControl(xForm).Text = "";
            xForm.txtComment.Text = "";
            xForm.txtCustomerToCharge.Text = "";
            if (!AccessBLL.Default.ShowDescToCustomerToChargeOnChange)
                xForm.lblLakoachToChargeDesc.Text = "";
            xForm.txtKamut.Text = "";
            xForm.txtProduct.Text = "";
            xForm.txtSum.Text = "";
             xForm.txtSumKg.Text = "";
            xForm.txtNumPritim.Text = "";
            xForm.txtMokedMakor.Text = "";
            xForm.txtTeudaMakor.Text = "";
            GetCustomerControl(xForm).TabStop = true;
            xForm.txtCustomerToCharge.TabStop = true;
            // Clearing DataSource empties the grid, which ShowGrid does not do for an empty table.
            xForm.dGVRows.DataSource = null;

            AccessBLL.Default.Sales.StartNewSale();
            AccessBLL.Default.Customer.ResetCustomerDetails();
            if (AccessBLL.Default.AmountIsByDefaultOne)
                UpdateStopAtAmountControls(xForm, false);

            if (AccessBLL.Default.CanSplitPurchase)
            {
                xForm.chkBoxPitzulKnia.Enabled = true;
                xForm.chkBoxPitzulKnia.Checked = false;
            }
            xForm.txtCustomerToCharge.Select();
        }
        #endregion start a new costumer

        #region Printing Methods
        /// <summary>
        /// Sets the values that will be placed into the report parameters.
        /// </summary>
        public ReportParameter[] SetReportParameters(string stInvoiceTitle1, string stInvoiceTitle2,
            string stWorkStation,
            string stCashier, string stCashierDesc, string stComment1, string stComment2,
            string stCustomerCode, string stCustomerToChargeCode, string stCustomerDesc,
            string stCustomerToChargeDesc, string stThanksFrom,
            string stSumShoppingToMonth, bool bShowTotal, string stCopyValue, string stProducedDate,
            string stPaymentWay, string stSachPayment, string stOdef, string stHeshbonit,
            string stIgul, string stOshekM)
        {
            // Builds the 22 report parameters by position; the report definitions must declare
            // each of these names. Comment1 gets a Hebrew label prefix only when the comment is
            // not blank, and ShowTotal is passed as bool.ToString, "True" or "False".
            ReportParameter[] p;
            p = new ReportParameter[22];

            // Supply custom report parameters and values for the LocalReport object.
            p[0] = new ReportParameter("InvoiceTitle1", stInvoiceTitle1);
            p[1] = new ReportParameter("InvoiceTitle2", stInvoiceTitle2);
            p[2] = new ReportParameter("WorkStation", stWorkStation);
            p[3] = new ReportParameter("Cashier", stCashier);
            p[4] = new ReportParameter("CashierDesc", stCashierDesc);
            if (stComment1.Trim().CompareTo("") == 0)
                p[5] = new ReportParameter("Comment1", "");
            else
                p[5] = new ReportParameter("Comment1", "הערה: " + stComment1);
            p[6] = new ReportParameter("Comment2", stComment2);
            p[7] = new ReportParameter("CustomerCode", stCustomerCode);
            p[8] = new ReportParameter("CustomerToChargeCode", stCustomerToChargeCode);
            p[9] = new ReportParameter("CustomerDesc", stCustomerDesc);
            p[10] = new ReportParameter("CustomerToChargeDesc", stCustomerToChargeDesc);
            p[11] = new ReportParameter("ThanksFrom", stThanksFrom);
            p[12] = new ReportParameter("SumShoppingToMonth", stSumShoppingToMonth);
            p[13] = new ReportParameter("ShowTotal", bShowTotal.ToString());
            p[14] = new ReportParameter("CopyValue", stCopyValue);
            p[15] = new ReportParameter("ProducedDate", stProducedDate);
            p[16] = new ReportParameter("PaymentWay", stPaymentWay);
            p[17] = new ReportParameter("SachPayment", stSachPayment);
            p[18] = new ReportParameter("Odef", stOdef);
            p[19] = new ReportParameter("Heshbonit", stHeshbonit);
            p[20] = new ReportParameter("Igul", stIgul);
            p[21] = new ReportParameter("OshekM", stOshekM);


            return p;
        }

        public void PrintInVoice(CashRegister xForm, bool bIsPitzul)
        {
            bool bShowSumBalance;
            string stTotalSum = "";
            string stCustomerToCharge = "";
            string stDescToCustomerToCharge = "";
            // A split prints sum 0.00, no customer to charge and a fixed description, without a
            // balance.
            if (bIsPitzul)
            {
                stTotalSum = "0.00";
                bShowSumBalance = false;
                stCustomerToCharge = "";
                stDescToCustomerToCharge = "עיסקת פיצול";
            }
            else
            {
                stCustomerToCharge = xForm.txtCustomerToCharge.Text;
                stDescToCustomerToCharge = xForm.lblLakoachToChargeDesc.Text;
                // Otherwise the monthly total is shown only when working against the database: for
                // the customer to charge, or for the buyer when ShowTotalToBayer is set. Offline
                // it prints 0.00 without a balance.
                if (DataManage.Default.DataType == DataManage.DataTypes.DataBase)
                {
                    bShowSumBalance = true;
                    if (!AccessBLL.Default.ShowTotalToBayer)
                        stTotalSum = AccessBLL.Default.Sales.GetTotalShoppingToMonth(xForm.txtCustomerToCharge.Text).ToString("0.00");
                    else
                        stTotalSum = AccessBLL.Default.Sales.getTotalShoppingToMonthToBuyer(GetCustomerControl(xForm).Text.ToString()).ToString("0.00");
                }
                else
                {
                    stTotalSum = "0.00";
                    bShowSumBalance = false;
                }
            }
            string stMokorInvoice = "";

            // External customers get the HESHBONIT_KABALA line and the money layout; all others
            // get TEUDA_KABALA and the plain layout.
            if (DAL.AccessDAL.Default.Customer.IsExternalCustomer)
                stMokorInvoice = string.Format(HESHBONIT_KABALA,
     DAL.SalesDAL.HeshbonitKabala, AccessBLL.Default.Moked);
            else
                stMokorInvoice = string.Format(TEUDA_KABALA,
     DAL.SalesDAL.HeshbonitKabala, AccessBLL.Default.Moked);

            ReportParameter[] Param = SetReportParameters(AccessBLL.Default.CompanyDescription,
                            "",
                            xForm.lblMokedDesc.Text + " " + xForm.lblMachsan.Text,
                            AccessBLL.Default.Login.UserName.Trim(),
                            AccessBLL.Default.Login.UserDescription,
                            xForm.txtComment.Text,
                            "",
                            GetCustomerControl(xForm).Text.ToString(),
                            stCustomerToCharge,
                            xForm.lblLakoachDesc.Text,
                            stDescToCustomerToCharge,
                            xForm.lblMachsan.Text + " " + AccessBLL.Default.CompanyDescription.Trim(),
                            stTotalSum,
                            bShowSumBalance,
                            "",
                            DateTime.Now.ToString("dd/MM/yy HH:mm:ss"),
                            DAL.AccessDAL.Default.Payment.GetPaymentWayStr(),
                            DAL.PaymentDAL.SachPayment.ToString("0.00"),
                            DAL.PaymentDAL.Odef.ToString("0.00"),
                            stMokorInvoice,
                            DAL.PaymentDAL.IgulHagorot.ToString("0.00"),
                            AccessBLL.Default.OshekMurshe);
            // The rows come from DAL SalesDt; EndOfSale calls this before StartNewCustomer.
            PrintTheInvoice(Param, DAL.AccessDAL.Default.Sales.SalesDt, DAL.AccessDAL.Default.Customer.IsExternalCustomer);
        }
        public void PrintInVoice(CashRegister xForm)
        {
            PrintInVoice(xForm, false);
        }
        public void ShowReportsMenu()
        {
            // Opens the reports menu modally.
            using (ReportMenu frm = new ReportMenu())
            {
                frm.ShowDialog();
                frm.Dispose();
            }
        }
        /// <summary>
        /// Prints the daily X report, or after confirmation the Z report. Z takes its number from
        /// GetHeshbonitNum and, only once printing returned without error, stores that number and
        /// runs IpusReportZTable; X changes nothing. Errors are logged, not shown.
        /// </summary>
        public void PrintReportZ(bool bIsZ)
        {
            string stDate = "";
            string stExecFile = "";
            try
            {
                if(bIsZ)
                {
                    DialogResult res = MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Report.CheckIfToPrintDochZ,
                        AccessBLL.Default.ApplicationDescription,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
                    if(res==DialogResult.No)
                        return;
                }
                LocalReport MyReport = new LocalReport();
                DataTable dt1 = DAL.AccessDAL.Default.ReportZ.GetReportZDetails();
                stExecFile = setReportFile("ReportZ.rdlc");
                MyReport.ReportPath = stExecFile;
                MyReport.DataSources.Add(new ReportDataSource("ReportZData", dt1));
                stDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                string stHeshbonitNum = "";
                string stLaDoch = "";
                int iCounter = 0;
                if (bIsZ)
                {
                    iCounter = DAL.AccessDAL.Default.ReportZ.GetHeshbonitNum();
                    stHeshbonitNum = iCounter.ToString();
                    stLaDoch = "סיכום יומי Z מספר: ";
                }
                else
                    stLaDoch = "סיכום יומי X";

                MyReport.SetParameters(DAL.AccessDAL.Default.ReportZ.SetReportParameters(AccessBLL.Default.Moked,
                   GetMokedDescription(AccessBLL.Default.Moked), GetStoreRoomDescription(), AccessBLL.Default.CompanyDescription,
                   stDate, stHeshbonitNum, stLaDoch, AccessBLL.Default.OshekMurshe));
                Reporting.Reporting objReport = new Reporting.Reporting();
                objReport.PrintReport(MyReport, new Reporting.Paper(3.15, 11.69), 0, 0, 0, 0.25);

                objReport.Dispose();
                if (bIsZ)
                {
                    DAL.AccessDAL.Default.ReportZ.UpdateHeshbonitNum(iCounter);
                    DAL.AccessDAL.Default.ReportZ.IpusReportZTable();
                }

            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
            }

            // The EMF file expected next to the program as the report name plus _1.emf is then
            // moved into the Reports folder as ReportZ or ReportX plus the print time, with
            // slashes and colons changed to dashes for a valid file name. A failed move is only
            // logged.
            try
            {
                string stPathtoFile = "\\" + stExecFile.Replace(".rdlc", "_1.emf");
                string stPathApp=System.Windows.Forms.Application.StartupPath;
                string stSource = stPathApp + stPathtoFile;
                string stDest = "";
                if (bIsZ)
                    stDest = stPathApp + "\\Reports\\ReportZ" + stDate.Replace("/", "-").Replace(":", "-") + ".emf";
                else
                    stDest = stPathApp + "\\Reports\\ReportX" + stDate.Replace("/", "-").Replace(":", "-") + ".emf";
                System.IO.File.Move(stSource, stDest);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
            }
        }
        public void PrintVoucher(string stDate, string stSchum, string stTeuda)
        {
            string stExecFile = "";
            try
            {
                // Prints a voucher for sum stSchum through the voucher report with its 7
                // parameters to VoucherPrinter; any error is logged.
                LocalReport MyReport = new LocalReport();
                stExecFile = setReportFile("ReportVoucher.rdlc");
                MyReport.ReportPath = stExecFile;
                ReportParameter[] Param;
                Param = new ReportParameter[7];
                Param[0] = new ReportParameter("Moked", AccessBLL.Default.Moked);
                Param[1] = new ReportParameter("Teur_Moked", GetMokedDescription(AccessBLL.Default.Moked));
                Param[2] = new ReportParameter("Teur_Machsan", GetStoreRoomDescription());
                Param[3] = new ReportParameter("Company", AccessBLL.Default.CompanyDescription);
                Param[4] = new ReportParameter("Schum", stSchum);
                Param[5] = new ReportParameter("DateVoucher", stDate);
                Param[6] = new ReportParameter("Teuda", stTeuda);
                MyReport.SetParameters(Param);
                Reporting.Reporting objReport = new Reporting.Reporting();
                objReport.PrintReport(MyReport, new Reporting.Paper(8.5, 11.69), 0, 0, 0, 0,
                    AccessBLL.Default.VoucherPrinter);

                objReport.Dispose();
            }
            catch (Exception ex)
            {

                AccessBLL.Default.Log.WriteToFile(ex);
            }
        }

        public void PrintTheInvoice(ReportParameter[] Param, DataTable dt)
        {
            // Uses the plain invoice layout, not the money one.
            PrintTheInvoice(Param, dt, false);
        }
		private string setReportFile(string stReportName)
        {
            // With config key IsReportZar true, Zar is inserted before the dot: "ReportZ.rdlc"
            // becomes "ReportZZar.rdlc". A missing or unparsable key counts as false. Every dot is
            // replaced, so report names must contain exactly one.
            try
            {
                string stIsReportZar = AccessBLL.Default.GetAppConfigurationKey("IsReportZar", "false");
                bool isReportZar = false;
                bool.TryParse(stIsReportZar, out isReportZar);
                if (!isReportZar)
                    return stReportName;

                return stReportName.Replace(".", "Zar.");
            }
            catch (System.Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return stReportName;
            }
        }

        public void PrintTheInvoice(ReportParameter[] Param, DataTable dt, bool bWithMoney)
        {
            // Prints through LocalReport with data source InvoiceData, choosing the money layout
            // when bWithMoney; the rows first pass through UpdateDataTableToTheReportType, so item
            // codes are added to names on the printed copy only.
            LocalReport MyReport = new LocalReport();
            dt = UpdateDataTableToTheReportType(dt);
            if (bWithMoney)
                MyReport.ReportPath = setReportFile("MoneyInvoiceReport.rdlc");
            else
                MyReport.ReportPath = setReportFile("InvoiceReport.rdlc");
            MyReport.DataSources.Add(new ReportDataSource("InvoiceData", dt));
            MyReport.SetParameters(Param);
            Reporting.Reporting objReport = new Reporting.Reporting();
            objReport.PrintReport(MyReport, new Reporting.Paper(3.15, 11.69), 0, 0, 0, 0.25);
            objReport.Dispose();
        }




        #endregion Printing Methods

        #region Changed
        public string GetCurrentDate()
        {
            // Today's date as dd/MM/yy for txtDate.
            return DateTime.Today.ToString("dd/MM/yy");
        }
        public string GetMokedDescription()
        {
            // Returns the description stored by SetMokedDescription.
            return DAL.AccessDAL.Default.Screen.MokedDescription;
        }
        public string GetMokedDescription(string stMoked)
        {
            return DAL.AccessDAL.Default.Screen.GetMokedDescription(stMoked);
        }
        public void SetMokedDescription()
        {
            string stMoked = AccessBLL.Default.Moked;
            DAL.AccessDAL.Default.Screen.SetMokedDescription(stMoked);

        }
        public void SetStoreRoomDetails(CashRegister xForm)
        {

            // Loads the store room and shows shortcut controls only when it has shortcut sets. A
            // stored LastShortcutSet is restored with its description and products; with none, the
            // label shows the default text.
            string stMachsan = AccessBLL.Default.StoreRoom;
            DAL.AccessDAL.Default.StoreRoom.SetStoreRoomDetails(stMachsan);
            bool GotShortcutSets = DAL.AccessDAL.Default.StoreRoom.GotShortcutKeys;
            xForm.lLblShortCuts.Visible = GotShortcutSets;
            if (GotShortcutSets)
            {
                if (AccessBLL.Default.LastShortcutSet.CompareTo("") == 0)
                    xForm.lblShortcutSetDesc.Text = DEFAULT_TEUR_KOD_SET;
                else
                {
                    xForm.lblShortcutSetDesc.Text = STR_TO_ADD_BEFORE_TEUR_KOD_SET + AccessBLL.Default.LastShortcutDesc;
                    AccessBLL.Default.Screen.ShortcutCurrentSet = AccessBLL.Default.LastShortcutSet;
                    AccessBLL.Default.Products.SetProductShortcutDataSet(stMachsan, AccessBLL.Default.LastShortcutSet);
                }
            }
            xForm.lblShortcutSetDesc.Visible = GotShortcutSets;
        }
        public string GetStoreRoomDescription()
        {
            return DAL.AccessDAL.Default.StoreRoom.StoreRoomDescription;
        }
        public void CloseApplication()
        {
            // Stops the mouse hook and exits only after the user confirms.
            DialogResult res = MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Screen.CloseApplication,
                AccessBLL.Default.ApplicationDescription,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign);
            if (res == DialogResult.Yes)
            {
                AccessBLL.Default.StopMouseHook(true);
                Application.Exit();
            }
        }
        public string GetProductsStartWith()
        {
            return DAL.AccessDAL.Default.StoreRoom.ProductStartWith;
        }
        public bool MustPrintInvoice()
        {
            return DAL.AccessDAL.Default.StoreRoom.MustPrintInvoice;
        }
        private bool ValidateNumeric(string stProductShemKatzar, string stText)
        {
            // Products whose amount code is the unit code need an integer, others any number. Both
            // use NumberStyles.Any with invariant culture, so "3.0" and "1,000" pass as integers
            // while "3.5" does not.
            string st = stText.Trim();
            string stAmountCode = AccessBLL.Default.Products.GetProductKodKamut(stProductShemKatzar);
            if (DAL.AccessDAL.Default.Screen.AmountCodeForUnit.CompareTo(stAmountCode.Trim()) == 0)
                return IsInteger(st);
            else
                return IsNumeric(st);
        }

        /// <summary>
        /// To Check if the contents of the passed expression is numeric or not
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public static bool IsNumeric(object Expression)
        {
            bool isNum;
            double retNum;

            // Convert.ToString(null) gives an empty string, which does not parse, so null is not
            // numeric.
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        public static bool IsInteger(object Expression)
        {
            bool isNum;
            int retNum;

            isNum = int.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        /// <summary>
        /// show a message on the screen
        /// </summary>
        /// <param name="stMsg"></param>
        public void ShowMsg(string stMsg)
        {
            // Right-aligned OK box titled with the application description; most messages in this
            // class go through it.
            MessageBox.Show(stMsg, AccessBLL.Default.ApplicationDescription,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
        }
        #endregion Changed

        #endregion Form Events
    }
}
