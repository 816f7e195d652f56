/*
 * Reads rows of the est03 table by building SQL text and passing it to
 * DataProperty.DataManage.Default.GetDataSet, which returns a DataSet. Constructors set the table
 * name, and the two that take a connection string also replace the connection object held by
 * DataManage.Default, so later calls through that shared object use it. One builder selects every
 * row through BuildSelByConcHevra. The other keeps rows for one mchiron whose d_tokef is on or
 * before a date, newest first. The overloads differ only in which of connection number, data type
 * and dataset table name they forward.
 */
using System;
using System.Data;
using DataTreatment;
using nsDataAssistant;

namespace SelreTor
{
	public class DalEst03 : DataAssistant
	{
		#region Singelton members

        /// <summary>
        /// Created on first read of Default with the parameterless constructor, so it sets no
        /// connection and relies on the one DataManage.Default already holds.
        /// </summary>
        private static DalEst03 m_Default;
        public static DalEst03 Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new DalEst03();
                return m_Default;
            }
        }

		#endregion
		
		#region Constructors
		
		/// <summary>
		/// stConc and stHevra go to the base class, which BuildSelByConcHevra is given the table
		/// name to filter on; the new connection overwrites DataManage.Default.cnObj for all its
		/// users.
		/// </summary>
		public DalEst03(string stConnectionString, int iConnectionNumber,
			string stConc, string stHevra) 
			:base(stConc, stHevra)
		{
			DataProperty.connections cn = 
				new DataProperty.connections(stConnectionString, iConnectionNumber);
			DataProperty.DataManage.Default.cnObj = cn;

			stTableName = "est03";
		}

		public DalEst03()
		{
			stTableName = "est03";
		}

		public DalEst03(string stConc, string stHevra) : base(stConc, stHevra)
		{
			stTableName = "est03";
		}

		/// <summary>
		/// Empty strings are passed for stConc and stHevra.
		/// </summary>
		public DalEst03(string stConnectionString, int iConnectionNumber) : 
			this(stConnectionString, iConnectionNumber, "", "")
		{
		}

		/// <summary>
		/// Uses connection number 0.
		/// </summary>
		public DalEst03(string stConnectionString) : this(stConnectionString, 0)
		{
		}

		#endregion

		#region Sql Builders

		/// <summary>
		/// Returns the filter text, not a full statement; BuildSelByConcHevra turns it into the
		/// select for stTableName.
		/// </summary>
		private string BuildBasePriceListSql(string stPriceList, DateTime dtDateValidity)
		{
			// The value is trimmed and single quotes are doubled, so " AB'C " becomes
			// mchiron='AB''C'; a null stPriceList throws here.
			string stWhere = " AND mchiron='" + stPriceList.Trim().Replace("'", "''") + "'";
			// Keeps every entry already in force on the date, including older ones.
			stWhere += " AND d_tokef<= " + GetWhereDateString(dtDateValidity);
			stWhere = BuildSelByConcHevra(stTableName, stWhere);

			// Added after BuildSelByConcHevra so ORDER BY stays at the end of the statement;
			// descending order puts the latest entry valid on the date in the first row.
			stWhere += " ORDER BY d_tokef DESC";

			return stWhere;
		}

		/// <summary>
		/// No extra condition, so every row that BuildSelByConcHevra selects is returned.
		/// </summary>
		private string BuildAllPriceListSql()
		{
			return BuildSelByConcHevra(stTableName);
		}
		
		#endregion

		#region Get All Price Lists

		/// <summary>
		/// Passes the connection number, data type and dataset table name straight to GetDataSet;
		/// the overloads below drop one or more of these.
		/// </summary>
		public DataSet GetAllPriceList(int iConnectionNumber, 
			DataProperty.DataManage.DataTypes dt, string stDsTableName)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
				dt, BuildAllPriceListSql(), stTableName, stDsTableName);
		}

		public DataSet GetAllPriceList(int iConnectionNumber, string stDsTableName)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
				BuildAllPriceListSql(), stTableName, stDsTableName);
		}

		public DataSet GetAllPriceList(int iConnectionNumber)
		{
			// Only the connection number and SQL are forwarded, not stTableName.
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
				BuildAllPriceListSql());
		}

		public DataSet GetAllPriceList(
			DataProperty.DataManage.DataTypes dt, string stDsTableName)
		{
			return DataProperty.DataManage.Default.GetDataSet
				(dt, BuildAllPriceListSql(), stTableName, stDsTableName);
		}

		public DataSet GetAllPriceList(DataProperty.DataManage.DataTypes dt)
		{
			return DataProperty.DataManage.Default.GetDataSet
				(dt, BuildAllPriceListSql(), stTableName);
		}

		#endregion

		#region Get Base Price List

		public DataSet GetBasePriceList(int iConnectionNumber, 
			DataProperty.DataManage.DataTypes dt, string stDsTableName,
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
				dt, BuildBasePriceListSql(stPriceList, dtDateValidity), 
				stTableName, stDsTableName);
		}

		public DataSet GetBasePriceList(int iConnectionNumber, string stDsTableName,
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber,
				BuildBasePriceListSql(stPriceList, dtDateValidity), 
				stTableName, stDsTableName);
		}

		public DataSet GetBasePriceList(int iConnectionNumber, 
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, 
				BuildBasePriceListSql(stPriceList, dtDateValidity), stTableName);
		}

		/// <summary>
		/// Without a date, DateTime.Today is used, so the list in force today comes first.
		/// </summary>
		public DataSet GetBasePriceList(int iConnectionNumber, string stPriceList)
		{
			return DataProperty.DataManage.Default.GetDataSet(iConnectionNumber, 
				BuildBasePriceListSql(stPriceList, DateTime.Today), stTableName);
		}

		public DataSet GetBasePriceList(
			DataProperty.DataManage.DataTypes dt, string stDsTableName,
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(dt, 
				BuildBasePriceListSql(stPriceList, dtDateValidity), 
				stTableName, stDsTableName);
		}

		public DataSet GetBasePriceList(DataProperty.DataManage.DataTypes dt, 
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(dt, 
				BuildBasePriceListSql(stPriceList, dtDateValidity), stTableName);
		}

		public DataSet GetBasePriceList(DataProperty.DataManage.DataTypes dt, 
			string stPriceList)
		{
			return DataProperty.DataManage.Default.GetDataSet(dt, 
				BuildBasePriceListSql(stPriceList, DateTime.Today), stTableName);
		}

		public DataSet GetBasePriceList(string stDsTableName,
			string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(
				BuildBasePriceListSql(stPriceList, dtDateValidity), 
				stTableName, stDsTableName);
		}

		public DataSet GetBasePriceList(string stPriceList, DateTime dtDateValidity)
		{
			return DataProperty.DataManage.Default.GetDataSet(
				BuildBasePriceListSql(stPriceList, dtDateValidity), stTableName);
		}

		/// <summary>
		/// Uses the fewest arguments: neither a connection number nor a data type is given, and the
		/// date is DateTime.Today.
		/// </summary>
		public DataSet GetBasePriceList(string stPriceList)
		{
			return DataProperty.DataManage.Default.GetDataSet(
				BuildBasePriceListSql(stPriceList, DateTime.Today), stTableName);
		}

		#endregion
	}
}
