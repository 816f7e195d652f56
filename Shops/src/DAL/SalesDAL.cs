/*
 * Keeps the current sale as an in-memory table of product lines, plus a Pitzul table, and adjusts
 * the customer credit balance whenever a line is added, repriced, re-counted or removed.
 * UpdateTableWithActiveSale turns the lines into an ept76 header, ept77 detail rows and optional
 * ept761 payment rows. It writes them to the database in a transaction and falls back to Xml
 * files, numbering each document from the Teuda registry value. The tables sit in static fields
 * shared by every instance. The constructor sets the Ept76 and Ept77 keys, and StartNewSale or
 * StartPitzulSale must create a table before rows are added.
 */
using System;
using System.Data;
using SelreTor;
using System.ComponentModel;
using ApplicationMessages;
using Utility.ModifyRegistry;
namespace Shops.DAL
{
    /*****************************************************
     * Class name: SalesDAL
     * Description: 
     * 
     * ***************************************************/
    class SalesDAL
    {
        #region data
        /// <summary>
        /// Static, so every SalesDAL instance reads and writes the same sale. It stays null until
        /// StartNewSale first runs, and AddProductToSale throws if it is called before that.
        /// </summary>
        static DataTable m_SalesDt = null;
        /// <summary>
        /// Holds the result of the last successful GetSearchCopyInvoiceDs call and is shared by all
        /// instances. A failed query leaves it unchanged.
        /// </summary>
        static System.Data.DataSet m_SearchDs = null;
        /// <summary>
        /// Zero after StartNewSale. UpdateTableWithActiveSale sets it to the first teuda number it
        /// writes, never to the number of the bitul document that may follow.
        /// </summary>
        static int m_HeshbonitKabala = 0;
        /// <summary>
        /// Shared like m_SalesDt and null until StartPitzulSale runs, so AddCustomerToPitzulDt
        /// needs it created first.
        /// </summary>
        static DataTable m_PitzulDt = null;
        #endregion data
        /// <summary>
        /// Copies the login's Conc, Hevra and Shana into both the Ept77 and Ept76 accessors.
        /// GetEpt76Ds stamps new header rows with the Ept76 values and GetTotalShoppingToMonth
        /// queries through Ept77, so they use the keys that were current when the most recent
        /// instance was built.
        /// </summary>
        public SalesDAL()
        {
            SelreTor.DALAccess.Default.Ept77.Conc = BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ept77.Hevra = BLL.AccessBLL.Default.Login.Hevra;
            SelreTor.DALAccess.Default.Ept77.Shana = BLL.AccessBLL.Default.Login.Shana;
            SelreTor.DALAccess.Default.Ept76.Conc = BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ept76.Hevra = BLL.AccessBLL.Default.Login.Hevra;
            SelreTor.DALAccess.Default.Ept76.Shana = BLL.AccessBLL.Default.Login.Shana;
        }
        #region properties
        /*****************************************************
        * Function name: HeshbonitKabala
        * Description: Get the active account number.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public static int HeshbonitKabala
        {
            // Static like its field, so the number survives across SalesDAL instances until the
            // next StartNewSale or successful save.
            get { return m_HeshbonitKabala; }
            set { m_HeshbonitKabala = value; }
        }//HeshbonitKabala
        /*****************************************************
        * Function name: SalesDt
        * Description: Get the sales transactions for this customer.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public System.Data.DataTable SalesDt
        {
            // An instance property over a static field, so a table set through one instance is
            // visible through every other.
            get { return m_SalesDt; }
            set { m_SalesDt = value; }
        }//SalesDt
        /*****************************************************
        * Function name: SearchDs
        * Description: Get the search sales dataset.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public System.Data.DataSet SearchDs
        {
            // Assigned by GetSearchCopyInvoiceDs. Its columns follow the names and aliases chosen
            // in SetCopyInvoiceSql.
            get { return m_SearchDs; }
            set { m_SearchDs = value; }
        }//SearchDs
        /*****************************************************
        * Function name: PitzulDt
        * Description: Get the multi sales for customer table.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public System.Data.DataTable PitzulDt
        {
            // Holds rows with the Customer, CustomerName, TotalSum, MyAddress and Achuz columns
            // built by CreatePitzulTable.
            get { return m_PitzulDt; }
            set { m_PitzulDt = value; }
        }//PitzulDt
        #endregion properties
        /*****************************************************
         * Function name: GetSearchCopyInvoiceDs
         * Description:
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public bool GetSearchCopyInvoiceDs(string stConc, string stHevra, string stStoreRoom, string stHeshbon, string stDate, string stMoked, string stTeuda)
        {
            // The SQL is built before the try. An exception while building it, such as Trim on a
            // null conc, hevra, date, moked or teuda argument, therefore reaches the caller
            // instead of returning false.
            string stSql = SetCopyInvoiceSql(stConc, stHevra, stStoreRoom, stHeshbon, stDate, stMoked, stTeuda);
            try
            {
                // On success SearchDs is replaced. On failure it keeps the previous search's
                // result, so callers should act on the returned flag.
                SearchDs = DataProperty.DataManage.Default.GetDataSetFromDataBase(stSql);
                return true;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return false;
            }
        }//GetSearchCopyInvoiceDs
        /*****************************************************
         * Function name: StartNewSale
         * Description: To start a new active sale.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public void StartNewSale()
        {
            //Initialize the payment.
            AccessDAL.Default.Payment.StartNewPayment();
            //Initialize the invoice number.
            HeshbonitKabala = 0;
            //Clear and create a new sales table
            try
            {
                // On the first sale SalesDt is still null and this throws; the empty catch
                // swallows that. Clearing before replacing also empties the old table object for
                // anyone still holding a reference to it.
                SalesDt.Clear();
            }
            catch (Exception ) { }
            finally
            {
                // Runs in finally, so a fresh table with MyAddress counting from 1 again exists
                // whether or not the clear succeeded.
                SalesDt = CreateSalesTable();
            }
        }//StartNewSale
        /*****************************************************
         * Function name: StartPitzulSale
         * Description: To start a new pitzul sale.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public void StartPitzulSale()
        {
            //Clear and create a new sales table
            try
            {
                // Same pattern as StartNewSale: a null PitzulDt on first use throws into the empty
                // catch, and an existing table is emptied before it is replaced.
                PitzulDt.Clear();
            }
            catch (Exception ) { }
            finally
            {
                // The new table restarts MyAddress at 1 for the Pitzul rows.
                PitzulDt = CreatePitzulTable();
            }
        }//StartPitzulSale
        /*****************************************************
        * Function name: GetLastProduct
        * Description: To get the product barcode of the last row of the sale.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public string GetLastProduct()
        {
            // Returns the ProductBarCode of the row in the highest position. Delete on a row added
            // to this table removes it from Rows outright, so removed lines never have to be
            // skipped.
            try
            {
                // A null table, no rows and any error all give an empty string, so callers cannot
                // tell these cases apart.
                if (SalesDt == null)
                    return "";
                if (SalesDt.Rows.Count == 0)
                    return "";
                // ToString on a DBNull cell also yields an empty string.
                return SalesDt.Rows[SalesDt.Rows.Count - 1]["ProductBarCode"].ToString();
            }
            catch (Exception err)
            { 
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return "";
            }
        }//GetLastProduct
        /*****************************************************
        * Function name: GetLastProductID
        * Description: To get the product id of the last row of the sale.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public string GetLastProductID()
        {
            // Same lookup as GetLastProduct but reads ProductID. DataRow column lookup by name
            // falls back to a case-insensitive match, so this reaches the ProductId column created
            // in CreateSalesTable.
            try
            {
                if (SalesDt == null)
                    return "";
                if (SalesDt.Rows.Count == 0)
                    return "";
                return SalesDt.Rows[SalesDt.Rows.Count - 1]["ProductID"].ToString();
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return "";
            }
        }//GetLastProductID
        /*****************************************************
         * Function name: GetProductByAddress
         * Description: To get the product barcode of a specific row of the sale.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public string GetProductByAddress(string stMyAddress)
        {
            // Finds the line by its MyAddress number rather than by position, so earlier deletions
            // do not shift which line is found.
            try
            {
                if (SalesDt == null)
                    return "";
                if (SalesDt.Rows.Count == 0)
                    return "";
                // The filter is built as text, so an address of 3 gives MyAddress=3. An empty or
                // non-numeric address makes an invalid expression; Select throws on it and the
                // catch returns an empty string.
                DataRow[] rows = SalesDt.Select("MyAddress=" + stMyAddress);
                // Exactly one match is required, and zero matches return an empty string.
                if (rows.Length == 1)
                    return rows[0]["ProductBarCode"].ToString();
                else
                    return "";
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return "";
            }
        }//GetProductByAddress
        /*****************************************************
        * Function name: GetProductIDByAddress
        * Description: To get the product id of a specific row of the sale.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public string GetProductIDByAddress(string stMyAddress)
        {
            try
            {
                if (SalesDt == null)
                    return "";
                if (SalesDt.Rows.Count == 0)
                    return "";
                // Mirrors GetProductByAddress but returns the ProductID of the matching line
                // instead of its barcode.
                DataRow[] rows = SalesDt.Select("MyAddress=" + stMyAddress);
                if (rows.Length == 1)
                    return rows[0]["ProductID"].ToString();
                else
                    return "";
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return "";
            }
        }//GetProductIDByAddress
        /*****************************************************
        * Function name: GetTotalShoppingToMonth
        * Description: To get the total sum of shopping at specific month to specific customer.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public double GetTotalShoppingToMonth(string stCustomerId, string stStoreRoom)
        {
            // The total comes from the Ept77 accessor, which the constructor keyed to the login's
            // Conc, Hevra and Shana.
            double dr = SelreTor.DALAccess.Default.Ept77.GetTotalSumOfShoppingAtStoreRoomToCustomer(stCustomerId, stStoreRoom);
            // Double.CompareTo treats NaN as equal to NaN, so this test is true exactly when the
            // accessor returned NaN, and that case is reported as 0.
            if (double.NaN.CompareTo(dr) == 0)
                return 0;
            return dr;
        }//GetTotalShoppingToMonth
        /*****************************************************
        * Function name: getTotalShoppingToMonthToBuyer
        * Description: To get the total sum of shopping at specific month to specific buyer.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public double getTotalShoppingToMonthToBuyer(string stCustomerId, string stStoreRoom)
        {
            try
            {
                // Sums quantity times price over every detail row whose header matches the login
                // Conc and Hevra, the given storeroom and buyer, and the current month. For
                // example, rows of 2 × 10 and 1 × 5.5 give 25.5.
                string stSql = "SELECT SUM(ept77.kamut * ept77.mchir) as TotalSum";
                stSql += " FROM ept77,ept76";
                stSql += " WHERE ept76.conc='" + BLL.AccessBLL.Default.Login.Conc + "'";
                stSql += " AND ept76.hevra='" + BLL.AccessBLL.Default.Login.Hevra + "'";
                // The year filter is today's calendar year as text, not Login.Shana.
                stSql += " AND ept76.shana='" + DateTime.Today.Year.ToString() + "'";
                // Trim runs before SqlText, so a null storeroom or customer id throws here and the
                // outer catch returns 0.
                stSql += " AND ept76.machsan='" + SqlText(stStoreRoom.Trim()) + "'";
                stSql += " AND ept76.kod_kone='" + SqlText(stCustomerId.Trim()) + "'";
                // month() is applied to the header date in the database. Together with the shana
                // filter above, it narrows the sum to today's month and year.
                stSql += " AND month(ept76.d_erua)=" + DateTime.Today.Month;
                // These join keys tie each ept77 row to its own ept76 header, so only lines of
                // matching documents are summed.
                stSql += " AND ept77.conc = ept76.conc";
                stSql += " AND ept77.hevra = ept76.hevra";
                stSql += " AND ept77.shana = ept76.shana";
                stSql += " AND ept77.moked = ept76.moked";
                stSql += " AND ept77.teuda = ept76.teuda";
                DataSet ds = DataProperty.DataManage.Default.GetDataSet(stSql);
                // When CheckDataSet rejects the result, the total is 0 and nothing is logged.
                if (!DataProperty.DataManage.Default.CheckDataSet(ds))
                    return 0;
                double dTotal = 0;
                try
                {
                    dTotal = Convert.ToDouble(ds.Tables["data"].Rows[0]["TotalSum"]);
                }
                catch (Exception err)
                {
                    BLL.AccessBLL.Default.Log.WriteToFile(err);
                    dTotal = 0;
                }
                return dTotal;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return 0;
            }
        }//getTotalShoppingToMonthToBuyer
        /*****************************************************
         * Function name: AddProductToSale
         * Description: To add a product table to the sales table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable AddProductToSale(string stProductName, string stProduct, string stProductBarCode
        , string stProductAmountCode, double dAmount, double dPrice, string stKodKamut, string stProductDiscount
        , string stProductGotDiscount)
        {
            // Needs SalesDt created by StartNewSale. The method has no catch, so a null table, or
            // a null string argument reaching Trim, throws to the caller.
            DataRow dr = SalesDt.NewRow();
            dr["ProductName"] = stProductName.Trim();
            dr["ProductBarCode"] = stProductBarCode.Trim();
            dr["ProductId"] = stProduct.Trim();
            dr["ProductAmountCode"] = stProductAmountCode.Trim();
            dr["KodKamut"] = stKodKamut.Trim();
            dr["ProductDiscount"] = stProductDiscount.Trim();
            dr["Amount"] = dAmount;
            dr["Price"] = dPrice;
            // The line total is price times amount: 12.5 × 2 stores 25 in TotalSum.
            double dTotalSum = dPrice * dAmount;
            dr["TotalSum"] = dTotalSum;
            // Adding the row assigns the next MyAddress from the auto-increment column.
            SalesDt.Rows.Add(dr);
            //Update the customer credit.
            AccessDAL.Default.CreditToCustomer.CustomerCreditBalance -= dTotalSum;
            // Returns the shared table itself, not a copy. The customer balance has already been
            // lowered by the line total (25 in the example), and the update and delete methods add
            // back the matching amounts.
            return SalesDt;
        }//AddProductToSale
        /*****************************************************
         * Function name: AddCustomerToPitzulDt
         * Description: 
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable AddCustomerToPitzulDt(string stCustomer, string stCustomerName, double dSumKnia, double dSum)
        {
            // Needs PitzulDt from StartPitzulSale. With no catch, a null table or a null string
            // argument throws to the caller.
            DataRow dr = PitzulDt.NewRow();
            dr["Customer"] = stCustomer.Trim();
            dr["CustomerName"] = stCustomerName.Trim();
            dr["TotalSum"] = dSum;
            // Achuz is dSum as a fraction of dSumKnia, so 30 of 120 gives 0.25. A zero dSumKnia
            // stores 0 instead of the Infinity or NaN that double division would give.
            if (dSumKnia == 0)
                dr["Achuz"] = 0;
            else
                dr["Achuz"] = dSum / dSumKnia;
            // The row receives the next MyAddress, the key DeleteRowFromPitzulSale uses.
            PitzulDt.Rows.Add(dr);
            return PitzulDt;
        }//AddCustomerToPitzulDt
        /*****************************************************
         * Function name: DeleteProductFromSale
         * Description: To delete the last row in the sale.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable DeleteProductFromSale()
        {
            try
            {
                // A null or empty sale returns null rather than the table, the same value as the
                // failure path below.
                if (SalesDt == null)
                    return null;
                if (SalesDt.Rows.Count == 0)
                    return null;
                // Index of the last row. The credit is restored from this row's TotalSum before
                // the row is removed.
                int iRows = SalesDt.Rows.Count - 1;
                double dCurrentTotal = 0;
                try
                {
                    // An unreadable TotalSum counts as 0, so the row is still removed but the
                    // balance is not raised.
                    dCurrentTotal = Convert.ToDouble(SalesDt.Rows[iRows]["TotalSum"]);
                }
                catch (Exception ) { dCurrentTotal = 0; }
                //Update the customer credit.
                AccessDAL.Default.CreditToCustomer.CustomerCreditBalance += dCurrentTotal;
                // A row added in this sale leaves Rows at once when deleted, so the next
                // GetLastProduct sees the row before it. The line above raises the balance by the
                // removed total, for example 25.
                SalesDt.Rows[iRows].Delete();
                return SalesDt;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return null;
            }
        }//DeleteProductFromSale
        /*****************************************************
         * Function name: UpdatePrice
         * Description: To update the price of a specific row in the sales table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable UpdatePrice(string stMyAddress, string stPrice)
        {
            try
            {
                // Select on a null SalesDt throws, and the catch then returns SalesDt, which is
                // null in that case.
                DataRow[] drSelRow = SalesDt.Select("MyAddress=" + stMyAddress);
                // Only an address matching exactly one line is changed; otherwise the table is
                // returned untouched.
                if (drSelRow.Length == 1)
                {
                    // Both values are parsed before anything changes, so a non-numeric price ends
                    // in the catch with the row and balance unchanged. double.Parse follows the
                    // current culture's number format.
                    double dNewPrice = double.Parse(stPrice);
                    double dAmount = double.Parse(drSelRow[0]["Amount"].ToString());
                    double dCurrentTotal = 0;
                    try
                    {
                        dCurrentTotal = Convert.ToDouble(drSelRow[0]["TotalSum"]);
                    }
                    catch (Exception ) { dCurrentTotal = 0; }
                    // Worked case: amount 3 at old price 10 has TotalSum 30. A new price of 8
                    // gives 24, a difference of 6, which the next lines add back to the customer
                    // balance.
                    double dPriceToUpdate = dNewPrice * dAmount;
                    // A positive difference means the line got cheaper and returns credit. A price
                    // rise gives a negative difference that lowers the balance.
                    double dPriceDiff = dCurrentTotal - dPriceToUpdate;
                    //Update the customer credit.
                    AccessDAL.Default.CreditToCustomer.CustomerCreditBalance += dPriceDiff;
                    // Price and TotalSum are written after the balance and together, so TotalSum
                    // stays equal to Price times Amount.
                    drSelRow[0]["Price"] = dNewPrice;
                    drSelRow[0]["TotalSum"] = dPriceToUpdate;
                }
                return SalesDt;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return SalesDt;
            }
        }//UpdatePrice
        /*****************************************************
         * Function name: UpdateKamut
         * Description: To update the amount of a specific row in the sales table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable UpdateKamut(string stMyAddress, string stKamut)
        {
            try
            {
                // Same lookup and parse-before-change order as UpdatePrice, but here the quantity
                // changes.
                DataRow[] drSelRow = SalesDt.Select("MyAddress=" + stMyAddress);
                if (drSelRow.Length == 1)
                {
                    double dNewKamut = double.Parse(stKamut);
                    double dPrice = double.Parse(drSelRow[0]["Price"].ToString());
                    double dCurrentTotal = 0;
                    try
                    {
                        dCurrentTotal = Convert.ToDouble(drSelRow[0]["TotalSum"]);
                    }
                    catch (Exception ) { dCurrentTotal = 0; }
                    // Worked case: price 5 with the amount going from 2 to 4 moves TotalSum from
                    // 10 to 20. The difference of −10 lowers the customer balance by 10.
                    double dKamutToUpdate = dPrice * dNewKamut;
                    double dKamutDiff = dCurrentTotal - dKamutToUpdate;
                    //Update the customer credit.
                    AccessDAL.Default.CreditToCustomer.CustomerCreditBalance += dKamutDiff;
                    // Amount and TotalSum are replaced together so the line stays Price × Amount.
                    drSelRow[0]["Amount"] = dNewKamut;
                    drSelRow[0]["TotalSum"] = dKamutToUpdate;
                }
                return SalesDt;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return SalesDt;
            }
        }//UpdateKamut
        /*****************************************************
         * Function name: DeleteRowFromActiveSale
         * Description: To delete a specific row in the sales table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable DeleteRowFromActiveSale(string stMyAddress)
        {
            try
            {
                // Removes the single line with this MyAddress and returns its TotalSum to the
                // customer balance. Zero or several matches leave both unchanged.
                DataRow[] drSelRow = SalesDt.Select("MyAddress=" + stMyAddress);
                if (drSelRow.Length == 1)
                {
                    double dCurrentTotal = 0;
                    try
                    {
                         // An unreadable TotalSum restores 0, but the line is still deleted.
                         dCurrentTotal = Convert.ToDouble(drSelRow[0]["TotalSum"]);
                    }
                    catch (Exception ) { dCurrentTotal = 0; }
                    //Update the customer credit.
                    AccessDAL.Default.CreditToCustomer.CustomerCreditBalance += dCurrentTotal;
                    drSelRow[0].Delete();
                }
                return SalesDt;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return SalesDt;
            }
        }//DeleteRowFromActiveSale
        /*****************************************************
         * Function name: DeleteRowFromPitzulSale
         * Description: To delete a specific row in the pitzul table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public DataTable DeleteRowFromPitzulSale(string stMyAddress)
        {
            try
            {
                // Pitzul rows carry no credit effect, so only the row itself is removed, and only
                // when exactly one row matches.
                DataRow[] drSelRow = PitzulDt.Select("MyAddress=" + stMyAddress);
                if (drSelRow.Length == 1)
                {
                    drSelRow[0].Delete();
                }
                // When discounts are enabled, a right-aligned notice is shown on every call,
                // whether or not a row was found. MessageBox.Show blocks until OK is pressed, so
                // the table is returned only after the notice is dismissed.
                if (BLL.AccessBLL.Default.DiscountEnable)
                    System.Windows.Forms.MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CheckDiscountRows, "בדיקת שורות הנחה")
                   , BLL.AccessBLL.Default.ApplicationDescription, System.Windows.Forms.MessageBoxButtons.OK,
                     System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                      System.Windows.Forms.MessageBoxOptions.RightAlign,false);
                return PitzulDt;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return PitzulDt;
            }
        }//DeleteRowFromPitzulSale(
        /*****************************************************
         * Function name: CreateSalesTable
         * Description: To create the sales table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private DataTable CreateSalesTable()
        {
            // The column names match what AddProductToSale writes and what GetEpt77Ds reads.
            // SetCopyInvoiceRowSql aliases its result columns to the same names.
            DataTable dtSales = new DataTable("SalesTbl");
            dtSales.Columns.Add(new DataColumn("ProductId", System.Type.GetType("System.String")));
            dtSales.Columns.Add(new DataColumn("ProductBarCode", System.Type.GetType("System.String")));
            dtSales.Columns.Add(new DataColumn("ProductName", System.Type.GetType("System.String")));
            dtSales.Columns.Add(new DataColumn("KodKamut", System.Type.GetType("System.String")));
            dtSales.Columns.Add(new DataColumn("Price", System.Type.GetType("System.Double")));
            dtSales.Columns.Add(new DataColumn("Amount", System.Type.GetType("System.Double")));
            dtSales.Columns.Add(new DataColumn("TotalSum", System.Type.GetType("System.Double")));
            // MyAddress numbers the lines of one sale and becomes the shura column of each ept77
            // row.
            dtSales.Columns.Add(new DataColumn("MyAddress", System.Type.GetType("System.Int32")));
            dtSales.Columns["MyAddress"].AutoIncrement = true;
            dtSales.Columns["MyAddress"].AutoIncrementStep = 1;
            dtSales.Columns["MyAddress"].AutoIncrementSeed = 1;

            // ProductAmountCode and ProductDiscount are added after MyAddress, so they follow it
            // in column order.
            dtSales.Columns.Add(new DataColumn("ProductAmountCode", System.Type.GetType("System.String")));
            dtSales.Columns.Add(new DataColumn("ProductDiscount", System.Type.GetType("System.String")));
            return dtSales;
        }//CreateSalesTable
        /*****************************************************
         * Function name: CreatePitzulTable
         * Description: To create the pitzul table.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private DataTable CreatePitzulTable()
        {
            // Built like the sales table, with MyAddress numbering the rows 1, 2, 3 in the order
            // they are added.
            DataTable dtPitzul = new DataTable("PitzulTbl");
            dtPitzul.Columns.Add(new DataColumn("Customer", System.Type.GetType("System.String")));
            dtPitzul.Columns.Add(new DataColumn("CustomerName", System.Type.GetType("System.String")));
            dtPitzul.Columns.Add(new DataColumn("TotalSum", System.Type.GetType("System.Double")));
            dtPitzul.Columns.Add(new DataColumn("MyAddress", System.Type.GetType("System.Int32")));
            // Achuz holds the fraction set in AddCustomerToPitzulDt.
            dtPitzul.Columns.Add(new DataColumn("Achuz", System.Type.GetType("System.Double")));
            dtPitzul.Columns["MyAddress"].AutoIncrement = true;
            dtPitzul.Columns["MyAddress"].AutoIncrementStep = 1;
            dtPitzul.Columns["MyAddress"].AutoIncrementSeed = 1;
            return dtPitzul;
        }//CreatePitzulTable
        /*****************************************************
        * Function name: CreateTableDiscount
        * Description: To create the Discount Parit table.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public DataTable CreateTableDiscount()
        {
            // The collection initializer calls Columns.Add for each entry, giving an empty table
            // of product, barcode, amount, discount and price columns. Their names and types match
            // the same columns of the sales table.
            DataTable dtDiscount = new DataTable("DisTbl")
            {
                Columns = {
                    new DataColumn("ProductId", System.Type.GetType("System.String")),
                    new DataColumn("ProductBarCode", System.Type.GetType("System.String")),
                    new DataColumn("Amount", System.Type.GetType("System.Double")),
                    new DataColumn("ProductDiscount", System.Type.GetType("System.String")),
                    new DataColumn("Price", System.Type.GetType("System.Double"))}
            };
            return dtDiscount;
        }//CreateTableDiscount
        /*****************************************************
         * Function name: UpdateTeudaNumber
         * Description: 
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public void UpdateTeudaNumber(int iTeuda)
        {
            try
            {
                int iLastTeuda = 0;
                RegistryManage rm = new RegistryManage();
                // Reads the last used document number from the Teuda registry value, the same
                // counter the teuda methods below read and advance.
                string stTeuda = rm.Read("Teuda");
                try
                {
                    // Convert.ToInt32 gives 0 for a null string and throws on non-numeric text,
                    // which the catch also turns into 0, so a missing value never blocks the write
                    // below.
                    iLastTeuda = Convert.ToInt32(stTeuda);
                }
                catch (Exception ) { iLastTeuda = 0; }
                // A step back of at most one is allowed. With 105 stored, writing 104 passes
                // because 105 is not greater than 105, but writing 103 fails. The undo calls pass
                // iTeuda − 1 right after GetNextTeudaForMoked, which is exactly a one-step return.
                if (iLastTeuda > (iTeuda + 1))
                {
                    // Logs a marker line and then the call stack, so the log shows which caller
                    // tried to move the number back.
                    BLL.AccessBLL.Default.Log.WriteToFile("Want's to update teuda less than 1 from the last");
                    System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
                    // Frames are logged until the first one without a file name, and none after it
                    // are written.
                    foreach (var frame in st.GetFrames())
                    {
                        if (string.IsNullOrEmpty(frame.GetFileName()))
                        {
                            break;
                        }
                        BLL.AccessBLL.Default.Log.WriteToFile(string.Format("Filename: {0} Method: {1} Line: {2} Column: {3}  "
                            , frame.GetFileName()  // Name of file process, will only have this if compiled in debug mode.  
                            , frame.GetMethod()    // Method name.  
                            , frame.GetFileLineNumber()     // Line number, only if debug and not native code.  
                            , frame.GetFileColumnNumber()
                            ));   // Column, only if debug and not native code.
                    }
                    // The user is shown a fixed message, and Kill then ends this process at once.
                    // The registry keeps its higher number and no later statement runs.
                    BLL.AccessBLL.Default.Screen.ShowMsg("תקלה ברישום תעודה, נא לפנות לדלתא מערכות");
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    return;
                }
                // Any value that passes the check is written, including numbers higher than the
                // stored one.
                rm.Write("Teuda", iTeuda.ToString());
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                // Errors are logged and rethrown, so callers in undo paths see registry failures
                // as exceptions.
                throw;
            }
        }//UpdateTeudaNumber
        /*****************************************************
        * Function name: GetLastTeudaForMoked
        * Description:
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public int GetLastTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stMoked, bool inTran, int iTranIdx)
        {
            try
            {
                // There is one Teuda registry value for every moked and data type.
                RegistryManage rm = new RegistryManage();
                string stTeuda = rm.Read("Teuda");
                // A missing value is logged, the mouse hook is released and exit is requested
                // before the throw.
                if (stTeuda == null)
                {
                    BLL.AccessBLL.Default.Log.WriteToFile(new Exception("Missing Teuda At Reg !!!"));
                    BLL.AccessBLL.Default.StopMouseHook(true);
                    // Application.Exit does not stop this method, so a missing or non-numeric
                    // value is thrown to the caller instead of returning a number.
                    System.Windows.Forms.Application.Exit();
                    throw new Exception("Missing Teuda At Reg !!!");
                }
                int iReturn = 0;
                // TryParse rejects empty or non-numeric text such as 12a. That case follows the
                // same log, unhook, exit and throw path as a missing value.
                if (!int.TryParse(stTeuda, out iReturn))
                {
                    BLL.AccessBLL.Default.Log.WriteToFile(new Exception("Teuda As Invalid Numeric value=" + stTeuda));
                    BLL.AccessBLL.Default.StopMouseHook(true);
                    System.Windows.Forms.Application.Exit();
                    throw new Exception("Teuda As Invalid Numeric value=" + stTeuda);
                }
                // The stored value is returned as is, for example 104; GetNextTeudaForMoked adds
                // the one.
                return iReturn;
            }
            catch (Exception err)
            {
                // The exceptions thrown above also land here, so they are logged a second time
                // before being rethrown.
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                throw;
            }
        }//GetLastTeudaForMoked
        /// <summary>
        /// Shorthand that passes no transaction: false and −1.
        /// </summary>
        public int GetLastTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stMoked)
        {
            return GetLastTeudaForMoked(dt, stMoked, false, -1);
        }//GetLastTeudaForMoked
        /*****************************************************
         * Function name: GetNextTeudaForMoked
         * Description:
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public int GetNextTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stMoked, bool inTran, int iTranIdx)
        {
            try
            {
                // Read, increment, write: with 104 stored, 105 is written back and returned before
                // any document is built. Each caller thus reserves its number at once and must
                // call UpdateTeudaNumber(105 − 1) to give it back on failure.
                int iTeuda = GetLastTeudaForMoked(dt, stMoked, inTran, iTranIdx);
                iTeuda++;
                RegistryManage rm = new RegistryManage();
                // This write skips UpdateTeudaNumber's step-back check; the number only moves
                // forward by one here.
                rm.Write("Teuda", iTeuda.ToString());
                return iTeuda;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                throw;
            }
        }//GetNextTeudaForMoked
        public int GetNextTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stMoked)
        {
            // Shorthand without a transaction, used by UpdateTableWithActiveSale for the first
            // document and for the Xml retry.
            return GetNextTeudaForMoked(dt, stMoked, false, -1);
        }//GetNextTeudaForMoked
        /*****************************************************
         * Function name: GetEpt76Ds
         * Description:
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private Entities.CheckRec GetEpt76Ds(string stMoked, int iTeuda, string stCustomerToCharge
        , string stStorage, string stUserName, string stCustomer, string stComment, double dSchumKnia
        , bool isBitul, string stMokedMakor, string stTeudaMakor)
        {
            // Overload for a document that is not Pitzul; it forwards every argument with isPitzul
            // false.
            return GetEpt76Ds(stMoked, iTeuda, stCustomerToCharge, stStorage, stUserName, stCustomer
                , stComment, dSchumKnia, isBitul, stMokedMakor, stTeudaMakor, false);
                
        }//GetEpt76Ds
        private Entities.CheckRec GetEpt76Ds(string stMoked, int iTeuda, string stCustomerToCharge
        , string stStorage, string stUserName, string stCustomer, string stComment, double dSchumKnia
        , bool isBitul, string stMokedMakor, string stTeudaMakor,bool isPitzul)
        {
            // IsValid starts true and only the outer catch sets it false. The CheckRec carries the
            // built dataset back in Ds.
            Entities.CheckRec cr = new Entities.CheckRec();
            cr.IsValid = true;
            try
            {
                string stTable = "data";
                // The row is built against the Ept76 table schema, so every column name and type
                // matches the target table.
                DataSet ds = SelreTor.DALAccess.Default.Ept76.GetTableSchema(stTable);
                DataRow r76 = ds.Tables[stTable].NewRow();
                // conc, hevra and shana come from the Ept76 accessor as the constructor set them,
                // not from the caller.
                r76["conc"] = SelreTor.DALAccess.Default.Ept76.Conc;
                r76["hevra"] = SelreTor.DALAccess.Default.Ept76.Hevra;
                r76["shana"] = SelreTor.DALAccess.Default.Ept76.Shana;
                r76["moked"] = stMoked;
                r76["teuda"] = iTeuda;
                // Round-tripping today through an OLE Automation date keeps the value at midnight,
                // so d_erua holds only the date and t_erua below holds the time.
                double dToDay = DateTime.Today.ToOADate();
                r76["d_erua"] = DateTime.FromOADate(dToDay);
                try
                {
                    // If the column rejects a DateTime, the catch stores the time as 12-hour
                    // hh:mm:ss text instead.
                    r76["t_erua"] = DateTime.Now;
                }
                catch (Exception ) { r76["t_erua"] = DateTime.Now.ToString("hh:mm:ss"); }
                r76["heshbon"] = stCustomerToCharge;
                r76["machsan"] = stStorage;
                // A fixed one-letter status code. GetEpt77Ds stores the same character in each
                // detail row's stat column.
                r76["sw_tupal"] = "ל";
                // intervene_manually is set to 1 only when the screen allows manual intervention;
                // otherwise it keeps the value NewRow gave it.
                if (BLL.AccessBLL.Default.Screen.CanInterveneManually)
                    r76["intervene_manually"] = 1;
                r76["user_name"] = stUserName;
                r76["kod_kone"] = stCustomer;
                r76["comment_1"] = stComment;
                // A bitul header stores the purchase total negated, so 100 becomes −100.
                if (isBitul)
                    dSchumKnia *= -1;
                r76["schum_knia"] = dSchumKnia;
                int iRows = 0;
                try
                {
                    // A null PaymentDt throws here, and the empty catch leaves the count at 0,
                    // which is treated as no payments.
                    iRows = PaymentDAL.PaymentDt.Rows.Count;
                }
                catch (Exception ) { }
                if (iRows > 0)
                {
                    //The sum of odef are minus so we must - 
                    double odef = 0;
                    // Compute returns DBNull when there is nothing to sum. Its ToString is empty,
                    // TryParse fails and the sum stays 0.
                    double.TryParse(PaymentDAL.PaymentDt.Compute("sum(odef)", string.Empty).ToString(), out odef);
                    double dSumPayment = 0;
                    double.TryParse(PaymentDAL.PaymentDt.Compute("sum(schum_hefresh)", string.Empty).ToString(), out dSumPayment);
                    r76["schum_hefresh"] = dSumPayment.ToString("0.00");
                    // Worked case: schum_knia 100, odef −20 and schum_hefresh 5 give schum_shulam
                    // 100 − 20 − 5 = 75. The three payment values are stored as text with two
                    // decimals.
                    double dSumShulem = dSchumKnia + odef - dSumPayment;
                    r76["schum_shulam"] = dSumShulem.ToString("0.00");
                    r76["odef"] = odef.ToString("0.00");
                }
                else
                    r76["schum_shulam"] = dSchumKnia;
                // A non-blank source moked links this header to an earlier document. A null
                // stMokedMakor throws in Trim, and the outer catch marks the whole record invalid.
                if (stMokedMakor.Trim().CompareTo("") != 0)
                {
                    try
                    {
                        // A failure to set either source column is logged, and building continues
                        // without it.
                        r76["moked_makor"] = stMokedMakor.Trim();
                        r76["teuda_makor"] = stTeudaMakor.Trim();
                    }
                    catch (Exception err)
                    {
                        BLL.AccessBLL.Default.Log.WriteToFile(err);
                    }
                }
                // Pitzul headers get sw_pitzul, and SetCopyInvoiceSql keeps only rows where
                // sw_pitzul is null, so these documents never appear in copy-invoice searches.
                if (isPitzul)
                {
                    string stPitzul = "";
                    // Without a source document the code comes from a configuration parameter,
                    // with a fixed letter when that parameter is blank. With a source document, a
                    // different fixed letter is used.
                    if (stMokedMakor.Trim().CompareTo("") == 0)
                    {
                        stPitzul = AccessDAL.GetParameter("ס-פיצול-ק-ר-אשכולבו");
                        if (stPitzul.Trim().CompareTo("") == 0)
                            stPitzul = "פ";
                    }
                    else
                        stPitzul = "כ";
                    try
                    {
                        r76["sw_pitzul"] = stPitzul;
                    }
                    catch (Exception err)
                    {
                        BLL.AccessBLL.Default.Log.WriteToFile(err);
                    }
                }
                // The finished row is added to the schema dataset and a copy goes into the result,
                // so the returned dataset is independent of the one GetTableSchema gave.
                ds.Tables[stTable].Rows.Add(r76);
                cr.Ds = ds.Copy();
            }
            catch (Exception err)
            { 
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                cr.IsValid = false;
            }
            return cr;
        }//GetEpt76Ds
        /*****************************************************
         * Function name: GetEpt77Ds
         * Description:
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private Entities.CheckRec GetEpt77Ds(DataTable dt, DataRow drTitle)
        {
            // Overload for a normal sale, in which quantities keep their sign.
            return GetEpt77Ds(dt, drTitle, false);
        }//GetEpt77Ds
        /*****************************************************
        * Function name: IsParitMizdamen
        * Description: 
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private bool IsParitMizdamen(string stParit)
        {
            // True when the trimmed product id equals any of three configured product parameters.
            // The parameters are read afresh on every call, and || stops at the first match.
            if (stParit.Trim().CompareTo(AccessDAL.GetParameter("פריט-עבור-מבצע-הנחה").Trim()) == 0 ||
                stParit.Trim().CompareTo(AccessDAL.GetParameter("פריט-עבור-מבצע-כמות").Trim()) == 0 ||
                stParit.Trim().CompareTo(AccessDAL.GetParameter("פריט-עבור-קידום-מכיר").Trim()) == 0)
                return true;
            else
                return false;
        }//IsParitMizdamen
        /*****************************************************
         * Function name: GetEpt77Ds
         * Description:
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private Entities.CheckRec GetEpt77Ds(DataTable dt, DataRow drTitle, bool isBitul)
        {
            // One ept77 row is built for each row of dt, in table order. An exception on any row
            // leaves IsValid false and Ds unset, so no partial dataset is returned.
            Entities.CheckRec cr = new Entities.CheckRec();
            cr.IsValid = true;
            try
            {
                string stTable = "data";
                // Uses the Ept77 schema so column names and types match the detail table.
                DataSet ds = SelreTor.DALAccess.Default.Ept77.GetTableSchema(stTable);
                foreach (DataRow r in dt.Rows)
                {
                    DataRow r77 = ds.Tables[stTable].NewRow();
                    // The five key columns are copied from the header row built by GetEpt76Ds, so
                    // every detail row belongs to that one document.
                    r77["conc"] = drTitle["conc"];
                    r77["hevra"] = drTitle["hevra"];
                    r77["shana"] = drTitle["shana"];
                    r77["moked"] = drTitle["moked"];
                    r77["teuda"] = drTitle["teuda"];
                    // shura takes the line's MyAddress, so the stored line numbers match those
                    // used during the sale, gaps from deletions included.
                    r77["shura"] = r["MyAddress"];
                    r77["parit"] = r["ProductId"];
                    // With discounts enabled, the product name is kept in teur_parit only for
                    // products IsParitMizdamen accepts. SetCopyInvoiceRowSql reads it back as
                    // Teur_Parit_Mivtza.
                    if (BLL.AccessBLL.Default.DiscountEnable)
                    {
                        if (IsParitMizdamen(r["ProductId"].ToString().Trim()))
                            r77["teur_parit"] = r["ProductName"];
                    }
                    double dAmount = Convert.ToDouble(r["Amount"]);
                    if (isBitul)
                        dAmount *= -1;
                    r77["kamut"] = dAmount;
                    // The price keeps its sign, so only kamut carries the reversal.
                    r77["mchir"] = r["Price"];
                    r77["stat"] = "ל";
                    ds.Tables[stTable].Rows.Add(r77);
                }
                cr.Ds = ds.Copy();
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                cr.IsValid = false;
            }
            return cr;
        }//GetEpt77Ds
        /*****************************************************
         * Function name: InsertTablesIntoDataBase
         * Description: Insert the tables into the database.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        private bool InsertTablesIntoDataBase(DataTable dtEpt76, DataTable dtEpt77, DataTable dtEpt761
        , bool isWithMoney,bool inTran,int iTranIdx)
        {
            try
            {
                int iRowAffected = 0;
                DataProperty.DataManage.DataTypes dt = DataProperty.DataManage.DataTypes.DataBase;
                // The order is headers, then details, then payments. Each step runs only if the
                // previous one affected at least one row, and all three pass iTranIdx so the
                // caller can roll back whatever was already written.
                iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                   , dtEpt76, SelreTor.DALAccess.Default.Ept76.TableName, true,iTranIdx);
                if (iRowAffected > 0)
                {
                    iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                        , dtEpt77, SelreTor.DALAccess.Default.Ept77.TableName, true, iTranIdx);
                    if (iRowAffected > 0)
                    {
                        if (isWithMoney)
                        {
                            // Payment rows go to the table named ept761 and are written only when
                            // isWithMoney is set.
                            iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                                , dtEpt761, "ept761", true, iTranIdx);
                            if (iRowAffected > 0)
                                return true;
                        }
                        else
                            return true;
                    }
                }
                // Reached when any insert affected zero rows. Rows inserted before that point are
                // left for the caller's Rollback.
                return false;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return false;
            }
        }//InsertTablesIntoDataBase
       
        /*****************************************************
        * Function name: InsertTablesIntoXmlFiles
        * Description: 
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private bool InsertTablesIntoXmlFiles(DataTable dtEpt76, DataTable dtEpt77, DataTable dtEpt761, bool isWithMoney)
        {
            try
            {
                int iRowAffected = 0;
                DataProperty.DataManage.DataTypes dt = DataProperty.DataManage.DataTypes.Xml;
                // Same three-step order and zero-row checks as the database path, but the Xml
                // calls take no transaction index.
                iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                   , dtEpt76, SelreTor.DALAccess.Default.Ept76.TableName);
                if (iRowAffected > 0)
                {
                    iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                        , dtEpt77, SelreTor.DALAccess.Default.Ept77.TableName);
                    if (iRowAffected > 0)
                    {
                        if (isWithMoney)
                        {
                            iRowAffected = DataProperty.DataManage.Default.InsertRows((int)0, dt
                                , dtEpt761, "ept761");
                            if (iRowAffected > 0)
                                return true;
                        }
                        else
                            return true;
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return false;
            }
        }//InsertTablesIntoXmlFiles
        /*****************************************************
         * Function name: InsertIntoTables
         * Description: Insert the tables into the database.
         * Parameters: 
         * Returns: 
         * Throws: 
         * 
         * ***************************************************/
        public bool InsertIntoTables(DataTable dtEpt76, DataTable dtEpt77, DataTable dtEpt761, bool isWithMoney
        , DataProperty.DataManage.DataTypes dt,bool inTran,int iTranIdx)
        {
            try
            {
                // Picks the target by data type. Nothing, like any value not listed, returns false
                // without writing.
                switch (dt)
                {
                    case DataProperty.DataManage.DataTypes.DataBase:
                        return InsertTablesIntoDataBase(dtEpt76, dtEpt77, dtEpt761, isWithMoney,inTran,iTranIdx);
                    case DataProperty.DataManage.DataTypes.Nothing:
                        return false;
                    case DataProperty.DataManage.DataTypes.Xml:
                        return InsertTablesIntoXmlFiles(dtEpt76, dtEpt77, dtEpt761, isWithMoney);
                }
                return false;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return false;
            }
        }//InsertIntoTables
        /*****************************************************
        * Function name: UpdateTableWithActiveSale
        * Description: Update transaction tables with new sale.
        * Parameters: DataTable dt
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public bool UpdateTableWithActiveSale(DataTable dt, string stMoked, string stCustomer
        , string stCustomerToCharge, string stStorage, string stUserName, string stComment
        , bool withBitul, double dSchumKnia, string stMokedMakor, string stTeudaMakor)
        {
            return UpdateTableWithActiveSale(dt, stMoked, stCustomer, stCustomerToCharge, stStorage, stUserName, stComment
                , withBitul, dSchumKnia, stMokedMakor, stTeudaMakor, false);
        }//UpdateTableWithActiveSale
        public bool UpdateTableWithActiveSale(DataTable dt, string stMoked, string stCustomer
       , string stCustomerToCharge, string stStorage, string stUserName, string stComment
       , bool withBitul, double dSchumKnia, string stMokedMakor, string stTeudaMakor,bool IsPitzul)
        {
            // A missing or empty sale writes nothing and uses no document number, because the
            // number is reserved only further down.
            if (dt == null)
                return false;
            if (dt.Rows.Count == 0)
                return false;
            try
            {
                string stTable = "data";
                // The first attempt always targets the database. dtData switches to Xml only in
                // the fallback branch, and a bitul document later goes to whichever target was
                // used.
                DataProperty.DataManage.DataTypes dtData = DataProperty.DataManage.DataTypes.DataBase;
                //We must get the new teuda number and update the registry
                int iTeuda = GetNextTeudaForMoked(dtData, stMoked);
                //First lets built the transaction tables
                Entities.CheckRec cr = new Entities.CheckRec();
                // These empty datasets are replaced by copies of the built datasets before use.
                DataSet ds76 = new DataSet();
                DataSet ds77 = new DataSet();
                //Build ept76
                cr = GetEpt76Ds(stMoked, iTeuda, stCustomerToCharge, stStorage, stUserName
                  , stCustomer, stComment, dSchumKnia, false, stMokedMakor, stTeudaMakor,IsPitzul);
                // Every failure after the number is reserved hands it back with
                // UpdateTeudaNumber(iTeuda − 1). A registry value of 200 becomes 201 on
                // reservation and returns to 200 here.
                if (!cr.IsValid)
                {
                    UpdateTeudaNumber(iTeuda - 1);
                    return false;
                }
                ds76 = cr.Ds.Copy();
                //Build ept77
                cr = GetEpt77Ds(dt, ds76.Tables[stTable].Rows[0]);
                if (!cr.IsValid)
                {
                    UpdateTeudaNumber(iTeuda - 1);
                    return false;
                }
                ds77 = cr.Ds.Copy();
                //Start the transaction in the report z dll
                if (!AccessDAL.Default.ReportZ.StartTransaction())
                {
                    // The ReportZ transaction is opened before payment rows are built and before
                    // the data transaction. It is committed at the end, right after the data
                    // transaction.
                    BLL.AccessBLL.Default.Log.WriteToFile("Could not start transaction at access database !!!");
                    UpdateTeudaNumber(iTeuda - 1);
                    return false;
                }
                //Build ept761
                DataTable dt761 = null;
                Entities.CheckDataRec cd = new Entities.CheckDataRec();
                // Payment rows are built for this moked and number as a normal, not reversed,
                // document.
                cd = AccessDAL.Default.Payment.GetEpt761DataTable(stMoked, iTeuda, false);
                if (!cd.IsValid)
                {
                    UpdateTeudaNumber(iTeuda - 1);
                    return false;
                }
                // Payment rows are written only when the WithMoney setting is on and the payment
                // layer found rows. Otherwise dt761 stays null and the insert skips the ept761
                // step.
                bool bWithMoney = BLL.AccessBLL.Default.WithMoney;
                if (!cd.IsFound)
                {
                    bWithMoney = false;
                    dt761 = null;
                }
                else
                {
                    dt761 = cd.Dt.Copy();                    
                }
                //Start the transaction in the data dll
                bool inTran = false;
                // The returned index identifies the database transaction that the inserts,
                // Rollback and Commit below share.
                int iTranIdx = DataProperty.DataManage.Default.StartTransaction(); ;
                if (iTranIdx >= 0)
                    inTran = true;
                else
                    inTran = false;
                inTran = true;
                //Insert the tables into the databases only.
                bool isValid = InsertIntoTables(ds76.Tables[stTable], ds77.Tables[stTable], dt761
                    , bWithMoney, dtData,inTran,iTranIdx);
                // On a database failure the number is handed back, both transactions are rolled
                // back, and the whole document is rebuilt for Xml. Since 201 went back to 200, the
                // next call reserves 201 again, so the Xml document gets the same number the
                // database attempt used.
                if (!isValid)
                {
                    inTran = false;
                    UpdateTeudaNumber(iTeuda - 1);
                    DataProperty.DataManage.Default.Rollback(iTranIdx);
                    AccessDAL.Default.ReportZ.RollBack();
                    // From here on dtData is Xml, which also keeps the bitul block below from
                    // calling the database Rollback.
                    dtData = DataProperty.DataManage.DataTypes.Xml;
                    iTeuda = GetNextTeudaForMoked(dtData, stMoked);
                    //Build ept76
                    cr = GetEpt76Ds(stMoked, iTeuda, stCustomerToCharge, stStorage, stUserName
                      , stCustomer, stComment, dSchumKnia, false, stMokedMakor, stTeudaMakor, IsPitzul);
                    // The Xml attempt repeats the same build checks, and each failure gives the
                    // number back and returns false.
                    if (!cr.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        return false;
                    }
                    ds76 = cr.Ds.Copy();
                    //Build ept77
                    cr = GetEpt77Ds(dt, ds76.Tables[stTable].Rows[0]);
                    if (!cr.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        return false;
                    }
                    ds77 = cr.Ds.Copy();
                    //Start the transaction in the report z dll
                    if (!AccessDAL.Default.ReportZ.StartTransaction())
                    {
                        BLL.AccessBLL.Default.Log.WriteToFile("Could not start transaction at access database !!!");
                        UpdateTeudaNumber(iTeuda - 1);
                        return false;
                    }
                    //Build ept761
                    cd = AccessDAL.Default.Payment.GetEpt761DataTable(stMoked, iTeuda, false);
                    if (!cd.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        return false;
                    }
                    if (!cd.IsFound)
                    {
                        bWithMoney = false;
                        dt761 = null;
                    }
                    else
                    {
                        dt761 = cd.Dt.Copy();
                    }
                    //Insert the tables into the xml files.
                    isValid = InsertIntoTables(ds76.Tables[stTable], ds77.Tables[stTable], dt761
                        , bWithMoney, dtData, inTran, -1);
                    // An Xml insert failure rolls back only ReportZ, because the data transaction
                    // was already rolled back above.
                    if (!isValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                }
                // Only the first document's number is kept. With 200 stored on entry,
                // HeshbonitKabala becomes 201 even when a bitul document 202 follows.
                HeshbonitKabala = iTeuda;
                // withBitul writes a second, reversing document right after the first. The header
                // total and every line quantity are negated, and payment rows are built with the
                // reversal flag set.
                if (withBitul)
                {
                    //Get additional teuda number
                    iTeuda = GetNextTeudaForMoked(dtData, stMoked, inTran, iTranIdx);
                    //Build ept76
                    cr = GetEpt76Ds(stMoked, iTeuda, stCustomerToCharge, stStorage, stUserName
                      , stCustomer, stComment, dSchumKnia, true, stMokedMakor, stTeudaMakor,IsPitzul);
                    // Bitul failures roll back the database transaction only on the database path,
                    // while ReportZ is rolled back in every case.
                    if (!cr.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        if (dtData == DataProperty.DataManage.DataTypes.DataBase)
                        DataProperty.DataManage.Default.Rollback(iTranIdx);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                    ds76 = cr.Ds.Copy();
                    //Build ept77
                    cr = GetEpt77Ds(dt, ds76.Tables[stTable].Rows[0], true);
                    if (!cr.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        if (dtData == DataProperty.DataManage.DataTypes.DataBase)
                        DataProperty.DataManage.Default.Rollback(iTranIdx);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                    ds77 = cr.Ds.Copy();
                    //Start the transaction in the report z dll
                    if (!AccessDAL.Default.ReportZ.StartTransaction())
                    {
                        BLL.AccessBLL.Default.Log.WriteToFile("Could not start transaction at access database !!!");
                        UpdateTeudaNumber(iTeuda - 1);
                        if (dtData == DataProperty.DataManage.DataTypes.DataBase)
                        DataProperty.DataManage.Default.Rollback(iTranIdx);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                    //Build ept761
                    cd = AccessDAL.Default.Payment.GetEpt761DataTable(stMoked, iTeuda, true);
                    if (!cd.IsValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        if (dtData == DataProperty.DataManage.DataTypes.DataBase)
                        DataProperty.DataManage.Default.Rollback(iTranIdx);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                    if (!cd.IsFound)
                    {
                        bWithMoney = false;
                        dt761 = null;
                    }
                    else
                    {
                        dt761 = cd.Dt.Copy();
                    }
                    //Insert the tables.
                    isValid = InsertIntoTables(ds76.Tables[stTable], ds77.Tables[stTable], dt761
                        , bWithMoney, dtData, inTran, iTranIdx);
                    // On the database path both documents share iTranIdx, so this rollback also
                    // removes the rows of the first document.
                    if (!isValid)
                    {
                        UpdateTeudaNumber(iTeuda - 1);
                        if (dtData == DataProperty.DataManage.DataTypes.DataBase)
                        DataProperty.DataManage.Default.Rollback(iTranIdx);
                        AccessDAL.Default.ReportZ.RollBack();
                        return false;
                    }
                }
                // Success commits the data transaction and then ReportZ. The Teuda registry value
                // already holds the last number used.
                DataProperty.DataManage.Default.Commit(iTranIdx);
                AccessDAL.Default.ReportZ.Commit();
                return true;
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                // Unexpected exceptions roll back only ReportZ. The data transaction and the
                // registry number are left as they are.
                AccessDAL.Default.ReportZ.RollBack();
                return false;
            }
        }//UpdateTableWithActiveSale
        /*****************************************************
        * Function name: SqlText
        * Description: To double the quotes of a text value for the sql.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private static string SqlText(string stValue)
        {
            // Null becomes an empty string, so the quoted literal stays well formed.
            if (stValue == null)
                return "";
            // Doubling each single quote keeps it inside the SQL string literal, so a'b becomes
            // a''b.
            return stValue.Replace("'", "''");
        }//SqlText
        /*****************************************************
        * Function name: SqlNumber
        * Description: To get a numeric value for the sql, NULL when not numeric.
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private static string SqlNumber(string stValue)
        {
            long lValue;
            // Only text that parses as a whole long is emitted, trimmed and normalized: " 042 "
            // gives 42, while 4x or null gives NULL. In SQL a comparison with NULL matches no row.
            if (stValue != null && long.TryParse(stValue.Trim(), out lValue))
                return lValue.ToString();
            return "NULL";
        }//SqlNumber
        /*****************************************************
        * Function name: SetCopyInvoiceSql
        * Description: 
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private string SetCopyInvoiceSql(string stConc, string stHevra, string stStoreRoom, string stHeshbon, string stDate
            , string stMoked, string stTeuda)
        {
            // Selects one row per header, with its ept01 description, the fixteur form of it, and
            // totals aliased SumAmount, SumOdef and SumHefresh.
            string stSql = "SELECT ept76.moked,ept76.teuda,ept76.shana,ept76.d_erua";
            stSql += ",ept76.t_erua,ept76.kod_kone";
            stSql += ",ept76.comment_1,ept76.user_name,ept01.teur,fixteur(ept01.teur) win_teur";
            stSql += ",ept76.schum_knia SumAmount,ept76.odef SumOdef,ept76.schum_hefresh SumHefresh";
            stSql += " FROM ept76,ept01";
            // conc and hevra are trimmed before quoting, while heshbon, storeroom, date and moked
            // are quoted untrimmed.
            stSql += " WHERE ept76.conc='" + SqlText(stConc.Trim()) + "'";
            stSql += " AND ept76.hevra='" + SqlText(stHevra.Trim()) + "'";
            stSql += " AND ept76.heshbon='" + SqlText(stHeshbon) + "'";
            // The date, moked and teuda filters are added only when non-blank, so a blank date
            // searches all dates. The date is compared as a quoted literal, leaving its conversion
            // to the database.
            if (stDate.Trim().CompareTo("") != 0)
                stSql += " AND ept76.d_erua >= '" + SqlText(stDate) + "'";
            stSql += " AND ept76.machsan='" + SqlText(stStoreRoom) + "'";
            if (stMoked.Trim().CompareTo("") != 0)
                stSql += " AND ept76.moked='" + SqlText(stMoked) + "'";
            if (stTeuda.Trim().CompareTo("") != 0)
                stSql += " AND ept76.teuda= " + SqlNumber(stTeuda);
            // Leaves out the documents GetEpt76Ds marks in sw_pitzul.
            stSql += " AND ept76.sw_pitzul is null";
            stSql += " AND ept01.conc = ept76.conc";
            stSql += " AND ept01.hevra = ept76.hevra";
            // ept01 is joined on kod_taktziv = kod_kone, so a header whose buyer has no ept01 row
            // is not returned.
            stSql += " AND ept01.kod_taktziv = ept76.kod_kone";
            return stSql;
        }
        /*****************************************************
        * Function name: SetCopyInvoiceRowSql
        * Description: 
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        private string SetCopyInvoiceRowSql(string stConc, string stHevra, string stShana, string stMoked, string stTeuda)
        {
            // The aliases reuse the sales table's column names, so a stored document comes back in
            // nearly the shape of a live sale. KodKamut and ProductDiscount are not selected.
            string stSql = "SELECT ept77.parit ProductId,emv012.shem_katzar ProductBarCode";
            stSql += ",emv012.teur_parit_win ProductName";
            stSql += ",emv012.teur_kod_kamut ProductAmountCode,ept77.mchir Price";
            stSql += ",ept77.kamut Amount";
            // TotalSum is recomputed as mchir × kamut, so bitul lines come back negative: −3 × 10
            // gives −30.
            stSql += ",ept77.mchir * ept77.kamut TotalSum,ept77.shura MyAddress";
            // teur_parit is selected as Teur_Parit_Mivtza only when discounts are enabled, the
            // same condition under which GetEpt77Ds stores it.
            if (BLL.AccessBLL.Default.DiscountEnable)
                stSql += ",ept77.teur_parit Teur_Parit_Mivtza";
            stSql += " FROM ept77,emv012";
            stSql += " WHERE ept77.conc = '" + SqlText(stConc) + "'";
            stSql += " AND ept77.hevra = '" + SqlText(stHevra) + "'";
            stSql += " AND ept77.shana = '" + SqlText(stShana) + "'";
            stSql += " AND ept77.moked = '" + SqlText(stMoked) + "'";
            stSql += " AND ept77.teuda = " + SqlNumber(stTeuda);
            stSql += " AND emv012.conc = ept77.conc";
            stSql += " AND emv012.hevra = ept77.hevra";
            // Only lines whose product exists in emv012 for the same conc and hevra are returned.
            stSql += " AND emv012.parit = ept77.parit";
            // Ordered by shura, which is the MyAddress order in which the lines were added.
            stSql += " ORDER BY ept77.shura";
            return stSql;
        }
        /*****************************************************
        * Function name: GetCopyInvoiceRowsDt
        * Description: 
        * Parameters: 
        * Returns: 
        * Throws: 
        * 
        * ***************************************************/
        public DataTable GetCopyInvoiceRowsDt(string stConc, string stHevra, string stShana, string stMoked, string stTeuda)
        {
            // Built outside the try, but SqlText and SqlNumber accept null, so null text arguments
            // do not throw here.
            string stSql = SetCopyInvoiceRowSql(stConc, stHevra, stShana,stMoked, stTeuda);
            try
            {
                // The result table is named SalesTbl, the same name as the live sales table. Any
                // exception is logged and gives null.
                return DataProperty.DataManage.Default.GetDataSet(DataProperty.DataManage.DataTypes.DataBase
                    , stSql, "","SalesTbl").Tables["SalesTbl"];
            }
            catch (Exception err)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(err);
                return null;
            }
        }//GetCopyInvoiceRowsDt
    }//class SalesDAL
}//namespace Shops
