using System;
using System.Collections.Generic;
using System.Data;
using DataProperty;
using SelreTor;
using nsDataAssistant;

namespace Shops.DAL
{
    class ProductsDAL
    {
         /// <summary>
         /// Static, so every ProductsDAL instance shares one product set. The shortcut set below is
         /// per instance.
         /// </summary>
         private static DataSet m_productDs = null;

        /// <summary>
        /// Sets Default Connecion_string for this instance
        /// </summary>
        public ProductsDAL()
        {
            DALAccess.Default.Emv012.Conc = BLL.AccessBLL.Default.Login.Conc;
            DALAccess.Default.Emv012.Hevra = BLL.AccessBLL.Default.Login.Hevra;
        }

        #region Properties

        public DataSet ProductDs
        {
            get { return m_productDs; }
            set { m_productDs = value; }
        }

        private DataSet m_ProductShortcutDs = null;

        public DataSet ProductShortcutDs
        {
            get { return m_ProductShortcutDs; }
            set { m_ProductShortcutDs = value; }
        }
        #endregion //Properties

        /// <summary>
        /// Doubles the quotes of a value that is put into the sql
        /// </summary>
        /// <param name="stValue"></param>
        /// <returns></returns>
        private static string EscapeSql(string stValue)
        {
            return stValue == null ? "" : stValue.Replace("'", "''");
        }

        /// <summary>
        /// Sets the ProductShortcutDs 
        /// with all the products in the StoreRoom
        /// </summary>
        /// <param name="stStoreRoom"></param>
        /// <param name="stSetNum"></param>
        public void SetProductShortcutDataSet(string stStoreRoom, string stSetNum)
        {
            // May become null when the set has no rows or the query fails.
            ProductShortcutDs = getStoreRoomProductsDs(stStoreRoom, stSetNum);
        }

        /// <summary>
        /// Gets and Set ProductDs according to productStartWith
        /// </summary>
        /// <param name="stProductStartWith"></param>
        /// <returns></returns>
        public DataSet GetProducts(string stProductStartWith)
        {
            ProductDs = 
                DALAccess.Default.Emv012.GetProductLike(stProductStartWith);
            // The same DataSet is filtered in place, so ProductDs itself keeps only the open
            // products.
            return GetOnlyOpenProducts(ProductDs);
        }

        /// <summary>
        /// return the DataSet of only the products that 
        /// are open in emt01
        /// </summary>
        /// <param name="dsProduct"></param>
        /// <returns></returns>
        private DataSet GetOnlyOpenProducts(DataSet dsProduct)
        {
            try
            {
                string strTable = "data";

                //Control
                if (!DALAccess.Default.CheckDataSet(dsProduct))
                    return dsProduct;

                // Clone copies the schema only. The matching rows are imported one by one.
                DataTable dtNew = dsProduct.Tables[strTable].Clone();
                dtNew.TableName = strTable;


                DataRow dr;

                // Drops rows whose matzav is either of the two listed closed states.
                DataRow[] ra = dsProduct.Tables[strTable].Select("matzav<>'סגור' and matzav<>'סגור-לקלט'");
                for (int i = 0; i < ra.Length; i++)
                {
                    dr = ra[i];
                    dtNew.ImportRow(dr);
                }
                // The old "data" table is swapped for the filtered one under the same name, so
                // readers that look up "data" still find it.
                dsProduct.Tables.Remove(strTable);
                dsProduct.Tables.Add(dtNew);
                return dsProduct;
            }
            catch (Exception ex)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(ex);
                return dsProduct;
            }
        }

