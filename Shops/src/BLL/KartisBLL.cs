using System;
using ApplicationMessages;
using Shops.DAL;

namespace Shops.BLL
{
    class KartisBLL
    {
        /// <summary>
        /// in case this is a valid card, it would return the actual Kod Taktziv out of the given information
        /// </summary>
        public string getKodTaktziv(string stStoreRoom, string stData)
        {

            try
            {
                // A mapping stored for this card wins over every other rule; a blank or
                // whitespace-only mapping falls through to the transfer check.
                string stMakatPtor = AccessDAL.Default.Kartis.getKodTaktzivForCard(stData);

                if (stMakatPtor.Trim().CompareTo("") != 0)
                    return stMakatPtor;

                bool bCheckIfRequired = AccessDAL.Default.Kartis.checkIfRequiredToTransferCard(stStoreRoom, stData);

                // Cards that need no transfer are used as typed, trimmed; an empty return always
                // means the card was rejected or the lookup failed.
                if (!bCheckIfRequired)
                    return stData.Trim();
                else
                    AccessBLL.Default.Screen.ShowMsg(ApplicationMessages.ApplicationMessages.Default.Customer.NotALigalCard);


                return "";
            }
            catch (Exception objErr)
            {
                AccessBLL.Default.Log.WriteToFile(objErr);
                return "";
            }
        }
    }
}
