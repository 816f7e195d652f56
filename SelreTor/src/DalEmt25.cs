/*
 * Looks up rows of the emt25 table, either as SQL against a database or as a row filter over a
 * table read from XML, limited to the conc and hevra values held by the base class. The Build…Sql
 * methods produce the query text. The GetTitleRecordForMoked and GetNextTeuda overloads pass that
 * text to the shared DataProperty.DataManage.Default and then filter or post-process the DataSet
 * it returns. Shorter overloads fill in connection 0 and dataset table name "data". GetNextTeuda
 * yields one more than the largest teuda found, or 1 when none can be read.
 */
using System;
using System.Data;
using System.Globalization;

namespace SelreTor
{
    public class DalEmt25 : nsDataAssistant.DataAssistant
    {
        private static DalEmt25 m_Default;
        public static DalEmt25 Default
        {
            get
            {
                // Created on first access with the parameterless constructor, so the instance
                // carries no connection and no conc or hevra values of its own.
                if (m_Default == null) m_Default = new DalEmt25();
                return m_Default;
            }
        }

        public DalEmt25(string stConnectionString, Int32 iConnectionNumber, string stConc, string stHevra):base(stConc,stHevra)
        {
            // The connection is stored on DataManage.Default, which every query in this class goes
            // through, so it is not private to this instance.
            DataProperty.connections connection = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = connection;
            stTableName = "emt25";
        }
        public DalEmt25()
        {
            stTableName = "emt25";
        }
        public DalEmt25(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "emt25";
        }
        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra.
        /// </summary>
        public DalEmt25(string stConnectionString, Int32 iConnectionNumber):this(stConnectionString,iConnectionNumber,"","")
        {
            stTableName = "emt25";
        }
        /// <summary>
        /// Uses connection number 0.
        /// </summary>
        public DalEmt25(string stConnectionString) : this(stConnectionString, 0)
        {
            stTableName = "emt25";
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value cannot end its quoted literal, e.g. O'Neil becomes
            // O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string FilterNumberLiteral(string value)
        {
            decimal number;
            // A parseable value is rewritten in invariant form and left unquoted so the filter
            // compares numbers, e.g. " 12.50" gives 12.50. Anything else becomes a quoted, escaped
            // string, e.g. A'1 gives 'A''1'.
            if (decimal.TryParse(value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "'" + EscapeSql(value) + "'";
        }

        public String BuildTitleRecordForMokedSql(string stMoked,string stTeuda)
        {
            // The clauses below start with AND, so the base text must already end in a WHERE
            // clause.
            string sql = BuildSelByConcHevra(TableName);
            // moked is trimmed and throws on null. teuda is not trimmed and is compared as quoted
            // text.
            sql       += " AND " + GetTableField(TableName, "moked") + @"='" + EscapeSql(stMoked.Trim()) + @"'";
            sql += " AND " + GetTableField(TableName, "teuda") + @"='" + EscapeSql(stTeuda) + @"'";
            return sql;
        }
       
        public String BuildNextTeudaForMokedSql(string stMoked)
        {
            // The alias NextTeuda is the column name GetNextTeuda reads back.
            string sql = @"SELECT MAX(teuda) NextTeuda";
            sql       += " FROM " + TableName;
            sql       += BuildWhereConcHevra(TableName);
            sql       += " AND " + GetTableField(TableName, "moked") + @"='" + EscapeSql(stMoked.Trim()) + @"'";
            return sql;
        }

        public DataSet GetTitleRecordForMoked(Int32 iConnectionNumber,DataProperty.DataManage.DataTypes dt,string stDsTableName, string stMoked, string stTeuda)
        {
            // DataBase runs the SQL. Xml reads the whole file and filters it in memory. Any other
            // type returns null.
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildTitleRecordForMokedSql(stMoked, stTeuda), TableName, stDsTableName);

            if (dt == DataProperty.DataManage.DataTypes.Xml)
            {
                DataSet ds = DataProperty.DataManage.Default.ReadXmlFile(stTableName, stDsTableName);
                DataView dv = ds.Tables[stDsTableName].DefaultView;
                // The same conditions as the SQL, with teuda compared as a number when stTeuda
                // parses as one.
                dv.RowFilter = "conc='" + EscapeSql(Conc) + "' and hevra='" + EscapeSql(Hevra) + "' and moked='" + EscapeSql(stMoked.Trim()) + @"' and teuda=" + FilterNumberLiteral(stTeuda);
                DataSet ds1 = new DataSet();
                DataTable dt1 = dv.ToTable(stDsTableName);
                ds1.Tables.Add(dt1.Copy());
                return ds1;
            }

            return null;
        }

        public DataSet GetTitleRecordForMoked(Int32 iConnectionNumber, string stDsTableName, string stMoked, string stTeuda)
        {
            DataSet ds= DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildTitleRecordForMokedSql(stMoked, stTeuda), TableName, stDsTableName);

            // The database check reads DataType, while the XML branch below reads CurrentDataType.
            if (DataProperty.DataManage.Default.DataType == DataProperty.DataManage.DataTypes.DataBase) return ds;

            if (DataProperty.DataManage.Default.CurrentDataType == DataProperty.DataManage.DataTypes.Xml)
            {
                DataView dv = ds.Tables[stDsTableName].DefaultView;
                dv.RowFilter = "conc='" + EscapeSql(Conc) + "' and hevra='" + EscapeSql(Hevra) + "' and moked='" + EscapeSql(stMoked.Trim()) + @"' and teuda=" + FilterNumberLiteral(stTeuda);
                DataSet ds1 = new DataSet();
                DataTable dt1 = dv.ToTable(stDsTableName);
                ds1.Tables.Add(dt1.Copy());
                return ds1;
            }

            return null;
        }
        public DataSet GetTitleRecordForMoked(DataProperty.DataManage.DataTypes dt, string stDsTableName,string stMoked,string stTeuda)
        {
            // Uses connection 0. The overloads below also default the dataset table name to
            // "data".
            return GetTitleRecordForMoked(0, dt, stDsTableName, stMoked, stTeuda);
        }

        public DataSet GetTitleRecordForMoked(DataProperty.DataManage.DataTypes dt,string stMoked,string stTeuda)
        {
            return GetTitleRecordForMoked(dt, "data", stMoked, stTeuda);
        }

        public DataSet GetTitleRecordForMoked(Int32 iConnectionNumber,string stMoked,string stTeuda)
        {
            return GetTitleRecordForMoked(iConnectionNumber, "data", stMoked, stTeuda);
        }

        public DataSet GetTitleRecordForMoked(string stMoked, string stTeuda)
        {
            return GetTitleRecordForMoked(0, stMoked, stTeuda);
        }

        public DataSet GetTitleRecordForMoked(string stDsTableName,string stMoked,string stTeuda)
        {
            return GetTitleRecordForMoked(0, stDsTableName, stMoked, stTeuda);
        }

        public Int32 GetNextTeuda(Int32 iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stMoked)
        {
            DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildNextTeudaForMokedSql(stMoked),
                                                                    TableName, stDsTableName);
            // No usable result counts as "no documents yet", so numbering starts at 1.
            if(!CheckDataSet(ds)) return 1;
            int iNextTeuda = 0;
            string sNextTeuda = "";
            // The XML branch takes the maximum over every row of the returned table, with no moked
            // filter. An empty table gives DBNull, which becomes "" and so yields 1.
            if (dt == DataProperty.DataManage.DataTypes.DataBase)
                sNextTeuda = DataProperty.DataManage.Default.GetFieldFromDataSet(ds, "", "NextTeuda");
            else if (dt == DataProperty.DataManage.DataTypes.Xml)
                sNextTeuda = ds.Tables[stDsTableName].Compute("max(teuda)", "").ToString();
            else sNextTeuda = "0";

            // A value that is not an integer, such as "" from a NULL MAX or "41.0", gives 1.
            // Otherwise it is incremented, e.g. 41 gives 42.
            bool isNumeric = Int32.TryParse(sNextTeuda, out iNextTeuda);
            if(isNumeric)iNextTeuda++;
            else iNextTeuda = 1;

            return iNextTeuda;
        }

