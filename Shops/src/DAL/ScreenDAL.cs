/*
 * Checks which machine owns a moked before the sales screen loads, and reads the screen's
 * parameter codes. The constructor copies the login's conc and hevra into the shared Ect06 and
 * Ect36 accessors, so later calls such as GetMokedDescription query with the logged-in values.
 * CheckIfMokedIsValid drives the main path. It builds a key from moked, machsan, conc and hevra,
 * then looks up the moked's ect361 row. It inserts the row when none exists, accepts the row when
 * its serial_number is this machine's name, and otherwise asks for a password before rewriting
 * serial_number through UpdateEct361. Paired writes to the primary store and the secondary XML
 * store share one transaction, which is committed only when both succeed. Each successful check
 * writes the encrypted key back into appSettings as SaveKey.
 */
#region Imports

using System;
using System.Data;
using System.Windows.Forms;
using System.Configuration;

using DataProperty;
using nsDataAssistant;
using BrasaZo;
using Utility.ModifyRegistry;

#endregion

namespace Shops.DAL
{
    /// <summary>
    /// ScreenDAL handles initial loading of sales screen
    /// </summary>
    internal class ScreenDAL
    {

        #region Data Members

        /// <summary>
        /// CodeForUnit property
        /// </summary>
        private string m_AmountCodeForUnit;
        /// <summary>
        /// CodeForKg property
        /// </summary>
        private string m_AmountCodeForKg;
        /// <summary>
        /// CodeForGram property
        /// </summary>
        private string m_AmountCodeForGram;
        /// <summary>
        /// TransactionType property
        /// </summary>
        private string m_TransactionType;
        /// <summary>
        /// MokedDescription property
        /// </summary>
        private string m_MokedDescription;

        #endregion

        #region Constructors

