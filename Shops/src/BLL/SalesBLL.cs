namespace Shops.BLL
{
	#region "Using"
	using System;
	using System.Data;
	using System.Windows.Forms;
	using DataProperty;
	#endregion
	
	/// <summary>
	/// Sales Business Logic Layer Class.
	/// </summary>
    internal class SalesBLL
	{
        /// <summary>
        /// Add Product to Active Sale.
        /// </summary>
        /// <param name="stProduct">Product (ID/ BarKod).</param>
        /// <param name="dAmount">Product Amount.</param>
        /// <param name="dPrice">Product Price.</param>
        /// <param name="stTeurMizdamen">Product Description.</param>
        /// <param name="bIsCancelTeuda">Is Cancel Teuda.</param>
        /// <returns>Return Dataset - Product Addition Confirmation,</returns>
        public DataTable AddProductToSale(string stProduct, double dAmount, double dPrice, string stTeurMizdamen, bool bIsCancelTeuda)
        {
            string stDescription = "";
            string stAmountCode = "";
            string stAmountDetails = "";
            string stProductId = "";
            // A non-empty stTeurMizdamen replaces the stored description; only an exactly empty
            // string makes it look up the product.
            if (stTeurMizdamen.CompareTo("") == 0)
                stDescription = AccessBLL.Default.Products.GetProductDescription(stProduct);
            else
                stDescription = stTeurMizdamen;
            stAmountCode = AccessBLL.Default.Products.GetProductAmountCodeDescription(stProduct);
            stAmountDetails = AccessBLL.Default.Products.GetProductKodKamut(stProduct);
            // stProduct may be an ID or a barcode. The resolved ID, not the input, is what later
            // checks and storage use.
            stProductId = AccessBLL.Default.Products.GetProductId(stProduct);
            // When the local lookup gives a blank ID, the ID is taken from the Emt01 source for
            // the current Conc and Hevra.
            if (stProductId.Trim().CompareTo("") == 0) // if Current product exist only in the moked product.
                stProductId = DAL.AccessDAL.Default.Products.GetPruductIDFromEmt01(AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra, stProduct);
            // This fallback runs after the ID lookup so it can use the resolved stProductId.
            if (stAmountCode.Trim().CompareTo("") == 0) // if Current product exist only in the moked product.
                stAmountCode = DAL.AccessDAL.Default.Products.GetKodKamutForProduct(AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra, stProductId);
            // Discount
            string stDiscount = "";
            if (AccessBLL.Default.DiscountEnable)
            {
                stDiscount = DAL.AccessDAL.Default.Products.GetProductDiscount(stProductId);
                // Trimmed before comparing, because the special item codes are matched exactly and
                // padding would defeat the match.
                stProductId = stProductId.Trim();
                // Special discount, operation quantity and promotion items are stored as negative
                // amounts so they reduce the sale. A cancel teuda keeps the sign as given, and an
                // amount already negative or zero is left unchanged. For example, 2 becomes -2.
                if (stProductId.CompareTo(AccessBLL.Default.ItemSpecialDiscount) == 0 || stProductId.CompareTo(AccessBLL.Default.ItemOperationQuantity) == 0 || stProductId.CompareTo(AccessBLL.Default.PromotionItem) == 0)
                {
                    if(!bIsCancelTeuda)
                    {
                        if (dAmount > 0)
                            dAmount *= -1;
                    }
                }
            }
            // The last empty argument is passed as is. The price is never altered here, so only
            // the amount's sign carries the discount.
            return DAL.AccessDAL.Default.Sales.AddProductToSale(stDescription, stProductId, stProduct, stAmountCode, dAmount, dPrice, stAmountDetails, stDiscount, "");
        }

        /// <summary>
        /// Delete last Product from Active Sale.
        /// </summary>
        /// <returns>Return Dataset - Product Deletion Confirmation.</returns>
        public DataTable DeleteProductFromSale()
        {
            return DAL.AccessDAL.Default.Sales.DeleteProductFromSale();
        }

        /// <summary>
        /// Delete Row By Address From Active Sale.
        /// </summary>
        /// <param name="stMyAddress">Address in Sale Grid.</param>
        /// <returns>Return Dataset - Product Deletion Confirmation.</returns>
        public DataTable DeleteRowFromActiveSale(string stMyAddress)
        {
            //Check if there is discounts rows.
            if (AccessBLL.Default.DiscountEnable)
                MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CheckDiscountRows, "בדיקת שורות הנחה"), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
            return DAL.AccessDAL.Default.Sales.DeleteRowFromActiveSale(stMyAddress);
        }

        /// <summary>
        /// Get Not Found Product Text: Amount, Price And Product.
        /// </summary>
        /// <param name="stMyAddress">Not Found Product Address In Active Sale.</param>
        /// <returns>Not Found Product Text: Amount, Price And Product.</returns>
        public string GetProductByAddress(string stMyAddress)
        {
            return DAL.AccessDAL.Default.Sales.GetProductByAddress(stMyAddress);
        }

        /// <summary>
        /// Get Not Found Product Text: Amount, Price And Product(id/barkod).
        /// </summary>
        /// <param name="stMyAddress">Not Found Product Address(row nuember in the Dataset).</param>
        /// <returns>Not Found Product Text: Amount, Price And Product(id/barkod).</returns>
        public string GetProductIDByAddress(string stMyAddress)
        {
            return DAL.AccessDAL.Default.Sales.GetProductIDByAddress(stMyAddress);
        }

        /// <summary>
        /// Start New Sale Dataset.
        /// </summary>
        /// <returns>No Returned Value.</returns>
        public void StartNewSale()
        {
            DAL.AccessDAL.Default.Sales.StartNewSale();
        }

        /// <summary>
        /// Get Last Sale Product.
        /// </summary>
        /// <returns>Last Sale Product.</returns>
        public string GetLastProduct()
        {
            return DAL.AccessDAL.Default.Sales.GetLastProduct();
        }

        /// <summary>
        /// Get Last Sale Product ID.
        /// </summary>
        /// <returns>Last Sale Product ID.</returns>
        public string GetLastProductID()
        {
            return DAL.AccessDAL.Default.Sales.GetLastProductID();
        }

        /// <summary>
        /// Update Traking With Active Sale.
        /// </summary>
        /// <param name="stCustomer">Customer ID.</param>
        /// <param name="stCustomerToCharge">Customer Number To Charge.</param>
        /// <param name="stComment">Sale's Comment.</param>
        /// <param name="withBitul">With Bitul.</param>
        /// <param name="dSchumKnia"></param>
        /// <param name="stMokedMakor">Moked Makor.</param>
        /// <param name="stTeudaMakor">Teuda Makor.</param>
        /// <returns>True- The Actions Were Successful; Else- False.</returns>
        public bool UpdateTableWithActiveSale(string stCustomer, string stCustomerToCharge, string stComment, bool withBitul, double dSchumKnia, string stMokedMakor, string stTeudaMakor)
        {
            // Update 
            return DAL.AccessDAL.Default.Sales.UpdateTableWithActiveSale(DAL.AccessDAL.Default.Sales.SalesDt, AccessBLL.Default.Moked, stCustomer, stCustomerToCharge, AccessBLL.Default.StoreRoom, AccessBLL.Default.Login.UserName, stComment, withBitul, dSchumKnia, stMokedMakor, stTeudaMakor);
        }

        /// <summary>
        /// Get Total Shopping To Month By Cash Customer.
        /// </summary>
        /// <param name="stCustomerId">Row id.</param>
        /// <returns>Return Total Shopping To Current Month.</returns>
        public double GetTotalShoppingToMonth(string stCustomerId)
        {
            return DAL.AccessDAL.Default.Sales.GetTotalShoppingToMonth(stCustomerId, AccessBLL.Default.StoreRoom);
        }

        /// <summary>
        /// Get Total Shopping To Current Month By Buyer Customer.
        /// </summary>
        /// <param name="stCustomerId">Row id.</param>
        /// <returns>Return Total Shopping To Current Month About Responsibility Customer.</returns>
        public double getTotalShoppingToMonthToBuyer(string stCustomerId)
        {
            return DAL.AccessDAL.Default.Sales.getTotalShoppingToMonthToBuyer(stCustomerId, AccessBLL.Default.StoreRoom);
        }
        
        /// <summary>
        /// Update Traking With Active Sale - Pitzul Method.
        /// </summary>
        /// <param name="stCustomer">Customer ID.</param>
        /// <param name="stCustomerToCharge">Customer Number To Charge.</param>
        /// <param name="stComment">Sale's Comment.</param>
        /// <param name="withBitul">With Bitul.</param>
        /// <param name="dSchumKnia"></param>
        /// <param name="stMokedMakor">Moked Makor.</param>
        /// <param name="stTeudaMakor">Teuda Makor.</param>
        /// <returns>True- The Actions Were Successful; Else- False.</returns>
        public bool UpdateTableWithActiveSaleWithPitzul(string stCustomer, string stCustomerToCharge, string stComment, bool withBitul, double dSchumKnia, string stMokedMakor, string stTeudaMakor)
        {
            // No split table or an empty one means there is nothing to split, so nothing is saved
            // and false is returned.
            if (DAL.AccessDAL.Default.Sales.PitzulDt == null)
                return false;
            if (DAL.AccessDAL.Default.Sales.PitzulDt.Rows.Count == 0)
                return false;
            try
            {
                // Make Dataset Copy.
                System.Data.DataTable xTotalSalePitzul = DAL.AccessDAL.Default.Sales.SalesDt.Copy();
                double dTotalSum = 0;
                double dAchuz = 0;
                double dCurrentPrice = 0;
                double dCurrentAmount = 0;
                double dCurrentPriceWithAchuz = 0;
                bool bResult = false;
                string stCustomerNumber = "";

                // Get Pitzul Detalis: Consumer Key, Total Suam And Discount.
                DataRow[] pitzulRows = DAL.AccessDAL.Default.Sales.PitzulDt.Select("Customer=" + stCustomerToCharge);
                // Only an exact single match is used. No match or duplicates give a sum and Achuz
                // of zero, which zeroes every line price below.
                if (pitzulRows.Length == 1)
                {
                    // Total Sum.
                    try
                    {
                        dTotalSum = Convert.ToDouble(pitzulRows[0]["TotalSum"]);
                    }
                    catch (Exception Err)
                    {
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dTotalSum = 0;
                    }
                    // Pitzul Discount.
                    try
                    {
                        // Achuz multiplies the price directly as a factor, not as a percent off.
                        // For example, price 50 with Achuz 0.9 gives 45, and with amount 2 gives
                        // TotalSum 90.
                        dAchuz = Convert.ToDouble(pitzulRows[0]["Achuz"]);
                    }
                    catch (Exception Err)
                    {
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dAchuz = 0;
                    }
                }
                else
                {
                    dTotalSum = 0;
                    dAchuz = 0;
                }

                // Sale: Change Price According To Discount.
                foreach (DataRow row in xTotalSalePitzul.Rows)
                {
                    try // Price.
                    {
                        dCurrentPrice = Convert.ToDouble(row["Price"]);
                    }
                    catch (Exception Err)
                    {
                        // A price or amount that cannot be read is logged and treated as 0, so
                        // that line saves with a zero total instead of stopping the split.
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dCurrentPrice = 0;
                    }
                    try // Amount.
                    {
                        dCurrentAmount = Convert.ToDouble(row["Amount"]);
                    }
                    catch (Exception Err)
                    {
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dCurrentAmount = 0;
                    }
                    // Calculate Price With Discount Pitzul.
                    dCurrentPrice = dCurrentPrice * dAchuz;
                    row["Price"] = dCurrentPrice;
                    dCurrentPriceWithAchuz = dCurrentPrice * dCurrentAmount;
                    row["TotalSum"] = dCurrentPriceWithAchuz;
                }
                // AcceptChanges marks the edited rows as unchanged before the copy is passed on to
                // be saved.
                xTotalSalePitzul.AcceptChanges();

                // Save: Copy - First Consumer.
                bResult = DAL.AccessDAL.Default.Sales.UpdateTableWithActiveSale(xTotalSalePitzul, AccessBLL.Default.Moked, stCustomerToCharge, stCustomerToCharge, AccessBLL.Default.StoreRoom, AccessBLL.Default.Login.UserName, stComment, withBitul, dTotalSum, "", "", true);
                // Any save failure stops the process. Copies already saved for earlier customers
                // are not undone.
                if (!bResult)
                    return false;

                // Get Makav: First Consumer.
                string stMokedId = AccessBLL.Default.Moked;
                // The teuda just saved for the first customer is read back as the source teuda, so
                // this must run directly after that save.
                int iTeudaMakav = DAL.AccessDAL.Default.Sales.GetLastTeudaForMoked(DataManage.DataTypes.DataBase , "");

                // Other Consumers.
                pitzulRows = DAL.AccessDAL.Default.Sales.PitzulDt.Select("Customer<>" + stCustomerToCharge);
                for (int i = 0; i < pitzulRows.Length; i++)
                {
                    // Total Sum.
                    try
                    {
                        dTotalSum = Convert.ToDouble(pitzulRows[i]["TotalSum"]);
                    }
                    catch (Exception Err)
                    {
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dTotalSum = 0;
                    }
                    // Get discount.
                    try
                    {
                        dAchuz = Convert.ToDouble(pitzulRows[i]["Achuz"]);
                    }
                    catch (Exception Err)
                    {
                        AccessBLL.Default.Log.WriteToFile(Err);
                        dAchuz = 0;
                    }
                    stCustomerNumber = pitzulRows[i]["Customer"].ToString().Trim();

                    // Change Prices: Make Discount.
                    xTotalSalePitzul.Clear();
                    xTotalSalePitzul = DAL.AccessDAL.Default.Sales.SalesDt.Copy();
                    foreach (DataRow row in xTotalSalePitzul.Rows)
                    {
                        // Try get Price.
                        try
                        {
                            dCurrentPrice = Convert.ToDouble(row["Price"]);
                        }
                        catch (Exception Err)
                        {
                            AccessBLL.Default.Log.WriteToFile(Err);
                            dCurrentPrice = 0;
                        }
                        // Try to get Amount.
                        try
                        {
                            dCurrentAmount = Convert.ToDouble(row["Amount"]);
                        }
                        catch (Exception Err)
                        {
                            AccessBLL.Default.Log.WriteToFile(Err);
                            dCurrentAmount = 0;
                        }
                        // Calc Price and make discount.
                        dCurrentPrice = dCurrentPrice * dAchuz;
                        // Change Altered Row.
                        row["Price"] = dCurrentPrice;
                        row["TotalSum"] = dCurrentPrice * dCurrentAmount;
                    }
                    xTotalSalePitzul.AcceptChanges();

                    // Save Copy.
                    bResult = DAL.AccessDAL.Default.Sales.UpdateTableWithActiveSale(xTotalSalePitzul, AccessBLL.Default.Moked, stCustomerToCharge, stCustomerNumber, AccessBLL.Default.StoreRoom, AccessBLL.Default.Login.UserName, stComment, withBitul, dTotalSum, stMokedId, iTeudaMakav.ToString(), true);
                    if (!bResult)
                        return false;
                }
                return true;
            }
            catch (Exception Err)
            {
                AccessBLL.Default.Log.WriteToFile(Err);
                return false;
            }
        }

        /// <summary>
        /// Get Result: Copy Invoice Forms.
        /// </summary>
        /// <param name="stHeshbon">User Input.</param>
        /// <param name="stDate">User Input.</param>
        /// <param name="stMoked">User Input.</param>
        /// <param name="stTeuda">User Input.</param>
        /// <returns>True- There Is Result; Else- There Isn't.</returns>
        public bool GetSearchCopyInvoiceDs(string stHeshbon, string stDate, string stMoked, string stTeuda)
        {
            try
            {
                // The invoice copy search runs only against an SQL data source; any other data
                // type shows a connection message and returns false.
                if (DataManage.Default.DataType == DataManage.DataTypes.DataBase)
                {
                    if (DAL.AccessDAL.Default.Sales.GetSearchCopyInvoiceDs(AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra, AccessBLL.Default.StoreRoom, stHeshbon, stDate, stMoked, stTeuda))
                    {
                        // A successful query with no usable rows in SearchDs still counts as no
                        // result and shows the same message.
                        if (DataManage.Default.CheckDataSet(DAL.AccessDAL.Default.Sales.SearchDs))
                            return true;
                        AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.NoDetailsForInvoiceToHeshbon);
                        return false;
                    }
                    AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Sales.NoDetailsForInvoiceToHeshbon);
                    return false;
                }
                else
                {
                    AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Screen.MustHaveConnectionToDataBase);
                    return false;
                }
            }
            catch (Exception Err)
            {
                AccessBLL.Default.Log.WriteToFile(Err);
                // Errors are shown to staff with the method name added, as well as logged, and
                // give false.
                AccessBLL.Default.Screen.ShowMsg(Err.Message + " At GetSearchCopyInvoiceDs -SalesBll");
                return false;
            }
        }

        /// <summary>
        /// Get Search Result DataSet.
        /// </summary>
        /// <returns>Search Result DataSet.</returns>
        public DataSet GetSearchCopyInvoiceDataSet()
        {
            // Returns the shared SearchDs as it was left by the last search call, so it must
            // follow GetSearchCopyInvoiceDs.
            return DAL.AccessDAL.Default.Sales.SearchDs;
        }

        /// <summary>
        /// Get Invoice Rows.
        /// </summary>
        /// <param name="stConc">Current Storage.</param>
        /// <param name="stHevra">Current Compony.</param>
        /// <param name="stShana">Current Year.</param>
        /// <param name="stMoked">Current Esek.</param>
        /// <param name="stTeuda">Current Teuda.</param>
        /// <returns>Invoice Rows.</returns>
        public DataTable GetCopyInvoiceRowsDt(string stConc, string stHevra, string stShana, string stMoked, string stTeuda)
        {
            return DAL.AccessDAL.Default.Sales.GetCopyInvoiceRowsDt(stConc, stHevra, stShana, stMoked, stTeuda);
        }
	}
}
