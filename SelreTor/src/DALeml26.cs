/*
 * Writes audit records into the eml26 table, one for each row of a caller's DataSet table. Each
 * record copies the business columns from the source row and adds the user, the current date and
 * time, and text for the operation and its timing. The records are inserted through the shared
 * DataManage.Default. The InsertRow overloads fill in defaults and then reach the core overload,
 * which copies and inserts the rows with up to three attempts each. Overloads that take no data
 * type try the primary data type first, then the secondary one.
 */
namespace SelreTor
{
    public class DalEml26 : nsDataAssistant.DataAssistant
    {
        /// <summary>
        /// Backing field for Default. It starts null and is filled on the first read of Default.
        /// </summary>
        static private DalEml26 m_Default;
        public static DalEml26 Default
        {
            get
            {
                // Uses the parameterless constructor, so the shared instance has no connection
                // string of its own and relies on whatever DataManage.Default already holds.
                if (m_Default == null) m_Default = new DalEml26();
                return m_Default;
            }
        }

        public DalEml26(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            // Replaces cnObj on the process-wide DataManage.Default, so building this object
            // changes the connection for every other user of that shared instance.
            DataProperty.connections dpcn = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = dpcn;
            stTableName = "eml26";
        }

        public DalEml26() : base() { stTableName = "eml26"; }
        public DalEml26(string stConc, string stHevra) : base(stConc, stHevra) { stTableName = "eml26"; }
        /// <summary>
        /// Chains with empty conc and hevra values. The one-argument constructor below chains here
        /// with connection number 0.
        /// </summary>
        public DalEml26(string stConnectionString, int iConnectionNumber) : this(stConnectionString, iConnectionNumber, "", "") { stTableName = "eml26"; }
        public DalEml26(string stConnectionString) : this(stConnectionString, 0) { stTableName = "eml26"; }

        #region OP & When define

        /// <summary>
        /// Turns the operation enum into the text stored in the op column. Any value outside the
        /// three members gives an empty string.
        /// </summary>
        private string GetOp(OpTypes ot)
        {
            if (ot == OpTypes.ADD) return "ADD";
            else if (ot == OpTypes.DELETE) return "DELETE";
            else if (ot == OpTypes.UPDATE) return "UPDATE";
            else return "";
        }

        /// <summary>
        /// Same mapping for the when column: AFTER and BEFORE become their names, anything else
        /// becomes an empty string.
        /// </summary>
        private string GetWhen(WhenTypes wt)
        {
            if (wt == WhenTypes.AFTER) return "AFTER";
            else if (wt == WhenTypes.BEFORE) return "BEFORE";
            else return "";
        }
        #endregion

        #region Insert Metodhs

