/*
 * Reads rows of the Eyt12 table through the DataAssistant base and caches them in _DtEyt12 for
 * GetField; Checkkod_oved loads the rows matching kod_oved, SetAllOvedimForConcHevra loads every
 * row that BuildSelByConcHevra selects.
 */
using System;
using System.Data;

using nsDataAssistant;

namespace SelreTor
{
	public class DalEyt12 : DataAssistant
	{
		private static string _Eyt12 = "Eyt12";
		//=== members Properties ===
		private string _kod_oved;

		protected DataTable _DtEyt12;

		public DalEyt12(string w_conc, string w_hevra, string w_kod_oved) : base(w_conc, w_hevra)
		{
			stTableName = _Eyt12;
			kod_oved = w_kod_oved;
		}

		public DalEyt12() : base()
		{
			stTableName = _Eyt12;
		}

		public string kod_oved
		{
			set {_kod_oved = value;}
			get {return _kod_oved;}
		}

		public DataTable DtEyt12
		{
			get{return _DtEyt12;}
		}

		public virtual string GetField(string field)
		{
			// Returns "" until a load has run; afterwards only the first row is read, and an empty
			// table or unknown field throws.
			if (_DtEyt12 != null)
			{
				try
				{
					return(_DtEyt12.Rows[0][field].ToString());
				}
				catch (Exception)
				{
					throw;
				}
			}
			else
				return("");
		}


		public bool Checkkod_oved()
		{
			DataSet dsEyt12 = DataProperty.DataManage.Default.GetDataSet( BuildSelByConcHevra(stTableName, BuildWhereKey()), stTableName, _Eyt12);
			// With no match, the earlier cached table stays in place.
			if (dsEyt12.Tables[_Eyt12].Rows.Count == 0)
			{
				return false;
			}
			else
			{
				_DtEyt12 = new DataTable(_Eyt12);
				_DtEyt12 = dsEyt12.Tables[_Eyt12].Copy();
				return true;
			}
		}

		protected override string BuildWhereKey()
		{
			// Null becomes empty and quotes are doubled, so O'Neil yields kod_oved = 'O''Neil'.
			string strWhere = " AND kod_oved = '" + (kod_oved ?? "").Replace("'", "''") + "'";
			return strWhere;
		}

		public void SetAllOvedimForConcHevra()
		{
			string selStr = BuildSelByConcHevra(stTableName);
			// Replaces the cache without the kod_oved filter.
			_DtEyt12 = DataProperty.DataManage.Default.getTable(selStr, stTableName);
		}
	}
}
