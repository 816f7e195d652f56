/*
 * Loads the customer list into a dataset that every instance shares, then answers per-customer
 * lookups (description, group code, credit limit, external-sale flag) by filtering that dataset on
 * the key column. SetCustomerDetails combines these lookups with a price-list query and an
 * optional discount query to fill the instance's current-customer state, and ResetCustomerDetails
 * clears part of that state. GetCustomers must run before any lookup, because the lookups read
 * only the cached dataset. The constructor copies the login's company values into the shared
 * table-access objects, so the login has to be set before an instance is created.
 */
using System;
using System.Windows.Forms;

namespace Shops.DAL
{
    class CustomerDAL
    {
        private bool m_IsExternalCustomer;
        /// <summary>
        /// Static, so a dataset loaded through one instance by GetCustomers is seen by every other
        /// instance. Replacing it through any instance's CustomerDs setter affects them all.
        /// </summary>
        private static System.Data.DataSet m_CustomerDs = null;
        private string m_CustomerKeyField = "";
        private string m_CustomerDecriptionField = "";
        private string m_CustomerSwMechiraHitzoniField = "";
        private string m_CustomerPriceListField = "";
        private string m_CustomerCreditField = "";
        private string m_CustomerKodKvutzaField = "";
        private string m_CustomerPriceList = "";
        private string m_CustomerKodKvutza = "";
        private System.Data.DataTable m_CustomerDiscount = null;
        private System.Data.DataTable m_DiscountBuy = null;

        public CustomerDAL()
        {
            // Each table-access object gets the login's Conc and Hevra before any query runs, and
            // Ept77 also gets Shana. These are shared defaults, so creating another instance
            // re-applies whatever the login holds at that moment.
            SelreTor.DALAccess.Default.Ept01.Conc = Shops.BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ept01.Hevra = Shops.BLL.AccessBLL.Default.Login.Hevra;

            SelreTor.DALAccess.Default.Ept07.Conc = Shops.BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ept07.Hevra = Shops.BLL.AccessBLL.Default.Login.Hevra;

            SelreTor.DALAccess.Default.Ept77.Conc = Shops.BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ept77.Hevra = Shops.BLL.AccessBLL.Default.Login.Hevra;
            SelreTor.DALAccess.Default.Ept77.Shana = Shops.BLL.AccessBLL.Default.Login.Shana;

            SelreTor.DALAccess.Default.Est153.Conc = Shops.BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Est153.Hevra = Shops.BLL.AccessBLL.Default.Login.Hevra;

            // Column names in the customer dataset. Every lookup below builds its row filter and
            // picks its result column from these, so changing one here changes every lookup that
            // uses it.
            CustomerKeyField = "kod_taktziv";
            CustomerDecriptionField = "teur_win";
            CustomerPriceListField = "mchiron";
            CustomerCreditField = "tikrat_ashray";
            CustomerKodKvutzaField = "kod_kvutza";
            CustomerSwMechiraHitzoniField = "sw_mechira_hitzoni";
        }

        public System.Data.DataTable CustomerDiscount
        {
            get { return m_CustomerDiscount; }
            set { m_CustomerDiscount = value; }
        }

        public System.Data.DataTable DiscountBuy
        {
            get { return m_DiscountBuy; }
            set { m_DiscountBuy = value; }
        }

        public System.Data.DataSet CustomerDs
        {
            get { return m_CustomerDs; }
            set { m_CustomerDs = value; }
        }

        public string CustomerKeyField
        {
            get { return m_CustomerKeyField; }
            set { m_CustomerKeyField = value; }
        }

        public string CustomerDecriptionField
        {
            get { return m_CustomerDecriptionField; }
            set { m_CustomerDecriptionField = value; }
        }

        public string CustomerSwMechiraHitzoniField
        {
            get { return m_CustomerSwMechiraHitzoniField; }
            set { m_CustomerSwMechiraHitzoniField = value; }
        }

        public string CustomerKodKvutzaField
        {
            get { return m_CustomerKodKvutzaField; }
            set { m_CustomerKodKvutzaField = value; }
        }

