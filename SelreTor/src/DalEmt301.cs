/*
 * Reads rows of the emt301 table, either joined with emt291 on conc, hevra, moked and teuda, or
 * alone for the highest shura. The public lookups pass their filter values to BuildSqlCmd, which
 * adds the WHERE text from BuildWherekey; the SQL runs through DataManage.Default and the first
 * result table is returned. Every constructor sets stTableName to emt301 so that inherited query
 * helpers target this table.
 */
namespace SelreTor
{
    using System;
    using System.Data;
    using DataProperty;
    using DataTreatment;

    public class DalEmt301 : DalEmt291
    {
        #region Data Members.
        protected DataTable _DtEmt301;
        /// <summary>
        /// Used both as the FROM table name and as the name passed to GetDataSet.
        /// </summary>
        private static string _emt301 = "emt301";
        #endregion

        #region Constructors and destructor.
        public DalEmt301(string w_conc, string w_hevra, string w_moked, long w_teuda) : base(w_conc, w_hevra, w_moked, w_teuda)
        {
            stTableName = _emt301;
        }
        public DalEmt301(string w_conc, string w_hevra) : base(w_conc, w_hevra)
        {
            stTableName = _emt301;
        }
        public DalEmt301()
        {
            stTableName = _emt301;
        }
        #endregion

        #region Public methods.

        public DataTable LookForOpenTeuda(string Machsan, string Parit, string Atzva, string Itur, 
                                                                                   string CloseStatus)
        {
            // Passing "<" keeps the joined rows whose a.stat compares below CloseStatus.
            string SqlCmd = this.BuildSqlCmd(Machsan, Parit, Atzva, Itur, CloseStatus, "<");

            return DataManage.Default.GetDataSet(SqlCmd, DalEmt301._emt301).Tables[0];
            
        }


        public DataTable LookForLockNewTeuda (string Machsan, string Parit, string Atzva, string Itur, 
                                                                  string CloseStatus, System.DateTime d_erua)
        {
            string StartSqlDate = DataManage.Default.GetDbDateFormatString(d_erua);

            // With "=" only rows whose a.stat equals CloseStatus match, and the date clause limits
            // them further to events strictly after d_erua.
            string SqlCmd = this.BuildSqlCmd(Machsan, Parit, Atzva, Itur, 
                                            CloseStatus, " = ") + " AND a.d_erua > '" + StartSqlDate + "'";

            return DataManage.Default.GetDataSet(SqlCmd, DalEmt301._emt301).Tables[0];

        }



        private string BuildSqlCmd(string Machsan, string Parit, string Atzva, string Itur, 
                                         string CloseStatus, string OpenOrClose)
        {
            string SqlCmd;
            // emt301 is aliased b and emt291 a; the join conditions are added by BuildWherekey.
            SqlCmd = "Select * FROM "                  + 
                      DalEmt301._emt301                + " b,"                + 
                      DalEmt291._emt291                + " a "                + 
                      BuildWherekey(Machsan, Parit, Atzva, Itur, CloseStatus, OpenOrClose);

            return SqlCmd;
        }

        private static string EscapeSql(string value)
        {
            // Doubling each quote keeps the value inside its quoted literal, so O'Neil becomes
            // O''Neil; null stays null and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        private string BuildWherekey(string Machsan, string Parit, string Atzva, string Itur,
                                                                     string CloseStatus, string OpenOrClose)
        {
            // The conc and hevra filters come from the instance, not the arguments.
            string BuildWherekey = " Where b.conc = '" + EscapeSql(this.Conc) + "'";
            BuildWherekey = BuildWherekey + " AND b.hevra = '" + EscapeSql(this.Hevra) + "'";
            BuildWherekey = BuildWherekey + " AND b.machsan = '"  + EscapeSql(Machsan) + "'";
            BuildWherekey = BuildWherekey + " AND b.parit = '"    + EscapeSql(Parit) + "'";
            // A blank or whitespace-only Atzva or Itur drops that filter, while Machsan and Parit
            // are always compared, even when empty.
            if (Atzva.Trim().CompareTo("") != 0)
                BuildWherekey = BuildWherekey + " AND b.atzva = '"   + EscapeSql(Atzva) + "'";
            if (Itur.Trim().CompareTo("") != 0)
                BuildWherekey = BuildWherekey + " AND b.itur = '"    + EscapeSql(Itur) + "'";
            // OpenOrClose is inserted unescaped, so it must be an operator such as "<" or " = ".
            BuildWherekey = BuildWherekey        + " AND a.stat "    + OpenOrClose + "'" +  EscapeSql(CloseStatus) + "' ";
            BuildWherekey = BuildWherekey + " AND a.conc = b.conc ";
            BuildWherekey = BuildWherekey + " AND a.hevra = b.hevra ";
            BuildWherekey = BuildWherekey + " AND a.moked = b.moked ";
            BuildWherekey = BuildWherekey + " AND a.teuda = b.teuda ";
            return BuildWherekey;
        }

        public int GetLastShura()
        {
            // Sorting by shura descending puts the highest value in the first row.
            string sqlSel = base.BuildSelByConcHevra(stTableName) + this.BuildWhereKey() + " ORDER BY SHURA DESC";
            DataTable myTable = new DataTable();
            myTable = DataManage.Default.GetDataSet(0, sqlSel).Tables[0];

            // No matching rows returns 0, so callers numbering lines would start at 1.
            if(myTable.Select().Length == 0)
                return 0;
            else
                return int.Parse(myTable.Rows[0]["shura"].ToString());
        }
        /// <summary>
        /// Assigns the moked and teuda fields before the query, and they keep these values
        /// afterwards.
        /// </summary>
        public int GetLastShura(string Moked, long Teuda)
        {
            moked = Moked;
            teuda = Teuda;
            return GetLastShura();
        }
        #endregion
    }
}
