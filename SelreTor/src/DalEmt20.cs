/*
 * Looks up rows of the emt20 table for one storeroom and location (itur). Each query is SQL text:
 * the base class builds the storeroom part, an itur equality condition is appended, and
 * DataManage.Default runs it. CheckItur reports only whether any row matched, while
 * GetAllStoreIturim returns the DataSet itself.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DataProperty;

namespace SelreTor
{
	 public class DalEmt20 : SelreTor.DalEmt03
	{
		#region DalMethods
		private static DalEmt20 m_Default;

		public static DalEmt20 Default
		{
			get
			{
				// Built on first access with the parameterless constructor.
				if(m_Default == null)
					m_Default = new DalEmt20();
				return m_Default;
			}
		}

		public DalEmt20(string stConnectionString, int iConnectionNumber, string stConc, string stHevra) : base(stConc ,stHevra)
		{
		#region DalConstractors
			connections cnObj = new connections(stConnectionString,iConnectionNumber);
			// The connection goes on the shared DataManage.Default instance, not on this object.
			DataManage.Default.cnObj = cnObj;
			stTableName = "emt20";
		#endregion DalConstractors
		}
		public DalEmt20() : base()
		{
			stTableName = "emt20";
		}
		public DalEmt20( string stConc, string stHevra) : base(stConc , stHevra)
		{
			stTableName = "emt20";
		}
		public DalEmt20(string stConnectionString, int iConnectionNumber)
			: this(stConnectionString,iConnectionNumber,"","")
		{
			stTableName = "emt20";
		}
		public DalEmt20(string stConnectionString)
			: this(stConnectionString,0)
		{
			stTableName = "emt20";
		}

		

		/// <summary>
		/// Checks the location
		/// </summary>
		public bool CheckItur(string Itur, string StoreRoom)
		{
			DataSet dsQueries = new DataSet();
			dsQueries = DataManage.Default.GetDataSet(BuildSelAllIturim(Itur, StoreRoom), "", stTableName);

			// Zero rows in the stTableName table means the location was not found.
			if (dsQueries.Tables[stTableName].Rows.Count == 0)
			{
				return false;
			}

			return true;
		}

		protected string BuildSelAllIturim(string Itur, string StoreRoom)
		{
			return base.BuildStoreRoomSql(StoreRoom) + WhereItur(Itur);
		}

		protected string WhereItur(string Itur)
		{
			// Doubles single quotes and turns null into an empty string, so A'1 gives " AND itur =
			// 'A''1'". The clause starts with AND, so the storeroom SQL before it must end in a
			// condition.
			return " AND itur = '" + (Itur ?? "").Replace("'", "''") + "'";
		}

		public System.Data.DataSet GetAllStoreIturim(String Itur, String StoreRoom)
		{
			return DataProperty.DataManage.Default.GetDataSet(BuildSelAllIturim(Itur, StoreRoom), stTableName);
		}

        #endregion
	}
}
