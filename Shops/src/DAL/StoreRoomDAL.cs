/*
 * Reads one store-room record and turns its configuration columns into properties: description,
 * product prefix, sale limit, invoice flag and shortcut flag. It also pushes two settings to
 * shared objects, and separately lists the store room's product sets. SetStoreRoomDetails must run
 * before the properties hold values, and it leaves them unchanged when no matching record is
 * found.
 */
using System;
using SelreTor;

namespace Shops.DAL
{
    class StoreRoomDAL
    {
        private String m_ProductStartWith;
        private String m_ManageBudgetInspection;
        private int m_MaxAmountToSale;
        private String m_StoreRoomDescription;
        private bool m_MustPrintInvoice;
        private bool m_GotShortcutKeys;

        public StoreRoomDAL()
        {
            // Access to the store-room table uses the login's Conc and Hevra, so the login must be
            // set first.
            SelreTor.DALAccess.Default.Emt03.Conc = Shops.BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Emt03.Hevra = Shops.BLL.AccessBLL.Default.Login.Hevra;
        }

        private static string EscapeSql(string stValue)
        {
            if (stValue == null)
                return null;

            return stValue.Replace("'", "''");
        }

        public void SetStoreRoomDetails(string stStoreRoom)
        {
            System.Data.DataSet storeRoomDs = SelreTor.DALAccess.Default.Emt03.GetStoreRoomDs(stStoreRoom);

            if (!SelreTor.DALAccess.Default.Emt03.CheckDataSet(storeRoomDs))
                return;

            System.Data.DataRow[] drs = storeRoomDs.Tables["data"].Select("machsan='" + stStoreRoom + "'");

            // If no row matches, all properties and the shared settings stay as they were.
            if (drs.Length == 0)
                return;

            StoreRoomDescription = drs[0]["teur"].ToString();
            ProductStartWith = drs[0]["ifyun_eng_3"].ToString().Trim();
            ManageBudgetInspection = drs[0]["ifyun_dec_1"].ToString().Trim();

            // The shared CopyTeudaWithCurrPrice is true only when ifyun_heb_1, trimmed, is exactly
            // the same one-letter flag used in the customer discount query. Any other value gives
            // false.
            if (drs[0]["ifyun_heb_1"].ToString().Trim().CompareTo("כ") == 0)
                Shops.BLL.AccessBLL.Default.CopyTeudaWithCurrPrice = true;
            else Shops.BLL.AccessBLL.Default.CopyTeudaWithCurrPrice = false;

            // The budget-inspection value is passed to the shared credit object.
            AccessDAL.Default.CreditToCustomer.SetIsManageBudgetInspection(ManageBudgetInspection);

            string stShortcutKeyChar = "";

            // If the short_keys column is missing, the row access throws; the error is logged and
            // treated as an empty flag.
            try
            {
                stShortcutKeyChar = drs[0]["short_keys"].ToString().Trim();
            }
            catch (Exception e)
            {
                Shops.BLL.AccessBLL.Default.Log.WriteToFile(e);
                stShortcutKeyChar = "";
            }

            GotShortcutKeys = AccessDAL.setToBooleanValue(stShortcutKeyChar);

            double dAmount;
            int iAmount;
            // The cast truncates toward zero, so "12.7" gives 12. Unparsable text gives 0.
            bool blm = Double.TryParse(drs[0]["ifyun_dec_2"].ToString().Trim(), out dAmount);
            if (blm)
            {
                try
                {
                    iAmount = (int)dAmount;
                }
                catch (Exception e )
                {
                    Shops.BLL.AccessBLL.Default.Log.WriteToFile(e);
                    iAmount = 0;
                }
                MaxAmountToSale = iAmount;
            }
            else MaxAmountToSale = 0;

            string stMustPrintInvoice = drs[0]["ifyun_dec_3"].ToString();
            double dMustPrintInvoice;
            blm = Double.TryParse(stMustPrintInvoice, out dMustPrintInvoice);
            // The sense is inverted: a value of 0 means invoice printing is required. For example,
            // "0" gives true and "1" gives false; unparsable text gives false.
            if (blm)
            {
                if (dMustPrintInvoice == 0)
                    MustPrintInvoice = true;
                else MustPrintInvoice = false;
            }
            else MustPrintInvoice = false;
        }

        /// <summary>
        /// Returns the store room's product sets (kod_set, and teur passed through fixteur) in a
        /// table named data. Returns null when the query yields nothing usable, or when it throws,
        /// in which case the exception is logged.
        /// </summary>
        public System.Data.DataSet getStoreRoomProductsSetsDs(string stStoreRoom)
        {
            try
            {
                string stSQL = "SELECT kod_set,fixteur(teur) teur";
                stSQL += " FROM emt033";
                stSQL += " WHERE";
                string stConstCondition = " conc='" + Shops.BLL.AccessBLL.Default.Login.Conc.Trim() + "'";
                stConstCondition += " AND hevra='" + Shops.BLL.AccessBLL.Default.Login.Hevra.Trim() + "'";
                stConstCondition += " AND machsan='" + EscapeSql(stStoreRoom.Trim()) + "'";
                stSQL += stConstCondition;
                string stTableName = "data";
                System.Data.DataSet dsStoreRoomProductsSets = DataProperty.DataManage.Default.GetDataSet(0, stSQL, "emt033", stTableName);

                if (!DataProperty.DataManage.Default.CheckDataSet(dsStoreRoomProductsSets, stTableName))
                    return null;

                return dsStoreRoomProductsSets;
            }
            catch (Exception e)
            { 
                Shops.BLL.AccessBLL.Default.Log.WriteToFile(e);
                return null;
            }

        }

        public bool GotShortcutKeys
        {
            get { return m_GotShortcutKeys; }
            set { m_GotShortcutKeys = value; }
        }

        public bool MustPrintInvoice
        {
            get { return m_MustPrintInvoice; }
            set { m_MustPrintInvoice = value; }
        }

        public int MaxAmountToSale
        {
            get { return m_MaxAmountToSale; }
            set { m_MaxAmountToSale = value; }
        }

        public String ProductStartWith
        {
            get { return m_ProductStartWith; }
            set { m_ProductStartWith = value; }
        }

        public String ManageBudgetInspection
        {
            get { return m_ManageBudgetInspection; }
            set { m_ManageBudgetInspection = value; }
        }

        public String StoreRoomDescription
        {
            get { return m_StoreRoomDescription; }
            set { m_StoreRoomDescription = value; }
        }
    }
}
