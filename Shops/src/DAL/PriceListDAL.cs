/*
 * Works out product prices from dated price-list tables. est04 rows give a price per list and
 * product, est03 rows link a list to a base list and a percentage, and est02 supplies the digit
 * count that a list's prices are rounded to. Each lookup filters rows by d_tokef against today's
 * date string and takes the newest remaining row. When a list's own row has no numeric mchir, the
 * price comes from its base list with the base percentage applied. The constructor copies the
 * logged-in Conc and Hevra onto the Est03 and Est04 assistants, so later queries through them
 * carry the current login.
 */
using System;
using System.Linq;
using System.Data;
using Shops.BLL;
using DataProperty;
using Shops.Entities;
using nsDataAssistant;
using ApplicationMessages;


namespace Shops.DAL
{
    class PriceListDAL
    {
        #region Properties

        /// <summary>
        /// Both data sets are static, so the instance properties below read and write one value
        /// shared by every PriceListDAL instance.
        /// </summary>
        static DataSet m_Est03Ds = null;
        static DataSet m_Est04Ds = null;
        #endregion

        #region PublicProperties

        public DataSet Est03Ds
        {
            get { return m_Est03Ds; }
            set { m_Est03Ds = value; }

        }

        public DataSet Est04Ds
        {
            get { return m_Est04Ds; }
            set { m_Est04Ds = value; }
        }
        #endregion

        /// <summary>
        /// Ctor.
        /// </summary>
        public PriceListDAL()
        {
            (SelreTor.DALAccess.Default.Est03 as DataAssistant).Conc =
                 AccessBLL.Default.Login.Conc;
            (SelreTor.DALAccess.Default.Est03 as DataAssistant).Hevra =
                       AccessBLL.Default.Login.Hevra;
            (SelreTor.DALAccess.Default.Est04 as DataAssistant).Conc =
                 AccessBLL.Default.Login.Conc;
            (SelreTor.DALAccess.Default.Est04 as DataAssistant).Hevra =
                       AccessBLL.Default.Login.Hevra;

        }
        
        /// <summary>
        /// get the price with the hefresh igul of the mehiron
        /// </summary>
        /// <param name="dPrice"></param>
        /// <param name="stMechiron"></param>
        /// <returns></returns>
        public double GetPriceWithHefreshIgul(double dPrice, string stMechiron)
        {
            // Rounds the price to the digit count stored for the price list in est02. A list
            // without a count, or any failure, leaves the price unchanged.
            try
            {
               int iDigits= GetHefreshIgulToMehiron(stMechiron);

               // -1 is the sentinel GetHefreshIgulToMehiron returns when the list has no usable
               // est02 row or the read failed.
               if (iDigits == -1)
                   return dPrice;

               // Math.Round with a digit count rounds half to even, so 12.5 with 0 digits gives
               // 12. A count above 15 throws, and the catch below turns that into the unrounded
               // price.
               return Math.Round(dPrice,iDigits);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return dPrice;
            }
        }
     
        /// <summary>
        /// GetHefreshIgulToMehiron
        /// </summary>
        /// <param name="stMechiron"></param>
        /// <returns></returns>
        public int GetHefreshIgulToMehiron(string stMechiron)
        {
            try
            {
                string stSql;
                // Reads the est02 row for the current login's Conc and Hevra and the trimmed list
                // code. Single quotes in the code are doubled so they stay inside the SQL literal.
                stSql = "SELECT  * ";
                stSql += " FROM est02";
                stSql += " WHERE conc='" + AccessBLL.Default.Login.Conc + "'";
                stSql += " AND hevra='" + AccessBLL.Default.Login.Hevra + "'";
                stSql += " AND mchiron='" + stMechiron.Trim().Replace("'", "''") + "'";

                DataSet ds;
                ds = DataProperty.DataManage.Default.GetDataSet(stSql, "est02");
                // No usable data set means no rounding rule, which is reported as -1.
                if (!DataProperty.DataManage.Default.CheckDataSet(ds))
                    return -1;
                // Only the first returned row is used. An empty or non-numeric igul_mchir makes
                // Convert.ToInt32 throw, which also ends as -1.
                return Convert.ToInt32(ds.Tables[0].Rows[0]["igul_mchir"].ToString());
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return -1;
            }
        }

