using Shops.DAL;
using Shops.Entities;

namespace Shops.BLL
{
    class PriceListBLL
    {
        /// <summary>
        /// The price of a product for the current customer: from the customer's price list, else
        /// from its base price list with the base percentage, rounded as the price list says. NaN
        /// when the product has no price.
        /// </summary>
        public double GetPriceToProduct(string stProductShemKatzar)
        {
            string stPriceList = AccessBLL.Default.Customer.GetCustomerPriceList().Trim();
            string stProduct = AccessBLL.Default.Products.GetProductId(stProductShemKatzar).Trim();
            string stParitMchiron = AccessBLL.Default.Products.GetProductParitMchiron(stProductShemKatzar);
            double dPrice = AccessDAL.Default.PriceList.GetPriceForProductFromEst04(stProduct, stPriceList, 0, stParitMchiron, stProduct);
            if (double.IsNaN(dPrice))
            {
                PriceListRec rec = AccessDAL.Default.PriceList.GetBasePriceList(stPriceList);
                if (!rec.Found)
                    return double.NaN;
                dPrice = AccessDAL.Default.PriceList.GetPriceForProductFromEst04(stProduct, rec.PriceList, rec.DiscountPercentage, stParitMchiron, stProduct);
                if (double.IsNaN(dPrice))
                    return double.NaN;
            }
            return AccessDAL.Default.PriceList.GetPriceWithHefreshIgul(dPrice, stPriceList);
        }
    }
}
