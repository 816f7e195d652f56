/*
 * A DataAssistant on the emt291 table keyed by moked and teuda, which BuildWhereKey appends as
 * WHERE conditions.
 */
using System;

namespace SelreTor
	{

	public class DalEmt291 : nsDataAssistant.DataAssistant
		{
			private string _moked;
			private long _teuda;
			protected static string _emt291 = "emt291";

			public DalEmt291(string w_conc, string w_hevra, string w_moked, long w_teuda)
				: base(w_conc, w_hevra)
			{
				this.moked = w_moked;
				this.teuda = w_teuda;
				stTableName = _emt291;
			}

			/// <summary>
			/// Leaves moked null and teuda 0 until they are set.
			/// </summary>
			public DalEmt291(string w_conc, string w_hevra) : base(w_conc, w_hevra)
			{
				stTableName = _emt291;
			}

			public DalEmt291()
			{
				stTableName = _emt291;
			}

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

		protected override string BuildWhereKey()
		{
			// Doubling single quotes keeps moked inside its SQL string literal; a null moked gives
			// the empty literal ''.
			return " AND moked = '" + (moked == null ? null : moked.Replace("'", "''")) + "'" +
				" AND teuda = " + teuda + " ";
		}
		}
}
