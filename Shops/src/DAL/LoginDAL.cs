/*
 * Loads user records from three sources (the active source, the database, or the local Xml file)
 * and turns the first row matching user_name into a UserRec. When nothing is found it returns a
 * UserRec with bIsExists false. GetSecondryUser checks a secondary user's name, password and
 * primary user against ect062 joined to ect06. UpdateUserToXmlFile writes a user into the local
 * Xml data, and for a secondary user also its ect062 entry. It starts from the Xml data or, when
 * that is empty, from the database. EscapeQuotes guards each quoted value this class builds into
 * SQL or DataTable.Select filters.
 */
using System;
using System.Data;
using Shops.BLL;
using Shops.Entities;

namespace Shops.DAL
{
    class LoginDAL
    {
        /// <summary>
        /// Flat copy of one user row; bIsExists false marks the empty record from UserNotExists, in
        /// which every string is empty rather than null.
        /// </summary>
        public struct UserRec
        {
            public string stUserName;
            public string stUserDescription;
            public string stUserPassword;
            public string stUserConc;
            public string stUserHevra;
            public string stUserShana;
            public bool bIsExists;
        }

        /// <summary>
        /// Get the user details From the user_name field
        /// </summary>
        private DataSet GetUserDataSet(string stUserName)
        {
            DataSet dsUserDetails = null;
            try
            {
                // No data type is given here, so GetUserDetails picks the source itself;
                // GetUserDataSetFromDataType names the source explicitly.
                dsUserDetails = SelreTor.DALAccess.Default.Ect06.GetUserDetails(stUserName);
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                // The exception is logged and null returned; GetUserDataFromActiveDataSource then
                // hands that null to CheckDataSet like an empty result.
                return null;
            }
            return dsUserDetails;
        }

        /// <summary>
        /// Same as GetUserDataSet except that the source is chosen by dt, such as DataBase or Xml.
        /// </summary>
        private DataSet GetUserDataSetFromDataType(DataProperty.DataManage.DataTypes dt, string stUserName)
        {
            DataSet dsUserDetails = null;
            try
            {
                dsUserDetails = SelreTor.DALAccess.Default.Ect06.GetUserDetails(dt, stUserName);
            }
            catch (Exception e)
            {
                AccessBLL.Default.Log.WriteToFile(e);
                return null;
            }
            return dsUserDetails;
        }

        public UserRec GetUserDataFromActiveDataSource(string stUserName)
        {
            DataSet dsPat = GetUserDataSet(stUserName);
            // A failed or empty load and a load without the user both end in the UserNotExists
            // record.
            if (!SelreTor.DALAccess.Default.Ect06.CheckDataSet(dsPat))
                return UserNotExists();
            // DataTable.Select filters also use doubled quotes inside string literals, so
            // EscapeQuotes fits here as well as in SQL; only the first match is used if several
            // rows share the name.
            DataRow[] drPatients = dsPat.Tables["data"].Select("user_name='" + EscapeQuotes(stUserName) + "'");
            if (drPatients.Length == 0)
                return UserNotExists();
            return UpdateUserRec(drPatients[0]);
        }

        public string GetUserDescription(string stUserName)
        {
            DataSet dsPat = GetUserDataSet(stUserName);
            // Returns the teur column of the matching row; what comes back for a missing user
            // depends on GetFieldFromDataSet.
            return SelreTor.DALAccess.Default.GetFieldFromDataSet(dsPat, "user_name='" + EscapeQuotes(stUserName) + "'", "teur");
        }

        public UserRec GetUserDataFromDataBase(string stUserName)
        {
            // Always reads from the database, whatever the active source is, unlike
            // GetUserDataFromActiveDataSource.
            DataSet dsPat = GetUserDataSetFromDataType(DataProperty.DataManage.DataTypes.DataBase, stUserName);
            if (!SelreTor.DALAccess.Default.Ect06.CheckDataSet(dsPat))
                return UserNotExists();
            DataRow[] drPatients = dsPat.Tables["data"].Select("user_name='" + EscapeQuotes(stUserName) + "'");
            if (drPatients.Length == 0)
                return UserNotExists();
            return UpdateUserRec(drPatients[0]);
        }

        private UserRec UserNotExists()
        {
            // Every field is assigned below because a struct local must be fully assigned before
            // it can be returned.
            UserRec rcUser;
            rcUser.bIsExists = false;
            rcUser.stUserConc = "";
            rcUser.stUserDescription = "";
            rcUser.stUserHevra = "";
            rcUser.stUserName = "";
            rcUser.stUserPassword = "";
            rcUser.stUserShana = "";
            return rcUser;
        }

