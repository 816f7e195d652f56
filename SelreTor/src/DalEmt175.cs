/*
 * Builds SQL text that deletes and inserts emt175 rows, and SQL text that reads emt176 rows with
 * extra columns computed by database functions, keyed by conc and hevra. Each caller value is
 * escaped through Quote, or through NumericLiteral for the quantity, and then concatenated into
 * the statement. Delete and Insert run their text through the shared
 * DataProperty.DataManage.Default, so its connection has to be in place before either method runs.
 * The private select builders only return text and do not execute it.
 */
using System;
using System.Data;
using System.Globalization;
using nsDataAssistant;
namespace SelreTor
{
    public  class DalEmt175 : DataAssistant
    {
        private static DalEmt175 m_Default;
        
        private string m_Heshbon;
        private string m_Zan;
        private string m_Kod_Amuda;
        private string m_Parit;
        private string m_Kod_Sivug;

        public static DalEmt175 Default
        {
            get
            {
                // The parameterless constructor installs no connection, so this instance uses
                // whatever connection DataManage.Default already holds.
                if (m_Default == null) m_Default = new DalEmt175();
                return m_Default;
            }
        }

        public  string Heshbon
        {
            get
            {
                return m_Heshbon;
            }
            set
            {
                m_Heshbon=value;

            }
        }
        public  string Zan
        {
            get
            {
                return m_Zan;
            }
            set
            {
                m_Zan=value;
            }
        }
        public  string Kod_Amuda
        {
            get
            {
                return m_Kod_Amuda;
            }
            set
            {
                m_Kod_Amuda=value;
            }
        }
        public  string Parit
        {
            get
            {
                return m_Parit;
            }
            set
            {
                m_Parit=value;
            }
        }
        public  string Kod_Sivug
        {
            get
            {
                return m_Kod_Sivug;
            }
            set
            {
                m_Kod_Sivug=value;
            }
        }


        /// <summary>
        /// Assigning cnObj replaces the connection on the shared DataManage.Default, so every
        /// instance, Default included, runs its SQL on the connection of the instance most recently
        /// built from a connection string.
        /// </summary>
        public DalEmt175(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            //-----------------------------------------------------------------------------------
            //יצירת מחלקת חיבור, בעת ההרצה תבנה מסד נתונים חיצוני עם חיבור חיצוני
            //לחיבור פנימי יש להרכיב הגדרת מחלקה זו ב MAIN .
            DataProperty.connections conObj = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = conObj;
            stTableName = "Emt175";
            //-----------------------------------------------------------------------------------


        }

        public DalEmt175()
        {
            stTableName = "Emt175";
        }

        public DalEmt175(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "emt175";
        }

        public DalEmt175(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName = "emt175";
        }