        public string CustomerCreditField
        {
            get { return m_CustomerCreditField; }
            set { m_CustomerCreditField = value; }
        }

        public string CustomerPriceListField
        {
            get { return m_CustomerPriceListField; }
            set { m_CustomerPriceListField = value; }
        }

        public string CustomerPriceList
        {
            get { return m_CustomerPriceList; }
            set { m_CustomerPriceList = value; }
        }

        public string CustomerKodKvutza
        {
            get { return m_CustomerKodKvutza; }
            set { m_CustomerKodKvutza = value; }
        }
        public bool IsExternalCustomer
        {
            get { return m_IsExternalCustomer; }
            set { m_IsExternalCustomer = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value passes through as null.
        /// </summary>
        private static string EscapeSql(string stValue)
        {
            if (stValue == null)
                return null;

            return stValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns the code the sale is charged to. This is the caller's customer code unless every
        /// check below passes, in which case it is the parent code from column kod_taktziv_av. Any
        /// exception is logged and the original code is returned, so callers always get a usable
        /// code.
        /// </summary>
        public string GetCustomerToCharge(String stCustomerId, String stStoreRoom)
        {
            try
            {
                if (!Shops.BLL.AccessBLL.Default.MakingBudgetCodeSwitching)
                    return stCustomerId;

                // The charging method is read as a system parameter. If no value is configured, no
                // switch is made.
                string stShitaHyuv = AccessDAL.GetParameter("שיטת-חיוב-ק-תק-אב");

                if (String.IsNullOrEmpty(stShitaHyuv))
                    return stCustomerId;

                string stSql = "SELECT *";
                stSql += " FROM ept14";
                stSql += " WHERE conc='" + Shops.BLL.AccessBLL.Default.Login.Conc + "'";
                stSql += " AND hevra='" + Shops.BLL.AccessBLL.Default.Login.Hevra + "'";
                stSql += " AND machsan='" + EscapeSql(stStoreRoom.Trim()) + "'";
                stSql += " AND kod_taktziv='" + EscapeSql(stCustomerId.Trim()) + "'";
                stSql += " AND shitat_hyuv='" + EscapeSql(stShitaHyuv.Trim()) + "'";

                string stTableName = "ept14";

                // This query only confirms that a charging row exists for this store, customer and
                // method. The returned code itself comes from the cached CustomerDs below.
                System.Data.DataSet dsCharging = DataProperty.DataManage.Default.GetDataSet(stSql, stTableName);

                if (!DataProperty.DataManage.Default.CheckDataSet(dsCharging))
                    return stCustomerId;

                string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";

                string stCusomerToCharge =
                    SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, "kod_taktziv_av");

                if (String.IsNullOrEmpty(stCusomerToCharge))
                    return stCustomerId;

                // Set only when a different code is charged; this method never sets it back to
                // false.
                Shops.BLL.AccessBLL.Default.ShowTotalToBayer = true;

                return stCusomerToCharge.Trim();
            }
            catch (Exception e)
            {
                Shops.BLL.AccessBLL.Default.Log.WriteToFile(e);
                return stCustomerId;
            }
        }

        /// <summary>
        /// Reloads the static customer dataset through Ept01 and returns it. Call this before any
        /// lookup method, since they all filter CustomerDs.
        /// </summary>
        public System.Data.DataSet GetCustomers()
        {
            CustomerDs = SelreTor.DALAccess.Default.Ept01.GetAllBudgetsWithKodKvutza();
            return CustomerDs;
        }

        public string GetCustomerDescription(String stCustomerId)
        {
            // Builds a filter such as kod_taktziv='123' for customer 123, matched against the
            // cached dataset.
            string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";
            return SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, CustomerDecriptionField);
        }

        /// <summary>
        /// Returns the external-sale flag text for a customer, or an empty string if the lookup
        /// throws.
        /// </summary>
        public string GetCustomerSwMechiraHitzoni(String stCustomerId)
        {
            string stSw = "";

            try
            {
                string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";
                stSw = SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, CustomerSwMechiraHitzoniField);
            }
            catch (Exception)
            {
                stSw = "";
            }
            return stSw;
        }

