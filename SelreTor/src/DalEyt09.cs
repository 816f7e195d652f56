/*
 * Loads Eyt09 rows, selected by the base class for the connection and company, into a cached table
 * that GetField reads. Checkmachlaka narrows the rows to the machlaka property through
 * BuildWhereKey, while SetAllMachlakotForConcHevra loads them all. GetField returns empty text
 * until one of these has run.
 */
using System;
using System.Data;
using nsDataAssistant;

namespace SelreTor
{
    public class DalEyt09 : DataAssistant
    {
        #region Members

        public DalEyt09(string w_conc, string w_hevra, string w_machlaka)
            : base(w_conc, w_hevra)
        {
            machlaka = w_machlaka;
            stTableName = _Eyt09;
        }

        public DalEyt09()
        {
            stTableName = _Eyt09;
        }

        private static String _Eyt09 = "Eyt09";
        #endregion

        private string _machlaka;
        public string machlaka { get { return _machlaka; } set { _machlaka = value; } }

        protected DataTable _DtEyt09;
        public DataTable DtEyt09 { get { return _DtEyt09; } }

        /// <summary>
        /// Returns the field from the first cached row as text; an empty cached table or an unknown
        /// field name throws, since the catch rethrows.
        /// </summary>
        public virtual string GetField(string field)
        {
            if (_DtEyt09 != null)
            {
                try
                {
                    return _DtEyt09.Rows[0][field].ToString();
                }
                catch (Exception)
                { throw; }
            }
            else return "";
         }

        public bool Checkmachlaka()
        {
            DataSet DSEyt09 = DataProperty.DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName, BuildWhereKey()), stTableName, _Eyt09);

            // When nothing matches, returns false and keeps whatever table was cached before.
            if (DSEyt09.Tables[_Eyt09].Rows.Count == 0)
            {
                return false;
            }

            _DtEyt09 = new DataTable(_Eyt09);
            _DtEyt09 = DSEyt09.Tables[_Eyt09].Copy();

            return true;
        }

        protected override string BuildWhereKey()
        {
            // Null is treated as empty and single quotes are doubled, so a'b gives " AND machlaka
            // = 'a''b'".
            string stSql = " AND machlaka = '" + (machlaka ?? "").Replace("'", "''") + "'";
            return stSql;
        }

        public void SetAllMachlakotForConcHevra()
        {
            string stSql = BuildSelByConcHevra(stTableName);
            _DtEyt09 = DataProperty.DataManage.Default.getTable(stSql, stTableName);
        }

    }
}
