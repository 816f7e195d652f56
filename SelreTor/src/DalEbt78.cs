/*
 * Builds and runs SQL against one table, named "ebt78" by every constructor. For the rows that
 * share a source key of kod_tnua_makor, moked_makor, teuda_makor and shura_makor, it finds the
 * next shura_miyun number, deletes those rows or totals four quantity columns. Three private
 * builders put each statement together from the inherited BuildWhereConcHevra base plus those four
 * key conditions, with SqlText and SqlNumber preparing the values. The public overload families
 * fill in defaults (connection 0, dataset table "data", data type) and lead into one core method
 * per operation. All execution goes through the shared DataProperty.DataManage.Default object, and
 * the constructors that take a connection string overwrite its connection object for every other
 * user of it.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using nsDataAssistant;
using DataProperty;

namespace SelreTor
{
    /// <summary>
    /// Data access for one table; BuildWhereConcHevra, GetTableField, TableName and CheckDataSet
    /// are not declared here and come from the DataAssistant base.
    /// </summary>
    public class DalEbt78 : DataAssistant
    {
        /// <summary>
        /// Backing field for Default; stays null until Default is first read.
        /// </summary>
        private static DalEbt78 m_Default;

        public static DalEbt78 Default
        {
            get
            {
                // Created on first read with the parameterless constructor, so it carries no
                // connection string, conc or hevra values of its own; later reads return the same
                // instance.
                if (m_Default == null) m_Default = new DalEbt78();
                return m_Default;
            } // get
        } // Default
        /// <summary>
        /// Passes stConc and stHevra to the base class, then replaces the connection object held by
        /// the shared DataManage.Default.
        /// </summary>
        public DalEbt78(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            DataProperty.connections cns = new DataProperty.connections(stConnectionString, iConnectionNumber);
            // Global side effect: from here on every caller of DataManage.Default, including other
            // instances of this class, works through cns.
            DataProperty.DataManage.Default.cnObj = cns;
            stTableName = "ebt78";
        }

        /// <summary>
        /// Leaves the shared connection object untouched; Default is built with this one.
        /// </summary>
        public DalEbt78()
            : base()
        {
            stTableName = "ebt78";
        }

        public DalEbt78(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "ebt78";
        }
        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra strings, so the shared
        /// connection object is replaced here too.
        /// </summary>
        public DalEbt78(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName = "ebt78";
        }

        /// <summary>
        /// Uses connection number 0, the same default the method overloads below fall back to.
        /// </summary>
        public DalEbt78(string stConnectionString)
            : this(stConnectionString, 0)
        {
            stTableName = "ebt78";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil; null comes back as null, which string concatenation turns into the
        /// empty literal ''.
        /// </summary>
        private static string SqlText(string stValue)
        {
            return stValue == null ? null : stValue.Replace("'", "''");
        } // SqlText(stValue)

        /// <summary>
        /// Returns text to place unquoted after '=': the trimmed input if it parses as a plain
        /// decimal, otherwise the word NULL. Trimming is needed because the chosen NumberStyles
        /// allow no surrounding white space. Examples: " 12 " gives "12" and "-3.5" gives "-3.5",
        /// while "1,000", "1e3" or "" give NULL, since thousands separators and exponents are not
        /// allowed. Under standard SQL null rules a column compared with = NULL matches no row.
        /// </summary>
        private static string SqlNumber(string stValue)
        {
            decimal dValue;
            if (stValue == null) return "NULL";
            if (decimal.TryParse(stValue.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
                return stValue.Trim();
            return "NULL";
        } // SqlNumber(stValue)

        /// <summary>
        /// Builds SELECT max(&lt;table&gt;.shura_miyun) MaxShura over the rows matching the four
        /// source-key values; MaxShura is the field name GetMaxShuratMiyun reads back in DataBase
        /// mode.
        /// </summary>
        private string BuildGetNextShuratMiyunSql(string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            string stSql = "SELECT max(" + TableName.Trim() + ".shura_miyun) MaxShura";
            stSql += " FROM " + TableName.Trim();
            // The AND conditions below are appended directly after whatever BuildWhereConcHevra
            // returns.
            stSql += BuildWhereConcHevra(); // Add To Where Expression
            // Code and center values are compared as quoted text, document and line values as bare
            // numbers from SqlNumber.
            stSql = stSql + " AND " + GetTableField("kod_tnua_makor") + "='" + SqlText(stKodTnua) + "'";
            stSql = stSql + " AND " + GetTableField("moked_makor") + "='" + SqlText(stMoked) + "'";
            stSql = stSql + " AND " + GetTableField("teuda_makor") + "=" + SqlNumber(stTeuda);
            stSql = stSql + " AND " + GetTableField("shura_makor") + "=" + SqlNumber(stShura);
            return stSql; // return stSql
        } // BuildGetNextShuratMiyunSql(stKodTnua,stMoked,stTeuda,stShura)

        /// <summary>
        /// Same filter as the max query but as a DELETE; unlike the totals query it has no
        /// shura_miyun&gt;0 condition, so it removes every row with this source key, whatever its
        /// shura_miyun.
        /// </summary>
        private string BuildDeleteShuratMiyunChecks(string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            string stSql = "Delete";
            stSql += " FROM " + TableName.Trim();
            stSql += BuildWhereConcHevra(); // Add To Where Expression
            stSql = stSql + " AND " + GetTableField("kod_tnua_makor") + "='" + SqlText(stKodTnua) + "'";
            stSql = stSql + " AND " + GetTableField("moked_makor") + "='" + SqlText(stMoked) + "'";
            stSql = stSql + " AND " + GetTableField("teuda_makor") + "=" + SqlNumber(stTeuda);
            stSql = stSql + " AND " + GetTableField("shura_makor") + "=" + SqlNumber(stShura);
            return stSql; // return stSql
        } // BuildDeleteShuratMiyunChecks(stKodTnua,stMoked,stTeuda,stShura)

        /// <summary>
        /// For kamut_takin this yields SUM(&lt;table&gt;.kamut_takin) kamut_takin, so the result
        /// column keeps the original field name; the field is trimmed in both places.
        /// </summary>
        private string GetSumField(string stField)
        {
            return "SUM(" + TableName.Trim() + "." + stField.Trim() + ") " + stField.Trim();
        } // GetSumField(stField)

        /// <summary>
        /// One-row query returning the four quantity sums for a source key.
        /// </summary>
        private string BuildGetTotalToShuraSql(string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            string stSql = "SELECT " + GetSumField("kamut_takin");
            stSql = stSql + "," + GetSumField("kamut_pasul");
            stSql = stSql + "," + GetSumField("kamut_hozer_sapak");
            stSql = stSql + "," + GetSumField("kamut_letikun");
            stSql = stSql + " FROM " + TableName.Trim();
            stSql += BuildWhereConcHevra(); // Add To Where Expression
            stSql = stSql + " AND " + GetTableField("kod_tnua_makor") + "='" + SqlText(stKodTnua) + "'";
            stSql = stSql + " AND " + GetTableField("moked_makor") + "='" + SqlText(stMoked) + "'";
            stSql = stSql + " AND " + GetTableField("teuda_makor") + "=" + SqlNumber(stTeuda);
            stSql = stSql + " AND " + GetTableField("shura_makor") + "=" + SqlNumber(stShura);
            // Restricts the sums to rows with a positive shura_miyun; rows with 0, a negative or a
            // null shura_miyun are left out.
            stSql = stSql + " AND " + GetTableField("shura_miyun") + ">0";
            return stSql; // return stSql
        } // BuildGetTotalToShuraSql()
        #region GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 7)
        /// <summary>
        /// Core of the GetMaxShuratMiyun family: returns the current maximum shura_miyun for the
        /// key plus one. Only the reading of the maximum sits inside try, so an exception from
        /// GetDataSet or CheckDataSet reaches the caller, which the overload with a second data
        /// type relies on.
        /// </summary>
        public int GetMaxShuratMiyun(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            int iMaxShuraMiyun = 0;
            string stMax;
            bool ok;
            // Runs the max query on the chosen connection and data type; if CheckDataSet rejects
            // the result the method returns 1 as the first number.
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGetNextShuratMiyunSql(stKodTnua, stMoked, stTeuda, stShura), TableName, stTableDataSetName);
            // CheckDataSet
            if (!CheckDataSet(ds)) return 1;
            iMaxShuraMiyun = 0;
            stMax = "";
            try
            {
                // In DataBase mode the server has already computed the maximum, read from the
                // MaxShura column.
                if (dt == DataProperty.DataManage.DataTypes.DataBase)
                    stMax = DataProperty.DataManage.Default.GetFieldFromDataSet(ds, "", "MaxShura");
                else
                {
                    // In Xml mode the maximum is computed locally with DataTable.Compute over the
                    // named table of the returned dataset; the empty filter counts every row of
                    // that table. Any other data type gives "0", so the result is 1.
                    if (dt == DataProperty.DataManage.DataTypes.Xml)
                        stMax = ds.Tables[stTableDataSetName].Compute("max(shura_miyun)", "").ToString();
                    else
                        stMax = "0";
                }
            }
            catch (Exception)
            {
                // 0 here reports that reading the maximum threw, e.g. when the named table is
                // absent from the dataset and the indexer returns null.
                return 0;
            }

            // Example: a stored maximum of 3 gives "3" and the method returns 4; Compute's DBNull
            // result on a table with no rows becomes an empty string, which fails to parse and
            // gives 1.
            ok = int.TryParse(stMax, out iMaxShuraMiyun);
            if (ok) iMaxShuraMiyun++;
            else iMaxShuraMiyun = 1;  // Set default to one
            return iMaxShuraMiyun;
        } // GetMaxShuratMaxShuraMiyun
        #endregion GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 7)
        #region GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 7)
        /// <summary>
        /// Connection 0 with an explicit data type; there is no retry with a second data type.
        /// </summary>
        public int GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt, string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetMaxShuratMiyun(0, dt, stTableDataSetName, stKodTnua, stMoked, stTeuda, stShura);
        } // GetMaxShuratMiyun  
        #endregion GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 7)
        #region GetMaxShuratMiyun(stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 7)
        /// <summary>
        /// Connection 0 through the overload below, which retries with the secondary data type.
        /// </summary>
        public int GetMaxShuratMiyun(string stTableDataSetName, string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetMaxShuratMiyun(0, stTableDataSetName, stKodTnua, stMoked, stTeuda, stShura);
        } // GetMaxShuratMiyun  
        #endregion GetMaxShuratMiyun(stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 7)
        #region GetMaxShuratMiyun(iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 4 (of 7)
        /// <summary>
        /// Tries DataManage.Default.DataType first and, if that call throws, repeats with
        /// SecondaryDataType; returns 0 only when both attempts throw.
        /// </summary>
        public int GetMaxShuratMiyun(int iConnectionNumber, string stTableDataSetName, string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            int iMax = 0;
            try
            {
                iMax = GetMaxShuratMiyun(iConnectionNumber, DataProperty.DataManage.Default.DataType
                              , stTableDataSetName, stKodTnua, stMoked,
                              stTeuda, stShura);
            } // 1st try
            catch (Exception)
            {
                try
                {
                    iMax = GetMaxShuratMiyun(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType
                              , stTableDataSetName, stKodTnua, stMoked,
                              stTeuda, stShura);
                } // 2nd try
                catch (Exception)
                {
                    return 0;
                }
            } // catch - try
            return iMax;
        } // GetMaxShuratMiyun
        #endregion GetMaxShuratMiyun(iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 4 (of 7)
        #region GetMaxShuratMiyun(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 5 (of 7)
        /// <summary>
        /// Reads from the dataset table named "data", going through the overload with the data type
        /// retry.
        /// </summary>
        public int GetMaxShuratMiyun(int iConnectionNumber, string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetMaxShuratMiyun(iConnectionNumber, "data", stKodTnua, stMoked, stTeuda, stShura);
        } // GetMaxShuratMiyun  
        #endregion GetMaxShuratMiyun(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 5 (of 7)
        #region GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,stKodTnua,stMoked,stTeuda,stShura) - 6 (of 7)
        /// <summary>
        /// Dataset table "data" with an explicit data type and connection 0; no retry.
        /// </summary>
        public int GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt, string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetMaxShuratMiyun(dt, "data", stKodTnua, stMoked, stTeuda, stShura);
        } // GetMaxShuratMiyun  
        #endregion GetMaxShuratMiyun(DataProperty.DataManage.DataTypes dt,stKodTnua,stMoked,stTeuda,stShura) - 6 (of 7)
        #region GetMaxShuratMiyun(stKodTnua,stMoked,stTeuda,stShura) - 7 (of 7)
        /// <summary>
        /// Shortest form: connection 0 and table "data", with the data type retry.
        /// </summary>
        public int GetMaxShuratMiyun(string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetMaxShuratMiyun(0, stKodTnua, stMoked, stTeuda, stShura);
        } // GetMaxShuratMiyun
        #endregion GetMaxShuratMiyun(stKodTnua,stMoked,stTeuda,stShura) - 7 (of 7)

        #region DeleteShuratMiyunChecks(iConnectionNumber,dt,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 4)
        /// <summary>
        /// Deletes only when the data type is DataBase and returns ExecuteSql's result; for any
        /// other type nothing runs and 0 comes back, so a 0 does not by itself mean that no rows
        /// matched.
        /// </summary>
        public int DeleteShuratMiyunChecks(int iConnectionNumber, DataProperty.DataManage.DataTypes dt
                                              , string stKodTnua, string stMoked, string stTeuda
                                              , string stShura)
        {
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                return DataProperty.DataManage.Default.ExecuteSql(iConnectionNumber, BuildDeleteShuratMiyunChecks(stKodTnua, stMoked, stTeuda, stShura));
            else return 0;
        } // DeleteShuratMiyunChecks(iConnectionNumber,dt,stKodTnua,stMoked,stTeuda,stShura)
        #endregion DeleteShuratMiyunChecks(iConnectionNumber,dt,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 4)
        #region DeleteShuratMiyunChecks(dt,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 4)
        /// <summary>
        /// Connection 0 with the given data type.
        /// </summary>
        public int DeleteShuratMiyunChecks(DataProperty.DataManage.DataTypes dt, string stKodTnua, string stMoked, string stTeuda
                                              
                                              , string stShura)
        {
            return DeleteShuratMiyunChecks(0, dt, stKodTnua, stMoked, stTeuda, stShura);
        } // DeleteShuratMiyunChecks(dt,stKodTnua,stMoked,stTeuda,stShura)
        #endregion DeleteShuratMiyunChecks(dt,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 4)

        #region DeleteShuratMiyunChecks(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 4)
        /// <summary>
        /// Passes DataBase, so this overload and the next one always send the DELETE.
        /// </summary>
        public int DeleteShuratMiyunChecks(int iConnectionNumber, string stKodTnua, string stMoked, string stTeuda
                                               
                                                , string stShura)
        {
            return DeleteShuratMiyunChecks(iConnectionNumber, DataProperty.DataManage.DataTypes.DataBase, stKodTnua, stMoked, stTeuda, stShura);
        } // DeleteShuratMiyunChecks(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura)  
        #endregion DeleteShuratMiyunChecks(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 4)
        #region DeleteShuratMiyunChecks(stKodTnua,stMoked,stTeuda,stShura) - 4 (of 4)
        /// <summary>
        /// Connection 0 with DataBase as the data type.
        /// </summary>
        public int DeleteShuratMiyunChecks(string stKodTnua, string stMoked, string stTeuda
                                               
                                                , string stShura)
        {
            return DeleteShuratMiyunChecks(0, stKodTnua, stMoked, stTeuda, stShura);
        } // DeleteShuratMiyunChecks(stKodTnua,stMoked,stTeuda,stShura) 
        #endregion DeleteShuratMiyunChecks(stKodTnua,stMoked,stTeuda,stShura) - 4 (of 4)

        #region GetTotalToShura(iConnectionNumber,dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 7)
        /// <summary>
        /// Returns the dataset with the four sums for a source key, loaded into stTableDataSetName
        /// through the given data type; there is no CheckDataSet or retry here, so the caller has
        /// to check the result itself.
        /// </summary>
        public DataSet GetTotalToShura(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGetTotalToShuraSql(stKodTnua, stMoked, stTeuda, stShura), TableName, stTableDataSetName);
           
        } // GetTotalToShura
        #endregion GetTotalToShura(iConnectionNumber,dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 1 (of 7)
        #region GetTotalToShura(dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 7)
        /// <summary>
        /// Connection 0 with an explicit data type.
        /// </summary>
        public DataSet GetTotalToShura(DataProperty.DataManage.DataTypes dt, string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetTotalToShura(0, dt, stTableDataSetName, stKodTnua, stMoked, stTeuda, stShura);
        } // GetTotalToShura  
        #endregion GetTotalToShura(dt,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 2 (of 7)
        #region GetTotalToShura(dt,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 7)
        /// <summary>
        /// Dataset table "data", connection 0, explicit data type.
        /// </summary>
        public DataSet GetTotalToShura(DataProperty.DataManage.DataTypes dt,
                                       string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetTotalToShura(dt, "data", stKodTnua, stMoked, stTeuda, stShura);
        } // GetTotalToShura  
        #endregion GetTotalToShura(dt,stKodTnua,stMoked,stTeuda,stShura) - 3 (of 7)
        #region GetTotalToShura(iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 4 (of 7)
        /// <summary>
        /// Uses the GetDataSet overload that takes no data type, leaving that choice to
        /// DataManage.Default.
        /// </summary>
        public DataSet GetTotalToShura(int iConnectionNumber, string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildGetTotalToShuraSql(stKodTnua, stMoked, stTeuda, stShura), TableName, stTableDataSetName);
        } // GetTotalToShura
        #endregion GetTotalToShura(iConnectionNumber,stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 4 (of 7)
        #region GetTotalToShura(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 5 (of 7)
        /// <summary>
        /// Dataset table "data" through the overload without a data type.
        /// </summary>
        public DataSet GetTotalToShura(int iConnectionNumber,
                                       string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetTotalToShura(iConnectionNumber, "data", stKodTnua, stMoked, stTeuda, stShura);
        } // GetTotalToShura  
        #endregion GetTotalToShura(iConnectionNumber,stKodTnua,stMoked,stTeuda,stShura) - 5 (of 7)
        #region GetTotalToShura(stKodTnua,stMoked,stTeuda,stShura) - 6 (of 7)
        /// <summary>
        /// Connection 0 and table "data", with no data type given.
        /// </summary>
        public DataSet GetTotalToShura(
                                       string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetTotalToShura(0, stKodTnua, stMoked, stTeuda, stShura);
        } // GetTotalToShura
        #endregion GetTotalToShura(stKodTnua,stMoked,stTeuda,stShura) - 6 (of 7)
        #region GetTotalToShura(stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 7 (of 7)
        /// <summary>
        /// Connection 0 with a named dataset table and no data type given.
        /// </summary>
        public DataSet GetTotalToShura(
                                         string stTableDataSetName
                                     , string stKodTnua, string stMoked, string stTeuda, string stShura)
        {
            return GetTotalToShura(0, stTableDataSetName, stKodTnua, stMoked, stTeuda, stShura);
        } // GetTotalToShura  
        #endregion GetTotalToShura(stTableDataSetName,stKodTnua,stMoked,stTeuda,stShura) - 7 (of 7)
    } // Class DalEbt78
} // Namespace SelreTor