        /// <summary>
        /// Tries the primary data type first and, on any exception, the secondary one; if both
        /// throw, the error is passed on.
        /// </summary>
        public Int32 GetNextTeuda(Int32 iConnectionNumber, string stDsTableName, string stMoked)
        {
            Int32 iNextTeuda = 0;
            try
            {
                iNextTeuda = GetNextTeuda(iConnectionNumber, DataProperty.DataManage.Default.DataType,
                                                         stDsTableName, stMoked);
            }
            catch (Exception)
            {
                // If this retry throws too, its exception is the one passed on and the primary one
                // is discarded.
                try
                {
                    iNextTeuda = GetNextTeuda(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType,
                                                             stDsTableName, stMoked);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return iNextTeuda;
        }

        public Int32 GetNextTeuda(Int32 iConnectionNumber,string stMoked)
        {
            // Defaults the dataset table name to "data" and uses the primary/secondary fallback.
            return GetNextTeuda(iConnectionNumber, "data", stMoked);
        }

        public Int32 GetNextTeuda(string stMoked)
        {
            return GetNextTeuda(0, "data", stMoked);
        }

        public Int32 GetNextTeuda(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stMoked)
        {
            return GetNextTeuda(0, dt, stDsTableName, stMoked);
        }
        public Int32 GetNextTeuda(DataProperty.DataManage.DataTypes dt, string stMoked)
        {
            return GetNextTeuda(0, dt, "data", stMoked);
        }
        public Int32 GetNextTeuda(string stDsTableName, string stMoked)
        {
            return GetNextTeuda(0, stDsTableName, stMoked);
        }
    }
}
