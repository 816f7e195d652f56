/*
 * Answers two card lookups for the logged-in conc and hevra. The first checks whether a store room
 * and kod_taktziv pair has a row in emt032. The second finds the kod_taktziv that belongs to a
 * card code in ept011. Both build SQL by joining trimmed values passed through EscapeQuotes, log
 * any exception, and fall back to false or an empty string. WorkingWithCards reads a system
 * parameter once and keeps the answer in m_WorkingWithCards.
 */
using System;
using System.Data;
using Shops.BLL;

namespace Shops.DAL
{
    class KartisDAL
    {
        /// <summary>
        /// Cached result of CheckIfWorkingWithCards, meaningful only once bGotParameter is true.
        /// </summary>
        private Boolean m_WorkingWithCards;

        /// <summary>
        /// Set only after the parameter read succeeds, so a failed read is tried again on the next
        /// get of WorkingWithCards.
        /// </summary>
        private Boolean bGotParameter = false;

        public Boolean checkIfRequiredToTransferCard(string stStoreRoom, string stKodTaktziv)
        {
            try
            {
                string stSql = getRequiredToTransferCardSql(stStoreRoom, stKodTaktziv);
                // Only CheckDataSet's verdict on the emt032 result decides the answer; the row
                // contents are never read here.
                DataSet ds = DataProperty.DataManage.Default.GetDataSet(stSql, "emt032");
                return DataProperty.DataManage.Default.CheckDataSet(ds);
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                // An exception while building or running the query is logged and reported as
                // false, the same as no matching row.
                return false;
            }
        }
        public string getKodTaktzivForCard(string stCard)
        {
            try
            {
                string stSql = "SELECT *";
                stSql = stSql + " FROM ept011";
                stSql = stSql + " WHERE";
                // The condition is kept apart from the SELECT so the same text can be reused below
                // to pick the row out of the loaded data.
                string stWhere = " conc='" + EscapeQuotes(AccessBLL.Default.Login.Conc.Trim()) + "'";
                stWhere = stWhere + " AND hevra='" + EscapeQuotes(AccessBLL.Default.Login.Hevra.Trim()) + "'";
                stWhere = stWhere + " AND kod_tachlifi='" + EscapeQuotes(stCard.Trim()) + "'";
                stSql = stSql + stWhere;
                const string fromKartDataSetName = "data";
                // Loads through the Xml data type into a data set named data, not through the
                // default source that checkIfRequiredToTransferCard uses.
                DataSet dsKod = DataProperty.DataManage.Default.GetDataSet(
                    DataProperty.DataManage.DataTypes.Xml, stSql, "ept011", fromKartDataSetName);
                // An unknown card gives an empty string, the same value returned after an
                // exception, so callers cannot tell the two apart.
                if (!DataProperty.DataManage.Default.CheckDataSet(dsKod, fromKartDataSetName))
                    return "";
                return DataProperty.DataManage.Default.GetFieldFromDataSet(fromKartDataSetName, dsKod, stWhere, "kod_taktziv");
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return "";
            }
        }

        /// <summary>
        /// check if working with cards and required to move bal
        /// </summary>
        private Boolean CheckIfWorkingWithCards()
        {
            try
            {
                string stSugKartis = AccessDAL.GetParameter("אשכולבו-תח-תק-לחיוב");
                bGotParameter = true;
                // The trimmed parameter text is turned into a Boolean by setToBooleanValue;
                // bGotParameter is already set by this point, so the result is cached.
                return AccessDAL.setToBooleanValue(stSugKartis.Trim());
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }
        private string getRequiredToTransferCardSql(string stStoreRoom, string stKodTaktziv)
        {
            string stSql = "SELECT *";
            stSql = stSql + " FROM emt032";
            stSql = stSql + " WHERE conc='" + EscapeQuotes(AccessBLL.Default.Login.Conc.Trim()) + "'";
            stSql = stSql + " AND hevra='" + EscapeQuotes(AccessBLL.Default.Login.Hevra.Trim()) + "'";
            stSql = stSql + " AND machsan='" + EscapeQuotes(stStoreRoom.Trim()) + "'";
            stSql = stSql + " AND kod_taktziv='" + EscapeQuotes(stKodTaktziv.Trim()) + "'";
            return stSql;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted sql literal
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            // Null passes through unchanged; otherwise each quote is doubled, so O'Neil becomes
            // O''Neil, which SQL reads back as a single quote.
            if (stValue == null)
                return stValue;
            return stValue.Replace("'", "''");
        }

        public Boolean WorkingWithCards
        {
            get
            {
                // Setting the property before the first get does not last: bGotParameter is still
                // false, so the get reloads the parameter and overwrites the set value.
                if (!bGotParameter)
                    m_WorkingWithCards = CheckIfWorkingWithCards();
                return m_WorkingWithCards;
            }
            set
            {
                m_WorkingWithCards = value;
            }
        }

    }

}