        /// <summary>
        /// Get the base Price list
        /// </summary>
        /// <param name="stPriceList"></param>
        public PriceListRec GetBasePriceList(string stPriceList)
        {
            // The record starts unfound, and Found is set only after a current est03 row is read.
            // IsValid is set to false only in the catch, so callers can tell an absent base list
            // from a failed lookup.
            PriceListRec p = new PriceListRec();
            try
            {
                DataSet ds = SelreTor.DALAccess.Default.Est03.GetBasePriceList(stPriceList);
                string stDataColumn = "data";
                if (!(SelreTor.DALAccess.Default.Est03 as DataAssistant).CheckDataSet(ds))
                    return p;

                // Keeps the list's rows whose d_tokef is at or before today and sorts them newest
                // first, so rows[0] is the entry in force. A list with only later-dated rows
                // counts as unfound.
                DataRow[] rows = ds.Tables[stDataColumn].Select("mchiron='" + stPriceList.Trim() + "' and d_tokef <='" +
                    (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "d_tokef desc");
                if (rows.Length == 0)
                    return p;
                p.PriceList = rows[0]["mchiron_basis"].ToString();
                double dAchuzMchiron;
                // A missing or non-numeric achuz_basis is taken as 0, which the pricing methods
                // treat as no adjustment.
                if (!double.TryParse( rows[0]["achuz_basis"].ToString(),out dAchuzMchiron))
                    dAchuzMchiron=0;
                p.DiscountPercentage = dAchuzMchiron;
                p.Found = true;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                p.IsValid = false;
            }
            return p;
        }


        /// <summary>
        /// GetPriceWithAchuzHanacha
        /// </summary>
        /// <param name="dPrice"></param>
        /// <param name="dAchuzHanacha"></param>
        /// <returns></returns>
        private double GetPriceWithAchuzHanachaFromEst04(double dPrice, double dAchuzHanacha)
        {
            // Applies only when the TreatAchuzHanachaEST04 setting is exactly the lowercase string
            // "true". Any other value returns the price untouched.
            if (AccessBLL.Default.TreatAchuzHanachaEST04 == "true")
            {
                if (dAchuzHanacha != 0)
                {
                    // The percentage is the share of the price kept, not removed. For price 200
                    // and 90, dSave is 10, so 20 is subtracted and 180 is returned. A percentage
                    // of 0 skips the step rather than zeroing the price.
                    double dSave = 100 - dAchuzHanacha;
                    double dSavePercentage = (dPrice * dSave / 100);
                    dPrice -= dSavePercentage;
                }
            }
            return dPrice;
        }

        /// <summary>
        /// Get price for product from est04.
        /// </summary>
        /// <param name="stProduct"></param>
        /// <param name="stPriceList"></param>
        /// <param name="dDiscountPercentage"></param>
        public double GetPriceForProductFromEst04(string stProduct,
            string stPriceList, double dDiscountPercentage,
            string stParitMchiron, string stParitToGetMchir)
        {
            try
            {
                DataSet ds = new DataSet();
                string stDataModel = "data";
                DataRow[] rows = null;
                double dPrice;
                string stPrice = "";
                string stBasePriceList = "";
                double dDiscountBasePercentage = 0;

                // A blank list code stops the method with NaN before any query.
                if (stPriceList.Trim().CompareTo("") == 0)
                    return double.NaN;

                ds = SelreTor.DALAccess.Default.Est04.GetPriceDsForProduct(stPriceList, stProduct);

                if (ds == null)
                    return double.NaN;

                rows = ds.Tables[stDataModel].Select("mchiron='" + stPriceList.Trim() + "' and parit='" +
                    stProduct + "' and d_tokef <='" +
                        (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "d_tokef desc");
                
                if (rows.Length > 0)
                {
                    stPrice = rows[0]["mchir"].ToString();
                    // A numeric mchir is the list's own price. The caller's percentage is applied
                    // first, then the row's achuz_hanacha through
                    // GetPriceWithAchuzHanachaFromEst04.
                    if (double.TryParse(stPrice, out dPrice))
                    {
                        #region Discount Percentage
                        // Same keep-share rule as above: 90 keeps 90 percent, so 50 becomes 45,
                        // and 0 means no change.
                        if (dDiscountPercentage != 0)
                        {
                            double dSave = 100 - dDiscountPercentage;
                            double dSavePercentage = (dPrice * dSave / 100);
                            dPrice -= dSavePercentage;
                        }
                        #endregion

                        double dAchuzHanacha = 0;
                        try
                        {
                            dAchuzHanacha = Convert.ToDouble(rows[0]["achuz_hanacha"]);
                        }
                        catch (Exception)
                        {
                            dAchuzHanacha = 0;
                        }

                        return GetPriceWithAchuzHanachaFromEst04(dPrice, dAchuzHanacha);
                    }
                    else
                    {
                        // With no numeric price, the row names a base list and a percentage, and
                        // the recursive call prices stParitToGetMchir in that base list. It passes
                        // an empty stParitMchiron, so a miss there returns NaN instead of taking
                        // the product fallback below.
                        stBasePriceList = rows[0]["mchiron_basis"].ToString();
                        if (!double.TryParse(rows[0]["achuz_basis"].ToString(),out dDiscountBasePercentage))
                            dDiscountBasePercentage=0;

                        return GetPriceForProductFromEst04(stParitToGetMchir, stBasePriceList, dDiscountBasePercentage, "",
                            stParitToGetMchir);
                    }

                }
                else
                {
                    // When the list has no current row for the product, a fallback is possible
                    // only if stParitMchiron is given.
                    if (stParitMchiron.Trim().CompareTo("") == 0)
                        return double.NaN;

                    // The fallback is taken only when this parameter's trimmed value equals the
                    // one-letter string compared below. It then prices stParitMchiron in the same
                    // list with no caller percentage, passing stProduct on as stParitToGetMchir.
                    string stTreatPriceInEst04 = AccessDAL.GetParameter("הצ-מ-ב-ד-פ-מ-אשכולבו");
                    if (stTreatPriceInEst04.Trim().CompareTo("כ") == 0)
                    {
                        return GetPriceForProductFromEst04(stParitMchiron, stPriceList, 0,
                            "", stProduct);
                    }
                    else
                        return double.NaN;

                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing "data" table or column, is logged and
                // reported as NaN.
                AccessBLL.Default.Log.WriteToFile(ex);
                return double.NaN;
            }
        }

        /// <summary>
        /// Looks in est04 first and falls back to est03. Unlike GetPriceForProductFromEst04, it
        /// applies no caller percentage or achuz_hanacha, and it has no exception handler, so
        /// failures reach the caller.
        /// </summary>
        public double GetPriceForProduct(string stPriceList, string stProduct)
        {
            DataSet ds = new DataSet();
            string stDataModel = "data";
            string stBasePriceList = "";
            double dDiscountBasePercentage = 0;
            double dPrice;
            string stPrice = "";
            DataRow[] rows = null;

            ds = SelreTor.DALAccess.Default.Est04.GetPriceDsForProduct(stPriceList, stProduct);

            if (ds == null)
                return double.NaN;

            DataTable ds1 = ds.Tables[stDataModel];

            rows = ds1.
           Select("mchiron='" + stPriceList.Trim() + "' and parit='" +
                stProduct + "' and d_tokef <='" + (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "d_tokef desc");
            if (rows.Length > 0)
            {
                stPrice = rows[0]["mchir"].ToString();
                // A numeric mchir on the list's own current row is returned as is.
                if (double.TryParse(stPrice, out dPrice))
                  return  dPrice;
                else
                {
                    stBasePriceList = rows[0]["mchiron_basis"].ToString();
                    if (!double.TryParse(rows[0]["achuz_basis"].ToString(), out dDiscountBasePercentage))
                        dDiscountBasePercentage = 0;
                    // A row without a price but with a base list is priced from that list's
                    // current row for the same product. If that also yields no number, control
                    // falls through to the est03 path below.
                    if (stBasePriceList.Trim() != "")
                    {
                        ds = SelreTor.DALAccess.Default.Est04.GetPriceDsForProduct(stBasePriceList, stProduct);

                        stPrice =
                           DataManage.Default.GetFieldFromDataSet(ds, "mchiron='" + stBasePriceList.Trim() + "' and parit='" +
                                stProduct + "' and d_tokef <='" +
                                    (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "mchir", "d_tokef desc");

                        // Example: base price 80 with achuz_basis 75 gives dSave 25, so 20 is
                        // subtracted and 60 is returned; an achuz_basis of 0 leaves 80.
                        if (double.TryParse(stPrice, out dPrice))
                        {

                            if (dDiscountBasePercentage != 0)
                            {
                                double dSave = 100 - dDiscountBasePercentage;
                                double dSavePercentage = (dPrice * dSave / 100);
                                dPrice -= dSavePercentage;
                            }
                            
                            return dPrice;
                        }
                    }
                }
            }
            //if not found in Est04
            ds = SelreTor.DALAccess.Default.Est03.GetBasePriceList(stPriceList);
            // Reached when est04 has no current row for the list and product, or when neither the
            // row nor its base list gave a number.
            if (!(SelreTor.DALAccess.Default.Est03 as DataAssistant).CheckDataSet(ds))
                return double.NaN;

            DataTable ds3 = ds.Tables[stDataModel];
            // The newest est03 row in force for the list supplies the base list and the
            // percentage; finding none gives NaN.
            rows = ds3.Select("mchiron='" + stPriceList.Trim() + "' and d_tokef <='" +
               (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "d_tokef desc");
            if (rows.Length == 0)
                return double.NaN;

            stBasePriceList = rows[0]["mchiron_basis"].ToString();
            if (!double.TryParse(rows[0]["achuz_basis"].ToString(), out dDiscountBasePercentage))
                dDiscountBasePercentage = 0;

            // The product is looked up in the base list only, one level deep, with no further
            // base-list chaining.
            ds = SelreTor.DALAccess.Default.Est04.GetPriceDsForProduct(stBasePriceList, stProduct);

            stPrice =
                DataManage.Default.GetFieldFromDataSet(ds, "mchiron='" + stBasePriceList.Trim() + "' and parit='" +
                     stProduct + "' and d_tokef <='" +
                         (SelreTor.DalEst03.Default as DataAssistant).GetStringDateOfToday() + "'", "mchir", "d_tokef desc");
            if (!double.TryParse(stPrice, out dPrice))
                return double.NaN;

            if (dDiscountBasePercentage != 0)
            {
                double dSave = 100 - dDiscountBasePercentage;
                double dSavePercentage = (dPrice * dSave / 100);
                dPrice -= dSavePercentage;
            }
            return dPrice;
        }

        /// <summary>
        /// Check if valid pwd to change prkoductr price
        /// </summary>
        /// <param name="stPwd"></param>
        /// <returns></returns>
        public bool CheckIfValidPwdToChangePriceToProduct(string stPwd)
        {
            try
            {
                // An empty or whitespace password is refused without reading the parameter.
                if (stPwd.Trim().CompareTo("") == 0)
                    return false;
                string stParamPwd = AccessDAL.GetParameter("סיסמת-ש-מחיר-אשכולבו");
                // The input is compared with the stored parameter as given, untrimmed, so
                // surrounding spaces make an otherwise matching entry fail.
                if (stParamPwd.CompareTo(stPwd) == 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the parameter, refuses the change.
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }
    }
}
