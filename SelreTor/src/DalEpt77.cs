/*
 * Computes sales totals and per-product quantities from the ept77 line rows, joined to the header
 * rows of the table named by DalEpt76.Default.TableName, plus selects of all ept77 rows. Each
 * total has a core method that works one of two ways. For DataBase it runs one SQL SUM query built
 * here. For Xml it filters header rows in memory and adds up the matching line rows with
 * DataTable.Compute. The public overloads fill in connection 0, dataset table name "data" and the
 * data type. Some of them first try DataManage.Default.DataType and move to SecondaryDataType when
 * the first result is NaN.
 */
using System;
using DataProperty;
using System.Data;
using nsDataAssistant;

namespace SelreTor
{
    /// <summary>
    /// Data-access class bound to the ept77 table; query building, connection and the
    /// Conc/Hevra/Shana values come from the DataAssistant base.
    /// </summary>
    public class DalEpt77  : DataAssistant    
    {
        /// <summary>
        /// Lazily created shared instance returned by Default, built with the parameterless
        /// constructor.
        /// </summary>
        static private DalEpt77 m_Default;

        /// <summary>
        /// Creates the instance on first read and hands back that same object on every later read.
        /// </summary>
        public static DalEpt77 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEpt77();
                return m_Default;
            }
        }

        /// <summary>
        /// Builds a connections object and stores it on the shared DataManage.Default, so every
        /// other user of DataManage.Default switches to this connection string and number too.
        /// </summary>
        public DalEpt77(string stConnectionString, int iConnectionNumber
            , string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            connections cnObj
                = new connections(stConnectionString, iConnectionNumber);
            DataManage.Default.cnObj = cnObj;
            stTableName = "ept77";
        }

        /// <summary>
        /// Keeps the base class's own conc and hevra values; only the table name is set.
        /// </summary>
        public DalEpt77()
        {
            stTableName = "ept77";
        }
        public DalEpt77(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "ept77";
        }
        /// <summary>
        /// Chains with empty conc and hevra, so the four-argument constructor also replaces the
        /// shared connection.
        /// </summary>
        public DalEpt77(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
        }
        /// <summary>
        /// Uses connection number 0 and empty conc and hevra.
        /// </summary>
        public DalEpt77(string stConnectionString)
            : this(stConnectionString, 0)
        {
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable filter
        /// literal, e.g. O'Neil becomes O''Neil; null passes through as null, which string
        /// concatenation then adds as nothing.
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            if (stValue == null)
                return null;
            return stValue.Replace("'", "''");
        }

        /// <summary>
        /// Same select as BuildSelToAllRows: rows of ept77 limited by conc, hevra and shana through
        /// the base helper.
        /// </summary>
        private string BuildAllSalesRowsSql()
        {
            return BuildSelByConcHevraShana(stTableName);
        }

        /// <summary>
        /// Builds a SQL sum of kamut * mchir over ept77 lines whose header row has the given
        /// heshbon and the fixed sw_tupal value. Unlike the month total, it limits by conc and
        /// hevra only, with no year filter on ept77 from the helper.
        /// </summary>
        private string BuildTotalSumToCustomer(string stCustomer)
        {
            string stSql =
                "SELECT SUM("
                + GetTableField(stTableName, "kamut")
                + " * "
                + GetTableField(stTableName, "mchir")
                + ") as TotalSum";

            stSql +=
                " FROM "
                + stTableName
                + ","
                + DalEpt76.Default.TableName;
            // The base helper starts the WHERE clause, which every following piece extends with "
            // AND ".
            stSql += BuildWhereConcHevra(stTableName);

            // These five equalities (conc, hevra, shana, moked, teuda) join each ept77 line to its
            // own header row in the other table.
            stSql +=
                " AND "
                + GetTableField(stTableName, "conc")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "conc");

            stSql +=
                " AND "
                + GetTableField(stTableName, "hevra")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "hevra");

            stSql +=
                " AND "
                + GetTableField(stTableName, "shana")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "shana");

            stSql +=
                " AND "
                + GetTableField(stTableName, "moked")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "moked");

            stSql +=
                " AND "
                + GetTableField(stTableName, "teuda")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "teuda");

            // The customer is checked on the header table, not on ept77, and is quoted as text
            // after its quotes are escaped.
            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "heshbon")
                + " ='"+EscapeQuotes(stCustomer)+"'";

            // Counts only header rows whose sw_tupal equals this fixed one-character value; the
            // Xml paths filter on the same literal.
            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "sw_tupal")
                + " ='ל'";

            return stSql;
        }

        /// <summary>
        /// Builds a SQL sum of kamut alone, with no price, for one product (parit on ept77) whose
        /// header row is in the given machsan and has the fixed sw_tupal value.
        /// </summary>
        private string BuildTotalSumInventoryForProductAtStoreRoom(string stProductId, string stStoreRoom)
        {
            string stSql =
                "SELECT SUM("
                + GetTableField(stTableName, "kamut")
                + ") as TotalSum";

            stSql +=
                " FROM "
                + stTableName
                + ","
                + DalEpt76.Default.TableName;
            stSql += BuildWhereConcHevra(stTableName);

            stSql +=
                " AND "
                + GetTableField(stTableName, "conc")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "conc");

            stSql +=
                " AND "
                + GetTableField(stTableName, "hevra")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "hevra");

            stSql +=
                " AND "
                + GetTableField(stTableName, "shana")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "shana");

            stSql +=
                " AND "
                + GetTableField(stTableName, "moked")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "moked");

            stSql +=
                " AND "
                + GetTableField(stTableName, "teuda")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "teuda");

            stSql +=
                " AND "
                + GetTableField(stTableName, "parit")
                + " = '"
                + EscapeQuotes(stProductId)
                + "'";

            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "machsan")
                + " ='"+EscapeQuotes(stStoreRoom)+"'";

            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "sw_tupal")
                + " ='ל'";

            return stSql;
        }

        /// <summary>
        /// Builds a SQL sum of kamut * mchir for one customer and one machsan, limited to header
        /// rows whose d_erua month matches the current month. Both inputs are trimmed before
        /// escaping, so a null customer or store room throws here.
        /// </summary>
        private string BuildTotalSumToCustomerAtStoreRoomAtLocalMonth(string stCustomer, string stStoreRoom)
        {
            string stSql =
                "SELECT SUM("
                + GetTableField(stTableName, "kamut")
                + " * "
                + GetTableField(stTableName, "mchir")
                + ") as TotalSum";

            stSql +=
                " FROM "
                + stTableName
                + ","
                + DalEpt76.Default.TableName;
            // Unlike the other two totals, this one also limits ept77 by shana through the base
            // helper.
            stSql += BuildWhereConcHevraShana(stTableName);

            stSql +=
                " AND "
                + GetTableField(stTableName, "conc")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "conc");

            stSql +=
                " AND "
                + GetTableField(stTableName, "hevra")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "hevra");

            stSql +=
                " AND "
                + GetTableField(stTableName, "shana")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "shana");

            stSql +=
                " AND "
                + GetTableField(stTableName, "moked")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "moked");

            stSql +=
                " AND "
                + GetTableField(stTableName, "teuda")
                + " = "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "teuda");

            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "machsan")
                + "='"+EscapeQuotes(stStoreRoom.Trim())+"'";

            stSql +=
                " AND "
                + GetTableField(
                        DalEpt76.Default.TableName,
                        "heshbon")
                + "='" + EscapeQuotes(stCustomer.Trim()) + "'";

            // Compares the month number only, e.g. a current month of 3 appends "=3". The year
            // limit comes from the shana filter above, not from d_erua.
            stSql = stSql
                + " AND month("
                + GetTableField(
                    DalEpt76.Default.TableName,
                    "d_erua"
                )
                + ")="
                + DateTime.Today.Month;

            return stSql;
        }

        /// <summary>
        /// Override used by the base class's all-rows queries; it uses the same conc, hevra and
        /// shana filter as GetAllSalesRows.
        /// </summary>
        protected override string BuildSelToAllRows()
        {
            return BuildSelByConcHevraShana(stTableName);
        }

        /// <summary>
        /// Fullest form: the caller picks the connection, the data type and the name of the DataSet
        /// table that receives the rows.
        /// </summary>
        public DataSet GetAllSalesRows(int iConnectionNumber,
            DataManage.DataTypes dt,
            string stDsTableName)
        {
            return DataManage.Default.GetDataSet(
                    iConnectionNumber, dt,
                    BuildAllSalesRowsSql(),
                    stTableName,
                    stDsTableName
                );
        }

        /// <summary>
        /// Lets DataManage.Default choose the data type.
        /// </summary>
        public DataSet GetAllSalesRows(int iConnectionNumber,
            string stDsTableName)
        {
            return DataManage.Default.GetDataSet(
                    iConnectionNumber,
                    BuildAllSalesRowsSql(),
                    stTableName,
                    stDsTableName
                );
        }

        /// <summary>
        /// Returns whatever table naming DataManage.Default uses when no ept77 or dataset table
        /// name is passed.
        /// </summary>
        public DataSet GetAllSalesRows(int iConnectionNumber)
        {
            return DataManage.Default.GetDataSet(
                    iConnectionNumber,
                    BuildAllSalesRowsSql()
                );
        }

        /// <summary>
        /// Uses DataManage.Default's default connection, since no connection number is passed.
        /// </summary>
        public DataSet GetAllSalesRows(
                DataManage.DataTypes dt,
                string stDsTableName)
        {
            return DataManage.Default.GetDataSet(
                    dt,
                    BuildAllSalesRowsSql(),
                    stTableName,
                    stDsTableName
                );
        }

        /// <summary>
        /// Gives no dataset table name, so naming is left to the DataManage.Default overload.
        /// </summary>
        public DataSet GetAllSalesRows(DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(
                    dt,
                    BuildAllSalesRowsSql(),
                    stTableName);
        }

        /// <summary>
        /// Returns the customer's sum of mchir * kamut as a double, or NaN when the data can't be
        /// read, no row matches, or the type is neither DataBase nor Xml. On the Xml path, zero is
        /// also possible when header rows match but no line row does.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(int iConnectionNumber,
            DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stCustomer)
        {
            DataSet ds = new DataSet();

            if( dt == DataManage.DataTypes.DataBase )
            {
                ds = DataManage.Default.GetDataSet(
                    iConnectionNumber,
                    BuildTotalSumToCustomer(stCustomer),
                    stDsTableName
                );

                // CheckDataSet is the base-class gate; any failure maps to NaN so the dispatching
                // overload can try the secondary data type.
                if (!CheckDataSet(ds))
                    return double.NaN;

                DataRow[] drs = ds.Tables[stDsTableName].Select();

                if (drs.Length == 0)
                    return double.NaN;

                // A SQL SUM over no rows gives NULL, which turns into an empty string here.
                // TryParse then fails and the result is NaN, not 0.
                string stAns = drs[0]["TotalSum"].ToString();

                double dd = 0.0d;

                if (double.TryParse(stAns, out dd))
                    return dd;
                else
                    return double.NaN;
            }
            else
                if (dt == DataManage.DataTypes.Xml)
                {
                    // The empty SQL string makes this call read the header table from Xml, loaded
                    // under the caller's dataset table name.
                    ds = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        DalEpt76.Default.TableName,
                        stDsTableName
                    );

                    if (!CheckDataSet(ds))
                        return double.NaN;

                    DataTable dt76 = ds.Tables[stDsTableName];

                    // Picks the customer's header rows for the current Conc and Hevra. Conc and
                    // Hevra go into the filter unescaped.
                    DataRow[] drs76 = dt76.Select(
                        "conc='" + Conc + "' and "
                        + "hevra='" + Hevra + "' and "
                        + "heshbon='" + EscapeQuotes(stCustomer) + "' and "
                        + "sw_tupal='ל'"
                    );

                    if (drs76.Length == 0)
                        return double.NaN;

                    // Copy gives a separate DataSet, so adding the total column below doesn't
                    // change the DataSet that GetDataSet returned.
                    DataSet ds77 = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        stTableName,
                        stDsTableName
                    ).Copy();

                    if (!CheckDataSet(ds77))
                        return double.NaN;

                    DataColumn dc77 = new DataColumn();

                    dc77.DataType = System.Type.GetType("System.Decimal");
                    dc77.ColumnName = "total";
                    // Computed Decimal column holding price times quantity for each line, e.g.
                    // mchir 2.5 and kamut 4 give 10, so Compute can sum it.
                    dc77.Expression = "mchir * kamut";

                    ds77.Tables[stDsTableName].Columns.Add(dc77);
                    double dSum = 0.0d;

                    // One Compute per header row; each adds the totals of the lines that share
                    // that header's shana, moked and teuda.
                    foreach (DataRow dr in drs76)
                    {
                        // teuda is written without quotes, so it is compared as a number, while
                        // shana and moked are compared as text.
                        string stAns77 = ds77.Tables[stDsTableName].Compute("sum(total)",
                            "conc='" + Conc + "' and "
                            + "hevra='" + Hevra + "' and "
                            + "shana='" + dr["shana"].ToString() + "' and "
                            + "moked='" + dr["moked"].ToString() + "' and "
                            + "teuda=" + dr["teuda"].ToString()
                        ).ToString();

                        double ddAns77 = 0.0d;

                        // Compute over zero matching rows returns DBNull, whose string is empty.
                        // TryParse fails and that header adds nothing, so the result can be 0
                        // rather than NaN.
                        if (double.TryParse(stAns77, out ddAns77))
                            dSum += ddAns77;
                    }

                    return dSum;
                }

            return double.NaN;
        }

        /// <summary>
        /// Tries the primary data type first, then the secondary type when the first gives NaN.
        /// Double.CompareTo treats NaN as equal to NaN, so this test works where == would always be
        /// false.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(int iConnectionNumber,
            string stDsTableName, string stCustomer)
        {
            double dAns = double.NaN;

            dAns = GetTotalOfSalesWithFalseStatus(iConnectionNumber,
                DataManage.Default.DataType,
                stDsTableName, stCustomer);

            // e.g. primary DataBase with no matching rows gives NaN, so the Xml path is tried;
            // when both fail the NaN is returned.
            if (double.NaN.CompareTo(dAns) == 0)
                dAns = GetTotalOfSalesWithFalseStatus(iConnectionNumber,
                    DataManage.Default.SecondaryDataType,
                    stDsTableName, stCustomer);

            return dAns;
        }

        /// <summary>
        /// Dataset table name defaults to "data"; the data-type fallback applies.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(int iConnectionNumber, string stCustomer)
        {
            return GetTotalOfSalesWithFalseStatus(
                    iConnectionNumber,
                    "data",
                    stCustomer
                );
        }
        /// <summary>
        /// Uses connection 0 and table name "data", with the fallback.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(string stCustomer)
        {
            return GetTotalOfSalesWithFalseStatus(
                    0,
                    "data",
                    stCustomer
                );
        }

        /// <summary>
        /// Uses connection 0, with the fallback.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(string stDsTableName, string stCustomer)
        {
            return GetTotalOfSalesWithFalseStatus(
                    0,
                    stDsTableName, stCustomer
                );
        }

        /// <summary>
        /// An explicit data type skips the primary and secondary fallback; a single NaN is returned
        /// as is.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(
            DataManage.DataTypes dt,
            string stDsTableName,
            string stCustomer)
        {
            return GetTotalOfSalesWithFalseStatus(0, dt, stDsTableName, stCustomer);
        }

        /// <summary>
        /// Explicit type, connection 0 and table name "data", with no fallback.
        /// </summary>
        public double GetTotalOfSalesWithFalseStatus(
            DataManage.DataTypes dt,
            string stCustomer)
        {
            return GetTotalOfSalesWithFalseStatus(0, dt,
                "data", stCustomer);
        }

        /// <summary>
        /// Returns the summed kamut of one product over header rows in the given machsan with the
        /// fixed sw_tupal value. NaN and zero follow the same rules as the customer total.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(int iConnectionNumber,
            DataProperty.DataManage.DataTypes dt,
            string stDsTableName, string stProductId, string stStoreRoom)
        {
            DataSet ds = new DataSet();

            if (dt == DataManage.DataTypes.DataBase)
            {
                ds = DataManage.Default.GetDataSet(
                    iConnectionNumber,
                    BuildTotalSumInventoryForProductAtStoreRoom(stProductId, stStoreRoom),
                    stDsTableName
                );

                if (!CheckDataSet(ds))
                    return double.NaN;

                DataRow[] drs = ds.Tables[stDsTableName].Select();

                if (drs.Length == 0)
                    return double.NaN;

                string stAns = drs[0]["TotalSum"].ToString();

                double dd = 0.0d;

                if (double.TryParse(stAns, out dd))
                    return dd;
                else
                    return double.NaN;
            }
            else
                if (dt == DataManage.DataTypes.Xml)
                {
                    ds = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        DalEpt76.Default.TableName,
                        stDsTableName
                    );

                    if (!CheckDataSet(ds))
                        return double.NaN;

                    DataTable dt76 = ds.Tables[stDsTableName];

                    // Header rows are picked by store room here. The product test goes on the line
                    // rows inside the loop, because parit lives in ept77.
                    DataRow[] drs76 = dt76.Select(
                        "conc='" + Conc + "' and "
                        + "hevra='" + Hevra + "' and "
                        + "machsan='" + EscapeQuotes(stStoreRoom) + "' and "
                        + "sw_tupal='ל'"
                    );

                    if (drs76.Length == 0)
                        return double.NaN;

                    // No Copy is taken here, since no column is added and only Compute reads the
                    // table.
                    DataSet ds77 = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        stTableName,
                        stDsTableName
                    );

                    if (!CheckDataSet(ds77))
                        return double.NaN;

                    double dSum = 0.0d;

                    foreach (DataRow dr in drs76)
                    {
                        // The year comes from the header row's shana, as in the other two totals.
                        // The header's shana, moked and teuda are taken per row.
                        string stAns77 = ds77.Tables[stDsTableName].Compute("sum(kamut)",
                            "conc='" + Conc + "' and "
                            + "hevra='" + Hevra + "' and "
                            + "shana='" + dr["shana"].ToString() + "' and "
                            + "moked='" + dr["moked"].ToString() + "' and "
                            + "teuda=" + dr["teuda"].ToString()
                            + " and parit='"+EscapeQuotes(stProductId)+"'"
                        ).ToString();

                        double ddAns77 = 0.0d;

                        // Line groups with no match for the product give an empty Compute result
                        // and are skipped.
                        if (double.TryParse(stAns77, out ddAns77))
                            dSum += ddAns77;
                    }

                    return dSum;
                }

            return double.NaN;
        }

        /// <summary>
        /// Primary then secondary data type, using the NaN test described for the customer total.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(int iConnectionNumber,
            string stDsTableName, string stProductId, string stStoreRoom)
        {
            double dAns = double.NaN;

            dAns = GetInventoryForProductAtStoreRoomWithFalseStatus(iConnectionNumber,
                DataManage.Default.DataType,
                stDsTableName, stProductId, stStoreRoom);

            if (double.NaN.CompareTo(dAns) == 0)
                dAns = GetInventoryForProductAtStoreRoomWithFalseStatus(iConnectionNumber,
                    DataManage.Default.SecondaryDataType,
                    stDsTableName, stProductId, stStoreRoom);

            return dAns;
        }

        /// <summary>
        /// Dataset table name defaults to "data", with the fallback.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(int iConnectionNumber,
            string stProductId, string stStoreRoom)
        {
            return GetInventoryForProductAtStoreRoomWithFalseStatus(
                    iConnectionNumber,
                    "data",
                    stProductId, stStoreRoom
                    );
        }
        /// <summary>
        /// Connection 0 and table name "data", with the fallback.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(
            string stProductId, string stStoreRoom)
        {
            return GetInventoryForProductAtStoreRoomWithFalseStatus(
                    0,
                    "data",
                    stProductId, stStoreRoom
                );
        }

        /// <summary>
        /// Connection 0, with the fallback.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(
            string stDsTableName,
            string stProductId, string stStoreRoom)
        {
            return GetInventoryForProductAtStoreRoomWithFalseStatus(
                    0,
                    stDsTableName, stProductId, stStoreRoom
                );
        }

        /// <summary>
        /// Explicit data type on connection 0, with no fallback.
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(
            DataManage.DataTypes dt,
            string stDsTableName,
            string stProductId, string stStoreRoom)
        {
            return GetInventoryForProductAtStoreRoomWithFalseStatus(0, dt, stDsTableName, stProductId, stStoreRoom);
        }

        /// <summary>
        /// Explicit type, connection 0 and table name "data".
        /// </summary>
        public double GetInventoryForProductAtStoreRoomWithFalseStatus(
            DataManage.DataTypes dt,
            string stProductId, string stStoreRoom)
        {
            return GetInventoryForProductAtStoreRoomWithFalseStatus(
                0, dt, "data", stProductId, stStoreRoom);
        }      

        /// <summary>
        /// Returns the current month's sum of mchir * kamut for one customer at one store room.
        /// Header rows are limited by Conc, Hevra, Shana, machsan and heshbon; NaN marks failure or
        /// no matching header. Both ids are trimmed, so null ids throw on either path.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(int iConnectionNumber, 
            DataProperty.DataManage.DataTypes dt, 
            string stDsTableName, string stCustomerId, string stStoreRoom)
        {
            DataSet ds = new DataSet();

            if( dt == DataManage.DataTypes.DataBase )
            {
                // The SQL path needs no date range; it compares month(d_erua) with today's month.
                ds = DataManage.Default.GetDataSet(
                    iConnectionNumber,
                    BuildTotalSumToCustomerAtStoreRoomAtLocalMonth(
                            stCustomerId, stStoreRoom
                        ),
                    stDsTableName
                );

                if (!CheckDataSet(ds))
                    return double.NaN;

                DataRow[] drs = ds.Tables[stDsTableName].Select();

                if (drs.Length == 0)
                    return double.NaN;

                string stAns = drs[0]["TotalSum"].ToString();

                double dd = 0.0d;

                if (double.TryParse(stAns, out dd))
                    return dd;
                else
                    return double.NaN;
            }
            else
                if (dt == DataManage.DataTypes.Xml)
                {
                    ds = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        DalEpt76.Default.TableName,
                        stDsTableName
                    );

                    if (!CheckDataSet(ds))
                        return double.NaN;

                    // חישוב ימים ותאריך
                    //-------------------

                    int iDays = DateTime.DaysInMonth(
                                    DateTime.Today.Year,
                                    DateTime.Today.Month);
                    // Builds year/month/01 and year/month/last-day strings for today's month, e.g.
                    // a 30-day month gives a day part of 30 for the end.
                    string stMonthBegin = 
                        DateTime.Today.Year.ToString() + "/"
                            + DateTime.Today.Month.ToString() + "/"
                            + "01";
                    string stMonthEnd =
                        DateTime.Today.Year.ToString() + "/"
                        + DateTime.Today.Month.ToString() + "/"
                        + iDays.ToString();

                    // Moving one day outside each end lets the strict > and < below take in the
                    // first and last days of the month.
                    DateTime dtMonthBegin 
                        = DateTime.Parse( stMonthBegin ).AddDays(-1.0);
                    DateTime dtMonthEnd 
                        = DateTime.Parse(stMonthEnd).AddDays(1.0);

                    // The bounds are written as day/month/year text and compared with d_erua
                    // inside the filter string.
                    stMonthBegin = dtMonthBegin.ToString("dd/MM/yyyy");
                    stMonthEnd = dtMonthEnd.ToString("dd/MM/yyyy");


                    DataTable dt76 = ds.Tables[stDsTableName];

                    // Unlike the other Xml totals, this also limits header rows by the base Shana
                    // and by the date range.
                    DataRow[] drs76 = dt76.Select(
                        "conc='" + Conc + "' and "
                        + "hevra='" + Hevra + "' and "
                        + "shana='" + Shana + "' and "
                        + "machsan='" + EscapeQuotes(stStoreRoom.Trim()) + "' and "
                        + "heshbon='" + EscapeQuotes(stCustomerId.Trim()) + "' and "
                        + "d_erua > '" + stMonthBegin.Trim() + "' and "
                        + "d_erua < '" + stMonthEnd.Trim() + "'"
                    );

                    if (drs76.Length == 0)
                        return double.NaN;

                    // Copy keeps the added total column off the DataSet returned by GetDataSet.
                    DataSet ds77 = DataManage.Default.GetDataSet(
                        DataManage.DataTypes.Xml,
                        "",
                        stTableName,
                        stDsTableName
                    ).Copy();

                    if (!CheckDataSet(ds77))
                        return double.NaN;

                    DataColumn dc77 = new DataColumn();

                    dc77.DataType = System.Type.GetType("System.Decimal");
                    dc77.ColumnName = "total";
                    dc77.Expression = "mchir * kamut";

                    ds77.Tables[stDsTableName].Columns.Add(dc77);
                    double dSum = 0.0d;

                    // Same per-header summing as the customer total; the month limit acts only
                    // through the header rows chosen above.
                    foreach (DataRow dr in drs76)
                    {
                        string stAns77 = ds77.Tables[stDsTableName].Compute("sum(total)",
                            "conc='" + Conc + "' and "
                            + "hevra='" + Hevra + "' and "
                            + "shana='" + dr["shana"].ToString() + "' and "
                            + "moked='" + dr["moked"].ToString() + "' and "
                            + "teuda=" + dr["teuda"].ToString()
                        ).ToString();

                        double ddAns77 = 0.0d;

                        if (double.TryParse(stAns77, out ddAns77))
                            dSum += ddAns77;
                    }

                    return dSum;
                }

            return double.NaN;
        }

        /// <summary>
        /// Primary data type first, then the secondary one when the first gives NaN.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(int iConnectionNumber, 
            string stDsTableName, string stCustomerId, string stStoreRoom)
        {
            double dAns = double.NaN;

            dAns = GetTotalSumOfShoppingAtStoreRoomToCustomer(iConnectionNumber,
                DataManage.Default.DataType,
                stDsTableName, stCustomerId, stStoreRoom);

            if (double.NaN.CompareTo(dAns) == 0)
                dAns = GetTotalSumOfShoppingAtStoreRoomToCustomer(iConnectionNumber,
                    DataManage.Default.SecondaryDataType,
                    stDsTableName, stCustomerId, stStoreRoom);

            return dAns;
        }

        /// <summary>
        /// Dataset table name defaults to "data", with the fallback.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(int iConnectionNumber, 
            string stCustomerId, string stStoreRoom)
        {
            return GetTotalSumOfShoppingAtStoreRoomToCustomer(
                    iConnectionNumber,
                    "data",
                    stCustomerId, stStoreRoom
                );
        }
        /// <summary>
        /// Connection 0 and table name "data", with the fallback.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(
            string stCustomerId, string stStoreRoom)
        {
            return GetTotalSumOfShoppingAtStoreRoomToCustomer(
                    0,
                    "data",
                    stCustomerId, stStoreRoom
                );
        }

        /// <summary>
        /// Connection 0, with the fallback.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(
            string stDsTableName, 
            string stCustomerId, string stStoreRoom)
        {
            return GetTotalSumOfShoppingAtStoreRoomToCustomer(
                    0,
                    stDsTableName, stCustomerId, stStoreRoom
                );
        }

        /// <summary>
        /// Explicit data type on connection 0, with no fallback to the secondary type.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(
            DataManage.DataTypes dt,
            string stDsTableName,
            string stCustomerId, string stStoreRoom)
        {
            return GetTotalSumOfShoppingAtStoreRoomToCustomer(
                    0
                    , dt
                    , stDsTableName
                    , stCustomerId
                    , stStoreRoom);
        }

        /// <summary>
        /// Explicit type, connection 0 and table name "data", with no fallback.
        /// </summary>
        public double GetTotalSumOfShoppingAtStoreRoomToCustomer(
            DataManage.DataTypes dt,
            string stCustomerId, string stStoreRoom)
        {
            return GetTotalSumOfShoppingAtStoreRoomToCustomer(
                0, dt, "data",
                stCustomerId, stStoreRoom);
        }
    }
}