        public DalEmt175(string stConnectionString)
            : this(stConnectionString, 0)
        {
            // Chains with connection number 0 and empty conc and hevra. The bodies run
            // four-argument first, then two-argument, then this one, so stTableName ends as
            // "emt175".
            stTableName = "emt175";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' literal: O'Neil becomes
        /// O''Neil. A null input returns null, which concatenation turns into an empty string, so a
        /// null key becomes ''.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Emits a bare number when the text parses as an invariant-culture decimal, and reformats
        /// it: "12.50" stays 12.50 and "1e3" becomes 1000. Text such as "1,5" fails, because Float
        /// allows no thousands separators; it falls back to the quoted literal '1,5', and null or
        /// empty text falls back to ''.
        /// </summary>
        private static string NumericLiteral(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + Quote(value) + "'";
        }

         
        #region -- Select Methods --

        public DataSet SelectAllEmt175(string conc, string hevra)
        {
            return new DataSet();
        }

        /// <summary>
        /// Matches on all five key columns, each compared as a quoted string. The int returned is
        /// whatever ExecuteSql reports.
        /// </summary>
        public int DeleteEmt175RowByConcHevraHeshbonShanaZan(string conc, string hevra, string heshbon,
                              string shana, string zan)
        {
            string sqlString = string.Empty;
            sqlString = "DELETE FROM emt175 ";
            sqlString = sqlString + "WHERE conc = '" + Quote(conc) + "' ";
            sqlString = sqlString + "AND hevra = '" + Quote(hevra) + "' ";
            sqlString = sqlString + "AND heshbon = '" + Quote(heshbon) + "' ";
            sqlString = sqlString + "AND shana = '" + Quote(shana) + "' ";
            sqlString = sqlString + "AND zan ='" + Quote(zan) + "' ";
            return DataProperty.DataManage.Default.ExecuteSql(sqlString);
        }

        /// <summary>
        /// The VALUES list names no columns, so the ten values are placed by position and must
        /// follow the emt175 column order. Only kamut_rashit may go in unquoted: "3.5" and "Y" end
        /// the statement as ...,3.5,'Y').
        /// </summary>
        public int InsertIntoEmt175(string conc, string hevra, string heshbon,
                             string shana, string zan, string kod_amuda,
                             string parit, string kod_sivug,
                             string kamut_rashit, string Checked)
        {
            string sqlString = string.Empty;
            sqlString = "INSERT INTO emt175 VALUES ('";
            sqlString = sqlString + Quote(conc) + "','" + Quote(hevra) + "','";
            sqlString = sqlString + Quote(heshbon) + "','" + Quote(shana) + "','";
            sqlString = sqlString + Quote(zan) + "','" + Quote(kod_amuda) + "','";
            sqlString = sqlString + Quote(parit) + "','" + Quote(kod_sivug) + "',";
            sqlString = sqlString + NumericLiteral(kamut_rashit) + ",'" + Quote(Checked) + "')";
            return DataProperty.DataManage.Default.ExecuteSql(sqlString);
        }

        private string BuildGetAllEmt175SqlCmd()
        {
            // Has no conc or hevra filter.
            string sqlCmd = "SELECT * FROM EMT175";
            return sqlCmd;
        }

        /// <summary>
        /// Reads emt176. The Group By leaves one row per conc, hevra, heshbon, shana, zan and
        /// checked, merging rows that differ only in other columns such as parit. The function
        /// columns use only grouped columns.
        /// </summary>
        private string SelectEMT175HeshbonShanaZanCheckedTeur_ZanTeur_heshbonByConcHevra(
                                            string Conc, string Hevra)
        {
            string SqlCmd = string.Empty;
            SqlCmd = SqlCmd + "Select a.heshbon, a.shana, a.zan, a.checked, ";
            SqlCmd = SqlCmd + "ecz00_read_k20(a.conc,a.hevra,'EMTK0001',a.zan) Teur_Zan, ";
            SqlCmd = SqlCmd + "ehz02_teur(a.conc,a.hevra,a.heshbon,'TEUR') teur_heshbon ";
            SqlCmd = SqlCmd + "from emt176 a where a.conc='" + Quote(Conc) + "' and a.hevra='" + Quote(Hevra) + "' ";
            SqlCmd = SqlCmd + " Group By a.conc, a.hevra, a.heshbon, a.shana, a.zan, a.checked";

            return SqlCmd;
        }

        /// <summary>
        /// Has no grouping, so it returns one row for each matching emt176 row.
        /// </summary>
        private string SelectEMT175HeshbonShanaZanCheckedTeur_ZanTeur_heshbonByConcHevraHeshbonZan(
                                             string Conc, string Hevra, string Heshbon,
                                             string Zan)
        {
            string SqlCmd = string.Empty;
            SqlCmd = SqlCmd + "Select a.heshbon, a.shana, a.zan, a.checked, a.kamut_rashit, ";
            SqlCmd = SqlCmd + "ecz00_read_k20(a.conc,a.hevra,'EMTK0001',a.zan) Teur_Zan, ";
            SqlCmd = SqlCmd + "ehz02_teur(a.conc,a.hevra,a.heshbon,'TEUR') teur_heshbon, ";
            SqlCmd = SqlCmd + "emz01(a.conc,a.hevra,a.parit,'TEUR') teur_parit ";
            SqlCmd = SqlCmd + "from emt176 a where a.conc='" + Quote(Conc) + "' and a.hevra='" + Quote(Hevra) + "' ";
            SqlCmd = SqlCmd + "and a.heshbon='" + Quote(Heshbon) + "' and a.zan='" + Quote(Zan) + "'";
            return SqlCmd;
        }

        private string SelectAllEMT175AndTeur_zanTeur_kod_sivugTeur_HeshbonByConcHevraHeshbonZan(
                                             string Conc, string Hevra, string Heshbon,
                                             string Zan)
        {
            string SqlCmd = string.Empty;
            SqlCmd = SqlCmd + "SELECT a.conc, a.hevra, a.heshbon , ";
            SqlCmd = SqlCmd + "a.shana, a.zan, a.kod_amuda, a.parit, ";
            SqlCmd = SqlCmd + "a.kod_sivug, a.kamut_rashit, a.checked, ";
            SqlCmd = SqlCmd + "ecz00_read_k20(a.conc,a.hevra,'EMTK0001',a.zan)  as Teur_Zan, ";
            SqlCmd = SqlCmd + "ecz00_read_kod(a.conc,a.hevra,'EMTK0110',a.kod_sivug) as Teur_Kod_Sivug, ";
            SqlCmd = SqlCmd + "emz01(a.conc,a.hevra,a.parit,'TEUR') teur_parit, ";
            SqlCmd = SqlCmd + "ehz02_teur(a.conc,a.hevra,a.heshbon,'TEUR') teur_heshbon, ";
            // Correlated subquery: for each outer row it sums kamut_rashit over the emt176 rows
            // that share its conc, hevra, heshbon, shana and zan and have kod_amuda '3'. With rows
            // ('3', 2), ('3', 5) and ('1', 4), all three rows show Total 7. A group with no '3'
            // rows gets NULL.
            SqlCmd = SqlCmd + "(SELECT Sum(kamut_rashit) FROM emt176 ";
            SqlCmd = SqlCmd + "WHERE emt176.conc = a.conc AND  emt176.hevra =  a.hevra ";
            SqlCmd = SqlCmd + "AND emt176.heshbon = a.heshbon AND emt176.shana = a.shana ";
            SqlCmd = SqlCmd + "AND emt176.zan = a.zan AND emt176.kod_amuda='3') as Total ";
            SqlCmd = SqlCmd + "FROM emt176 a ";
            SqlCmd = SqlCmd + "Where a.conc = '" + Quote(Conc) + "' ";
            SqlCmd = SqlCmd + "AND a.hevra = '" + Quote(Hevra) + "' ";
            SqlCmd = SqlCmd + "AND a.zan = '" + Quote(Zan) + "' ";
            SqlCmd = SqlCmd + "AND a.heshbon = '" + Quote(Heshbon) + "' ";
            // Positions 1–5 and 7 sort by conc, hevra, heshbon, shana, zan and then parit,
            // skipping kod_amuda.
            SqlCmd = SqlCmd + "order by 1,2,3,4,5,7";
            return SqlCmd;
        }
        #endregion


    
    }
}
