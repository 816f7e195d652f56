/*
 * Data access for the ept01 table: the class builds SQL SELECT strings and passes them to the
 * shared DataManage.Default, which runs them or reads a stored XML copy. Every constructor sets
 * stTableName to "ept01", and one also replaces the connection object on DataManage.Default, which
 * every user of that shared object relies on. The GetAllBudgets overloads return rows under the
 * conc/hevra filter. The GetAllBudgetsWithKodKvutza overloads all lead to the three-argument
 * version, using connection 0, table name "data", or the configured primary and secondary data
 * types where an argument is omitted.
 */
using System;
using System.Data;

using DataProperty;

namespace SelreTor
{
    public class DalEpt01 : nsDataAssistant.DataAssistant
    {
        /// <summary>
        /// Created on the first read of Default through the parameterless constructor and reused
        /// afterwards.
        /// </summary>
        private static DalEpt01 m_Default;
        public static DalEpt01 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEpt01();
                return m_Default;
            }
        }
        /// <summary>
        /// Assigning cnObj changes DataManage.Default, not just this instance, so building one of
        /// these switches the connection for every other caller of DataManage.Default.
        /// </summary>
        public DalEpt01(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            connections cn = new connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cn;
            this.stTableName = "ept01";
        }
        public DalEpt01()
        {
            this.stTableName = "ept01";
        }

        public DalEpt01(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            this.stTableName = "ept01";
        }
        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra, so it also replaces
        /// DataManage.Default.cnObj.
        /// </summary>
        public DalEpt01(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            this.stTableName = "ept01";
        }
        public DalEpt01(string stConnectionString)
            : this(stConnectionString, 0)
        {
            this.stTableName = "ept01";
        }

        /// <summary>
        /// Keeps rows whose kod_kvutza is present and not blank, and whose matzav differs from the
        /// value ecz00_e_parm returns for the current year. The year is read from DateTime.Today
        /// each time the string is built.
        /// </summary>
        private string BuildAllTaktzivWithKodKvutzaSql()
        {
            string stSel = "SELECT ept01.*,fixteur(ept01.teur) AS teur_win";
            stSel += " FROM " + TableName;
            stSel += BuildWhereConcHevra(TableName);
            stSel += " AND kod_kvutza IS NOT NULL";
            stSel += " AND TRIM(kod_kvutza) != ' '";
            stSel += " AND trim(matzav) != Trim(ecz00_e_parm('me',conc,hevra,'" + DateTime.Today.Year + "','מצב-ישות-סגור'))";
            return stSel;
        }
        private string BuildAllTaktzivSql()
        {
            string stSel = "SELECT ept01.*,fixteur(ept01.teur) AS teur_win";
            stSel += " FROM " + TableName;
            stSel += BuildWhereConcHevra(TableName);
            return stSel;
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled to stay inside the
        /// literal, so ab'c becomes kod_taktziv='ab''c'.
        /// </summary>
        private string BuildKodTaktzivSql(string stKodTaktziv)
        {
            return " AND kod_taktziv='" + (stKodTaktziv ?? "").Replace("'", "''") + "'";
        }
        /// <summary>
        /// The trailing % makes this a prefix match: 12 matches 12, 120 and 12A. Only quotes are
        /// doubled, so % or _ in the argument still act as wildcards.
        /// </summary>
        private string BuildKodTaktzivLikeSql(string stKodTaktziv)
        {
            return " AND kod_taktziv like '" + (stKodTaktziv ?? "").Replace("'", "''") + "%'";
        }
        public DataSet GetAllBudgets(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
        {
            // All GetAllBudgets overloads run the same SQL and differ only in which
            // DataManage.GetDataSet overload they reach. The ones without a connection number
            // either pass 0 or call an overload that takes none.
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllTaktzivSql(), stTableName, stDsTableName);
        }
        public DataSet GetAllBudgets(int iConnectionNumber, DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllTaktzivSql(), stTableName);
        }
        public DataSet GetAllBudgets(DataManage.DataTypes dt, string stDsTableName)
        {
            return GetAllBudgets(0, dt, stDsTableName);
        }
        public DataSet GetAllBudgets(int iConnectionNumber, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllTaktzivSql(), stTableName, stDsTableName); ;
        }
        public DataSet GetAllBudgets(string stDsTableName)
        {
            return GetAllBudgets(0, stDsTableName);
        }
        public DataSet GetAllBudgets(int iConnectionNumber)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllTaktzivSql());
        }
        public DataSet GetAllBudgets()
        {
            return DataManage.Default.GetDataSet(BuildAllTaktzivSql(), stTableName);
        }
        public DataSet GetAllBudgets(DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllTaktzivSql(), stTableName);
        }

        public DataSet GetAllBudgetsWithKodKvutza(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
        {
            // DataBase queries the database. Xml reads the stored copy, and any other type
            // returns null so that callers can fall back.
            if (dt == DataManage.DataTypes.DataBase)
                return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllTaktzivWithKodKvutzaSql(), stTableName, stDsTableName);
            else if (dt == DataManage.DataTypes.Xml)
            {
                // The XML path filters only on kod_kvutza being not null, so unlike the SQL path
                // it keeps blank kod_kvutza values and does not test matzav.
                DataSet dsTmp = DataManage.Default.ReadXmlFile(stTableName, stDsTableName);
                // If the XML has no table named stDsTableName, the indexer yields null and this
                // line throws.
                DataView dv = dsTmp.Tables[stDsTableName].DefaultView;
                dv.RowFilter = "kod_kvutza is not null";
                DataSet dtst = new DataSet();
                // ToTable copies only the rows that pass the filter into a new table named
                // stDsTableName. The returned DataSet holds that single table.
                DataTable dtTmp = dv.ToTable(stDsTableName);
                dtst.Tables.Add(dtTmp.Copy());
                return dtst;
            }
            return null;
        }
        public DataSet GetAllBudgetsWithKodKvutza(int iConnectionNumber, DataManage.DataTypes dt)
        {
            return GetAllBudgetsWithKodKvutza(iConnectionNumber, dt, "data");
        }
        public DataSet GetAllBudgetsWithKodKvutza(DataManage.DataTypes dt, string stDsTableName)
        {
            return GetAllBudgetsWithKodKvutza(0, dt, stDsTableName);
        }
        public DataSet GetAllBudgetsWithKodKvutza(int iConnectionNumber, string stDsTableName)
        {
            DataSet dst = new DataSet();
            dst = GetAllBudgetsWithKodKvutza(iConnectionNumber, DataManage.Default.DataType, stDsTableName);
            // The fallback runs only when the first call returns null, meaning the preferred type
            // is neither DataBase nor Xml. An empty DataSet is returned as is and does not
            // trigger the secondary type.
            if (dst == null)
                dst = GetAllBudgetsWithKodKvutza(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName);
            // Still null when the secondary type is also neither DataBase nor Xml.
            return dst;
        }
        public DataSet GetAllBudgetsWithKodKvutza(string stDsTableName)
        {
            return GetAllBudgetsWithKodKvutza(0, stDsTableName);
        }
        public DataSet GetAllBudgetsWithKodKvutza(int iConnectionNumber)
        {
            return GetAllBudgetsWithKodKvutza(iConnectionNumber, "data");
        }
        public DataSet GetAllBudgetsWithKodKvutza()
        {
            return GetAllBudgetsWithKodKvutza(0);
        }
        public DataSet GetAllBudgetsWithKodKvutza(DataManage.DataTypes dt)
        {
            return GetAllBudgetsWithKodKvutza(dt, "data");
        }
    }
}
