/*
 * Hands out one shared instance of a data-access facade and, through it, one lazily built object
 * per accessor property, so callers reach each Dal-prefixed type as DALAccess.Default.X instead of
 * constructing it themselves. Each property checks its backing field, creates the object on the
 * first read and returns that same object on later reads of the same instance. The class inherits
 * its dataset checking from nsDataAssistant.DataAssistant and adds GetFieldFromDataSet, which
 * reads one field from the first row a filter selects and returns an empty string when the check
 * fails or nothing matches.
 */
using System;

#region Microsoft
using System.Data;
#endregion
namespace SelreTor
{
    /// <summary>
    /// Derives from nsDataAssistant.DataAssistant, whose CheckDataSet guards the field lookup
    /// below; the accessor objects are held per DALAccess instance, not statically.
    /// </summary>
    public class DALAccess : nsDataAssistant.DataAssistant
    {

        /// <summary>
        /// Static backing field for Default; it stays null until Default is first read, then is
        /// shared by all code in the process that goes through Default.
        /// </summary>
        static DALAccess m_Default;
        /// <summary>
        /// Per-instance caches, each null until its property is first read; a DALAccess built with
        /// the public constructor gets its own set, separate from the set behind Default.
        /// </summary>
        DalEbt17 m_DalEbt17;
        DalEbt77 m_DalEbt77;
        DalEbt78 m_DalEbt78;
        DalEct02 m_DalEct02;
        DalEct06 m_DalEct06;
        EMsg m_DalEct07;
        DalEct36 m_DalEct36;
        DalEct37 m_DalEct37;
        DalEml26 m_DalEml26;
        DalEmt01 m_DalEmt01;
        DalEmt03 m_DalEmt03;
        DalEmt175 m_DalEmt175;
        DalEmt18 m_DalEmt18;
        DalEmt20 m_DalEmt20;
        DalEmt25 m_DalEmt25;
        DalEmt26 m_DalEmt26;
        DalEmt29 m_DalEmt29;
        DalEmt291 m_DalEmt291;
        DalEmt30 m_DalEmt30;      
        DalEmt301 m_DalEmt301;
        DalEmt961 m_DalEmt961;
        DalEmv01 m_DalEmv01;
        DalEmv012 m_DalEmv012;
        DalEpt01 m_DalEpt01;
        DalEpt07 m_DalEpt07;
        DalEpt14 m_DalEpt14;
        DalEpt76 m_DalEpt76;
        DalEpt77 m_DalEpt77;
        DalEst03 m_DalEst03;
        DalEst04 m_DalEst04;
        DalEst153 m_DalEst153;
        DalEyt09 m_DalEyt09;
        DalEyt12 m_DalEyt12;

        /// <summary>
        /// Builds nothing up front, because every accessor object is created on demand by its
        /// property.
        /// </summary>
        public DALAccess()
        {

        }

        /// <summary>
        /// Creates the shared instance on the first read, and every later read returns that same
        /// object.
        /// </summary>
        public static DALAccess Default
        {
            get
            {
                if (m_Default == null) m_Default = new DALAccess();
                return m_Default;
            }
        }

        /// <summary>
        /// Same pattern as each accessor below: a null field triggers one parameterless
        /// construction, and later reads return the cached object, so any state held in it lasts as
        /// long as this DALAccess does.
        /// </summary>
        public DalEbt17 Ebt17
        {
            get
            {
                if (m_DalEbt17 == null) m_DalEbt17 = new DalEbt17();
                return m_DalEbt17;
            }
        }
        public DalEbt77 Ebt77
        {
            get
            {
                if (m_DalEbt77 == null) m_DalEbt77 = new DalEbt77();
                return m_DalEbt77;

            }
        }
        public DalEbt78 Ebt78
        {
            get
            {
                if (m_DalEbt78 == null) m_DalEbt78 = new DalEbt78();
                return m_DalEbt78;
            }


        }
        public DalEct02 Ect02
        {
            get
            {
                if (m_DalEct02 == null) m_DalEct02 = new DalEct02();
                return m_DalEct02;

            }
        }
        public DalEct06 Ect06
        {
            get
            {
                if (m_DalEct06 == null) m_DalEct06 = new DalEct06();
                return m_DalEct06;
            }
        }
        public DalEmt175 Emt175
        {
            get
            {
                if (m_DalEmt175 == null) m_DalEmt175 = new DalEmt175();
                return m_DalEmt175;
            }
        }
        /// <summary>
        /// Ect07 returns an EMsg rather than a Dal-prefixed type, but it is built lazily like the
        /// rest.
        /// </summary>
        public EMsg Ect07
        {
            get
            {
                if (m_DalEct07 == null) m_DalEct07 = new EMsg();
                return m_DalEct07;
            }
        }
        public DalEst153 Est153 
        {
            get
            {
                if (m_DalEst153 == null) m_DalEst153 = new DalEst153();
                return m_DalEst153;
            }        
        }

        public DalEct36 Ect36
        {
            get
            {
                if (m_DalEct36 == null) m_DalEct36 = new DalEct36();
                return m_DalEct36;
            }
        }


        public DalEct37 Ect37
        {
            get
            {
                if (m_DalEct37 == null) m_DalEct37 = new DalEct37();
                return m_DalEct37;
            }
        }

        public DalEml26 Eml26
        {
            get
            {
                if (m_DalEml26 == null) m_DalEml26 = new DalEml26();
                return m_DalEml26;
            }
        }
        public DalEmt01 Emt01
        {
            get
            {
                if (m_DalEmt01 == null) m_DalEmt01 = new DalEmt01();
                return m_DalEmt01;
            }
        }      
        public DalEmv01 Emv01
        {
            get
            {
                if (m_DalEmv01 == null) m_DalEmv01 = new DalEmv01();
                return m_DalEmv01;
            }
        }

