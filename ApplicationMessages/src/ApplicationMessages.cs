/*
 * Holds the program's fixed user-facing texts as private string constants, grouped into small
 * classes by area, with each text exposed through a read-only instance property.
 * ApplicationMessages is the entry point. Its static Default property creates one shared instance
 * on first use. Each group property on that instance creates its group object on first access and
 * keeps returning the same one, so a caller reaches a text as, for example,
 * ApplicationMessages.Default.Sales.InsertFaild. Some texts contain composite-format placeholders
 * such as {0}; these must be filled with string.Format before display, and the others are shown as
 * stored.
 */
namespace ApplicationMessages
{
    /// <summary>
    /// Report-related text. Its only constant has no placeholder, so the property's value can be
    /// displayed directly.
    /// </summary>
    public class ReportMessages
    {
        /// <summary>
        /// Verbatim string literal (@), like most constants in this namespace; it contains no quote
        /// or backslash, so the @ does not change its value here.
        /// </summary>
        private  const string m_CheckIfToPrintDochZ = @"Z האם להפיק דוח";
        public  string CheckIfToPrintDochZ { get { return m_CheckIfToPrintDochZ; } }
    }

    /// <summary>
    /// Product-related texts. Two of them need string.Format before display; the rest are fixed.
    /// </summary>
    public class ProductMessages
    {
        private  const string m_NoPriceToProduct = @"אין מחיר לפריט";
        private  const string m_ProductNotExists = @"פריט לא קיים";
        /// <summary>
        /// Holds one placeholder {0}. Callers pass a single argument to string.Format, and calling
        /// it with no arguments throws a FormatException.
        /// </summary>
        private const string m_DeleteProduct = @"האם למחוק את הפריט -> {0}"; 
        private const string m_WrongPwd = @"סיסמת מנהל שגויה, נא לנסות שוב";
        private const string m_NotExistsShortcutsToStoreRoom = @"לא קיימים סט מקשי קיצור דרך";
        /// <summary>
        /// Also takes exactly one format argument in {0}, inserted in the middle of the sentence
        /// rather than at the end.
        /// </summary>
        private const string m_ProductNotExistsCancelTeudaStopped = @"בתעודה - {0} יש פריט שכרגע לא קיים, ביטול תעודה בוטל";
        public string ProductNotExistsCancelTeudaStopped { get { return m_ProductNotExistsCancelTeudaStopped; } }
        public string NotExistsShortcutsToStoreRoom { get { return m_NotExistsShortcutsToStoreRoom; } }
        public string WrongPwd { get { return m_WrongPwd; } }
        public string DeleteProduct { get { return m_DeleteProduct; } }
        public string NoPriceToProduct { get { return m_NoPriceToProduct; } }
        public string ProductNotExists { get { return m_ProductNotExists; } } 

    }
    /// <summary>
    /// Single text with no placeholder. The class has no other members.
    /// </summary>
    public class WeightMessages 
    {
        private  const string m_NoCommunicationToWeight = @"אין תקשורת למשקל";

        public  string NoCommunicationToWeight { get { return m_NoCommunicationToWeight; } }
    }

    /// <summary>
    /// Customer and budget texts. CanNotBuy and CurrentCreditBalance are templates; the others are
    /// fixed.
    /// </summary>
    public class CustomerMessages
    {
        /// <summary>
        /// Inside a verbatim string a doubled quote ("") is stored as one quote character, so the
        /// text holds a single quote mark. It also takes one format argument in {0}.
        /// </summary>
        private  const string m_CanNotBuy = @"יתרתך {0} ש""ח בלבד, לא ניתן להמשיך";
        private  const string m_CustomerHariga = @"יתרת תקציב בחריגה, לא ניתן להמשיך";
        private  const string m_CustomerNotExists = @"לקוח לא קיים";
        private  const string m_CustomerHasNotGotPriceList = @"לא מוגדר מחירון לקוד תקציב זה";
        private  const string m_KodTaktzivAvNotExists = @"לקוד תקציב מוגדר קוד תקציב אב שלא קיים";
        private  const string m_NotALigalCard = @"כרטיס לא תקין - קוד תקציב זה מחוייב בהעברת כרטיס";
        /// <summary>
        /// Needs two format arguments. For example, string.Format(CurrentCreditBalance, "A", 120)
        /// puts "A" where {0} is and 120 where {1} is. Passing only one argument throws a
        /// FormatException because {1} has nothing to fill it.
        /// </summary>
        private  const string m_CurrentCreditBalance = @"יתרת אשראי ל{0} היא - {1} ש""ח";
        public  string CurrentCreditBalance { get { return m_CurrentCreditBalance; } }
        public  string NotALigalCard { get { return m_NotALigalCard; } }
        public  string KodTaktzivAvNotExists { get { return m_KodTaktzivAvNotExists; } }
        public  string CustomerHasNotGotPriceList { get { return m_CustomerHasNotGotPriceList; } }
        public  string CustomerHariga { get { return m_CustomerHariga; } }
        public  string CanNotBuy { get { return m_CanNotBuy; } }
        public  string CustomerNotExists { get { return m_CustomerNotExists; } }
    }

