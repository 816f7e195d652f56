/*
 * Hands out one data-access object per area (products, customers, sales and the rest), each
 * created on first request and reused afterwards, plus static helpers that read parameter rows and
 * one method that seeds a registry value. The private constructor copies Conc and Hevra from
 * AccessBLL.Default.Login into the shared DALAccess.Default, so Login must be filled before
 * Default is first read. The helpers set the login's Conc, Hevra, Shana and UserName on shared
 * DALAccess objects (Ect02, Ept76) right before each query. Exceptions are logged and turned into
 * empty, false or invalid results instead of propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DataProperty;
using SelreTor;
using Shops.BLL;
using Shops.Entities;

namespace Shops.DAL
{
    /// <summary>
    /// DataAccess main singeltone class.
    /// </summary>
    internal class AccessDAL
    {
        // Members.-------------------------------------------------
        static AccessDAL m_Default;
        /// <summary>
        /// Each field below stays null until its property getter first runs, then holds the single
        /// instance that getter returns from then on.
        /// </summary>
        ProductsDAL m_Products;
        CustomerDAL m_Customer;
        SalesDAL m_Sales;
        PriceListDAL m_PriceList;
        ScreenDAL m_Screen;
        LoginDAL m_Login;
        LogDAL m_Log;
        InventoryDAL m_Inventory;
        PaymentDAL m_Payment;
        ReportZDAL m_ReportZ;
        KartisDAL m_Kartis;
        CreditToCustomerDAL m_CreditToCustomer;
        StoreRoomDAL m_StoreRoom;

		// Ctor.----------------------------------------------------
        private AccessDAL()
		{
            // Conc, Hevra.
            DALAccess.Default.Conc = AccessBLL.Default.Login.Conc;
            // Shana and UserName are not copied here; the parameter and Teuda methods set them on
            // Ect02 and Ept76 themselves before each query.
            DALAccess.Default.Hevra = AccessBLL.Default.Login.Hevra;
		}

        #region properties
        /// <summary>
        /// DataAccess class Default singelton instance.
        /// </summary>
        static public AccessDAL Default
        {
            get
            {
                // Conc and Hevra are copied only when this instance is built, so later changes to
                // Login do not reach DALAccess.Default through this class.
                return m_Default ??
                    (m_Default = new AccessDAL());
            }
        }

        /// <summary>
        /// Same pattern as every getter below: the first read creates the object, and later reads
        /// return the cached one.
        /// </summary>
        public ProductsDAL Products
        {
            get
            {
                return m_Products ??
                    (m_Products = new ProductsDAL());
            }
        }

        public CustomerDAL Customer
        {
            get
            {
                return m_Customer ??
                    (m_Customer = new CustomerDAL());
            }
        }

        public CreditToCustomerDAL CreditToCustomer
        {
            get
            {
                return m_CreditToCustomer ??
                    (m_CreditToCustomer = new CreditToCustomerDAL());
            }
        }

        public SalesDAL Sales
        {
            get
            {
                return m_Sales ??
                    (m_Sales = new SalesDAL());
            }
        }

        public StoreRoomDAL StoreRoom
        {
            get
            {
                return m_StoreRoom ??
                    (m_StoreRoom = new StoreRoomDAL());
            }
        }

        public PriceListDAL PriceList
        {
            get
            {
                return m_PriceList ??
                    (m_PriceList = new PriceListDAL());
            }
        }

        public InventoryDAL Inventory
        {
            get
            {
                return m_Inventory ??
                    (m_Inventory = new InventoryDAL());
            }
        }

        public ScreenDAL Screen
        {
            get
            {
                return m_Screen ??
                    (m_Screen = new ScreenDAL());
            }
        }

        public LoginDAL Login
        {
            get
            {
                return m_Login ??
                    (m_Login = new LoginDAL());
            }
        }

        public LogDAL Log
        {
            get
            {
                return m_Log ??
                    (m_Log = new LogDAL());
            }
        }

        public PaymentDAL Payment
        {
            get
            {
                return m_Payment ??
                    (m_Payment = new PaymentDAL());
            }
        }

        public ReportZDAL ReportZ
        {
            get
            {
                return m_ReportZ ??
                    (m_ReportZ = new ReportZDAL());
            }
        }

        public KartisDAL Kartis
        {
            get
            {
                return m_Kartis ??
                    (m_Kartis = new KartisDAL());
            }
        }
        #endregion

        #region block - Parameteres
        /// <summary>
        /// Reads the current login values at call time, so a parameter is always looked up for
        /// whichever user and year are logged in now.
        /// </summary>
        public static string GetParameter(string stParm)
        {
            return GetParameter(stParm, AccessBLL.Default.Login.Conc,
                                        AccessBLL.Default.Login.Hevra,
                                        AccessBLL.Default.Login.Shana,
                                        AccessBLL.Default.Login.UserName);
        }

        /// <summary>
        /// Returns the row's from_val, trimmed. For example, " 12 " becomes "12". A missing row, a
        /// null from_val or any exception (which is logged) all give "", so callers cannot tell a
        /// blank value from a failed lookup.
        /// </summary>
        public static string GetParameter(string stParm, 
                                          string stConc,
                                          string stHevra,
                                          string stShana,
                                          string stUserName)
        {
            try
            {
                // These assignments change shared state on DALAccess.Default.Ect02, and it stays
                // set for any later caller that uses Ect02 without setting it.
                DALAccess.Default.Ect02.Conc = stConc;
                DALAccess.Default.Ect02.Hevra = stHevra;
                DALAccess.Default.Ect02.Shana = stShana;
                DALAccess.Default.Ect02.UserName = stUserName;

                DataRow dtr = DALAccess.Default.Ect02.GetParameter(stParm);
                if (dtr == null)
                    return "";

                if (dtr.IsNull("from_val"))
                    return "";
                else
                    return dtr["from_val"].ToString().Trim();
            }
            catch (Exception stEx)
            {
                AccessBLL.Default.Log.WriteToFile(stEx);
                return "";
            }
        }

        /// <summary>
        /// Unlike GetParameter, this keeps the cases apart: IsValid false means an exception, Found
        /// false means no row. For example, a row with from_val null and to_val "5" gives Found
        /// true, FromValue "" and ToValue "5".
        /// </summary>
        public static ParmRec GetParameterFromAndToVal(string stParm)
        {
            // init
            ParmRec prResult = new ParmRec();
            // These defaults are what callers see for any value not read. Found is set only inside
            // the try block, so after an exception it keeps whatever the new ParmRec starts with.
            prResult.IsValid = true;            
            prResult.FromValue = "";            
            prResult.ToValue = "";            

            try
            {
                DALAccess.Default.Ect02.Conc = AccessBLL.Default.Login.Conc;
                DALAccess.Default.Ect02.Hevra = AccessBLL.Default.Login.Hevra;
                DALAccess.Default.Ect02.Shana = AccessBLL.Default.Login.Shana;
                DALAccess.Default.Ect02.UserName = AccessBLL.Default.Login.UserName;

                DataRow dtr = DALAccess.Default.Ect02.GetParameter(stParm);
                if (dtr == null)
                    prResult.Found = false;
                else
                {
                    prResult.Found = true;

                    if (!dtr.IsNull("from_val")) 
                        prResult.FromValue = dtr["from_val"].ToString().Trim();
                    if (!dtr.IsNull("to_val"))
                        prResult.ToValue = dtr["to_val"].ToString().Trim();
                }
            }
            catch (Exception stEx)
            {
                AccessBLL.Default.Log.WriteToFile(stEx);
                // Values already read before the exception stay in the result, so callers should
                // check IsValid before using FromValue or ToValue.
                prResult.IsValid = false;
            }
            return prResult;
        }
        #endregion
        #region block - CheckIfExistsTeudaAtRegistry
        /// <summary>
        /// Makes sure the registry holds a "Teuda" value. If it is missing or blank, the maximum
        /// for stMoked is read from Ept76 and stored. Returns true when a value existed or was
        /// written, and false after the application has been asked to exit.
        /// </summary>
        public bool CheckIfExistsTeudaAtRegistry(string stMoked)
        {
            Utility.ModifyRegistry.RegistryManage rgm = new Utility.ModifyRegistry.RegistryManage();

            try
            {
                string stTeuda = rgm.Read("Teuda");
                if (stTeuda == null)
                    stTeuda = "";

                // Only a null, empty or all-whitespace value triggers the database lookup. Any
                // other stored text is kept as it is, without checking it.
                if (stTeuda.Trim().CompareTo("") == 0)
                {
                    DALAccess.Default.Ept76.Conc = AccessBLL.Default.Login.Conc;
                    DALAccess.Default.Ept76.Hevra = AccessBLL.Default.Login.Hevra;
                    DALAccess.Default.Ept76.Shana = AccessBLL.Default.Login.Shana;

                    int nTmpTeuda = DALAccess.Default.Ept76.
                        GetMaxTeuda(DataManage.DataTypes.DataBase, stMoked);

                    // A result of -1 is treated as a failed database connection: the user sees a
                    // message, and the application is told to exit.
                    if (nTmpTeuda == -1)
                    {
                        MessageBox.Show(ApplicationMessages.ApplicationMessages.Default.Login.InvalidConectionToDataBase, 
                            AccessBLL.Default.ApplicationDescription,                            
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RightAlign, false);

                        // Application.Exit only starts shutting down, so the explicit return is
                        // still needed to stop the method from writing to the registry.
                        Application.Exit();
                        return false;
                    }                   

                    // For example, a maximum of 57 is written to the registry as the string "57".
                    stTeuda = nTmpTeuda.ToString();
                    rgm.Write("Teuda", stTeuda);
                }

                return true;
            }
            catch (Exception stEx)
            {
                // Any failure, including a registry read or write error, is logged and ends the
                // application.
                AccessBLL.Default.Log.WriteToFile(stEx);
                Application.Exit();
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the trimmed input equals the one-character literal, so " כ "
        /// gives true and anything else gives false. A null input throws inside the try block, is
        /// logged, and gives false.
        /// </summary>
        public static bool setToBooleanValue(string stYesNo)
        {
            try
            {
                if (stYesNo.Trim().CompareTo("כ") == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception stEx)
            {
                AccessBLL.Default.Log.WriteToFile(stEx);
                return false;
            }
        }

    }
}
