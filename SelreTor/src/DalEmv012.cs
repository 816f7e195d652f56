/*
 * Builds SQL text for the emv012 table and hands it to the shared DataManage.Default object, which
 * runs it and returns a DataSet. One constructor also installs a new connection object on that
 * shared object. The query overloads come in three families: the inherited BuildSelByConcHevra
 * query alone, that query narrowed to one exact parit, and a hand-built column list matched by
 * parit prefix. The existence checks run the exact-match query and pass its DataSet to the
 * inherited CheckDataSet. Within each family, overloads differ only in connection number, data
 * type and DataSet table name; those without a connection number either pass 0 or call a
 * DataManage overload that takes none.
 */
using System;
using System.Data;
using DataProperty;
#region SelreTor

namespace SelreTor
{	public class DalEmv012 : nsDataAssistant.DataAssistant
    {
        // שדות
        private static DalEmv012 m_Default;

        /// <summary>
        /// Created on first read through the parameterless constructor, so it sets no connection
        /// and passes no conc or hevra to the base class; every later read returns that same
        /// instance.
        /// </summary>
        public static DalEmv012 Default
        {
            get
            {
                if (m_Default == null) m_Default = new DalEmv012();
                return m_Default;
            }
        }

        // קונסטרקטור עם קונקשסטרינג וקוד חברה
        public DalEmv012(string stConnectionString, int iConnectionNumber, string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            // The new connection object is assigned to DataManage.Default, which every query
            // method in this class goes through, so it replaces whatever connection another
            // instance set there earlier.
            DataProperty.connections objcnObj =new DataProperty.connections(stConnectionString, iConnectionNumber);
            DataProperty.DataManage.Default.cnObj = objcnObj;
            stTableName="emv012";
        }
		
		// קונסטרקטור ריק
		public DalEmv012()
        {            
            stTableName="emv012";
        }
		
		/// <summary>
		/// Passes conc and hevra to the base class without changing the shared connection set on
		/// DataManage.Default.
		/// </summary>
		public DalEmv012(string stConc, string stHevra)
            : base(stConc, stHevra)
        {
            stTableName="emv012";
        }

		// קונסטרקטור עם קונקשסטרינג
        public DalEmv012(string stConnectionString, int iConnectionNumber)
            : this(stConnectionString, iConnectionNumber, "", "")
        {
            stTableName="emv012";
        }

        /// <summary>
        /// Chains with connection number 0 and empty conc and hevra strings, then on to the
        /// four-argument constructor that installs the connection.
        /// </summary>
        public DalEmv012(string stConnectionString)
            : this(stConnectionString, 0)
        {
            stTableName="emv012";
        }

		/// <summary>
		/// Doubles each single quote so the value cannot close the SQL string literal it is placed
		/// in, e.g. A'B becomes A''B; null is treated as an empty string.
		/// </summary>
		private static string EscapeSqlValue(string stValue)
         {
            return (stValue ?? "").Replace("'", "''");
         }
		
		/// <summary>
		/// Returns only a condition fragment that starts with AND, so it must follow an existing
		/// WHERE clause; parit 12 gives " AND parit='12'".
		/// </summary>
		private string BuildProductSql(string stParit)
         {
            return " AND parit='" + EscapeSqlValue(stParit) + "'";
         }

         /// <summary>
         /// Selects eleven named columns rather than the full row, using the TableName property and
         /// the inherited WHERE text. A % is appended for a prefix match: parit 12 gives like
         /// '12%', which matches 12 and 123, while an empty or null parit gives like '%'. A % or _
         /// inside the value is not escaped, so it also acts as a wildcard.
         /// </summary>
         private string BuildProductLikeSql(string stParit)
         {
            string stSQL = "SELECT conc,hevra,parit,teur_parit_win,teur"; 
            stSQL += ",kod_kamut,teur_kod_kamut,shem_katzar,matzav";
            stSQL += ",parit_mchiron,parit_mivtza";
            stSQL += " FROM " + TableName;
            stSQL += BuildWhereConcHevra();
            stSQL += " AND parit like '" + EscapeSqlValue(stParit) + "%'";
            return stSQL;
         }
		
		/// <summary>
		/// Passes both stTableName and the caller's stDsTableName to GetDataSet; the plain
		/// overloads below send fewer of these arguments.
		/// </summary>
		public DataSet GetAllProducts(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber,dt, BuildSelByConcHevra(stTableName ), stTableName, stDsTableName);
         }

