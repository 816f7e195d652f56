/*
 * Reads rows of table emt30 joined with emt29 through DataManage.Default, building the SQL as text
 * from quoted values. The two lookups share BuildSqlCmd and BuildWherekey and differ only in the
 * status operator and an extra date filter. GetLastShura sorts rows by shura in descending order
 * and takes the first one.
 */
using System;
using DataProperty;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;

namespace SelreTor
{
	public class DalEmt30: DalEmt29	{
		protected DataTable _DtEmt30;
		private static string _emt30 = "emt30";
		
		public DalEmt30(string w_conc,string w_hevra, string w_moked, long w_teuda): 
			base(w_conc,w_hevra,w_moked,w_teuda)  {
				stTableName = "emt30" ;
		}
		public DalEmt30(string w_conc, string w_hevra): base(w_conc, w_hevra)	{
				stTableName = "emt30" ;
		}
		public DalEmt30() {
				stTableName = "emt30" ;
		}

		///Select פתיחת תעודה ישנה
		public DataTable LookForOpenTeuda (string Machsan, string Parit, string Atzva, string Itur, string CloseStatus)
		{
			// The "<" operator keeps joined rows whose emt29 status is less than CloseStatus.
			string stSqlCmd = BuildSqlCmd (Machsan, Parit, Atzva, Itur, CloseStatus, "<");

			return (DataManage.Default.GetDataSet(stSqlCmd, _emt30)).Tables[0];
		}
		///Select פתיחת תעודה חדשה סגורה
		public DataTable LookForLockNewTeuda (string Machsan, string Parit, string Atzva, string Itur, string CloseStatus, DateTime d_erua)
		{
			string strErua = d_erua.ToShortDateString() ;
			// Here the status must equal CloseStatus, and d_erua must be later than the short date
			// text of the argument, passed as a quoted literal.
			string stSqlCmd = BuildSqlCmd (Machsan, Parit, Atzva, Itur, CloseStatus, " = ") +
				" AND a.d_erua > '" + Quote(strErua) + "'" ;

			return (DataManage.Default.GetDataSet(stSqlCmd, _emt30)).Tables[0];
		}
		///Select כולל innerjoin
		/// <param name="OpenOrClose">חודש זמין = </param>
		/// <param name="OpenOrClose">חודש אחרון &lt;</param>
		private string BuildSqlCmd(string Machsan, string Parit, string Atzva, string Itur, string CloseStatus, string OpenOrClose) 
		{
			// Alias b is emt30 and a is emt29, and the join conditions sit in the WHERE clause.
			return "Select * FROM " + _emt30 + " b," + DalEmt29._emt29 + " a "
				+ BuildWherekey(Machsan, Parit, Atzva, Itur, CloseStatus, OpenOrClose);
		}
		/// <param name="OpenOrClose">חודש זמין = </param>
		/// <param name="OpenOrClose">חודש אחרון &lt;</param>
		private string BuildWherekey(string Machsan, string Parit, string Atzva, string Itur, string CloseStatus, string OpenOrClose)
		{
			// INNER JOIN / WHERE
			
			return	" Where b.conc = '" + Quote(base.Conc) + "' AND b.hevra = '" + Quote(Hevra) +
							"' AND b.machsan = '" + Quote(Machsan) +
							"' AND b.parit = '" + Quote(Parit) +
							"' AND b.atzva = '" + Quote(Atzva) +
							"' AND b.itur = '" + Quote(Itur) +
							"' AND a.stat " + OpenOrClose + "'" + Quote(CloseStatus) + "'" +
							"  AND a.conc = b.conc" + 
							"  AND a.hevra = b.hevra" + 
							"  AND a.moked = b.moked" +
							"  AND a.teuda = b.teuda " ;
		}
		private static string Quote(string value)
		{
			// Doubles each single quote so the value stays inside its literal, so O'Neil becomes
			// O''Neil; a null comes back as null and concatenates as empty.
			return value == null ? value : value.Replace("'", "''");
		}
		///<summary>שורה אחרונה בתעודה</summary>
		public int GetLastShura()
		{
			string stSqlCmd = base.BuildSelAll(_emt30) + " ORDER BY SHURA DESC";
			
			System.Data.DataTable DtEmt30 = DataManage.Default.GetDataSet(stSqlCmd, _emt30).Tables[0];
			// With no rows the result is 0; otherwise the first row holds the highest shura.
			if (DtEmt30.Select().Length == 0) return 0;
			else return int.Parse(DtEmt30.Rows[0]["shura"].ToString())	;
		}
		///<summary>שורה אחרונה בתעודה</summary>
		public int GetLastShura(string Moked, long Teuda)
		{	
			// These base fields keep the new values after the call returns.
			base.moked =  Moked;
			base.teuda = Teuda;
			return GetLastShura ();		
		}
		
	}
}
