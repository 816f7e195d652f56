/*
 * Reads rows of the ect36 table through the shared DataManage.Default helper and returns them
 * either as a whole DataSet or as one description string. Each public method builds its query text
 * with a private helper and passes it to one of the DataManage.Default.GetDataSet overloads, along
 * with whichever connection number, data type and DataSet table name the caller supplies. The many
 * public overloads only fill in defaults: connection 0, DataManage.Default.DataType and the
 * DataSet table name "data". The longest constructor also replaces the connection object held by
 * DataManage.Default, so it affects every later call on that shared helper, not only this
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataTreatment;
using DataProperty;
using nsDataAssistant;

namespace SelreTor
{
	public class DalEct36:DataAssistant
	{
        private static DalEct36 m_Default;

        /// <summary>
        /// Created on first read with the parameterless constructor and then reused, so it carries
        /// whatever conc and hevra values that base constructor leaves.
        /// </summary>
        public static DalEct36 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEct36();
                return m_Default;
            }
        } // Default

        /// <summary>
        /// Wraps the connection string and number in a connections object and installs it as
        /// DataManage.Default.cnObj; the conc and hevra values go to the base constructor.
        /// </summary>
        public DalEct36(string stConnectionString, int iConnectionNumber, string stConc, string stHevra) : base(stConc, stHevra)
        {
            connections cDbCon = new connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = cDbCon;
            
            stTableName = "ect36";
        }

        public DalEct36() : base()
        {
            stTableName = "ect36";
        }
        
        public DalEct36(string stConc, string stHevra) : base(stConc, stHevra)
        {
            stTableName = "ect36";
        }

        /// <summary>
        /// Passes empty conc and hevra values to the four-argument constructor, which already
        /// installs the connection; the one-argument constructor below chains here with connection
        /// number 0.
        /// </summary>
        public DalEct36(string stConnectionString, int iConnectionNumber):this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName = "ect36";
        }

        public DalEct36(string stConnectionString):this(stConnectionString, 0)
        {
            stTableName = "ect36";
        }

        /// <summary>
        /// Doubles each single quote so the value stays one literal, both in the SQL text and in
        /// the DataTable.Select filter; for example O'Hara becomes O''Hara. A null value becomes an
        /// empty string.
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            if (stValue == null)
                return "";

            return stValue.Replace("'", "''");
        }

        /// <summary>
        /// The clause from BuildWhereConcHevra must already open a WHERE with a condition, because
        /// both filters below are appended with AND.
        /// </summary>
        private string BuildMokedDescriptionSql(string stKodTnua, string stMoked)
        {
            string stSql = "SELECT *";
            stSql += " FROM " + stTableName;
            stSql += BuildWhereConcHevra();
            stSql += " AND kod_tnua='" + EscapeQuotes(stKodTnua) + "'";
            stSql += " AND moked='" + EscapeQuotes(stMoked) + "'";

            return stSql;
        }
        
        private string BuildSelAllMokdim()
        {
            string stSql;

            stSql = BuildSelByConcHevra(stTableName);

            return stSql;
        }
        
        public DataSet GetAllMokdim(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, stSql, stTableName, stDsTableName);

            return ds;
        }
        
        public DataSet GetAllMokdim(int iConnectionNumber, DataManage.DataTypes dt)
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, stSql, stTableName);

            return ds;
        }

        public DataSet GetAllMokdim(DataManage.DataTypes dt, string stDsTableName)
        {
            return GetAllMokdim(0, dt, stDsTableName);
        }

        public DataSet GetAllMokdim(int iConnectionNumber, string stDsTableName)
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            ds = DataManage.Default.GetDataSet(iConnectionNumber, stSql, stTableName, stDsTableName);

            return ds;
        }
        
        public DataSet GetAllMokdim(string stDsTableName)
        {
            return GetAllMokdim(0, stDsTableName);
        }
        
        public DataSet GetAllMokdim(int iConnectionNumber)
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            // This GetDataSet overload receives neither the source table name nor a DataSet table
            // name, unlike the overloads above.
            ds = DataManage.Default.GetDataSet(iConnectionNumber, stSql);

            return ds;
        }
        
        public DataSet GetAllMokdim()
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            // Uses the GetDataSet overload that takes no connection number and no data type.
            ds = DataManage.Default.GetDataSet(stSql, stTableName);

            return ds;
        }
        
        public DataSet GetAllMokdim(DataManage.DataTypes dt)
        {
            DataSet ds;
            string stSql;

            stSql = BuildSelAllMokdim();

            ds = DataManage.Default.GetDataSet(dt, stSql, stTableName);

            return ds;
        }
        
        /// <summary>
        /// Runs the query and returns an empty string if CheckDataSet rejects the named table.
        /// Otherwise it filters that table again by the same two values and returns the teur column
        /// of the first match as a string. It also returns an empty string when no row matches, so
        /// callers cannot tell a missing row from an empty or null teur.
        /// </summary>
        public string GetMokedDescription(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stKodTnua, string stMoked)
        {
            DataSet ds;
            string stSql;
            bool bOk;
            DataRow[] dr;
            
            stSql = BuildMokedDescriptionSql(stKodTnua, stMoked);
            
            ds = DataManage.Default.GetDataSet(iConnectionNumber, dt, stSql, stTableName, stDsTableName);
            
            bOk = CheckDataSet(ds, stDsTableName);
            if (!bOk)
                return "";

            // Only the first matching row is used; if the two values match several rows, the rest
            // are ignored.
            dr = ds.Tables[stDsTableName].Select("moked='" + EscapeQuotes(stMoked) + "' and kod_tnua='" + EscapeQuotes(stKodTnua) + "'");
            bOk = (dr.Length != 0);
            if (!bOk)
                return "";
            
            return dr[0]["teur"].ToString();
        }
        
        public string GetMokedDescription(DataManage.DataTypes dt, string stDsTableName, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(0, dt, stDsTableName, stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(string stDsTableName, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(0, DataManage.Default.DataType, stDsTableName, stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(string stKodTnua, string stMoked)
        {
            // Without a table name the result table is called data, the same default the other
            // short overloads use.
            return GetMokedDescription(0, DataManage.Default.DataType, "data", stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(int iConnectionNumber, string stDsTableName, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(iConnectionNumber, DataManage.Default.DataType, stDsTableName, stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(int iConnectionNumber, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(iConnectionNumber, DataManage.Default.DataType, "data", stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(DataManage.DataTypes dt, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(0, dt, "data", stKodTnua, stMoked);
        }
        
        public string GetMokedDescription(int iConnectionNumber, DataManage.DataTypes dt, string stKodTnua, string stMoked)
        {
            return GetMokedDescription(iConnectionNumber, dt, "data", stKodTnua, stMoked);
        }
    } // DalEct36
} // SelreTor
