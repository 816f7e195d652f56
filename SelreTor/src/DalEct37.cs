/*
 * Looks up the "moked" value stored in table ect37 for a given user name and kod_tnua, within the
 * current conc and hevra. Every overload ends in one of the two core GetDefaultMokedToUser
 * methods. Missing arguments default to connection 0 and dataset table "data". Both core methods
 * build SQL with BuildMokedToUserSql, load a DataSet through DataManage.Default, then read the
 * "moked" field from it. Constructors that take a connection string replace the connection shared
 * by every DataManage.Default caller.
 */
using System;
using System.Data;
using nsDataAssistant;
using DataProperty;

namespace SelreTor
{
    public class DalEct37: DataAssistant
    {
        /// <summary>
        /// Created on the first read of Default with the parameterless constructor, so it is not
        /// tied to any conc or hevra.
        /// </summary>
        private static DalEct37 m_Default;

        public static DalEct37 Default
        {
            get
            {
                if (m_Default == null) m_Default = new DalEct37();
                return m_Default;
            }
        }    

        public DalEct37(string stConnectionString, int iConnectionNumber, string stConc, string stHevra): base(stConc, stHevra)
        {
            // Assigning cnObj on the shared DataManage.Default switches the connection for all
            // other callers too.
            DataProperty.connections conn = new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = conn;

            stTableName = "ect37";
        }

        public DalEct37()
        {
            stTableName = "ect37";
        }

        public DalEct37(string stConc, string stHevra) : base(stConc, stHevra)
        {
            stTableName = "ect37";
        }
        
        /// <summary>
        /// Chains with empty conc and hevra values.
        /// </summary>
        public DalEct37(string stConnectionString, int iConnectionNumber) : this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName = "ect37";
        }

        public DalEct37(string stConnectionString) : this(stConnectionString, 0)
        {
            stTableName = "ect37";
        }
        /// <summary>
        /// Extends the statement from BuildSelByConcHevra with both values trimmed and single
        /// quotes doubled, so " O'Hara " becomes 'O''Hara'.
        /// </summary>
        private string BuildMokedToUserSql(string stUser, string stKodTnua)
        {
            string stSql = BuildSelByConcHevra(TableName);
            stSql += " AND user_name='" + stUser.Trim().Replace("'", "''") + "'";
            stSql += " AND kod_tnua='" + stKodTnua.Trim().Replace("'", "''") + "'";

            return stSql;
        }

        public string GetDefaultMokedToUser(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stUser, string stKodTnua)
        {
            DataSet ds = (DataManage.Default).GetDataSet(iConnectionNumber, dt, BuildMokedToUserSql(stUser, stKodTnua), TableName, stDsTableName);
            // Database results are already filtered by the SQL, so no row filter is given. Xml
            // data gets the full filter again. Any other data type returns "".
            if (dt == DataManage.DataTypes.DataBase)
                return (DataManage.Default).GetFieldFromDataSet(ds, "", "moked");
            else
                return (dt == DataManage.DataTypes.Xml) ? (DataManage.Default).GetFieldFromDataSet(ds, "conc='" + Conc + "' and hevra='" + Hevra + "' and user_name='" + stUser.Trim().Replace("'", "''") +
                    "' and kod_tnua='" + stKodTnua.Trim().Replace("'", "''") + "'", "moked") : "";
        }

        public string GetDefaultMokedToUser(DataManage.DataTypes dt, string stDsTableName, string stUser, string stKodTnua)
        {
            return GetDefaultMokedToUser(0, dt, stDsTableName, stUser, stKodTnua);
        }
        public string GetDefaultMokedToUser(DataManage.DataTypes dt, string stUser, string stKodTnua)
        {
            return GetDefaultMokedToUser(dt, "data", stUser, stKodTnua);
        }
        public string GetDefaultMokedToUser(int iConnectionNumber, string stDsTableName, string stUser, string stKodTnua)
        {
            // This overload always applies the full row filter, whatever the data source.
            DataSet ds = (DataManage.Default).GetDataSet(iConnectionNumber, BuildMokedToUserSql(stUser, stKodTnua), TableName, stDsTableName);
            return (DataManage.Default).GetFieldFromDataSet(ds, "conc='" + Conc + "' and hevra='" + Hevra + "' and user_name='" + stUser.Trim().Replace("'", "''") +
                    "' and kod_tnua='" + stKodTnua.Trim().Replace("'", "''") + "'", "moked"); 
        }
        /// <summary>
        /// Uses dataset table "data".
        /// </summary>
        public string GetDefaultMokedToUser(int iConnectionNumber, string stUser, string stKodTnua)
        {
            return GetDefaultMokedToUser(iConnectionNumber, "data", stUser, stKodTnua);
        }
        /// <summary>
        /// Uses connection 0 and dataset table "data".
        /// </summary>
        public string GetDefaultMokedToUser(string stUser, string stKodTnua)
        {
            return GetDefaultMokedToUser(0, stUser, stKodTnua);
        }
        public string GetDefaultMokedToUser(string stDsTableName, string stUser, string stKodTnua)
        {
            return GetDefaultMokedToUser(0, stDsTableName, stUser, stKodTnua);
        }
    }
}
