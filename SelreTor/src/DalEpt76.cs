/*
 * Builds SQL for the "ept76" table, runs it through the shared DataManage.Default, and derives
 * next and maximum teuda numbers for one moked. Most overloads pass defaults down to one full
 * overload: connection 0, a DataSet table named "data", and no transaction, with index -1. The SQL
 * text comes from the DataAssistant base helpers, with extra filter text appended. The
 * constructors that take a connection string replace DataManage.Default.cnObj, which is state
 * shared by every caller of DataManage.Default.
 */
using System;
using DataProperty;
using System.Data;

namespace SelreTor
{
    public class DalEpt76: nsDataAssistant.DataAssistant
    {
        /// <summary>
        /// Backing field for Default. It is created on first access with the parameterless
        /// constructor, so no conc, hevra or shana values or connection are supplied.
        /// </summary>
        private static DalEpt76 m_Default;
        public static DalEpt76 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEpt76();
                return m_Default;
            }
        }

        public DalEpt76(string stConnectionString, int iConnectionNumber, string stConc, string stHevra, string stShana)
            : base(stConc, stHevra, stShana)
        {
            // Setting cnObj on the shared DataManage.Default changes the connection for all code
            // that uses it, not only for this instance.
            DataProperty.connections c1 = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = c1;
            stTableName = "ept76";
        }


        public DalEpt76()
        {
            stTableName = "ept76";
        }


        public DalEpt76(string stConc, string stHevra, string stShana)
            : base(stConc, stHevra, stShana)
        {
            stTableName = "ept76";
        }


        /// <summary>
        /// Passes empty strings for conc, hevra and shana.
        /// </summary>
        public DalEpt76(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "", "")
        {
        }


        /// <summary>
        /// Uses connection number 0.
        /// </summary>
        public DalEpt76(string stConnectionString)
            : this(stConnectionString, 0)
        {
        }

        #region Sql Building

        private static string EscapeSqlText(string stValue)
        {
            // Doubling single quotes keeps a value inside its quoted SQL literal, so ab'c becomes
            // ab''c. A null value is returned unchanged, and string concatenation then renders it
            // as empty text, giving moked = ''.
            return stValue == null ? stValue : stValue.Replace("'", "''");
        }


        private string BuildSalesTitleSql(string stMoked, string stTeuda)
        {
            string stSqlString = " AND moked = '" + EscapeSqlText(stMoked) + "'";
            int iTeuda;
            // When parsing fails, iTeuda stays 0, so "abc" or null filters on teuda = 0. The
            // number is appended unquoted, so only digits reach the SQL.
            int.TryParse(stTeuda, out iTeuda);
            stSqlString += " AND teuda = " + iTeuda;
            // The base builder receives the table name and the AND fragment to combine into the
            // full select.
            stSqlString = BuildSelByConcHevraShana(stTableName, stSqlString);
            return stSqlString;
        }


        private string BuildNextTeudaSql(string stMoked)
        {
            // MAX returns a single row whose value is NULL when no rows match the filter.
            string stSqlString = "SELECT MAX(teuda) as NextTeuda";
            stSqlString += " FROM " + TableName;
            // Uses BuildWhereConcHevra, not BuildSelByConcHevraShana as the other builders do. The
            // moked condition is then appended with AND.
            stSqlString += BuildWhereConcHevra(TableName);
            stSqlString += " AND moked = '" + EscapeSqlText(stMoked) + "'";
            return stSqlString;
        }


        private string BuildAllSalesTitleSql()
        {
            return BuildSelByConcHevraShana(stTableName);
        }

        #endregion

        #region SQL statments to run, with generic functions

        /// <summary>
        /// Returns the same query as BuildAllSalesTitleSql.
        /// </summary>
        protected override string BuildSelToAllRows()
        {
            return BuildSelByConcHevraShana(stTableName);
        }

        #endregion

        #region Run SQLs

        public DataSet GetAllSalesTitles(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
        {
            // stTableName is passed as the source table name, and stDsTableName names the table
            // inside the returned DataSet.
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllSalesTitleSql(), stTableName, stDsTableName);
        }


        public DataSet GetAllSalesTitles(int iConnectionNumber, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllSalesTitleSql(), stTableName, stDsTableName);
        }


        public DataSet GetAllSalesTitles(int iConnectionNumber)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllSalesTitleSql());
        }


        public DataSet GetAllSalesTitles(DataManage.DataTypes dt, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllSalesTitleSql(), stTableName, stDsTableName);
        }

        
        public DataSet GetAllSalesTitles(DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllSalesTitleSql(), stTableName);
        }

        #endregion

        #region Helper funs

        /// <summary>
        /// מחזיר את הטאודה העוקבת למוכר מסוים
        /// (שבמוכר מסוים הטאודה העוקבת)
        /// </summary>
        public int GetNextTeuda(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stMoked, bool inTran, int iTranIdx)
        {
            // The max query runs inside the transaction at iTranIdx when inTran is true.
            DataSet dsSalesTitles = DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildNextTeudaSql(stMoked), TableName, stDsTableName, inTran, iTranIdx);
            bool bRet = CheckDataSet(dsSalesTitles);
            // A DataSet that fails the check gives 1, so numbering starts again at 1.
            if (!bRet)
                return 1;//we did not get a good DataSet

            int iRet = 0;
            string stRet = "";
            // The database path reads the NextTeuda alias. The Xml path computes max(teuda) over
            // the loaded table named stDsTableName, which must exist in the DataSet. Any other
            // type yields "0", which gives 1.
            if (dt == DataManage.DataTypes.DataBase)
                stRet = DataManage.Default.GetFieldFromDataSet(dsSalesTitles, "", "NextTeuda");
            else if (dt == DataManage.DataTypes.Xml)
                stRet = dsSalesTitles.Tables[stDsTableName].Compute("max(teuda)", "").ToString();
            else
                stRet = "0";
            // For example, a max of 41 returns 42. A NULL max reaches here as text that fails to
            // parse, which gives 1.
            bool bTryParse = int.TryParse(stRet, out iRet);
            if (bTryParse)
                iRet++;
            else
                iRet = 1;

            return iRet;
        }


        public int GetNextTeuda(int iConnectionNumber, DataManage.DataTypes dt,
            string stDsTableName, string stMoked)
        {
            return GetNextTeuda(iConnectionNumber, dt, stDsTableName, stMoked, false, -1);
        }


        public int GetNextTeuda(int iConnectionNumber, string stDsTableName, string stMoked)
        {
            int iRet = 0;
            try
            {
                // The primary DataType is tried first, and SecondaryDataType only after an
                // exception.
                iRet = GetNextTeuda(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stMoked);
            }
            catch (Exception)
            {
                try
                {
                    iRet = GetNextTeuda(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName, stMoked);
                }
                catch (Exception)
                {
                    // Both sources failed; the error is passed on so callers cannot mistake this
                    // for an empty sales point.
                    throw;
                }
            }

            return iRet;
        }


        public int GetNextTeuda(int iConnectionNumber, string stMoked)
        {
            // "data" is the default DataSet table name.
            return GetNextTeuda(iConnectionNumber, "data", stMoked);
        }


        public int GetNextTeuda(string stMoked)
        {
            return GetNextTeuda(0, "data", stMoked);
        }


        public int GetNextTeuda(DataManage.DataTypes dt, string stDsTableName, string stMoked)
        {
            return GetNextTeuda(0, dt, stDsTableName, stMoked);
        }


        public int GetNextTeuda(DataManage.DataTypes dt, string stMoked)
        {
            return GetNextTeuda(0, dt, "data", stMoked);
        }
        public int GetNextTeuda(DataManage.DataTypes dt, string stMoked, bool inTran, int iTranIdx)
        {
            return GetNextTeuda(0, dt, "data", stMoked, inTran, iTranIdx);
        }


        public int GetNextTeuda(string stDsTableName, string stMoked)
        {
            return GetNextTeuda(0, stDsTableName, stMoked);
        }


        /// <summary>
        /// This method works with the transcation
        /// </summary>
        public int GetMaxTeuda(int iConnectionNumber, DataManage.DataTypes dt, string stMoked, bool inTran, int iTranIdx)
        {
            // Unlike GetNextTeuda, this returns the maximum itself without adding 1. For example,
            // 41 stays 41.
            try
            {
                string stDsTableName = "data";
                DataSet dsSalesTitles = DataManage.Default.GetDataSet(iConnectionNumber, dt,
                               BuildNextTeudaSql(stMoked), TableName, stDsTableName, inTran, iTranIdx);

                // A null DataSet gives -1, while a DataSet that fails the check gives 0, so
                // callers can tell the two apart.
                if (dsSalesTitles == null)
                    return -1;
                bool bRet = CheckDataSet(dsSalesTitles);
                if (!bRet)
                    return 0;//we did not get a good DataSet

                int iRet = 0;
                string stRet = "";
                if (dt == DataManage.DataTypes.DataBase)
                    stRet = DataManage.Default.GetFieldFromDataSet(dsSalesTitles, "", "NextTeuda");
                else if (dt == DataManage.DataTypes.Xml)
                    stRet = dsSalesTitles.Tables[stDsTableName].Compute("max(teuda)", "").ToString();
                else
                    stRet = "0";
                bool bTryParse = int.TryParse(stRet, out iRet);
                // Unparsable text, such as a NULL max, gives 0.
                if (!bTryParse)
                    iRet = 0;
                return iRet;
            }
            catch (Exception)
            {
                // Any exception becomes -1, so callers must test for a negative result rather than
                // catch.
                return -1;
            }
        }


        public int GetMaxTeuda(int iConnectionNumber, DataManage.DataTypes dt, string stMoked)
        {
            // Runs outside any transaction.
            return GetMaxTeuda(iConnectionNumber, dt, stMoked, false, -1);
        }
        public int GetMaxTeuda(DataManage.DataTypes dt, string stMoked)
        {
            return GetMaxTeuda(0, dt, stMoked);
        }

        #endregion
    }


}
