/*
 * Looks up rows of the Emt961 table through DataManage.Default, mapping a kod_parit code to its
 * parit and atzva values and back. Each lookup has one full overload taking connection number,
 * data type and DataSet table name. Shorter overloads fill in connection 0 and table name "data",
 * and those without a data type try DataManage.Default.DataType first and SecondaryDataType after
 * an empty result. Each query appends quote-escaped conditions to the base conc/hevra select, then
 * filters the returned DataSet again with the same conditions to read one field. CheckKod_parit
 * and SetAllKod_paritForConcHevra load _DtEmt961, which GetField reads.
 */
using System;
using System.Collections.Generic;
using nsDataAssistant;
using System.Data;
using DataProperty;

namespace SelreTor
{
    public class DalEmt961 : DataAssistant
    {
        private string _kod_parit;
        /// <summary>
        /// Null until CheckKod_parit finds rows or SetAllKod_paritForConcHevra runs; GetField reads
        /// only its first row.
        /// </summary>
        protected DataTable _DtEmt961;
        /// <summary>
        /// Serves both as stTableName for SQL building and as the DataSet table name used to read
        /// results.
        /// </summary>
        private static string _Emt961 = "Emt961";

        //ctor
        public DalEmt961(string w_conc, string w_hevra, string w_kod_parit)
            : base(w_conc, w_hevra)
        {
            kod_parit = w_kod_parit;
            stTableName = _Emt961;
        }

        /// <summary>
        /// Sets only the table name, so kod_parit stays null and BuildWhereKey compares against an
        /// empty literal.
        /// </summary>
        public DalEmt961()
        {
            stTableName = _Emt961;
        }

        //Property
        public string kod_parit
        {
            get { return _kod_parit; }
            set { _kod_parit = value; }
        }