        /// <summary>
        /// Check if the product exssesits in the data 
        /// set with use of product desc_short
        /// </summary>
        /// <param name="stProductShemKatzar"></param>
        /// <returns></returns>
        public bool IsProductExists(string stProductShemKatzar)
        {
            //Discount ids are not exists in the emt01
            //Update the product to true if the product is one of following:

            if (BLL.AccessBLL.Default.DiscountEnable)
            {
                // Discount items are not in the product set, so their ids are looked up in emt01
                // before the set is checked.
                string id = GetPruductIDFromEmt01(BLL.AccessBLL.Default.Login.Conc,
                                          BLL.AccessBLL.Default.Login.Hevra,
                                          stProductShemKatzar ).Trim();
                if (id.CompareTo(BLL.AccessBLL.Default.ItemSpecialDiscount) == 0 ||
                   id.CompareTo(BLL.AccessBLL.Default.ItemOperationQuantity) == 0 ||
                    id.CompareTo(BLL.AccessBLL.Default.PromotionItem) == 0)
                    return true;
            }


            // With no product set loaded this returns false, even for a code the shortcut set
            // would match.
            if (!DALAccess.Default.CheckDataSet(ProductDs))
                return false;

            string stProductId = "";
            //update ProductId According to ShortKod Dataset
            if ((AccessDAL.Default.StoreRoom.GotShortcutKeys) &&
                BLL.AccessBLL.Default.Screen.ShortcutCurrentSet.CompareTo("MidanexDefault") !=0)
            {
                // Shortcut codes are searched only when the store room has shortcut keys and the
                // current set is not "MidanexDefault".
                stProductId = DataManage.Default.
                    GetFieldFromDataSet(ProductShortcutDs,
                    "short_kod='" + EscapeSql(stProductShemKatzar) + "'", "parit");
                if (stProductId.Trim().CompareTo("") != 0)
                    return true;
            }

            //Routear to Desc mode
            stProductId = DALAccess.Default.
                GetFieldFromDataSet(ProductDs,
                "shem_katzar='" + EscapeSql(stProductShemKatzar.Trim()) + "'", "parit");

            //Check if the productId is valid and not 0
            if (stProductId.Trim().CompareTo("") == 0)
                return false;

            return true;
        }

        /// <summary>
        /// returns the product code from the ProductDs (barcode)
        /// </summary>
        /// <param name="stProductShemKatzar"></param>
        /// <returns></returns>
        public string GetProductCode(string stProductShemKatzar)
        {
            // Same order as IsProductExists, shortcut set first and then short name. Here the
            // short name is not trimmed.
            string stProductId = "";
            //enter the search mode only when ShotCut Keys are active(to save time)
            if ((AccessDAL.Default.StoreRoom.GotShortcutKeys) &&
                 BLL.AccessBLL.Default.Screen.ShortcutCurrentSet.CompareTo("MidanexDefault") != 0)
            {
                stProductId = DataManage.Default.
                    GetFieldFromDataSet(ProductShortcutDs, 
                    "short_kod='" + EscapeSql(stProductShemKatzar) + "'", "parit");
                if (stProductId.Trim().CompareTo("") != 0)
                    return stProductId;

            }
            //Routear to Desc mode
            return DataManage.Default.
                GetFieldFromDataSet(ProductDs, 
                "shem_katzar='" + EscapeSql(stProductShemKatzar) + "'", "parit");
        }

        /// <summary>
        /// Returns if Product got discount
        /// </summary>
        /// <param name="stProductId"></param>
        /// <returns></returns>
        public string GetProductDiscount(string stProductId)
        {
            // Returns "" unless the product is in the loaded ProductDs.
            return DataManage.Default.GetFieldFromDataSet(
                ProductDs,
                "parit='" + stProductId + "'",
                "parit_mivtza");
        }

        /// <summary>
        /// returns the product amount code description
        /// </summary>
        /// <param name="stProduct"></param>
        /// <returns></returns>
        public string GetProductAmountCodeDescription(string stProduct)
        {
            return GetProductField(stProduct, "teur_kod_kamut");
        }

        public string GetProductParitMchiron(string stProduct)
        {
            return GetProductField(stProduct, "parit_mchiron");
        }



        /// <summary>
        /// returns a field of the product
        /// </summary>
        /// <param name="stParit"></param>
        /// <param name="stField"></param>
        /// <returns></returns>
        private string GetProductField(string stParit, string stField)
        {
            // When nothing is loaded, only this product is fetched, filtered to open status, and
            // read from a local set, so the shared ProductDs is left as it was.
            if (!(DALAccess.Default.Emv012.CheckDataSet(ProductDs)))
            {
                //add status control
                DataSet dsSingle = GetOnlyOpenProducts(DALAccess.Default.Emv012.GetProduct(stParit));
                // Row 0 is this product, because only it was fetched.
                if (!(DALAccess.Default.Emv012.CheckDataSet(dsSingle)))
                    return "";
                else
                    return dsSingle.Tables["data"].Rows[0][stField].ToString();
            }
            else
            {
                // Returns "" when the product is not in the loaded set.
                DataRow[] drs = ProductDs.Tables["data"].Select("parit='"+stParit+"'");
                if (drs.Length == 0)
                    return "";
                else
                    return drs[0][stField].ToString();
            }
        }

        /// <summary>
        /// Gets Product Kod_kamut
        /// </summary>
        /// <param name="stParit"></param>
        /// <returns></returns>
        public string GetProductAmountCode(string stParit)
        {
            return GetProductField(stParit, "kod_kamut");
        }


