using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;
using System.Configuration;
using System.Xml;
using System.IO;


namespace DataProperty
{
    public class DataManage
    {
        private const int iMaxActiveCon = 10;
        private const int iNumFreeConnection = 2;
        public const string ODBC_TYPE = "dsn=";
        public const string ODBC_TYPE_2 = "odbc";
        public const string OLEDB_TYPE = "oledb";
        public const string OLEDB_TYPE_2 = "provider=";
        public const string DEFAULT_TABLE_NAME = "data";

        private static DataManage _Default;
        private int m_ActiveCon;    //Num active connections
        private DataTableArr[] dtr = new DataTableArr[1]; //Array for Number of dataset ...
        private int iDtrNum = 0;

        private struct DataTableArr
        {
            public int iIndex;
            public DataSet ds;
            public string stTableName;
        }

        public enum DataTypes
        {
            Xml = 0,
            DataBase = 1,
            Nothing = 2
        }

        private DataTypes m_DataType = DataTypes.DataBase;
        private DataTypes m_SecondaryDataType = DataTypes.Nothing;
        private DataTypes m_CurrentDataType = DataTypes.DataBase;
        private string m_XmlFolder;    //Xml Folder To Keep the Xml file
        //ConnectionManage Array for the Active Connections.
        //Refresh only at clear connections or set connections !!
        private ConnectionManage[] m_cnMan = null;

