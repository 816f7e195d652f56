/*
 * Queries the "ebt17" table joined to eht01 for one moked and teuda value and returns the rows as
 * a DataSet through the shared DataManage.Default instance. The constructors fill stTableName,
 * which BuildTitleSql reads through TableName. The GetTitleDataSet overloads fill in connection
 * number 0 and DataSet table name "data" when these are not given. Constructing with a connection
 * string also replaces the connection object held by DataManage.Default.
 */
using nsDataAssistant;
using DataProperty;
using System.Data;
using System;

namespace SelreTor
{
    public class DalEbt17 : DataAssistant
    {
        /// <summary>
        /// Created on first read of Default with the parameterless constructor, then reused.
        /// </summary>
        private static DalEbt17 m_Default;
		public static DalEbt17 Default
		{
			get
			{
                if (m_Default == null) m_Default = new DalEbt17();
				return m_Default;
			}
		}
        public DalEbt17(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc,stHevra)
        {
            connections cn = new connections(stConnectionString, iConnectionNumber);
            // DataManage.Default is shared, so this connection object replaces the one every other
            // caller of DataManage.Default uses.
            DataManage.Default.cnObj = cn;
            stTableName = "ebt17";
        }
        public DalEbt17():base()
        {
            stTableName = "ebt17";
        }
        public DalEbt17(string stConc,string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "ebt17";
        }
        public DalEbt17(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "","")
        {
            stTableName = "ebt17";
        }
        public DalEbt17(string stConnectionString)
            : this(stConnectionString, 0)
        {
            stTableName = "ebt17";
        }
        /// <summary>
        /// Returns the trimmed text only when it parses as an invariant-culture number, otherwise
        /// the literal NULL; for example " 12.5 " gives "12.5", and "abc" or null gives "NULL".
        /// </summary>
        private static string SqlNumber(string stValue)
        {
            if (string.IsNullOrEmpty(stValue)) return "NULL";
            decimal dValue;
            if (decimal.TryParse(stValue.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dValue))
                return stValue.Trim();
            return "NULL";
        }
        private string BuildTitleSql(string stMoked, string stTeuda)
        {
            // Every ebt17 column plus three eht01 columns, and fixteur's result on teur under the
            // alias teur_win.
            string stSql = "SELECT " + TableName.Trim() + ".*,eht01.teur,eht01.eteur,eht01.matzav,fixteur(eht01.teur) teur_win";
            stSql += " FROM " + TableName.Trim() + ",eht01";
            // The conditions below are joined with AND, so they extend whatever filter this call
            // returns.
            stSql += BuildWhereConcHevra();
            // Doubling single quotes keeps the value inside the string literal; a null moked
            // compares as an empty string.
            stSql += " AND " + GetTableField("moked") + "='" + (stMoked ?? "").Replace("'", "''") + "'";
            stSql += " AND " + GetTableField("teuda") + "=" + SqlNumber(stTeuda);
            // These three conditions match each ebt17 row to the eht01 rows with the same conc,
            // hevra and heshbon.
            stSql += " AND " + GetTableField("eht01", "conc") + "=" + GetTableField("conc");
            stSql += " AND " + GetTableField("eht01", "hevra") + "=" + GetTableField("hevra");
            stSql += " AND " + GetTableField("eht01", "heshbon") + "=" + GetTableField("heshbon");
            return stSql;
        }
        /// <summary>
        /// Passes the DataTypes value through to DataManage; the overload at 80 builds the same SQL
        /// without it.
        /// </summary>
        public DataSet GetTitleDataSet(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stMoked, string stTeuda)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildTitleSql(stMoked,stTeuda),
                TableName, stDsTableName);
        }
        public DataSet GetTitleDataSet(DataManage.DataTypes dt, string stDsTableName, string stMoked, string stTeuda)
        {
            return GetTitleDataSet(0, dt, stDsTableName, stMoked, stTeuda);
        }
        public DataSet GetTitleDataSet(DataManage.DataTypes dt, string stMoked, string stTeuda)
        {
            return GetTitleDataSet(dt, "data", stMoked, stTeuda);
        }
        public DataSet GetTitleDataSet(int iConnectionNumber, string stDsTableName, string stMoked, string stTeuda)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber,
                BuildTitleSql(stMoked,stTeuda),
                TableName, stDsTableName);
        }
        public DataSet GetTitleDataSet(int iConnectionNumber, string stMoked, string stTeuda)
        {
            return GetTitleDataSet(iConnectionNumber, "data", stMoked, stTeuda);
        }
        public DataSet GetTitleDataSet(string stMoked, string stTeuda)
        {
            return GetTitleDataSet(0, stMoked, stTeuda);
        }
        public DataSet GetTitleDataSet(string stDsTableName, string stMoked, string stTeuda)
        {
            return GetTitleDataSet(0, stDsTableName, stMoked, stTeuda);
        }
    }
}
