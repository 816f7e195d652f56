/*
 * Looks up message texts by code in the ect07 table and returns a Hebrew and an English version,
 * with optional $n placeholders filled in. Each Get*Msg wrapper calls GetMsgString, which fetches
 * one row through MsgRow and then substitutes the parameters. MsgRow queries rows whose tavla
 * column equals a table name held in the shared static UsrTable or GlobalTable and whose hodaa
 * column equals the code. A match under UsrTable wins over one under GlobalTable.
 */
using System;
using System.Data;
using DataProperty;

namespace SelreTor
{
	/// <summary>
	/// Lordenix message handling class
	/// </summary>
	public class EMsg
	{
		private static string _UsrTable;      // usr table name 
		private static string _GlobalTable;   // global table name

		/// <summary>
		///	<br>Msg retrieved from table ect07</br>
		///	<para></para>
		///	<para>parameter is an array of msg parameter for the retrieved msg in ect07</para>
		/// </summary>
		public EMsg ()
		{ 
		}

		public static string UsrTable {
			get{ return _UsrTable;}
			set{ _UsrTable  = value ;}
		}

		public static string GlobalTable {
			get{ return _GlobalTable;}
			set{ _GlobalTable  = value ;}
		}

		public static string GetHebMsg(string MsgKod)
		{
			string[] Msg = GetMsgString(MsgKod,null);
			// Slot 0 holds the teur column; slot 1 holds eteur.
			return Msg[0];
		}

		public static string GetEngMsg(string MsgKod)
		{
			string[] Msg = GetMsgString(MsgKod,null);
			return Msg[1];
		}

		public static string GetHebMsg(string MsgKod , string[] Replace)
		{
			string[] Msg = GetMsgString(MsgKod,Replace);
			return Msg[0];

		}

		public static string GetEngMsg( string MsgKod , string[] Replace)
		{
			string[] Msg = GetMsgString(MsgKod,Replace);
			return Msg[1];

		}

		public static string[] GetMsgString(string MsgKod , string[] Replace)
		{
			string[]  Msg;
			Msg = new string[2];    //Hebrew and English message components
			try
			{
				DataRow Row  ;
				Row = MsgRow(MsgKod);
				if(Row == null)
				{
					// A missing code yields an error text in both slots instead of null, so
					// callers can still index the array.
					Msg[0] = Msg[1] = "ERROR: NO Message FOUND FOR MsgKod " + MsgKod;
					return Msg;
				}

				Msg[0] = Row["teur"].ToString(); //get hebrew Message
				Msg[1] = Row["eteur"].ToString(); //get english msg

				int i = 0;
				// The placeholder $1 is replaced by Replace[0], $2 by Replace[1], and so on; for
				// example, {"5","abc"} turns "$1 of $2" into "5 of abc".
				while((Replace != null)&&(i < Replace.Length ))
				{
					Msg[0] = Msg[0].Replace("$" + (i+1).ToString(),Replace[i]);
					Msg[1] =Msg[1].Replace("$" + (i+1).ToString(),Replace[i]);
					i++;
				}
			}
			catch(Exception e)
			{
				// Any failure, including a null GlobalTable reaching Trim, is returned as text in
				// both slots rather than thrown.
				Msg[0] = Msg[1] = e.Message;
			}

			return Msg;


		}

		protected static DataRow MsgRow(string MsgKod)
		{
			string SqlCmd = "";
			
			// The null test must come before Trim, or a null UsrTable would throw.
			if((GlobalTable == UsrTable) ||  ( UsrTable == null) ||    (UsrTable.Trim() == ""))
			{ //only global table given
				SqlCmd = BuildSqlCmdForGlobalTable(MsgKod);
			}
			else
			{ //first try usr table , if no entry found - try global
				SqlCmd = BuildSqlCmdForUsrTable(MsgKod);
				DataRow[] rows ;
				rows = DataManage.Default.getTable(SqlCmd,"ect07").Select();
				if(rows.Length == 0) SqlCmd = BuildSqlCmdForGlobalTable(MsgKod);
				else return rows[0];
			}
			DataRow[] rows1 ;

			rows1 = DataManage.Default.getTable(SqlCmd,"ect07").Select();
			if(rows1.Length == 0) return null;
			else return rows1[0];
			
			

		}
		protected static string BuildSqlCmdForGlobalTable(string MsgKod)
		{
			string SqlCmd = BuildSqlCmd(GlobalTable,MsgKod);
			return SqlCmd;
		}

		protected static string BuildSqlCmdForUsrTable( string MsgKod)
		{
			string SqlCmd = BuildSqlCmd(UsrTable,MsgKod);
			return SqlCmd;		
		}

		private static string BuildSqlCmd( string tavla, string MsgKod)
		{
			string SqlCmd;
			// Single quotes are doubled so that each value stays inside its SQL string literal.
			SqlCmd = "SELECT * FROM ect07 " + " WHERE tavla = '"+ tavla.Trim().Replace("'", "''") + "' AND hodaa = '"+MsgKod.Trim().Replace("'", "''")+"'";
			return SqlCmd;

		}
	}
}