        /// <summary>
        /// This Constructor prepares the connection managers !!
        /// </summary>
        public DataManage()
        {
            m_ActiveCon = 0;
            m_cnMan = new ConnectionManage[iMaxActiveCon];
            for (int i = 0; i < iMaxActiveCon; i++)
            {
                m_cnMan[i] = new ConnectionManage();
            }
        }
        /// <summary>
        /// Get connection to the Database with Struct CnString
        /// </summary>
        public connections cnObj
        {
            set
            {
                SetConnection(value);
            }
        }
        /// <summary>
        /// Get Sql String from index ..
        /// </summary>
        /// <param name="idx">connection index</param>
        public string GetConStr(int idx)
        {
            // Returns the connection string of the first initialised slot, since all slots filled
            // by one SetConnection share the same strings.
            for (int i = 0; i < iMaxActiveCon; i++)
            {
                if (m_cnMan[i].IsInitialize == true)
                    return m_cnMan[i].GetConnectionString(idx);
            }
            return null;
        }
        /// <summary>
        /// Getting the Deafault First Class connection of this Class !!
        /// </summary>
        public static DataManage Default
        {
            get
            {
                // Created lazily on first use and shared by all callers of Default.
                if (_Default == null) _Default = new DataManage();
                return _Default;
            }
        }
        /// <summary>
        /// Assing or Get a Data Type Parameter for this Classes.
        /// this method use the Nothing Parameter DataType.
        /// </summary>
        public DataTypes DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                m_DataType = value;
                // Setting the primary type also resets the current type, which undoes any fallback
                // recorded after a failure.
                m_CurrentDataType = value;
            }
        }
        public DataTypes CurrentDataType
        {
            get
            {
                return m_CurrentDataType;
            }
        }
        public DataTypes SecondaryDataType
        {
            get
            {
                return m_SecondaryDataType;
            }
            set
            {
                m_SecondaryDataType = value;
            }
        }
        /// <summary>
        /// Get the Xml Folder
        /// </summary>
        public string XmlFolder
        {
            get
            {
                return m_XmlFolder;
            }
            set
            {
                // A trailing backslash is enforced so GetTableFileName can join folder and name
                // directly.
                m_XmlFolder = AddSlashToEndOfPath(value);
            }
        }
        /// <summary>
        /// CatchFreeConneecionIndex return the connection manager index !!
        /// This index is use to allocate the right connection on the 
        /// SetConnection and/or ClearConnection.
        /// </summary>
        private int GetFreeConnectionIndex()
        {
            for (int i = 0; i < iMaxActiveCon; i++)
            {
                if (m_cnMan[i].IsTaken == false)
                    return i;
            }
            return -1;
        }

        private int CatchFreeConnectionIndex()
        {
            lock (m_cnMan)
            {
                for (int i = 0; i < iMaxActiveCon; i++)
                {
                    if (m_cnMan[i].IsTaken == false)
                    {
                        m_cnMan[i].IsTaken = true;
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Transactions may take only slots 0 to 7 (iMaxActiveCon - iNumFreeConnection). The last two
        /// slots are left for ordinary statements, so that queries can still run while transactions
        /// hold the rest.
        /// </summary>
        private int CatchFreeConnectionIndexForTransactions()
        {
            lock (m_cnMan)
            {
                for (int i = 0; i < iMaxActiveCon - iNumFreeConnection; i++)
                {
                    if (m_cnMan[i].IsTaken == false)
                    {
                        m_cnMan[i].IsTaken = true;
                        return i;
                    }
                }
                return -1;
            }
        }

        private DataSet CheckIfDataSetAtMemory(string stTableName)
        {
            for (int i = 0; i < iDtrNum; i++)
            {
                if (dtr[i].stTableName.CompareTo(stTableName) == 0)
                {
                    return dtr[i].ds;
                }
            }
            return null;
        }

        private void AddDataSetToMemory(string stTableName, DataSet ds)
        {
            AddDataSetToMemory(stTableName, ds, false);
        }

        /// <summary>
        /// Keeps up to iMaxActiveCon XML tables in memory with a recency rank in iIndex, where 1 is
        /// the most recently used and iDtrNum the oldest. Each call moves stTableName to rank 1 and
        /// shifts down only the entries that ranked above its old rank. For example, with ranks
        /// A=1, B=2, C=3, touching C gives C=1, A=2, B=3, and B keeps 3 because nothing below it
        /// moved.
        /// </summary>
        private void AddDataSetToMemory(string stTableName, DataSet ds, bool isTheSameDs)
        {
            int idx = 0;
            bool res = false;

            int i;

            for (i = 0; i < iDtrNum; i++)
            {
                if (dtr[i].stTableName.CompareTo(stTableName) == 0)
                {
                    // idx holds the old rank of the touched entry, so the final loop only
                    // increments entries that were ranked ahead of it.
                    idx = dtr[i].iIndex;
                    dtr[i].iIndex = 1;
                    // When isTheSameDs is true, the caller passes the cached instance itself, so
                    // copying it would only replace it with an equal copy.
                    if (isTheSameDs == false)
                        dtr[i].ds = ds.Copy();
                    res = true;
                    break;
                }
            }
            if (res == false)
            {
                if (iDtrNum == iMaxActiveCon)
                {
                    // The cache is full (one entry per connection slot, ten in all), so the entry
                    // ranked last, iIndex equal to iDtrNum, is the least recently used one and
                    // gets overwritten by the new table.
                    for (i = 0; i < iDtrNum; i++)
                    {
                        if (dtr[i].iIndex == iDtrNum)
                        {
                            idx = iDtrNum;
                            dtr[i].iIndex = 1;
                            dtr[i].ds = ds.Copy();
                            dtr[i].stTableName = stTableName;
                            break;
                        }
                    }
                }
                else
                {
                    iDtrNum++;
                    dtr = (DataTableArr[])Redim(dtr, iDtrNum);
                    dtr[iDtrNum - 1].iIndex = 1;
                    dtr[iDtrNum - 1].ds = ds.Copy();
                    dtr[iDtrNum - 1].stTableName = stTableName;
                    // A brand-new entry has no old rank, so every other entry, which all rank
                    // below the new count, moves down by one.
                    idx = iDtrNum;
                }
            }
            // Entries with the same table name are excluded so the touched entry stays at rank 1.
            for (i = 0; i < iDtrNum; i++)
            {
                if (dtr[i].iIndex < idx && dtr[i].stTableName.CompareTo(stTableName) != 0)
                {
                    dtr[i].iIndex++;
                }
            }
        }

        private static Array Redim(Array origArray, int desiredSize)
        {
            Type t = origArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(t, desiredSize);
            Array.Copy(origArray, 0, newArray, 0, Math.Min(origArray.Length, desiredSize));
            return newArray;
        }

        /// <summary>
        /// Turns a select into a DataTable.Select filter. "table." prefixes are removed in
        /// all-lower and all-upper case only, and the text after the first "where" is returned. For
        /// example, "select * from t where t.a=1 order by b" gives " a=1 order by b". Mixed-case
        /// prefixes are kept.
        /// </summary>
        private string GetWhereCondition(string stSql, string stTableName)
        {
            stSql = stSql.Replace(stTableName.Trim().ToLower() + ".", "");
            stSql = stSql.Replace(stTableName.Trim().ToUpper() + ".", "");
            int idx = stSql.ToLower().IndexOf("where");
            // A "where" at position 0 is not treated as a match, so a string that starts with it
            // yields an empty filter.
            if (idx > 0)
                return stSql.Substring(idx + 5);
            else
                return "";
        }

        /// <summary>
        /// Splits an "order by" tail off stSql and returns it. The cut at idx - 1 also drops the
        /// single character before it. For example, " a=1 order by b" becomes " a=1", and " b" is
        /// returned.
        /// </summary>
        private string GetOrderByFields(ref string stSql)
        {
            int idx = stSql.ToLower().IndexOf("order by");
            if (idx > 0)
            {
                string st = stSql.Substring(idx + 8);
                stSql = stSql.Substring(0, idx - 1);
                return st;
            }
            else
                return "";
        }

        /// <summary>
        /// SetConnection - Make the Connection to the Database !!
        /// </summary>
        /// <param name="cnString">to know what is "Connection Type"(such as Sql,OleDb,etc.. see index table)</param>        
        /// <param name="cnString">to know what is "Connection Level"(such as First(+bit 6),... see constructor)</param>
        private void SetConnection(connections cnString)
        {
            // cnString.i selects which of the Cn[] positions is filled inside each slot, so each
            // slot can hold several different databases, addressed later by cnIdx.
            int _i = cnString.i;
            string st = cnString.CnString.ToLower();

            // Once all slots are initialised, further connection strings are ignored.
            if (m_ActiveCon + 1 > iMaxActiveCon) return;

            // The same connection string is put into several slots so that parallel calls each get
            // their own connection object. The loop stops once every slot is active.
            for (int i = 0; i < iMaxActiveCon; i++)
            {
                // The provider is chosen by substring on the lowercased string. Any string
                // containing "dsn=" or "odbc" is ODBC, then "oledb" or "provider=" is OLE DB, and
                // everything else is treated as SqlClient. The same tests pick the command,
                // adapter and parameter style elsewhere, so they must stay in step with this one.
                if (st.Contains(ODBC_TYPE) || st.Contains(ODBC_TYPE_2))
                    m_cnMan[m_ActiveCon].Cn[_i] = new OdbcConnection(cnString.CnString);
                else if (st.Contains(OLEDB_TYPE) || st.Contains(OLEDB_TYPE_2))
                    m_cnMan[m_ActiveCon].Cn[_i] = new OleDbConnection(cnString.CnString);
                else
                    m_cnMan[m_ActiveCon].Cn[_i] = new SqlConnection(cnString.CnString);

                m_cnMan[m_ActiveCon].IsInitialize = true;
                m_ActiveCon++;

                if (m_ActiveCon + 1 > iMaxActiveCon)
                    break;
            }
        }
        public void ClearConnections()
        {
            // Only the slots counted as active are replaced with empty managers, and the counter
            // returns to 0 so SetConnection refills from slot 0.
            for (int i = 0; i < m_ActiveCon; i++)
            {
                m_cnMan[i] = new ConnectionManage();
            }
            m_ActiveCon = 0;
        }
        /// <summary>
        /// AddSlashToEndOfPath/Directory.
        /// </summary>
        /// <param name="stPath">Get a string of path or directory name.</param>
        public static string AddSlashToEndOfPath(string stPath)
        {
            if (stPath.EndsWith("\\"))
                return stPath;
            else
                return stPath + "\\";
        }
        /// <summary>
        /// GetTableFileName.
        /// </summary>
        /// <param name="stTableName">Get Table name of Xml file to return the full path</param>
        public string GetTableFileName(string stTableName)
        {
            return XmlFolder + stTableName.Trim() + ".xml";
        }
        /// <summary>
        /// GetSelFor Schema table !!
        /// </summary>
        /// <param name="stTableName">Get Table name to return a 1=0 select table (for schema)</param>
        private string GetSelForSchema(string stTableName)
        {
            return GetSelForSchema(stTableName, "1=0");
        }
        /// <summary>
        /// GetSelFor Schema table with where condition item !!
        /// </summary>
        /// <param name="stTableName">Get Table name to return a 1=0 select table (for schema)</param>
        /// <param name="stWhere">Get Where Condition to return a "Where Condition" select table</param>
        private string GetSelForSchema(string stTableName, string stWhere)
        {
            // The table name and condition are joined unchanged. The default "1=0" returns no rows
            // but does return the column schema.
            string stSel = "select * from " + stTableName;
            stSel += " where " + stWhere;
            return stSel;
        }
        /// <summary>
        /// GetDataBaseFormatString get the date format for inserting new record to new Database
        /// The format detrmine by "DateFormat=..." in App.config file !!
        /// </summary>
        /// <param name="dt">Get DateTime item to get the format</param>
        public string GetDbDateFormatString(DateTime dt)
        {
            string stTmp;
            try
            {
                // The DateFormat key defaults to dd/MM/yyyy, and any failure reading it also falls
                // back to that format.
                stTmp = GetAppConfigurationKey("DateFormat", "dd/MM/yyyy");
            }
            catch (Exception)
            {
                stTmp = "dd/MM/yyyy";
            }
            return dt.ToString(stTmp);
        }

        /// <summary>
        /// Get App.config Value !! with default option
        /// </summary>
        /// <param name="stKeyName">Get Key name of App.Config to get the value</param>
        /// <param name="stDefaultValue">Get the Default value string to return keyname doesn't Existing at the app.config file.</param>
        public string GetAppConfigurationKey(string stKeyName, string stDefaultValue)
        {
            try
            {
                string st = ConfigurationManager.AppSettings[stKeyName];
                // A missing key yields the default, and so does any configuration error.
                if (st == null) return stDefaultValue; else return st;
            }
            catch (Exception)
            {
                return stDefaultValue;
            }
        }
        /// <summary>
        /// Get App.config Value !!
        /// </summary>
        /// <param name="stKeyName">Get Key name of App.Config to get the value</param>
        public string GetAppConfigurationKey(string stKeyName)
        {
            return GetAppConfigurationKey(stKeyName, "");
        }
        /// <summary>
        /// StartLogToSql if the App.conig have a right Key it will start to log the sql select/immediate execution.
        /// </summary>
        /// <param name="stSql">Get a Sql command to log to log file</param>
        private void StartLogToSql(string stSql)
        {
            try
            {
                // Logging is off when SqlLogFile is empty or missing. Every write opens the file
                // in append mode, and any I/O error is swallowed so logging never fails a query.
                string stFile = GetAppConfigurationKey("SqlLogFile", "");
                if (stFile.Trim().CompareTo("") == 0)
                    return;

                FileStream fs = new FileStream(stFile, FileMode.Append, FileAccess.Write);
                StreamWriter myStreamWriter = new StreamWriter(fs);
                myStreamWriter.Write("************** Start Sql Statement at ");
                myStreamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyy HH:mm:ss:fff"));
                myStreamWriter.WriteLine(stSql);
                myStreamWriter.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// End LogToSql if the App.conig have a right Key it will end to log the sql select/immediate execution.
        /// </summary>
        private void EndLogToSql()
        {
            try
            {
                string stFile = GetAppConfigurationKey("SqlLogFile", "");
                if (stFile.Trim().CompareTo("") == 0)
                    return;

                FileStream fs = new FileStream(stFile, FileMode.Append, FileAccess.Write);
                StreamWriter myStreamWriter = new StreamWriter(fs);
                myStreamWriter.Write("************** End at ");
                myStreamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyy HH:mm:ss:fff"));
                myStreamWriter.WriteLine("");
                myStreamWriter.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// End LogToSql if the App.conig have a right Key it will end to log the sql select/immediate execution.
        /// </summary>
        /// <param name="ex">Geting a Exception item to save information in the Log file !!!</param>
        private void EndLogToSql(Exception ex)
        {
            try
            {
                string stFile = GetAppConfigurationKey("SqlLogFile", "");
                if (stFile.Trim().CompareTo("") == 0)
                    return;

                FileStream fs = new FileStream(stFile, FileMode.Append, FileAccess.Write);
                StreamWriter myStreamWriter = new StreamWriter(fs);
                myStreamWriter.Write("************** Got Error at ");
                myStreamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyy HH:mm:ss:fff"));
                myStreamWriter.Write(" Err==>");
                myStreamWriter.Write(ex.Source);
                myStreamWriter.Write(" Desc==>");
                myStreamWriter.WriteLine(ex.Message);
                myStreamWriter.WriteLine("");
                myStreamWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Make sql select to get dataset object
        /// </summary>
        /// <param name="cnIdx">Connection connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="dt">Data Type (Sql/Xml etc) </param>
        /// <param name="stSql">String of sql select command</param>
        /// <param name="stTableName">Table Name Of xml if Xml Type</param>
        /// <param name="stTableDataSetName">Table Name of DataSet if Return any..</param>
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName, string stTableDataSetName)
        {
            return GetDataSet(cnIdx, dt, stSql, stTableName, stTableDataSetName, 0);
        }
        /// <summary>
        /// Make sql select to get dataset object on one connection connection.
        /// </summary>
        /// <param name="cnIdx">Connection connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="dt">Data Type (Sql/Xml etc) </param>
        /// <param name="stSql">String of sql select command</param>
        /// <param name="stTableName">Table Name Of xml if Xml Type</param>
        /// <param name="stTableDataSetName">Table Name of DataSet if Return any..</param>
        /// <param name="iMaxRecords">Max Records that expctive to get from file/database "zero" to ALL.</param>
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName, string stTableDataSetName, int iMaxRecords)
        {
            return GetDataSet(cnIdx, dt, stSql, stTableName, stTableDataSetName, iMaxRecords, false, -1);
        }
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName, string stTableDataSetName, bool inTran, int iTranIdx)
        {
            return GetDataSet(cnIdx, dt, stSql, stTableName, stTableDataSetName, 0, inTran, iTranIdx);
        }
        public DataSet GetDataSet(int cnIdx, string stSql, bool inTran, int iTranIdx)
        {
            return GetDataSet(cnIdx, DataTypes.DataBase, stSql, "", DataManage.DEFAULT_TABLE_NAME, inTran, iTranIdx);
        }
        /// <summary>
        /// Every path returns null on failure instead of throwing. A database failure switches
        /// CurrentDataType to Xml, and an XML failure switches it to Nothing. This records which
        /// source to fall back to next.
        /// </summary>
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName, string stTableDataSetName, int iMaxRecords, bool inTran, int iTranIdx)
        {
            try
            {
                if (dt == DataTypes.DataBase)
                    return getDataSet(cnIdx, stSql, stTableDataSetName, iMaxRecords, inTran, iTranIdx);
                else if (dt == DataTypes.Xml)
                {
                    // When the XML fallback was already the current source, it is made the primary
                    // DataType, so later calls go to XML first.
                    if (CurrentDataType == DataTypes.Xml) DataType = DataTypes.Xml;
                    return ReadXmlFile(stTableName, stTableDataSetName, stSql);
                }
                else
                    if (CurrentDataType == DataTypes.Nothing) DataType = DataTypes.Nothing;
                return null;
            }
            catch (Exception)
            {
                if (dt == DataTypes.DataBase)
                    m_CurrentDataType = DataTypes.Xml;
                else if (dt == DataTypes.Xml)
                    m_CurrentDataType = DataTypes.Nothing;
                return null;
            }
        }
        /// <summary>
        /// Make sql select to get dataset object on one connection connection.
        /// </summary>
        /// <param name="cnIdx">Connection connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="dt">Data Type (Sql/Xml etc) </param>
        /// <param name="stSql">String of sql select command</param>
        /// <param name="stTableName">Table Name Of xml if Xml Type</param>
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName)
        {
            return GetDataSet(cnIdx, dt, stSql, stTableName, DEFAULT_TABLE_NAME);
        }

        /// <summary>
        /// Get Data From sqlselect from DataType of 'dt' 
        /// if failed it will check for secondary Datatype defind !!
        /// By using MasterCn Connection instance !!
        /// </summary>
        public DataSet GetDataSet(int cnIdx, DataTypes dt, string stSql, string stTableName, int iMaxRecords)
        {
            return GetDataSet(cnIdx, dt, stSql, stTableName, DEFAULT_TABLE_NAME, iMaxRecords);
        }

        /// <summary>
        /// Get Data From sqlselect from DataType of 'DataType Property' 
        /// if failed it will check for the secondary Datatype !!
        /// By using MasterCn Connection instance !!
        /// </summary>
        public DataSet GetDataSet(int cnIdx, string stSql, string stTableName, string stTableDataSetName, int iMaxRecords)
        {
            // The secondary source is tried only when the primary returns null. An empty but valid
            // result does not trigger the fallback.
            DataSet ds = null;
            ds = GetDataSet(cnIdx, DataType, stSql, stTableName, stTableDataSetName, iMaxRecords);
            if (ds == null)
                ds = GetDataSet(cnIdx, SecondaryDataType, stSql, stTableName, stTableDataSetName, iMaxRecords);
            return ds;
        }
        public DataSet GetDataSet(int cnIdx, string stSql, string stTableName, string stTableDataSetName)
        {
            return GetDataSet(cnIdx, stSql, stTableName, stTableDataSetName, 0);
        }
        public DataSet GetDataSet(int cnIdx, string stSql, string stTableName)
        {
            return GetDataSet(cnIdx, stSql, stTableName, DEFAULT_TABLE_NAME);
        }
        public DataSet GetDataSet(int cnIdx, string stSql, string stTableName, int iMaxRecords)
        {
            return GetDataSet(cnIdx, stSql, stTableName, DEFAULT_TABLE_NAME, iMaxRecords);
        }
        public DataSet GetDataSet(int cnIdx, string stSql, int iMaxRecords)
        {
            return GetDataSet(cnIdx, DataTypes.DataBase, stSql, "", DEFAULT_TABLE_NAME, iMaxRecords);
        }
        public DataSet GetDataSet(int cnIdx, string stSql)
        {
            return GetDataSet(cnIdx, DataTypes.DataBase, stSql, "", DEFAULT_TABLE_NAME);
        }
        public DataSet GetDataSet(string stSql, int iMaxRecords)
        {
            return GetDataSet(0, stSql, iMaxRecords);
        }
        public DataSet GetDataSet(string stSql)
        {
            return GetDataSet(0, stSql);
        }
        public DataSet GetDataSet(DataTypes dt, string stSql, string stTableName, string stTableDataSetName)
        {
            return GetDataSet(0, dt, stSql, stTableName, stTableDataSetName);
        }
        public DataSet GetDataSet(DataTypes dt, string stSql, string stTableName, string stTableDataSetName, int iMaxRecords)
        {
            return GetDataSet(0, dt, stSql, stTableName, stTableDataSetName, iMaxRecords);
        }
        public DataSet GetDataSet(DataTypes dt, string stSql, string stTableName)
        {
            return GetDataSet(0, dt, stSql, stTableName, DEFAULT_TABLE_NAME);
        }
        public DataSet GetDataSet(DataTypes dt, string stSql, string stTableName, int iMaxRecords)
        {
            return GetDataSet(0, dt, stSql, stTableName, DEFAULT_TABLE_NAME, iMaxRecords);
        }
        public DataSet GetDataSet(string stSql, string stTableName, string stTableDataSetName)
        {
            return GetDataSet(0, stSql, stTableName, stTableDataSetName);
        }
        public DataSet GetDataSet(string stSql, string stTableName, string stTableDataSetName, int iMaxRecords)
        {
            return GetDataSet(0, stSql, stTableName, stTableDataSetName, iMaxRecords);
        }
        public DataSet GetDataSet(string stSql, string stTableName)
        {
            return GetDataSet(0, stSql, stTableName, DEFAULT_TABLE_NAME);
        }
        public DataSet GetDataSet(string stSql, string stTableName, int iMaxRecords)
        {
            return GetDataSet(0, stSql, stTableName, DEFAULT_TABLE_NAME, iMaxRecords);
        }
        public DataSet GetDataSetFromXml(string stXmlTableName)
        {
            return GetDataSet(DataTypes.Xml, "", stXmlTableName);
        }
        public DataSet GetDataSetFromDataBase(string stSql)
        {
            return GetDataSet(0, DataTypes.DataBase, stSql, "", DEFAULT_TABLE_NAME);
        }
        public DataSet GetDataSetFromDataBase(string stSql, int iMaxRecords)
        {
            return GetDataSet(0, DataTypes.DataBase, stSql, "", DEFAULT_TABLE_NAME, iMaxRecords);
        }

        public bool CheckDataSet(DataSet ds, string stDsTableName)
        {
            if (ds == null)
                return false;
            else
                return (ds.Tables[stDsTableName].Rows.Count > 0);
        }
        public bool CheckDataSet(DataSet ds)
        {
            return CheckDataSet(ds, DEFAULT_TABLE_NAME);
        }
        public bool CheckDataTable(DataTable dt)
        {
            if (dt == null)
                return false;
            else
                return (dt.Rows.Count > 0);
        }

        public string GetFieldFromDataSet(DataSet ds, string stDataSetTableName, string stWhereToSelect, string stFieldName, string stOrderBy)
        {
            bool cmpWhere = false;
            bool cmpOrderBy = false;
            DataRow[] dr;
            if (this.CheckDataSet(ds, stDataSetTableName) == false)
                return "";

            if (stWhereToSelect.Trim().CompareTo("") == 0)
                cmpWhere = false;
            else
                cmpWhere = true;

            if (stOrderBy.Trim().CompareTo("") == 0)
                cmpOrderBy = false;
            else
                cmpOrderBy = true;
            // The order argument is used only when a filter is given. With no filter, rows come
            // back in table order.
            if (cmpWhere == false)
                dr = ds.Tables[stDataSetTableName].Select();
            else
            {
                if (cmpOrderBy == false)
                    dr = ds.Tables[stDataSetTableName].Select(stWhereToSelect.Trim());
                else
                    dr = ds.Tables[stDataSetTableName].Select(stWhereToSelect.Trim(), stOrderBy.Trim());
            }
            // Returns the chosen field of the first matching row as text, or "" when no row
            // matches.
            if (dr.Length == 0)
                return "";
            else
                return dr[0][stFieldName].ToString();
        }
        public string GetFieldFromDataSet(string stDataSetTableName, DataSet ds, string stWhereToSelect, string stFieldName)
        {
            return GetFieldFromDataSet(ds, stDataSetTableName, stWhereToSelect, stFieldName, "");
        }
        public string GetFieldFromDataSet(DataSet ds, string stWhereToSelect, string stFieldName, string stOrderBy)
        {
            return GetFieldFromDataSet(ds, DEFAULT_TABLE_NAME, stWhereToSelect, stFieldName, stOrderBy);
        }
        public string GetFieldFromDataSet(DataSet ds, string stWhereToSelect, string stFieldName)
        {
            return GetFieldFromDataSet(ds, DEFAULT_TABLE_NAME, stWhereToSelect, stFieldName, "");
        }

        /// <summary>
        /// Builds the SQL text "prefix getdbdateformat('table','column','date time','format')". The
        /// date part uses DateFormat (default dd/MM/yyyy) plus the time as HH:mm:ss, and
        /// DateInsertFormat is passed as the fourth argument. For example, the default settings
        /// give 'dd/MM/yyyy HH:mm:ss' text such as '05/03/2020 14:07:09'.
        /// </summary>
        private string GetDbDateFormatString(string stTable, string stColumn, DateTime dt)
        {
            string stDateTimeFormat = GetAppConfigurationKey("DateInsertFormat", "DD/MM/YYYY");
            string stDateFormat = GetAppConfigurationKey("DateFormat", "dd/MM/yyyy");
            string stSp = GetAppConfigurationKey("PrefixSp", "");
            return (stSp + "getdbdateformat('" + stTable + "','" + stColumn + "','" + dt.ToString(stDateFormat) + " " + dt.ToString("HH:mm:ss") + "','" + stDateTimeFormat + "')");
        }

        public int InsertRows(DataTable Dt, string DbTableName)
        {
            return InsertRows(Dt, DbTableName, false, -1);
        }
        public int InsertRows(DataTable Dt, string DbTableName, bool bInTran, int iTranIdx)
        {
            return InsertRows(0, Dt, DbTableName, bInTran, iTranIdx);
        }
        public int InsertRows(DataTable Dt, string DbTableName, bool bInTran, int iTranIdx, params string[] stSerialFields)
        {
            return InsertRows(0, Dt, DbTableName, bInTran, iTranIdx, stSerialFields);
        }

        /// <summary>
        /// The secondary type is used when the primary inserted nothing. This includes zero rows in
        /// Dt and a database failure, both of which return 0 or less.
        /// </summary>
        public int InsertRows(int cnIdx, DataTable Dt, string DbTableName, bool bInTran, int iTranIdx)
        {
            int iTmp;
            if ((iTmp = InsertRows(cnIdx, DataType, Dt, DbTableName, bInTran, iTranIdx)) > 0)
                return iTmp;
            else
                return InsertRows(cnIdx, SecondaryDataType, Dt, DbTableName, bInTran, iTranIdx);
        }
        public int InsertRows(int cnIdx, DataTable Dt, string DbTableName, bool bInTran, int iTranIdx, params string[] stSerialFields)
        {
            int iTmp;
            if ((iTmp = InsertRows(cnIdx, DataType, Dt, DbTableName, bInTran, iTranIdx, stSerialFields)) > 0)
                return iTmp;
            else
                return InsertRows(cnIdx, SecondaryDataType, Dt, DbTableName, bInTran, iTranIdx, stSerialFields);
        }
        public int InsertRows(int cnIdx, DataTable Dt, string DbTableName)
        {
            return InsertRows(cnIdx, Dt, DbTableName, false, -1);
        }
        public int InsertRows(int cnIdx, DataTable Dt, string DbTableName, params string[] stSerialFields)
        {
             return InsertRows(cnIdx, Dt, DbTableName, false, -1, stSerialFields);
        }
        public int InsertRows(int cnIdx, DataTypes DType, DataTable Dt, string DbTableName)
        {
            return InsertRows(cnIdx, DType, Dt, DbTableName, false, -1);
        }
        public int InsertRows(int cnIdx, DataTypes DType, DataTable Dt, string DbTableName, params string[] stSerialFields)
        {
            return InsertRows(cnIdx, DType, Dt, DbTableName, false, -1, stSerialFields);
        }

        /// <summary>
        /// Insert new rows by giveng datatable into tablename !!
        /// </summary>
        /// <param name="cnIdx">Connection To wich Connection connection Index sql select execute.</param>
        /// <param name="DType">Data Type (Sql/Xml etc) </param>
        /// <param name="Dt">DataTable to insert new rows</param>
        /// <param name="DbTableName">Table Name of DataBase the insert is to</param>
        public int InsertRows(int cnIdx, DataTypes DType, DataTable Dt, string DbTableName, bool bInTran, int iTranIdx)
        {
            return InsertRows(cnIdx, DType, Dt, DbTableName, bInTran, iTranIdx, "");
        }
        /// <summary>
        /// Insert new rows by giveng datatable into tablename !!
        /// </summary>
        /// <param name="cnIdx">Connection To wich Connection connection Index sql select execute.</param>
        /// <param name="DType">Data Type (Sql/Xml etc) </param>
        /// <param name="Dt">DataTable to insert new rows</param>
        /// <param name="DbTableName">Table Name of DataBase the insert is to</param>
        /// <param name="stSerialFields">the fields that is for auto serial</param>
        public int InsertRows(int cnIdx, DataTypes DType, DataTable Dt, string DbTableName, bool bInTran, int iTranIdx, params string[] stSerialFields)
        {
            // Each row is sent as its own "INSERT INTO t (cols) SELECT values FROM dual"
            // statement. For example, columns a and b with a positional provider give "INSERT INTO
            // t (a, b)  SELECT ?, ? FROM dual". The loop stops at the first failed row, and rows
            // already sent are not undone unless they ran inside a transaction that is rolled
            // back.
            try
            {
                if (DType == DataTypes.DataBase)
                {
                    string sqlBuilder = "";
                    string stDt = "";
                    int i;
                    int k;
                    DateTime dt;
                    string stTmp;
                    bool iscolet = false;
                    // A table with no columns inserts nothing and returns 0.
                    if (Dt.Columns.Count == 0)
                        return 0;
                    for (i = 0; i < Dt.Rows.Count; i++)
                    {
                        iscolet = false;
                        // For a plain insert, slot 0 is inspected as representative, since
                        // SetConnection puts the same connection string in every slot it fills.
                        bool bPositional = UsesPositionalParameters(bInTran ? iTranIdx : 0, cnIdx);
                        List<object> values = new List<object>();
                        stDt = " SELECT ";
                        sqlBuilder = "INSERT INTO " + DbTableName + " (";
                        for (k = 0; k < Dt.Columns.Count; k++)
                        {
                            bool skipColumn = false;

                            // Columns named in stSerialFields are left out so the database assigns
                            // their values. Names match case-insensitively after trimming.
                            foreach (string field in stSerialFields)
                            {
                                if (field.ToUpper().Trim().CompareTo(Dt.Columns[k].ColumnName.ToString().ToUpper().Trim()) == 0)
                                    skipColumn = true;
                            }

                            if (skipColumn == false)
                            {
                                // Null cells are omitted from both the column list and the values,
                                // so the database default applies.
                                if (Dt.Rows[i].IsNull(k) == false)
                                {
                                    if (iscolet)
                                    {
                                        stDt += ", ";
                                        sqlBuilder += ", ";
                                    }
                                    else
                                        iscolet = true;
                                    sqlBuilder += Dt.Columns[k].ColumnName;
                                    // Date columns are written inline as a call to the
                                    // getdbdateformat database function, not as a parameter. Only
                                    // the other columns advance the @pN numbering.
                                    if (Dt.Columns[k].DataType.ToString().ToLower().Contains("datetime"))
                                    {
                                        if (DateTime.TryParse(Dt.Rows[i][k].ToString(), out dt))
                                            stDt += GetDbDateFormatString(DbTableName, Dt.Columns[k].ColumnName, dt);
                                        else
                                            stDt += "''";
                                    }
                                    else
                                    {
                                        if (Dt.Columns[k].DataType.ToString().ToLower().Contains("string") || Dt.Columns[k].DataType.ToString().ToLower().Contains("time"))
                                        {
                                            // In string values, NUL characters are removed; the
                                            // value goes as a parameter, so apostrophes stay. The
                                            // value is trimmed unless it is all whitespace. For
                                            // example, "O'Neil " becomes "O'Neil", and "   " is
                                            // kept as is.
                                            stTmp = Dt.Rows[i][k].ToString().Replace("\0", "");
                                            if (stTmp.Trim().Length > 0)
                                                values.Add(stTmp.Trim());
                                            else
                                                values.Add(stTmp);
                                        }
                                        else
                                            values.Add(Dt.Rows[i][k]);
                                        // The placeholder number is taken from the values list
                                        // after adding, so the numbers match the order
                                        // SetParameters uses.
                                        stDt += bPositional ? "?" : "@p" + (values.Count - 1);
                                    }
                                }
                            }
                        }
                        sqlBuilder += ") ";
                        stDt += " FROM dual";
                        if (bInTran == true)
                        {
                            if (ExecuteSqlInTransaction(iTranIdx, cnIdx, (sqlBuilder + stDt), values.ToArray()) == -1)
                                return -1;
                        }
                        else
                        {
                            if (ExecuteSql(cnIdx, (sqlBuilder + stDt), values.ToArray()) == -1)
                                return -1;
                        }
                    }
                    // Returns the number of rows sent, not the number of rows the database
                    // reports.
                    return i;
                }

                if (DType == DataTypes.Xml)
                {
                    if (CurrentDataType == DataTypes.Xml) DataType = DataTypes.Xml;
                    DataSet ds = new DataSet();
                    ds.Tables.Add(Dt.Copy());
                    // On the XML path the column count is returned, not the row count. Any value
                    // above 0 means success to the fallback callers.
                    if (WriteXmlFile(ds, DbTableName) == true)
                        return Dt.Columns.Count;
                    else
                        return 0;
                }
                else if (DType == DataTypes.Nothing)
                    if (CurrentDataType == DataTypes.Nothing) DataType = DataTypes.Nothing;
                return 0;
            }
            catch (Exception)
            {
                if (DType == DataTypes.DataBase)
                    m_CurrentDataType = DataTypes.Xml;
                else if (DType == DataTypes.Xml)
                    m_CurrentDataType = DataTypes.Nothing;
                return 0;
            }
        }

        //Transaction Sections !!
        /// <summary>
        /// Start a Transaction for Sql execute only 
        /// to wich Connection connection Index sql select execute.
        /// </summary>
        public int StartTransaction(int cnIdx, System.Data.IsolationLevel IsolationLevel)
        {
            int i = 0;
            bool b;
            if (DataType == DataTypes.DataBase)
            {
                try
                {
                    // Spins with no sleep and no timeout until a transaction slot is free. The
                    // returned slot index is the transaction handle that callers pass to Commit,
                    // Rollback and the in-transaction execute and select calls.
                    while ((i = CatchFreeConnectionIndexForTransactions()) == -1)
                    {
                    }
                    m_cnMan[i].IsInTran = true;
                    b = false;

                    // ODBC connections open their transaction as the other providers do.
                    b = true;

                    if (b == true)
                    {
                        // The slot is reopened so the transaction always starts on a fresh,
                        // open connection, even if an earlier use left it open or broken.
                        if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Open || m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Broken)
                        {
                            m_cnMan[i].Cn[cnIdx].Close();
                        }
                        m_cnMan[i].Cn[cnIdx].Open();
                    }
                    m_cnMan[i].Tran[cnIdx] = m_cnMan[i].Cn[cnIdx].BeginTransaction(IsolationLevel);
                    // The command is bound to the transaction once here and reused by every
                    // statement in the transaction. Only its text and parameters change.
                    m_cnMan[i].Com[cnIdx] = m_cnMan[i].Cn[cnIdx].CreateCommand();
                    m_cnMan[i].Com[cnIdx].Connection = m_cnMan[i].Cn[cnIdx];
                    m_cnMan[i].Com[cnIdx].Transaction = m_cnMan[i].Tran[cnIdx];
                    StartLogToSql("StartTransaction");
                    EndLogToSql();
                }
                catch (Exception)
                {
                    // i starts at 0 and is only set by the slot search, so after a failure the
                    // slot taken above is the one released here.
                    if (i >= 0)
                    {
                        m_cnMan[i].IsInTran = false;
                        m_cnMan[i].IsTaken = false;
                    }
                    return -1;
                }
            }
            // When DataType is not DataBase, no slot is taken and 0 is returned.
            return i;
        }
        public int StartTransaction(int cnIdx)
        {
            string st = GetAppConfigurationKey("Provider", "");
            // Only an exact match of the Provider key gives ReadCommitted. Any other value,
            // including a missing key, gives ReadUncommitted.
            if (st.ToString().CompareTo("OraOLEDB.Oracle.1") == 0)
                return StartTransaction(cnIdx, System.Data.IsolationLevel.ReadCommitted);
            else
                return StartTransaction(cnIdx, System.Data.IsolationLevel.ReadUncommitted);
        }
        public int StartTransaction()
        {
            return StartTransaction(0);
        }
        /// <summary>
        /// Commit a Transaction for Sql execute only 
        /// to wich Transaction Connection connection Index sql select execute.
        /// </summary>
        public bool Commit(int iTranIdx, int cnIdx)
        {
            // -1 is the "not in a transaction" handle, which StartTransaction also returns on
            // failure, so committing it is a no-op that reports success.
            if (iTranIdx == -1)
                return true;
            if (DataType == DataTypes.DataBase)
            {
                try
                {
                    bool bTran;
                    // Only non-ODBC connections are closed after the transaction. This mirrors the
                    // rule that ODBC connections stay open between uses.
                    if (m_cnMan[iTranIdx].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[iTranIdx].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                        bTran = false;
                    else
                        bTran = true;

                    StartLogToSql("Commit");
                    m_cnMan[iTranIdx].Tran[cnIdx].Commit();
                    EndLogToSql();
                    m_cnMan[iTranIdx].Com[cnIdx].Dispose();
                    if (bTran == true)
                        m_cnMan[iTranIdx].Cn[cnIdx].Close();

                    // The slot is freed only after a successful commit. If Commit throws, the slot
                    // stays taken and in a transaction.
                    m_cnMan[iTranIdx].IsInTran = false;
                    m_cnMan[iTranIdx].IsTaken = false;
                }
                catch (Exception ex)
                {
                    EndLogToSql(ex);
                    return false;
                }
            }
            return true;
        }
        public bool Commit(int iTranIdx)
        {
            return Commit(iTranIdx, 0);
        }

        /// <summary>
        /// Rollback a Transaction for Sql execute only 
        /// to wich Transaction Connection connection Index sql select execute.
        /// </summary>
        public bool Rollback(int iTranIdx, int cnIdx)
        {
            // As with Commit, handle -1 is accepted and ignored.
            if (iTranIdx == -1)
                return true;

            if (DataType == DataTypes.DataBase)
            {
                try
                {
                    bool bTran;
                    if (m_cnMan[iTranIdx].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[iTranIdx].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                        bTran = false;
                    else
                        bTran = true;

                    StartLogToSql("Rollback");
                    m_cnMan[iTranIdx].Tran[cnIdx].Rollback();
                    m_cnMan[iTranIdx].Com[cnIdx].Dispose();
                    if (bTran == true)
                        m_cnMan[iTranIdx].Cn[cnIdx].Close();
                    EndLogToSql();

                    // The slot is returned to the pool only when rollback and cleanup succeed.
                    m_cnMan[iTranIdx].IsInTran = false;
                    m_cnMan[iTranIdx].IsTaken = false;
                }
                catch (Exception ex)
                {
                    EndLogToSql(ex);
                    return false;
                }
            }
            return true;
        }
        public bool Rollback(int iTranIdx)
        {
            return Rollback(iTranIdx, 0);
        }

        /// <summary>
        /// ExecuteSql command by giving Transaction Index by iTranIdx !!
        /// </summary>
        /// <param name="iTranIdx">Transaction Connection Index</param>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stSql">string of sql command.</param>
        public int ExecuteSqlInTransaction(int iTranIdx, int cnIdx, string stSql)
        {
            return ExecuteSqlInTransaction(iTranIdx, cnIdx, stSql, null);
        }

        private int ExecuteSqlInTransaction(int iTranIdx, int cnIdx, string stSql, object[] oParams)
        {
            int iRes;
            try
            {
                StartLogToSql(stSql);
                IDbCommand cmd = m_cnMan[iTranIdx].Com[cnIdx];
                cmd.CommandText = stSql;
                // Parameters are added to the shared transaction command, so they are cleared in
                // finally. Otherwise the next statement in the same transaction would inherit
                // them.
                SetParameters(cmd, oParams);

                try
                {
                    iRes = cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (oParams != null)
                        cmd.Parameters.Clear();
                }
                EndLogToSql();
            }
            catch (Exception ex)
            {
                EndLogToSql(ex);
                // -1 is the failure value that InsertRows tests to abort the remaining rows.
                iRes = -1;
            }
            return iRes;
        }

        /// <summary>
        /// ExecuteSql command by giving Transaction Index by iTranIdx !!
        /// </summary>
        /// <param name="iTranIdx">Transaction Connection Index</param>
        /// <param name="stSql">string of sql command.</param>
        public int ExecuteSqlInTransaction(int iTranIdx, string stSql)
        {
            return ExecuteSqlInTransaction(iTranIdx, 0, stSql);
        }

        /// <summary>
        /// ExecuteSql command by using dsForXml to save the file in xml extension
        /// with table name of "stTableName".
        /// </summary>
        /// <param name="stTableName">>The table name with wich the ds will saved</param>
        /// <param name="dsForXml">DataSet that need to save in xml file !!</param>
        /// <param name="stSql">string of sql command</param>
        public int ExecuteSql(string stSql, DataSet dsForXml, string stTableName)
        {
            return ExecuteSql(0, stSql, dsForXml, stTableName);
        }

        /// <summary>
        /// ExecuteSql command by using dsForXml to save the file in xml extension
        /// with table name of "stTableName".
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stTableName">>The table name with wich the ds will saved</param>
        /// <param name="dsForXml">DataSet that need to save in xml file !!</param>
        /// <param name="stSql">string of sql command</param>
        public int ExecuteSql(int cnIdx, string stSql, DataSet dsForXml, string stTableName)
        {
            int iTmp;
            if ((iTmp = ExecuteSql(cnIdx, DataType, stSql, dsForXml, stTableName)) == -1)
                iTmp = ExecuteSql(cnIdx, SecondaryDataType, stSql, dsForXml, stTableName);
            return iTmp;
        }

        /// <summary>
        /// ExecuteSql command by giving Data Type "dt" 
        /// and using dsForXml to save the file in xml extension
        /// with table name of "stTableName".
        /// </summary>
        /// <param name="stTableName">>The table name with wich the ds will saved</param>
        /// <param name="dsForXml">DataSet that need to save in xml file !!</param>
        /// <param name="stSql">string of sql command</param>
        /// <param name="dt">Data type ..</param>
        public int ExecuteSql(DataTypes dt, string stSql, DataSet dsForXml, string stTableName)
        {
            return ExecuteSql(0, dt, stSql, dsForXml, stTableName);
        }

        /// <summary>
        /// ExecuteSql command by giving Data Type "dt" to wich Connection connection Index sql select execute.
        /// and using dsForXml to save the file in xml extension
        /// with table name of "stTableName".
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stTableName">The table name with wich the ds will saved</param>
        /// <param name="dsForXml">DataSet that need to save in xml file !!</param>
        /// <param name="stSql">string of sql command</param>
        /// <param name="dt">Data type ..</param>
        public int ExecuteSql(int cnIdx, DataTypes dt, string stSql, DataSet dsForXml, string stTableName)
        {
            if (dt == DataTypes.DataBase)
            {
                return ExecuteSql(cnIdx, stSql);
            }
            else if (dt == DataTypes.Xml)
            {
                if (WriteXmlFile(dsForXml, stTableName) == true)
                {
                    return 1;
                }
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Make sql command to execute!!
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stSql">string of Sql command.</param>
        public int ExecuteSql(int cnIdx, string stSql)
        {
            return ExecuteSql(cnIdx, stSql, null);
        }

        private bool UsesPositionalParameters(int iSlot, int cnIdx)
        {
            if (iSlot < 0 || iSlot >= iMaxActiveCon || m_cnMan[iSlot].Cn[cnIdx] == null)
                return true;
            string st = m_cnMan[iSlot].Cn[cnIdx].ToString().ToLower();
            return st.Contains(ODBC_TYPE) || st.Contains(ODBC_TYPE_2) || st.Contains(OLEDB_TYPE) || st.Contains(OLEDB_TYPE_2);
        }

        private void SetParameters(IDbCommand cmd, object[] oParams)
        {
            if (oParams == null)
                return;
            for (int n = 0; n < oParams.Length; n++)
            {
                IDbDataParameter prm = cmd.CreateParameter();
                prm.ParameterName = "@p" + n;
                prm.Value = oParams[n] ?? DBNull.Value;
                cmd.Parameters.Add(prm);
            }
        }

        private int ExecuteSql(int cnIdx, string stSql, object[] oParams)
        {
            int iRes;
            int i = 0;
            bool bTran = false;
            // Spins with no sleep and no timeout until any of the ten slots is free. The slot is
            // released at the end of this method.
            while ((i = CatchFreeConnectionIndex()) == -1)
            {
            }
            try
            {
                // ODBC connections are kept open between calls and are only closed when broken. All
                // other providers are closed before and after each statement, so every call starts on
                // a freshly opened connection.
                if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                {
                    bTran = false;
                    if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Broken)
                        m_cnMan[i].Cn[cnIdx].Close();
                }
                else
                {
                    bTran = true;
                    if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Broken || m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Open)
                        m_cnMan[i].Cn[cnIdx].Close();
                }
                if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Closed)
                    m_cnMan[i].Cn[cnIdx].Open();

                if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                    m_cnMan[i].Com[cnIdx] = new OdbcCommand(stSql, (OdbcConnection)m_cnMan[i].Cn[cnIdx]);
                else if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE_2))
                    m_cnMan[i].Com[cnIdx] = new OleDbCommand(stSql, (OleDbConnection)m_cnMan[i].Cn[cnIdx]);
                else
                    m_cnMan[i].Com[cnIdx] = new SqlCommand(stSql, (SqlConnection)m_cnMan[i].Cn[cnIdx]);
                StartLogToSql(stSql);
                SetParameters(m_cnMan[i].Com[cnIdx], oParams);
                iRes = m_cnMan[i].Com[cnIdx].ExecuteNonQuery();
                EndLogToSql();
                // Providers return -1 for statements that affect no rows count, such as DDL. That
                // is mapped to 0 so -1 means only "failed".
                if (iRes < 0)
                    iRes = 0;
            }
            catch (Exception ex)
            {
                EndLogToSql(ex);
                iRes = -1;
            }
            // bTran here means "close after use", which is true for non-ODBC connections. It has
            // nothing to do with transactions.
            if (bTran == true)
                m_cnMan[i].Cn[cnIdx].Close();
            m_cnMan[i].IsTaken = false;
            return iRes;
        }

        /// <summary>
        /// ExecuteSql command on the default connection !!
        /// </summary>
        /// <param name="stSql">string of sql command</param>
        public int ExecuteSql(string stSql)
        {
            return ExecuteSql(0, stSql);
        }

        /// <summary>
        /// Make sql select command to get dataset !!
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stSql">string of sql command.</param>
        /// <param name="AddTableName">Table Name To show the dataset object.</param>
        private DataSet getDataSet(int cnIdx, string stSql, string AddTableName)
        {
            return getDataSet(cnIdx, stSql, AddTableName, 0);
        }
        private DataSet getDataSet(int cnIdx, string stSql, string AddTableName, int iMaxRecords)
        {
            return getDataSet(cnIdx, stSql, AddTableName, iMaxRecords, false, -1);
        }
        /// <summary>
        /// Fills a DataSet on a pooled slot, or on the transaction's own command when inTran is
        /// true. The first failed Fill reopens the connection and retries once. A second failure,
        /// or any failure inside a transaction, is rethrown to the caller.
        /// </summary>
        private DataSet getDataSet(int cnIdx, string stSql, string AddTableName, int iMaxRecords, bool inTran, int iTranIdx)
        {
            int i = 0;
            DbDataAdapter Dda;
            DataSet ds;
            bool bTran;
            int j;
            Exception Err;
            try
            {
                Dda = null;
                ds = new DataSet();

                bTran = false;
                // Case-sensitive comparison is set before Fill so later Select filters on this set
                // match exact case.
                ds.CaseSensitive = true;
                if (inTran)
                {
                    bTran = false;
                    i = iTranIdx;

                    // Inside a transaction, the open command bound to the transaction is reused,
                    // so the select sees the transaction's uncommitted changes.
                    m_cnMan[iTranIdx].Com[cnIdx].CommandText = stSql;
                    if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                        Dda = new OdbcDataAdapter((OdbcCommand)m_cnMan[iTranIdx].Com[cnIdx]);
                    else if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE_2))
                        Dda = new OleDbDataAdapter((OleDbCommand)m_cnMan[iTranIdx].Com[cnIdx]);
                    else
                        Dda = new SqlDataAdapter((SqlCommand)m_cnMan[iTranIdx].Com[cnIdx]);
                }
                else
                {
                    while ((i = CatchFreeConnectionIndex()) == -1)
                    {
                    }
                    if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                    {
                        bTran = false;
                        if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Broken)
                            m_cnMan[i].Cn[cnIdx].Close();
                    }
                    else
                    {
                        bTran = true;
                        if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Broken || m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Open)
                            m_cnMan[i].Cn[cnIdx].Close();
                    }
                    if (m_cnMan[i].Cn[cnIdx].State == System.Data.ConnectionState.Closed)
                        m_cnMan[i].Cn[cnIdx].Open();

                    if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(ODBC_TYPE_2))
                        Dda = new OdbcDataAdapter(stSql, (OdbcConnection)m_cnMan[i].Cn[cnIdx]);
                    else if (m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE) || m_cnMan[i].Cn[cnIdx].ToString().ToLower().Contains(OLEDB_TYPE_2))
                        Dda = new OleDbDataAdapter(stSql, (OleDbConnection)m_cnMan[i].Cn[cnIdx]);
                    else
                        Dda = new SqlDataAdapter(stSql, (SqlConnection)m_cnMan[i].Cn[cnIdx]);
                }
                for (j = 0; j < 2; j++)
                {
                    try
                    {
                        StartLogToSql(stSql);
                        // With iMaxRecords 0 or less every row is read. Otherwise at most
                        // iMaxRecords rows are read from the start, e.g. 50 gives rows 0..49.
                        if (iMaxRecords <= 0)
                            Dda.Fill(ds);
                        else
                            Dda.Fill(ds, 0, iMaxRecords, AddTableName);

                        EndLogToSql();
                        // Setting j past 2 ends the retry loop after a successful Fill.
                        j = 5;
                    }
                    catch (Exception ex)
                    {
                        Err = ex;
                        EndLogToSql(Err);
                        if (j > 0)
                        {
                            m_cnMan[i].IsTaken = false;
                            throw Err;
                        }
                        if (inTran)
                        {
                            // Inside a transaction a failed select rolls the transaction back, but
                            // only when a secondary data type is configured.
                            if (m_SecondaryDataType.CompareTo(DataTypes.Nothing) != 0)
                                Rollback(iTranIdx);
                            throw Err;
                        }
                        else
                        {
                            // Reopens the connection before the single retry.
                            m_cnMan[i].Cn[cnIdx].Close();
                            m_cnMan[i].Cn[cnIdx].Open();
                        }
                    }
                }
                Dda.Dispose();
                if (bTran == true)
                    m_cnMan[i].Cn[cnIdx].Close();
                if (!inTran)
                    m_cnMan[i].IsTaken = false;
                // Fill without a table name creates a table called "Table", so the first table is
                // always renamed to the requested name. Callers look it up by that name.
                ds.Tables[0].TableName = AddTableName;
                ds.Tables[0].CaseSensitive = true;
                return ds;
            }
            catch (Exception ex)
            {
                Err = ex;
                StartLogToSql("getDataSet Function");
                EndLogToSql(ex);
                // A transaction slot is left taken, because it belongs to the transaction until
                // Commit or Rollback.
                if (!inTran)
                    m_cnMan[i].IsTaken = false;
                throw Err;
            }
        }

        /// <summary>
        /// Get DataTable from Sql select
        /// </summary>
        /// <param name="SqlCmd">Get Sqlselect command string </param>
        /// <param name="TableName">Get the Table Name for return DataTable</param>
        public DataTable getTable(int cnIdx, string SqlCmd, string TableName, int iMaxRecords)
        {
            DataSet ds;

            ds = getDataSet(cnIdx, SqlCmd, TableName, iMaxRecords);
            if (ds != null)
                return ds.Tables[TableName];
            else
                return null;
        }
        /// <summary>
        /// Get DataTable from Sql select
        /// </summary>
        /// <param name="SqlCmd">Get Sqlselect command string </param>
        /// <param name="TableName">Get the Table Name for return DataTable</param>
        public DataTable getTable(int cnIdx, string SqlCmd, string TableName)
        {
            return getTable(cnIdx, SqlCmd, TableName, 0);
        }
        /// <summary>
        /// Get DataTable from Sql select by using default connection 
        /// </summary>
        /// <param name="SqlCmd">Get Sqlselect command string </param>
        /// <param name="TableName">Get the Table Name for return DataTable</param>
        public DataTable getTable(string SqlCmd, string TableName)
        {
            return getTable(0, SqlCmd, TableName);
        }

        /// <summary>
        /// Read Database Scheme by giving the where condition
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stTableName">Get Database Table name To show the schema of the database table</param>
        /// <param name="stDsTableName">Get Table name to show the to be set null recordsets.</param>
        public DataSet ReadDbTableSchema(int cnIdx, string stTableName, string stWhere, string stDsTableName)
        {
            DataSet ds = new DataSet();
            string stSql = GetSelForSchema(stTableName, stWhere);
            return getDataSet(cnIdx, stSql, stDsTableName);
        }
        /// <summary>
        /// Read Database Scheme by giving "1=0" string by where condition where
        /// </summary>
        /// <param name="cnIdx">Connection Connection index To wich Connection connection Index sql select execute.</param>
        /// <param name="stTableName">Get Database Table name To show the schema of the database table</param>
        /// <param name="stDsTableName">Get Table name to show the to be set null recordsets.</param>
        public DataSet ReadDbTableSchema(int cnIdx, string stTableName, string stDsTableName)
        {
            return ReadDbTableSchema(cnIdx, stTableName, "1=0", stDsTableName);
        }
        /// <summary>
        /// Read Database Scheme by giving "1=0" string by where condition where
        /// </summary>
        /// <param name="stTableName">Get Database Table name To show the schema of the database table</param>
        public DataSet ReadDbTableSchema(int cnIdx, string stTableName)
        {
            return ReadDbTableSchema(cnIdx, stTableName, DEFAULT_TABLE_NAME);
        }
        /// <summary>
        /// Read Database Scheme by giving "1=0" string by where condition where
        /// </summary>
        /// <param name="stTableName">Get Database Table name To show the schema of the database table</param>
        public DataSet ReadDbTableSchema(string stTableName)
        {
            return ReadDbTableSchema(0, stTableName, DEFAULT_TABLE_NAME);
        }
        /// <summary>
        /// Read Database Scheme by giving "1=0" string by where condition where
        /// </summary>
        /// <param name="stTableName">Get Database Table name To show the schema of the database table</param>
        /// <param name="stDsTableName">Get Table name to show the to be set null recordsets.</param>
        public DataSet ReadDbTableSchema(string stTableName, string stDsTableName)
        {
            return ReadDbTableSchema(0, stTableName, stDsTableName);
        }

        /// <summary>
        /// Read Xml File !!
        /// </summary>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        public DataSet ReadXmlFile(string stTableName)
        {
            return ReadXmlFile(stTableName, DEFAULT_TABLE_NAME);
        }
        /// <summary>
        /// Read Xml File that use dataset.readxml functions.
        /// </summary>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        public DataSet ReadXmlFile(string stTableName, string stDataSetTableName)
        {
            return ReadXmlFile(stTableName, stDataSetTableName, "");
        }
        /// <summary>
        /// Read Xml File That support limited sqlselect command "where and order by" that use diffrent from database .
        /// </summary>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        /// <param name="stDataSetTableName">Get the Dataset table name That will set ..</param>
        /// <param name="stSql">Get the Limited SqlSelect satement .. "Where .. order by .."</param>
        public DataSet ReadXmlFile(string stTableName, string stDataSetTableName, string stSql)
        {
            // Tables come from the in-memory cache first. The file is read only on a miss, and
            // each read refreshes the cache rank.
            DataSet ds = null;
            bool bAddDataSet = false;

            ds = CheckIfDataSetAtMemory(stTableName);
            if (ds == null)
            {
                string stFileName;
                FileStream fs = null;
                stFileName = GetTableFileName(stTableName);

                if (System.IO.File.Exists(stFileName) == false)
                    return null;
                try
                {
                    fs = new FileStream(stFileName, FileMode.Open);
                    ds = new DataSet();
                    // ReadSchema uses the schema stored in the file, so column types survive the
                    // round trip written by WriteXmlFile.
                    ds.ReadXml(fs, XmlReadMode.ReadSchema);
                    ds.Tables[0].TableName = stDataSetTableName;

                    SetPrimaryKey(ref ds, stTableName, stDataSetTableName);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    fs.Close();
                }
                bAddDataSet = true;
            }
            else if (ds.Tables[0].TableName.CompareTo(stDataSetTableName) != 0)
            {
                ds = ds.Copy();
                ds.Tables[0].TableName = stDataSetTableName;
            }
            // A freshly read set is stored as a copy, so the instance returned here is separate
            // from the cache. A set that was already cached is returned as the cached instance
            // itself, or as a renamed copy when another dataset table name is asked for.
            AddDataSetToMemory(stTableName, ds, !bAddDataSet);
            if (stSql.Trim().CompareTo("") == 0)
                return ds;

            try
            {
                string where = GetWhereCondition(stSql.Trim(), stTableName);
                string orderby = GetOrderByFields(ref where);
                DataSet retds = new DataSet();
                retds = ds.Clone();
                DataRow[] dr = null;
                // A filter or sort that DataTable.Select cannot parse falls back to the whole
                // table, not to an error.
                if (orderby.Trim().CompareTo("") == 0)
                    dr = ds.Tables[stDataSetTableName].Select(where);
                else
                    dr = ds.Tables[stDataSetTableName].Select(where, orderby);

                int i = 0;
                for (i = 0; i < dr.Length; i++)
                {
                    retds.Tables[stDataSetTableName].ImportRow(dr[i]);
                }
                return retds;
            }
            catch (Exception)
            {
                return ds;
            }
        }
        /// <summary>
        /// Read Xml File !!
        /// </summary>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        /// <param name="stDsTableName">Get the Table name That will use for set the table name ...</param>
        public DataSet ReadXmlSchema(string stTableName, string stDsTableName)
        {
            string stFileName;
            FileStream fs = null;
            DataSet ds = null;

            stFileName = GetTableFileName(stTableName);

            if (System.IO.File.Exists(stFileName) == false)
                return null;
            try
            {
                fs = new FileStream(stFileName, FileMode.Open);
                ds = new DataSet();
                ds.ReadXmlSchema(fs);
                ds.Tables[0].TableName = stDsTableName;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                fs.Close();
            }
            return ds;
        }

        /// <summary>
        /// Read Xml Scheme File !!
        /// </summary>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        public DataSet ReadXmlSchema(string stTableName)
        {
            return ReadXmlSchema(stTableName, DEFAULT_TABLE_NAME);
        }

        /// <summary>
        /// Write Xml File With truncate table..
        /// </summary>
        /// <param name="ds">The DataSet that need to be Save in the Xml File.With truncate Table !!</param>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        public bool WriteXmlFileWithTruncate(DataSet ds, string stTableName)
        {
            string stFileName;

            stFileName = GetTableFileName(stTableName);
            try
            {
                // Only the file is removed. The cached copy is replaced when WriteXmlFile writes
                // the new file.
                if (System.IO.File.Exists(stFileName) == true)
                    System.IO.File.Delete(stFileName);
            }
            catch (Exception)
            {
                return false;
            }
            return WriteXmlFile(ds, stTableName);
        }
        /// <summary>
        /// Write data to Xml file !!
        /// </summary>
        /// <param name="ds">The DataSet that need to be Save in the Xml File.</param>
        /// <param name="stTableName">Get the Table Name that will use for Xml Table name ..</param>
        public bool WriteXmlFile(DataSet ds, string stTableName)
        {
            // A new file is written with its schema. For an existing file, the stored rows plus
            // the new ones are merged, the file is deleted and written again. The rewrite comes
            // back here through the new-file branch, which also refreshes the cache.
            string stFileName;
            FileStream fs = null;
            stFileName = GetTableFileName(stTableName);
            try
            {
                if (System.IO.File.Exists(stFileName) == false)
                {
                    fs = new FileStream(stFileName, FileMode.CreateNew);
                    ds.WriteXml(fs, XmlWriteMode.WriteSchema);
                    fs.Close();
                    AddDataSetToMemory(stTableName, ds);
                }
                else
                {
                    DataSet ds2;
                    byte[] oldFile = System.IO.File.ReadAllBytes(stFileName);
                    // When the table is cached, this is the cached DataSet, so importing into it
                    // also changes the in-memory copy before the file is rewritten.
                    ds2 = ReadXmlFile(stTableName);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ds2.Tables[0].ImportRow(dr);
                    }
                    if (WriteXmlFileWithTruncate(ds2, stTableName) == false)
                    {
                        System.IO.File.WriteAllBytes(stFileName, oldFile);
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                if (fs != null) fs.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get Table Scheme from Database or Xml extension file..
        /// </summary>
        /// <param name="dt">DataType</param>
        /// <param name="stTableDataSetName">Table Name ..</param>
        /// <param name="stTableName">Xml Table Name and Database Table Name ..</param>
        public DataSet GetTableSchema(int cnIdx, DataTypes dt, string stTableName, string stTableDataSetName)
        {
            // Same fallback bookkeeping as GetDataSet: a failure returns null and moves
            // CurrentDataType one step down, from DataBase to Xml and from Xml to Nothing.
            try
            {
                if (dt == DataTypes.DataBase)
                    return ReadDbTableSchema(cnIdx, stTableName, stTableDataSetName);
                else if (dt == DataTypes.Xml)
                {
                    if (CurrentDataType == DataTypes.Xml) DataType = DataTypes.Xml;
                    return ReadXmlSchema(stTableName, stTableDataSetName);
                }
                else
                    if (CurrentDataType == DataTypes.Nothing) DataType = DataTypes.Nothing;
                return null;
            }
            catch (Exception)
            {
                if (dt == DataTypes.DataBase)
                    m_CurrentDataType = DataTypes.Xml;
                else if (dt == DataTypes.Xml)
                    m_CurrentDataType = DataTypes.Nothing;
                return null;
            }
        }
        public DataSet GetTableSchema(int cnIdx, string stTableName, string stTableDataSetName)
        {
            DataSet ds = null;
            ds = GetTableSchema(cnIdx, DataType, stTableName, stTableDataSetName);
            if (ds == null)
                ds = GetTableSchema(cnIdx, SecondaryDataType, stTableName, stTableDataSetName);
            return ds;
        }
        public DataSet GetTableSchema(int cnIdx, string stTableName)
        {
            return GetTableSchema(cnIdx, stTableName, DEFAULT_TABLE_NAME);
        }
        public DataSet GetTableSchema(string stTableName)
        {
            return GetTableSchema(0, stTableName, DEFAULT_TABLE_NAME);
        }
        public DataSet GetTableSchema(string stTableName, string stTableDataSetName)
        {
            return GetTableSchema(0, stTableName, stTableDataSetName);
        }
        public DataSet GetTableSchema(DataTypes  dt, string stTableName, string stTableDataSetName)
        {
            return GetTableSchema(0, dt, stTableName, stTableDataSetName);
        }
        public DataSet GetTableSchema(DataTypes dt, string stTableName)
        {
            return GetTableSchema(0, dt, stTableName, DEFAULT_TABLE_NAME);
        }

        /// <summary>
        /// Sets fixed primary keys by column position for the listed table names. Key order follows
        /// the array, e.g. est04 uses columns 0, 1, 2, 4, 3. Any error, such as too few columns, is
        /// ignored and the table stays without a key.
        /// </summary>
        private void SetPrimaryKey(ref DataSet ds,string stTableName, string stDsTableName) 
        {
            try {

            DataColumn[] m_Key = null;
            if (stTableName.Trim().CompareTo("est04") == 0)
            {
                
                        m_Key = new DataColumn[5];
                    m_Key[0] = new DataColumn();
                    m_Key[1] = new DataColumn();
                    m_Key[2] = new DataColumn();
                    m_Key[3] = new DataColumn();
                    m_Key[4] = new DataColumn();
                    m_Key[0] = ds.Tables[stDsTableName].Columns[0];
                    m_Key[1] = ds.Tables[stDsTableName].Columns[1];
                    m_Key[2] = ds.Tables[stDsTableName].Columns[2];
                    m_Key[3] = ds.Tables[stDsTableName].Columns[4];
                    m_Key[4] = ds.Tables[stDsTableName].Columns[3];
            ds.Tables[stDsTableName].PrimaryKey = m_Key;
            }
            else if (stTableName.Trim().CompareTo("est03") == 0)
            {
                m_Key = new DataColumn[4];
                m_Key[0] = new DataColumn();
                m_Key[1] = new DataColumn();
                m_Key[2] = new DataColumn();
                m_Key[3] = new DataColumn();
                m_Key[0] = ds.Tables[stDsTableName].Columns[0];
                m_Key[1] = ds.Tables[stDsTableName].Columns[1];
                m_Key[2] = ds.Tables[stDsTableName].Columns[2];
                m_Key[3] = ds.Tables[stDsTableName].Columns[3];
                ds.Tables[stDsTableName].PrimaryKey = m_Key;
            }
            else if (stTableName.Trim().CompareTo("ect02") == 0)
            {
                m_Key = new DataColumn[5];
                m_Key[0] = new DataColumn();
                m_Key[1] = new DataColumn();
                m_Key[2] = new DataColumn();
                m_Key[3] = new DataColumn();
                m_Key[4] = new DataColumn();
                m_Key[0] = ds.Tables[stDsTableName].Columns[3];
                m_Key[1] = ds.Tables[stDsTableName].Columns[0];
                m_Key[2] = ds.Tables[stDsTableName].Columns[1];
                m_Key[3] = ds.Tables[stDsTableName].Columns[2];
                m_Key[4] = ds.Tables[stDsTableName].Columns[8];
                ds.Tables[stDsTableName].PrimaryKey = m_Key;
            }
                else if (stTableName.Trim().CompareTo("emv012") == 0)
            {
                m_Key = new DataColumn[3];
                m_Key[0] = new DataColumn();
                m_Key[1] = new DataColumn();
                m_Key[2] = new DataColumn();
                m_Key[0] = ds.Tables[stDsTableName].Columns[0];
                m_Key[1] = ds.Tables[stDsTableName].Columns[1];
                m_Key[2] = ds.Tables[stDsTableName].Columns[2];
                ds.Tables[stDsTableName].PrimaryKey = m_Key;
            }

            }
            catch (Exception)
            {
            }
        }
    }
}