    /// <summary>
    /// Login and database-connection texts. None has a placeholder, so each is displayed unchanged.
    /// </summary>
    public class LoginMessages
    {
        private  const string m_InvalidLogin = @"משתמש לא חוקי";
        private  const string m_InvalidPassword = @"סיסמא שגויה";
        private  const string m_MissingUser = @"חובת הקשה למשתמש";
        private  const string m_MissingPassword = @"חובת הקשה לסיסמא";
        /// <summary>
        /// The doubled quotes around the quoted word become single quote characters in the stored
        /// text, as in the other verbatim strings that use "".
        /// </summary>
        private const string m_InvalidYear = @"השנה של המשתמש ב""אשכול"" שונה משנת המערכת , יש לעדכן שנה למשתמש";
        private const string m_InvalidDataSource = @"אין אפשרות לקבל מידע מטבלת מוקדים לאשכולבו, יש ליצור קשר עם פלונית מערכות";
        private const string m_InvalidUpdateEct361 = @"היתה שגיאה בעדכון טבלת מוקדים לאשכולבו";
        private const string m_InvalidInsertEct361 = @"היתה שגיאה בהוספת שורה חדשה לטבלת מוקדים באשכולבו";
        private const string m_InvalidConectionToDataBase = @"אין אפשרות להתחבר לבסיס הנתונים, חובה התחברות ראשונית";

        public  string InvalidConectionToDataBase { get { return m_InvalidConectionToDataBase; } }
        public  string InvalidInsertEct361 { get { return m_InvalidInsertEct361; } }
        public  string InvalidUpdateEct361 { get { return m_InvalidUpdateEct361; } }
        public  string InvalidPassword { get { return m_InvalidPassword; } }
        public  string InvalidDataSource { get { return m_InvalidDataSource; } }
        public  string InvalidYear { get { return m_InvalidYear; } }
        public  string InvalidLogin { get { return m_InvalidLogin; } }
        public  string MissingUser { get { return m_MissingUser; } }
        public  string MissingPassword { get { return m_MissingPassword; } }
    }

    /// <summary>
    /// Sales, payment and refund texts. This is the largest group; six of its texts are format
    /// templates.
    /// </summary>
    public class SalesMessages
    {
        private  const string m_InsertFaild = @"נכשל עדכון הקניה - נא לנסות שנית";
        private  const string m_AmountTooBig = @"כמות חורגת מהגבלת כמות האם להמשיך";
        private  const string m_AmountNotValid = @"כמות לא חוקית";
        private  const string m_PriceNotValid = @"הערך בשדה מחיר לא חוקי";
        private  const string m_KamutNotValid = @"הערך בשדה כמות לא חוקי";
        private  const string m_MustEnterAmount = @"חובה להקיש כמות";
        private  const string m_CancelSaleQuestion = @"האם לבטל קניה";
        private  const string m_NoDetailsForInvoiceToHeshbon = @"אין נתונים לתצוגה";
        /// <summary>
        /// Three refund templates (this one and the next two), each taking one argument in {0}. The
        /// currency sign uses the same doubled-quote escape as in CustomerMessages.
        /// </summary>
        private  const string m_CashToReturn = @"נא להחזיר ללקוח {0} ש""ח"; 
        private  const string m_ChequeReturn = @"נא לבטל צ'יק מספר {0}";
        private  const string m_VoucherReturn = @"נא להחזיר שובר מספר {0}";
        private  const string m_MisparCardNotValid = @"מספר כרטיס לא חוקי";
        private  const string m_IlegalSchumForCheque = @"סכום המחאה לא  תקין";
        private  const string m_IlegalSchumForVoucher = @"סכום השובר לא תקין";
        private  const string m_MaxSumToCustomerMizdamen = @"חורג מסכום מקסימלי ללקוח מזדמן";
        /// <summary>
        /// Unlike its neighbours this is a regular string literal, not verbatim. It contains no
        /// escapes, so its value is the same either way. It takes one argument in {0}.
        /// </summary>
        private  const string m_HovatCheque = "חובת להקיש ערך לשדה {0}";
        private const string m_HovatVoucherNumber = @"חובה להקיש ערך במספר שובר";
        private const string m_InvalidBank = @"מספר בנק לא קיים";
        /// <summary>
        /// One format argument in {0}.
        /// </summary>
        private const string m_NotAllSumKnia = @"חסרים {0} שקלים להשלמת העיסקה"; 
        private const string m_SlikaGoodTablesNot = @"סליקת הכרטיס התבצעה אבל עדכון הטבלאות נכשלה";
        private const string m_CheckDiscountRows = @"שים לב, אם קניה זו זוכתה במבצעים, שינויים אלו אינם משפיעים עליהם. בדוק אם נדרש תיקון/מחיקת פריטי מבצע";
        private const string m_CanNotCopyDiscountRow = @"לא ניתן להעתיק שורת מבצע ";
        private const string m_InvalidId = @"שדה ת.ז לא חוקי ";
        
