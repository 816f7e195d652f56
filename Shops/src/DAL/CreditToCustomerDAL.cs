using System;
using System.Data;
using ApplicationMessages;
using Shops.BLL;

namespace Shops.DAL
{
    /// <summary>
    /// Decides which of three credit modes applies to a customer and leaves the result in
    /// CustomerCreditBalance, CustomerCreditLimit, NoLimitOnStoreRoom and
    /// WorkingWithMonthlyCreditToStoreRoomBudget. The monthly-credit switch and budget account are
    /// read once here, so a parameter change needs a new instance.
    /// </summary>
    internal class CreditToCustomerDAL
    {
        // Local variable
        double m_CustomerCreditLimit;
        /// <summary>
        /// Amount still available to spend; may go negative when purchases exceed the monthly
        /// budget, e.g. 1000 budget less 1200 bought gives -200.
        /// </summary>
        double m_CustomerCreditBalance;
        bool bIsMontlyCreditOn;
        bool m_WorkingWithMonthlyCreditToStoreRoomBudget;
        /// <summary>
        /// Set only when budget inspection is off and no monthly budget applies; reset at the start
        /// of every lookup.
        /// </summary>
        bool m_NoLimitOnStoreRoom;
        bool m_IsStoreRoomManageBudgetInspection;
        string stHeshbonTaktziv;

        /// <summary>
        /// Constructor
        /// </summary>
        public CreditToCustomerDAL()
        {
            // check if Montly credit is on 
            bIsMontlyCreditOn = CheckIfMontlyCreditOn();

            // get default Budget account number in business year
            stHeshbonTaktziv = AccessDAL.GetParameter("חשבון-תקציב-מחדלי");
        }

        /// <summary>
        /// Reset customer credit values
        /// </summary>
        public void ResetCustomerCreditValues()
        {
            // reset variables
            m_CustomerCreditBalance = 0.0;
            // IsExternalCustomer is cleared on the shared customer object too, so this reset
            // affects other readers of AccessDAL.Default.Customer.
            m_CustomerCreditLimit = 0.0;
            AccessDAL.Default.Customer.IsExternalCustomer = false;
            m_WorkingWithMonthlyCreditToStoreRoomBudget = false;
        }

        /// <summary>
        /// Set If to Manage Budget or not
        /// </summary>
        /// <param name="stManageBudgetInspection"></param>
        public void SetIsManageBudgetInspection(string stManageBudgetInspection)
        {
            // declare
            double doManageBudgetInspection;

            // Only a text that parses to exactly 1 turns inspection on; "0", "2", empty or
            // unparsable text all turn it off.
            if (Double.TryParse(stManageBudgetInspection, out doManageBudgetInspection))
            {
                // Yes  Manage Budget if double is equal to 1
                if (doManageBudgetInspection == 1.0)
                    m_IsStoreRoomManageBudgetInspection = true;
                else
                    m_IsStoreRoomManageBudgetInspection = false;
            }
            else
                m_IsStoreRoomManageBudgetInspection = false;
        }