        /// <summary>
        /// Core insert that every other overload reaches. It returns true only when each source row
        /// has been stored. An empty source table skips the loop and returns true. Exceptions are
        /// swallowed and reported as false, including a missing dataset table name (the Tables
        /// indexer returns null), a missing source column, or a null stUser.
        /// </summary>
        public bool InsertRow(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stTableDataSetName, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            // Xml storage is refused outright, before any row is read.
            if (dt == DataProperty.DataManage.DataTypes.Xml) return false;
            try
            {
                foreach (System.Data.DataRow drCurrent in ds.Tables[stTableDataSetName].Rows)
                {
                    // A new DataSet is fetched for every source row. Rows added in earlier passes
                    // are therefore not carried into later InsertRows calls.
                    System.Data.DataSet dsData = DataProperty.DataManage.Default.ReadDbTableSchema(0, "eml26", "conc='MAX' and hevra='MA' and mis_ratz=99912","data");
                    System.Data.DataRow drNew = dsData.Tables["data"].NewRow();
                    drNew["conc"] = drCurrent["conc"];
                    drNew["hevra"] = drCurrent["hevra"];
                    // Trim means a null user name throws here and the whole call returns false.
                    drNew["user_name"] = stUser.Trim();
                    // The date and the time are taken from two separate clock reads. The date uses
                    // the current culture's short date format. The time is always 24-hour, for
                    // example 14:05:09.
                    drNew["d_tikun"] = System.DateTime.Today.ToShortDateString();
                    drNew["t_tikun"] = System.DateTime.Now.ToString("HH:mm:ss");
                    drNew["op"] = GetOp(ot);
                    drNew["when"] = GetWhen(wt);

                    drNew["moked"] = drCurrent["moked"];
                    drNew["teuda"] = drCurrent["teuda"];
                    drNew["shura"] = drCurrent["shura"];
                    drNew["tat_shura"] = drCurrent["tat_shura"];
                    drNew["tofes"] = drCurrent["tofes"];
                    drNew["kod_tnua"] = drCurrent["kod_tnua"];
                    drNew["d_erua"] = drCurrent["d_erua"];
                    drNew["d_mismach"] = drCurrent["d_mismach"];
                    drNew["hodesh_mlay"] = drCurrent["hodesh_mlay"];
                    drNew["kod_tnua_hazmana"] = drCurrent["kod_tnua_hazmana"];
                    drNew["moked_hazmana"] = drCurrent["moked_hazmana"];
                    drNew["teuda_hazmana"] = drCurrent["teuda_hazmana"];
                    drNew["shura_hazmana"] = drCurrent["shura_hazmana"];
                    drNew["machlaka"] = drCurrent["machlaka"];
                    drNew["machsan"] = drCurrent["machsan"];
                    drNew["machsan_menapek"] = drCurrent["machsan_menapek"];
                    drNew["parit"] = drCurrent["parit"];
                    drNew["teur_parit"] = drCurrent["teur_parit"];
                    drNew["itur"] = drCurrent["itur"];
                    drNew["atzva"] = drCurrent["atzva"];
                    drNew["itur_menapek"] = drCurrent["itur_menapek"];
                    drNew["atzva_menapek"] = drCurrent["atzva_menapek"];
                    drNew["kod_kamut"] = drCurrent["kod_kamut"];
                    drNew["kamut_klita"] = drCurrent["kamut_klita"];
                    drNew["kamut_rashit"] = drCurrent["kamut_rashit"];
                    drNew["kamut_ariza"] = drCurrent["kamut_ariza"];
                    drNew["mdr"] = drCurrent["mdr"];
                    drNew["mchir"] = drCurrent["mchir"];
                    drNew["schum_mdr"] = drCurrent["schum_mdr"];
                    drNew["schum_sofi"] = drCurrent["schum_sofi"];
                    drNew["schum_sofi_sh"] = drCurrent["schum_sofi_sh"];
                    drNew["schum_aluyot"] = drCurrent["schum_aluyot"];
                    drNew["kod_tnua_t_m"] = drCurrent["kod_tnua_t_m"];
                    drNew["moked_t_m"] = drCurrent["moked_t_m"];
                    drNew["teuda_t_m"] = drCurrent["teuda_t_m"];
                    drNew["shura_t_m"] = drCurrent["shura_t_m"];
                    drNew["peilut"] = drCurrent["peilut"];
                    drNew["address"] = drCurrent["address"];
                    drNew["mchiron"] = drCurrent["mchiron"];
                    drNew["orech"] = drCurrent["orech"];
                    drNew["gova"] = drCurrent["gova"];
                    drNew["rohav"] = drCurrent["rohav"];
                    drNew["mishkal"] = drCurrent["mishkal"];
                    drNew["kod_tnua_heshbonit"] = drCurrent["kod_tnua_heshbonit"];
                    drNew["moked_heshbonit"] = drCurrent["moked_heshbonit"];
                    drNew["teuda_heshbonit"] = drCurrent["teuda_heshbonit"];
                    drNew["shura_heshbonit"] = drCurrent["shura_heshbonit"];
                    drNew["schum_sh"] = drCurrent["schum_sh"];
                    drNew["schum_hefresh"] = drCurrent["schum_hefresh"];
                    drNew["schum_hefresh_sh"] = drCurrent["schum_hefresh_sh"];
                    drNew["shaar"] = drCurrent["shaar"];
                    drNew["stat"] = drCurrent["stat"];
                    drNew["heshbon"] = drCurrent["heshbon"];
                    drNew["kod_ashray"] = drCurrent["kod_ashray"];
                    // Both flags get the same fixed literal on every inserted record, whatever the
                    // source row holds.
                    drNew["sw_log"] = "ל";
                    drNew["sw_tupal"] = "ל";
                    dsData.Tables["data"].Rows.Add(drNew);

                    // Retry loop. A result above zero counts as success. Otherwise the insert is
                    // tried again, for at most three attempts in total. Trace: attempts 1 and 2
                    // return 0, attempt 3 returns 0, iIdxConn is 3, and the method returns false.
                    // Records stored for earlier source rows are not removed here.
                    bool bWasError = true;
                    int iIdxConn = 0;
                    while (bWasError)
                    {
                        iIdxConn++;
                        // TableName comes from the base class. The target is not taken from the
                        // local "eml26" literals.
                        int iFlag = DataProperty.DataManage.Default.InsertRows(iConnectionNumber, dt, dsData.Tables["data"], TableName, bInTran, iTranIdx);
                        if (iFlag > 0) bWasError = false;
                        else
                        {
                            if (iIdxConn == 3) return false;
                        }
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same as the core overload, but outside a transaction with transaction index -1.
        /// </summary>
        public bool InsertRow(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stTableDataSetName, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(iConnectionNumber, dt, stTableDataSetName, ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Uses connection number 0 with an explicit data type, so no secondary-type fallback
        /// applies.
        /// </summary>
        public bool InsertRow(DataProperty.DataManage.DataTypes dt, string stTableDataSetName, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            return InsertRow(0, dt, stTableDataSetName, ds, ot, wt, stUser, bInTran, iTranIdx);
        }
        public bool InsertRow(DataProperty.DataManage.DataTypes dt, string stTableDataSetName, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(dt, stTableDataSetName, ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Reads the source rows from the dataset table named "data".
        /// </summary>
        public bool InsertRow(DataProperty.DataManage.DataTypes dt, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            return InsertRow(dt, "data", ds, ot, wt, stUser, bInTran, iTranIdx);
        }
        public bool InsertRow(DataProperty.DataManage.DataTypes dt, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(dt, ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Tries the primary data type first. The call is repeated with the secondary type only
        /// when the first attempt failed and the call is not part of a transaction. Inside a
        /// transaction a failure is returned as it is. Because the core insert can fail after
        /// storing some rows, the second attempt processes every source row again.
        /// </summary>
        public bool InsertRow(int iConnectionNumber, string stTableDataSetName, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            bool bRes = InsertRow(iConnectionNumber, DataProperty.DataManage.Default.DataType, stTableDataSetName, ds, ot, wt, stUser, bInTran, iTranIdx);
            if (!bRes && !bInTran)
                bRes = InsertRow(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType, stTableDataSetName, ds, ot, wt, stUser, bInTran, iTranIdx);
            return bRes;
        }
        public bool InsertRow(int iConnectionNumber, string stTableDataSetName, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(iConnectionNumber, stTableDataSetName, ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Defaults the dataset table name to "data" and keeps the primary/secondary fallback.
        /// </summary>
        public bool InsertRow(int iConnectionNumber, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            return InsertRow(iConnectionNumber, "data", ds, ot, wt, stUser, bInTran, iTranIdx);
        }
        public bool InsertRow(int iConnectionNumber, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(iConnectionNumber, ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Connection 0 plus table "data", routed through the fallback overload.
        /// </summary>
        public bool InsertRow(System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            return InsertRow(0, ds, ot, wt, stUser, bInTran, iTranIdx);
        }
        public bool InsertRow(System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(ds, ot, wt, stUser, false, -1);
        }
        /// <summary>
        /// Connection 0 with a caller-chosen dataset table, again through the fallback overload.
        /// </summary>
        public bool InsertRow(string stTableDataSetName, System.Data.DataSet ds
                            , OpTypes ot, WhenTypes wt, string stUser, bool bInTran, int iTranIdx)
        {
            return InsertRow(0, stTableDataSetName, ds, ot, wt, stUser, bInTran, iTranIdx);
        }
        public bool InsertRow(string stTableDataSetName, System.Data.DataSet ds
                    , OpTypes ot, WhenTypes wt, string stUser)
        {
            return InsertRow(stTableDataSetName, ds, ot, wt, stUser, false, -1);
        }
        #endregion

        #region Types Declarment

        /// <summary>
        /// The underlying values are 0, 1 and 2. Only the names reach the database, through GetOp.
        /// </summary>
        public enum OpTypes : int
        {
            ADD,
            DELETE,
            UPDATE
        }
        /// <summary>
        /// The underlying values are 0 and 1. GetWhen writes the names into the when column.
        /// </summary>
        public enum WhenTypes : int
        {
            AFTER,
            BEFORE
        }
        #endregion
    }
}
