/*
 * Reads rows of the "emt01" table, which this code treats as products keyed by a "parit" value,
 * and returns them as DataSets through DataManage.Default. Each public method comes in several
 * overloads that differ only in whether a connection number, a DataManage.DataTypes value and a
 * DataSet table name are given. Queries are built as SQL text: BuildSelByConcHevra for all rows or
 * a prefix match, and BuildProductSql for one exact parit. CheckIfProductExists runs GetProduct
 * and hands the result to CheckDataSet.
 */
using System;
using System.Data;
using nsDataAssistant;
using DataProperty;

namespace SelreTor {
    public class DalEmt01 : DataAssistant {

        /// <summary>
        /// Created lazily on first read of Default, using the parameterless constructor, so it gets
        /// no conc or hevra values and sets no connection object.
        /// </summary>
        private static DalEmt01 m_Default;
        public static DalEmt01 Default {
            get {
                if (m_Default == null)
                    m_Default = new DalEmt01();
                return m_Default;
            }
        }

        /// <summary>
        /// Replaces the cnObj held by DataManage.Default, so a later query through any caller of
        /// DataManage.Default uses this connection.
        /// </summary>
        public DalEmt01(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra) {
            //TableName "emt01"
            connections ConnObj = new connections(stConnectionString, iConnectionNumber);
            DataManage.Default.cnObj = ConnObj;
            stTableName = "emt01";
        }

        public DalEmt01() {
            //TableName "emt01"
            stTableName = "emt01";
        }

        public DalEmt01(string stConc, string stHevra)
            : base(stConc, stHevra) {
            //TableName "emt01"
            stTableName = "emt01";
        }

        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra, so it also replaces
        /// the shared connection object.
        /// </summary>
        public DalEmt01(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "") {
            //TableName "emt01"
            stTableName = "emt01";
        }

        public DalEmt01(string stConnectionString)
            : this(stConnectionString, 0) {
            //TableName "emt01"
            stTableName = "emt01";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null value is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string stValue) {
            return stValue == null ? null : stValue.Replace("'", "''");
        }

        /// <summary>
        /// The parit value is trimmed before quoting, e.g. " A1 " gives ...='A1'; a null stParit
        /// throws from Trim. The field name comes from GetTableField and the condition is joined
        /// with AND to the text from BuildWhereConcHevra.
        /// </summary>
        private string BuildProductSql(string stParit) {
            string stSel = "SELECT emt01.*";
            stSel += " FROM " + TableName;
            stSel += BuildWhereConcHevra(TableName);
            stSel += " AND " + GetTableField(TableName, "parit") + "='" + EscapeSqlLiteral(stParit.Trim()) + "'";
            return stSel;
        }

        /// <summary>
        /// Builds a prefix match, e.g. AB gives AND parit like 'AB%'. The value is not trimmed, and
        /// only quotes are doubled, so % or _ in stParit keep their LIKE meaning. The column name
        /// is written directly as parit rather than going through GetTableField.
        /// </summary>
        private string BuildProductLikeSql(string stParit) {
            return " AND parit like '" + EscapeSqlLiteral(stParit) + "%'";
        }

