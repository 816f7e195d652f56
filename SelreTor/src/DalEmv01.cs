using System;
using System.Data;

namespace SelreTor
{
    /// <summary>
    /// DAL for emv01
    /// </summary>
    public class DalEmv01 : nsDataAssistant.DataAssistant
    {
        /// <summary> Default instance </summary>
        private static DalEmv01 m_Default;

        /// <summary> Default instance </summary>
        public static DalEmv01 Default
        {
            get
            {
                // Lazy creation with no locking. Two threads that both see null can each create an
                // instance, and the last one written wins. The default instance uses the
                // parameterless constructor, so it does not set any connection or conc/hevra
                // values of its own.
                if (m_Default == null) m_Default = new DalEmv01();
                return m_Default;
            }
        }

        /// <param name="stConnectionString">Connection string</param>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stConc">short Hevra-For sql where clause</param>
        /// <param name="stHevra">long Hevra-For sql where clause</param>
        public DalEmv01(string stConnectionString, int iConnectionNumber, string stConc, string stHevra) : base(stConc, stHevra)
        {
            // The connection object is stored on the shared DataManage.Default, not on this
            // instance. Building a DalEmv01 this way therefore changes the connection for every
            // other caller of DataManage.Default, including other DAL objects.
            DataProperty.connections cnObj = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cnObj;

            // The table name is set after the base constructor has run, so every query built
            // through this object targets emv01.
            stTableName = "emv01";
        }
     


        /// <summary>
        /// Class constructor
        /// </summary>
        public DalEmv01()
        {
            // The parameterless base constructor runs here, so the conc/hevra filter values are
            // whatever the base class defaults to.
            stTableName = "emv01";
        }


        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="stConc">short Hevra-For sql where clause</param>
        /// <param name="stHevra">long Hevra-For sql where clause</param>
        public DalEmv01(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            // No connection is set here; the queries use whatever connection DataManage.Default
            // currently holds.
            stTableName = "emv01";
        }

        /// <summary>
        /// Sets the connection string
        /// </summary>
        /// <param name="stConnectionString">Connection string</param>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        public DalEmv01(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            // The chained constructor has already set this value, so assigning it again leaves it
            // unchanged.
            stTableName = "emv01";
        }
        
        
        /// <summary>
        /// Sets the connection string
        /// </summary>
        /// <param name="stConnectionString">Connection string</param>
        public DalEmv01(string stConnectionString)
            : this(stConnectionString, 0)
        {
            // The chained constructor has already set this value, and it passes connection number
            // 0 with empty conc and hevra values.
            stTableName = "emv01";
        }


        #region Private Methods

        /// <summary>
        /// Escapes a value for use inside a quoted sql literal.
        /// </summary>
        /// <param name="stValue">value</param>
        /// <returns></returns>
        private static string EscapeSql(string stValue)
        {
            // Doubling each single quote keeps the value inside its quoted literal. For example,
            // O'Neil becomes O''Neil, and the database reads it back as O'Neil. A null value
            // becomes an empty string, so a null parit searches for parit='' rather than throwing.
            return (stValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Builds the where clause part for one product.
        /// </summary>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        private string BuildProductSql(string stParit)
        {
            // The leading " AND " assumes that BuildSelByConcHevra already opened the WHERE clause
            // with the conc/hevra filter and appends this text after it. A null parit becomes
            // parit='', which matches only rows whose parit is an empty string.
            return " AND parit='" + EscapeSql(stParit) + "'";
        }

        /// <summary>
        /// Builds the select for products whose parit starts with the given value.
        /// </summary>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        private string BuildProductLikeSql(string stParit)
        {
            // This lists its columns explicitly instead of using BuildSelByConcHevra, so the like
            // search returns only these seven columns. A column added to the table will not show
            // up here until it is added to this list.
            string stSql = "SELECT conc,hevra,parit,teur,kod_kamut,teur_kod_kamut,shem_katzar";
            // This uses the TableName property from the base class rather than the stTableName
            // field that the other queries pass. The two are expected to name the same table.
            stSql = stSql + " FROM " + TableName;
            // The company filter has to come before the parit test, because the parit test starts
            // with AND and needs an existing WHERE clause to join onto.
            stSql += BuildWhereConcHevra();
            // The prefix goes in a LIKE pattern with a trailing %, so a stored parit matches when
            // it starts with stParit. Only quotes are escaped, so a % or _ inside stParit still
            // acts as a wildcard; "A_1" also matches "AB1x". A null or empty stParit gives "%",
            // which matches every row the company filter lets through.
            stSql = stSql + " AND parit like '" + EscapeSql(stParit) + "%'";
            return stSql;
        }

        #endregion

        
        
        #region Public Select Methods


        #region Get All

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <returns></returns>
        public DataSet GetAllProducts(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName)
        {
            // This runs the conc/hevra-filtered select on the given connection and names the
            // result table stDsTableName. The overloads without iConnectionNumber either pass 0 or
            // use DataManage's own default.
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <returns></returns>
        public DataSet GetAllProducts(int iConnectionNumber, DataProperty.DataManage.DataTypes dt)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName), stTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <returns></returns>
        public DataSet GetAllProducts(DataProperty.DataManage.DataTypes dt, string stDsTableName)
        {
            // With no connection number given, this overload falls back to connection 0.
            return GetAllProducts(0, dt, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <returns></returns>
        public DataSet GetAllProducts(int iConnectionNumber, string stDsTableName)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <returns></returns>
        public DataSet GetAllProducts(string stDsTableName)
        {
            return GetAllProducts(0, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <returns></returns>
        public DataSet GetAllProducts(int iConnectionNumber)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName));
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllProducts()
        {
            // No connection number is passed, so DataManage chooses the connection.
            return DataProperty.DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName), stTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <returns></returns>
        public DataSet GetAllProducts(DataProperty.DataManage.DataTypes dt)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelByConcHevra(stTableName), stTableName);
        }

        #endregion


        #region Get one

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            // The single-product filter is appended to the company filter, so a parit belonging to
            // another company returns no rows.
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            // With no connection number given, this overload falls back to connection 0.
            return GetProduct(0, dt, stDsTableName, stParit);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(int iConnectionNumber, string stDsTableName, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(string stDsTableName, string stParit)
        {
            return GetProduct(0, stDsTableName, stParit);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(int iConnectionNumber, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)));
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
        }

        /// <summary>
        /// Get the data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProduct(DataProperty.DataManage.DataTypes dt, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
        }

