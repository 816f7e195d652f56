/*
 * Checks a login and, on success, keeps the user's name, description, conc, hevra and shana for
 * the rest of the program. CheckUserPwd rejects empty input, fills the shared connection string's
 * format placeholders with credentials and defines the connection. It then checks the user record
 * against the database or XML mode of DataManage. Every failing path after the string is changed
 * clears connections and restores the saved string.
 */
using System;
using Shops.DAL;

namespace Shops.BLL
{
    class LoginBLL
    {
        /// <summary>
        /// Written only by UpdateTheLocalUserVariables after a successful CheckUserPwd. A failed
        /// attempt leaves what an earlier login stored, and before any login they are null.
        /// </summary>
        private string m_UserName;
        private string m_UserDescription;
        private string m_Conc;
        private string m_Hevra;
        private string m_Shana;

        /// <summary>
        /// Gets the user Name of User
        /// </summary>
        public string UserName
        {
           get { return m_UserName; }
        }

        /// <summary>
        /// gets the user Description of User
        /// </summary>
        public string UserDescription
        {
            get { return m_UserDescription; }
        }

        /// <summary>
        /// gets the conc of User
        /// </summary>
        public string Conc
        {
            get { return m_Conc; }
        }

        /// <summary>
        /// Gets the hevra of User
        /// </summary>
        public string Hevra
        {
            get { return m_Hevra; }
        }

        /// <summary>
        /// Gets the shana/year of User
        /// </summary>
        public string Shana
        {
            get { return m_Shana; }
        }

        /// <summary>
        /// build up the AnswerStructure.
        /// </summary>
        /// <param name="bAns"></param>
        /// <param name="stError"></param>
        /// <returns></returns>
        private ValiDateRec UpdateTheValiDateRec(bool bAns, string stError)
        {
            // The struct local is declared without new, so both fields must be assigned before it
            // can be returned; a field added to ValiDateRec must be set here too.
            ValiDateRec vdRec;
            vdRec.bIsValidate = bAns;
            vdRec.stError = stError;
            return vdRec;
        }

        /// <summary>
        /// build up the AnswerStructure.
        /// </summary>
        /// <param name="bAns"></param>
        /// <returns></returns>
        private ValiDateRec UpdateTheValiDateRec(bool bAns)
        {
            // Success results carry an empty error text.
            return UpdateTheValiDateRec(bAns, "");
        }


        /// <summary>
        /// gets the user Description of specific user
        /// </summary>
        /// <param name="stUserName"></param>
        /// <returns></returns>
        public string GetUserDescription(string stUserName)
        {
            return AccessDAL.Default.Login.GetUserDescription(stUserName);
        }

        /// <summary>
        /// Checks if user exists or not and defines the users variables 
        /// in the LoginBLL class
        /// </summary>
        /// <param name="stUserName"></param>
        /// <param name="stPwd"></param>
        /// <returns>if user exists returns true and set all the other values</returns>
        public ValiDateRec CheckUserPwd(string stUserName, string stPwd,string stSecondUsert)
        {
            // Keeps the unformatted string with its placeholders, so each failure path can restore
            // it. Otherwise the next attempt would format an already filled string.
            string temp = AccessBLL.Default.ConnectionString;
            // With SecondaryUser on, an empty user name passes here when a second user is given;
            // the name is checked again inside the second-user branch.
            if (AccessBLL.Default.SecondaryUser)
            {
                if (stUserName.Trim().CompareTo("") == 0 && stSecondUsert.Trim().CompareTo("") == 0)
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.MissingUser);
            }
            if (!AccessBLL.Default.SecondaryUser)
            {
                if (stUserName.Trim().CompareTo("") == 0)
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.MissingUser);
            }

