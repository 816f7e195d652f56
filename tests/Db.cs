using System.Configuration;
using System.IO;
using DataProperty;

// The program's classes are singletons over one database and one printer: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Shops.Tests
{
    /// <summary>
    /// Points DataManage.Default at the test database over ODBC, as the program does after login,
    /// and gives each test class an XML folder of its own.
    /// </summary>
    public static class Db
    {
        public static readonly string ConnectionString = string.Format(ConfigurationManager.AppSettings["ConnectionString"], "kupai", "1234");

        public static DataManage Connect()
        {
            DataManage dm = DataManage.Default;
            dm.ClearConnections();
            dm.cnObj = new connections(ConnectionString, 0);
            dm.DataType = DataManage.DataTypes.DataBase;
            dm.SecondaryDataType = DataManage.DataTypes.Xml;
            return dm;
        }

        /// <summary>
        /// The rows of a query on the main database.
        /// </summary>
        public static System.Data.DataTable Query(string stSql)
        {
            return Connect().GetDataSet(0, stSql, "data").Tables[0];
        }

        /// <summary>
        /// The number of the last document of the sample station.
        /// </summary>
        public static int LastTeuda()
        {
            return System.Convert.ToInt32(Query("SELECT COALESCE(MAX(teuda), 0) FROM ept76 WHERE conc = '1' AND moked = '000001'").Rows[0][0]);
        }

        /// <summary>
        /// The one value a query on the Z-report database gives.
        /// </summary>
        public static double ZValue(string stSql)
        {
            using (System.Data.Odbc.OdbcConnection cn = new System.Data.Odbc.OdbcConnection(ConfigurationManager.AppSettings["SalesConnectionString"]))
            {
                cn.Open();
                return System.Convert.ToDouble(new System.Data.Odbc.OdbcCommand(stSql, cn).ExecuteScalar());
            }
        }

        /// <summary>
        /// A total of the Z-report database (Ztbl).
        /// </summary>
        public static double Z(string stColumn)
        {
            return ZValue("SELECT " + stColumn + " FROM Ztbl");
        }

        /// <summary>
        /// Runs SQL as MariaDB's administrator (the local root account), as the machine's operator would.
        /// </summary>
        public static void Root(string stSql)
        {
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mysql", "--delimiter=$$ -e \"" + stSql + "\"") { UseShellExecute = false });
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new System.InvalidOperationException("mysql failed: " + stSql);
        }

        public static string NewXmlFolder(string stName)
        {
            string st = Path.Combine(Path.GetTempPath(), "shops-tests", stName);
            if (Directory.Exists(st))
                Directory.Delete(st, true);
            Directory.CreateDirectory(st);
            return st + "/";
        }
    }
}
