/*
 * Builds SQL text for a table entity and runs it through DataProperty.DataManage.Default to read
 * rows, schemas, descriptions and the next free address. The Conc, Hevra and Shana values set at
 * construction are escaped into WHERE clauses, and the stTableName field supplies the table for
 * every parameterless overload. Subclasses are expected to set TableName and may override
 * BuildWhereKey and BuildSelToAllRows. All GetAllRows overloads take their SELECT from
 * BuildSelToAllRows. Dates are formatted with a format read once from the DateFormat app setting.
 */
using System;
using System.Configuration;
using System.Data;
using DataProperty;

namespace nsDataAssistant
{
    /// <summary>
    /// Holds the filter values and table name as instance state, so one instance serves one table
    /// and one set of filter values at a time.
    /// </summary>
    public class DataAssistant
    {
        #region data members
        /// <summary>
        /// Filter values placed inside quoted SQL literals by the BuildWhere methods; each is
        /// passed through EscapeSql first.
        /// </summary>
        private string _conc;
        private string _hevra;
        private string _shana;
        /// <summary>
        /// Used by every date helper; the constructor replaces it with the configured value when
        /// one exists.
        /// </summary>
        private string m_DateFormat = "dd/MM/yyyy";
        /// <summary>
        /// Starts empty, so a subclass that never sets TableName produces "SELECT * FROM " with no
        /// table, and the Trim calls below would throw if it were set to null.
        /// </summary>
        protected string stTableName = "";

        #endregion

        #region constructors
        public DataAssistant(string stConc, string stHevra, string stShana)
        {
            Conc = stConc;
            Hevra = stHevra;
            Shana = stShana;

            // AppSettings returns null for a missing key, which the ?? turns into the default; the
            // catch covers configuration read errors.
            try
            {
                m_DateFormat = ConfigurationManager.AppSettings["DateFormat"] ?? "dd/MM/yyyy";
            }
            catch (Exception)
            {
                m_DateFormat = "dd/MM/yyyy";
            }
        }

        /// <summary>
        /// The shorter constructors pass empty strings, never null, so the WHERE clauses compare
        /// against '' for omitted values.
        /// </summary>
        public DataAssistant(string stConc, string stHevra) : this(stConc, stHevra, "") { }

        public DataAssistant(string stConc) : this(stConc, "") { }

        public DataAssistant() : this("", "", "") { }
        #endregion

        #region Properties
        public string DateFormat
        {
            get { return m_DateFormat; }
        }

        public string Conc
        {
            get { return _conc; }
            set { _conc = value; }
        }

        public string Hevra
        {
            get { return _hevra; }
            set { _hevra = value; }
        }

        public string Shana
        {
            get { return _shana; }
            set { _shana = value; }
        }

        public string TableName
        {
            get { return stTableName; }
            set { stTableName = value; }
        }

        #endregion

        #region sql queries
        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL literal, e.g. O'Hara becomes
        /// O''Hara; null stays null and later concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string stVal)
        {
            return stVal == null ? null : stVal.Replace("'", "''");
        }

        protected string GetSelAll(string stTableName)
        {
            return "SELECT * FROM " + stTableName;
        }

        protected string GetSelAll()
        {
            return GetSelAll(stTableName);
        }

        protected string BuildWhereConc()
        {
            // The column is unqualified here, unlike the overload that takes a table name.
            return " WHERE conc = '" + EscapeSql(Conc) + "'";
        }

        protected string BuildWhereConc(string stTableName)
        {
            return " WHERE " + stTableName.Trim() + ".conc = '" + EscapeSql(Conc) + "'";
        }

        protected string BuildWhereConcHevra()
        {
            return BuildWhereConcHevra(stTableName.Trim());
        }

        protected string BuildWhereConcHevra(string stTableName)
        {
            return BuildWhereConc(stTableName) + " AND " + stTableName.Trim() + ".hevra = '" + EscapeSql(Hevra) + "'";
        }