         public DataSet GetAllProducts(int iConnectionNumber, DataManage.DataTypes dt)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName ), stTableName);
         }

         /// <summary>
         /// Fills in connection number 0 and delegates to the three-argument overload above.
         /// </summary>
         public DataSet GetAllProducts(DataManage.DataTypes dt, string stDsTableName)
         {
            return GetAllProducts(0, dt, stDsTableName);
         }

         public DataSet GetAllProducts(int iConnectionNumber, string stDsTableName)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName), stTableName, stDsTableName);
         }

         public DataSet GetAllProducts(string stDsTableName)
         {
            return GetAllProducts(0, stDsTableName);
         }

         public DataSet GetAllProducts(int iConnectionNumber)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName ));
         }

         /// <summary>
         /// Calls the GetDataSet overload that takes no connection number, unlike the overloads
         /// that fill in 0.
         /// </summary>
         public DataSet GetAllProducts()
         {
            return DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName ), stTableName);
         }
        
		public DataSet GetAllProducts(DataManage.DataTypes dt)
         {
            return DataManage.Default.GetDataSet(dt, BuildSelByConcHevra(stTableName ), stTableName);
         }
		
		/// <summary>
		/// The exact-match condition from BuildProductSql is handed to BuildSelByConcHevra as an
		/// extra argument, so the base-class query is reused with parit added.
		/// </summary>
		public DataSet GetProduct(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber,dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName, stDsTableName);
         }

         public DataSet GetProduct(int iConnectionNumber, DataManage.DataTypes dt, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
         }

         public DataSet GetProduct(DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return GetProduct(0, dt, stDsTableName, stParit);
         }

         public DataSet GetProduct(int iConnectionNumber, string stDsTableName, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName, stDsTableName);
         }

         public DataSet GetProduct(string stDsTableName, string stParit)
         {
            return GetProduct(0, stDsTableName, stParit);
         }

         public DataSet GetProduct(int iConnectionNumber, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)));
         }

         public DataSet GetProduct(string stParit)
         {
            return DataManage.Default.GetDataSet(BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
         }

         public DataSet GetProduct(DataManage.DataTypes dt, string stParit)
         {
            return DataManage.Default.GetDataSet(dt, BuildSelByConcHevra(stTableName, BuildProductSql(stParit)), stTableName);
         }
         
         /// <summary>
         /// Unlike GetProduct, this query comes from BuildProductLikeSql, so the returned rows hold
         /// only the eleven listed columns.
         /// </summary>
         public DataSet GetProductLike(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductLikeSql(stParit), stTableName, stDsTableName);
         }

         public DataSet GetProductLike(int iConnectionNumber, DataManage.DataTypes dt, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, dt, BuildProductLikeSql(stParit), stTableName);
         }

         public DataSet GetProductLike(DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return GetProductLike(0, dt, stDsTableName, stParit);
         }

         public DataSet GetProductLike(int iConnectionNumber, string stDsTableName, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildProductLikeSql(stParit), stTableName, stDsTableName);
         }

         public DataSet GetProductLike(string stDsTableName, string stParit)
         {
            return GetProductLike(0, stDsTableName, stParit);
         }

         /// <summary>
         /// Unlike the matching GetProduct overload, this one also passes stTableName to
         /// GetDataSet.
         /// </summary>
         public DataSet GetProductLike(int iConnectionNumber, string stParit)
         {
            return DataManage.Default.GetDataSet(iConnectionNumber, BuildProductLikeSql(stParit), stTableName);
         }

         public DataSet GetProductLike(string stParit)
         {
            return DataManage.Default.GetDataSet(BuildProductLikeSql(stParit), stTableName);
         }

         public DataSet GetProductLike(DataManage.DataTypes dt, string stParit)
         {
            return DataManage.Default.GetDataSet(dt, BuildProductLikeSql(stParit), stTableName);
         }

         /// <summary>
         /// Runs GetProduct with the same arguments and returns CheckDataSet's verdict on its
         /// result, passing the DataSet table name along so that table is the one checked.
         /// </summary>
         public bool CheckIfProductExists(int iConnectionNumber, DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stDsTableName, stParit), stDsTableName);
         }

         public bool CheckIfProductExists(int iConnectionNumber, DataManage.DataTypes dt, string stParit)
         {
            return CheckDataSet(GetProduct(iConnectionNumber, dt, stParit));
         }

         public bool CheckIfProductExists(DataManage.DataTypes dt, string stDsTableName, string stParit)
         {
            return CheckDataSet(GetProduct(dt, stDsTableName, stParit), stDsTableName);
         }

         public bool CheckIfProductExists(int iConnectionNumber, string stDsTableName, string stParit)
         {
            return CheckDataSet(GetProduct(iConnectionNumber, stDsTableName, stParit), stDsTableName);
         }

         public bool CheckIfProductExists(string stDsTableName, string stParit)
         {
            return CheckDataSet(GetProduct(stDsTableName, stParit), stDsTableName);
         }
		 
         /// <summary>
         /// Neither GetProduct nor CheckDataSet gets a DataSet table name here, so the check relies
         /// on CheckDataSet's one-argument form.
         /// </summary>
         public bool CheckIfProductExists(int iConnectionNumber, string stParit)
         {
            return CheckDataSet(GetProduct(iConnectionNumber, stParit));
         }

         public bool CheckIfProductExists(string stParit)
         {
            return CheckDataSet(GetProduct(stParit));
         }

         /// <summary>
         /// Same pattern as the other checks, using the data-type overload of GetProduct.
         /// </summary>
         public bool CheckIfProductExists(DataManage.DataTypes dt, string stParit)
         {
            return CheckDataSet(GetProduct(dt, stParit));
         }
    }
}
#endregion