        public DataTable DtEmt961
        {
            get { return _DtEmt961; }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside one SQL or filter literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        private string BuildItemCodeSql(string stItemCode)
        {
            return base.BuildSelByConcHevra(stTableName, " AND kod_parit='" + EscapeQuotes(stItemCode.Trim()) + "'");
        }

        private string BuildParitAtzvaSql(string stItem, string stShelf)
        {
            string wh = "";
            // A shelf that is empty or only spaces, e.g. "  ", trims to "" and matches rows whose
            // atzva is null or a single space.
            if (stShelf.Trim().CompareTo("") == 0)
                wh = " and (atzva is null or atzva=' ')";
            else
                wh = " and atzva='" + EscapeQuotes(stShelf.Trim()) + "'";
            return base.BuildSelByConcHevra(stTableName, " AND parit='" + EscapeQuotes(stItem.Trim()) + "'" + wh);
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(int iConnectionNumber,DataManage.DataTypes dt,  string stDsTableName, string stItemCode)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildItemCodeSql(stItemCode), stTableName, stDsTableName);
            // An empty dictionary signals "not found", which the data-type fallback overload
            // relies on.
            if (!DataManage.Default.CheckDataSet(ds))
                return dic;
            // The DataSet filter repeats the SQL key with Conc and Hevra so the field is read from
            // the matching row.
            string fieldVal = DataManage.Default.GetFieldFromDataSet(ds, "conc='" + Conc + "' and hevra='" + Hevra + "' and kod_parit='" + EscapeQuotes(stItemCode.Trim()) + "'", "parit");
            // A found row always yields both the "parit" and "atzva" keys, trimmed, even when
            // their values are blank.
            dic.Add("parit", fieldVal.Trim());
            fieldVal = DataManage.Default.GetFieldFromDataSet(ds, "conc='" + Conc + "' and hevra='" + Hevra + "' and kod_parit='" + EscapeQuotes(stItemCode.Trim()) + "'", "atzva");
            dic.Add("atzva", fieldVal.Trim());
            return dic;
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode( DataManage.DataTypes dt, string stDsTableName, string stItemCode)
        {
            return GetParitAtzvaForItemCode(0, dt, stDsTableName, stItemCode);
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(DataManage.DataTypes dt, string stItemCode)
        {
            return GetParitAtzvaForItemCode(0, dt, "data", stItemCode);
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(int iConnectionNumber, string stDsTableName, string stItemCode)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Falls back to the secondary data type only when the primary returns no keys; a found
            // row with blank fields counts as found.
            dic = GetParitAtzvaForItemCode(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stItemCode);
            if (dic.Count == 0)
                dic = GetParitAtzvaForItemCode(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName, stItemCode);

            return dic;
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(int iConnectionNumber, string stItemCode)
        {
            return GetParitAtzvaForItemCode(iConnectionNumber, "data", stItemCode);
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(string stDsTableName, string stItemCode)
        {
            return GetParitAtzvaForItemCode(0, stDsTableName, stItemCode);
        }

        public Dictionary<string, string> GetParitAtzvaForItemCode(string stItemCode)
        {
            return GetParitAtzvaForItemCode(0, "data", stItemCode);
        }

        public string GetItemCodeForParitAtzva(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stItem, string stShelf)
        {
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildParitAtzvaSql(stItem, stShelf), stTableName, stDsTableName);
            if (!DataManage.Default.CheckDataSet(ds))
                return "";
            // Builds the same atzva condition as BuildParitAtzvaSql so the DataSet filter selects
            // the row the query returned.
            string wh = "";
            if (stShelf.Trim().CompareTo("") == 0)
                wh = " and (atzva is null or atzva=' ')";
            else
                wh = " and atzva='" + EscapeQuotes(stShelf.Trim()) + "'";
            // Returns the trimmed kod_parit, or "" when the DataSet check fails.
            return DataManage.Default.GetFieldFromDataSet(ds, "conc='" + Conc + "' and hevra='" + Hevra + "' and parit='" + EscapeQuotes(stItem.Trim()) + "'" + wh, "kod_parit").Trim();
        }

        public string GetItemCodeForParitAtzva(DataManage.DataTypes dt, string stDsTableName, string stItem, string stShelf)
        {
            return GetItemCodeForParitAtzva(0, dt, stDsTableName, stItem, stShelf);
        }

        public string GetItemCodeForParitAtzva(DataManage.DataTypes dt, string stItem, string stShelf)
        {
            return GetItemCodeForParitAtzva(0, dt,"data", stItem, stShelf);
        }

        public string GetItemCodeForParitAtzva(int iConnectionNumber, string stDsTableName, string stItem, string stShelf)
        {
            string stCode = GetItemCodeForParitAtzva(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stItem, stShelf);
            // An empty result, whether no row or a blank kod_parit, sends the lookup to the
            // secondary data type.
            if(stCode.CompareTo("") == 0)
                stCode = GetItemCodeForParitAtzva(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName, stItem, stShelf);
            return stCode;
        }

        public string GetItemCodeForParitAtzva(int iConnectionNumber,string stItem, string stShelf)
        {
             return GetItemCodeForParitAtzva(iConnectionNumber,"data", stItem, stShelf);
        }

        public string GetItemCodeForParitAtzva(string stDsTableName, string stItem, string stShelf)
        {
            return GetItemCodeForParitAtzva(0, stDsTableName, stItem, stShelf);
        }

        public string GetItemCodeForParitAtzva( string stItem, string stShelf)
        {
            return GetItemCodeForParitAtzva(0, "data", stItem, stShelf);
        }
        
        public virtual string GetField(string field)
        {
            // Returns "" when nothing is loaded or the table has no rows; field must name an
            // existing column, or DataRow indexing throws.
            if (_DtEmt961 != null && _DtEmt961.Rows.Count > 0)
            {
                return _DtEmt961.Rows[0][field].ToString();
            }
            else
                return "";
        }
        //Methods
        public bool CheckKod_parit()
        {
            string wh=BuildSelAll(_Emt961);
            DataSet ds=new DataSet();
            ds = DataManage.Default.GetDataSet(wh, "", _Emt961);
            // With no rows the method returns false and leaves any previously loaded _DtEmt961
            // unchanged.
            if (ds.Tables[_Emt961].Rows.Count == 0)
            {
                return (false);
            }
            else
            {
                _DtEmt961 = new DataTable(_Emt961);
                // Copy gives _DtEmt961 its own rows, independent of the local DataSet.
                _DtEmt961 = ds.Tables[_Emt961].Copy();
                return (true);
            }
        }

        /// <summary>
        /// Supplies the key condition for the base class, using the kod_parit property escaped for
        /// quotes.
        /// </summary>
        protected override string BuildWhereKey()
        {
            string wh = " AND kod_parit = '" + EscapeQuotes(kod_parit) + "'";
            return wh;
        }

        public void SetAllKod_paritForConcHevra()
        {
            string wh = BuildSelByConcHevra(stTableName);
            // Replaces _DtEmt961 with every row returned for the conc/hevra select, with no
            // kod_parit condition.
            _DtEmt961 = DataManage.Default.getTable(wh, _Emt961);
        }
    }
}