        protected string BuildWhereConcHevraShana()
        {
            // Conc and hevra come out qualified but shana does not; for table "t" the result is "
            // WHERE t.conc = 'A' AND t.hevra = 'B' AND shana = 'C'".
            return BuildWhereConcHevra() + " AND shana = '" + EscapeSql(Shana) + "'";
        }

        protected string BuildWhereConcHevraShana(string stTableName)
        {
            return BuildWhereConcHevra(stTableName) + " AND " + stTableName.Trim() + ".shana = '" + EscapeSql(Shana) + "'";
        }

        protected virtual string BuildWhereKey()
        {
            // The default key filter always matches, so BuildSelAll returns every row unless a
            // subclass overrides this.
            return " Where 1 = 1 ";
        }

        protected string BuildSelAll()
        {
            return BuildSelAll(stTableName);
        }

        protected string BuildSelAll(string stTableName)
        {
            return GetSelAll(stTableName) + BuildWhereKey();
        }
        
        protected string BuildSelByConc(string stTableName, string stWhere)
        {
            // The WHERE part uses the unqualified conc column, and stWhere is appended as raw SQL,
            // so callers must begin it with " AND " and escape their own values.
            return GetSelAll(stTableName) + BuildWhereConc() + stWhere;
        }

        protected string BuildSelByConc()
        {
            return BuildSelByConc(stTableName, "");
        }

        protected string BuildSelByConc(string stTableName)
        {
            return BuildSelByConc(stTableName, "");
        }

        protected string BuildSelByConcHevra(string stTableName, string stWhere)
        {
            return GetSelAll(stTableName) + BuildWhereConcHevra(stTableName) + stWhere;
        }

        protected string BuildSelByConcHevra()
        {
            return BuildSelByConcHevra(stTableName);
        }

        protected string BuildSelByConcHevra(string stTableName)
        {
            return BuildSelByConcHevra(stTableName, "");
        }


        protected string BuildSelByConcHevraShana(string stTableName, string stWhere)
        {
            // For table "t" with an empty stWhere this yields "SELECT * FROM t WHERE t.conc = '…'
            // AND t.hevra = '…' AND t.shana = '…'".
            return GetSelAll(stTableName) + BuildWhereConcHevraShana(stTableName) + stWhere;
        }

        protected string BuildSelByConcHevraShana()
        {
            return BuildSelByConcHevraShana(stTableName);
        }

        protected string BuildSelByConcHevraShana(string stTableName)
        {
            return BuildSelByConcHevraShana(stTableName, "");
        }

        /// <summary>
        /// This function returns an SQL parameter to be used in "Select" method of the current table entity class. 
        /// If not redefined, the Select all rows will be returned.
        /// </summary>
        protected virtual string BuildSelToAllRows()
        {
            // The default narrows rows by conc and hevra only; every GetAllRows overload calls
            // this, so an override changes all of them.
            return BuildSelByConcHevra(TableName);
        }

        protected string BuildGetMaxAddressSql()
        {
            // The alias MaxAddress is the column name GetMaxAddress reads back for database
            // sources.
            String stSql = "SELECT MAX(address) MaxAddress";
            stSql += " FROM " + TableName;
            stSql += BuildWhereConcHevra();
                       
            return stSql;
        }

        #endregion

        #region Date operations
        public string GetStringDateOfToday()
        {
            // Uses the configured format; with the default, 5 March 2024 becomes "05/03/2024".
            return DateTime.Today.ToString(DateFormat);
        }

        public string GetStringDate(DateTime dt)
        {
            return dt.ToString(DateFormat);
        }

        public string GetWhereDateString(DateTime dt)
        {
            // Wraps the formatted date in single quotes so it can be dropped into a WHERE clause
            // as a string literal.
            return "'" + GetStringDate(dt) + "'";
        }
        #endregion

        #region Datatable operations
        public bool CheckDataSet(DataSet ds, string stDsTableName)
        {
            // A null DataSet counts as empty; a table name that is not in the DataSet makes the
            // indexer return null, so the Rows access throws instead of returning false.
            if (ds == null)
                return false;
            return ds.Tables[stDsTableName].Rows.Count > 0;
        }