        /// <summary>
        /// Function to get the credit balance and credit limit to customer
        /// it gets params from the shoping header 
        /// </summary>
        /// <param name="stCustomerId"></param>
        public void getCustomerCreditLimitAndCreditBalance(string stCustomerId, string stStoreRoom)
        {
            // reset Nolimit on storeroom
            NoLimitOnStoreRoom = false;

            // check iF the customer is external cutsomer
            if (AccessDAL.Default.Customer.IsExternalCustomer)
            {
                // A walk-in customer gets no limit; the whole allowance is carried in the balance,
                // taken from the maximum transaction sum parameter.
                CustomerCreditLimit = 0.0;
                CustomerCreditBalance = getCreditBalanceForExternalCustomer();
            }
            else
            {
                // check if Montly credit is on 
                if (bIsMontlyCreditOn)
                {
                    // get monthly limit to storeroom
                    double doMonthlyLimt =
                         getCustomerMonthlyCreditToStoreRoom(stStoreRoom, stCustomerId);

                    // check if monthly limit is defined  and working monthly credit
                    if (doMonthlyLimt.CompareTo(double.NaN) != 0)
                    {
                        // working with montly credit
                        m_WorkingWithMonthlyCreditToStoreRoomBudget = true;

                        // set default value to customer credit limit currently not used
                        CustomerCreditLimit = 0.0;

                        // get total shopp until month
                        double doTotalShoppingToMonth =
                            AccessDAL.Default.Sales.GetTotalShoppingToMonth(stCustomerId, stStoreRoom);

                        // get the balance
                         doMonthlyLimt -= doTotalShoppingToMonth;

                        // set the ballance
                        CustomerCreditBalance = doMonthlyLimt;

                        // End module
                        return;
                    }

                    // reset montly credit 
                    m_WorkingWithMonthlyCreditToStoreRoomBudget = false;
                }

                // check if Manage Budget 
                if (!IsStoreRoomManageBudgetInspection)
                {
                    // No Limit on storeRoom
                    NoLimitOnStoreRoom = true;

                    // Returns with balance and limit untouched, so callers must check
                    // NoLimitOnStoreRoom before reading them; values left over from an earlier
                    // customer stay in place unless ResetCustomerCreditValues was called.
                    return;
                }
                
                // functions to get customer credit and credit limit user
                CustomerCreditBalance = GetCustomerCredit(stCustomerId);

                // In this path the balance comes from the budget account and the limit from the
                // customer record; the two are set separately and not combined here.
                CustomerCreditLimit = AccessDAL.Default.Customer.GetCustomerCreditLimit(stCustomerId);
            }
        }

        /// <summary>
        /// If customer is extrnal returns Max default parametr trasaction sum
        /// </summary>
        /// <returns></returns>
        private double getCreditBalanceForExternalCustomer()
        {
            // return value
            double doExternalCustomerMaxTransactionSum = 0.0;

            // get value from database
            string stExternalCustomerMaxTransactionSum =
                AccessDAL.GetParameter("סכום-מקס-עסקה-מזדמן");

            try
            {
                // convert to double
                doExternalCustomerMaxTransactionSum =
                    Convert.ToDouble(stExternalCustomerMaxTransactionSum);
            }
            catch (Exception ex)
            {
                // write to log
                AccessBLL.Default.Log.WriteToFile(ex);

                // default value 
                doExternalCustomerMaxTransactionSum = 5000.0;
            }

            return doExternalCustomerMaxTransactionSum;
        }

        /// <summary>
        /// Check if monthly credit is on
        /// </summary>
        /// <returns></returns>
        private bool CheckIfMontlyCreditOn()
        {
            // declatres
            bool bReturn = false;
            string stMontlyCreddit;

            // A missing parameter makes Trim throw, which is caught and treated as monthly credit
            // off.
            try
            {
                // get param
                stMontlyCreddit = AccessDAL.GetParameter("אשכולבו-אשראי-חודשי");

                // convert to boolean
                bReturn = AccessDAL.setToBooleanValue(stMontlyCreddit.Trim());
            }
            catch (Exception ex)
            {
                // write to log
                AccessBLL.Default.Log.WriteToFile(ex);

                // default value  boolean
                bReturn = false;
            }

            return bReturn;
        }
       
        /// <summary>
        /// Customer credit.
        /// </summary>
        /// 
        private double GetCustomerCredit(string stCustomerId)
        {
            // declare
            bool bIsTransferAccountancy = false;

            // check if working transfer
            if (DataProperty.DataManage.Default.DataType == DataProperty.DataManage.DataTypes.DataBase)
                bIsTransferAccountancy = SelreTor.DALAccess.Default.Ept07.CheckIfTransferAccountancy(stCustomerId, stHeshbonTaktziv);

            // declare
            double doCustomerTransactionSum;

            // get customer credit from customer accountancy file
            doCustomerTransactionSum =
                     SelreTor.DALAccess.Default.Ept07.GetBudgetAccountancy(stCustomerId,
                                                                                    stHeshbonTaktziv,
                                                                                    bIsTransferAccountancy);

            // check to see that doCustomerTransactionSum has a value
            if (double.NaN.CompareTo(doCustomerTransactionSum) == 0)
                doCustomerTransactionSum = 0.0;

            // get total of sales with false status
            double doTotalFalseSale =
                SelreTor.DALAccess.Default.Ept77.GetTotalOfSalesWithFalseStatus(
                                 stCustomerId);

            // check to see that doTotalFalseSale has a value
            if (double.NaN.CompareTo(doTotalFalseSale) == 0)
                doTotalFalseSale = 0.0;

            // deduct the doTotalFalseSale from the doCustomerTransactionSum
            doCustomerTransactionSum -= doTotalFalseSale;

            // return final value
            return doCustomerTransactionSum;
        }

