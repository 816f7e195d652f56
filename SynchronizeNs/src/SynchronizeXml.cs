using System;
using System.Data;
using System.IO;
using SelreTor;
using DataProperty;

namespace SynchronizeNs
{
	/// <summary>
	/// This class is used for synchronize the xml folder with the db
	/// </summary>
	public class SynchronizeXml
	{
		#region "members"

		static SynchronizeXml m_Default;
		
		string m_Conc;
		string m_Hevra;
		string m_Shana;
		string m_ConnectionString;
		string m_XmlFolder;

		#endregion

		#region "Constructor"

		public SynchronizeXml()
		{
            // load once
            SetShana();
		}

		#endregion

		#region "Properties"

		/// <summary>
		/// Static instance of SynchronizeXml
		/// </summary>
		public static SynchronizeXml Default
		{
			get
			{
				// The lazy check has no lock, so two threads asking for Default at the same time
				// can each build an instance.
				if (m_Default == null)
					m_Default = new SynchronizeXml();

				return m_Default;
			}
		}

		/// <summary>
		/// Get Or Set Conc number
		/// </summary>
		public string Conc
		{
			get{return m_Conc;}
			set 
			{
				m_Conc = value;
                // Also pushed into DALAccess.Default, so every DAL object that reads Conc from
                // there follows this value.
                DALAccess.Default.Conc = m_Conc;
			}
		}

		/// <summary>
		/// Get Or Set Hevra number
		/// </summary>
		public string Hevra
		{
			get{return m_Hevra;}
			set
			{
				m_Hevra = value;
                DALAccess.Default.Hevra = m_Hevra;
			}
		}

		/// <summary>
		/// Get current shana from the system
		/// </summary>
		public string Shana
		{
			get{return m_Shana;}
		}

		/// <summary>
		/// Get the xml folder that synchronized
		/// </summary>
		public string XmlFolder
		{
			get{return m_XmlFolder;}
		}

		/// <summary>
		/// Get database connection that used for read table schema
		/// </summary>
		public string ConnectionString
		{
			get{return m_ConnectionString;}
		}
		#endregion

		#region "Functions"
		/// <summary>
		/// Set Connection String
		/// </summary>
		/// <param name="stConnection">Connection String</param>
		/// <param name="iNum">Connection number (every number hold for different connection)</param>
		public void SetConnection(string stConnection, int iNum)
		{
			// set the connection for app global
			m_ConnectionString = stConnection; 
			// The connection number lets one caller keep several connections;
			// SetConnection(string) always uses 0.
			connections cnObjTemp = new connections(stConnection, iNum);
			DataManage.Default.cnObj = cnObjTemp;
		}

		/// <summary>
		/// Set Connection String
		/// </summary>
		/// <param name="stConnection">Connection String</param>
		public void SetConnection(string stConnection)
		{
			SetConnection(stConnection, 0);

		}

		/// <summary>
		/// Take the current shana from the system
		/// </summary>
        private void SetShana()
        {
            // Shana is always the calendar year of the local machine on the day it is set, for
            // example 2024 for any date in that year, and it is never taken from the database.
            m_Shana = System.DateTime.Today.Year.ToString();
            DALAccess.Default.Shana = m_Shana;
        }

        /// <summary>
        /// Set folder of xml
        /// </summary>
        /// <param name="stXmlFolder">Xml folder</param>
        public void SetXmlFolder(string stXmlFolder)
		{
			m_XmlFolder = stXmlFolder;
			DataManage.Default.XmlFolder = stXmlFolder;
		}

        /// <summary>
        /// Set all details for synchronize xml files
        /// </summary>
        /// <param name="stConnection">Connection String</param>
        /// <param name="iConnectionNumber">Connection number (every number hold for different connection)</param>
        /// <param name="stXmlFolder">Xml folder</param>
        /// <param name="stConc">Conc number</param>
        /// <param name="stHevra">Hevra number</param>
        public void SetDetails(string stConnection, int iConnectionNumber, string stXmlFolder, string stConc, string stHevra)
		{
			SetConnection(stConnection, iConnectionNumber);
			SetXmlFolder(stXmlFolder);
			Conc = stConc;
			Hevra = stHevra;
			// load shana
			SetShana();
		}