        /// <summary>
        /// Gets Product Desc
        /// </summary>
        /// <param name="stParit"></param>
        /// <returns></returns>
        public string GetProductDescription(string stParit)
        {
            return GetProductField(stParit, "teur_parit_win");
        }

        /// <summary>
        /// returns the store room product sour datasource
        /// (for the front panel shortcut keys)
        /// </summary>
        /// <param name="stStoreRoom"></param>
        /// <param name="stSetNum"></param>
        /// <returns></returns>
        private DataSet getStoreRoomProductsDs(string stStoreRoom, string stSetNum)
        {
            try
            {
                string strSQL = "SELECT parit,short_kod";
                strSQL += " FROM emt034";
                strSQL += " WHERE";
                string stWhere = " conc='" + EscapeSql(BLL.AccessBLL.Default.Login.Conc.Trim()) + "'";
                stWhere += " AND hevra='" + EscapeSql(BLL.AccessBLL.Default.Login.Hevra.Trim()) + "'";
                stWhere += " AND machsan='" + EscapeSql(stStoreRoom.Trim()) + "'";
                stWhere += " AND kod_set='" + EscapeSql(stSetNum.Trim()) + "'";
                strSQL += stWhere;
                string strTableName = "data";

                // Returns null both for no rows and, below, on any error, so callers must accept a
                // null shortcut set.
                DataSet ds = DataManage.Default.GetDataSet(0, strSQL, "emt034", strTableName);
                if (!DataManage.Default.CheckDataSet(ds, strTableName))
                    return null;

                return ds;
            }
            catch (Exception ex)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets The Product Description from Emt01 by product Code
        /// </summary>
        /// <param name="stConc"></param>
        /// <param name="stHevra"></param>
        /// <param name="stParit"></param>
        /// <returns></returns>
        public string GetShemKatzarFromEmt01(string stConc, string stHevra, string stParit)
        {
            string stQuery = " select shem_katzar from emt01 ";
            stQuery += " where conc = '" + EscapeSql(stConc) + "'";
            stQuery += " and hevra = '" + EscapeSql(stHevra) + "'";
            // Both sides are trimmed, so padded codes still match.
            stQuery += " and trim(parit) = '" + EscapeSql(stParit.Trim()) + "'";
            DataTable dt = DataManage.Default.getTable(stQuery, "Shem_katzar");
            if (dt == null)
                return "";
            else if (dt.Rows.Count == 0)
                return "";
            else
                return dt.Rows[0]["shem_katzar"].ToString().Trim();
        }

        /// <summary>
        /// Gets the Product code From eMt01 By it desc
        /// </summary>
        /// <param name="stConc"></param>
        /// <param name="stHevra"></param>
        /// <param name="stShem_katzar"></param>
        /// <returns></returns>
        public string GetPruductIDFromEmt01(string stConc, string stHevra, string stShem_katzar)
        {
            string stQuery = " select parit from emt01 ";
            stQuery += " where conc = '" + EscapeSql(stConc) + "'";
            stQuery += " and hevra = '" + EscapeSql(stHevra) + "'";
            stQuery += " and trim(shem_katzar) = '" + EscapeSql(stShem_katzar.Trim()) + "'";
            // Returns "" for no table or no row, and trims the found code.
            DataTable dt = DataManage.Default.getTable(stQuery, "ProductID");
            if (dt == null)
                return "";
            else if (dt.Rows.Count == 0)
                return "";
            else
                return dt.Rows[0]["parit"].ToString().Trim();
        }

        /// <summary>
        /// Gets Kod_kamut For The Product From Emt01
        /// </summary>
        /// <param name="stConc"></param>
        /// <param name="stHevra"></param>
        /// <param name="stParitID"></param>
        /// <returns></returns>
        public string GetKodKamutForProduct(string stConc, string stHevra, string stParitID)
        {
            // The function result has no column name, so it is read back by index 0.
            string stQuery = " select ect12z(conc ,hevra ,kod_kamut) ";
            stQuery += " from emt01 ";
            stQuery += " where conc = '" + EscapeSql(stConc) + "'";
            stQuery += " and hevra = '" + EscapeSql(stHevra) + "'";
            // Unlike the short name lookup, parit is compared untrimmed here.
            stQuery += " and parit = '" + EscapeSql(stParitID) + "'";
            DataTable dt = DataManage.Default.getTable(stQuery, "Kod_kamut");
            if (dt == null)
                return "";
            else if (dt.Rows.Count == 0)
                return "";
            else
                return dt.Rows[0][0].ToString().Trim();
        }
    }
}
