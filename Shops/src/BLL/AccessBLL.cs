/*
 * Holds the shop application's settings and business-layer objects in one shared instance, which
 * is created lazily and reached through Default. GetConfigurationParms reads the appSettings keys,
 * writing any missing key back with its default. It uses them to fill the properties here, the
 * global DataManage data type and XML folder, the screen timers and the shared Weight object.
 * StartApplication then runs the login dialog loop, synchronizes the XML files, checks the Moked
 * and registry state and opens the main screen. Because StartApplication relies on DataType,
 * ConnectionString, XmlFolder and Moked, GetConfigurationParms has to run before it. When
 * DisableMouse is "y", a mouse hook is installed on the calling thread and discards mouse messages
 * there.
 */
using DataProperty;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Shops.DAL;
using Shops.PL;
using Weight;

namespace Shops.BLL
{
    #region AccessBLL
    /// <summary>
    /// AccessBLL.
    /// </summary>
    internal class AccessBLL
    {
        #region Declarations
        /// <summary>
        /// Set by GetConfigurationParms from the "DataType" key. "DATABASE" (any case, trimmed)
        /// gives DataBase, while "XML" or any other value gives Xml. StartApplication copies this
        /// value back into DataManage.Default after a failed login and again after login succeeds.
        /// </summary>
        private DataManage.DataTypes m_DataType;
        private string m_ConnectionString;
        /// <summary>
        /// After GetConfigurationParms this is always the startup folder plus "XmlFolder". It is
        /// not read from configuration.
        /// </summary>
        private string m_XmlFolder;
        private string m_Moked;
        private string m_StoreRoom;
        private string m_ApplicationDescription;
        private string m_CompanyDescription;
        /// <summary>
        /// Filled from the "DateFormat" key, falling back to "dd/MM/yyyy" when the key is empty or
        /// only whitespace. It is exposed as DbDateFormat, not DateFormat.
        /// </summary>
        private string m_DateFormat;
        private string m_TerminalNum;
        private string m_MTS_Server;
        /// <summary>
        /// From the "TelneraUserDetailsStartIndex" key. The value is 119 when the key is missing
        /// (it is written back as "119") or when the key holds something that is not an integer.
        /// </summary>
        private int m_TelneraUserDetailsStartIndex;
        private bool m_WorkingWithTelneraDll;
        private string m_TelneraWebServiceSite;
        /// <summary>
        /// Stored after the configured value has passed through Login.EncryptDecrypt, so it differs
        /// from the text written in the configuration file.
        /// </summary>
        private string m_TelneraServerPwd;
        /// <summary>
        /// From the "ProcessToUpdate" key, defaulting to UpdaterVersion.exe in the startup folder.
        /// </summary>
        private string m_UpdateProgram;
        /// <summary>
        /// From the "PaymentFile" key. A blank value is replaced by PaymentFile.txt in the startup
        /// folder.
        /// </summary>
        private string m_PaymentFile;
        /// <summary>
        /// The three payment headers come from the keys "PaymentFileHeaderOne",
        /// "PaymentFileHeaderTwo" and "PaymentFileHeaderThree". Missing keys are created empty.
        /// </summary>
        private string m_PaymentFileHeader1;
        private string m_PaymentFileHeader2;
        private string m_PaymentFileHeader3;
        /// <summary>
        /// Derived rather than configured: it is true only when both MTS_Server and TerminalNum are
        /// non-empty strings.
        /// </summary>
        private bool m_WithMoney;
        /// <summary>
        /// False only when the "DisableMouse" key is "y", which is also the one case that installs
        /// the mouse hook.
        /// </summary>
        private bool m_ShowMouse;
        private bool m_UseComboBox;
        private bool m_ShowBuyer;
        private bool m_BuyerFiledEnable;
        private bool m_PrintWithItemCode;
        /// <summary>
        /// From the "LogFile" key. A blank value is replaced by ShopsLog.txt in the startup folder.
        /// </summary>
        private string m_LogFile;
        private string m_OshekMurshe;
        /// <summary>
        /// This and the business objects below start null. Each is created the first time its Get
        /// Only property is read.
        /// </summary>
        private ProductsBLL m_Products = null;
        private CustomerBLL m_Customer = null;
        private SalesBLL m_Sales = null;
        private PriceListBLL m_PriceList = null;
        private ScreenBLL m_Screen = null;
        private LoginBLL m_Login = null;
        private LogBLL m_Log = null;
        private IturitBLL m_Iturit = null;
        private InventoryBLL m_Inventory = null;
        private PaymentBLL m_Payment = null;
        private KartisBLL m_Kartis = null;
        private string m_SaveKey;
        /// <summary>
        /// Built from the user domain name, a hyphen, and the machine name, each trimmed. For
        /// example, domain "CORP" and machine "PC01" give "CORP-PC01".
        /// </summary>
        private string m_MachineName;
        private string m_SalesConnectionString;
        /// <summary>
        /// Read from the "ConnectedToWeight" key. When it is false, none of the weight fields below
        /// are loaded and they keep their default values.
        /// </summary>
        private bool m_IsWeightConnected;
        /// <summary>
        /// Taken from the "WeightType" key, parsed as an integer and cast to the enum as it is.
        /// </summary>
        private Weight.Weight.WeightTypes m_WeightType;
        private string m_WeightFile;
        /// <summary>
        /// From the "WeightExe" key. It is also pushed to Weight.Weight.Default.ExeFileName.
        /// </summary>
        private string m_WeightExeFile;
        private bool m_ReadingTheWeightAutomatically;
        private bool m_AutoEnterAfterReadingWeight;
        private bool m_AmountIsByDefaultOne;
        private bool m_ShowSumKg;
        private bool m_ShowNumberOfItems;
        private bool m_ShowFastRefreshLink;
        private bool m_MakingBudgetCodeSwitching;
        private bool m_CanCopyTeuda;
        private bool m_CanCancelTeuda;
        private bool m_CanSplitPurchase;
        private bool m_ShowDescToCustomerToChargeOnChange;
        private bool m_DoAutoSuggestOnCustomerToCharge;
        private bool m_ShowBudgetBalanceQuery;
        private bool m_AddPriceAndStockToIturit;
        private bool m_QuestionBeforeZReport;
        private bool m_OpenIturitWithF8;
        private bool m_SecondaryUser;
        private string m_LastShortcutSet;
        private string m_LastShortcutDesc;
        private double m_SchumUpToCheque;
        private double m_SchumDownToCheque;
        /// <summary>
        /// Parsed from the "FormOfPayment" letter string by GetFormOfPayment. It is written
        /// directly to the field at the end of GetConfigurationParms.
        /// </summary>
        private FormOfPaymentRec m_FormOfPayment;
        /// <summary>
        /// Not assigned by GetConfigurationParms. Only the FormOfPaymentFromReg property setter
        /// writes it.
        /// </summary>
        private FormOfPaymentRec m_FormOfPaymentFromReg;
        /// <summary>
        /// From the "PrinterForVoucher" key.
        /// </summary>
        private string m_VoucherPrinter;
        private string m_TreatAchuzHanachaEST04;
        private bool m_DiscountEnable;
        private bool m_CopyTeudaWithCurrPrice;
        /// <summary>
        /// GetConfigurationParms always sets this to false rather than reading it from
        /// configuration.
        /// </summary>
        private bool m_ShowTotalToBayer;
        private string m_DownloadFile;
        private string m_URL;
        private string m_DestinationFolder;
        private string m_ProcessToEnd;
        private string m_PostProcess;
        private string m_Command;
        private string m_VersionFileName;
        private string m_ItemSpecialDiscount;
        private string m_ItemOperationQuantity;
        private string m_PromotionItem;
        private string m_CopySpecialBuyCertificate;
        private string m_CanCopySpecialBuyCertificate;
        private string m_CanNotCopySpecialBuyCertificate;
        private string m_CanCopySpecialBuyCertificateWithNotBonus;
        #region Statics