        public  string InvalidId { get { return m_InvalidId; } }
       
        public  string CanNotCopyDiscountRow { get { return m_CanNotCopyDiscountRow; } }
        public  string CheckDiscountRows { get { return m_CheckDiscountRows; } }
        public  string HovatVoucherNumber { get { return m_HovatVoucherNumber; } }
        public  string IlegalSchumForVoucher { get { return m_IlegalSchumForVoucher; } }
        public  string SlikaGoodTablesNot { get { return m_SlikaGoodTablesNot; } }
        public  string NotAllSumKnia { get { return m_NotAllSumKnia; } }
        public  string InvalidBank { get { return m_InvalidBank; } }
        public  string HovatCheque { get { return m_HovatCheque; } }
        public  string MaxSumToCustomerMizdamen { get { return m_MaxSumToCustomerMizdamen; } }
        public  string IlegalSchumForCheque { get { return m_IlegalSchumForCheque; } }
        public  string PriceNotValid { get { return m_PriceNotValid; } }
        public  string KamutNotValid { get { return m_KamutNotValid; } }
        public  string MisparCardNotValid { get { return m_MisparCardNotValid; } }
        public  string CashToReturn { get { return m_CashToReturn; } }
        public  string ChequeReturn { get { return m_ChequeReturn; } }
        public  string VoucherReturn { get { return m_VoucherReturn; } }
        public  string InsertFaild { get { return m_InsertFaild; } }
        public  string AmountNotValid { get { return m_AmountNotValid; } }
        public  string MustEnterAmount { get { return m_MustEnterAmount; } }
        public  string AmountTooBig { get { return m_AmountTooBig; } }
        public  string CancelSaleQuestion { get { return m_CancelSaleQuestion; } }
        public  string NoDetailsForInvoiceToHeshbon { get { return m_NoDetailsForInvoiceToHeshbon; } }
    }

    /// <summary>
    /// Root of all message groups. Its instances carry no texts of their own, only lazily created
    /// references to the group objects.
    /// </summary>
    public class ApplicationMessages
   {
       /// <summary>
       /// The shared instance that Default returns. It stays null until Default is first read and
       /// is assigned nowhere else, so once created it is never replaced.
       /// </summary>
       private static ApplicationMessages m_Default;
       /// <summary>
       /// Cached group objects, one per area. Each starts null and is filled by its matching
       /// property on first read.
       /// </summary>
       private LoginMessages m_Login;
       private CustomerMessages m_Customer;
       private ProductMessages m_Product;
       private SalesMessages m_Sales;
       private SynchronizeMessages m_Synchronize;
       private ScreenMessages m_Screen;
       private ReportMessages m_Report;
       private WeightMessages m_Weight;
       private CommunicationsMessages m_Communications;

       /// <summary>
       /// The constructor is private, so code outside the class cannot create instances and has to
       /// go through Default.
       /// </summary>
       private ApplicationMessages()
       {

       }
       public static ApplicationMessages Default
       {
           get 
		    { 
			    // The null check makes the first read create the instance; every later read
			    // returns that same object.
			    if (m_Default == null )m_Default =  new ApplicationMessages(); 
               return m_Default;
		    }
         
       }

       /// <summary>
       /// Access to the login texts.
       /// </summary>
       public LoginMessages Login
       {
           get
           {
               // Same lazy pattern as Default: the group is created on the first read and cached
               // in its field, then reused. Every group property below repeats this pattern.
               if (m_Login == null)
                   m_Login = new LoginMessages();
               return m_Login;
           }
       }

