/*
 * Reads document rows from table emt29, alone or joined with emt31, through the base data-access
 * class and keeps the result in one cached DataTable. CheckTeuda loads through the base class's
 * BuildSelAll, and BuildWhereKey supplies a moked-and-teuda condition to the base class.
 * SelAllTeudot loads the join for the current conc and hevra, and SelAllTeudotByMachsan keeps only
 * one machsan's rows. Each load replaces the cache, so GetField and GetOpenTeudot read whichever
 * load ran last. Text values are quoted through EscapeLiteral.
 */
using System;
using System.Data;
using DataProperty;
using nsDataAssistant;

namespace SelreTor
	{

	public class DalEmt29 : nsDataAssistant.DataAssistant
		{			
			private string _moked;
			private long _teuda;
			private DateTime _d_erua;
			protected System.Data.DataTable _DtEmt29;
			/// <summary>
			/// These names serve both in the SQL text and as DataSet table names; the join result
			/// is named by joining both, "emt29emt31".
			/// </summary>
			protected static string _emt29 = "emt29";
			protected static string _emt31 = "emt31";
			
			public DalEmt29(string w_conc, string w_hevra, string w_moked,long w_teuda)
				: base(w_conc, w_hevra)
			{ 
				this.moked = w_moked;
  				this.teuda = w_teuda;
				stTableName = _emt29;
			}
			
			public DalEmt29(string w_conc, string w_hevra) : base(w_conc, w_hevra)
			{ 
				stTableName = _emt29;
			}
			
			public DalEmt29() 
			{ 
				stTableName = _emt29; 
			}
			
			#region "properties"

			public string moked
			{
				get{return _moked;}
				set{_moked = value;}
			} 

			public long teuda
			{
				get{return _teuda;}
				set{_teuda = value;}
			} 

			public DateTime d_erua
			{
				get{return _d_erua;}
				set{_d_erua = value;}
			} 

		
			/// <summary>
			/// Reads only the first cached row; with nothing loaded it returns an empty string,
			/// while an unknown column or an empty table rethrows the exception.
			/// </summary>
			public virtual string GetField(string field)
			{
				if (_DtEmt29 != null)
				{
					try
					{
						return _DtEmt29.Rows[0][field].ToString();
					}
					catch (Exception)
					{ 
						throw;
					}
				}
				else return "";
			}
			#endregion
		
		#region methods
	
		/// <summary>
		/// Returns false and leaves the cache untouched when no row comes back; otherwise caches a
		/// copy of the result.
		/// </summary>
		public bool CheckTeuda()
		{
			DataSet ds = DataManage.Default.GetDataSet(base.BuildSelAll(_emt29), _emt29);
			if  (ds.Tables[_emt29].Rows.Count == 0)	
			{ 
					return false;
			}
			else
			{
				_DtEmt29 = new DataTable(_emt29);
				_DtEmt29 = ds.Tables[_emt29].Copy();
				return true;
			}
		
		
		}
				

		protected override string BuildWhereKey()
		{
			string wkey;

			// The clause starts with AND so it can follow an existing condition; moked "A'1" with
			// teuda 5 gives " AND moked = 'A''1' AND teuda = 5 ".
			wkey = " AND moked = '" + EscapeLiteral(moked) + "'" +
				" AND teuda = " + teuda + " ";
			return wkey;

		}

		/// <summary>
		/// Doubling single quotes keeps the value inside its SQL quotes; null passes through and
		/// concatenates as empty text.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			if (value == null)
				return null;
			return value.Replace("'", "''");
		}
		#endregion

		

		public void SelAllTeudot()
		{
			// בוחר את כל נתוני התעודה

			DataSet ds = DataManage.Default.GetDataSet(this.GetAllTeudotSql(),_emt29 + _emt31);
			_DtEmt29 = new DataTable(_emt29 + _emt31);
			_DtEmt29 = ds.Tables[_emt29 + _emt31].Copy();

		}

		public void SelAllTeudotByMachsan(string machsan)
		{
			// בוחר את כל נתוני התעודה

			DataTable all = DataManage.Default.GetDataSet(this.GetAllTeudotSql(), _emt29 + _emt31).Tables[0];
			_DtEmt29 = new DataTable(_emt29 + _emt31);

			//יצירת סכימה
			for (int i = 0; i < all.Columns.Count; i++)
			{ 
				_DtEmt29.Columns.Add(new DataColumn(all.Columns[i].ColumnName, all.Columns[i].DataType));	
			}

			int len = all.Select(" machsan = '" + EscapeLiteral(machsan) + "'").Length;
			for (int i = 0; i < len; i++)
			{ 

				_DtEmt29.NewRow();
				_DtEmt29.ImportRow(all.Select(" machsan = '" + EscapeLiteral(machsan) + "'")[i]);
			}
		}
		private string GetAllTeudotSql()
		{
			string selsql;

			selsql = " SELECT emt29.conc,emt29.hevra,emt29.moked,emt29.teuda,emt29.tofes, " +
					" emt29.kod_tnua,emt29.d_rishum,emt29.d_mismach,emt29.d_erua, " +
					" emt29.hodesh_mlay,emt29.machsan,emt29.peilut,emt29.print_status,  " +
					" emt29.stat,emt29.user_name,  " +
					" emt31.ifyun_1,emt31.ifyun_2,emt31.ifyun_3,emt31.ifyun_4,  " +
					" emt31.ifyun_5,emt31.ifyun_6,emt31.ifyun_7,emt31.ifyun_8,  " +
					" emt31.ifyun_9,emt31.ifyun_10  " +
					" FROM " + _emt29 + " , emt31  " +
					" WHERE emt29.conc = '"+ EscapeLiteral(base.Conc)  + "' " +
					" AND  emt29.hevra = '" + EscapeLiteral(base.Hevra) + "' " +
					" AND  emt29.conc = emt31.conc " +
					" AND  emt29.hevra = emt31.hevra " +
					" AND  emt29.moked = emt31.moked " +
					" AND  emt29.teuda = emt31.teuda ";

			return selsql;
		}
		

		/// <summary>
		/// Loads all documents on first use, then keeps rows whose field equals val and whose stat
		/// sorts below CloseStatus as text, so "9" counts as greater than "10".
		/// </summary>
		public DataRow[] GetOpenTeudot(string filedFilter, string val, string CloseStatus)
		{
			if (_DtEmt29 == null) 
				this.SelAllTeudot();
			return _DtEmt29.Select(filedFilter + " = '" + EscapeLiteral(val) +
					"' AND stat < '" + EscapeLiteral(CloseStatus) + "'");
				
		}

		}
}
