/*
 * Builds SELECT statements for the est04 table and runs them through the shared DataManage.Default
 * instance, which returns the results as DataSets. There are two queries. One returns every row
 * passing BuildSelByConcHevra's own filter. The other returns the rows for one mchiron and parit
 * with d_tokef on or before a given date, newest first. The public overloads differ only in which
 * GetDataSet overload they call: with or without a connection number, a DataTypes value and a
 * DataSet table name.
 */
using System;
using System.Data;
using nsDataAssistant;
using DataProperty;


namespace SelreTor
{

    public class DalEst04 : DataAssistant
    {
        /// <summary>
        /// Holds the instance created on the first read of Default by the parameterless
        /// constructor; later reads reuse it.
        /// </summary>
        static DalEst04 m_Default;

        public static DalEst04 Default
        {
            get
            {
                if (m_Default == null) m_Default = new DalEst04();
                return m_Default;
            }
        }

        public DalEst04(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            // Replaces the connection on the shared DataManage.Default, so every later query that
            // goes through it uses this connection, including queries from other DalEst04
            // instances.
            connections cnConnection = new connections(stConnectionString, iConnectionNumber);
            DataManage.Default.cnObj = cnConnection;
            // Every constructor sets this because both SQL builders and every GetDataSet call read
            // stTableName.
            stTableName = "est04";
        }
        public DalEst04()
            : base()
        {
            stTableName = "est04";
        }
        public DalEst04(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "est04";
        }
        /// <summary>
        /// Passes empty strings on as stConc and stHevra.
        /// </summary>
        public DalEst04(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
        }
        /// <summary>
        /// Uses connection number 0.
        /// </summary>
        public DalEst04(string stConnectionString)
            : this(stConnectionString, 0)
        {
        }
        /// <summary>
        /// Builds the filtered query. For example, stPriceList " A'1 " becomes mchiron='A''1', and
        /// the matching rows come back with the latest d_tokef first.
        /// </summary>
        string BuildPriceForProductSql(string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            string stConS = " AND mchiron='" + stPriceList.Trim().Replace("'", "''") + "'";
            // The "<=" comparison keeps rows whose d_tokef is on the given date or earlier; the
            // base method GetWhereDateString formats the date for SQL.
            stConS = stConS + " AND d_tokef<= " + GetWhereDateString(dtDateValidity);
            stConS = stConS + " AND parit='" + stProduct.Trim().Replace("'", "''") + "'";
            string stBuildSql = BuildSelByConcHevra(stTableName, stConS);
            // Appended after the WHERE clause that BuildSelByConcHevra returns. With descending
            // order, the first row has the latest d_tokef that is not after the requested date.
            stBuildSql += " ORDER BY d_tokef DESC";
            return stBuildSql;
        }
        /// <summary>
        /// Adds no extra conditions, so the base method's filter alone decides which rows are
        /// returned.
        /// </summary>
        string BuildAllPriceListSql()
        {
            return BuildSelByConcHevra(stTableName);
        }

        /// <summary>
        /// Each of these overloads runs the same query and differs only in the GetDataSet overload
        /// it calls.
        /// </summary>
        public DataSet GetAllPriceList(int iConnectionNumber, DataManage.DataTypes dt, String stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllPriceListSql(), stTableName, stDsTableName);
        }

        // est04 GetAllPriceList()
        public DataSet GetAllPriceList(int iConnectionNumber, String stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllPriceListSql(), stTableName, stDsTableName);
        }

        // est04 GetAllPriceList()
        public DataSet GetAllPriceList(int iConnectionNumber)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllPriceListSql());
        }

        // est04 GetAllPriceList()
        public DataSet GetAllPriceList(DataManage.DataTypes dt, String stDsTableName)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllPriceListSql(), stTableName, stDsTableName);
        }

        public DataSet GetAllPriceList(DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllPriceListSql(), stTableName);
        }

        /// <summary>
        /// Each overload runs the product query; the date-less ones pass DateTime.Today.
        /// </summary>
        public DataSet GetPriceDsForProduct(int iConnectionNumber, DataManage.DataTypes dt, String stDsTableName, string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName, stDsTableName);
        }

        public DataSet GetPriceDsForProduct(int iConnectionNumber, String stDsTableName, string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName, stDsTableName);
        }

        public DataSet GetPriceDsForProduct(int iConnectionNumber, string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName);
        }

        public DataSet GetPriceDsForProduct(int iConnectionNumber, string stPriceList, string stProduct)
        {
            // DateTime.Today is the current local date at midnight, so rows dated today still
            // qualify.
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildPriceForProductSql(stPriceList, DateTime.Today, stProduct), stTableName);
        }

        public DataSet GetPriceDsForProduct(DataManage.DataTypes dt, String stDsTableName, string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(dt, BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName, stDsTableName);
        }

        public DataSet GetPriceDsForProduct(DataManage.DataTypes dt, string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(dt, BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName);
        }

        public DataSet GetPriceDsForProduct(DataManage.DataTypes dt, string stPriceList, string stProduct)
        {
            return DataManage.Default.GetDataSet(dt, BuildPriceForProductSql(stPriceList, DateTime.Today, stProduct), stTableName);
        }

        // ds GetPriceDsForProduct() at specific date
        public DataSet GetPriceDsForProduct(string stPriceList, DateTime dtDateValidity, string stProduct)
        {
            return DataManage.Default.GetDataSet(BuildPriceForProductSql(stPriceList, dtDateValidity, stProduct), stTableName);
        }

        // ds GetPriceDsForProduct() with todays date
        public DataSet GetPriceDsForProduct(string stPriceList, string stProduct)
        {
            return DataManage.Default.GetDataSet(BuildPriceForProductSql(stPriceList, DateTime.Today, stProduct), stTableName);
        }

    }
}
