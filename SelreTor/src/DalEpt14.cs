/*
 * Looks up the tikrat_ashray value in table ept14 for one machsan and kod_taktziv, limited to the
 * instance's conc and hevra. The SQL is built from the base select plus two quoted equality
 * conditions and run through the shared DataManage.Default. The overloads fill in connection
 * number 0, dataset table name "data" and the manager's configured data types, all ending in the
 * main five-argument method. A connection-string constructor replaces the manager's shared
 * connection object.
 */
using System;
using nsDataAssistant;
namespace SelreTor
{
	/// <summary>
	/// Summary description for DalEpt14.
	/// </summary>
	public class DalEpt14:DataAssistant
	{
        #region static
        /// <summary>
        /// Created on first read of Default, using the parameterless constructor, so no conc or
        /// hevra is passed to the base.
        /// </summary>
        private static DalEpt14 m_Default;
        public static DalEpt14 Default
        {
            get { if (m_Default == null) m_Default = new DalEpt14(); return m_Default; }
        }
        #endregion

        /// <summary>
        /// Assigning cnObj on the shared manager changes the connection for every caller of
        /// DataManage.Default, not just this instance.
        /// </summary>
        public DalEpt14(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            DataProperty.connections cnObj = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cnObj;
            stTableName = "ept14";
        }
        public DalEpt14()
        {
            stTableName = "ept14";
        }
        public DalEpt14(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "ept14";
        }
        public DalEpt14(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
        }
        public DalEpt14(string stConnectionString)
            : this(stConnectionString, 0)
        {
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted literal, e.g. O'Neil becomes
        /// O''Neil; null stays null and concatenates as empty.
        /// </summary>
        private static string EscapeSqlValue(string stValue)
        {
            return stValue == null ? null : stValue.Replace("'", "''");
        }

        /// <summary>
        /// Extends the base conc/hevra select, e.g. machsan "A1" and kod_taktziv "7" append AND
        /// machsan='A1' AND kod_taktziv='7' with the names from GetTableField.
        /// </summary>
        private string BuildGettingTikratAshraySql(string stStoreRoom, string stKodTaktziv)
        {
            string stSql = base.BuildSelByConcHevra();
            stSql += " AND " + GetTableField("machsan") + "='" + EscapeSqlValue(stStoreRoom) + "'";
            stSql += " AND " + GetTableField("kod_taktziv") + "='" + EscapeSqlValue(stKodTaktziv) + "'";
            return stSql;
        }
        public string GetTikratAshray(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stStoreRoom, string stKodTaktziv)
        {
            System.Data.DataSet dsRes = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildGettingTikratAshraySql(stStoreRoom, stKodTaktziv), TableName, stDsTableName);
            // An empty or failed result gives "" rather than null.
            if (!base.CheckDataSet(dsRes)) return "";
            // For the data type whose enum value is zero, the rows are filtered again in memory on
            // all four key columns; machsan is trimmed only in this filter.
            if (dt == 0)
            {
                System.Data.DataView dvGetTikratAshray = dsRes.Tables[stDsTableName].DefaultView;
                dvGetTikratAshray.RowFilter = "conc='" + base.Conc + "' and hevra='" + base.Hevra + "' and machsan='" +
                    EscapeSqlValue(stStoreRoom.Trim()) + "' and kod_taktziv='" + EscapeSqlValue(stKodTaktziv) + "'";
                System.Data.DataTable dt2 = dvGetTikratAshray.ToTable(stDsTableName);
                // The old table is removed before the filtered copy is added because a DataSet
                // cannot hold two tables with the same name.
                dsRes.Tables.Remove(stDsTableName);
                dsRes.Tables.Add(dt2.Copy());
                // If nothing survives the filter, "" is returned.
                if (!base.CheckDataSet(dsRes)) return "";
            }
            return DataProperty.DataManage.Default.GetFieldFromDataSet(dsRes, "", "tikrat_ashray");
        }
        public string GetTikratAshray(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stStoreRoom, string stKodTaktziv)
        {
            return GetTikratAshray(0, dt, stDsTableName, stStoreRoom, stKodTaktziv);
        }
        public string GetTikratAshray(DataProperty.DataManage.DataTypes dt, string stStoreRoom, string stKodTaktziv)
        {
            return GetTikratAshray(dt, "data", stStoreRoom, stKodTaktziv);
        }
        public string GetTikratAshray(int iConnectionNumber, string stDsTableName, string stStoreRoom, string stKodTaktziv)
        {
            // When DataType differs from CurrentDataType, a second query with SecondaryDataType
            // runs and its result replaces the first.
            string stRes = GetTikratAshray(iConnectionNumber, DataProperty.DataManage.Default.DataType, stDsTableName, stStoreRoom, stKodTaktziv);
            if (DataProperty.DataManage.Default.DataType != DataProperty.DataManage.Default.CurrentDataType)
                stRes = GetTikratAshray(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType, stDsTableName, stStoreRoom, stKodTaktziv);
            return stRes;
        }
        public string GetTikratAshray(int iConnectionNumber, string stStoreRoom, string stKodTaktziv)
        {
            return GetTikratAshray(iConnectionNumber, "data", stStoreRoom, stKodTaktziv);
        }
        public string GetTikratAshray(string stStoreRoom, string stKodTaktziv)
        {
            // Uses connection 0 and dataset table name "data".
            return GetTikratAshray(0, stStoreRoom, stKodTaktziv);
        }
        /// <summary>
        /// The string overload is picked over the int one only when three strings are passed.
        /// </summary>
        public string GetTikratAshray(string stDsTableName, string stStoreRoom, string stKodTaktziv)
        {
            return GetTikratAshray(0, stDsTableName, stStoreRoom, stKodTaktziv);
        }
    }
}