		/// <summary>
		/// Set all details for synchronize xml files
		/// </summary>
		/// <param name="stConnection">Connection String</param>
		/// <param name="stXmlFolder">Xml folder</param>
		/// <param name="stConc">Conc number</param>
		/// <param name="stHevra">Hevra number</param>
		public void SetDetails(string stConnection, string stXmlFolder, string stConc, string stHevra)
		{
			SetDetails(stConnection, 0, stXmlFolder, stConc, stHevra);
		}

		/// <summary>
		/// Start synchronized files between db to xml files
		/// </summary>
		/// <returns>true=update seccessfully, false=failed update</returns>
		public bool StartSynchronize()
		{
			// synchoronize ect02
			if(!SynchronizeEct02())
				return false;
            // synchoronize ept07 and ept01
            if (!SynchronizeEpt07AndEpt01())
                return false;
            // synchoronize ect11
            if (!SynchronizeEct11())
                return false;

            //-------------------------------------------
            // Synchronize all needed files
            
            // ept011
            if (!SynchronizeTable("ept011"))
                return false;

            // emt032
            if (!SynchronizeTable("emt032"))
                return false;

            // emt033
            if (!SynchronizeTable("emt033"))
                return false;

            // emt034
            if (!SynchronizeTable("emt034"))
                return false;

            // emt035
            if (!SynchronizeTable("emt035"))
                return false;

            // ept14
            if (!SynchronizeTable("ept14"))
                return false;

            // ect36
            if (!SynchronizeTable("ect36"))
                return false;

            // ect361
            if (!SynchronizeTable("ect361"))
                return false;

            // emv012
            if (!SynchronizeEmv012())
                return false;

            // emt03
            if (!SynchronizeTable("emt03"))
                return false;

            // est153
            if (!SynchronizeTable("est153"))
                return false;

            // est02
            if (!SynchronizeTable("est02"))
                return false;

            // est03
            if (!SynchronizeTable("est03"))
                return false;

            // est04
            if (!SynchronizeTable("est04"))
                return false;

            // est731
            if (!SynchronizeTable("est731"))
                return false;

            // est732
            if (!SynchronizeTable("est732"))
                return false;

            // est733
            if (!SynchronizeTable("est733"))
                return false;

            // Synchronize documents and linked tables
            if (!SynchronizeEpt76AndEpt77())
                return false;
            else
                // create empty docs
                if (!CreateEmptyEpt76AndEpt77Files())
                    return false;

			// Returns false on the first step that fails, and skips every step after it; files
			// written by earlier steps are kept.
			return true;
		}