        /// <summary>
        /// Get credit montly limit to storeroom 
        /// 
        /// </summary>
        /// <returns></returns>
        private double getCustomerMonthlyCreditToStoreRoom(string stStoreRoom, string stKodTaktziv)
        {
            try
            {
                // take montlyLimit
                string stMonthlyBudgetSelect = "SELECT *";
                stMonthlyBudgetSelect += " FROM emt035";
                stMonthlyBudgetSelect += " WHERE";

                // create sql WHERE clause
                string stWhereClause = " conc='" + AccessBLL.Default.Login.Conc.Trim().Replace("'", "''") + "'";
                stWhereClause += " AND hevra='" + AccessBLL.Default.Login.Hevra.Trim().Replace("'", "''") + "'";
                stWhereClause += " AND machsan='" + stStoreRoom.Trim().Replace("'", "''") + "'";
                // The customer id is matched against the budget code column; each value has quotes
                // doubled so it can be embedded in the SQL text.
                stWhereClause += " AND kod_taktziv='" + stKodTaktziv.Trim().Replace("'", "''") + "'";

                // addto sql string
                stMonthlyBudgetSelect += stWhereClause;

                // declare table name
                const string stTableName = "emt035";

                // declare datasetname
                const string stDataSetName = "data";

                // get dataset
                DataSet dsMonthlyBudget =
                    DataProperty.DataManage.Default.GetDataSet(
                    DataProperty.DataManage.DataTypes.Xml, stMonthlyBudgetSelect, stTableName, stDataSetName);

                // check if exist in data base
                if (!DataProperty.DataManage.Default.CheckDataSet(dsMonthlyBudget, stDataSetName))
                    return double.NaN;

                // get limit from database
                string stMonthlyLimit =
                    DataProperty.DataManage.Default.GetFieldFromDataSet(
                        stDataSetName, dsMonthlyBudget, stWhereClause, "schum");

                // convert to double
                double doMontlyLimit = 0.0;
                // A present row whose amount can't be converted is reported as NaN, the same as a
                // missing row, so the caller falls back to the budget-account path rather than
                // using zero.
                try
                {
                    doMontlyLimit = Convert.ToDouble(stMonthlyLimit.Trim());
                }
                catch (System.Exception)
                {
                    doMontlyLimit = double.NaN;
                }

                return doMontlyLimit;
            }
            catch (Exception ex)
            {
                // write to log
                AccessBLL.Default.Log.WriteToFile(ex);
                // Any failure building or running the query also yields NaN, which the caller
                // reads as "no monthly budget defined".
                return double.NaN;
            }
        }

       #region Property
        /// <summary>
        ///  property for Customer Credit Limit alloted to tocustomer
        /// </summary>
        public double CustomerCreditLimit
        {
            get { return m_CustomerCreditLimit; }
            set { m_CustomerCreditLimit = value; }
        }

        /// <summary>
        /// property for Customer Credit Balance
        /// </summary>
        public double CustomerCreditBalance
        {
            get { return m_CustomerCreditBalance; }
            set { m_CustomerCreditBalance = value; }
        }

        /// <summary>
        /// property for IsStoreRoomManageBudgetInspection 
        /// </summary>
        public bool IsStoreRoomManageBudgetInspection
        {
            get { return m_IsStoreRoomManageBudgetInspection; }
            set { m_IsStoreRoomManageBudgetInspection = value; }
        }

        /// <summary>
        /// property for Montly Credit to StoreRoom budget
        /// </summary>
        public bool WorkingWithMonthlyCreditToStoreRoomBudget
        {
            get { return m_WorkingWithMonthlyCreditToStoreRoomBudget; }
            set { m_WorkingWithMonthlyCreditToStoreRoomBudget = value; }
        }

        /// <summary>
        /// property for NoLimitOnStoreRoom 
        /// </summary>
        public bool NoLimitOnStoreRoom
        {
            get { return m_NoLimitOnStoreRoom; }
            set { m_NoLimitOnStoreRoom = value; }
        }

        #endregion Property
    }
}