        /// <summary>
        /// ScreenDAL constructor
        /// No params
        /// </summary>
        public ScreenDAL()
        {
            // Ect06 and Ect36 are shared defaults, so these assignments must run before any query
            // through them. They copy whatever Login holds when the ScreenDAL is constructed.
            SelreTor.DALAccess.Default.Ect06.Conc = BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ect06.Hevra = BLL.AccessBLL.Default.Login.Hevra;
            SelreTor.DALAccess.Default.Ect36.Conc = BLL.AccessBLL.Default.Login.Conc;
            SelreTor.DALAccess.Default.Ect36.Hevra = BLL.AccessBLL.Default.Login.Hevra;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unit code property
        /// </summary>
        public string AmountCodeForUnit
        {
            get
            {
                return this.m_AmountCodeForUnit;
            }
            set
            {
                this.m_AmountCodeForUnit = value;
            }
        }
        /// <summary>
        /// Kg code property
        /// </summary>
        public string AmountCodeForKg
        {
            get
            {
                return this.m_AmountCodeForKg;
            }
            set
            {
                this.m_AmountCodeForKg = value;
            }
        }
        /// <summary>
        /// grams code property
        /// </summary>
        public string AmountCodeForGram
        {
            get
            {
                return this.m_AmountCodeForGram;
            }
            set
            {
                this.m_AmountCodeForGram = value;
            }
        }
        /// <summary>
        /// TransactionType property
        /// </summary>
        public string TransactionType
        {
            get
            {
                return this.m_TransactionType;
            }
            set
            {
                this.m_TransactionType = value;
            }
        }
        /// <summary>
        /// MokedDescription property
        /// </summary>
        public string MokedDescription
        {
            get
            {
                return this.m_MokedDescription;
            }
            set
            {
                this.m_MokedDescription = value;
            }
        }

        #endregion

        #region Private Methodes

        /// <summary>
        /// Checks whether the current data source is the local xml data set
        /// </summary>
        /// <returns>True when working with xml</returns>
        public bool CheckIfWorkingInXml()
        {
            // This reads CurrentDataType, not DataType, so the answer follows whichever source is
            // active at the moment of the call.
            if (DataManage.Default.CurrentDataType == DataManage.DataTypes.Xml)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a sql string literal
        /// </summary>
        /// <param name="stValue">The value</param>
        /// <returns>The escaped value</returns>
        private static string EscapeSql(string stValue)
        {
            // Doubling quotes keeps a value inside its literal, so O'Neil becomes O''Neil. A null
            // value stays null, and the string concatenation in the callers then adds it as empty
            // text.
            return stValue == null ? null : stValue.Replace("'", "''");
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// Setting moked description
        /// </summary>
        public void SetMokedDescription(string stMoked)
        {
            // Each call goes through GetMokedDescription, which also re-reads and stores
            // TransactionType.
            MokedDescription=GetMokedDescription(stMoked);
        }
        /// <summary>
        /// GetMokedDescription()
        /// </summary>
        /// <param name="stMoked"></param>
        /// <returns></returns>
        public string GetMokedDescription(string stMoked)
        {
            // The transaction type is read fresh and stored on every call. It is then passed with
            // the moked to Ect36, which already carries conc and hevra from the constructor.
            string stTransactionType = GetAndUpdateTransactionType();
            return SelreTor.DALAccess.Default.Ect36.GetMokedDescription( stTransactionType,  stMoked);
        }

        /// <summary>
        /// Loading amount unit code from parameters from db
        /// </summary>
        public void SetAmountCodeForUnits()
        {
            // Three separate parameter reads are made, and each property keeps whatever
            // GetParameter returns for its key. Nothing here replaces an empty or missing value.
            this.AmountCodeForUnit = AccessDAL.GetParameter("קוד-כמות-יחידה");
            this.AmountCodeForKg = AccessDAL.GetParameter("קוד-כמות-קילו");
            this.AmountCodeForGram = AccessDAL.GetParameter("קוד-כמות-גרם");
        }

        /// <summary>
        /// Builds an ect361 table holding one row for the moked on this machine
        /// </summary>
        /// <param name="stMoked"></param>
        /// <param name="stMachsan"></param>
        /// <returns>The ect361 data table</returns>
        private DataTable GetEct361DataTable(string stMoked, string stMachsan)
        {
            string stTableName = "data";
            // Only the schema of ect361, returned under the table name data, is used from this
            // read. The filter values are fixed letters and do not come from the caller.
            DataSet dsInventorySchemaLocal =
                DataManage.Default.ReadDbTableSchema(
                    0
                    , "ect361"
                    , "conc='ZZZ' AND hevra='ZZ' and moked='ZZZZZZ'"
                    , stTableName);
            // Every field is trimmed before it is stored. serial_number receives this machine's
            // name, which CheckIfMokedIsValid later compares to decide whether this machine owns
            // the moked.
            DataRow drNew = dsInventorySchemaLocal.Tables[stTableName].NewRow();
            drNew["conc"] = BLL.AccessBLL.Default.Login.Conc.Trim();
            drNew["hevra"] = BLL.AccessBLL.Default.Login.Hevra.Trim();
            drNew["moked"] = stMoked.Trim();
            drNew["machsan"] = stMachsan.Trim();
            drNew["serial_number"] = BLL.AccessBLL.Default.MachineName.Trim();
            dsInventorySchemaLocal.Tables[stTableName].Rows.Add(drNew);
            // Copy returns a table that no DataSet owns, so callers can add it to their own new
            // DataSet. A DataTable that already belongs to a DataSet cannot be added to another
            // one.
            return dsInventorySchemaLocal.Tables[stTableName].Copy();
        } 
        
        /// <summary>
        /// Updates the serial number in ect361
        /// </summary>
        /// <param name="stMoked"></param>
        /// <param name="stMachsan"></param>
        /// <returns>True or False</returns>
        public bool UpdateEct361(string stMoked, string stMachsan)
        {
            int intTran = 0;
            bool blisCheckTransaction = false;
            try
            {
                // Only serial_number changes. The WHERE clause matches conc, hevra and moked but
                // not machsan, so stMachsan reaches only the XML row built by GetEct361DataTable.
                string stSql = "UPDATE ect361 SET serial_number='" + EscapeSql(BLL.AccessBLL.Default.MachineName.Trim()) + "'";
                stSql = stSql + " WHERE conc='" + EscapeSql(BLL.AccessBLL.Default.Login.Conc) + "'";
                stSql = stSql + " AND hevra='" + EscapeSql(BLL.AccessBLL.Default.Login.Hevra) + "'";
                stSql = stSql + " AND moked='" + EscapeSql(stMoked) + "'";
                int intAffectedRows = 0;

                // Three store setups are handled. A database with an XML secondary gets a
                // transactional update plus an XML rewrite. A database alone gets a plain update.
                // XML alone gets a file rewrite. Any other combination returns false.
                if (DataManage.Default.DataType == DataManage.DataTypes.DataBase
                   && DataManage.Default.SecondaryDataType == DataManage.DataTypes.Xml)
                {
                    intTran = DataManage.Default.StartTransaction();
                    // This flag tells the catch block to roll back only once StartTransaction has
                    // been called.
                    blisCheckTransaction = true;
                    if (intTran < 0)
                        intAffectedRows = DataManage.Default.ExecuteSql(stSql);
                    else
                        intAffectedRows = DataManage.Default.ExecuteSqlInTransaction(intTran, stSql);
                    // Exactly one updated row counts as success. Zero rows, meaning no ect361 row
                    // for the moked, rolls back and returns false, and so does more than one row.
                    if (intAffectedRows == 1)
                    {
                        DataTable dtEct361 = GetEct361DataTable(stMoked, stMachsan);
                        DataSet dsSave = new DataSet();
                        dsSave.Tables.Add(dtEct361);
                        // The XML ect361 file is truncated and rewritten with just this one row.
                        // The database change is committed only if that write succeeds, which
                        // keeps the two stores in step.
                        if (DataManage.Default.WriteXmlFileWithTruncate(dsSave, "ect361"))
                        {
                            DataManage.Default.Commit(intTran);
                            return true;
                        }
                        else
                        {
                            DataManage.Default.Rollback(intTran);
                            return false;
                        }
                    }
                    else
                    {
                        DataManage.Default.Rollback(intTran);
                        return false;
                    }
                }
                else if (DataManage.Default.DataType == DataManage.DataTypes.DataBase)
                {
                    // No transaction is used in database-only mode. The result is true only when
                    // exactly one row changed.
                    intAffectedRows = DataManage.Default.ExecuteSql(stSql);
                    if (intAffectedRows == 1)
                        return true;
                    else return false;
                }
                else if (DataManage.Default.DataType == DataManage.DataTypes.Xml)
                {
                    // XML-only mode runs no UPDATE statement. The file is replaced with a single
                    // freshly built row.
                    DataTable dtEct361 = GetEct361DataTable(stMoked, stMachsan);
                    DataSet dsSave = new DataSet();
                    dsSave.Tables.Add(dtEct361);
                    return (DataManage.Default.WriteXmlFileWithTruncate(dsSave, "ect361"));
                }
                else return false;
            }
            catch (Exception e)
            {
                // Every exception is logged and turned into false, so callers see a single failure
                // signal.
                BLL.AccessBLL.Default.Log.WriteToFile(e);
                if (blisCheckTransaction)
                    DataManage.Default.Rollback(intTran);
                return false;
            }
        }

        /// <summary>
        /// Insert into ect361 from sql and xml
        /// </summary>
        /// <param name="stMoked"></param>
        /// <param name="stMachsan"></param>
        /// <returns>Return boolean</returns>
        public bool InsertIntoEct361(string stMoked, string stMachsan)
        {
            int intTran = 0;
            bool blisCheckTransaction = false;
            try
            {
                
                // The row is built before the transaction starts. An error while reading the
                // schema therefore reaches the catch block while blisCheckTransaction is still
                // false.
                DataTable dtEct361 = GetEct361DataTable(stMoked, stMachsan);
                int intAffectedRows = 0;
                //Start Transaction
                intTran = DataManage.Default.StartTransaction();
                if (intTran >= 0)
                    blisCheckTransaction = true;
                else
                    blisCheckTransaction = false;
                blisCheckTransaction = true;
                // The primary insert receives the transaction handle. The secondary insert below
                // does not, so its success is judged only by the count it returns.
                intAffectedRows = DataManage.Default.InsertRows(
                    0
                    , DataManage.Default.DataType
                    , dtEct361
                    , "ect361"
                    , blisCheckTransaction
                    , intTran);
                // The primary store must report exactly one inserted row before the secondary
                // store is touched. Any other count rolls back.
                if (intAffectedRows == 1)
                {
                    // When no secondary store is configured, the primary insert alone is committed
                    // and counts as success.
                    if (DataManage.Default.SecondaryDataType != DataManage.DataTypes.Nothing)
                    {
                        intAffectedRows = DataManage.Default.InsertRows(
                            0
                            , DataManage.Default.SecondaryDataType
                            , dtEct361
                            , "ect361");
                        // Any positive count from the secondary store counts as success and
                        // commits the primary insert.
                        if (intAffectedRows > 0)
                        {
                            DataManage.Default.Commit(intTran);
                            return true;
                        }
                        else
                        {
                            DataManage.Default.Rollback(intTran);
                            return false;
                        }
                    }
                    else
                    {
                        DataManage.Default.Commit(intTran);
                        return true;
                    }
                }
                else
                {
                    DataManage.Default.Rollback(intTran);
                    return false;
                }
            }
            catch (Exception e)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(e);
                if (blisCheckTransaction)
                    DataManage.Default.Rollback(intTran);
                return false;
            }
        }

        /// <summary>
        /// CheckIfMokedIsValid
        /// </summary>
        /// <returns>Return boolean</returns>
        public bool CheckIfMokedIsValid(string stMoked, string stMachsan)
        {
            try
            {
                RegistryManage RegistryObj = new RegistryManage();
                // This starts as true so the lookup below runs, unless the saved-key path first
                // finds usable data.
                bool blisInvalidKeyRead = true;
                DataSet dsData = new DataSet();
                string stSerialNumber = "";
                // The same query serves both lookups. It filters only on conc, hevra and moked, so
                // any machsan's row for the moked matches.
                string stSql = "SELECT *";
                stSql += " FROM ect361";
                stSql = stSql + " WHERE conc='" + EscapeSql(BLL.AccessBLL.Default.Login.Conc) + "'";
                stSql = stSql + " AND hevra='" + EscapeSql(BLL.AccessBLL.Default.Login.Hevra) + "'";
                stSql = stSql + " AND moked='" + EscapeSql(stMoked) + "'";

                //Even so check the saved key
                string stMachineName = stMoked.Trim().PadRight(6)
                    + stMachsan.Trim()
                    + BLL.AccessBLL.Default.Login.Conc.PadRight(3)
                    + BLL.AccessBLL.Default.Login.Hevra.PadRight(2);

                // The key is moked padded to 6, then machsan, conc padded to 3 and hevra padded to
                // 2. For example, moked 12, machsan 3, conc ABC and hevra DE give "12    3ABCDE".
                // On a match, the two-argument GetDataSet overload is used. Otherwise, or when
                // that read finds nothing, the DataType source is queried explicitly below.
                if ((BLL.AccessBLL.Default.SaveKey.Trim()).CompareTo(stMachineName) == 0)
                {
                    dsData = DataManage.Default.GetDataSet(stSql, "ect361");
                    // A null DataSet means the source could not be read. The user sees a message,
                    // the application exits, and false is returned.
                    if (dsData == null)
                    {
                        MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Login.InvalidDataSource, Shops.BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                        Application.Exit();
                        return false;
                    }
                    // CheckDataSet decides whether the read returned usable data. Only usable data
                    // lets the second lookup be skipped.
                    if (!DataManage.Default.CheckDataSet(dsData))
                        blisInvalidKeyRead = true;
                    else
                        blisInvalidKeyRead = false;
                }
                if (blisInvalidKeyRead)
                {
                    // This fallback lookup always names DataManage.Default.DataType as its source.
                    dsData = DataManage.Default.GetDataSet(DataManage.Default.DataType, stSql, "ect361");
                    if (dsData == null)
                    {
                        MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Login.InvalidDataSource, Shops.BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                        Application.Exit();
                        return false;
                    }
                    //JUST IN CASE THE USER IS PLAYING WITH MESSAGE WINDOW
                    RegistryObj.DeleteKey("Teuda");
                                        
                    // When no usable data exists for this moked, this machine takes it by
                    // inserting its own ect361 row. The key is stored only after that insert
                    // succeeds, and a failed insert exits the application.
                    if (!(DataManage.Default.CheckDataSet(dsData)))
                    {
                        if (InsertIntoEct361(stMoked, stMachsan))
                        {
                            UpdateConfigFile("SaveKey", BLL.AccessBLL.Default.Login.EncryptDecrypt(stMachineName));//Updates the backup key
                            return true;
                        }
                        else
                        {
                            MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Login.InvalidDataSource, Shops.BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                            Application.Exit();
                            return false;
                        }
                    }
                }
                // A row exists at this point, and serial_number is read from it. This is the name
                // of the machine the moked is registered to.
                stSerialNumber = DataManage.Default.GetFieldFromDataSet(dsData, "", "serial_number");
                // A matching name means this machine already owns the moked. The key is refreshed
                // and no prompt is shown.
                if ((BLL.AccessBLL.Default.MachineName.Trim()).CompareTo(stSerialNumber.Trim()) == 0)
                {
                    UpdateConfigFile("SaveKey", BLL.AccessBLL.Default.Login.EncryptDecrypt(stMachineName));//Updates the backup key
                    return true;
                }

                // blisFinishLoop ends the prompt loop. blisExit becomes true only when the correct
                // password is entered, which allows this machine to take the moked over.
                bool blisFinishLoop = false;
                bool blisExit = false;
                //Make a form that will get the user's password
                //Until the User enters the correct password
                PL.MokedReg frmMokedReg = new PL.MokedReg();
                try
                {
                    while (!blisFinishLoop)
                    {
                        // The message text's format placeholder is filled with the serial number
                        // of the machine currently holding the moked.
                        frmMokedReg.lblMessage.Text = string.Format(frmMokedReg.lblMessage.Text, stSerialNumber.Trim());
                        if (frmMokedReg.ShowDialog() == DialogResult.OK)
                        {
                            // Only this fixed password string ends the loop with a takeover. A
                            // wrong password shows an error, focuses the password box and shows
                            // the dialog again. Any result other than OK ends the loop without a
                            // takeover.
                            if ((frmMokedReg.txtPassword.Text.Trim()).CompareTo("<OVERRIDE_PASSWORD>") == 0)
                            {
                                blisFinishLoop = true;
                                blisExit = true;
                            }
                            else
                            {
                                frmMokedReg.UpdateErrorLabel(ApplicationMessages.ApplicationMessages.Default.Login.InvalidPassword);
                                frmMokedReg.txtPassword.Select();
                            }
                        }
                        else
                        {
                            blisFinishLoop = true;
                            blisExit = false;
                        }
                    }

                    frmMokedReg.Dispose();
                }
                finally
                {
                    if (frmMokedReg != null) ((IDisposable)frmMokedReg).Dispose();
                }

                // Without the password the application exits and false is returned, leaving ect361
                // and the saved key unchanged.
                if (!blisExit)
                {
                    Application.Exit();
                    return false;
                }

                //Both the key read from the registry and the key from local file are wrong
                //Have to update the machine name in DB
                if (!(UpdateEct361(stMoked, stMachsan)))
                {
                    // A failed rewrite of serial_number exits the application, so the key is never
                    // saved for a moked that this machine does not hold in ect361.
                    MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Login.InvalidUpdateEct361, Shops.BLL.AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
                    Application.Exit();
                    return false;
                }
                // The key is saved only after ect361 points to this machine, which matches the
                // order used on the other success paths.
                UpdateConfigFile("SaveKey", BLL.AccessBLL.Default.Login.EncryptDecrypt(stMachineName));//Updates the backup key        
                //JUST IN CASE THE USER IS PLAYING WITH MESSAGE WINDOW
                RegistryObj.DeleteKey("Teuda");                
                return true;
            }
            catch (Exception e)
            {
                // Exceptions in this method are logged and return false without exiting the
                // application, leaving the decision to the caller.
                BLL.AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }

        /// <summary>
        /// CheckIfMokedIsNotCaught
        /// </summary>
        /// <param name="stMachsan"></param>
        /// <param name="stMoked"></param>
        /// <returns></returns>
        public bool CheckIfMokedIsNotCaught(
            string stMachsan
            , string stMoked)
        {
            //CHECK IF THE MOKED ASSIGNED TO A DIFFERENT MACHAN
            try
            {
                // The query looks in ept76 for this moked under any machsan other than stMachsan.
                // The method returns true only when no such row is found.
                string stSql = "SELECT DISTINCT conc,hevra,moked,machsan";
                stSql += " FROM ept76";
                stSql = stSql + " WHERE conc='" + EscapeSql(BLL.AccessBLL.Default.Login.Conc) + "'";
                stSql = stSql + " AND hevra='" + EscapeSql(BLL.AccessBLL.Default.Login.Hevra) + "'";
                stSql = stSql + " AND moked='" + EscapeSql(stMoked) + "'";
                stSql = stSql + " AND machsan NOT IN('" + EscapeSql(stMachsan) + "')";
                DataSet dsData =
                    DataManage.Default.GetDataSetFromDataBase(stSql);
                // When working from XML, a null result from the database read returns false, the
                // same answer as when other rows exist. In other modes CheckDataSet alone decides.
                if (dsData == null
                    && DataManage.Default.CurrentDataType == DataManage.DataTypes.Xml)
                    return false;
                if (DataManage.Default.CheckDataSet(dsData))
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }

        /// <summary>
        /// Update Configuration File
        /// </summary>
        /// <param name="stKey"></param>
        /// <param name="stValue"></param>
        /// <returns>return boolean</returns>
        public bool UpdateConfigFile(string stKey, string stValue)
        {
            try
            {
                // ConfigurationUserLevel.None opens the executable's own .config file rather than
                // a per-user file.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AppSettingsSection appSection = (AppSettingsSection)config.GetSection("appSettings");
                if (appSection != null)
                {
                    try
                    {
                        // The Settings indexer returns null for a missing key, so reading Value
                        // throws. The catch then adds the key as a new entry.
                        appSection.Settings[stKey].Value = stValue;
                    }
                    //If there is no such key in the app.config the catch will create new entry
                    catch (Exception)
                    {
                        appSection.Settings.Add(stKey, stValue);
                    }
                    // Modified mode saves only the changed entries. RefreshSection makes the next
                    // ConfigurationManager.AppSettings read return the new value instead of the
                    // cached one.
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                else
                    return false;
                return true;
            }
            catch (Exception e)
            {
                BLL.AccessBLL.Default.Log.WriteToFile(e);
                return false;
            }
        }

        /// <summary>
        /// Getting the transaction type parameter from db
        /// And setting the transaction type property 
        /// And return it
        /// </summary>
        /// <returns>The string from the property transactionType</returns>
        public string GetAndUpdateTransactionType()
        {
            // The parameter is read again on every call with no caching, so TransactionType always
            // reflects the latest stored value.
            this.TransactionType = AccessDAL.GetParameter("קוד-תנועה-ע-מכירה");
            return this.TransactionType;
        }

        #endregion

    }
}