		/// <summary>
		/// Backup xml file
        /// Copy the xml file to backup directory with date append to the file name
		/// </summary>
		/// <param name="stTable">file name that need to copy</param>
		/// <returns>true=success, faild =false</returns>
		private bool BackUpXmlFile(string stTable)
		{
			try
			{
				string stActPath = DataProperty.DataManage.AddSlashToEndOfPath(XmlFolder);
				string stBackupFolderPath = stActPath.Trim() + "BackUp";

				// if not exist create it 
				if (!System.IO.Directory.Exists(stBackupFolderPath))
					System.IO.Directory.CreateDirectory(stBackupFolderPath);

				// ----------------------
				// copy xml files
				// ----------------------

				// set path
				string strSrcDocPath = stActPath.Trim() + stTable.Trim() + ".xml";
				// set the dest path to copy the xml file and add the date string
				string strDestDocPath = stBackupFolderPath.Trim() + "\\" + stTable.Trim() + "_" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".xml";

				System.IO.File.Copy(strSrcDocPath, strDestDocPath);

				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
			
		/// <summary>
		/// Create empty documents and v_tavtur
		/// </summary>
		/// <returns>true=Create empty file success , false = save is fail</returns>
		public bool CreateEmptyEpt76AndEpt77Files()
		{
			try
			{	
				// backup xml of ept76, ept77
				BackUpXmlFile("ept76");
				BackUpXmlFile("ept77");
				BackUpXmlFile("ept761");

				// 1 create ept76 empty
				// ---------------------
				DataSet dsTemp;
                dsTemp = DALAccess.Default.Ept76.GetTableSchema(DataManage.DataTypes.DataBase);
				DataManage.Default.WriteXmlFileWithTruncate(dsTemp, "ept76");

				// 2 create ept77 empty
				// ---------------------
                dsTemp = DALAccess.Default.Ept77.GetTableSchema(DataManage.DataTypes.DataBase);
				DataManage.Default.WriteXmlFileWithTruncate(dsTemp, "ept77");

				// 3 create ept761 empty
				// ---------------------
				dsTemp = DataManage.Default.ReadDbTableSchema(0, "ept761", "conc='MAX' and hevra='MA' and shana='2009' and moked='MAX' and teuda = -1 and shura=-1", "data");
				DataManage.Default.WriteXmlFileWithTruncate(dsTemp, "ept761");
                

			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Synchronize ept76 and ept77 -- insert the documents read from the xml files, with their details,
        /// in one transaction
		/// </summary>
		/// <returns>true = synchronized process success, false = failed operation</returns>
		public bool SynchronizeEpt76AndEpt77()
		{
            // Stays false until a transaction is started, so a failure while reading the files
            // does not call Rollback with transaction number 0.
            bool svaeInTransaction = false;   // save all or nothing
            int iTrans = 0;		// transaction number
	
			try
			{
                bool hasEpt761Table = false;

				// set Conc, Hevra, Shana to object
                DALAccess.Default.Ept76.Conc = this.Conc;
                DALAccess.Default.Ept76.Hevra = this.Hevra;
                DALAccess.Default.Ept76.Shana = this.Shana;

				// 1     Create Dataset
				// ======================
				DataSet dsTempEpt76;
				DataSet dsTempEpt77;
				DataSet dsEpt761;
				
				// load documents
                dsTempEpt76 = DataManage.Default.ReadXmlFile("ept76");
                if (!DataManage.Default.CheckDataSet(dsTempEpt76))
                    return false;

				// load documents details
				dsTempEpt77 = DataManage.Default.ReadXmlFile("ept77");
                if (!DataManage.Default.CheckDataSet(dsTempEpt77))
                    return false;

				// load v_tavtur
				dsEpt761 = DataManage.Default.ReadXmlFile("ept761");
                // A missing or empty ept761 file is allowed: documents are then inserted without
                // v_tavtur rows, while a missing ept76 or ept77 file stops the whole run.
                if (!DataManage.Default.CheckDataSet(dsEpt761))
                    hasEpt761Table = false;
                else
                    hasEpt761Table = true;

				// 2     Load tables structure
				// ==========================
				DataSet dsEpt76Table;
				DataSet dsEpt77Table;
				DataSet dsEpt761Table;

                dsEpt76Table = DALAccess.Default.Ept76.GetTableSchema(DataManage.DataTypes.DataBase);
                dsEpt77Table = DALAccess.Default.Ept77.GetTableSchema(DataManage.DataTypes.DataBase);

                dsEpt761Table = new DataSet();
				// Left as an empty DataSet when there is no ept761 data, so the Clear calls in the
				// loop still have an object to work on.
				if (hasEpt761Table)
                    dsEpt761Table = DataManage.Default.ReadDbTableSchema(0, "ept761", "conc='Max' and hevra='MA' and shana='2009' and moked='MAX' and teuda=-1 and shura =-1", "data");


				// start transaction
				iTrans = DataManage.Default.StartTransaction();
				// A negative number means no transaction was opened, so nothing is inserted and
				// nothing needs a rollback.
				if(iTrans<0)
					return false;

                // From here on the catch block must roll back, because a transaction number is
                // held and not yet committed.
                svaeInTransaction = true;

				// 3     Run overall documents
				// ==================================
				foreach(System.Data.DataRow drRow in dsTempEpt76.Tables["data"].Rows)
				{
					// clear the tables
					dsEpt76Table.Clear();
					dsEpt77Table.Clear();
					dsEpt761Table.Clear();

					string stDocCode;
					stDocCode = drRow["teuda"].ToString();

					dsEpt76Table.Tables["data"].ImportRow(drRow);

					// find path
                    DataRow[] drDocDetails = dsTempEpt77.Tables["data"].Select("moked='" + drRow["moked"].ToString().Trim() + "' and teuda=" + stDocCode.Trim());

					// copy documents details to new Dataset
                    foreach (DataRow dr in drDocDetails)
                        dsEpt77Table.Tables["data"].ImportRow(dr);

					// start v_tavtur
					DataRow[] drEpt761Rows = null;

					if(hasEpt761Table)
					{
						// ept761 rows are matched by shana as well as moked and teuda, while ept77
						// rows are matched by moked and teuda only.
						drEpt761Rows = dsEpt761.Tables["data"].Select("shana='" + drRow["shana"].ToString().Trim() + "' and moked='" + drRow["moked"].ToString().Trim() + "' and teuda=" + stDocCode.Trim());
						// copy v_tavtur to new Dataset
						foreach(System.Data.DataRow dr in drEpt761Rows)
							dsEpt761Table.Tables["data"].ImportRow(dr);

					}

                    // Import Ept76 Table
					int ires = 0;
					// Exactly one ept76 row is expected per document, because only the current row
					// was imported into dsEpt76Table; any other result rolls back the whole run.
					ires=DataManage.Default.InsertRows(0, DataManage.DataTypes.DataBase, dsEpt76Table.Tables["data"], "ept76", true, iTrans);	
			

					if(ires!=1)
					{
						DataManage.Default.Rollback(iTrans);
						return false;
					}

					// insert documnet details
					ires=DataManage.Default.InsertRows(0, DataManage.DataTypes.DataBase, dsEpt77Table.Tables["data"], "ept77", true, iTrans);

					// Each document must insert exactly as many ept77 rows as the Select matched
					// for it; any other count rolls back every document inserted so far in this
					// transaction.
					if(ires!=drDocDetails.Length)
					{
						DataManage.Default.Rollback(iTrans);
						return false;
					}

					// insert v_tavtur
					if(hasEpt761Table)
					{
						ires=DataManage.Default.InsertRows(0, DataManage.DataTypes.DataBase, dsEpt761Table.Tables["data"], "ept761", true, iTrans);

						// drEpt761Rows is only non-null when hasEpt761Table is true, which also
						// guards this block, so the Length read follows the same rule as the
						// Select.
						if(ires!=drEpt761Rows.Length)
						{
							DataManage.Default.Rollback(iTrans);
							return false;
						}
					}
				}

				// commit transaction
				DataManage.Default.Commit(iTrans);
				// Cleared after commit so that an exception after this point does not roll back a
				// committed transaction.
				svaeInTransaction = false;
			}
			catch(Exception)
			{	
				if (svaeInTransaction)
					DataManage.Default.Rollback(iTrans);
				return false;
			}
			return true;
		}

        /// <summary>
        /// Synchronize ect11 -> take all the records from the ect11 -> where tavla = ect11 value from the system
        /// </summary>
        /// <returns>true = synchronized process success, false = failed operation</returns>
        public bool SynchronizeEct11()
        {
            // Synchronize ect11
            try
            {

                DALAccess.Default.Ect02.Conc = Conc;
                DALAccess.Default.Ect02.Hevra = Hevra;
                DALAccess.Default.Ect02.Shana = Shana;

                string stEct11NameValueInSystem = DALAccess.Default.Ect02.GetParameter("טב-ק-קוד-תק-אשכולבו")["from_val"].ToString().Trim();
                // Rows with conc or hevra of '0' are read along with the rows of the current
                // company, and every value placed inside quotes is escaped first.
                DataSet dsEct11 = DataManage.Default.ReadDbTableSchema(0, "ect11", "conc in ('0','" + EscapeSql(Conc) + "') and hevra in('0','" + EscapeSql(Hevra) + "') and tavla='" + EscapeSql(stEct11NameValueInSystem) + "'", "data");

                if (DataManage.Default.CheckDataSet(dsEct11))
                    DataManage.Default.WriteXmlFileWithTruncate(dsEct11, "ect11");

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Synchronize ept01 and ept07
        /// </summary>
        /// <returns>true = synchronized process success, false = failed operation</returns>
        public bool SynchronizeEpt07AndEpt01()
        {
            try
            {
                // set ept07
                DALAccess.Default.Ept07.Conc = this.Conc;
                DALAccess.Default.Ept07.Hevra = this.Hevra;

                // set ept01
                DALAccess.Default.Ept01.Conc = this.Conc;
                DALAccess.Default.Ept01.Hevra = this.Hevra;

                // set Ect02
                DALAccess.Default.Ect02.Conc = this.Conc;
                DALAccess.Default.Ect02.Hevra = this.Hevra;
                DALAccess.Default.Ect02.Shana = Shana;

                // create dataset
                DataSet dsEpt07 = new DataSet();
                dsEpt07.Tables.Add(CreateEpt07Table());

                // take ept01
                string stAccountancyCode = DALAccess.Default.Ect02.GetParameter("חשבון-תקציב-מחדלי")["from_val"].ToString().Trim();
                DataSet dsEpt01 = DALAccess.Default.Ept01.GetAllBudgetsWithKodKvutza(DataManage.DataTypes.DataBase);

                foreach (System.Data.DataRow dr in dsEpt01.Tables["data"].Rows)
                {
                    // Take accountancy code
                    bool bAccountancy = DALAccess.Default.Ept07.CheckIfTransferAccountancy(dr["kod_taktziv"].ToString(), stAccountancyCode);
                    double dbBudget = DALAccess.Default.Ept07.GetBudgetAccountancy(dr["kod_taktziv"].ToString(), stAccountancyCode, bAccountancy);

                    DataRow drEpt07 = dsEpt07.Tables["data"].NewRow();
                    // set values
                    drEpt07["kod_taktziv"] = dr["kod_taktziv"].ToString().Trim();
                    // GetBudgetAccountancy may return NaN, and NaN is stored as 0 because the
                    // Accountancy column is decimal and cannot hold NaN. CompareTo is used because
                    // NaN == NaN is false, while double.CompareTo treats two NaN values as equal.
                    if (dbBudget.CompareTo(double.NaN) == 0)
                        drEpt07["Accountancy"] = 0;
                    else
                        drEpt07["Accountancy"] = dbBudget;
 
                    dsEpt07.Tables["data"].Rows.Add(drEpt07);
                }

                // save  
                if (DataManage.Default.CheckDataSet(dsEpt01))
                    DataManage.Default.WriteXmlFileWithTruncate(dsEpt01, "ept01");

                if (DataManage.Default.CheckDataSet(dsEpt07))
                    DataManage.Default.WriteXmlFileWithTruncate(dsEpt07, "ept07");

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Build EPT07 DataTable
        /// </summary>
        /// <returns>Datatable - EPT07</returns>
        private DataTable CreateEpt07Table()
        {
            // create table
            DataTable dtEpt07 = new DataTable("data");
            dtEpt07.Columns.Add(new DataColumn("kod_taktziv", typeof(string)));
            dtEpt07.Columns.Add(new DataColumn("Accountancy", typeof(decimal)));

            return dtEpt07;
        }

		/// <summary>
		/// Syncronize ect02 table (several needed names of fields from tables)
		/// </summary>
		/// <returns>true=synchronized process success, false = failed operation</returns>
		public bool SynchronizeEct02()
		{
			try
			{
                // set Ect02
                DALAccess.Default.Ect02.Conc = this.Conc;
                DALAccess.Default.Ect02.Hevra = this.Hevra;
                DALAccess.Default.Ect02.Shana = Shana;

                // 1     Create ect02 Dataset
                // ======================
                DataSet dsTempEct02 = DALAccess.Default.Ect02.GetAllRows(DataManage.DataTypes.DataBase);
                if (DataManage.Default.CheckDataSet(dsTempEct02))
                    DataManage.Default.WriteXmlFileWithTruncate(dsTempEct02, "ect02");
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Synchronize table
		/// </summary>
		/// <param name="stTableName">Table name that rquired to synchronize</param>
		/// <returns>true=synchronized process success, false = failed operation</returns>
		public bool SynchronizeTable(string stTableName)
		{
			try
			{
                 // set table
                 DALAccess.Default.TableName = stTableName;

                // 1     Create table Dataset
                // ======================
                DataSet dsTemp = DALAccess.Default.GetAllRows(DataManage.DataTypes.DataBase);
                // A table that returns no rows leaves its existing xml file unchanged.
                if (DataManage.Default.CheckDataSet(dsTemp))
                    DataManage.Default.WriteXmlFileWithTruncate(dsTemp, stTableName);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Syncronize emv012 take all the prouduct where ifyun_eng_3 is like the ifyun_eng_3 from emt03
		/// </summary>
		/// <returns>true=synchronized process success, false = failed operation</returns>
		public bool SynchronizeEmv012()
		{
            try
			{
                // take the Store store room
                string stStoreNumber = DataManage.Default.GetAppConfigurationKey("StoreRoom");
                // check if no store room exist
                if (stStoreNumber.Trim().CompareTo("") == 0)
                    return SynchronizeTable("emv012");

                // set select
                string stSelect = "SELECT ifyun_eng_3";
                stSelect += " FROM emt03";
                stSelect = stSelect + " WHERE conc='" + EscapeSql(Conc) + "'";
                stSelect = stSelect + " AND hevra='" + EscapeSql(Hevra) + "'";
                stSelect = stSelect + " AND machsan='" + EscapeSql(stStoreNumber.Trim()) + "'";

                // create datatable
                DataTable dtEmt03Table = new DataTable();
                dtEmt03Table = DataManage.Default.getTable(stSelect, "emt03");

                // check if datatable is empty
                if (!DataManage.Default.CheckDataTable(dtEmt03Table))
                    return SynchronizeTable("emv012");     // just get all emv012


                // Only the first row is used when several emt03 rows match the store room.
                string stIfyunEng3FromEmt03 = dtEmt03Table.Rows[0]["ifyun_eng_3"].ToString();

                // set emv012
                DALAccess.Default.Emv012.Conc = Conc;
                DALAccess.Default.Emv012.Hevra = Hevra;
                DataSet dsTemp = DALAccess.Default.Emv012.GetProductLike(DataManage.DataTypes.DataBase, stIfyunEng3FromEmt03.Trim());
                if (DataManage.Default.CheckDataSet(dsTemp))
                    DataManage.Default.WriteXmlFileWithTruncate(dsTemp, "emv012");
                else
                    return SynchronizeTable("emv012");     // just get all emv012
            }
            catch (Exception)
            {
                return false;
            }
			return true;
		}

		/// <summary>
		/// Escape a value that is placed inside a quoted sql literal
		/// </summary>
		/// <param name="stValue">value to escape</param>
		/// <returns>escaped value</returns>
		private static string EscapeSql(string stValue)
		{
			if (stValue == null)
				return null;

			// Each single quote is doubled, for example O'Neil becomes O''Neil, so the value
			// cannot end the sql literal early; null is returned as null.
			return stValue.Replace("'", "''");
		}

		#endregion
	}
}
