/*
 * Reads rows of the ect06 table as user records through the shared DataManage.Default helper,
 * building SELECT text that filters by user name and password. The public calls form five groups:
 * the whole table, one user, one user plus password, a login check and password-blanked variants.
 * Each group narrows to one of the private GetEct06 or GetEct06WithOutPwd overloads, which differ
 * only in which of connection number, data type and result table name they pass on. Where a call
 * omits the result table name, the rows land in a table called "data", and the matching GetUserRow
 * overloads read that same name back. A constructor given a connection string replaces the
 * connection object on DataManage.Default, so it changes the connection seen by every other caller
 * of that shared helper, not just this instance.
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
  /// Data access class for table ect06; stTableName, inherited from DataAssistant, is the table
  /// name every built SELECT reads and is passed along to GetDataSet.
  /// </summary>
  public class DalEct06 : DataAssistant
  {
    /// <summary>
    /// Sets only the table name and leaves the connection on DataManage.Default untouched; the
    /// Default property creates its instance through this constructor.
    /// </summary>
    public DalEct06()
    {
      stTableName = "ect06";
    }
    /// <summary>
    /// Builds a connections object from the string and number and installs it as
    /// DataManage.Default.cnObj, replacing the connection for all code that goes through
    /// DataManage.Default.
    /// </summary>
    public DalEct06(string stConnectionString,int iConnectionNumber)
    {
      DataProperty.connections cn = new DataProperty.connections(stConnectionString, iConnectionNumber);
      DataProperty.DataManage.Default.cnObj = cn;
      stTableName = "ect06";
    }
    /// <summary>
    /// Chains with connection number 0, the same number the overloads below use when none is given.
    /// </summary>
    public DalEct06(string stConnectionString)
      : this ( stConnectionString, 0)
    {
      stTableName = "ect06";
    }




    /// <summary>
    /// Lazily created shared instance behind the Default property.
    /// </summary>
    private static DalEct06 m_Default;

    /// <summary>
    /// Returns one shared instance, created on first read with the parameterless constructor, so
    /// reading it does not change the connection.
    /// </summary>
    public static DalEct06 Default
    {
      get
      {
        if (m_Default == null)
          m_Default = new DalEct06();
        return m_Default;
      }
    }



    /// <summary>
    /// The private GetEct06 overloads forward to DataManage.Default.GetDataSet with the table name
    /// added; those without a connection number or data type leave that choice to DataManage.
    /// </summary>
    private DataSet GetEct06(string stSql, string stDsTableName)
    {
      return DataManage.Default.GetDataSet(stSql, stTableName, stDsTableName);
    }
    private DataSet GetEct06(DataManage.DataTypes dt, string stSql, string stDsTableName)
    {
      return DataManage.Default.GetDataSet(dt, stSql, stTableName, stDsTableName);
    }

    private DataSet GetEct06(int iConnectionNumber, string stSql,string stDsTableName)
    {
      return DataManage.Default.GetDataSet(iConnectionNumber, stSql, stTableName, stDsTableName);
    }
    private DataSet GetEct06(int iConnectionNumber, DataManage.DataTypes dt, string stSql,string stDsTableName)
    {
      return DataManage.Default.GetDataSet(iConnectionNumber, dt, stSql, stTableName, stDsTableName);
    }
    /// <summary>
    /// Unlike the other overloads, this one passes neither stTableName nor a result table name,
    /// only the connection number and the SQL text.
    /// </summary>
    private DataSet GetEct06(int iConnectionNumber, string stSql)
    {
      return DataManage.Default.GetDataSet(iConnectionNumber, stSql);
    }
    private DataSet GetEct06(int iConnectionNumber,DataManage.DataTypes dt, string stSql)
    {
      return DataManage.Default.GetDataSet(iConnectionNumber,dt, stSql,stTableName);
    }
    /// <summary>
    /// With no result table name given, the rows go into a table named "data".
    /// </summary>
    private DataSet GetEct06(string stSql)
    {
      return DataManage.Default.GetDataSet(stSql, stTableName, "data");
    }
    private DataSet GetEct06(DataManage.DataTypes dt, string stSql)
    {
      return DataManage.Default.GetDataSet(dt, stSql,stTableName);
    }

    /// <summary>
    /// Overloads without a connection number use connection 0, and those without a result table
    /// name use "data"; every chain ends in the four-argument overload below.
    /// </summary>
    private DataSet GetEct06WithOutPwd(string stSql, string stDsTableName)
    {
      return GetEct06WithOutPwd(0, stSql, stDsTableName);
    }
    private DataSet GetEct06WithOutPwd(DataManage.DataTypes dt, string stSql, string stDsTableName)
    {
      return GetEct06WithOutPwd(0, dt, stSql, stDsTableName);
    }
    private DataSet GetEct06WithOutPwd(string stSql)
    {
      return GetEct06WithOutPwd (0, stSql );
    }
    private DataSet GetEct06WithOutPwd(DataManage.DataTypes dt, string stSql)
    {
      return GetEct06WithOutPwd ( 0, dt, stSql );
    }
    private DataSet GetEct06WithOutPwd(int iConnectionNumber, string stSql)
    {
      return GetEct06WithOutPwd(iConnectionNumber, stSql, "data");
    }
    private DataSet GetEct06WithOutPwd(int iConnectionNumber, DataManage.DataTypes dt, string stSql)
    {
      return GetEct06WithOutPwd(iConnectionNumber, dt, stSql,"data");
    }
    /// <summary>
    /// Fetches the rows, then overwrites each row's password column with an empty string.
    /// AcceptChanges before BeginEdit and after EndEdit leaves each row in the Unchanged state, so
    /// the blanked values are not pending changes if the data set is later handed to a data adapter
    /// update. A result with no rows skips the loop and is returned as fetched.
    /// </summary>
    private DataSet GetEct06WithOutPwd(int iConnectionNumber, DataManage.DataTypes dt, string stSql, string stDsTableName)
    {
      DataSet ds = GetEct06(iConnectionNumber, dt, stSql,stDsTableName);
      if (ds.Tables[stDsTableName].Rows.Count > 0)
        for (int i = 0; i < ds.Tables[stDsTableName].Rows.Count; i++)
        {
          ds.Tables[stDsTableName].Rows[i].AcceptChanges();
          ds.Tables[stDsTableName].Rows[i].BeginEdit();
          ds.Tables[stDsTableName].Rows[i]["password"] = "";
          ds.Tables[stDsTableName].Rows[i].EndEdit();
          ds.Tables[stDsTableName].Rows[i].AcceptChanges();
        }
      return ds;
    }

    /// <summary>
    /// Uses DataManage.Default.DataType as the data type when the caller gives none.
    /// </summary>
    private DataSet GetEct06WithOutPwd(int iConnectionNumber, string stSql, string stDsTableName)
    {
      return GetEct06WithOutPwd(iConnectionNumber,DataManage.Default.DataType,stSql,stDsTableName);
    }



    /// <summary>
    /// The GetUserRow overloads return just the result table of the matching GetUser call; those
    /// without stDsTableName read the table "data", where GetUser puts rows when no name is passed.
    /// </summary>
    public DataTable GetUserRow(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber,dt,stUserName,stPwd,stDsTableName,ConvertPwd).Tables[stDsTableName];
    }
    public DataTable GetUserRow(DataManage.DataTypes dt, string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(dt,stUserName,stPwd,stDsTableName,ConvertPwd).Tables[stDsTableName];
    }
    public DataTable GetUserRow(DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(dt, stUserName, stPwd, ConvertPwd).Tables["data"];
    }
    public DataTable GetUserRow(string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(stUserName,stPwd,stDsTableName,ConvertPwd).Tables[stDsTableName];
    }
    public DataTable GetUserRow(int iConnectionNumber, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber, stUserName, stPwd, ConvertPwd).Tables["data"];
    }
    public DataTable GetUserRow(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber, dt, stUserName, stPwd, ConvertPwd).Tables["data"];
    }
    public DataTable GetUserRow(int iConnectionNumber, string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber, stUserName, stPwd,stDsTableName, ConvertPwd).Tables[stDsTableName];
    }
    public DataTable GetUserRow(string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(stUserName, stPwd, ConvertPwd).Tables["data"];
    }



    /// <summary>
    /// The GetAllUsers overloads select every row of the table with the unfiltered query from
    /// BulidSqlStr().
    /// </summary>
    public DataSet GetAllUsers(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
    {
      return GetEct06(iConnectionNumber, dt, BulidSqlStr(),stDsTableName);
    }
    public DataSet GetAllUsers(int iConnectionNumber,string stDsTableName)
    {
      return GetEct06(iConnectionNumber, BulidSqlStr(),stDsTableName);
    }
    public DataSet GetAllUsers(int iConnectionNumber, DataManage.DataTypes dt)
    {
      return GetEct06(iConnectionNumber, dt, BulidSqlStr());
    }
    public DataSet GetAllUsers(int iConnectionNumber)
    {
      return GetEct06(iConnectionNumber, BulidSqlStr());
    }
    public DataSet GetAllUsers(DataManage.DataTypes dt, string stDsTableName)
    {
      return GetEct06(dt, BulidSqlStr(),stDsTableName);
    }
    public DataSet GetAllUsers(string stDsTableName)
    {
      return GetEct06(BulidSqlStr(),stDsTableName);
    }
    public DataSet GetAllUsers(DataManage.DataTypes dt)
    {
      return GetEct06(dt, BulidSqlStr());
    }
    public DataSet GetAllUsers()
    {
      return GetEct06(BulidSqlStr());
    }
    /// <summary>
    /// Runs the caller's SQL text as given on connection i, through the GetEct06 overload that
    /// passes no table name; the parameter order here is SQL first, then connection.
    /// </summary>
    public DataSet GetAllUsers(string stSqlCmd,int i)
    {
      return GetEct06(i, stSqlCmd);
    }


    /// <summary>
    /// Same whole-table query as GetAllUsers, but every row comes back with its password column
    /// emptied.
    /// </summary>
    public DataSet GetAllUsersWithOutPwd(int iConnectionNumber)
    {
      return GetEct06WithOutPwd(iConnectionNumber, BulidSqlStr());
    }
    public DataSet GetAllUsersWithOutPwd(int iConnectionNumber, DataManage.DataTypes dt)
    {
      return GetEct06WithOutPwd(iConnectionNumber, dt, BulidSqlStr());
    }
    public DataSet GetAllUsersWithOutPwd(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, dt, BulidSqlStr(), stDsTableName);
    }
    public DataSet GetAllUsersWithOutPwd(int iConnectionNumber, string stDsTableName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, BulidSqlStr(), stDsTableName);
    }
    public DataSet GetAllUsersWithOutPwd(DataManage.DataTypes dt, string stDsTableName)
    {
      return GetEct06WithOutPwd(dt, BulidSqlStr(), stDsTableName);
    }
    public DataSet GetAllUsersWithOutPwd(string stDsTableName)
    {
      return GetEct06WithOutPwd(BulidSqlStr(), stDsTableName);
    }
    public DataSet GetAllUsersWithOutPwd(DataManage.DataTypes dt)
    {
      return GetEct06WithOutPwd(dt, BulidSqlStr());
    }
    public DataSet GetAllUsersWithOutPwd()
    {
      return GetEct06WithOutPwd(BulidSqlStr());
    }



    /// <summary>
    /// The GetUserDetails overloads filter on user_name only, so the returned rows include the
    /// stored password column unless the WithOutPwd variants are used.
    /// </summary>
    public DataSet GetUserDetails(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stUserName)
    {
      return GetEct06(iConnectionNumber, dt, BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetails(int iConnectionNumber, string stDsTableName, string stUserName)
    {
      return GetEct06(iConnectionNumber, BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetails(int iConnectionNumber, DataManage.DataTypes dt, string stUserName)
    {
      return GetEct06(iConnectionNumber, dt, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetails(int iConnectionNumber, string stUserName)
    {
      return GetEct06(iConnectionNumber, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetails(DataManage.DataTypes dt, string stDsTableName, string stUserName)
    {
      return GetEct06(dt, BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetails(string stDsTableName, string stUserName)
    {
      return GetEct06(BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetails(DataManage.DataTypes dt, string stUserName)
    {
      return GetEct06(dt, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetails(string stUserName)
    {
      return GetEct06(BulidSqlStr(stUserName));
    }

    /// <summary>
    /// Same user_name filter as GetUserDetails, with the password column emptied in every returned
    /// row.
    /// </summary>
    public DataSet GetUserDetailsWithOutPwd(int iConnectionNumber, string stUserName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetailsWithOutPwd(int iConnectionNumber, DataManage.DataTypes dt, string stUserName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, dt, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetailsWithOutPwd(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stUserName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, dt, BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetailsWithOutPwd(int iConnectionNumber, string stDsTableName, string stUserName)
    {
      return GetEct06WithOutPwd(iConnectionNumber, BulidSqlStr(stUserName), stDsTableName);
    }
    public DataSet GetUserDetailsWithOutPwd(DataManage.DataTypes dt, string stDsTableName, string stUserName)
    {
      return GetEct06WithOutPwd(dt, BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetailsWithOutPwd(string stDsTableName, string stUserName)
    {
      return GetEct06WithOutPwd(BulidSqlStr(stUserName),stDsTableName);
    }
    public DataSet GetUserDetailsWithOutPwd(DataManage.DataTypes dt, string stUserName)
    {
      return GetEct06WithOutPwd(dt, BulidSqlStr(stUserName));
    }
    public DataSet GetUserDetailsWithOutPwd(string stUserName)
    {
      return GetEct06WithOutPwd(BulidSqlStr(stUserName));
    }

    /// <summary>
    /// When ConvertPwd is true, the supplied password goes through GetLordenixPwd and is matched
    /// against the stored column in that converted form; otherwise the text is compared as given.
    /// For example, "ab" with ConvertPwd becomes "~}" in the WHERE clause.
    /// </summary>
    public DataSet GetUser(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd,string stDsTableName, bool ConvertPwd)
    {
      if ( ConvertPwd )
        return GetEct06(iConnectionNumber, dt, BulidSqlStr(stUserName, GetLordenixPwd(stPwd)),stDsTableName);
      return GetEct06(iConnectionNumber, dt, BulidSqlStr(stUserName, stPwd),stDsTableName);
    }
    /// <summary>
    /// Takes the data type from DataManage.Default.DataType.
    /// </summary>
    public DataSet GetUser(int iConnectionNumber, string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber,DataManage.Default.DataType,stUserName ,stPwd,stDsTableName,ConvertPwd);
    }
    /// <summary>
    /// Unlike its siblings, this overload passes no connection number, so DataManage picks the
    /// connection; the three-argument overload further down goes through connection 0 instead.
    /// </summary>
    public DataSet GetUser(string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      if ( ConvertPwd )
        return GetEct06(BulidSqlStr(stUserName, GetLordenixPwd(stPwd)),stDsTableName);
      return GetEct06(BulidSqlStr(stUserName, stPwd),stDsTableName);
    }
    /// <summary>
    /// Uses connection 0.
    /// </summary>
    public DataSet GetUser(DataManage.DataTypes dt, string stUserName, string stPwd, string stDsTableName, bool ConvertPwd)
    {
      return GetUser(0, dt, stUserName, stPwd, stDsTableName, ConvertPwd);
    }
    /// <summary>
    /// Puts the rows into the result table "data".
    /// </summary>
    public DataSet GetUser(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber, dt, stUserName, stPwd, "data", ConvertPwd);
    }
    public DataSet GetUser(int iConnectionNumber, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(iConnectionNumber, stUserName, stPwd, "data", ConvertPwd);
    }
    public DataSet GetUser(DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return GetUser(0, dt, stUserName, stPwd, "data", ConvertPwd);
    }
    /// <summary>
    /// Goes through connection 0, DataManage.Default.DataType and result table "data".
    /// </summary>
    public DataSet GetUser(string stUserName, string stPwd, bool ConvertPwd )
    {
      return GetUser(0,stUserName, stPwd, ConvertPwd);
    }







    /// <summary>
    /// ValidateUser runs the user-and-password query and returns what CheckDataSet, from the base
    /// class, reports for the result; overloads that take a result table name pass it on to
    /// CheckDataSet.
    /// </summary>
    public bool ValidateUser(int iConnectionNumber, string stUserName, string stPwd,string stDsTableName, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(iConnectionNumber, stUserName, stPwd, stDsTableName, ConvertPwd),stDsTableName);
    }
    public bool ValidateUser(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd,string stDsTableName, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(iConnectionNumber, dt, stUserName, stPwd, stDsTableName, ConvertPwd),stDsTableName);
    }
    public bool ValidateUser(string stUserName, string stPwd,string stDsTableName, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(stUserName, stPwd, stDsTableName, ConvertPwd),stDsTableName);
    }
    public bool ValidateUser(DataManage.DataTypes dt, string stUserName, string stPwd,string stDsTableName, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(dt, stUserName, stPwd, stDsTableName, ConvertPwd),stDsTableName);
    }
  
  
    /// <summary>
    /// These overloads pass only the data set to CheckDataSet; their rows sit in the table "data".
    /// </summary>
    public bool ValidateUser(int iConnectionNumber, DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(iConnectionNumber, dt, stUserName, stPwd, ConvertPwd));
    }
    public bool ValidateUser(int iConnectionNumber, string stUserName, string stPwd, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(iConnectionNumber, stUserName, stPwd, ConvertPwd));
    }
    public bool ValidateUser(DataManage.DataTypes dt, string stUserName, string stPwd, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(dt, stUserName, stPwd, ConvertPwd));
    }
    public bool ValidateUser(string stUserName, string stPwd, bool ConvertPwd)
    {
      return CheckDataSet(GetUser(stUserName, stPwd, ConvertPwd));
    }


    /// <summary>
    /// Appends the password test to the user-name query, giving SELECT * FROM ect06 WHERE
    /// user_name='...' AND password='...'; both values pass through EscapeSqlValue first.
    /// </summary>
    private string BulidSqlStr(string stUserName, string stPwd)
    {
      string sStr= BulidSqlStr(stUserName);
      sStr += " AND password='" + EscapeSqlValue(stPwd) + "'";
      return sStr;
    }
    /// <summary>
    /// For example, the user O'Neil gives WHERE user_name='O''Neil'.
    /// </summary>
    private string BulidSqlStr(string stUserName)
    {
      string sStr= BulidSqlStr();
      sStr += " WHERE user_name='" + EscapeSqlValue(stUserName) + "'";
      return sStr;
    }
    /// <summary>
    /// Base query shared by every builder; it always selects all columns.
    /// </summary>
    private string BulidSqlStr()
    {
      string sStr = "SELECT * FROM " + stTableName;
      return sStr;
    }

    /// <summary>
    /// Doubles every single quote so the value stays inside the quoted literal, turning O'Neil into
    /// O''Neil. A null value returns null, and C# string concatenation treats that as empty, so the
    /// clause then reads user_name=''.
    /// </summary>
    private static string EscapeSqlValue(string stValue)
    {
      if (stValue == null)
        return null;
      return stValue.Replace("'", "''");
    }


    /// <summary>
    /// Builds the converted password one character at a time: a lower-case letter becomes 223 minus
    /// its code, an upper-case letter 159 minus it, a digit 111 minus it, and any other character
    /// is dropped. For example, 'a' (97) gives 126, 'A' (65) gives 94 and '0' (48) gives 63, so
    /// "aA0!" becomes "~^?". Each range comes out reversed, since a larger code yields a smaller
    /// result, and an empty input returns an empty string.
    /// </summary>
    public string GetLordenixPwd(string stPwd)
    {
      char cr;
      string stPwd1 = "";
      for (int i = 0; i < stPwd.Length; i++)
      {
        cr = stPwd[i];
        if (cr >= 'a' && cr <= 'z')
          stPwd1 += (char)(219 - cr + 4);
        else if (cr >= 'A' && cr <= 'Z')
          stPwd1 += (char)(155 - cr + 4);
        else if (cr >= '0' && cr <= '9')
          stPwd1 += (char)(107 - cr + 4);
      }

      return stPwd1;
    }


  }
}
