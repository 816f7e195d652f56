/*
 * Wraps product queries in the shared data-access layer. Most lookups take a product's short name,
 * resolve it to a product code through GetProductId, and then query by that code. Product lists
 * come either from a fresh query filtered by a condition that the screen layer supplies, or from
 * the data layer's ProductDs property. Either source is turned into an autocomplete collection
 * built from the "shem_katzar" column.
 */
using System;

using System.Windows.Forms;
using System.Data;
using Shops.DAL;

namespace Shops.BLL
{
    class ProductsBLL
    {

        public ProductsBLL()
        {
        }

        public bool IsProductExists(string stProductShemKatzar)
        {
            return AccessDAL.Default.Products.IsProductExists(stProductShemKatzar);
        }


        public System.Data.DataSet GetProducts()
        {
            // The filter condition comes from the screen layer rather than from the caller, so
            // callers cannot choose it here.
            string stCondition = AccessBLL.Default.Screen.GetProductsStartWith();
            return AccessDAL.Default.Products.GetProducts(stCondition);
        }

        public System.Data.DataSet GetProductsActiveDataSet()
        {
            // Returns the data layer's ProductDs property as it stands, instead of running the
            // filtered GetProducts query.
            return AccessDAL.Default.Products.ProductDs;
        }

        public string GetProductDescription(string stProductShemKatzar)
        {
            // The short name is first turned into a product code, and every later query here is
            // keyed by that code.
            string stProductId = GetProductId(stProductShemKatzar);
            // The code is trimmed before the lookup, so padding from the code lookup does not
            // reach the description query.
            string stProductDescription = AccessDAL.Default.Products.GetProductDescription(stProductId.Trim());
            return stProductDescription;
        }

        public string GetProductKodKamut(string stProductShemKatzar)
        {
            string stProductId = GetProductId(stProductShemKatzar);
            string stKodKamut = AccessDAL.Default.Products.GetProductAmountCode(stProductId.Trim());
            return stKodKamut;
        }

        public string GetProductId(string stProductShemKatzar)
        {
            return AccessDAL.Default.Products.GetProductCode(stProductShemKatzar);
        }

        public void SetProductShortcutDataSet(string stStoreRoom, string stSetNum)
        {
            AccessDAL.Default.Products.SetProductShortcutDataSet( stStoreRoom,  stSetNum);
        }

        /// <summary>
        /// Follows the same path as GetProductKodKamut: short name, then product code, then the
        /// data-layer lookup by the trimmed code.
        /// </summary>
        public string GetProductAmountCodeDescription(string stProductShemKatzar)
        {
            string stProductId = GetProductId(stProductShemKatzar);
            string stAmountCodeDescription = AccessDAL.Default.Products.GetProductAmountCodeDescription(stProductId.Trim());
            return stAmountCodeDescription;
        }

        public string GetProductParitMchiron(string stProductShemKatzar)
        {
            string stProductId = GetProductId(stProductShemKatzar);
            string stResult = AccessDAL.Default.Products.GetProductParitMchiron(stProductId);
            return stResult;
        }

        /// <summary>
        /// Autocomplete entries are taken from the "shem_katzar" column of whichever data set is
        /// passed in.
        /// </summary>
        public AutoCompleteStringCollection GetProductList(System.Data.DataSet ds)
        {
            return AccessBLL.Default.Screen.GetList(ds, "shem_katzar");
        }

        public AutoCompleteStringCollection GetProductList()
        {
            // Runs a new filtered query on every call, whereas GetProductActiveList reuses
            // ProductDs.
            return GetProductList(GetProducts());
        }

        public AutoCompleteStringCollection GetProductActiveList()
        {
            return GetProductList(AccessDAL.Default.Products.ProductDs);
        }
    }
}
