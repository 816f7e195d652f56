/*
 * Builds SQL against the emt18 table and reads one kamut_sofit value for an item, narrowed by
 * machsan and optionally by itur and atzva, returning it as a double. Each lookup family funnels
 * into one core overload. That overload builds the query through a private builder chain, runs it
 * through the shared DataManage.Default, picks the field out of the returned DataSet with a row
 * filter, and parses it, giving double.NaN when parsing fails. Overloads without an explicit data
 * type try DataManage.Default.DataType first and retry with SecondaryDataType on NaN. The
 * remaining overloads only fill in connection 0 and DataSet table name "data".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using nsDataAssistant;
using DataProperty;

namespace SelreTor
{
    /// <summary>
    /// Data-access class for emt18; every constructor sets stTableName to "emt18", which TableName
    /// then supplies to the SQL builders and to GetDataSet.
    /// </summary>
    public class DalEmt18 : DataAssistant
    {
        /// <summary>
        /// Backing field for Default, created lazily on first read.
        /// </summary>
        private static DalEmt18 m_Default;

        /// <summary>
        /// Returns the same instance on every read once created, built with the parameterless
        /// constructor, so it carries whatever conc/hevra the base parameterless constructor gives.
        /// </summary>
        public static DalEmt18 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEmt18();
                return m_Default;
            }
        }
        #region Constructors
        /// <summary>
        /// Passes conc and hevra to the base class for the WHERE clause, then installs a new
        /// connection object on the shared DataManage.Default.
        /// </summary>
        public DalEmt18(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            connections cnObj = new connections(stConnectionString, iConnectionNumber);
            // This replaces cnObj on the shared DataManage.Default instance, not on this object,
            // so it changes the connection used by all later DataManage.Default calls.
            DataManage.Default.cnObj = cnObj;
            stTableName = "emt18";
        }
        public DalEmt18()
        {
            stTableName = "emt18";
        }
        public DalEmt18(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName = "emt18";
        }
        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra, so the connection is
        /// installed but the base receives "" for both.
        /// </summary>
        public DalEmt18(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName = "emt18";
        }
        /// <summary>
        /// Chains through the two-argument constructor with connection number 0, ending in the
        /// four-argument constructor.
        /// </summary>
        public DalEmt18(string stConnectionString)
            : this(stConnectionString, 0)
        {
            stTableName = "emt18";
        }
        #endregion Constructors
        #region Sqls
        /// <summary>
        /// Trims the value and doubles each single quote so it can sit inside a '...' SQL or filter
        /// literal, e.g. " O'Neil " becomes "O''Neil". A null argument throws
        /// NullReferenceException from Trim.
        /// </summary>
        private static string QuoteValue(string stValue)
        {
            return stValue.Trim().Replace("'", "''");
        }
        /// <summary>
        /// Shared head of every inventory query: it selects all columns from the table and
        /// restricts zover to the value the server function ecz00_e_parm returns for the given key.
        /// </summary>
        private string BuildInventoryForItemSql(string stZoverParm)
        {
            string stSql = "SELECT *";
            stSql += " FROM " + TableName.Trim();
            // The conditions appended after this begin with " AND", so BuildWhereConcHevra must
            // yield a WHERE clause with at least one condition for the SQL to be valid.
            stSql += base.BuildWhereConcHevra();
            // The year argument is today's calendar year as a number string, so the same call can
            // select a different zover after the year changes. The key is only trimmed, not
            // quote-escaped, so it must not contain a single quote.
            stSql = stSql + " AND zover = Trim(ecz00_e_parm('me',conc,hevra,'" + DateTime.Today.Year +
                "','" + stZoverParm.Trim() + "'))";
            return stSql;
        }
        protected string BuildInventoryForItemAtStoreRoomSql(string stStoreRoom, string stItem)
        {
            // Uses the item-and-storeroom key for zover, then filters on parit and machsan with
            // escaped literals.
            string stSql = BuildInventoryForItemSql("צובר-פריט-מחסן");
            stSql = stSql + " AND parit='" + QuoteValue(stItem) + "'";
            stSql = stSql + " AND machsan='" + QuoteValue(stStoreRoom) + "'";
            return stSql;
        }
        protected string BuildInventoryForItemAtLocalizationInStoreRoomSql(string stStoreRoom, string stLocalization, string stItem)
        {
            // Same as the storeroom query but with its own zover key and an added itur condition.
            string stSql = BuildInventoryForItemSql("צובר-פריט-מחסן-איתור");
            stSql = stSql + " AND parit='" + QuoteValue(stItem) + "'";
            stSql = stSql + " AND machsan='" + QuoteValue(stStoreRoom) + "'";
            stSql = stSql + " AND itur='" + QuoteValue(stLocalization) + "'";
            return stSql;
        }
        protected string BuildInventoryForItemAtStoreRoomShelfSql(string stStoreRoom, string stShelf, string stItem)
        {
            // Same as the storeroom query but with its own zover key and an added atzva condition.
            string stSql = BuildInventoryForItemSql("צובר-פריט-מחסן-אצווה");
            stSql = stSql + " AND parit='" + QuoteValue(stItem) + "'";
            stSql = stSql + " AND machsan='" + QuoteValue(stStoreRoom) + "'";
            stSql = stSql + " AND atzva='" + QuoteValue(stShelf) + "'";
            return stSql;
        }
        protected string BuildInventoryForItemAtLocalizationInStoreRoomShelfSql(string stStoreRoom,
            string stLocalization, string stShelf, string stItem)
        {
            // Adds both atzva and itur under a fourth zover key; the order of the AND conditions
            // does not affect the result.
            string stSql = BuildInventoryForItemSql("צובר-פר-מח-אתור-אצוה");
            stSql = stSql + " AND parit='" + QuoteValue(stItem) + "'";
            stSql = stSql + " AND machsan='" + QuoteValue(stStoreRoom) + "'";
            stSql = stSql + " AND atzva='" + QuoteValue(stShelf) + "'";
            stSql = stSql + " AND itur='" + QuoteValue(stLocalization) + "'";
            return stSql;
        }
        #endregion Sqls
        #region Methods
        #region Sum machine
        #region Functions returning Double
        /// <returns>
        /// double.NaN when didn't find anything
        /// </returns>
        public double GetInventoryForItemAtStoreRoom(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName
            , string stStoreRoom, string stItem)
        {
            // Core storeroom lookup. It runs the built SQL with the given connection number and
            // data type, loads the result into a DataSet table named stDsTableName, and reads
            // kamut_sofit from the row matching the filter below.
            DataManage dm = DataManage.Default;
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildInventoryForItemAtStoreRoomSql(stStoreRoom, stItem), TableName
                , stDsTableName);
            // The row filter repeats the item and storeroom conditions with the same escaping. The
            // result is text, so a non-numeric or missing value is handled by the TryParse below.
            string stValue = dm.GetFieldFromDataSet(ds, "parit='" + QuoteValue(stItem)
                + "' and machsan='" + QuoteValue(stStoreRoom) + "'", "kamut_sofit");
            double iValue = 0;
            // Double.TryParse uses the current culture, so a value such as "12.5" parses only
            // where '.' is the decimal separator. Any failure yields NaN rather than 0, which lets
            // callers tell "no value" from a zero quantity.
            if (Double.TryParse(stValue, out iValue))
                return iValue;
            else
                return double.NaN;

        }
        /// <summary>
        /// Uses connection 0 and the caller's data type, with no secondary retry.
        /// </summary>
        public double GetInventoryForItemAtStoreRoom(DataManage.DataTypes dt, string stDsTableName, string stStoreRoom
            , string stItem)
        {
            return GetInventoryForItemAtStoreRoom(0, dt, stDsTableName, stStoreRoom, stItem);
        }

        /// <summary>
        /// Uses connection 0 and DataSet table "data", with no secondary retry.
        /// </summary>
        public double GetInventoryForItemAtStoreRoom(DataManage.DataTypes dt, string stStoreRoom, string stItem)
        {
            return GetInventoryForItemAtStoreRoom(dt, "data"
                , stStoreRoom, stItem);
        }
        /// <returns>
        /// double.NaN when didn't find anything
        /// </returns>
        public double GetInventoryForItemAtStoreRoom(int iConnectionNumber, string stDsTableName
            , string stStoreRoom, string stItem)
        {
            double fRc = 0;
            fRc = GetInventoryForItemAtStoreRoom(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stStoreRoom, stItem);
            // NaN == NaN is false in C#, but double.NaN.CompareTo(NaN) returns 0, so this test
            // detects a NaN result. A real 0 from the first lookup is kept and does not trigger
            // the retry with SecondaryDataType.
            if (double.NaN.CompareTo(fRc) == 0)
                fRc = GetInventoryForItemAtStoreRoom(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName, stStoreRoom, stItem);
            return fRc;
        }
        public double GetInventoryForItemAtStoreRoom(int iConnectionNumber
            , string stStoreRoom, string stItem)
        {
            // Defaults the DataSet table name to "data" and keeps the primary-then-secondary
            // retry.
            return GetInventoryForItemAtStoreRoom(iConnectionNumber
                , "data", stStoreRoom, stItem);
        }
        public double GetInventoryForItemAtStoreRoom( string stStoreRoom, string stItem)
        {
            // Connection 0 and table "data", via the retrying overload.
            return GetInventoryForItemAtStoreRoom( 0, stStoreRoom, stItem);
        }
        public double GetInventoryForItemAtStoreRoom(string stDsTableName
             , string stStoreRoom, string stItem)
        {
            // Connection 0 with the caller's DataSet table name, via the retrying overload.
            return GetInventoryForItemAtStoreRoom(0, stDsTableName, stStoreRoom, stItem);
        }

        public double GetInventoryForItemAtLocalizationInStoreRoom(int iConnectionNumber
        , DataManage.DataTypes dt, string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem)
        {
            DataManage dm = DataManage.Default;
            // Core itur lookup. It follows the same flow as the storeroom version, with itur added
            // to both the SQL and the row filter.
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildInventoryForItemAtLocalizationInStoreRoomSql(stStoreRoom, stLocalization, stItem), TableName, stDsTableName);
            string stValue = dm.GetFieldFromDataSet(ds, "parit='" + QuoteValue(stItem)
                + "' and machsan='" + QuoteValue(stStoreRoom) + "' and itur='" + QuoteValue(stLocalization) + "'", "kamut_sofit");
            double iValue = 0;
            if (Double.TryParse(stValue, out iValue))
                return iValue;
            else
                return double.NaN;

        }
        public double GetInventoryForItemAtLocalizationInStoreRoom(DataManage.DataTypes dt
            , string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem)
        {
            // Connection 0, caller's data type, no retry.
            return GetInventoryForItemAtLocalizationInStoreRoom(0, dt, stDsTableName, stStoreRoom, stLocalization, stItem);
        }

        public double GetInventoryForItemAtLocalizationInStoreRoom(DataManage.DataTypes dt
            , string stStoreRoom
            , string stLocalization, string stItem)
        {
            return GetInventoryForItemAtLocalizationInStoreRoom(dt, "data"
                , stStoreRoom, stLocalization, stItem);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoom(int iConnectionNumber
            , string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem)
        {
            double fRc = 0;
            // Tries the primary data type, then the secondary one when the CompareTo test shows
            // NaN.
            fRc = GetInventoryForItemAtLocalizationInStoreRoom(iConnectionNumber, DataManage.Default.DataType, stDsTableName
                , stStoreRoom, stLocalization, stItem);
            if (double.NaN.CompareTo(fRc) == 0)
                fRc = GetInventoryForItemAtLocalizationInStoreRoom(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName,
                stStoreRoom, stLocalization, stItem);
            return fRc;
        }
        public double GetInventoryForItemAtLocalizationInStoreRoom(int iConnectionNumber
           , string stStoreRoom
           , string stLocalization, string stItem)
        {
            // Defaults the DataSet table name to "data" and keeps the retry.
            return GetInventoryForItemAtLocalizationInStoreRoom(iConnectionNumber
                , "data", stStoreRoom, stLocalization, stItem);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoom(
              string stStoreRoom
           , string stLocalization, string stItem)
        {
            return GetInventoryForItemAtLocalizationInStoreRoom(0, stStoreRoom, stLocalization, stItem);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoom(string stDsTableName
            , string stStoreRoom
           , string stLocalization, string stItem)
        {
            return GetInventoryForItemAtLocalizationInStoreRoom(0, stDsTableName, stStoreRoom, stLocalization, stItem);
        }

        public double GetInventoryForItemAtStoreRoomShelf(int iConnectionNumber
            , DataManage.DataTypes dt, string stDsTableName
            , string stStoreRoom, string stShelf, string stItem)
        {
            DataManage dm = DataManage.Default;
            // Core atzva lookup. The SQL restricts atzva, but the row filter below matches only
            // parit and machsan, so the atzva narrowing comes from the query alone.
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildInventoryForItemAtStoreRoomShelfSql(stStoreRoom, stShelf, stItem)
                , TableName, stDsTableName);
            string stValue = dm.GetFieldFromDataSet(ds, "parit='" + QuoteValue(stItem)
                + "' and machsan='" + QuoteValue(stStoreRoom) + "'", "kamut_sofit");
            double iValue = 0;
            if (Double.TryParse(stValue, out iValue))
                return iValue;
            else
                return double.NaN;

        }
        public double GetInventoryForItemAtStoreRoomShelf(DataManage.DataTypes dt, string stDsTableName
            , string stStoreRoom, string stShelf, string stItem)
        {
            // Connection 0, caller's data type, no retry.
            return GetInventoryForItemAtStoreRoomShelf(0, dt, stDsTableName, stStoreRoom, stShelf, stItem);
        }
        public double GetInventoryForItemAtStoreRoomShelf
            (DataManage.DataTypes dt
            , string stStoreRoom, string stShelf, string stItem)
        {
            return GetInventoryForItemAtStoreRoomShelf(dt, "data", stStoreRoom, stShelf, stItem);
        }


        public double GetInventoryForItemAtStoreRoomShelf(int iConnectionNumber, 
             string stDsTableName
            , string stStoreRoom, string stShelf, string stItem)
        {
            double fRc = 0;
            // Primary data type first, then the secondary one if the result is NaN.
            fRc = GetInventoryForItemAtStoreRoomShelf(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stStoreRoom, stShelf, stItem);
            if (double.NaN.CompareTo(fRc) == 0)
                fRc = GetInventoryForItemAtStoreRoomShelf(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName, stStoreRoom, stShelf, stItem);
            return fRc;
        }
        public double GetInventoryForItemAtStoreRoomShelf(int iConnectionNumber
            , string stStoreRoom, string stShelf, string stItem)
        {
            return GetInventoryForItemAtStoreRoomShelf(iConnectionNumber
                 , "data", stStoreRoom, stShelf, stItem);
        }
        public double GetInventoryForItemAtStoreRoomShelf(string stStoreRoom, string stShelf, string stItem)
        {
            // Connection 0 and table "data", via the retrying overload.
            return GetInventoryForItemAtStoreRoomShelf(0, stStoreRoom, stShelf, stItem);
        }

        public double GetInventoryForItemAtStoreRoomShelf(string stDsTableName
            , string stStoreRoom, string stShelf, string stItem)
        {
            return GetInventoryForItemAtStoreRoomShelf(0, stDsTableName, stStoreRoom, stShelf, stItem);
        }

        /// <summary>
        /// Core lookup with both itur and atzva. Unlike the SQL builder, its parameters take stItem
        /// before stShelf, so callers must pass the item first.
        /// </summary>
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(int iConnectionNumber
        , DataManage.DataTypes dt, string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem, string stShelf)
        {
            DataManage dm = DataManage.Default;
            DataSet ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildInventoryForItemAtLocalizationInStoreRoomShelfSql(stStoreRoom, stLocalization, stShelf, stItem)
                , TableName, stDsTableName);
            // The filter repeats all four conditions, matching the SQL restrictions.
            string stValue = dm.GetFieldFromDataSet(ds, "parit='" + QuoteValue(stItem)
                + "' and machsan='" + QuoteValue(stStoreRoom) + "' and itur='" + QuoteValue(stLocalization) + "' and atzva='" + QuoteValue(stShelf) + "'", "kamut_sofit");
            double iValue = 0;
            if (Double.TryParse(stValue, out iValue))
                return iValue;
            else
                return double.NaN;

        }
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(DataManage.DataTypes dt,
            string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem, string stShelf)
        {
            // Connection 0, caller's data type, no retry; the item-before-shelf parameter order is
            // kept.
            return GetInventoryForItemAtLocalizationInStoreRoomShelf(0, dt, stDsTableName, stStoreRoom, stLocalization, stItem, stShelf);
        }

        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(DataManage.DataTypes dt
            , string stStoreRoom
            , string stLocalization, string stItem, string stShelf)
        {
            return GetInventoryForItemAtLocalizationInStoreRoomShelf(dt, "data"
                , stStoreRoom, stLocalization, stItem, stShelf);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(int iConnectionNumber,
             string stDsTableName, string stStoreRoom
            , string stLocalization, string stItem, string stShelf)
        {
            double fRc = 0;
            // Primary data type first, then the secondary one when the CompareTo test shows NaN.
            fRc = GetInventoryForItemAtLocalizationInStoreRoomShelf(iConnectionNumber, DataManage.Default.DataType, stDsTableName
                , stStoreRoom, stLocalization, stItem, stShelf);
            if (double.NaN.CompareTo(fRc) == 0)
                fRc = GetInventoryForItemAtLocalizationInStoreRoomShelf(iConnectionNumber, DataManage.Default.SecondaryDataType, stDsTableName
                    , stStoreRoom, stLocalization, stItem, stShelf);
            return fRc;
        }
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(int iConnectionNumber
           , string stStoreRoom
           , string stLocalization, string stItem, string stShelf)
        {
            return GetInventoryForItemAtLocalizationInStoreRoomShelf(iConnectionNumber
                , "data", stStoreRoom, stLocalization, stItem, stShelf);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(
              string stStoreRoom
           , string stLocalization, string stItem, string stShelf)
        {
            // Connection 0 and table "data", via the retrying overload.
            return GetInventoryForItemAtLocalizationInStoreRoomShelf(0, stStoreRoom, stLocalization, stItem, stShelf);
        }
        public double GetInventoryForItemAtLocalizationInStoreRoomShelf(string stDsTableName
            , string stStoreRoom
           , string stLocalization, string stItem, string stShelf)
        {
            // Connection 0 with the caller's DataSet table name, via the retrying overload.
            return GetInventoryForItemAtLocalizationInStoreRoomShelf(0, stDsTableName, stStoreRoom, stLocalization, stItem, stShelf);
        }

        #endregion Functions returning Double
        #endregion Sum machine
        #endregion Methods
    }
}
