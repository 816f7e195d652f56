using Shops.DAL;
using System.Data;
using System.Windows.Forms;

namespace Shops.BLL
{
    class CustomerBLL
    {
        /// <summary>
        /// Load a dataset with all Customers Details
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomers()
        {
            return AccessDAL.Default.Customer.GetCustomers();
        }

        /// <summary>
        /// return the Customer DataSet That Active and ready to use
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomerActiveDataSet()
        {
            return AccessDAL.Default.Customer.CustomerDs;
        }
        /// <summary>
        /// Reset all class internal Variable And clean the UI Customer Browse Button
        /// </summary>
        public void ResetCustomerDetails()
        {
            AccessDAL.Default.Customer.ResetCustomerDetails();
        }

        /// <summary>
        /// Gets the Customer Description From Customer DataSet
        /// </summary>
        /// <param name="stCustomerId"></param>
        /// <returns></returns>
        public string GetCustomersDescription(string stCustomerId)
        {
            string stDescription = "";
            stDescription = AccessDAL.Default.Customer.GetCustomerDescription(stCustomerId);
            return stDescription;
        }
        /// <summary>
        /// Loads details of the Customer For Use
        /// </summary>
        /// <param name="stCustomerId"></param>
        public void SetCustomerDetails(string stCustomerId)
        {
            // The current store room comes from AccessBLL, so it must be set before a customer is
            // loaded.
            AccessDAL.Default.Customer.SetCustomerDetails(stCustomerId, AccessBLL.Default.StoreRoom);
        }

        /// <summary>
        /// Gets the Customer Id To Charge
        /// </summary>
        /// <param name="stCustomerId"></param>
        /// <param name="stStoreRoom"></param>
        /// <returns></returns>
        public string GetCustomerToCharge(string stCustomerId, string stStoreRoom)
        {
            return AccessDAL.Default.Customer.GetCustomerToCharge(stCustomerId, stStoreRoom);
        }

        /// <summary>
        /// Gets the Kod_kvutza For Customer
        /// </summary>
        /// <returns></returns>
        public string GetCustomerKodKvutza()
        {
            return AccessDAL.Default.Customer.CustomerKodKvutza;
        }

        /// <summary>
        /// Gets CustomeAccountancy information From The db
        /// </summary>
        /// <returns></returns>
        public double GetCustomerAccountancy()
        {
            // Available amount is balance plus limit. For example, a balance of 100 and a limit of
            // 50 show 150.
            return (AccessDAL.Default.CreditToCustomer.CustomerCreditBalance
                         + AccessDAL.Default.CreditToCustomer.CustomerCreditLimit);
        }

        /// <summary>
        /// Get Current Customer PriceList from db
        /// </summary>
        /// <returns></returns>
        public string GetCustomerPriceList()
        {
           return AccessDAL.Default.Customer.CustomerPriceList;
        }

        /// <summary>
        /// Return a list of Customer to Fill a mixer Control For Suggestions in UI
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public AutoCompleteStringCollection GetCustomerList(DataSet ds)
        {
            // Suggestions are taken from the customer key field of the given DataSet.
            return AccessBLL.Default.Screen.GetList(ds, 
                AccessDAL.Default.Customer.CustomerKeyField);
        }

        ///  <summary>
        /// By Passing Over the load of the data set
        /// </summary>
        /// <returns></returns>
        public AutoCompleteStringCollection GetCustomerList()
        {
            return GetCustomerList(GetCustomers());
        }

        /// <summary>
        /// determine that custmoer can make the transaction according
        /// to his limit
        /// </summary>
        /// <param name="dSum"></param>
        /// <returns></returns>
        public bool CheckIfCustomerCanBuy(double dSum)
        {

            // A store room with no limit accepts any sum, so balance and limit are not read at
            // all.
            if (AccessDAL.Default.CreditToCustomer.NoLimitOnStoreRoom)
                return true;
            else
            {
                double creditLimit = AccessDAL.Default.CreditToCustomer.CustomerCreditLimit;
                double creditBalance = AccessDAL.Default.CreditToCustomer.CustomerCreditBalance;
                // The sum is taken off a local copy only. The stored balance is not changed here.
                creditBalance -= dSum;
                // Example with balance 100 and limit 50. A sum of 80 leaves 20 and passes. A sum
                // of 120 leaves -20, and 50 - 20 = 30 passes. A sum of 150 leaves -50, and 50 - 50
                // = 0 is refused, because the limit test is strictly greater than zero.
                if (creditBalance >= 0)
                    return true;
                else if (creditLimit + creditBalance > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// determine that custmoer can make the transaction according
        /// to the overall price
        /// </summary>
        /// <param name="dPrice"></param>
        /// <param name="dAmount"></param>
        /// <returns></returns>
        public bool CheckIfCustomerCanBuy(double dPrice, double dAmount)
        {
            // Price times amount. For example, 12.5 * 4 = 50 is checked against the credit.
            double dSumPrice = dPrice * dAmount;
            return CheckIfCustomerCanBuy(dSumPrice);
        }

        /// <summary>
        /// determine that custmoer can make the transaction according
        /// to his limit
        /// </summary>
        /// <returns></returns>
        public bool CheckIfCustomerCanBuy()
        {
            // A sum of zero, so this passes only when the balance is not negative or the limit
            // covers the negative balance.
            return CheckIfCustomerCanBuy(0, 0);
        }


        /// <summary>
        /// GetComboList For Customers According To StoreRoom
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="stKodTaktziv"></param>
        public void GetComboBoxList(ComboBox cmb, string stKodTaktziv)
        {
            AccessDAL.Default.Customer.GetComboBoxList(cmb, stKodTaktziv);        
        }
      
        /// <summary>
        /// Returns A flag that tells is current customerId is valid
        /// </summary>
        /// <param name="stCustomerId"></param>
        /// <returns></returns>
        public bool IsCustomerExists(string stCustomerId)
        {
            return AccessDAL.Default.Customer.IsCustomerExists(stCustomerId);
        }

    }
}