        /// <summary>
        /// The single shared instance, created on the first read of Default and reused afterwards.
        /// </summary>
        private static AccessBLL m_Default = null;
        /// <summary>
        /// The constructor is private and in this class only this getter calls it. So Default and
        /// this are the same object, which is why GetConfigurationParms can mix
        /// BLL.AccessBLL.Default.X and plain X and still write the same fields.
        /// </summary>
        public static AccessBLL Default
        {
            get
            {
                if (m_Default == null)
                    m_Default = new AccessBLL();
                return m_Default;
            }
        }
        #endregion
        #endregion

        #region constructors and destructors
        /// <summary>
        /// Private, so that instances come only through Default.
        /// </summary>
        private AccessBLL()
        {
        }
        #endregion

        #region Read & Write Methods
        /// <summary>
        /// Gets or sets a value indicating whether secondary user.
        /// </summary>
        public bool SecondaryUser
        {
            get { return m_SecondaryUser; }
            set { m_SecondaryUser = value; }
        }
        /// <summary>
        /// ShowTotalToBayer.
        /// </summary>
        public bool ShowTotalToBayer
        {
            get { return m_ShowTotalToBayer; }
            set { m_ShowTotalToBayer = value; }
        }
        /// <summary>
        /// OpenIturitWithF8.
        /// </summary>
        public bool OpenIturitWithF8
        {
            get { return m_OpenIturitWithF8; }
            set { m_OpenIturitWithF8 = value; }
        }
        /// <summary>
        /// DownloadFile.
        /// </summary>
        public string DownloadFile
        {
            get { return m_DownloadFile; }
            set { m_DownloadFile = value; }
        }
        /// <summary>
        /// UpdateProgram.
        /// </summary>
        public string UpdateProgram
        {
            get { return m_UpdateProgram; }
            set { m_UpdateProgram = value; }
        }
        /// <summary>
        /// VersionFileName.
        /// </summary>
        public string VersionFileName
        {
            get { return m_VersionFileName; }
            set { m_VersionFileName = value; }
        }
        /// <summary>
        /// URL.
        /// </summary>
        public string URL
        {
            get { return m_URL; }
            set { m_URL = value; }
        }
        /// <summary>
        /// Command.
        /// </summary>
        public string Command
        {
            get { return m_Command; }
            set { m_Command = value; }
        }
        /// <summary>
        /// CopyTeudaWithCurrPrice.
        /// </summary>
        public bool CopyTeudaWithCurrPrice
        {
            get { return m_CopyTeudaWithCurrPrice; }
            set { m_CopyTeudaWithCurrPrice = value; }
        }
        /// <summary>
        /// ProcessToEnd.
        /// </summary>
        public string ProcessToEnd
        {
            get { return m_ProcessToEnd; }
            set { m_ProcessToEnd = value; }
        }
        /// <summary>
        /// PostProcess.
        /// </summary>
        public string PostProcess
        {
            get { return m_PostProcess; }
            set { m_PostProcess = value; }
        }
        /// <summary>
        /// DataType.
        /// </summary>
        public DataManage.DataTypes DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }
        /// <summary>
        /// Moked.
        /// </summary>
        public string Moked
        {
            get { return m_Moked; }
            set { m_Moked = value; }
        }
        /// <summary>
        /// StoreRoom.
        /// </summary>
        public string StoreRoom
        {
            get { return m_StoreRoom; }
            set { m_StoreRoom = value; }
        }
        /// <summary>
        /// QuestionBeforeZReport.
        /// </summary>
        public bool QuestionBeforeZReport
        {
            get { return m_QuestionBeforeZReport; }
            set { m_QuestionBeforeZReport = value; }
        }
        /// <summary>
        /// OshekMurshe.
        /// </summary>
        public string OshekMurshe
        {
            get { return m_OshekMurshe; }
            set { m_OshekMurshe = value; }
        }
        /// <summary>
        /// DestinationFolder.
        /// </summary>
        public string DestinationFolder
        {
            get { return m_DestinationFolder; }
            set { m_DestinationFolder = value; }
        }
        /// <summary>
        /// ShowBuyer.
        /// </summary>
        public bool ShowBuyer
        {
            get { return m_ShowBuyer; }
            set { m_ShowBuyer = value; }
        }
        /// <summary>
        /// BuyerFiledEnable.
        /// </summary>
        public bool BuyerFiledEnable
        {
            get { return m_BuyerFiledEnable; }
            set { m_BuyerFiledEnable = value; }
        }
        /// <summary>
        /// LastShortcutSet.
        /// </summary>
        public string LastShortcutSet
        {
            get { return m_LastShortcutSet; }
            set { m_LastShortcutSet = value; }
        }
        /// <summary>
        /// ShowDescToCustomerToChargeOnChange.
        /// </summary>
        public bool ShowDescToCustomerToChargeOnChange
        {
            get { return m_ShowDescToCustomerToChargeOnChange; }
            set { m_ShowDescToCustomerToChargeOnChange = value; }
        }
        /// <summary>
        /// AddPriceAndStockToIturit.
        /// </summary>
        public bool AddPriceAndStockToIturit
        {
            get { return m_AddPriceAndStockToIturit; }
            set { m_AddPriceAndStockToIturit = value; }
        }
        /// <summary>
        /// AmountIsByDefaultOne.
        /// </summary>
        public bool AmountIsByDefaultOne
        {
            get { return m_AmountIsByDefaultOne; }
            set { m_AmountIsByDefaultOne = value; }
        }
        /// <summary>
        /// ShowBudgetBalanceQuery.
        /// </summary>
        public bool ShowBudgetBalanceQuery
        {
            get { return m_ShowBudgetBalanceQuery; }
            set { m_ShowBudgetBalanceQuery = value; }
        }
        /// <summary>
        /// DoAutoSuggestOnCustomerToCharge.
        /// </summary>
        public bool DoAutoSuggestOnCustomerToCharge
        {
            get { return m_DoAutoSuggestOnCustomerToCharge; }
            set { m_DoAutoSuggestOnCustomerToCharge = value; }
        }
        /// <summary>
        /// LastShortcutDesc.
        /// </summary>
        public string LastShortcutDesc
        {
            get { return m_LastShortcutDesc; }
            set { m_LastShortcutDesc = value; }
        }
        /// <summary>
        /// ConnectionString.
        /// </summary>
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }
        /// <summary>
        /// DbDateFormat.
        /// </summary>
        public string DbDateFormat
        {
            get { return m_DateFormat; }
            set { m_DateFormat = value; }
        }
        /// <summary>
        /// UseComboBox.
        /// </summary>
        public bool UseComboBox
        {
            get { return m_UseComboBox; }
            set { m_UseComboBox = value; }
        }
        /// <summary>
        /// PrintWithItemCode.
        /// </summary>
        public bool PrintWithItemCode
        {
            get { return m_PrintWithItemCode; }
            set { m_PrintWithItemCode = value; }
        }
        /// <summary>
        /// ApplicationDescription.
        /// </summary>
        public string ApplicationDescription
        {
            get { return m_ApplicationDescription; }
            set { m_ApplicationDescription = value; }
        }
        /// <summary>
        /// ShowMouse.
        /// </summary>
        public bool ShowMouse
        {
            get { return m_ShowMouse; }
            set { m_ShowMouse = value; }
        }
        /// <summary>
        /// CompanyDescription.
        /// </summary>
        public string CompanyDescription
        {
            get { return m_CompanyDescription; }
            set { m_CompanyDescription = value; }
        }
        /// <summary>
        /// XmlFolder.
        /// </summary>
        public string XmlFolder
        {
            get { return m_XmlFolder; }
            set { m_XmlFolder = value; }
        }
        /// <summary>
        /// TerminalNum.
        /// </summary>
        public string TerminalNum
        {
            get { return m_TerminalNum; }
            set { m_TerminalNum = value; }
        }
        /// <summary>
        /// MTS_Server.
        /// </summary>
        public string MTS_Server
        {
            get { return m_MTS_Server; }
            set { m_MTS_Server = value; }
        }
        /// <summary>
        /// TelneraUserDetailsStartIndex.
        /// </summary>
        public int TelneraUserDetailsStartIndex
        {
            get { return m_TelneraUserDetailsStartIndex; }
            set { m_TelneraUserDetailsStartIndex = value; }
        }
        /// <summary>
        /// WorkingWithTelneraDll.
        /// </summary>
        public bool WorkingWithTelneraDll
        {
            get { return m_WorkingWithTelneraDll; }
            set { m_WorkingWithTelneraDll = value; }
        }
        /// <summary>
        /// TelneraWebServiceSite.
        /// </summary>
        public string TelneraWebServiceSite
        {
            get { return m_TelneraWebServiceSite; }
            set { m_TelneraWebServiceSite = value; }
        }
        /// <summary>
        /// TelneraServerPwd.
        /// </summary>
        public string TelneraServerPwd
        {
            get { return m_TelneraServerPwd; }
            set { m_TelneraServerPwd = value; }
        }
        /// <summary>
        /// PaymentFile.
        /// </summary>
        public string PaymentFile
        {
            get { return m_PaymentFile; }
            set { m_PaymentFile = value; }
        }
        /// <summary>
        /// PaymentFileHeader1.
        /// </summary>
        public string PaymentFileHeader1
        {
            get { return m_PaymentFileHeader1; }
            set { m_PaymentFileHeader1 = value; }
        }
        /// <summary>
        /// PaymentFileHeader2.
        /// </summary>
        public string PaymentFileHeader2
        {
            get { return m_PaymentFileHeader2; }
            set { m_PaymentFileHeader2 = value; }
        }
        /// <summary>
        /// PaymentFileHeader3.
        /// </summary>
        public string PaymentFileHeader3
        {
            get { return m_PaymentFileHeader3; }
            set { m_PaymentFileHeader3 = value; }
        }
        /// <summary>
        /// WithMoney.
        /// </summary>
        public bool WithMoney
        {
            get { return m_WithMoney; }
            set { m_WithMoney = value; }
        }
        /// <summary>
        /// LogFile.
        /// </summary>
        public string LogFile
        {
            get { return m_LogFile; }
            set { m_LogFile = value; }
        }
        /// <summary>
        /// SaveKey.
        /// </summary>
        public string SaveKey
        {
            get { return m_SaveKey; }
            set { m_SaveKey = value; }
        }
        /// <summary>
        /// MachineName.
        /// </summary>
        public string MachineName
        {
            get { return m_MachineName; }
            set { m_MachineName = value; }
        }
        /// <summary>
        /// SalesConnectionString.
        /// </summary>
        public string SalesConnectionString
        {
            get { return m_SalesConnectionString; }
            set { m_SalesConnectionString = value; }
        }
        /// <summary>
        /// IsWeightConnected.
        /// </summary>
        public bool IsWeightConnected
        {
            get { return m_IsWeightConnected; }
            set { m_IsWeightConnected = value; }
        }
        /// <summary>
        /// WeightType.
        /// </summary>
        public Weight.Weight.WeightTypes WeightType
        {
            get { return m_WeightType; }
            set { m_WeightType = value; }
        }
        /// <summary>
        /// WeightFile.
        /// </summary>
        public string WeightFile
        {
            get { return m_WeightFile; }
            set { m_WeightFile = value; }
        }
        /// <summary>
        /// WeightExeFile.
        /// </summary>
        public string WeightExeFile
        {
            get { return m_WeightExeFile; }
            set { m_WeightExeFile = value; }
        }
        /// <summary>
        /// ReadingTheWeightAutomatically.
        /// </summary>
        public bool ReadingTheWeightAutomatically
        {
            get { return m_ReadingTheWeightAutomatically; }
            set { m_ReadingTheWeightAutomatically = value; }
        }
        /// <summary>
        /// AutoEnterAfterReadingWeight.
        /// </summary>
        public bool AutoEnterAfterReadingWeight
        {
            get { return m_AutoEnterAfterReadingWeight; }
            set { m_AutoEnterAfterReadingWeight = value; }
        }
        /// <summary>
        /// CanCopyTeuda.
        /// </summary>
        public bool CanCopyTeuda
        {
            get { return m_CanCopyTeuda; }
            set { m_CanCopyTeuda = value; }
        }
        /// <summary>
        /// TreatAchuzHanachaEST04.
        /// </summary>
        public string TreatAchuzHanachaEST04
        {
            get { return m_TreatAchuzHanachaEST04; }
            set { m_TreatAchuzHanachaEST04 = value; }
        }
        /// <summary>
        /// VoucherPrinter.
        /// </summary>
        public string VoucherPrinter
        {
            get { return m_VoucherPrinter; }
            set { m_VoucherPrinter = value; }
        }
        /// <summary>
        /// CanCancelTeuda.
        /// </summary>
        public bool CanCancelTeuda
        {
            get { return m_CanCancelTeuda; }
            set { m_CanCancelTeuda = value; }
        }
        /// <summary>
        /// CanSplitPurchase.
        /// </summary>
        public bool CanSplitPurchase
        {
            get { return m_CanSplitPurchase; }
            set { m_CanSplitPurchase = value; }
        }
        /// <summary>
        /// ShowSumKg.
        /// </summary>
        public bool ShowSumKg
        {
            get { return m_ShowSumKg; }
            set { m_ShowSumKg = value; }
        }
        /// <summary>
        /// ShowNumberOfItems.
        /// </summary>
        public bool ShowNumberOfItems
        {
            get { return m_ShowNumberOfItems; }
            set { m_ShowNumberOfItems = value; }
        }
        /// <summary>
        /// ShowFastRefreshLink.
        /// </summary>
        public bool ShowFastRefreshLink
        {
            get { return m_ShowFastRefreshLink; }
            set { m_ShowFastRefreshLink = value; }
        }
        /// <summary>
        /// SchumUpToCheque.
        /// </summary>
        public double SchumUpToCheque
        {
            get { return m_SchumUpToCheque; }
            set { m_SchumUpToCheque = value; }
        }
        /// <summary>
        /// SchumDownToCheque.
        /// </summary>
        public double SchumDownToCheque
        {
            get { return m_SchumDownToCheque; }
            set { m_SchumDownToCheque = value; }
        }
        /// <summary>
        /// MakingBudgetCodeSwitching.
        /// </summary>
        public bool MakingBudgetCodeSwitching
        {
            get { return m_MakingBudgetCodeSwitching; }
            set { m_MakingBudgetCodeSwitching = value; }
        }
        /// <summary>
        /// DiscountEnable.
        /// </summary>
        public bool DiscountEnable
        {
            get { return m_DiscountEnable; }
            set { m_DiscountEnable = value; }
        }
        /// <summary>
        /// FormOfPayment.
        /// </summary>
        internal FormOfPaymentRec FormOfPayment
        {
            get { return m_FormOfPayment; }
            set { m_FormOfPayment = value; }
        }
        /// <summary>
        /// FormOfPaymentFromReg.
        /// </summary>
        internal FormOfPaymentRec FormOfPaymentFromReg
        {
            get { return m_FormOfPaymentFromReg; }
            set { m_FormOfPaymentFromReg = value; }
        }
        /// <summary>
        /// ItemSpecialDiscount.
        /// </summary>
        public string ItemSpecialDiscount
        {
            get { return m_ItemSpecialDiscount; }
            set { m_ItemSpecialDiscount = value; }
        }
        /// <summary>
        /// ItemOperationQuantity.
        /// </summary>
        public string ItemOperationQuantity
        {
            get { return m_ItemOperationQuantity; }
            set { m_ItemOperationQuantity = value; }
        }
        /// <summary>
        /// PromotionItem.
        /// </summary>
        public string PromotionItem
        {
            get { return m_PromotionItem; }
            set { m_PromotionItem = value; }
        }
        /// <summary>
        /// CopySpecialBuyCertificate.
        /// </summary>
        public string CopySpecialBuyCertificate
        {
            get { return m_CopySpecialBuyCertificate; }
            set { m_CopySpecialBuyCertificate = value; }
        }
        /// <summary>
        /// CanCopySpecialBuyCertificate.
        /// </summary>
        public string CanCopySpecialBuyCertificate
        {
            get { return m_CanCopySpecialBuyCertificate; }
            set { m_CanCopySpecialBuyCertificate = value; }
        }
        /// <summary>
        /// CanNotCopySpecialBuyCertificate.
        /// </summary>
        public string CanNotCopySpecialBuyCertificate
        {
            get { return m_CanNotCopySpecialBuyCertificate; }
            set { m_CanNotCopySpecialBuyCertificate = value; }
        }
        /// <summary>
        /// CanCopySpecialBuyCertificateWithNotBonus.
        /// </summary>
        public string CanCopySpecialBuyCertificateWithNotBonus
        {
            get { return m_CanCopySpecialBuyCertificateWithNotBonus; }
            set { m_CanCopySpecialBuyCertificateWithNotBonus = value; }
        }
        #endregion

        #region Get Only
        /// <summary>
        /// Products.
        /// </summary>
        public ProductsBLL Products
        {
            get
            {
                // Each Get Only property creates its business object on the first get and returns
                // that same object on later gets. Any state held inside it therefore lasts as long
                // as the process.
                if (m_Products == null)
                    m_Products = new ProductsBLL();
                return m_Products;
            }
        }
        /// <summary>
        /// Iturit.
        /// </summary>
        public IturitBLL Iturit
        {
            get
            {
                if (m_Iturit == null)
                    m_Iturit = new IturitBLL();
                return m_Iturit;
            }
        }
        /// <summary>
        /// Screen.
        /// </summary>
        public ScreenBLL Screen
        {
            get
            {
                if (m_Screen == null)
                    m_Screen = new ScreenBLL();
                return m_Screen;
            }
        }
        /// <summary>
        /// Kartis.
        /// </summary>
        public KartisBLL Kartis
        {
            get
            {
                if (m_Kartis == null)
                    m_Kartis = new KartisBLL();
                return m_Kartis;
            }
        }
        /// <summary>
        /// Inventory.
        /// </summary>
        public InventoryBLL Inventory
        {
            get
            {
                if (m_Inventory == null)
                    m_Inventory = new InventoryBLL();
                return m_Inventory;
            }
        }
        /// <summary>
        /// Payment.
        /// </summary>
        public PaymentBLL Payment
        {
            get
            {
                if (m_Payment == null)
                    m_Payment = new PaymentBLL();
                return m_Payment;
            }
        }
        /// <summary>
        /// Customer.
        /// </summary>
        public CustomerBLL Customer
        {
            get
            {
                if (m_Customer == null)
                    m_Customer = new CustomerBLL();
                return m_Customer;
            }
        }
        /// <summary>
        /// Sales.
        /// </summary>
        public SalesBLL Sales
        {
            get
            {
                if (m_Sales == null)
                    m_Sales = new SalesBLL();
                return m_Sales;
            }
        }
        /// <summary>
        /// PriceList.
        /// </summary>
        public PriceListBLL PriceList
        {
            get
            {
                if (m_PriceList == null)
                    m_PriceList = new PriceListBLL();
                return m_PriceList;
            }
        }
        /// <summary>
        /// Login.
        /// </summary>
        public LoginBLL Login
        {
            get
            {
                if (m_Login == null)
                    m_Login = new LoginBLL();
                return m_Login;
            }
        }
        /// <summary>
        /// Log.
        /// </summary>
        public LogBLL Log
        {
            get
            {
                if (m_Log == null)
                    m_Log = new LogBLL();
                return m_Log;
            }
        }
        /// <summary>
        /// FormOfPaymentRec.
        /// </summary>
        public enum FormOfPaymentRec
        {
            /// <summary>
            /// Nothing is the first member, so it is the enum's default value and what
            /// GetFormOfPayment returns for empty, null or unmatched input. All is returned only
            /// when cash, credit, cheque and voucher letters all appear.
            /// </summary>
            Nothing, OnlyCash, CashAndCredit, CashAndCheque, OnlyCredit, CreditAndCheque, OnlyCheque
            , CreditAndChequeAndCash, VoucherOnly, VoucherAndCheque, VoucherAndCredit, VoucherAndCreditAndCheque
            , VoucherAndCash, VoucherAndCashAndCheque, VoucherAndCashAndCredit, All
        };
        #endregion

        #region Methods

        #region Database connection

        /// <summary>
        /// DefineConnection.
        /// </summary>
        public void DefinedConnection(int iConnectionNumber)
        {
            // Builds the connection from the current ConnectionString, so it must be called after
            // GetConfigurationParms has set that property. The new object replaces whatever
            // connection DataManage.Default held before.
            connections cn = new connections(ConnectionString, iConnectionNumber);
            DataManage.Default.cnObj = cn;
        }
        /// <summary>
        /// DefineConnection.
        /// </summary>
        public void DefinedConnection()
        {
            // Uses connection number 0.
            DefinedConnection(0);
        }
        /// <summary>
        /// GetAppConfigurationKey.
        /// </summary>
        public String GetAppConfigurationKey(String stKeyName, String stDefaultValue)
        {
            try
            {
                // AppSettings returns null only when the key is absent. A key that is present with
                // an empty value returns "" and is neither rewritten nor replaced by the default.
                String stKeyValue = ConfigurationManager.AppSettings[stKeyName];
                if (stKeyValue == null)
                {
                    // Writes the default into the configuration file so the key exists on later
                    // runs, then returns the default without rereading the settings.
                    AccessDAL.Default.Screen.UpdateConfigFile(stKeyName, stDefaultValue);
                    return stDefaultValue;
                }
                else
                    return stKeyValue;
            }
            catch (Exception ex)
            {
                // Any failure, including one while writing the default back, is logged and the
                // default is returned. Callers therefore never receive an exception from this
                // method.
                BLL.AccessBLL.Default.Log.WriteToFile(ex);
                return stDefaultValue;
            }
        }
        /// <summary>
        /// GetAppConfigurationKey.
        /// </summary>
        public String GetAppConfigurationKey(String stKeyName)
        {
            // A missing key is created with an empty value and comes back as "". This is why later
            // checks compare against "" rather than null.
            return GetAppConfigurationKey(stKeyName, "");
        }

        /// <summary>
        /// GetConfigurationParms.
        /// </summary>
        public void GetConfigurationParms()
        {
            // The optional keys "OracleTnsAdmin" and "OracleHome" become the process environment
            // variables TNS_ADMIN and ORACLE_HOME. Empty values leave the environment untouched,
            // and a failure to set either variable is ignored.
            string stTns_admin = BLL.AccessBLL.Default.GetAppConfigurationKey("OracleTnsAdmin", "");

            if (!string.IsNullOrEmpty(stTns_admin))
            {
                try
                {
                    Environment.SetEnvironmentVariable("TNS_ADMIN", stTns_admin);
                }
                catch (Exception) { }
            }
            string stORACLE_HOME = BLL.AccessBLL.Default.GetAppConfigurationKey("OracleHome", "");

            if (!string.IsNullOrEmpty(stORACLE_HOME))
            {
                try
                {
                    Environment.SetEnvironmentVariable("ORACLE_HOME", stORACLE_HOME);
                }
                catch (Exception) { }
            }

            // The primary and secondary data types are set as a pair. For example, " database "
            // trims and uppercases to "DATABASE", giving DataBase with Xml as secondary. "xml", an
            // empty value or anything else gives Xml with Nothing as secondary.
            String stDataType = GetAppConfigurationKey("DataType");
            if (stDataType.Trim().ToUpper().CompareTo("XML") == 0)
            {
                DataType = DataManage.DataTypes.Xml;
                DataManage.Default.DataType = DataType;
                DataManage.Default.SecondaryDataType = DataManage.DataTypes.Nothing;
            }
            else
                if (stDataType.Trim().ToUpper().CompareTo("DATABASE") == 0)
                {
                    DataType = DataManage.DataTypes.DataBase;
                    DataManage.Default.DataType = DataType;
                    DataManage.Default.SecondaryDataType = DataManage.DataTypes.Xml;
                }
                else
                {
                    DataType = DataManage.DataTypes.Xml;
                    DataManage.Default.DataType = DataType;
                    DataManage.Default.SecondaryDataType = DataManage.DataTypes.Nothing;
                }
            // For example, a startup path of "C:\Shop" gives "C:\Shop\XmlFolder". The same value
            // goes to both DataManage.Default and the XmlFolder property.
            String stApplicationPath = Application.StartupPath;
            stDataType = Default.AddSlashToEndOfPath(stApplicationPath) + "XmlFolder";
            DataManage.Default.XmlFolder = stDataType;
            XmlFolder = stDataType;
            ConnectionString = GetAppConfigurationKey("ConnectionString");
            Moked = GetAppConfigurationKey("Moked");
            StoreRoom = GetAppConfigurationKey("StoreRoom");
            ApplicationDescription = GetAppConfigurationKey("ApplicationDescription");
            CompanyDescription = GetAppConfigurationKey("CompanyDescription");
            // From here stDataType holds the "SynchronizeTimer" value. It must stay untouched
            // until it is parsed below, since the lines in between assign other properties
            // directly; reading another key into stDataType there would change which value becomes
            // the timer.
            stDataType = GetAppConfigurationKey("SynchronizeTimer");
            VoucherPrinter = GetAppConfigurationKey("PrinterForVoucher");
            TreatAchuzHanachaEST04 = GetAppConfigurationKey("TreatAchuzHanachaEST04");
            UpdateProgram = GetAppConfigurationKey("ProcessToUpdate", Default.AddSlashToEndOfPath(stApplicationPath) + "UpdaterVersion.exe");
            // The update program, update base address and version file name each get a default
            // when their key is missing.
            URL = GetAppConfigurationKey("URL", "http://updates.example/Portals/8/store/");
            VersionFileName = GetAppConfigurationKey("VersionFileName", "Shops.txt");
            int iSynchronizeTimer = 0;
            // A value that is not an integer gives a synchronize interval of 0. Otherwise minutes
            // are converted to milliseconds, so "5" becomes 300000.
            if (!int.TryParse(stDataType, out iSynchronizeTimer))
                BLL.AccessBLL.Default.Screen.SynchronizeTimerInterVal = 0;
            else
                BLL.AccessBLL.Default.Screen.SynchronizeTimerInterVal = CovertMinutesToMilliSeconds(iSynchronizeTimer);

            stDataType = GetAppConfigurationKey("DateFormat");
            // Because of the Trim, a whitespace-only value counts as empty and selects
            // "dd/MM/yyyy".
            if (stDataType.Trim().CompareTo("") == 0)
                DbDateFormat = "dd/MM/yyyy";
            else
                DbDateFormat = stDataType;

            // Only "y" (any case, surrounding spaces allowed) disables the mouse, so "yes" or
            // "true" leave it shown. The hook is installed on the thread running this method.
            stDataType = GetAppConfigurationKey("DisableMouse");
            if (stDataType != null && stDataType.Trim().ToLower().CompareTo("y") == 0)
            {
                Default.ShowMouse = false;
                StartMouseHook();
            }
            else
                Default.ShowMouse = true;
            // The buyer combo box and printing with item code follow the same "y"-only rule as
            // DisableMouse.
            stDataType = GetAppConfigurationKey("UseComboBoxToBuyer");
            if (stDataType != null && stDataType.Trim().ToLower().CompareTo("y") == 0)
                UseComboBox = true;
            else
                UseComboBox = false;
            stDataType = GetAppConfigurationKey("PrintTheReportWithItemCode");
            if (stDataType != null && stDataType.Trim().ToLower().CompareTo("y") == 0)
                PrintWithItemCode = true;
            else
                PrintWithItemCode = false;
            TerminalNum = GetAppConfigurationKey("TerminalNum");
            MTS_Server = GetAppConfigurationKey("MTS_Server");
            // The default "119" is written back when the key is missing, and 119 is also the
            // fallback for a non-integer value.
            stDataType = GetAppConfigurationKey("TelneraUserDetailsStartIndex", "119");
            int iTelneraUserDetailsStartIndex;
            if (!int.TryParse(stDataType, out iTelneraUserDetailsStartIndex))
                BLL.AccessBLL.Default.TelneraUserDetailsStartIndex = 119;
            else
                BLL.AccessBLL.Default.TelneraUserDetailsStartIndex = iTelneraUserDetailsStartIndex;
            // From here, boolean keys are parsed with bool.TryParse, which accepts only "true" or
            // "false" in any case. A value such as "y" or "1" fails, and the fallback in the
            // following if applies. A key absent from the file is first written back with its
            // default string.
            bool bTmp = false;
            stDataType = BLL.AccessBLL.Default.GetAppConfigurationKey("QuestionBeforeZReport", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            BLL.AccessBLL.Default.QuestionBeforeZReport = bTmp;
            stDataType = BLL.AccessBLL.Default.GetAppConfigurationKey("OpenIturitWithF8", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            BLL.AccessBLL.Default.OpenIturitWithF8 = bTmp;
            stDataType = BLL.AccessBLL.Default.GetAppConfigurationKey("WorkingWithTelneraDll", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            BLL.AccessBLL.Default.WorkingWithTelneraDll = bTmp;
            BLL.AccessBLL.Default.TelneraWebServiceSite = BLL.AccessBLL.Default.GetAppConfigurationKey("TelneraWebServiceSite", "");
            // The configured password passes through Login.EncryptDecrypt before it is stored.
            // Reading Login here creates the LoginBLL if no earlier code has.
            BLL.AccessBLL.Default.TelneraServerPwd = BLL.AccessBLL.Default.Login.EncryptDecrypt(BLL.AccessBLL.Default.GetAppConfigurationKey("TelneraServerPwd", ""));
            BLL.AccessBLL.Default.PaymentFile = BLL.AccessBLL.Default.GetAppConfigurationKey("PaymentFile");
            // A blank or whitespace-only PaymentFile becomes PaymentFile.txt in the startup
            // folder.
            if (PaymentFile.Trim().CompareTo("") == 0)
                PaymentFile = Default.AddSlashToEndOfPath(Application.StartupPath) + "PaymentFile.txt";
            PaymentFileHeader1 = BLL.AccessBLL.Default.GetAppConfigurationKey("PaymentFileHeaderOne");
            PaymentFileHeader2 = BLL.AccessBLL.Default.GetAppConfigurationKey("PaymentFileHeaderTwo");
            PaymentFileHeader3 = BLL.AccessBLL.Default.GetAppConfigurationKey("PaymentFileHeaderThree");
            LastShortcutSet = BLL.AccessBLL.Default.GetAppConfigurationKey("LastShortcutSet");
            LastShortcutDesc = BLL.AccessBLL.Default.GetAppConfigurationKey("LastShortcutDesc");
            // These comparisons do not trim, so a value of only spaces counts as present. For
            // example, MTS_Server set and TerminalNum "" gives WithMoney false, and both set gives
            // true.
            if (MTS_Server.CompareTo("") == 0 || TerminalNum.CompareTo("") == 0)
                WithMoney = false;
            else
                WithMoney = true;
            // A blank LogFile becomes ShopsLog.txt in the startup folder.
            LogFile = GetAppConfigurationKey("LogFile");
            if (LogFile.Trim().CompareTo("") == 0)
                LogFile = Default.AddSlashToEndOfPath(Application.StartupPath) + "ShopsLog.txt";

            // SaveKey goes through the same EncryptDecrypt step as TelneraServerPwd.
            SaveKey = Default.Login.EncryptDecrypt(GetAppConfigurationKey("SaveKey"));
            // Combines domain and machine name, for example "CORP-PC01".
            MachineName = Environment.UserDomainName.Trim() + "-" + Environment.MachineName.Trim();
            // The default value has {0} and {1} placeholders for the data source and password. It
            // is a template rather than a ready connection string.
            SalesConnectionString = GetAppConfigurationKey("SalesConnectionString", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;Jet OLEDB:Database Password={1}");
            // A schema check runs on every configuration load, after ConnectionString and DataType
            // are set. The columns are added when CheckIfVoucherFieldExsist reports them absent.
            if (!AccessDAL.Default.ReportZ.CheckIfVoucherFieldExsist())
                AccessDAL.Default.ReportZ.AddNewColumns();
            // Flags defaulting to true here: a parse failure keeps them true.
            stDataType = GetAppConfigurationKey("ShowDescToCustomerToChargeOnChange", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            ShowDescToCustomerToChargeOnChange = bTmp;
            stDataType = GetAppConfigurationKey("DoAutoSuggestOnCustomerToCharge", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            DoAutoSuggestOnCustomerToCharge = bTmp;
            // Flags defaulting to false here: a parse failure keeps them false.
            stDataType = GetAppConfigurationKey("AmountIsByDefaultOne", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            AmountIsByDefaultOne = bTmp;
            stDataType = GetAppConfigurationKey("ShowBudgetBalanceQuery", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            ShowBudgetBalanceQuery = bTmp;
            stDataType = GetAppConfigurationKey("ShowBuyer", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            ShowBuyer = bTmp;
            stDataType = GetAppConfigurationKey("BuyerFiledEnable", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            BuyerFiledEnable = bTmp;
            stDataType = GetAppConfigurationKey("AddPriceAndStockToIturit", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            AddPriceAndStockToIturit = bTmp;
            stDataType = GetAppConfigurationKey("ShowFastRefreshLink", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            ShowFastRefreshLink = bTmp;
            stDataType = GetAppConfigurationKey("ShowSumKg", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            ShowSumKg = bTmp;
            stDataType = GetAppConfigurationKey("ShowNumberOfItems", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            ShowNumberOfItems = bTmp;
            stDataType = GetAppConfigurationKey("MakingBudgetCodeSwitching", "true");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = true;
            MakingBudgetCodeSwitching = bTmp;
            stDataType = GetAppConfigurationKey("CanCopyTeuda", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            CanCopyTeuda = bTmp;
            stDataType = GetAppConfigurationKey("CanCancelTeuda", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            CanCancelTeuda = bTmp;
            stDataType = GetAppConfigurationKey("CanSplitPurchase", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            CanSplitPurchase = bTmp;
            stDataType = GetAppConfigurationKey("DiscountEnable", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            DiscountEnable = bTmp;
            stDataType = GetAppConfigurationKey("ConnectedToWeight", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            IsWeightConnected = bTmp;
            stDataType = GetAppConfigurationKey("SecondaryUser", "false");
            if (!bool.TryParse(stDataType, out bTmp))
                bTmp = false;
            SecondaryUser = bTmp;
            // Not configurable: it is reset to false on every configuration load.
            ShowTotalToBayer = false;
            // The weight keys are read only when a weight device is configured. Otherwise
            // WeightType, file names, timer and auto-read flags stay at their default values and
            // Weight.Weight.Default is not touched.
            if (IsWeightConnected)
            {
                stDataType = GetAppConfigurationKey("WeightType", "0");
                int iWeightType = 0;
                // A failed parse leaves 0, so a non-number selects enum value 0. Any integer, in
                // range or not, is cast as it is.
                Int32.TryParse(stDataType, out iWeightType);
                WeightType = (Weight.Weight.WeightTypes)iWeightType;
                WeightFile = GetAppConfigurationKey("WeightFile");
                WeightExeFile = GetAppConfigurationKey("WeightExe");
                ReadingTheWeightAutomatically = false;
                stDataType = GetAppConfigurationKey("ReadingTheWeightAutomatically", "false");
                bTmp = false;
                // The return value is ignored because on failure TryParse sets bTmp to false,
                // which is the intended fallback.
                bool.TryParse(stDataType, out bTmp);
                ReadingTheWeightAutomatically = bTmp;
                bTmp = false;
                stDataType = GetAppConfigurationKey("AutoEnterAfterReadingWeight", "false");
                bool.TryParse(stDataType, out bTmp);
                AutoEnterAfterReadingWeight = bTmp;
                // The weight settings are copied to the shared Weight object so that it uses the
                // same file, device type and executable as read here.
                Weight.Weight.Default.FileName = WeightFile;
                Weight.Weight.Default.WeightType = WeightType;
                Weight.Weight.Default.ExeFileName = WeightExeFile;
                stDataType = GetAppConfigurationKey("WeightTimer", "1");
                double dWeightTimer = 1;
                // On a failed parse double.TryParse sets dWeightTimer to 0, overriding the initial
                // 1, so the interval becomes 0 ms. "1.5" gives 1500 ms. Parsing uses the current
                // culture's decimal separator.
                double.TryParse(stDataType, out dWeightTimer);
                Screen.WeightTimerInterVal = ConvertSecondsToMilliSeconds(dWeightTimer);
            }
            // A missing key is written back empty, and an empty string maps to
            // FormOfPaymentRec.Nothing.
            stDataType = GetAppConfigurationKey("FormOfPayment", "");
            m_FormOfPayment = GetFormOfPayment(stDataType);
        }
        /// <summary>
        /// GetFormOfPayment.
        /// </summary>
        public FormOfPaymentRec GetFormOfPayment(string stParm)
        {
            FormOfPaymentRec recOut = FormOfPaymentRec.Nothing;
            try
            {
                // Each payment type is detected by one letter found anywhere in the lowercased
                // string: m, a, c and v. Order, repeats and any other characters are ignored.
                string stmp = stParm.ToLower();
                int iPos1 = stmp.IndexOf("m");
                int iPos2 = stmp.IndexOf("a");
                int iPos3 = stmp.IndexOf("c");
                int iPos4 = stmp.IndexOf("v");
                // With m present, the other three letters pick the combination. For example, "M"
                // gives OnlyCash, "mc" gives CashAndCheque, "mva" gives VoucherAndCashAndCredit
                // and "mcav" gives All.
                if (iPos1 >= 0)
                {
                    if (iPos3 == -1 && iPos2 == -1 && iPos4 == -1)
                        recOut = FormOfPaymentRec.OnlyCash;
                    else if (iPos3 == -1 && iPos2 >= 0 && iPos4 == -1)
                        recOut = FormOfPaymentRec.CashAndCredit;
                    else if (iPos3 >= 0 && iPos2 == -1 && iPos4 == -1)
                        recOut = FormOfPaymentRec.CashAndCheque;
                    else if (iPos3 == -1 && iPos2 == -1 && iPos4 >= 0)
                        recOut = FormOfPaymentRec.VoucherAndCash;
                    else if (iPos3 >= 0 && iPos2 == -1 && iPos4 >= 0)
                        recOut = FormOfPaymentRec.VoucherAndCashAndCheque;
                    else if (iPos3 == -1 && iPos2 >= 0 && iPos4 >= 0)
                        recOut = FormOfPaymentRec.VoucherAndCashAndCredit;
                    else if (iPos3 >= 0 && iPos2 >= 0 && iPos4 == -1)
                        recOut = FormOfPaymentRec.CreditAndChequeAndCash;
                    else
                        recOut = FormOfPaymentRec.All;
                }
                else if (iPos2 >= 0)
                {
                    // Without m but with a: "a" gives OnlyCredit, "ac" gives CreditAndCheque, "av"
                    // gives VoucherAndCredit and "acv" gives VoucherAndCreditAndCheque. A word
                    // such as "cash" has c and a but no m, so it gives CreditAndCheque. After
                    // this, "c" alone gives OnlyCheque, "v" alone gives VoucherOnly and "cv" gives
                    // VoucherAndCheque.
                    if (iPos3 == -1 && iPos4 == -1)
                        recOut = FormOfPaymentRec.OnlyCredit;
                    else if (iPos3 >= 0 && iPos4 == -1)
                        recOut = FormOfPaymentRec.CreditAndCheque;
                    else if (iPos3 == -1 && iPos4 >= 0)
                        recOut = FormOfPaymentRec.VoucherAndCredit;
                    else
                        recOut = FormOfPaymentRec.VoucherAndCreditAndCheque;
                }
                else if (iPos3 >= 0 && iPos4 == -1)
                    recOut = FormOfPaymentRec.OnlyCheque;
                else if (iPos3 == -1 && iPos4 >= 0)
                    recOut = FormOfPaymentRec.VoucherOnly;
                else if (iPos3 >= 0 && iPos4 >= 0)
                    recOut = FormOfPaymentRec.VoucherAndCheque;
                else
                    recOut = FormOfPaymentRec.Nothing;
            }
            catch
            {
                // A null stParm throws at ToLower and ends here, giving Nothing.
                recOut = FormOfPaymentRec.Nothing;
            }
            return recOut;
        }
        /// <summary>
        /// Convert Minutes to Milliseconds
        /// </summary>
        private int CovertMinutesToMilliSeconds(int iMinutes)
        {
            // For example, 5 minutes gives 300000 ms. Inputs above 35791 minutes exceed the Int32
            // range.
            return iMinutes * 60000;
        }
        /// <summary>
        /// Convert Seconds to Milliseconds
        /// </summary>
        private int ConvertSecondsToMilliSeconds(double dSeconds)
        {
            double dResult = (1000 * dSeconds);
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 0.0025 s (2.5
            // ms) gives 2. It throws OverflowException when the result is beyond the Int32 range.
            int iResult = System.Convert.ToInt32(dResult);
            return iResult;
        }
        /// <summary>
        /// AddSlashToEndOfPath.
        /// </summary>
        public string AddSlashToEndOfPath(string stPath)
        {
            // Only a trailing backslash is checked. "C:\App" becomes "C:\App\", "C:\App\" is
            // returned unchanged, and a null path throws.
            bool bIsAddSlasah = stPath.EndsWith("\\");
            if (bIsAddSlasah)
                return stPath;
            return stPath + "\\";
        }
        /// <summary>
        /// StartApplication
        /// </summary>
        public void StartApplication()
        {
            // Starts as not valid, so leaving the loop by any path other than a successful OK
            // keeps it invalid and leads to Application.Exit.
            LoginBLL.ValiDateRec recValidate = new LoginBLL.ValiDateRec();
            recValidate.bIsValidate = false;
            bool bExit = false;
            using (Shops.PL.Login frmPl = new Shops.PL.Login())
            {
                // When a previous successful user name is stored, it is prefilled and focus moves
                // to the password field.
                String stLastUserName = GetAppConfigurationKey("LastUserName");
                if (stLastUserName.Trim().CompareTo("") != 0)
                {
                    frmPl.txtUserName.Text = stLastUserName.Trim();
                    frmPl.txtPassword.Select();
                }
                // The same form instance is shown on every pass. ShowDialog does not dispose a
                // form when it closes, so typed text and the error label carry over between
                // attempts.
                while (!bExit)
                {

                    DialogResult diaOk = frmPl.ShowDialog();
                    if (diaOk == DialogResult.OK)
                    {
                        // The secondary user field is passed along with the user name and
                        // password.
                        recValidate = Login.CheckUserPwd(frmPl.txtUserName.Text, frmPl.txtPassword.Text, frmPl.txtSecendUser.Text);
                        if (recValidate.bIsValidate)
                        {
                            // LastUserName is saved only after a successful validation, so failed
                            // attempts never overwrite it.
                            Shops.DAL.AccessDAL.Default.Screen.UpdateConfigFile("LastUserName", frmPl.txtUserName.Text);
                            bExit = true;
                        }
                        else
                        {
                            // Resets the global data type to the configured one before the next
                            // attempt.
                            DataManage.Default.DataType = this.DataType;
                            frmPl.UpdateErrorLabel(recValidate.stError);
                            // A missing user name moves focus to the user name box. Every other
                            // error, including a missing password, moves focus to the password
                            // box.
                            if (recValidate.stError.CompareTo(ApplicationMessages.ApplicationMessages.Default.Login.MissingUser) == 0)
                                frmPl.txtUserName.Select();
                            else
                                if (recValidate.stError.CompareTo(ApplicationMessages.ApplicationMessages.Default.Login.MissingPassword) == 0)
                                    frmPl.txtPassword.Select();
                                else
                                    frmPl.txtPassword.Select();
                        }
                    }
                    else
                        if (diaOk == DialogResult.Retry)
                        {
                            // Retry clears the error and all three fields, refocuses the user name
                            // and loops again.
                            bExit = false;
                            frmPl.UpdateErrorLabel("");
                            frmPl.txtUserName.Text = "";
                            frmPl.txtPassword.Text = "";
                            frmPl.txtSecendUser.Text = "";
                            frmPl.txtUserName.Select();
                            recValidate.bIsValidate = false;
                        }
                        else
                        {
                            // Any other dialog result, such as Cancel or closing the window, ends
                            // the loop without a valid login.
                            bExit = true;
                            recValidate.bIsValidate = false;
                        }
                }
                frmPl.Dispose();
                if (!recValidate.bIsValidate)
                {
                    // Exit is requested and the method returns at once, so no synchronization or
                    // main screen follows.
                    Application.Exit();
                    return;
                }
                DataManage.Default.DataType = this.DataType;

                // Uses Login.Conc and Login.Hevra, which are read here only after CheckUserPwd has
                // succeeded.
                SynchronizeNs.SynchronizeXml.Default.SetDetails(Default.ConnectionString, Default.XmlFolder, Default.Login.Conc, Default.Login.Hevra);
                // When synchronization returns true, empty versions of both files are created
                // instead.
                bool bCreateEmptyFile = SynchronizeNs.SynchronizeXml.Default.SynchronizeEpt76AndEpt77();
                if (bCreateEmptyFile)
                    SynchronizeNs.SynchronizeXml.Default.CreateEmptyEpt76AndEpt77Files();
                DataManage.Default.DataType = this.DataType;

                // If the Moked/StoreRoom check or the teuda registry check returns false,
                // StartApplication ends without showing the main screen. Moked is checked before
                // the registry.
                if (!AccessDAL.Default.Screen.CheckIfMokedIsValid(this.m_Moked, m_StoreRoom))
                    return;
                // Check if exists teuda at registry.
                if (!AccessDAL.Default.CheckIfExistsTeudaAtRegistry(this.m_Moked))
                    return;
                // Opens the main screen with the logged-in user's description. It is reached only
                // after both checks above pass.
                BLL.AccessBLL.Default.Screen.ShowScreen(Default.Login.UserDescription);
            }
        }
        #endregion

        #region Mouse Hook
        /// <summary>
        /// Returns a nonzero hook handle on success and 0 on failure. With SetLastError set, the
        /// failure cause can be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention =
            CallingConvention.StdCall, SetLastError = true)]
        private static extern Int32 SetWindowsHookEx(Int32 idHook, HookProc lpfn,
                                IntPtr hMod, Int32 dwThreadId);

        /// <summary>
        /// Hands a message on to the next hook in the chain; it is used for negative codes in
        /// MouseHookProc.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 CallNextHookEx(Int32 idHook, Int32 nCode,
            Int32 wParam, IntPtr lParam);

        /// <summary>
        /// Returns 0 when removing the hook fails, which StopMouseHook can report.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        private static extern Int32 UnhookWindowsHookEx(Int32 idHook);

        /// <summary>
        /// Sequential layout so the x and y fields marshal in declaration order, like the native
        /// point pair.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class POINT
        {
            public Int32 x;
            public Int32 y;
        }
        /// <summary>
        /// Sequential layout mirroring the native mouse hook record: a point followed by a window
        /// handle, a hit-test code and extra info.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MouseHookStruct
        {
            public POINT pt;
            public Int32 hwnd;
            public Int32 wHitTestCode;
            public Int32 dwExtraInfo;
        }
        /// <summary>
        /// Matches the native hook callback shape of code, wParam and lParam, returning an Int32.
        /// </summary>
        private delegate Int32 HookProc(Int32 nCode, Int32 wParam, IntPtr lParam);

        /// <summary>
        /// The Win32 hook id for a mouse hook that sees mouse messages as they are retrieved for a
        /// thread.
        /// </summary>
        private const int WH_MOUSE = 7;
        /// <summary>
        /// Static so the delegate stays referenced while the hook is installed. Unmanaged code
        /// holds only a function pointer, and without this reference the garbage collector could
        /// reclaim the delegate.
        /// </summary>
        private static HookProc MouseHookProcedure;
        /// <summary>
        /// 0 means no hook is installed. StartMouseHook and StopMouseHook both test this value.
        /// </summary>
        private Int32 hMouseHook = 0;

        public void StartMouseHook()
        {
            // Calling StartMouseHook again while a hook is installed does nothing, so at most one
            // hook exists per instance.
            if (hMouseHook == 0)
            {
                MouseHookProcedure = new HookProc(MouseHookProc);

                // A zero module handle with the current thread id installs a hook limited to this
                // thread. AppDomain.GetCurrentThreadId returns the native thread id, which is what
                // the API needs.
                hMouseHook = SetWindowsHookEx(WH_MOUSE, MouseHookProcedure, (IntPtr)0,
                System.AppDomain.GetCurrentThreadId());

                if (hMouseHook == 0)
                {
                    StopMouseHook(true);
                }
            }
        }

        public void StopMouseHook(bool ThrowExceptions)
        {
            if (hMouseHook != 0)
            {
                // The handle is cleared whether or not unhooking succeeds, so a later
                // StartMouseHook will try to install a fresh hook.
                Int32 ret = UnhookWindowsHookEx(hMouseHook);
                hMouseHook = 0;
                // A failed unhook is reported with a message box, not an exception, and only when
                // the caller passes true.
                if (ret == 0 && ThrowExceptions)
                {
                    MessageBox.Show("UnhookWindowsHookEx Failed");
                }
            }
        }

        private int MouseHookProc(int nCode, int wParam, IntPtr lParam)
        {
            // Returning nonzero from a mouse hook stops the message from reaching the target
            // window, so every mouse message with nCode >= 0 is discarded on this thread. Negative
            // codes have to be passed to CallNextHookEx unprocessed.
            if (nCode >= 0) return 1;
            return CallNextHookEx(hMouseHook, nCode, wParam, lParam);
        }
        #endregion

        #endregion
    }
    #endregion
}
