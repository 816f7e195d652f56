/*
 * Keeps running Z-report totals in the Ztbl table and a yearly document counter in DocZSerialTbl,
 * both in an Access database file in the application folder, and builds the parameter array for
 * the report. Each instance creates its own DataManage and points it at that file from the
 * constructor. m_TranIdx tracks one open transaction: StartTransaction opens it, ExecuteTheSql
 * routes writes through it while it is open, and Commit or RollBack close it. The update methods
 * add an amount to a payment column, most of them also to SumAll, using UPDATE statements without
 * a WHERE clause, so they act on every Ztbl row. Most methods log exceptions and return false, 0
 * or null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Shops.BLL;
using DataProperty;

namespace Shops.DAL
{
    class ReportZDAL
    {
        /// <summary>
        /// The database file name is joined to the startup folder, and this password constant
        /// passes through EncryptDecrypt before it goes into the connection string.
        /// </summary>
        private const string m_AccessPwd = "";
        private const string m_DataBaseName = "LordenixBoData.mdb";
        /// <summary>
        /// -1 means no open transaction. Any other value is the index DataManage returned from
        /// StartTransaction, and it is passed back on each execute, commit and rollback.
        /// </summary>
        private int m_TranIdx;
        /// <summary>
        /// A private DataManage rather than DataManage.Default; ConnectToAccessDatabase gives it
        /// the connection settings for the Access file.
        /// </summary>
        DataManage dm = new DataManage();

        public ReportZDAL()
        {
            // The connection settings must exist before any query, so the constructor sets them
            // and starts with no open transaction.
            ConnectToAccessDatabase();
        }
       
       

        #region Properties

        public int TranIdx
        {
            get { return m_TranIdx; }
            set { m_TranIdx = value; }
        }

        public string AccessPwd
        {
            get { return m_AccessPwd; }
        }

        public string DataBaseName
        {
            get { return m_DataBaseName; }
        }
                   

        #endregion

        #region Methods

        /// <summary>
        /// Connect to MDB database.
        /// </summary>
        private void ConnectToAccessDatabase()
        {
            string stCurrenrPath = Application.StartupPath;
            string stFullPath;
            stFullPath = stCurrenrPath + "\\" + DataBaseName;
            string stCn;
            // SalesConnectionString is a format string: {0} receives the full path of the database
            // file and {1} the result of EncryptDecrypt on the password.
            stCn = string.Format(AccessBLL.Default.SalesConnectionString, stFullPath, 
                AccessBLL.Default.Login.EncryptDecrypt(AccessPwd));
            connections cn = default(connections);
            cn.CnString = stCn;
            cn.i = 0;
            dm.cnObj = cn;
            // Any earlier index is discarded here, and ConnectToAccessDatabase is called only from
            // the constructor.
            m_TranIdx = -1;
        }

        /// <summary>
        /// Sets the transaction. After calling this method, the methods  
        /// that executes a SQL will be executed within the transaction.
        /// </summary>
        /// <returns>true if ok.</returns>
        public bool StartTransaction()
        {
            // A transaction still open goes on: a sale and its cancelling document are committed
            // together, and a second transaction would wait for the first one's lock on Ztbl.
            if (m_TranIdx != -1)
                return true;
            // -1 from DataManage means no transaction could be opened, which is reported as false.
            m_TranIdx = dm.StartTransaction();
            if (m_TranIdx != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Rollbacks the transaction.The methods that executes a SQL command
        /// will not be executed  within the transaction.
        /// </summary>
        public void RollBack()
        {
            // RollBack and Commit both reset the index even when nothing was open. Calling either
            // with no transaction only resets it, and later writes then run outside a transaction.
            if(m_TranIdx != -1)
                dm.Rollback(m_TranIdx);
            m_TranIdx = -1;
        }

        /// <summary>
        /// Executing SQL instruction.
        /// </summary>
        /// <param name="stSql">The SQL instruction</param>
        /// <returns>true if ok.</returns>
        public bool ExecuteTheSql(string stSql)
        {
            try
            {
                int iExecuted = 0;

                // While a transaction is open, every statement joins it; otherwise each statement
                // runs on its own.
                if (m_TranIdx != -1)
                    iExecuted = dm.ExecuteSqlInTransaction(m_TranIdx, stSql);
                else
                    iExecuted = dm.ExecuteSql(stSql);
                
                // Success means exactly one affected row. The Ztbl updates carry no WHERE clause,
                // so they return true only when the table holds a single row; 0 or several
                // affected rows give false.
                if (iExecuted == 1)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        /// <summary>
        /// Commit changes to transaction.The make all changes permanent.
        /// </summary>
        public void Commit()
        {
            if (m_TranIdx != -1)
                dm.Commit(m_TranIdx);
            m_TranIdx = -1;
        }

        public DataTable GetReportZDetails()
        {
            try
            {
                // Returns the table named "data" from the set DataManage builds. The
                // DataTableCollection indexer gives null when no such table exists, and errors
                // also give null.
                string stSql = "SELECT * FROM Ztbl";

                DataSet ds = new DataSet();

                ds = dm.GetDataSet(stSql);

                return ds.Tables["data"];
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return null;
            }
        }

        /// <summary>
        /// GetHeshbonitNum - get the max heshbonit Bou
        /// </summary>
        /// <returns></returns>
        public int GetHeshbonitNum()
        {
            try
            {
                string stSql;
                // Yields the next number for the current year: a stored 41 gives 42. With no row
                // for the year MAX is NULL, the field is empty and 0 is returned, the same value
                // used for errors. The read goes through dm.GetDataSet, not through the open
                // transaction.
                stSql = "SELECT MAX(DocZnumber) +1 as MaxHesh";
                stSql += " FROM DocZSerialTbl";
                stSql += " WHERE Shana='" + DateTime.Today.Year.ToString() + "'";

                DataSet ds = dm.GetDataSet(stSql);
                string stMaxHesh = dm.GetFieldFromDataSet(ds, "", "MaxHesh");
                int iMaxHesh = 0;
                if (!int.TryParse(stMaxHesh, out iMaxHesh))
                    return 0;

                return iMaxHesh;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return 0;
            }
        }

        /// <summary>
        /// UpdateHeshbonitNum
        /// </summary>
        /// <param name="iHeshbonitNum"></param>
        public bool UpdateHeshbonitNum(int iHeshbonitNum)
        {
            try
            {
                string stSql;
                // Stores the given number and today's date in the current year's row. It goes
                // through ExecuteTheSql, so it joins an open transaction and returns true only
                // when exactly one row is updated.
                stSql = "UPDATE DocZSerialTbl SET DocZnumber=" + iHeshbonitNum;
                // DateTime.Today.ToString uses the current culture's format, which cvdate then
                // parses inside Access.
                stSql += ",LastDate=cvdate('" + DateTime.Today.ToString() + "')";
                stSql += " WHERE Shana='" + DateTime.Today.Year.ToString() + "'";
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }

        }

        public bool IpusReportZTable()
        {
            try
            {
                string stSql;
                // Clears every payment total, count and SumAll in all Ztbl rows in one statement.
                // The Voucher column named here is the one AddNewColumns creates.
                stSql = "UPDATE Ztbl SET Ztbl.Cash = 0, Ztbl.Credit = 0, Ztbl.Cheque = 0,Ztbl.Voucher = 0";
                stSql += ", Ztbl.Hakafa = 0, Ztbl.SachBitulim = 0, Ztbl.NumBitulim = 0";
                stSql += ", Ztbl.SumVisaCal = 0, Ztbl.SumIsraCard = 0, Ztbl.SumDiners = 0";
                stSql += ", Ztbl.SumAmericanExpress = 0, Ztbl.SumLeumiCard = 0, Ztbl.SumJCB = 0";
                stSql += ", Ztbl.NumVisaCal = 0, Ztbl.NumIsraCard = 0, Ztbl.NumDiners = 0";
                stSql += ", Ztbl.NumAmericanExpress = 0, Ztbl.NumLeumiCard = 0, Ztbl.NumJCB = 0";
                stSql += ", Ztbl.SumAll=0";
                return ExecuteTheSql(stSql);

            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public bool UpdateCashTransaction(double dSchum)
        {
            try
            {
                string stSql;
                // The amount is appended in its default text form, so a negative amount lowers
                // both Cash and SumAll.
                stSql = "UPDATE Ztbl SET Ztbl.Cash = Ztbl.Cash + " + dSchum;
                stSql += ",Ztbl.SumAll = Ztbl.SumAll + " + dSchum;
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }
        public bool UpdateChequeTransaction(double dSchum)
        {
            try
            {
                string stSql;
                stSql = "UPDATE Ztbl SET Ztbl.Cheque = Ztbl.Cheque + " + dSchum;
                stSql += ",Ztbl.SumAll = Ztbl.SumAll + " + dSchum;
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public bool UpdateVoucherTransaction(double dSchum)
        {
            try
            {
                string stSql;
                stSql = "UPDATE Ztbl SET Ztbl.Voucher = Ztbl.Voucher + " + dSchum;
                stSql += ",Ztbl.SumAll = Ztbl.SumAll + " + dSchum;
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }
        public bool UpdateHakafaTransaction(double dSchum)
        {
            try
            {
                string stSql;
                // Unlike cash, cheque, voucher and credit amounts, hakafa amounts are not added to
                // SumAll.
                stSql = "UPDATE Ztbl SET Ztbl.Hakafa = Ztbl.Hakafa + " + dSchum;
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public bool UpdateBitulTransaction(double dSchum)
        {
            try
            {
                string stSql;
                // Each call adds the amount to SachBitulim and counts one more in NumBitulim;
                // SumAll is not touched.
                stSql = "UPDATE Ztbl SET Ztbl.SachBitulim = Ztbl.SachBitulim + " + dSchum;
                stSql += ", Ztbl.NumBitulim = Ztbl.NumBitulim + 1";
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public bool UpdateCreditTransaction(string stKod,double dSchum)
        {
            try
            {
                //חברות אשראי
                //קוד 1- ישראכארט - ויזה
                //קוד 2- ויזה כאל
                //קוד 3- דיינרס
                //קוד 4- אמריקן אקספרס
                //קוד 5- JCB
                //קוד 6- לאומי קארד
                
                string stSql;
                // Each accepted code adds the amount to Credit and SumAll, then to one Num/Sum
                // column pair chosen by stKod.
                stSql = "UPDATE Ztbl SET Ztbl.Credit = Ztbl.Credit + " + dSchum;
                stSql += ",Ztbl.SumAll = Ztbl.SumAll + " + dSchum;
                
                // stK is the text "1", so the chosen count column grows by one per call.
                string stK = "1";

                switch (stKod)
                {
                    case "1":
                        stSql += ", Ztbl.NumIsraCard = Ztbl.NumIsraCard + " + stK;
                        stSql += ", Ztbl.SumIsraCard = Ztbl.SumIsraCard + " + dSchum;
                        break;
                    case "2":
                        stSql += ", Ztbl.NumVisaCal = Ztbl.NumVisaCal + " + stK;
                        stSql += ", Ztbl.SumVisaCal = Ztbl.SumVisaCal + " + dSchum;
                        break;
                    case "3":
                        stSql += ", Ztbl.NumDiners = Ztbl.NumDiners + " + stK;
                        stSql += ", Ztbl.SumDiners = Ztbl.SumDiners + " + dSchum;
                        break;
                    case "4":
                        stSql += ", Ztbl.NumAmericanExpress = Ztbl.NumAmericanExpress + " + stK;
                        stSql += ", Ztbl.SumAmericanExpress = Ztbl.SumAmericanExpress + " + dSchum;
                        break;
                    case "5":
                        stSql += ", Ztbl.NumJCB = Ztbl.NumJCB + " + stK;
                        stSql += ", Ztbl.SumJCB = Ztbl.SumJCB + " + dSchum;
                        break;
                    case "6":
                        stSql += ", Ztbl.NumLeumiCard = Ztbl.NumLeumiCard + " + stK;
                        stSql += ", Ztbl.SumLeumiCard = Ztbl.SumLeumiCard + " + dSchum;
                        break;

                    // Any code other than "1" to "6", including null, returns false before any SQL
                    // runs, so Credit and SumAll stay unchanged.
                    default:
                        return false;
                }

                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public bool CheckIfVoucherFieldExsist()
        {
            try
            {
                string stSql;
                // Probes whether the Voucher column exists. A non-null result from dm.GetDataSet
                // counts as present; null or an exception counts as absent.
                stSql = "SELECT Voucher FROM Ztbl";

                DataSet ds = new DataSet();

                ds = dm.GetDataSet(stSql);
                if (ds == null)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }

        }

        public bool AddNewColumns()
        {
            try
            {
                string stSql;
                // Adds Voucher as a double column defaulting to 0, and the outcome is judged by
                // ExecuteTheSql's exactly-one-row test.
                stSql = "ALTER TABLE Ztbl ADD COLUMN Voucher double Default 0";
                return ExecuteTheSql(stSql);
            }
            catch (Exception ex)
            {
                AccessBLL.Default.Log.WriteToFile(ex);
                return false;
            }
        }

        public ReportParameter[] SetReportParameters(string stMoked, string stTeurMoked, string stTeurMachsan,
            string stCompany, string stProducedDate, string stMisDocZ, string stReportTitle, string stOshekM)
        {
            // Builds the eight parameters in a fixed order. Each name must match a parameter
            // declared in the report that receives the array, and the values are the given strings
            // unchanged.
            return new Microsoft.Reporting.WinForms.ReportParameter[] 
                { new Microsoft.Reporting.WinForms.ReportParameter("Moked", stMoked),
                new Microsoft.Reporting.WinForms.ReportParameter("Teur_Moked", stTeurMoked),
		        new Microsoft.Reporting.WinForms.ReportParameter("Teur_Machsan", stTeurMachsan),
		        new Microsoft.Reporting.WinForms.ReportParameter("Company", stCompany),
                new Microsoft.Reporting.WinForms.ReportParameter("ProducedDate", stProducedDate),
                new Microsoft.Reporting.WinForms.ReportParameter("MisDocZ", stMisDocZ),
                new Microsoft.Reporting.WinForms.ReportParameter("ReportTitle", stReportTitle),
                new Microsoft.Reporting.WinForms.ReportParameter("OshekM", stOshekM)};
 
                    
        }
        
            
        #endregion

    }
}