        public bool CheckDataSet(DataSet ds)
        {
            return CheckDataSet(ds, "data");
        }

        public string GetTableField(string stField)
        {
            return GetTableField(stTableName, stField);
        }

        public string GetTableField(string stTableName, string stField)
        {
            // For table " t " and field "id" this gives "t.id", matching the qualified columns in
            // the WHERE builders.
            return stTableName.Trim() + "." + stField;
        }
        #endregion

        #region General operations
        public int ConvertStringToInt(string stVal)
        {
            try
            {
                // Any failure, including null input, non-numeric text or a value beyond the int
                // range, returns 0, so 0 cannot tell a bad value from a real zero.
                return int.Parse(stVal.Trim());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public double ConvertStringToDouble(string stVal)
        {
            try
            {
                // Parses with the current culture's number format; failures return NaN, which must
                // be tested with double.IsNaN rather than ==.
                return double.Parse(stVal.Trim());
            }
            catch (Exception)
            {
                return double.NaN;
            }
        }

        public string GetDescription(string stDesc)
        {
            return GetDescription(stDesc, 0);
        }

        public string GetDescription(string stDesc, int iConnectionNumber)
        {
            string stRunFixTetur = "";

            try
            {
                // A missing key yields null here, not an exception.
                stRunFixTetur = ConfigurationManager.AppSettings["RunFixTeur"];
            }
            catch (Exception)
            {
                // Default to running the fix Teur function
                stRunFixTetur = "כ"; // run the function
            }

            // With a null setting the Trim call throws and the catch returns stDesc unchanged, so
            // the database function runs only when the setting equals the marker value or the
            // first read failed.
            try
            {
                // Run the function.
                if (stRunFixTetur.Trim().CompareTo("כ") == 0)
                {
                    // Sends the escaped description through the fix_teur database function in a
                    // one-row query on the given connection.
                    string stSelect = "select fix_teur('" + EscapeSql(stDesc) + "') teur from dual";
                    DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, stSelect);

                    // Reads the teur column of the result; the empty table-name argument is passed
                    // through as-is to GetFieldFromDataSet.
                    return DataManage.Default.GetFieldFromDataSet(ds, "", "teur");
                }
                else
                {
                    return stDesc;
                }
            }
            catch (Exception)
            {
                // Any query or read failure falls back to the original description, so callers
                // always get a string back.
                return stDesc;
            }
        }

        #endregion

        #region Datatable
        public DataSet GetTableSchema(int cnIdx, DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            // All GetTableSchema overloads pass the current stTableName and forward the other
            // arguments to the matching DataManage overload.
            return DataProperty.DataManage.Default.GetTableSchema(cnIdx, dt, stTableName, stTableDataSetName);
        }

        public DataSet GetTableSchema(int cnIdx, string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetTableSchema(cnIdx, stTableName, stTableDataSetName);
        }

        public DataSet GetTableSchema(int cnIdx)
        {
            return DataProperty.DataManage.Default.GetTableSchema(cnIdx, stTableName);
        }

        public DataSet GetTableSchema()
        {
            return DataProperty.DataManage.Default.GetTableSchema(stTableName);
        }

        public DataSet GetTableSchema(string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetTableSchema(stTableName, stTableDataSetName);
        }

        public DataSet GetTableSchema(DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetTableSchema(dt, stTableName, stTableDataSetName);
        }

        public DataSet GetTableSchema(DataProperty.DataManage.DataTypes dt)
        {
            return DataProperty.DataManage.Default.GetTableSchema(dt, stTableName);
        }

        public DataSet GetAllRows(int cnIdx, DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            // The DataSet table is named after TableName unless a stTableDataSetName is given.
            return DataProperty.DataManage.Default.GetDataSet(cnIdx, dt, BuildSelToAllRows(), TableName, stTableDataSetName);
        }

        public DataSet GetAllRows(DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelToAllRows(), TableName, stTableDataSetName);
        }

