/*
 * Reads accounting data for one budget code and account from the ept07 table and answers two
 * questions: whether matching transfer rows exist for the current year, and the negated summed
 * amount over one or two years. Each public overload fills in defaults (connection 0, dataset
 * table "data", or the data type configured on DataManage.Default) and funnels into one
 * full-parameter method per question. The private builders glue the caller's values into SQL text,
 * doubling single quotes. The results come back through DataProperty.DataManage.Default and are
 * validated by the inherited CheckDataSet. A failed budget read returns NaN so that one overload
 * can retry with the secondary data type.
 */
using System;
using System.Data;
using nsDataAssistant;


namespace SelreTor
{
    /// <summary>
    /// A dall to the data table
    /// </summary>
    public class DalEpt07 : DataAssistant
    {
        /// <summary>
        /// Holds the default DAL instance
        /// </summary>
        private static DalEpt07 m_Default;

        /// <summary>
        /// Returns the default instance of the DalEpt07 class.<br />
        /// </summary>
        public static DalEpt07 Default
        {
            get
            {
                // Created on first access through the parameterless constructor, so it relies on
                // whatever connection DataManage.Default already holds; later calls return the
                // same object.
                if (m_Default == null)
                    m_Default = new DalEpt07();
                return m_Default;
            }
        }

        /// <summary>
        /// A Constructor for the DalEpt07 DAL.
        /// </summary>
        /// <remarks>None</remarks>
        public DalEpt07(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            DataProperty.connections stConnection =
                new DataProperty.connections(stConnectionString, iConnectionNumber);

            // This replaces the connection on the shared DataManage.Default, so it affects every
            // other data class that uses that default, not just this instance.
            DataProperty.DataManage.Default.cnObj = stConnection;

            // stTableName is the table used by both SQL builders and passed to GetDataSet.
            this.stTableName = "ept07";
        }

        /// <summary>
        /// A Constructor for the DalEpt07 DAL.
        /// </summary>
        /// <remarks>None</remarks>
        public DalEpt07()
            : base()
        {
            this.stTableName = "ept07";
        }

        public DalEpt07(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            this.stTableName = "ept07";
        }

        /// <summary>
        /// Passes empty strings for both stConc and stHevra to the base constructor.
        /// </summary>
        public DalEpt07(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            this.stTableName = "ept07";
        }

        /// <summary>
        /// Uses connection number 0, the same default the short query overloads use.
        /// </summary>
        public DalEpt07(string stConnectionString)
            : this(stConnectionString, 0)
        {
            this.stTableName = "ept07";
        }

        /// <summary>
        /// Doubling each single quote keeps a value such as O'Neil inside its SQL string literal as
        /// O''Neil; null passes through unchanged.
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            return stValue == null ? null : stValue.Replace("'", "''");
        }

        private string BuildCheckIfTransferAccountancySql(string stKodTaktziv, string stHeshbonTaktziv)
        {
            string stSqlText;

            // Trim is called before escaping, so a null code or account throws a
            // NullReferenceException here.
            stSqlText = " AND kod_taktziv = '" + EscapeQuotes(stKodTaktziv.Trim()) + "'";
            stSqlText += " AND kod_tnua = '761'";

            // The year comes from the local clock each time the SQL is built, so the result can
            // change at a year boundary.
            stSqlText = stSqlText + " AND shana='" + DateTime.Today.Year + "'";


            stSqlText = stSqlText + " AND heshbon_taktziv='" + EscapeQuotes(stHeshbonTaktziv.Trim()) + "'";
            stSqlText += " AND sug_tnua in ('פז','פח')";
            
            // The fragment of AND conditions is handed to the inherited BuildSelByConcHevra, which
            // turns it into the full statement for this table.
            stSqlText = this.BuildSelByConcHevra(this.stTableName, stSqlText);

            return stSqlText;
        }

        private string BuildBudgetAccountancySql(string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            string stSqlText;

            // The summed value is multiplied by -1, and the column is named Accountancy, the name
            // GetBudgetAccountancy reads back.
            stSqlText = "SELECT SUM(ehz01(sug_tnua,schum_mdr)) * -1 as Accountancy";
            stSqlText = stSqlText + " FROM " + this.stTableName;
            stSqlText = stSqlText + this.BuildWhereConcHevra(this.stTableName);
            // Unlike the account, the code is not trimmed here, so surrounding spaces become part
            // of the compared value.
            stSqlText = stSqlText + " AND kod_taktziv = '" + EscapeQuotes(stKodTaktziv) + "'";
            stSqlText = stSqlText + " AND heshbon_taktziv='" + EscapeQuotes(stHeshbonTaktziv.Trim()) + "'";

            // With transfer rows present only the current year N is summed; otherwise the filter
            // is shana in ('N-1','N'), covering two years.
            if (bIsExistsTransferAccountancy)
                stSqlText = stSqlText + " AND shana='" + DateTime.Today.Year + "'";
            else
            {   int iYear;
                iYear = DateTime.Today.Year - 1;
                stSqlText = stSqlText + " AND shana in ('" + iYear.ToString() + "','" + DateTime.Today.Year.ToString() + "')";
            }


            stSqlText += " AND stat = '15'";


            return stSqlText;
        }

