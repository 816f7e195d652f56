using System;
using DataProperty;
using nsDataAssistant;
using SelreTor;
using Shops.BLL;
using System.Data;

namespace Shops.DAL
{
    class InventoryDAL
    {
        /// <summary>
        /// Constructor Of class
        /// </summary>
        public InventoryDAL()
        {
            // Copies the logged-in conc, hevra and shana into the shared Ept77 object, so this
            // class must be created only after a login.
            DALAccess.Default.Ept77.Conc = AccessBLL.Default.Login.Conc;
            DALAccess.Default.Ept77.Hevra = AccessBLL.Default.Login.Hevra;
            DALAccess.Default.Ept77.Shana = AccessBLL.Default.Login.Shana;
        }

        /// <summary>
        /// Doubles the quotes of a value that is put into the sql
        /// </summary>
        /// <param name="stValue"></param>
        /// <returns></returns>
        private static string EscapeSql(string stValue)
        {
            // Null becomes an empty string, so a missing value filters on '' rather than failing.
            return stValue == null ? "" : stValue.Replace("'", "''");
        }

        /// <summary>
        /// Get the Sql couse to pull out the ProductZmanit
        /// </summary>
        /// <param name="stProduct"></param>
        /// <param name="stStoreRoom"></param>
        /// <returns>the sql for the data base</returns>
        private string GetInventoryForProductSql(string stProduct, string stStoreRoom)
        {
            // Final and temporary quantities are summed under the name kamut_sofit, which
            // GetInventoryForProduct reads back.
            string stSql = "SELECT kamut_sofit+kamut_zmanit kamut_sofit";
            stSql += " FROM emt18";
            stSql += " WHERE conc='" + EscapeSql(AccessBLL.Default.Login.Conc.Trim()) + "'";
            stSql += " AND hevra='" + EscapeSql(AccessBLL.Default.Login.Hevra.Trim()) + "'";
            // The accumulator code is resolved in the database for the logged-in year.
            stSql += " AND zover = Trim(ecz00_e_parm('me',conc,hevra,'"
                    + EscapeSql(AccessBLL.Default.Login.Shana.Trim()) + "',"
                    + "'צובר-פריט-מחסן'))";
            stSql += " AND parit = '" + EscapeSql(stProduct) + "'";
            stSql += " AND machsan = '" + EscapeSql(stStoreRoom) + "'";
            return stSql;
        }

        /// <summary>
        /// Get the products inventory from the Datase for Current StoreRoom and ProductId(barcode)
        /// </summary>
        /// <param name="stBarcode"></param>
        /// <param name="stStoreRoom"></param>
        /// <returns></returns>
        public double GetInventoryForProduct(string stBarcode, string stStoreRoom)
        {
            // The barcode or short code is first mapped to the product code through ProductsDAL.
            string stProduct = AccessDAL.Default.Products.GetProductCode(stBarcode);
            string stSql = GetInventoryForProductSql(stProduct, stStoreRoom);
            double dTzminit;
            DataSet ds = null;

            try
            {
              ds = DataManage.Default.GetDataSetFromDataBase(stSql);
              dTzminit = DALAccess.Default.Ept77.GetInventoryForProductAtStoreRoomWithFalseStatus(stProduct, stStoreRoom);
              // Double.CompareTo treats NaN as equal to NaN, so this turns a NaN result into 0.
              if (Double.NaN.CompareTo(dTzminit) == 0)
                  dTzminit = 0;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                // Any failure of the query or the Ept77 call gives -1.
                return -1;
            }
            string s =
                DALAccess.Default.GetFieldFromDataSet(ds, "", "kamut_sofit");
            double d;
            bool b = Double.TryParse(s, out d);

            // Stock minus the quantity with false status. For example, 10 - 3 = 7. When there is
            // no row or the value does not parse, the result is 0 - 3 = -3.
            if (b)
                return d - dTzminit;
            else
                return 0 - dTzminit;
        }
    }
}