        /// <summary>
        /// Parses the credit-limit column using the current culture's number format. Empty or
        /// unparsable text yields 0; for example, "1500.5" gives 1500.5 and "" gives 0.
        /// </summary>
        public double GetCustomerCreditLimit(String stCustomerId)
        {
            string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";
            string stCreditLimit = SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, CustomerCreditField);
            double dCreditLimit = 0;

            if (!Double.TryParse(stCreditLimit, out dCreditLimit))
                dCreditLimit = 0;

            return dCreditLimit;

        }

        /// <summary>
        /// The price list depends on both the store room and the customer's group code, and Est153
        /// resolves it rather than the cached dataset.
        /// </summary>
        public string GetCustomerPriceList(String stStoreRoom, String stCustomerKodKvutza)
        {
            return SelreTor.DALAccess.Default.Est153.GetPriceList(stStoreRoom, stCustomerKodKvutza);
        }

        public string GetCustomerKodKvutza(String stCustomerId)
        {
            string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";
            return SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, CustomerKodKvutzaField);
        }

        /// <summary>
        /// בודק האם המנוי הוא מנוי חיצוני
        /// </summary>
        /// <param name="stCustomerId"></param>
        /// <returns></returns>
        private bool CheckIsExternalCustomer(string stCustomerId)
        {
            // An empty flag means not external; otherwise the trimmed text is converted by
            // AccessDAL.setToBooleanValue. Failures are logged and treated as not external.
            try
            {
                string stSw = "";
                stSw = GetCustomerSwMechiraHitzoni(stCustomerId);

                if (String.IsNullOrEmpty(stSw))
                    return false;

                return AccessDAL.setToBooleanValue(stSw.Trim());
            }
            catch (Exception e)
            {
                Shops.BLL.AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }

        }

        /// <summary>
        /// Fills the current-customer state in a fixed order. The group code is read before the
        /// price-list and discount lookups because both take it as input.
        /// </summary>
        public void SetCustomerDetails(String stCustomerId, String stStoreRoom)
        {
            //אם המנוי הוא מנוי חיצוני אז הוא מקבל מחיר מחירון של לקוח חיצוני 
            IsExternalCustomer = CheckIsExternalCustomer(stCustomerId);

            //1 שליפת קוד קבוצה
            CustomerKodKvutza = GetCustomerKodKvutza(stCustomerId);

            CustomerPriceList = GetCustomerPriceList(stStoreRoom, CustomerKodKvutza);

            // When discounts are disabled, CustomerDiscount keeps whatever table it held before.
            if (Shops.BLL.AccessBLL.Default.DiscountEnable)
                CustomerDiscount = GetCustomerDiscountList(stStoreRoom, CustomerKodKvutza);

            // The credit limit and balance are loaded into the shared CreditToCustomer object, not
            // into this instance.
            AccessDAL.Default.CreditToCustomer.getCustomerCreditLimitAndCreditBalance(stCustomerId, stStoreRoom);

        }

        /// <summary>
        /// Returns one row per active promotion line for the store. Promotion headers (est732) are
        /// left-outer-joined to their item lines (est733) on conc, hevra, sug_mivtza and
        /// kod_mivtza, so a promotion with no lines still appears once, with null line columns.
        /// </summary>
        public System.Data.DataTable GetCustomerDiscountList(string stStoreRoom, string stCustomerKodKvutza)
        {
            string stSql = "SELECT est732.sug_mivtza,est732.kod_mivtza,est732.teur,est732.machsan,est732.me_date,est732.ad_date";
            stSql += ",est732.schum_lezikuy  ,est732.kod_kvutza";
            stSql += ",est732.achuz_hanacha_glob,est732.mchir_kavua";
            stSql += ",est733.parit,est733.kamut,est733.parit_bonus,est733.kamut_bonus";
            // The aliases keep the line-level fixed price and discount percent apart from the
            // header's mchir_kavua and achuz_hanacha_glob in the result table.
            stSql += ",est733.mchir_kavua as m_kvua, est733.achuz_hanacha AS achuz_hanachToParit";
            stSql += " FROM est732 left outer join est733 ON ";
            stSql += " (est732.conc = est733.conc AND est732.hevra = est733.hevra AND est732.sug_mivtza = est733.sug_mivtza AND est732.kod_mivtza = est733.kod_mivtza)";
            stSql += " WHERE est732.conc = '" + Shops.BLL.AccessBLL.Default.Login.Conc + "'";
            stSql += " AND est732.hevra = '" + Shops.BLL.AccessBLL.Default.Login.Hevra + "'";
            stSql += " AND est732.sw_betokef = 'כ'";
            // Only promotions whose date range includes today are returned, using the database
            // date truncated to the day, with both ends inclusive.
            stSql += " AND Trunc(SYSDATE) BETWEEN est732.me_date AND est732.ad_date";
            stSql += " AND est732.machsan = '" + EscapeSql(stStoreRoom) + "'";
            // A promotion matches if it is for this group code or has a blank group code, so
            // promotions without a group apply to every customer.
            stSql += " AND (est732.kod_kvutza = '" + EscapeSql(stCustomerKodKvutza) + "' OR trim(est732.kod_kvutza) IS null)";

            return DataProperty.DataManage.Default.getTable(stSql, "DiscountTable");
        }

        /// <summary>
        /// Clears the group code, price list and shared credit values. IsExternalCustomer and
        /// CustomerDiscount keep their last values.
        /// </summary>
        public void ResetCustomerDetails()
        {
            CustomerKodKvutza = "";
            CustomerPriceList = "";
            AccessDAL.Default.CreditToCustomer.ResetCustomerCreditValues();
        }



        // Check to see if a specified AccountNumber  already exists in our database
        public bool IsCustomerExists(String stCustomerId)
        {
            string stKeyField = CustomerKeyField + "='" + stCustomerId + "'";
            // Reads back the key column of the matching row. An empty trimmed result means no row
            // in the cached dataset has this code.
            string stPriceList = SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, stKeyField, CustomerKeyField);
            if (stPriceList.Trim().CompareTo("") == 0)
                return false;
            else return true;
        }

        /// <summary>
        /// Fills the combo box with customer codes sorted by code. First come those sharing the
        /// given customer's parent code, then a dashed separator, then all others, including
        /// customers with no parent. Does nothing if the dataset fails CheckDataSet.
        /// </summary>
        public void GetComboBoxList(ComboBox cmb, String stKodTaktziv)
        {
            if (!DataProperty.DataManage.Default.CheckDataSet(CustomerDs))
                return;

            // Makes the Select filters below compare parent codes case-sensitively.
            CustomerDs.Tables["data"].CaseSensitive = true;

            string stCustomerAv = SelreTor.DALAccess.Default.GetFieldFromDataSet(CustomerDs, "kod_taktziv='" + stKodTaktziv + "'", "kod_taktziv_av");
            System.Data.DataRow[] drSorted = CustomerDs.Tables["data"].Select("kod_taktziv_av='" + stCustomerAv.Trim() + "'", "kod_taktziv");

            int i = 0;

            for (i = 0; i < drSorted.Length; i++)
            {
                // Inserting at the running index places entries in order, and any items already in
                // the box end up after them. Example: for A with parent P, where B also has P and
                // C has Q, the list becomes A, B, separator, C.
                cmb.Items.Insert(i, drSorted[i]["kod_taktziv"].ToString().Trim());
            }

            cmb.Items.Insert(i, "--------------");
            i++;

            drSorted = CustomerDs.Tables["data"].Select("kod_taktziv_av <> '" + stCustomerAv + "' OR kod_taktziv_av IS NULL", "kod_taktziv");

            for (int j = 0; j < drSorted.Length; j++)
            {
                cmb.Items.Insert(i, drSorted[j]["kod_taktziv"].ToString().Trim());
                i++;
            }
        }
    }
}