        /// <summary>
        /// Reads the columns conc, teur, hevra, user_name, password and shana by name, so the row
        /// must have all six; a DBNull value becomes an empty string through ToString.
        /// </summary>
        public UserRec UpdateUserRec(DataRow dr)
        {
            UserRec rcUser;
            rcUser.bIsExists = true;
            rcUser.stUserConc = dr["conc"].ToString();
            rcUser.stUserDescription = dr["teur"].ToString();
            rcUser.stUserHevra = dr["hevra"].ToString();
            rcUser.stUserName = dr["user_name"].ToString();
            rcUser.stUserPassword = dr["password"].ToString();
            rcUser.stUserShana = dr["shana"].ToString();
            return rcUser;
        }

        /// <summary>
        /// Get the user details from the xml local file
        /// </summary>
        public UserRec GetUserDataFromXmlFile(string stUserName)
        {
            // Reads through the Xml data type instead of the database; the steps after the load
            // match GetUserDataFromDataBase.
            DataSet dsPat =
            GetUserDataSetFromDataType(DataProperty.DataManage.DataTypes.Xml, stUserName);
            if (!SelreTor.DALAccess.Default.Ect06.CheckDataSet(dsPat))
                return UserNotExists();

            DataRow[] drPatients = dsPat.Tables["data"].Select("user_name='" + EscapeQuotes(stUserName) + "'");
            if (drPatients.Length == 0)
                return UserNotExists();
            return UpdateUserRec(drPatients[0]);
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted sql literal
        /// </summary>
        private static string EscapeQuotes(string stValue)
        {
            if (stValue == null)
                return stValue;
            return stValue.Replace("'", "''");
        }

        /// <summary>
        /// this function checks the sec_user in the db
        /// </summary>
        public CheckRec GetSecondryUser(string stUserName, string stPsw, string stUserAv)
        {
            CheckRec chk = new CheckRec();
            // IsValid starts true and is cleared on every exit without data, so Ds is filled only
            // when IsValid stays true.
            chk.IsValid = true;
            try
            {
                string Sql;
                // The secondary user's columns keep the names UpdateUserRec reads, with pwd
                // renamed to password. The primary user's ect06 columns get the Av names so the
                // two sets do not clash.
                Sql = "SELECT ect062.user_name,ect062.user_name_av,ect062.teur";
                Sql = Sql + " ,ect062.pwd password ,ect062.conc,ect062.hevra,ect062.shana";
                Sql = Sql + " ,ect06.password PswAv ,ect06.conc ConcAv , ect06.hevra HevraAv,ect06.shana ShanaAv , ect06.teur TeurAv ";
                Sql = Sql + " FROM ect062,ect06 ";
                Sql = Sql + " WHERE ect062.user_name='" + EscapeQuotes(stUserName) + "'";
                // The system type comes from a system parameter that is read again each time this
                // method runs.
                Sql = Sql + " And system_type = '" + EscapeQuotes(AccessDAL.GetParameter("סוג-מערכת-אשכולבו", "0", "0", "0", "")) + "'";
                Sql = Sql + " AND pwd = '" + EscapeQuotes(stPsw) + "'";
                // Only rows whose SW_ACTIVE holds this flag value match; UpdateUserToXmlFile
                // writes the same value into sw_active.
                Sql = Sql + " AND SW_ACTIVE ='כ'";
                Sql = Sql + " AND ect062.user_name_av = '" + EscapeQuotes(stUserAv) + "'";
                // Join condition that ties each secondary user to its primary user's row in ect06.
                Sql = Sql + " AND ect06.user_name= ect062.user_name_av ";
                DataSet ds = DataProperty.DataManage.Default.GetDataSet(Sql);
                if (!DataProperty.DataManage.Default.CheckDataSet(ds))
                {
                    chk.IsValid = false;
                    return chk;
                }

                // Copy duplicates both the structure and the data, so later changes to chk.Ds do
                // not reach ds.
                chk.Ds = ds.Copy();
            }
            catch (Exception exc)
            {
                chk.IsValid = false;
                AccessBLL.Default.Log.WriteToFile(exc);
                return chk;
            }
            return chk;
        }

        /// <summary>
        /// Get all  the secondry users in the db
        /// </summary>
        public DataSet GetAllSecondryUser()
        {
            // Starts as an empty DataSet, so after a logged exception the caller gets an empty
            // set, not null.
            DataSet ds = new DataSet();
            try
            {
                string Sql;
                Sql = "SELECT * from ect062";
                ds = DataProperty.DataManage.Default.GetDataSet(Sql);
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
            }
            return ds;

        }

        /// <summary>
        /// used to encrypt or decrypt a password
        /// </summary>
        public string EncryptDecrypt(string stToEncrypt)
        {
            // UpdateUserToXmlFile passes ur.stUserPassword through this routine before storing it
            // in the pwd column.
            return BrasaZo.Functions.EncryptDecrypt(stToEncrypt);
        }

        /// <summary>
        /// The function writes the new user,and update the local xml file
        /// </summary>
        public void UpdateUserToXmlFile(UserRec ur, string stUserName, string stPwd, UserRec urAv)
        {
            /// If the user is a secondary user
            bool bIsSecondry = true;

            /// The user Xml file ds
            DataSet dsUser = null;

            /// The secondry user Xml file ds
            DataSet dsSecUser = null;

            try
            {
                // When urAv has bIsExists false, ur is treated as a primary user: urAv takes ur's
                // values and only the users data is written.
                if (!urAv.bIsExists)
                {
                    urAv = ur;
                    bIsSecondry = false;
                }

                //if the file doesn't exist - get the user from the DATABASE
                dsUser = SelreTor.DALAccess.Default.Ect06.GetAllUsers(DataProperty.DataManage.DataTypes.Xml);
                // When the Xml users data is empty, the starting data is GetUserDetails for this
                // one user from the database, not the full user list.
                if (!SelreTor.DALAccess.Default.Ect06.CheckDataSet(dsUser))
                    dsUser = SelreTor.DALAccess.Default.Ect06.GetUserDetails(DataProperty.DataManage.DataTypes.DataBase,
                        stUserName);

                DataRow dr;
                // The lookup uses stUserName, but the values written come from urAv, so for a
                // secondary user the row gets the primary user's conc, teur, hevra, user name and
                // shana.
                DataRow[] drR = dsUser.Tables["data"].Select("user_name='" + EscapeQuotes(stUserName) + "'");
                if (drR.Length == 0)
                {  /// if the usr does not exists
                    dr = dsUser.Tables["data"].NewRow();
                    dr["conc"] = urAv.stUserConc;
                    dr["teur"] = urAv.stUserDescription;
                    dr["hevra"] = urAv.stUserHevra;
                    dr["user_name"] = urAv.stUserName;
                    dr["shana"] = urAv.stUserShana;
                    // The password column takes stPwd as passed in, not a value from either
                    // UserRec.
                    dr["password"] = stPwd;
                    dsUser.Tables["data"].Rows.Add(dr);
                }
                else
                { /// if the user exists
                    drR[0]["conc"] = urAv.stUserConc;
                    drR[0]["teur"] = urAv.stUserDescription;
                    drR[0]["hevra"] = urAv.stUserHevra;
                    drR[0]["user_name"] = urAv.stUserName;
                    drR[0]["shana"] = urAv.stUserShana;
                    drR[0]["password"] = stPwd;
                }

                /// write the users file
                DataProperty.DataManage.Default.WriteXmlFileWithTruncate(dsUser, SelreTor.DalEct06.Default.TableName);

                // Secondary branch: the same load-or-fall-back pattern applied to ect062, keyed by
                // ur.stUserName.
                if (bIsSecondry)
                {

                    //check if the file exists 
                    dsSecUser = DataProperty.DataManage.Default.GetDataSet(DataProperty.DataManage.DataTypes.Xml,
                            "select * from ect062", "ect062");
                    if (!SelreTor.DALAccess.Default.Ect06.CheckDataSet(dsSecUser))
                        //the file doesn't exists - get the secondary users from the DATABASE
                        dsSecUser = GetAllSecondryUser();


                    drR = dsSecUser.Tables["data"].Select("user_name='" + EscapeQuotes(ur.stUserName) + "'");
                    if (drR.Length == 0)
                    {  /// if the usr does not exists
                        dr = dsSecUser.Tables["data"].NewRow();
                        dr["conc"] = ur.stUserConc;
                        dr["teur"] = ur.stUserDescription;
                        dr["hevra"] = ur.stUserHevra;
                        dr["user_name"] = ur.stUserName;
                        dr["shana"] = ur.stUserShana;
                        // pwd stores the EncryptDecrypt result of ur's password, while the users
                        // data above took stPwd unchanged.
                        dr["pwd"] = EncryptDecrypt(ur.stUserPassword);
                        dr["system_type"] = AccessDAL.GetParameter("סוג-מערכת-אשכולבו", "0", "0", "0", "");
                        // user_name_av links the entry to its primary user, the same link that the
                        // join in GetSecondryUser uses.
                        dr["user_name_av"] = urAv.stUserName;
                        dr["sw_active"] = 'כ';
                        dsSecUser.Tables["data"].Rows.Add(dr);
                    }
                    else
                    { /// if the user exists
                        drR[0]["conc"] = ur.stUserConc;
                        drR[0]["teur"] = ur.stUserDescription;
                        drR[0]["hevra"] = ur.stUserHevra;
                        drR[0]["user_name"] = ur.stUserName;
                        drR[0]["shana"] = ur.stUserShana;
                        drR[0]["pwd"] = EncryptDecrypt(ur.stUserPassword);
                        drR[0]["system_type"] = AccessDAL.GetParameter("סוג-מערכת-אשכולבו", "0", "0", "0", "");
                        drR[0]["user_name_av"] = urAv.stUserName;
                        drR[0]["sw_active"] = 'כ';
                    }

                    DataProperty.DataManage.Default.WriteXmlFileWithTruncate(dsSecUser, "ect062");
                }

            }
            catch (Exception)
            {
                // Any exception ends the method without logging; a users file written before the
                // failure stays written.
                return;
            }
        }
    }
}
