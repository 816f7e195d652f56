/*
 * Reads rows of the ect02 table by building SQL text and passing it to the shared
 * DataProperty.DataManage.Default, which returns a DataSet for a numbered connection. A parameter
 * lookup takes one kod_parm value. It accepts rows whose conc, hevra and shana are either '0' or
 * the inherited Conc, Hevra and Shana values, and whose user_name is either a single space or
 * UserName. GetParameter then filters the returned table again in memory and keeps its first row.
 * A description lookup reads the FromVal column of one row keyed on conc, and optionally hevra,
 * with the other keys fixed at '0'. Overloads that omit the connection number use 0, and overloads
 * that omit the DataSet table name use "data".
 */
using System;
using System.Linq;
using System.Data;

namespace SelreTor
{
    public class DalEct02 : nsDataAssistant.DataAssistant
    {
        #region Properties

        private string m_UserName;
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// Created by the parameterless constructor on the first read of Default, so this instance
        /// starts with UserName null; later reads return the same object.
        /// </summary>
        static private DalEct02 m_Default = null;
        static public DalEct02 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEct02();

                return m_Default;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the new connections object on the shared DataManage.Default, the object that
        /// every query method here calls, so this assignment affects every instance of this class,
        /// not only the one being built.
        /// </summary>
        public DalEct02(string stConnectionString, int iConnectionNumber,
            string stConc, string stHevra, string stShana, string stUserName) : base(stConc, stHevra, stShana)
        {
            DataProperty.connections cnLordenixMukdam = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cnLordenixMukdam;
            UserName = stUserName;
            stTableName = "ect02";
        }

        public DalEct02()
        {
            stTableName = "ect02";
        }

        public DalEct02(string stConc, string stHevra, string stShana, string stUserName)
            : base(stConc, stHevra, stShana)
        {
            UserName = stUserName;
            stTableName = "ect02";
        }

        /// <summary>
        /// Chains to the six-argument constructor with empty strings for the conc, hevra, shana and
        /// user name arguments.
        /// </summary>
        public DalEct02(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "", "", "")
        {
            stTableName = "ect02";
        }

        /// <summary>
        /// Uses connection number 0, the same number the shorter query overloads default to.
        /// </summary>
        public DalEct02(string stConnectionString)
            : this(stConnectionString, 0)
        {
            stTableName = "ect02";
        }

        #endregion

        #region BuildSql

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable.Select
        /// literal; for example, a'b becomes a''b. A null value stays null, and concatenating null
        /// into the query text adds nothing, so the value compares as ''.
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            return stValue == null ? null : stValue.Replace("'", "''");
        }

        /// <summary>
        /// Adds no filters of its own to the BuildSelAll text, unlike BuildSelToAllRows and
        /// BuildSqlCommand.
        /// </summary>
        private string BuildAllParametersSql()
        {
            string stSql = BuildSelAll(stTableName);
            return stSql;
        }

        /// <summary>
        /// Only the first filter call opens the clause with WHERE and the later ones append AND, so
        /// conc must stay first. Unlike BuildSqlCommand, there is no user_name filter here.
        /// </summary>
        protected override string BuildSelToAllRows()
        {
            string stSql = GetSelAll(stTableName);
            stSql += SetFilter("conc", true);
            stSql += SetFilter("hevra");
            stSql += SetFilter("shana");
            return stSql;
        }

        private string BuildSqlCommand(string stKodParm)
        {
            string stSql = GetSelAll(stTableName);
            stSql += SetFilter("conc", true);
            stSql += SetFilter("hevra");
            stSql += SetFilter("shana");
            stSql += SetFilter("user_name");
            // The kod_parm comparison is appended after the four IN filters, which have already
            // opened the WHERE clause.
            stSql += " AND " + GetTableField(stTableName, "kod_parm") + "='" + EscapeQuotes(stKodParm) + "'";
            // Sorting each key DESC puts, for each key, the row with the larger of its two allowed
            // values first. For example, with conc IN ('0','5'), a conc '5' row sorts above a conc
            // '0' row that has the same kod_parm.
            stSql += " ORDER BY ";
            stSql += GetTableField(stTableName, "kod_parm");
            stSql += "," + GetTableField(stTableName, "conc") + " DESC";
            stSql += "," + GetTableField(stTableName, "hevra") + " DESC";
            stSql += "," + GetTableField(stTableName, "shana") + " DESC";
            stSql += "," + GetTableField(stTableName, "user_name") + " DESC";
            return stSql;
        }

        /// <summary>
        /// Trim runs before escaping, so stConc must not be null. The hevra and shana keys are
        /// fixed to '0', and kod_parm is fixed to the literal shown. The alias FromVal is the
        /// column name that GetFromVal reads.
        /// </summary>
        private string BuildGetDescForConc(string stConc)
        {
            string stSql = "SELECT fixteur(from_val) FromVal FROM " + TableName;
            stSql += " WHERE conc='" + EscapeQuotes(stConc.Trim()) + "'";
            stSql += " AND hevra='0'";
            stSql += " AND shana='0'";
            stSql += " AND kod_parm='שם'";
            return stSql;
        }