            // The early returns up to here happen before the connection string is changed, so they
            // need no restore.
            if (stPwd.Trim().CompareTo("") == 0)
                return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.MissingPassword);

            DAL.LoginDAL.UserRec urDetails;
            DAL.LoginDAL.UserRec logFileUserRec;
            // Stays marked as not existing unless the second-user branch fills it; it is passed to
            // UpdateUserToXmlFile on both XML-writing success paths.
            logFileUserRec = new DAL.LoginDAL.UserRec();
            logFileUserRec.bIsExists = false;
            if (AccessBLL.Default.SecondaryUser && stSecondUsert.Trim().CompareTo("") != 0)
            {
                if (stUserName.Trim().CompareTo("") == 0)
                    return
                        UpdateTheValiDateRec(false,
                                             ApplicationMessages.ApplicationMessages.Default.Login.
                                                 MissingUser);
                // The lookup runs over a connection formatted with fixed values, because the
                // user's own PswAv is only read from the GetSecondryUser result.
                AccessBLL.Default.ConnectionString = String.Format(AccessBLL.Default.ConnectionString, "y1", "PASSWORD_PLACEHOLDER");
                AccessBLL.Default.DefinedConnection();
                Entities.CheckRec ds = AccessDAL.Default.Login.GetSecondryUser(stSecondUsert, stPwd, stUserName);
                if (!ds.IsValid)
                {
                    DataProperty.DataManage.Default.ClearConnections();
                    AccessBLL.Default.ConnectionString = temp;
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
                }
                // The fixed-value connection is cleared before the saved string is formatted with
                // the user name and PswAv from the first row; IsValid must imply at least one row.
                DataProperty.DataManage.Default.ClearConnections();
                AccessBLL.Default.ConnectionString = String.Format(temp, stUserName,
                                                                   ds.Ds.Tables[0].Rows[0]["PswAv"].ToString());
                AccessBLL.Default.DefinedConnection();
                urDetails = AccessDAL.Default.Login.UpdateUserRec(ds.Ds.Tables[0].Rows[0]);
                // From here stPwd holds the stored PswAv, so the later comparison and the value
                // written by UpdateUserToXmlFile use it instead of the typed password.
                stPwd = ds.Ds.Tables[0].Rows[0]["PswAv"].ToString();
                logFileUserRec.stUserConc = ds.Ds.Tables[0].Rows[0]["ConcAv"].ToString();
                logFileUserRec.stUserDescription = ds.Ds.Tables[0].Rows[0]["TeurAv"].ToString();
                logFileUserRec.stUserHevra = ds.Ds.Tables[0].Rows[0]["HevraAv"].ToString();
                logFileUserRec.stUserName = stUserName;
                logFileUserRec.stUserPassword = ds.Ds.Tables[0].Rows[0]["PswAv"].ToString();
                logFileUserRec.stUserShana = ds.Ds.Tables[0].Rows[0]["ShanaAv"].ToString();
                logFileUserRec.bIsExists = true;
            }
            else
            {
                // Without a second user, the typed user name and password are formatted straight
                // into the connection string, and the record is read from the active data source.
                AccessBLL.Default.ConnectionString = String.Format(AccessBLL.Default.ConnectionString, stUserName, stPwd);
                AccessBLL.Default.DefinedConnection();
                urDetails = AccessDAL.Default.Login.GetUserDataFromActiveDataSource(stUserName);
            }

            // In database mode, the stored password passed through EncryptDecrypt must equal
            // stPwd, and the trimmed shana must equal the current year as text.
            if (urDetails.bIsExists &&
                 DataProperty.DataManage.Default.DataType == DataProperty.DataManage.DataTypes.DataBase)
            {
                if (urDetails.stUserPassword.CompareTo("") != 0)
                {
                    if (EncryptDecrypt(urDetails.stUserPassword).CompareTo(stPwd) == 0)
                    {
                        if (urDetails.stUserShana.Trim().CompareTo(DateTime.Today.Year.ToString()) == 0)
                        {
                            UpdateTheLocalUserVariables(urDetails);
                            return UpdateTheValiDateRec(true);
                        }
                        else
                        {
                            DataProperty.DataManage.Default.ClearConnections();
                            AccessBLL.Default.ConnectionString = temp;
                            return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidYear);
                        }
                    }
                    else
                    {
                        DataProperty.DataManage.Default.ClearConnections();
                        AccessBLL.Default.ConnectionString = temp;
                        return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
                    }
                }
                else
                {
                    // An empty stored password is treated as no record, which sends control to the
                    // database branch below that reloads the user with GetUserDataFromDataBase.
                    urDetails.bIsExists = false;
                }
            }
            //xml :: 
            if (urDetails.bIsExists &&
                DataProperty.DataManage.Default.DataType == DataProperty.DataManage.DataTypes.Xml)
            {
                // In XML mode the stored password is compared first, then the year.
                if (EncryptDecrypt(urDetails.stUserPassword).CompareTo(stPwd) != 0)
                {
                    DataProperty.DataManage.Default.ClearConnections();
                    AccessBLL.Default.ConnectionString = temp;
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
                }
                if (urDetails.stUserShana.Trim().CompareTo(DateTime.Today.Year.ToString()) == 0)
                {
                    // In XML mode, success also rewrites the user through UpdateUserToXmlFile
                    // before the local fields are set.
                    AccessDAL.Default.Login.UpdateUserToXmlFile(urDetails, stUserName, EncryptDecrypt(stPwd), logFileUserRec);
                    UpdateTheLocalUserVariables(urDetails);
                    return UpdateTheValiDateRec(true);
                }
                else
                {
                    DataProperty.DataManage.Default.ClearConnections();
                    AccessBLL.Default.ConnectionString = temp;
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidYear);
                }
            }
            else if (!urDetails.bIsExists &&
                DataProperty.DataManage.Default.DataType == DataProperty.DataManage.DataTypes.DataBase)
            {
                // Reached only in database mode when the active source had no record or an empty
                // stored password. The year must match before the record is written to the XML
                // file.
                urDetails = AccessDAL.Default.Login.GetUserDataFromDataBase(stUserName);
                if (urDetails.bIsExists)
                {
                    if (urDetails.stUserShana.Trim().CompareTo(DateTime.Today.Year.ToString()) == 0)
                    {
                        AccessDAL.Default.Login.UpdateUserToXmlFile(urDetails, stUserName, EncryptDecrypt(stPwd), logFileUserRec);
                        UpdateTheLocalUserVariables(urDetails);
                        return UpdateTheValiDateRec(true);
                    }
                    else
                    {
                        DataProperty.DataManage.Default.ClearConnections();
                        AccessBLL.Default.ConnectionString = temp;
                        return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidYear);
                    }
                }
                else
                {
                    DataProperty.DataManage.Default.ClearConnections();
                    AccessBLL.Default.ConnectionString = temp;
                    return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
                }
            }
            else
            {
                // Covers XML mode without a record and any other DataType value. Database mode
                // with a record never gets here, since each of its paths returns or clears
                // bIsExists.
                DataProperty.DataManage.Default.ClearConnections();
                AccessBLL.Default.ConnectionString = temp;
                return UpdateTheValiDateRec(false, ApplicationMessages.ApplicationMessages.Default.Login.InvalidLogin);
            }

        }

        /// <summary>
        /// Update The Local Variables Given The UserRecord
        /// </summary>
        /// <param name="urDetails"></param>
        private void UpdateTheLocalUserVariables(DAL.LoginDAL.UserRec urDetails)
        {
            // Copies the record into the backing fields of the read-only properties; called only
            // after every check in CheckUserPwd has passed.
            m_UserDescription = urDetails.stUserDescription;
            m_UserName = urDetails.stUserName;
            m_Conc = urDetails.stUserConc;
            m_Hevra = urDetails.stUserHevra;
            m_Shana = urDetails.stUserShana;
        }

        /// <summary>
        /// Sends the password to encrypt
        /// </summary>
        /// <param name="stToEncrypt"></param>
        /// <returns></returns>
        public string EncryptDecrypt(string stToEncrypt)
        {
            // The same call is applied to stored passwords before comparing and to stPwd before
            // UpdateUserToXmlFile writes it.
            return BrasaZo.Functions.EncryptDecrypt(stToEncrypt);
        }

        /// <summary>
        /// structure of the validate answer
        /// </summary>
        public struct ValiDateRec
        {
            /// <summary>
            /// Empty when bIsValidate is true; otherwise it holds an ApplicationMessages login
            /// text.
            /// </summary>
            public string stError;
            public bool bIsValidate;
        }

    }
}
