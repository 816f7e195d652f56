/*
 * Data access for the emt03 table: it builds SELECT text and hands it to the shared
 * DataManage.Default to run, returning a DataSet. Every constructor sets stTableName to "emt03".
 * The base class's BuildSelByConcHevra narrows each query; the store-room methods also add a
 * machsan condition. The GetAllStoreRooms and GetStoreRoomDs overloads differ only in which
 * connection number, data type and DataSet table name they pass on.
 */
using System;
using System.Data;
using DataProperty;
using DataTreatment;

namespace SelreTor
{
    public class DalEmt03 : nsDataAssistant.DataAssistant
    {
        private static DalEmt03 m_Default;

        /// <summary>
        /// Built lazily on first access with the parameterless constructor, so it gets the base
        /// class defaults and no connection of its own.
        /// </summary>
        public static DalEmt03 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEmt03();
                return m_Default;
            }
        }

        /// <summary>
        /// Chains to the four-argument constructor with empty conc and hevra strings.
        /// </summary>
        public DalEmt03(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "") { stTableName = "emt03"; }

        public DalEmt03()
            : base() { stTableName = "emt03"; }

        public DalEmt03(string stConc, string stHevra)
            : base(stConc, stHevra) { stTableName = "emt03"; }

        public DalEmt03(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            connections cnConnection = new connections(stConnectionString, iConnectionNumber);
            // The connection goes onto the DataManage singleton, so it applies to every later
            // query made through DataManage.Default, not only to this instance's queries.
            DataManage.Default.cnObj = cnConnection;
            stTableName = "emt03";
        }

        public DalEmt03(string stConnectionString)
            : this(stConnectionString, 0) { stTableName = "emt03"; }


        protected string BuildStoreRoomSql(string stStoreRoom)
        {
            // A null store room becomes an empty string, and single quotes are doubled so the
            // value stays inside the SQL literal; for example, A'1 gives " AND machsan = 'A''1'".
            string stQuery = " AND machsan = '" + (stStoreRoom ?? "").Replace("'", "''") + "'";
            stQuery = BuildSelByConcHevra(stTableName, stQuery);

            return stQuery;
        }


        /// <summary>
        /// The same as the store-room query but with no extra condition, so it returns every row
        /// that the conc/hevra filter allows.
        /// </summary>
        private string BuildAllStoreRoomsSql()
        {
            string stQuery = BuildSelByConcHevra(stTableName);

            return stQuery;
        }



        /// <summary>
        /// The stTableName argument is passed along with the optional DataSet table name.
        /// </summary>
        public DataSet GetAllStoreRooms(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildAllStoreRoomsSql(), stTableName, stDsTableName);
        }
        public DataSet GetAllStoreRooms(int iConnectionNumber, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllStoreRoomsSql(), stTableName, stDsTableName);
        }
        public DataSet GetAllStoreRooms(int iConnectionNumber)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildAllStoreRoomsSql());
        }
        public DataSet GetAllStoreRooms(DataManage.DataTypes dt, string stDsTableName)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllStoreRoomsSql(), stTableName, stDsTableName);
        }
        public DataSet GetAllStoreRooms(DataManage.DataTypes dt)
        {
            return DataManage.Default.GetDataSet(dt, BuildAllStoreRoomsSql(), stTableName);
        }



        /// <summary>
        /// These overloads mirror GetAllStoreRooms, but each one rebuilds the machsan-filtered
        /// query on every call.
        /// </summary>
        public DataSet GetStoreRoomDs(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildStoreRoomSql(stStoreRoom), stTableName, stDsTableName);
        }
        public DataSet GetStoreRoomDs(int iConnectionNumber, string stDsTableName, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildStoreRoomSql(stStoreRoom), stTableName, stDsTableName);
        }
        public DataSet GetStoreRoomDs(int iConnectionNumber, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildStoreRoomSql(stStoreRoom), stTableName);
        }
        public DataSet GetStoreRoomDs(DataManage.DataTypes dt, string stDsTableName, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(dt, BuildStoreRoomSql(stStoreRoom), stTableName, stDsTableName);
        }
        public DataSet GetStoreRoomDs(DataManage.DataTypes dt, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(dt, BuildStoreRoomSql(stStoreRoom), stTableName);
        }
        public DataSet GetStoreRoomDs(string stDsTableName, string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(BuildStoreRoomSql(stStoreRoom), stTableName, stDsTableName);
        }
        public DataSet GetStoreRoomDs(string stStoreRoom)
        {
            return DataManage.Default.GetDataSet(BuildStoreRoomSql(stStoreRoom), stTableName);
        }
    }
}