        /// <summary>
        /// The overloads that take iConnectionNumber pass it on; those without one either pass 0 or
        /// call a GetDataSet overload that takes no connection number.
        /// </summary>
        public DataSet GetAllProducts(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName), stTableName, stDsTableName);
        }

        public DataSet GetAllProducts(int iConnectionNumber, DataManage.DataTypes dt) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName), stTableName);
        }

        /// <summary>
        /// Delegates with connection number 0.
        /// </summary>
        public DataSet GetAllProducts(DataManage.DataTypes dt, string stDsTableName) {
            return GetAllProducts(0, dt, stDsTableName);
        }

        public DataSet GetAllProducts(int iConnectionNumber, string stDsTableName) {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName), stTableName, stDsTableName);
        }

        public DataSet GetAllProducts(string stDsTableName) {
            return GetAllProducts(0, stDsTableName);
        }

        public DataSet GetAllProducts(int iConnectionNumber) {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName));
        }

        /// <summary>
        /// Passes no DataSet table name, leaving the naming of the result to that GetDataSet
        /// overload.
        /// </summary>
        public DataSet GetAllProducts() {
            return DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName), stTableName);
        }

        public DataSet GetAllProducts(DataManage.DataTypes dt) {
            return DataManage.Default.GetDataSet(dt, BuildSelByConcHevra(stTableName), stTableName);
        }

        /// <summary>
        /// Matches one product exactly, using the trimmed parit built by BuildProductSql.
        /// </summary>
        public DataSet GetProduct(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductSql(stParit), stTableName, stDsTableName);
        }

        public DataSet GetProduct(int iConnectionNumber, DataManage.DataTypes dt, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductSql(stParit), stTableName);
        }

        /// <summary>
        /// Delegates with connection number 0.
        /// </summary>
        public DataSet GetProduct(DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return GetProduct(0, dt, stDsTableName, stParit);
        }

        public DataSet GetProduct(int iConnectionNumber, string stDsTableName, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildProductSql(stParit), stTableName, stDsTableName);
        }

        public DataSet GetProduct(string stDsTableName, string stParit) {
            return GetProduct(0, stDsTableName, stParit);
        }

        /// <summary>
        /// Passes neither stTableName nor a DataSet table name, unlike the other GetProduct
        /// overloads.
        /// </summary>
        public DataSet GetProduct(int iConnectionNumber, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildProductSql(stParit));
        }
        //please set stDsTableName!!!
        public DataSet GetProduct(string stParit) {
            return DataManage.Default.GetDataSet(BuildProductSql(stParit), stTableName);
        }

        public DataSet GetProduct(DataManage.DataTypes dt, string stParit) {
            return DataManage.Default.GetDataSet(dt, BuildProductSql(stParit), stTableName);
        }

        /// <summary>
        /// Hands the prefix condition to BuildSelByConcHevra as an extra clause instead of building
        /// the full SELECT itself.
        /// </summary>
        public DataSet GetProductLike(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)), stTableName, stDsTableName);
        }
        public DataSet GetProductLike(int iConnectionNumber, DataManage.DataTypes dt, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt,
                BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)), stTableName);
        }

        /// <summary>
        /// Delegates with connection number 0.
        /// </summary>
        public DataSet GetProductLike(DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return GetProductLike(0, dt, stDsTableName, stParit);
        }

        public DataSet GetProductLike(int iConnectionNumber, string stDsTableName, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber,
                BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)), stTableName, stDsTableName);
        }

        public DataSet GetProductLike(string stDsTableName, string stParit) {
            return GetProductLike(0, stDsTableName, stParit);
        }

        /// <summary>
        /// Passes neither stTableName nor a DataSet table name.
        /// </summary>
        public DataSet GetProductLike(int iConnectionNumber, string stParit) {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)));
        }
        //please set stDsTableName!!!
        public DataSet GetProductLike(string stParit) {
            return DataManage.Default.GetDataSet(
                BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)), stTableName);
        }

        public DataSet GetProductLike(DataManage.DataTypes dt, string stParit) {
            return DataManage.Default.GetDataSet(dt,
                BuildSelByConcHevra(stTableName, BuildProductLikeSql(stParit)), stTableName);
        }

        /// <summary>
        /// Runs the exact-match query from GetProduct and lets CheckDataSet judge the result,
        /// naming the DataSet table to check when one was given.
        /// </summary>
        public bool CheckIfProductExists(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stDsTableName, stParit), stDsTableName);
        }

        /// <summary>
        /// No DataSet table name is given, so CheckDataSet is called with the DataSet alone.
        /// </summary>
        public bool CheckIfProductExists(int iConnectionNumber, DataManage.DataTypes dt, string stParit) {
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stParit));
        }

        public bool CheckIfProductExists(DataManage.DataTypes dt, string stDsTableName, string stParit) {
            return CheckDataSet(GetProduct(dt, stDsTableName, stParit), stDsTableName);
        }

        public bool CheckIfProductExists(int iConnectionNumber, string stDsTableName, string stParit) {
            return CheckDataSet(GetProduct(iConnectionNumber, stDsTableName, stParit), stDsTableName);
        }

        public bool CheckIfProductExists(string stDsTableName, string stParit) {
            return CheckDataSet(GetProduct(stDsTableName, stParit), stDsTableName);
        }

        public bool CheckIfProductExists(int iConnectionNumber, string stParit) {
            return CheckDataSet(GetProduct(iConnectionNumber, stParit));
        }

        /// <summary>
        /// Uses GetProduct(string), which gives no DataSet table name, so CheckDataSet gets only
        /// the DataSet.
        /// </summary>
        public bool CheckIfProductExists(string stParit) {
            return CheckDataSet(GetProduct(stParit));
        }

        /// <summary>
        /// Uses the GetProduct overload that takes a data type but no connection number or DataSet
        /// table name.
        /// </summary>
        public bool CheckIfProductExists(DataManage.DataTypes dt, string stParit) {
            return CheckDataSet(GetProduct(dt, stParit));
        }

    }
}
