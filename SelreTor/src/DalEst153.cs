/*
 * Reads the mchiron value of est153 rows matching a storeroom (machsan) and group code
 * (kod_kvutza). Queries are built with BuildSelByConcHevra and run through the shared
 * DataProperty.DataManage.Default. The GetPriceList overloads all lead into the five-argument
 * version, with connection 0 and dataset table "data" as defaults. The four-argument overload
 * tries the manager's DataType first and falls back to its SecondaryDataType.
 */
using System;

using System.Data;
using System.Data.OleDb;
using nsDataAssistant;

namespace SelreTor
{
  public class DalEst153 : DataAssistant
  {
    /// <summary>
    /// Created on the first read of Default, using the parameterless constructor, so no connection
    /// string, conc or hevra is supplied.
    /// </summary>
    private static DalEst153 m_Default;
    public static DalEst153 Default
    {
      get
      {
        if (m_Default == null) 
          m_Default = new DalEst153();
        return m_Default;
      }
    }
    public DalEst153(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
      : base( stConc, stHevra)
    {
      // Replaces the connection object on the shared DataManage.Default, so the change reaches
      // every user of that manager, not just this instance.
      DataProperty.connections cnObj = new DataProperty.connections(stConnectionString, iConnectionNumber);
      DataProperty.DataManage.Default.cnObj = cnObj;
      stTableName = "est153";
    }
    public DalEst153()
    {
      stTableName = "est153";
    }
    public DalEst153(string stConc, string stHevra)
      : base( stConc, stHevra)
    {
      stTableName = "est153";
    }
    /// <summary>
    /// Passes empty strings for conc and hevra.
    /// </summary>
    public DalEst153(string stConnectionString, int iConnectionNumber)
      : this( stConnectionString, iConnectionNumber, "", "")
    {     
    }
    public DalEst153(string stConnectionString)
      : this( stConnectionString, 0)
    {     
    }
    private string BuildPriceListSql(string stStoreRoom, string stKodKvutza)
    {
      string stSql;
      // Values are trimmed and single quotes doubled before being embedded as SQL literals, so " A
      // " matches 'A'. Both arguments must be non-null, as Trim throws otherwise.
      stSql = " AND machsan='" + stStoreRoom.Trim().Replace("'", "''") + "'";
      stSql += " AND kod_kvutza='" + stKodKvutza.Trim().Replace("'", "''") + "'";
      // The two AND clauses are handed to BuildSelByConcHevra together with the table name to form
      // the full select.
      stSql = BuildSelByConcHevra(stTableName, stSql);
      return stSql;
    }
    private string BuildSelAllPriceLists()
    {
      return BuildSelByConcHevra(stTableName);
    }
    public DataSet GetAllPriceLists(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName)
    {
      return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelAllPriceLists(), stTableName, stDsTableName);
    }
    public DataSet GetAllPriceLists(int iConnectionNumber, string stDsTableName)
    {    
      return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelAllPriceLists(), stTableName, stDsTableName);
    }
    public DataSet GetAllPriceLists(int iConnectionNumber)
    {      
      return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, BuildSelAllPriceLists());
    }
    public DataSet GetAllPriceLists(DataProperty.DataManage.DataTypes dt, string stDsTableName)
    {
      return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelAllPriceLists(), stTableName, stDsTableName);
    }
    public DataSet GetAllPriceLists(DataProperty.DataManage.DataTypes dt)
    {
      return DataProperty.DataManage.Default.GetDataSet(dt, BuildSelAllPriceLists(), stTableName);
    }


    public string GetPriceList(int iConnectionNumber, DataProperty.DataManage.DataTypes dt, string stDsTableName, string stStoreRoom, string stKodKvutza) 
    {
      DataSet ds = DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildPriceListSql(stStoreRoom, stKodKvutza), stTableName, stDsTableName);
      DataRow[] drs;
      // An empty string means no data was found, which callers cannot tell apart from an empty
      // mchiron.
      bool bool1 = CheckDataSet(ds, stDsTableName);
      if (!bool1) return "";
      DataTable dt2 = ds.Tables[stDsTableName];
      // Applies the same trimmed, escaped conditions to the in-memory table. With several matches
      // only the first row counts, and a DBNull mchiron converts to an empty string.
      drs = dt2.Select("machsan='" + stStoreRoom.Trim().Replace("'", "''") + "' and kod_kvutza='" + stKodKvutza.Trim().Replace("'", "''") + "'");
      bool1 = (drs.Length != 0);
      if (!bool1) return "";
      return drs[0]["mchiron"].ToString();
    }
    public string GetPriceList(int iConnectionNumber, string stDsTableName, string stStoreRoom, string stKodKvutza) 
    {
       string st1 = "";
       st1 = GetPriceList(iConnectionNumber, DataProperty.DataManage.Default.DataType, stDsTableName, stStoreRoom, stKodKvutza);
       // The fallback runs whenever the first result is empty, whether the row is missing or its
       // mchiron is blank, and this costs a second query.
       if (st1.CompareTo("") == 0)
         st1 = GetPriceList(iConnectionNumber, DataProperty.DataManage.Default.SecondaryDataType, stDsTableName, stStoreRoom, stKodKvutza);
       return st1;
    }
    public string GetPriceList(int iConnectionNumber, string stStoreRoom, string stKodKvutza)
    {      
      // "data" is the default dataset table name used by the shorter overloads.
      return GetPriceList(iConnectionNumber, "data", stStoreRoom, stKodKvutza);
    }
    public string GetPriceList(string stStoreRoom, string stKodKvutza)
    {      
      return GetPriceList(0, "data", stStoreRoom, stKodKvutza);
    }
    public string GetPriceList(string stDsTableName, string stStoreRoom, string stKodKvutza)
    {      
      return GetPriceList(0, stDsTableName, stStoreRoom, stKodKvutza);
    }
    public string GetPriceList(DataProperty.DataManage.DataTypes dt, string stDsTableName, string stStoreRoom, string stKodKvutza)
    {      
      return GetPriceList(0, dt, stDsTableName, stStoreRoom, stKodKvutza);
    }
    public string GetPriceList(DataProperty.DataManage.DataTypes dt, string stStoreRoom, string stKodKvutza)
    {      
      return GetPriceList(0, dt, "data", stStoreRoom, stKodKvutza);
    }



  }
}
