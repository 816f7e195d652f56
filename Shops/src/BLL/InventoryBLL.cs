/*
 * Passes an inventory lookup for a barcode and store room through to the shared data-access layer
 * and returns its quantity.
 */
using System.Windows.Forms;
using Shops.DAL;

namespace Shops.BLL
{
    class InventoryBLL
    {
        public InventoryBLL()
        {
        }

        public double GetInventoryForProduct(string stBarcode, string stStoreRoom)
        {
            return AccessDAL.Default.Inventory.GetInventoryForProduct(stBarcode, stStoreRoom);
        }
    }
}