        public DataSet GetAllRows(string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetDataSet(BuildSelToAllRows(), TableName, stTableDataSetName);
        }

        public DataSet GetAllRows(int cnIdx, string stTableDataSetName)
        {
            return DataProperty.DataManage.Default.GetDataSet(cnIdx, BuildSelToAllRows(), TableName, stTableDataSetName);
        }

        public DataSet GetAllRows(int cnIdx)
        {
            return DataProperty.DataManage.Default.GetDataSet(cnIdx, BuildSelToAllRows(), TableName);
        }

        public DataSet GetAllRows(DataProperty.DataManage.DataTypes dt)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelToAllRows(), TableName);
        }

        public DataSet GetAllRows()
        {
            return DataProperty.DataManage.Default.GetDataSet(BuildSelToAllRows(), TableName);
        }
        #endregion

        /// <summary>
        /// Returns one more than the largest address in the conc/hevra rows, 1 when there are none
        /// or the value cannot be parsed, and 0 when reading the value throws.
        /// </summary>
        public int GetMaxAddress(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGetMaxAddressSql(), TableName, stTableDataSetName);
            int iMaxAddress;
            string stMaxAddress;
            bool bGood;

            // No rows means no addresses yet, so numbering starts at 1.
            if (!CheckDataSet(ds, stTableDataSetName))
                return 1;
            
            iMaxAddress = 0;
            
            try
            {
                // Database sources already ran the MAX query and read the alias; Xml sources
                // compute max(address) over the loaded table; any other type is treated as max 0,
                // giving 1.
                if (dt == DataProperty.DataManage.DataTypes.DataBase)
                    stMaxAddress = DataProperty.DataManage.Default.GetFieldFromDataSet(ds, "", "MaxAddress");
                else if (dt == DataProperty.DataManage.DataTypes.Xml)
                    stMaxAddress = ds.Tables[stTableDataSetName].Compute("max(address)", "").ToString();
                else
                    stMaxAddress = "0";
            }
            catch (Exception)
            {
                // The 0 here differs from the 1 for an empty result, so callers can tell a failed
                // read apart.
                return 0;
            }

            // A stored maximum of 41 parses and becomes 42; a NULL maximum turns into an empty
            // string through ToString, fails to parse and gives 1.
            bGood = int.TryParse(stMaxAddress, out iMaxAddress);
            if (bGood)
                iMaxAddress++;
            else
                iMaxAddress = 1;

            return iMaxAddress;
        }

        public int GetMaxAddress(DataProperty.DataManage.DataTypes dt, string stTableDataSetName)
        {
            return GetMaxAddress(0, dt, stTableDataSetName);
        }

        public int GetMaxAddress(string stTableDataSetName)
        {
            return GetMaxAddress(0, stTableDataSetName);
        }

        public int GetMaxAddress(int iConnectionNumber, string stTableDataSetName)
        {
            int iMaxAddress = 0;
            try
            {
                // Tries the primary data source first; only exceptions that escape the
                // three-argument overload, such as from GetDataSet or CheckDataSet, trigger the
                // secondary source, and if that also throws the result is 0.
                iMaxAddress = GetMaxAddress(iConnectionNumber, DataProperty.DataManage.Default.DataType, stTableDataSetName);
            }
            catch (Exception)
            {
                try
                {
                    iMaxAddress = GetMaxAddress(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType, stTableDataSetName);
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            return iMaxAddress;
        }

        public int GetMaxAddress(int iConnectionNumber)
        {
            // "data" is the default DataSet table name, the same one CheckDataSet(ds) looks for.
            return GetMaxAddress(iConnectionNumber, "data");
        }

        public int GetMaxAddress(DataProperty.DataManage.DataTypes dt)
        {
            return GetMaxAddress(dt, "data");
        }

        public int GetMaxAddress()
        {
            // Connection 0 with the primary-then-secondary fallback and the "data" table name.
            return GetMaxAddress(0);
        }

    }
}
