/*
 * Builds SQL against the emt26 table and reads back two integers: the teuda stored for a moked on
 * a given date, and the next shura number for a moked and teuda pair. Each query goes through
 * DataProperty.DataManage.Default.GetDataSet. The result is read one way when the data type is
 * DataBase and another way when it is Xml. Overloads fill in connection number 0, the dataset
 * table name "data", and the DataManage primary data type with a fallback to its secondary type.
 * Failed lookups come back as -1 for teuda and 1 for shura.
 */
using System;
using nsDataAssistant;
using System.Data;

namespace SelreTor
{
    public class DalEmt26 : DataAssistant
    {
        /// <summary>
        /// Created on first read of Default by the parameterless constructor, which sets only the
        /// table name and leaves the rest to the base default constructor.
        /// </summary>
        private static DalEmt26 m_Default;
        public static DalEmt26 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEmt26();
                return m_Default;
            }
        }
        
        #region constructors
        public DalEmt26(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            // The connection is stored on the shared DataManage.Default, so this constructor
            // changes the connection for every caller of DataManage.Default, not only for this
            // instance.
            DataProperty.connections cnObj = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cnObj;
            // Each constructor sets stTableName itself, even the chained ones, so every
            // construction path ends with "emt26".
            stTableName = "emt26";
        }

        public DalEmt26()
        {
            stTableName = "emt26";
        }
        public DalEmt26(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "emt26";
        }

        /// <summary>
        /// Chains with empty conc and hevra values.
        /// </summary>
        public DalEmt26(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "") 
        {
            stTableName = "emt26";
        }
        /// <summary>
        /// Uses connection number 0.
        /// </summary>
        public DalEmt26(string stConnectionString)
            : this(stConnectionString, 0) 
        {
            stTableName = "emt26";
        } 
        #endregion

        #region methods
        /// <summary>
        /// Extends the BuildSelByConcHevra select with four conditions: moked equals the trimmed
        /// value with single quotes doubled, d_erua equals the date, teuda is greater than 1, and
        /// shura is below the row limit. A non-numeric stRowsToDate becomes 100, so "abc" gives
        /// "shura&lt;100" and "25" gives "shura&lt;25".
        /// </summary>
        public string BuildGetTeudaForMokedSql(string stMoked, DateTime dtDate, string stRowsToDate)
        {
            int iRowsToDate;
            if (!int.TryParse(stRowsToDate, out iRowsToDate))
                iRowsToDate = 100;
            string stSql = BuildSelByConcHevra(TableName);
            stSql += " AND " + GetTableField(TableName, "moked") + "='" + stMoked.Trim().Replace("'", "''") + "'";
            stSql += " AND " + GetTableField(TableName, "d_erua") + "=" + GetWhereDateString(dtDate);
            stSql += " AND " + GetTableField(TableName, "teuda") + ">1";
            stSql += " AND " + GetTableField(TableName, "shura") + "<" + iRowsToDate.ToString();

            return stSql;
        }

        /// <summary>
        /// Aliases MAX(shura) as NextShura for one moked and teuda. A non-numeric stTeuda becomes
        /// 0, so the query still has a numeric comparison.
        /// </summary>
        public string BuildGetNextShuraForTeudaMokedSql(string stMoked,
            string stTeuda)
        {
            int iTeuda;
            if (!int.TryParse(stTeuda, out iTeuda))
                iTeuda = 0;
            string stSql = "SELECT MAX(shura) NextShura";
            stSql += " FROM " + TableName;
            stSql += BuildWhereConcHevra(TableName);
            stSql += " AND " + GetTableField(TableName, "moked") + "='" + stMoked.Trim().Replace("'", "''") + "'";
            stSql += " AND " + GetTableField(TableName, "teuda") + "=" + iTeuda.ToString();

            return stSql;
        }

        /// <summary>
        /// Returns -1 when CheckDataSet rejects the named table, or when the value read is not an
        /// integer. For DataBase the SQL has already filtered the rows, so no filter is passed. For
        /// Xml the conditions are rebuilt in filter syntax from Conc, Hevra, moked, GetStringDate
        /// and the row limit. Any other data type yields an empty string and therefore -1.
        /// </summary>
        private int CheckDsTeudaForMoked(DataSet ds, DataProperty.DataManage.DataTypes dt,
            String stDsTableName, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            if (!CheckDataSet(ds, stDsTableName))
                return -1;
            int iTeuda = 0;
            string stTeuda = "";
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                stTeuda = DataProperty.DataManage.Default.GetFieldFromDataSet(stDsTableName, ds, "", "teuda");
            else if (dt == DataProperty.DataManage.DataTypes.Xml)
                stTeuda = DataProperty.DataManage.Default.GetFieldFromDataSet(stDsTableName, ds, "conc='" + Conc +
                    "' and hevra='" + Hevra +
                    "' and moked='" + stMoked.Trim().Replace("'", "''") +
                    "' and d_erua='" + GetStringDate(dtDate) +
                    "' and shura<" + stRowsToDate, "teuda");
            else
                stTeuda = "";
            if (int.TryParse(stTeuda, out iTeuda))
                return iTeuda;
            return -1;
        }
        
        /// <summary>
        /// stRowsToDate is forced to "100" here because CheckDsTeudaForMoked puts the string into
        /// the Xml filter without parsing it. The SQL builder parses it on its own.
        /// </summary>
        public int GetTeudaForMoked(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, 
            String stDsTableName, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            int i = 0;
            if (!int.TryParse(stRowsToDate, out i))
                stRowsToDate = "100";
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGetTeudaForMokedSql(stMoked, dtDate, stRowsToDate), TableName, stDsTableName);
            return CheckDsTeudaForMoked(ds, dt, stDsTableName, stMoked, dtDate, stRowsToDate);
        }

        public int GetTeudaForMoked(int iConnectionNumber, String stDsTableName, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            int i = 0;
            if (!int.TryParse(stRowsToDate, out i))
                stRowsToDate = "100";

            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, 
                DataProperty.DataManage.Default.DataType, BuildGetTeudaForMokedSql(stMoked, dtDate, stRowsToDate), TableName, stDsTableName);
            // A null dataset from the primary type triggers one retry with SecondaryDataType. The
            // result is then read using CurrentDataType rather than either requested type. This
            // depends on DataManage reporting which type actually produced the data.
            if (ds == null)
                ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                DataProperty.DataManage.Default.SecondaryDataType, BuildGetTeudaForMokedSql(stMoked, dtDate, stRowsToDate), TableName, stDsTableName);
            return CheckDsTeudaForMoked(ds, DataProperty.DataManage.Default.CurrentDataType,
                stDsTableName, stMoked, dtDate, stRowsToDate);
        }

        public int GetTeudaForMoked(int iConnectionNumber, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            // Uses the default dataset table name "data".
            return GetTeudaForMoked(iConnectionNumber, "data", stMoked, dtDate, stRowsToDate);
        }
        public int GetTeudaForMoked(string stMoked, DateTime dtDate, string stRowsToDate)
        {
            // Uses connection number 0.
            return GetTeudaForMoked(0, stMoked, dtDate, stRowsToDate);
        }
        public int GetTeudaForMoked(string stDsTableName, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            return GetTeudaForMoked(0, stDsTableName, stMoked, dtDate, stRowsToDate);
        }
        public int GetTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            return GetTeudaForMoked(0, dt, stDsTableName, stMoked, dtDate, stRowsToDate);
        }
        public int GetTeudaForMoked(DataProperty.DataManage.DataTypes dt, string stMoked, DateTime dtDate, string stRowsToDate)
        {
            return GetTeudaForMoked(dt, "data", stMoked, dtDate, stRowsToDate);
        }

        
        /// <summary>
        /// Returns the highest shura plus one, so a maximum of 7 gives 8. A dataset that fails
        /// CheckDataSet returns 1. An empty maximum cannot be parsed and also gives 1. An
        /// unrecognized data type sets s to "0", which likewise becomes 1. For Xml the maximum is
        /// computed over the whole returned table with no filter.
        /// </summary>
        public int GetNextShuraForTeudaMoked(int iConnectionNumber, DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stMoked, string stTeuda)
        {
            int i = 0;
            string s = "";
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGetNextShuraForTeudaMokedSql(stMoked, stTeuda), TableName, stDsTableName);
            if (!CheckDataSet(ds))
                return 1;
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                s = DataProperty.DataManage.Default.GetFieldFromDataSet(ds, "", "NextShura");
            else if (dt == DataProperty.DataManage.DataTypes.Xml)
                s = ds.Tables[stDsTableName].Compute("max(shura)", "").ToString();
            else
                s = "0";
            if (int.TryParse(s, out i))
                i++;
            else
                i = 1;
            return i;
        }

        /// <summary>
        /// The primary data type is tried first. Any exception leads to a retry with
        /// SecondaryDataType, and if that also throws, the result is 1. The fallback here is
        /// triggered by exceptions, not by a null dataset as in GetTeudaForMoked.
        /// </summary>
        public int GetNextShuraForTeudaMoked(int iConnectionNumber, string stDsTableName, 
            string stMoked, string stTeuda)
        {
            int i = 0;
            try
            {
                i = GetNextShuraForTeudaMoked(iConnectionNumber,
                    DataProperty.DataManage.Default.DataType, stDsTableName, stMoked, stTeuda);
            }
            catch (Exception)
            {
                try
                {
                    i = GetNextShuraForTeudaMoked(iConnectionNumber,
                        DataProperty.DataManage.Default.SecondaryDataType, stDsTableName, stMoked, stTeuda);
                }
                catch (Exception)
                {
                    return 1;
                }
            }
            return i;
        }
        public int GetNextShuraForTeudaMoked(int iConnectionNumber, string stMoked, string stTeuda)
        {
            // Uses the default dataset table name "data".
            return GetNextShuraForTeudaMoked(iConnectionNumber, "data", stMoked, stTeuda);
        }
        public int GetNextShuraForTeudaMoked(string stMoked, string stTeuda)
        {
            // Uses connection number 0 and dataset table name "data", with the
            // primary-then-secondary fallback.
            return GetNextShuraForTeudaMoked(0, "data", stMoked, stTeuda);
        }
        public int GetNextShuraForTeudaMoked(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stMoked, 
            string stTeuda)
        {
            // Uses connection number 0 with the given data type and no fallback.
            return GetNextShuraForTeudaMoked(0, dt, stDsTableName, stMoked, stTeuda);
        }
        public int GetNextShuraForTeudaMoked(DataProperty.DataManage.DataTypes dt, string stMoked,
            string stTeuda)
        {
            // Uses connection number 0 and dataset table "data" with the given data type and no
            // fallback.
            return GetNextShuraForTeudaMoked(0, dt, "data", stMoked, stTeuda);
        }
        public int GetNextShuraForTeudaMoked(string stDsTableName, string stMoked,
            string stTeuda)
        {
            // Uses connection number 0 with the primary-then-secondary fallback.
            return GetNextShuraForTeudaMoked(0, stDsTableName, stMoked, stTeuda);
        }
        #endregion

    }
}