        public DalEmv012 Emv012
        {
            get
            {
                if (m_DalEmv012 == null) m_DalEmv012 = new DalEmv012();
                return m_DalEmv012;
            }
        }


        public DalEmt03 Emt03
        {
            get
            {
                if (m_DalEmt03 == null) m_DalEmt03 = new DalEmt03();
                return m_DalEmt03;
            }
        }
        public DalEmt18 Emt18
        {
            get
            {
                if (m_DalEmt18 == null) m_DalEmt18 = new DalEmt18();
                return m_DalEmt18;
            }


        }
        public DalEmt20 Emt20
        {
            get
            {
                if (m_DalEmt20 == null) m_DalEmt20 = new DalEmt20();
                return m_DalEmt20;

            }
        }
        public DalEmt25 Emt25
        {
            get
            {
                if (m_DalEmt25 == null) m_DalEmt25 = new DalEmt25();
                return m_DalEmt25;
            }
        }
        public DalEmt26 Emt26
        {
            get
            {
                if (m_DalEmt26 == null) m_DalEmt26 = new DalEmt26();
                return m_DalEmt26;
            }
        }
        public DalEmt29 Emt29
        {
            get
            {
                if (m_DalEmt29 == null) m_DalEmt29 = new DalEmt29();
                return m_DalEmt29;
            }
        }

        public DalEmt291 Emt291
        {
            get
            {
                if (m_DalEmt291 == null) m_DalEmt291 = new DalEmt291();
                return m_DalEmt291;
            }
        }
        public DalEmt30 Emt30
        {
            get
            {
                if (m_DalEmt30 == null) m_DalEmt30 = new DalEmt30();
                return m_DalEmt30;
            }
        }

        public DalEmt301 Emt301
        {
            get
            {
                if (m_DalEmt301 == null) m_DalEmt301 = new DalEmt301();
                return m_DalEmt301;
            }
        }
        public DalEmt961 Emt961
        {
            get
            {
                if (m_DalEmt961 == null) m_DalEmt961 = new DalEmt961();
                return m_DalEmt961;
            }
        }      
        public DalEpt01 Ept01
        {

            get
            {
                if (m_DalEpt01 == null) m_DalEpt01 = new DalEpt01();
                return m_DalEpt01;
            }
        }
        public DalEpt07 Ept07
        {
            get
            {
                if (m_DalEpt07 == null) m_DalEpt07 = new DalEpt07();
                return m_DalEpt07;
            }
        }
        public DalEpt14 Ept14
        {
            get
            {
                if (m_DalEpt14 == null) m_DalEpt14 = new DalEpt14();
                return m_DalEpt14;
            }
        }

        public DalEpt76 Ept76
        {
            get
            {
                if (m_DalEpt76 == null) m_DalEpt76 = new DalEpt76();
                return m_DalEpt76;
            }
        }

        public DalEpt77 Ept77
        {
            get
            {
                if (m_DalEpt77 == null) m_DalEpt77 = new DalEpt77();
                return m_DalEpt77;
            }
        }
        public DalEst03 Est03
        {
            get
            {
                if (m_DalEst03 == null) m_DalEst03 = new DalEst03();
                return m_DalEst03;
            }
        }
        public DalEst04 Est04
        {
            get
            {
                if (m_DalEst04 == null) m_DalEst04 = new DalEst04();
                return m_DalEst04;
            }
        }
        
        public DalEyt09 Eyt09
        {
            get
            {
                if (m_DalEyt09 == null) m_DalEyt09 = new DalEyt09();
                return m_DalEyt09;
            }
        }
        public DalEyt12 Eyt12
        {
            get 
            {
                if (m_DalEyt12 == null) m_DalEyt12 = new DalEyt12();
                return m_DalEyt12;
            }
        }
        
        /// <summary>
        /// Returns, as a string, the named field of the first row that stWhereToSelect selects in
        /// the table stDataSetTableName. For example, with the filter "ID = 5" and two matching
        /// rows, the value comes from whichever row Select puts first in the array.
        /// </summary>
        public string GetFieldFromDataSet (DataSet ds, string stDataSetTableName, string stWhereToSelect, string stFieldName)
        {
            DataRow[] dra; 
            // An empty string here means CheckDataSet rejected the dataset or table name. Callers
            // cannot tell that apart from no matching row or an empty field value.
            if (!base.CheckDataSet(ds, stDataSetTableName)) return "";

            dra = null;
            // A blank or whitespace-only filter selects every row, so the result is the field from
            // the table's first row. stWhereToSelect must not be null, since Trim is called on it
            // directly.
            if (stWhereToSelect.Trim().CompareTo("") == 0)
                dra = ds.Tables[stDataSetTableName].Select();
            else
                dra = ds.Tables[stDataSetTableName].Select(stWhereToSelect);
                
            // When no rows match, the method returns an empty string rather than throwing an
            // exception.
            if (dra.Length == 0) return "";            
            
            // A DBNull value converts to an empty string through ToString. A stFieldName that is
            // not a column of the table throws from the DataRow indexer instead of returning
            // empty.
            return dra[0][stFieldName].ToString();
        }

        /// <summary>
        /// Convenience overload that fixes the table name to "data", for datasets whose result
        /// table carries that name; all rules of the four-argument version apply.
        /// </summary>
        public string GetFieldFromDataSet(DataSet ds, string stWhereToSelect, string stFieldName)
        {
            return GetFieldFromDataSet(ds, "data", stWhereToSelect, stFieldName);
        }

    }


}