        public bool CheckIfTransferAccountancy(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, 
            string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv)
        {
            DataSet dsData;

            // Returns true only when CheckDataSet accepts the returned data for stDsTableName; the
            // row contents themselves are not read.
            dsData = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, 
                this.BuildCheckIfTransferAccountancySql(stKodTaktziv, stHeshbonTaktziv), this.stTableName, stDsTableName);

            if (!this.CheckDataSet(dsData, stDsTableName))
                return false;

            return true;
        }
        public bool CheckIfTransferAccountancy(int iConnectionNumber, string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv)
        {
            DataSet dsData;

            // Same as the overload above, but the data type is left to GetDataSet.
            dsData = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, 
                this.BuildCheckIfTransferAccountancySql(stKodTaktziv, stHeshbonTaktziv), this.stTableName, stDsTableName);

            if (!this.CheckDataSet(dsData, stDsTableName))
                return false;

            return true;
        }

        public bool CheckIfTransferAccountancy(int iConnectionNumber, string stKodTaktziv, string stHeshbonTaktziv)
        {
            return this.CheckIfTransferAccountancy(iConnectionNumber, "data", stKodTaktziv, stHeshbonTaktziv);
        }

        public bool CheckIfTransferAccountancy(string stKodTaktziv, string stHeshbonTaktziv)
        {
            return this.CheckIfTransferAccountancy(0, "data", stKodTaktziv, stHeshbonTaktziv);
        }

        public bool CheckIfTransferAccountancy(string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv)
        {
            return this.CheckIfTransferAccountancy(0, stDsTableName, stKodTaktziv , stHeshbonTaktziv);
        }

        public bool CheckIfTransferAccountancy(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv)
        {
            return this.CheckIfTransferAccountancy(0, dt, stDsTableName, stKodTaktziv, stHeshbonTaktziv);
        }

        public bool CheckIfTransferAccountancy(DataProperty.DataManage.DataTypes dt, string stKodTaktziv, string stHeshbonTaktziv)
        {
            return this.CheckIfTransferAccountancy(0, dt, "data", stKodTaktziv, stHeshbonTaktziv);
        }

        public double GetBudgetAccountancy(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, 
            string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            DataSet dsData;

            dsData = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, 
                this.BuildBudgetAccountancySql(stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy), this.stTableName, stDsTableName);
                       
            DataRow[] drData = null;
            
            string stColumnName;
            double dAccountancy;

            // NaN marks a failed read, as distinct from 0 for an empty or unparsable result, and
            // the overload below relies on it to retry.
            if (!this.CheckDataSet(dsData, stDsTableName))
                return Double.NaN;


            stColumnName = "Accountancy";

            // For a database read the query has already filtered the rows; for any other data type
            // the rows are filtered locally by the unescaped-then-escaped, untrimmed code.
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                drData = dsData.Tables[stDsTableName].Select();
            else
                drData = dsData.Tables[stDsTableName].Select("kod_taktziv='" + EscapeQuotes(stKodTaktziv) + "'");

            if(drData.Length == 0)
                return 0;

            // When SUM matched no rows the column holds DBNull, whose string is empty, so TryParse
            // fails and 0 is returned.
            if (Double.TryParse(drData[0][stColumnName].ToString(), out dAccountancy))
            {
                return dAccountancy;
            }
            else
                return 0;
        }

        public double GetBudgetAccountancy(int iConnectionNumber, string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            double dAccountancy = this.GetBudgetAccountancy(iConnectionNumber, DataProperty.DataManage.Default.DataType,stDsTableName, 
                stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);

            // Double.CompareTo treats NaN as equal to NaN, unlike ==, so this test detects the
            // failure marker and repeats the read with SecondaryDataType.
            if (Double.NaN.CompareTo(dAccountancy) == 0)
                dAccountancy = this.GetBudgetAccountancy(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType,stDsTableName, 
                    stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);

            return dAccountancy;
        }

        public double GetBudgetAccountancy(int iConnectionNumber, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            return this.GetBudgetAccountancy(iConnectionNumber,"data", stKodTaktziv, stHeshbonTaktziv , bIsExistsTransferAccountancy);
        }

        public double GetBudgetAccountancy(string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            return this.GetBudgetAccountancy(0,"data", stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);
        }

        public double GetBudgetAccountancy(string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            return this.GetBudgetAccountancy(0, stDsTableName, stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);
        }

        /// <summary>
        /// Overloads that take an explicit data type call the full method directly and get no
        /// secondary-type retry.
        /// </summary>
        public double GetBudgetAccountancy(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            return this.GetBudgetAccountancy(0, dt, stDsTableName, stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);
        }

        public double GetBudgetAccountancy(DataProperty.DataManage.DataTypes dt, string stKodTaktziv, string stHeshbonTaktziv, bool bIsExistsTransferAccountancy)
        {
            return this.GetBudgetAccountancy(0,dt,"data", stKodTaktziv, stHeshbonTaktziv, bIsExistsTransferAccountancy);
        }
    }
}