       /// <summary>
       /// Access to the customer texts, created on first read.
       /// </summary>
       public CustomerMessages Customer
       {
           get
           {
               if(m_Customer == null )
                   m_Customer = new CustomerMessages();
               return m_Customer;
           }
       }

       /// <summary>
       /// Access to the sales texts.
       /// </summary>
       public SalesMessages Sales
       {
           get
           {
               if (m_Sales == null)
                   m_Sales = new SalesMessages();
               return m_Sales;
           }
       }

       /// <summary>
       /// Access to the weighing-scale text.
       /// </summary>
       public WeightMessages Weight
       {
           get
           {
               if (m_Weight == null)
                   m_Weight = new WeightMessages();
               return m_Weight;
           }
       }

       /// <summary>
       /// Access to the screen texts.
       /// </summary>
       public ScreenMessages Screen
       {
           get
           {
               if (m_Screen == null)
                   m_Screen =  new ScreenMessages();
               return m_Screen;
           }
       }

       /// <summary>
       /// Access to the product texts.
       /// </summary>
       public ProductMessages Product
       {
           get
           {
               if (m_Product == null)
                   m_Product = new ProductMessages();
               return m_Product;
           }
       }

       /// <summary>
       /// Access to the synchronization texts.
       /// </summary>
       public SynchronizeMessages Synchronize
       {
           get
           {
               if (m_Synchronize == null)
                   m_Synchronize = new SynchronizeMessages();
               return m_Synchronize;
           }
       }

       /// <summary>
       /// Access to the report text.
       /// </summary>
       public ReportMessages Report
       {
           get
           {
               if (m_Report == null)
                   m_Report = new ReportMessages();
               return m_Report;
           }
       }

       /// <summary>
       /// Access to the communication texts. This is the last group property.
       /// </summary>
       public CommunicationsMessages Communications
       {
           get
           {
               if (m_Communications == null)
                   m_Communications = new CommunicationsMessages();
               return m_Communications;
           }
       }
    }

    /// <summary>
    /// Communication-status texts, both fixed with no placeholders.
    /// </summary>
    public class CommunicationsMessages
    {
        private const string m_InvalidCommunication = @"אין תקשורת";
        private const string m_GoodCommunication = @"יש תקשורת, נא לנסות שוב";
        public string InvalidCommunication { get { return m_InvalidCommunication; } }
        public string GoodCommunication { get { return m_GoodCommunication; } }
        
    }

    /// <summary>
    /// Screen and application-start texts, all fixed with no placeholders.
    /// </summary>
    public class ScreenMessages
    {
        private  const string m_CloseApplication = @"האם לצאת מהישום";
        private const string m_OnlyOneProccess = @"היישום פתוח, לא ניתן להפעיל יותר מפעם אחת";
        private const string m_MustHaveConnectionToDataBase = @"אין אפשרות לבצע פעולה זאת ,מבלי קשר לבסיס הנתונים";
        private const string m_StartUpText = @"מעדכן פקדים , נא להמתין";

        public string StartUpText { get { return m_StartUpText; } }
        public string CloseApplication { get { return m_CloseApplication; } }
        public string OnlyOneProccess { get { return m_OnlyOneProccess; } }
        public string MustHaveConnectionToDataBase { get { return m_MustHaveConnectionToDataBase; } }
    }

    /// <summary>
    /// Synchronization texts. None of them needs formatting.
    /// </summary>
    public class SynchronizeMessages
    {
        private const string m_SynchronizeIsRunning = @"מתבצע סינכרון - נא להמתין";
        private const string m_WorkingOffline = @"אין קשר לשרת - המערכת עובדת מקומי";
        private const string m_ExecuteSynchronizeQuestion = @"האם לבצע רענון נתונים";
        private const string m_ExecuteFastSynchronizeQuestion = @"האם לבצע רענון מהיר לפריטים ולקודי תקציב";
	/// <summary>
	/// Unlike its siblings, this constant's name uses an underscore, as does its property
	/// Synchronize_failed. Callers must spell it exactly that way.
	/// </summary>
	private const string m_Synchronize_failed = @"נכשל עדכון קבצי XML";

	public string Synchronize_failed{ get { return m_Synchronize_failed; } }
        public string ExecuteFastSynchronizeQuestion { get { return m_ExecuteFastSynchronizeQuestion; } }
        public string ExecuteSynchronizeQuestion { get { return m_ExecuteSynchronizeQuestion; } }
        public string SynchronizeIsRunning  { get { return m_SynchronizeIsRunning; } }
        public string WorkingOffline  { get { return m_WorkingOffline; } }
        
    }
}