        /// <summary>
        /// Matches BuildGetDescForConc except that hevra takes the trimmed caller value; both
        /// arguments must be non-null.
        /// </summary>
        private string BuildGetDescForHevra(string stConc, string stHevra)
        {
            string stSql = "SELECT fixteur(from_val) FromVal FROM " + TableName;
            stSql += " WHERE conc='" + EscapeQuotes(stConc.Trim()) + "'";
            stSql += " AND hevra='" + EscapeQuotes(stHevra.Trim()) + "'";
            stSql += " AND shana='0'";
            stSql += " AND kod_parm='שם'";
            return stSql;
        }

        #endregion

        #region Methods

        #region GetAllParameters

        /// <summary>
        /// Each GetAllParameters overload runs the same text and differs only in which GetDataSet
        /// overload receives it.
        /// </summary>
        public DataSet GetAllParameters(int iConnectionNumber,
            DataProperty.DataManage.DataTypes dt, string stDsTableName)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildAllParametersSql(), stTableName, stDsTableName);
        }

        public DataSet GetAllParameters(int iConnectionNumber, string stDsTableName)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                BuildAllParametersSql(), stTableName, stDsTableName);
        }

        public DataSet GetAllParameters(int iConnectionNumber)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                BuildAllParametersSql());
        }

        public DataSet GetAllParameters(DataProperty.DataManage.DataTypes dt, string stDsTableName)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildAllParametersSql(),
                stTableName, stDsTableName);
        }

        public DataSet GetAllParameters(DataProperty.DataManage.DataTypes dt)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt,
                BuildAllParametersSql(), stTableName);
        }

        #endregion

        #region GetParameter

        /// <summary>
        /// Runs BuildSqlCommand, then selects again from the named table by conc, hevra, shana and
        /// kod_parm, without user_name. Returns the first matching row, or null when CheckDataSet
        /// rejects the DataSet or no row matches.
        /// </summary>
        public DataRow GetParameter(int iConnectionNumber, DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stParameter)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildSqlCommand(stParameter), stTableName, stDsTableName);

            DataRow[] drs;

            if (!CheckDataSet(ds)) return null;

            // With bIsToSql false, bare column names are used. For example, with Conc "5", Hevra
            // "1", Shana "3" and parameter X, the expression is: conc IN  ('0','5') AND hevra IN
            // ('0','1') AND shana IN  ('0','3') and kod_parm='X'.
            drs = ds.Tables[stDsTableName].Select(SetFilter("conc", true, false) + SetFilter("hevra", false, false)
                + SetFilter("shana", false, false) + " and kod_parm='" + EscapeQuotes(stParameter) + "'");

            if (drs.Length == 0) return null;

            return drs[0];
        }

        /// <summary>
        /// Unlike the four-argument overload, this one passes Select a sort that matches the SQL
        /// ORDER BY, so drs[0] is the match that comes first in that DESC order.
        /// </summary>
        public DataRow GetParameter(int iConnectionNumber, string stDsTableName, string stParameter)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                BuildSqlCommand(stParameter), stTableName, stDsTableName);

            DataRow[] drs;

            if (!CheckDataSet(ds)) return null;

            drs = ds.Tables[stDsTableName].Select(SetFilter("conc", true, false) + SetFilter("hevra", false, false)
                + SetFilter("shana", false, false) + " and kod_parm='" + EscapeQuotes(stParameter) + "'",
                "kod_parm,conc DESC,hevra DESC,shana DESC,user_name DESC");

            if (drs.Length == 0) return null;

            return drs[0];
        }

        /// <summary>
        /// Fills in the default DataSet table name "data"; the overloads below also fill in
        /// connection 0.
        /// </summary>
        public DataRow GetParameter(int iConnectionNumber, string stParameter)
        {
            return GetParameter(iConnectionNumber, "data", stParameter);
        }

        public DataRow GetParameter(DataProperty.DataManage.DataTypes dt, string stDsTableName,
            string stParameter)
        {
            return GetParameter(0, dt, stDsTableName, stParameter);
        }

        public DataRow GetParameter(DataProperty.DataManage.DataTypes dt, string stParameter)
        {
            return GetParameter(0, dt, "data", stParameter);
        }

        public DataRow GetParameter(string stDsTableName, string stParameter)
        {
            return GetParameter(0, stDsTableName, stParameter);
        }

        public DataRow GetParameter(string stParameter)
        {
            return GetParameter(0, "data", stParameter);
        }

        #endregion

        #region Get From DataSet

        /// <summary>
        /// Returns "" when CheckDataSet rejects the table or the table has no rows. Otherwise it
        /// returns the first row's FromVal as text, and a DBNull value also yields "".
        /// </summary>
        private string GetFromVal(DataSet ds, string stDsTableName)
        {
            DataRow[] drs;

            if (!CheckDataSet(ds, stDsTableName)) return "";

            drs = ds.Tables[stDsTableName].Select();

            if (drs.Length == 0) return "";

            return drs[0]["FromVal"].ToString();
        }

        #endregion

        #region SetFilters

        private string SetFilter(string stFilter)
        {
            return SetFilter(stFilter, false);
        }
        private string SetFilter(string stFilter, bool bIsFirst)
        {
            return SetFilter(stFilter, bIsFirst, true);
        }

        /// <summary>
        /// When bIsToSql is true, the filter opens with WHERE or AND and uses the qualified name
        /// from GetTableField; when it is false, it uses the bare name for DataTable.Select. The
        /// name is matched case-insensitively through ToLower, and any other name returns "", so
        /// callers append nothing. For example, SetFilter("hevra") with Hevra "12" gives " AND " +
        /// field + " IN  ('0','12')".
        /// </summary>
        private string SetFilter(string stFilter, bool bIsFirst, bool bIsToSql)
        {
            string stSql;

            if (bIsToSql)
            {
                stSql = bIsFirst ? " WHERE " : " AND ";
                stSql += GetTableField(stTableName, stFilter) + " IN ";
            }
            else
            {
                stSql = bIsFirst ? "" : " AND ";
                stSql += stFilter + " IN ";
            }

            switch (stFilter.ToLower())
            {
                case "conc":
                    return stSql + " ('0','" + EscapeQuotes(Conc) + "')";
                case "hevra":
                    return stSql + " ('0','" + EscapeQuotes(Hevra) + "')";
                case "shana":
                    return stSql + " ('0','" + EscapeQuotes(Shana) + "')";
                case "user_name":
                    // The user_name fallback is a single space rather than '0'; when UserName is
                    // null, the list becomes (' ','').
                    return stSql + " (' ','" + EscapeQuotes(UserName) + "')";
            }

            return "";
        }

        #endregion

        #region GetConcDescription

        /// <summary>
        /// Passes TableName to GetDataSet, then reads FromVal through GetFromVal, so this returns
        /// "" when no row is found.
        /// </summary>
        public string GetConcDescription(int iConnectionNumber, DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stConc)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildGetDescForConc(stConc), TableName, stDsTableName);

            return GetFromVal(ds, stDsTableName);
        }

        public string GetConcDescription(DataProperty.DataManage.DataTypes dt, string stDsTableName,
            string stConc)
        {
            return GetConcDescription(0, dt, stDsTableName, stConc);
        }

        public string GetConcDescription(DataProperty.DataManage.DataTypes dt, string stConc)
        {
            return GetConcDescription(dt, "data", stConc);
        }

        /// <summary>
        /// Same as the overload above, but calls the GetDataSet overload that takes no DataTypes
        /// argument.
        /// </summary>
        public string GetConcDescription(int iConnectionNumber, string stDsTableName, string stConc)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                BuildGetDescForConc(stConc), TableName, stDsTableName);

            return GetFromVal(ds, stDsTableName);
        }

        public string GetConcDescription(int iConnectionNumber, string stConc)
        {
            return GetConcDescription(iConnectionNumber, "data", stConc);
        }

        public string GetConcDescription(string stConc)
        {
            return GetConcDescription(0, stConc);
        }

        public string GetConcDescription(string stDsTableName, string stConc)
        {
            return GetConcDescription(0, stDsTableName, stConc);
        }

        #endregion

        #region GetHevraDescription

        /// <summary>
        /// Builds the query with BuildGetDescForHevra and reads FromVal the same way as
        /// GetConcDescription, returning "" when nothing matches.
        /// </summary>
        public string GetHevraDescription(int iConnectionNumber, DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stConc, string stHevra)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildGetDescForHevra(stConc, stHevra), TableName, stDsTableName);

            return GetFromVal(ds, stDsTableName);
        }

        public string GetHevraDescription(DataProperty.DataManage.DataTypes dt, string stDsTableName,
            string stConc, string stHevra)
        {
            return GetHevraDescription(0, dt, stDsTableName, stConc, stHevra);
        }

        public string GetHevraDescription(DataProperty.DataManage.DataTypes dt, string stConc, string stHevra)
        {
            return GetHevraDescription(dt, "data", stConc, stHevra);
        }

        /// <summary>
        /// Same as the overload above, but calls the GetDataSet overload that takes no DataTypes
        /// argument.
        /// </summary>
        public string GetHevraDescription(int iConnectionNumber, string stDsTableName, string stConc, string stHevra)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
                BuildGetDescForHevra(stConc, stHevra), TableName, stDsTableName);

            return GetFromVal(ds, stDsTableName);
        }

        public string GetHevraDescription(int iConnectionNumber, string stConc, string stHevra)
        {
            return GetHevraDescription(iConnectionNumber, "data", stConc, stHevra);
        }

        public string GetHevraDescription(string stConc, string stHevra)
        {
            return GetHevraDescription(0, stConc, stHevra);
        }

        public string GetHevraDescription(string stDsTableName, string stConc, string stHevra)
        {
            return GetHevraDescription(0, stDsTableName, stConc, stHevra);
        }

        #endregion

        #endregion
    }
}