        #endregion


        #region Get Like one

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            // This query comes from BuildProductLikeSql, so it returns the reduced column list
            // instead of the full row that GetProduct returns.
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductLikeSql(stParit), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductLikeSql(stParit), stTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            // With no connection number given, this overload falls back to connection 0.
            return GetProductLike(0, dt, stDsTableName, stParit);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(int iConnectionNumber, string stDsTableName, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildProductLikeSql(stParit), stTableName, stDsTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(string stDsTableName, string stParit)
        {
            return GetProductLike(0, stDsTableName, stParit);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(int iConnectionNumber, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildProductLikeSql(stParit), stTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(BuildProductLikeSql(stParit), stTableName);
        }

        /// <summary>
        /// Get the parameter data as dataSet.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public DataSet GetProductLike(DataProperty.DataManage.DataTypes dt, string stParit)
        {
            return DataProperty.DataManage.Default.GetDataSet(dt, BuildProductLikeSql(stParit), stTableName);
        }


        #endregion
        
        #region Check exist

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            // The existence check runs the full GetProduct query and then passes the data set to
            // CheckDataSet. When stDsTableName is supplied, the same name is passed to
            // CheckDataSet, so it looks in the table the query was loaded into.
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stDsTableName, stParit), stDsTableName);
        }
        
        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stParit)
        {
            // No table name is passed here, so CheckDataSet decides which table of the result to
            // inspect.
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stParit));
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stParit)
        {
            return CheckDataSet(GetProduct(dt, stDsTableName, stParit), stDsTableName);
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(int iConnectionNumber, string stDsTableName, string stParit)
        {
            return CheckDataSet(GetProduct(iConnectionNumber, stDsTableName, stParit), stDsTableName);
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="stDsTableName">Table name for the DataSet</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(string stDsTableName, string stParit)
        {
            // This goes through the GetProduct overload that defaults to connection 0.
            return CheckDataSet(GetProduct(stDsTableName, stParit), stDsTableName);
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="iConnectionNumber">ConnectionNumber- for connection array</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(int iConnectionNumber, string stParit)
        {
            return CheckDataSet(GetProduct(iConnectionNumber, stParit));
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(string stParit)
        {
            // This goes through the GetProduct overload that lets DataManage choose the
            // connection.
            return CheckDataSet(GetProduct(stParit));
        }

        /// <summary>
        /// Check if the data exists.
        /// </summary>
        /// <param name="dt">Data Type</param>
        /// <param name="stParit">parit</param>
        /// <returns></returns>
        public bool CheckIfProductExists(DataProperty.DataManage.DataTypes dt, string stParit)
        {
            return CheckDataSet(GetProduct(dt, stParit));
        }


        #endregion
        
        #endregion
    }
}
