namespace Shops.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Shops.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap background
        {
            get
            {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap butt
        {
            get
            {
                object obj = ResourceManager.GetObject("butt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap buttSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("buttSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string CashPaymentBtnCancel
        {
            get
            {
                return ResourceManager.GetString("CashPaymentBtnCancel", resourceCulture);
            }
        }

        internal static string CashPaymentBtnOkText
        {
            get
            {
                return ResourceManager.GetString("CashPaymentBtnOkText", resourceCulture);
            }
        }

        internal static string CashPaymentFormText
        {
            get
            {
                return ResourceManager.GetString("CashPaymentFormText", resourceCulture);
            }
        }

        internal static string CashPaymentLblAccountancyText
        {
            get
            {
                return ResourceManager.GetString("CashPaymentLblAccountancyText", resourceCulture);
            }
        }

        internal static string CashPaymentLblPayment
        {
            get
            {
                return ResourceManager.GetString("CashPaymentLblPayment", resourceCulture);
            }
        }

        internal static string CreditManualPaymentFormText
        {
            get
            {
                return ResourceManager.GetString("CreditManualPaymentFormText", resourceCulture);
            }
        }

        internal static string CreditPaymentbtnCancelText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentbtnCancelText", resourceCulture);
            }
        }

        internal static string CreditPaymentbtnManualText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentbtnManualText", resourceCulture);
            }
        }

        internal static string CreditPaymentFormText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentFormText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblAccountancyText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblAccountancyText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblApprovalCodeText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblApprovalCodeText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblCreditCardText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblCreditCardText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblCreditText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblCreditText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblDateTokefText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblDateTokefText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblIdText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblIdText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblLastFourDigitsText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblLastFourDigitsText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblNumPaymentsText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblNumPaymentsText", resourceCulture);
            }
        }

        internal static string CreditPaymentlblPaymentText
        {
            get
            {
                return ResourceManager.GetString("CreditPaymentlblPaymentText", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap NumParit
        {
            get
            {
                object obj = ResourceManager.GetObject("NumParit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Odefbackground
        {
            get
            {
                object obj = ResourceManager.GetObject("Odefbackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string PaymentbtnBackText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnBackText", resourceCulture);
            }
        }

        internal static string PaymentbtnCancelText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnCancelText", resourceCulture);
            }
        }

        internal static string PaymentbtnCashText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnCashText", resourceCulture);
            }
        }

        internal static string PaymentbtnChequeText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnChequeText", resourceCulture);
            }
        }

        internal static string PaymentbtnCreditText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnCreditText", resourceCulture);
            }
        }

        internal static string PaymentbtnOkText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnOkText", resourceCulture);
            }
        }

        internal static string PaymentbtnVoucherText
        {
            get
            {
                return ResourceManager.GetString("PaymentbtnVoucherText", resourceCulture);
            }
        }

        internal static string PaymentFormText
        {
            get
            {
                return ResourceManager.GetString("PaymentFormText", resourceCulture);
            }
        }

        internal static string PaymentlblAccountancyText
        {
            get
            {
                return ResourceManager.GetString("PaymentlblAccountancyText", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap pop_up_flat
        {
            get
            {
                object obj = ResourceManager.GetObject("pop_up_flat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap questionMark2
        {
            get
            {
                object obj = ResourceManager.GetObject("questionMark2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap serach
        {
            get
            {
                object obj = ResourceManager.GetObject("serach", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sign_in_01
        {
            get
            {
                object obj = ResourceManager.GetObject("sign in_01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap small_butt
        {
            get
            {
                object obj = ResourceManager.GetObject("small_butt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Splashbackground
        {
            get
            {
                object obj = ResourceManager.GetObject("Splashbackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap total
        {
            get
            {
                object obj = ResourceManager.GetObject("total", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Totalkg
        {
            get
            {
                object obj = ResourceManager.GetObject("Totalkg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TotalNew
        {
            get
            {
                object obj = ResourceManager.GetObject("TotalNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
