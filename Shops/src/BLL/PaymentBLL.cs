/*
 * Gives the payment screens a business layer over AccessDAL.Default.Payment, where each method
 * forwards to the matching data-layer call. The bank check adds the login values Conc and Hevra,
 * and the cancellation adds those plus Shana and AccessBLL.Default.Moked. Errors in those two
 * methods are caught here, as false for the bank check and as a log entry for the cancellation.
 */
using System;
using System.Windows.Forms;
using Shops.DAL;
using Shops.Entities;

namespace Shops.BLL
{
    /// <summary>
    /// PaymentBLL
    /// </summary>
    internal class PaymentBLL
    {
        /// <summary>
        /// DismantlingChequeString
        /// </summary>
        /// <param name="stCheque">Cheque String</param>
        /// <returns>Cheque Rec</returns>
        public ChequeRec DismantlingChequeString(string stCheque)
        {
            // No exception handling here, so any exception from the data layer reaches the caller.
            return AccessDAL.Default.Payment.DismantlingChequeString(stCheque);
        }

        /// <summary>
        /// CheckIfBankIsValid
        /// </summary>
        /// <param name="stBank">Bank</param>
        /// <returns>True/False</returns>
        public bool CheckIfBankIsValid(string stBank)
        {
            try
            {
                // Any exception, including one raised while reading the login values, returns
                // false, so a failed check looks the same to the caller as an invalid bank.
                return AccessDAL.Default.Payment.CheckIfBankIsValid(stBank, AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// LoadNumPaymentsComboBoxList
        /// </summary>
        /// <param name="cmb">cmb</param>
        /// <param name="isCredit">Credit&amp;Visa</param>
        public void LoadNumPaymentsComboBoxList(ComboBox cmb, bool isCredit)
        {
            AccessDAL.Default.Payment.LoadNumPaymentsComboBoxList(cmb, isCredit);
        }

        /// <summary>
        /// BitulLastIska
        /// </summary>
        public void BitulLastIska()
        {
            try
            {
                bool bResult = AccessDAL.Default.Payment.BitulLastIska(AccessBLL.Default.Login.Conc, AccessBLL.Default.Login.Hevra, AccessBLL.Default.Login.Shana, AccessBLL.Default.Moked);

                // The user sees one of two messages: the failure text when the data layer returns
                // false, the success text otherwise. If the call throws, no message is shown and
                // the exception is only logged.
                if (!bResult)
                    AccessBLL.Default.Screen.ShowMsg("עסקה לא בוטלה");
                else
                    AccessBLL.Default.Screen.ShowMsg("עסקה בוטלה בהצלחה");
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
            }
        }
    }
}
