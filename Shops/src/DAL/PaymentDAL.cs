/*
 * Handles the payments of a sale at the till and the cancellation of sales. The Add*Payment
 * wrappers all end in AddPaymentWay, which adds a row to the static PaymentDt table and updates
 * the three-slot PaymentWay summary. StartNewPayment must run first, since it creates that table
 * and sets the slot labels to empty strings. GetEpt761DataTable turns the collected rows into
 * ept761-shaped rows and books each one in the Z report. BitulIska reverses the payments of the
 * sale in progress, while BitulLastIska reverses the last stored document of a moked under a new
 * document number. Card charges and refunds go through DoBusinessTransaction, using either the
 * ObraTor service or the MTS COM object.
 */
namespace Shops.DAL
{
	using DataProperty;
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;
	using Utility;
	using Shops.BLL;
	using Shops.Entities;
	using Shops.PL;
	
	/// <summary>
	/// All state lives in static fields, so every instance of this class works on the same payment
	/// in progress; the instance methods keep nothing of their own between calls.
	/// </summary>
	internal class PaymentDAL
	{
		/// <summary>
		/// Payment rows of the sale in progress, one per successful AddPaymentWay call. Null until
		/// StartNewPayment first runs, which replaces it with a new table from CreatePaymentTable
		/// on every call.
		/// </summary>
		private static DataTable m_PaymentDt = null;
		private static bool m_CanotDeleteSale = false;
		/// <summary>
		/// How the sale is paid: up to MAX_PAYMENT labels with running totals, kept packed to the
		/// front by UpdatePaymentWayArray. The struct fields start as null, so StartNewPayment must
		/// set them to empty strings before any CompareTo runs on them.
		/// </summary>
		private static PaymentRec[] m_PaymentWay = new PaymentRec[3];
		private static double m_Odef = 0.0;
		/// <summary>
		/// Set to the amount of the latest credit voucher by AddPaymentWay; StartNewPayment resets
		/// this and the other two totals to zero.
		/// </summary>
		private static double m_SachPayment = 0.0;
		private static double m_IgulHagorot = 0.0;
		/// <summary>
		/// Number of PaymentWay slots the loops walk; it matches the array length, so changing one
		/// without the other makes the loops read past the end or skip slots.
		/// </summary>
		private const int MAX_PAYMENT = 3;

		public PaymentDAL()
		{
		}

		public static double IgulHagorot
		{
			get { return m_IgulHagorot; }
			set { m_IgulHagorot = value; }
		}

		public static double Odef
		{
			get { return m_Odef; }
			set { m_Odef = value; }
		}

		public static double SachPayment
		{
			get { return m_SachPayment; }
			set { m_SachPayment = value; }
		}

		public static PaymentRec[] PaymentWay
		{
			get { return m_PaymentWay; }
			set { m_PaymentWay = value; }
		}

		public static DataTable PaymentDt
		{
			get { return m_PaymentDt; }
			set { m_PaymentDt = value; }
		}

		public static bool CanotDeleteSale
		{
			get { return m_CanotDeleteSale; }
			set { m_CanotDeleteSale = value; }
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. ab'c
		/// becomes ab''c. Null becomes an empty string, so the query compares with an empty value
		/// rather than testing for NULL.
		/// </summary>
		private static string SqlQuote(string stVal)
		{
			if (stVal == null)
				return "";
			return stVal.Replace("'", "''");
		}


        /// <summary>
        /// Splits a cheque-reader string into MisCheque, Bank, Snif and MisHeshbon, in that order,
        /// on the separator held in a parameter. With separator "/", "123/10/456/7890" gives 123,
        /// 10, 456 and 7890. Pieces past the fourth are ignored, and a missing piece leaves its
        /// field unset. IsValid is false when the separator is blank, when the string starts with
        /// it, or when anything throws, such as a null input.
        /// </summary>
        public ChequeRec DismantlingChequeString(string stCheque)
        {
            ChequeRec rec = new ChequeRec();
            try
            {
                //מחלץ מספר צ'ק, בנק, סניף, מספר חשבון
                string stSplitOM = AccessDAL.GetParameter("סימן-מפריד-בקורא-צק");
                // A blank separator is refused here, before it reaches Split.
                if (stSplitOM.Trim().CompareTo(string.Empty) == 0)
                {
                    rec.IsValid = false;
                    return rec;
                }

                // A leading separator would make the first piece empty and move every field one
                // place along, so such input is refused. This check uses the separator untrimmed,
                // while the split below uses it trimmed.
                if (stCheque.IndexOf(stSplitOM ) == 0)
                {
                    rec.IsValid = false;
                    return rec;
                }

                string[] stArr = null;

                string[] stSeperator = new string[1];
                stSeperator[0]= stSplitOM.Trim();




                stArr = stCheque.Split(stSeperator, StringSplitOptions.None);

                for (int i = 0; i < stArr.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            rec.MisCheque = stArr[i].ToString();
                            break;
                        case 1:
                            rec.Bank = stArr[i].ToString();
                            break;
                        case 2:
                            rec.Snif = stArr[i].ToString();
                            break;
                        case 3:
                            rec.MisHeshbon = stArr[i].ToString();
                            break;
                        default:
                            break;
                    }
                }
                // IsValid is set even when fewer than four pieces came back, so callers have to
                // check the fields they need.
                rec.IsValid = true;
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
                rec.IsValid = false;
            }            

            return rec;
        }

        /// <summary>
        /// True when ect14 holds at least one row for this conc, hevra and bank, as judged by
        /// CheckDataSet. A failed query, or a null argument making Trim throw, is logged and
        /// returns false.
        /// </summary>
        public bool CheckIfBankIsValid(string stBank, string stConc, string stHevra)
        {
            try
            {
                string stSql = "SELECT * FROM ect14";
                stSql += " WHERE conc='" + SqlQuote(stConc.Trim()) + "'";
                stSql += " AND hevra='" + SqlQuote(stHevra.Trim()) + "'";
                stSql += " AND bank='" + SqlQuote(stBank.Trim()) + "'";

                DataSet ds = DataManage.Default.GetDataSet(stSql);
                return DataManage.Default.CheckDataSet(ds);
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
                return false;
            }
        }

		
		/// <summary>
		/// Gets the Sales Data Set like ept75,ept76,ept761...
		/// </summary>
		/// <returns>CheckRec structure</returns>
		private CheckRec GetSalesDs(string stTableName, string stConc, string stHevra, string stShana, string stMoked, int iTeuda)
		{
			// Starts valid; only a null data set or an exception clears IsValid, so a query that
			// finds no rows still comes back valid with empty tables.
			CheckRec rec = new CheckRec();
			rec.IsValid = true;

			try
			{
				string stSql = "SELECT * FROM " + stTableName.Trim();
				stSql += " WHERE conc='" + SqlQuote(stConc.Trim()) + "'";
				stSql += " AND hevra='" + SqlQuote(stHevra.Trim()) + "'";
				stSql += " AND moked='" + SqlQuote(stMoked.Trim()) + "'";
				stSql += " AND teuda=" + iTeuda;


				DataSet ds = DataManage.Default.GetDataSet(stSql);
				if (ds == null)
				{
					rec.IsValid = false;
					return rec;
				}

				// DataSet.Copy gives the caller its own schema and rows, which BitulLastIska then
				// edits and saves.
				rec.Ds = ds.Copy();
			}
			catch (Exception exc)
			{
				rec.IsValid = false;
				AccessBLL.Default.Log.WriteToFile(exc);
			}
			return rec;
		}

		/// <summary>
		/// Cancels the last document of a moked by writing a mirror document under the next
		/// document number, with every amount negated and each payment refunded by type. Returns
		/// false when the document was already cancelled, a read fails, a card refund is abandoned
		/// or both saves fail. Returns true once the mirror is saved, and also returns true early
		/// when the ept76 sw_pitzul value is "כ", without changing anything.
		/// </summary>
		public bool BitulLastIska(string stConc, string stHevra, string stShana, string stMoked)
		{
			const int SIZE = 10;
			// One entry per ept761 payment row, kept for the Z report updates that follow the
			// save. An eleventh payment row throws IndexOutOfRangeException and ends in the outer
			// catch.
			BitulPaymentRec[] bpr = new BitulPaymentRec[SIZE];
			// Index of the last filled bpr entry; -1 means none, so the Z loop below runs iIndex +
			// 1 times.
			int iIndex = -1;
			bool DoTransaction = false;
			// Transaction handle from StartTransaction; the catch rolls back only while
			// DoTransaction is still true.
			int index = -1;
						
			int iTeuda = 0;
			// Set once the next document number has been taken, so the catch knows it must write
			// back iTeuda - 1.
			bool Is761_exist = false;
			// Running sum of the negated schum_knia values from ept76. It is later compared with
			// the refunded payments to find the part of the sale that was left unpaid.
			double dTotalSum = 0.0;
			
			try
			{
				bool isBitul = false;
				double dTotalPaid = 0.0;
				bool isRefundIssued = false;
							
				// These values are matched against kod_takbul below. Go by the branches: rows
				// equal to stPaymentCheque take the cash branch, and rows equal to stPaymentCash
				// take the cheque branch.
				string stPaymentCash = AccessDAL.GetParameter("סוג-תקבול-המחאה");
				string stPaymentCheque = AccessDAL.GetParameter("סוג-תקבול-מזומן");
				string stPaymentCharge = AccessDAL.GetParameter("סוג-תקבול-שובר-חיוב");
				string stPaymentVoucher = AccessDAL.GetParameter("סוג-תקבול-שובר-זיכוי");
				

				// The registry holds the number of the last cancelled document. Equal numbers mean
				// this one was already cancelled, so nothing is done. GetLastBitulTeuda returns 0
				// for a missing value, so a document numbered 0 also counts as cancelled.
				int iLastTeuda = AccessDAL.Default.Sales.GetLastTeudaForMoked(DataManage.Default.DataType, stMoked);
				int iTeudaUpdated = GetLastBitulTeuda();
				if (iLastTeuda == iTeudaUpdated)// האם חשבונית זו בוטלה כבר
					return false;


				string tableName = "data";
				CheckRec ckrec = new CheckRec();
				// Header rows of the document come first. Every read below uses the same moked and
				// document number.
				ckrec = GetSalesDs("ept76", stConc, stHevra, stShana, stMoked, iLastTeuda);
				if (!ckrec.IsValid)
					return false;

				DataSet dsXx = ckrec.Ds.Copy();

				string s = "";
				try
				{
					// A missing table or row, or a null value, throws and falls back to "ל", which
					// lets the cancellation continue.
					s = dsXx.Tables[tableName].Rows[0]["sw_pitzul"].ToString();
					s = s.Trim();
				}
				catch (Exception )
				{
					s = "ל";
				}

				if (s.CompareTo("כ") == 0)
					return true;


				// Then the line rows from ept77 and the payment rows from ept761; a failed read
				// stops the run before any number is taken.
				ckrec = GetSalesDs("ept77", stConc, stHevra, stShana, stMoked, iLastTeuda);
				if (!ckrec.IsValid)
					return false;

				DataSet dsX = ckrec.Ds.Copy();
				
				ckrec = GetSalesDs("ept761", stConc, stHevra, stShana, stMoked, iLastTeuda);
				if (!ckrec.IsValid)
					return false;
				
				DataSet ds = ckrec.Ds.Copy();



				// Takes the next document number for the moked. Every failure path after this
				// writes back iTeuda - 1 through UpdateTeudaNumber.
				iTeuda = AccessDAL.Default.Sales.GetNextTeudaForMoked(DataManage.Default.DataType, stMoked);
				Is761_exist = true;


				// Header rows move to the new document with schum_knia and schum_shulam negated,
				// and schum_hefresh and odef too when present. A sale of 120 gives -120 in both,
				// and dTotalSum becomes -120.
				foreach (DataRow dr in dsXx.Tables[tableName].Rows)
				{
					dr["teuda"] = iTeuda;

					dTotalSum += (Convert.ToDouble(dr["schum_knia"]) * -1);

					dr["schum_knia"] = Convert.ToDouble(dr["schum_knia"]) * -1;
					dr["schum_shulam"] = Convert.ToDouble(dr["schum_shulam"]) * -1;

					if (!dr.IsNull("schum_hefresh"))
						dr["schum_hefresh"] = Convert.ToDouble(dr["schum_hefresh"]) * -1;
					if (!dr.IsNull("odef"))
						dr["odef"] = Convert.ToDouble(dr["odef"]) * -1;
				}

				// Line rows move to the new document with kamut negated, e.g. 3 becomes -3.
				foreach (DataRow dr in dsX.Tables[tableName].Rows)
				{
					dr["teuda"] = iTeuda;
					dr["kamut"] = Convert.ToDouble(dr["kamut"]) * -1;
				}

				// Each payment row is tied back to the row it cancels through moked_bitul,
				// teuda_bitul, shura_bitul and shana_bitul, then negated and refunded by type. A
				// non-numeric schum or schum_sh reads as 0 through GetDoubleValue.
				foreach (DataRow dr in ds.Tables[tableName].Rows)
				{
					isBitul = true;
					double dShum = GetDoubleValue(dr["schum"].ToString());
					double dShumSh = GetDoubleValue(dr["schum_sh"].ToString());

					dr["teuda"] = iTeuda;
					dr["moked_bitul"] = stMoked;
					dr["teuda_bitul"] = iLastTeuda;
					dr["shura_bitul"] = dr["shura"];
					dr["shana_bitul"] = dr["shana"];

					iIndex++;
					bpr[iIndex] = new BitulPaymentRec();

					
					// The cash amount to hand back is shown after negation, so the message reads
					// e.g. -50 for a payment of 50.
					if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentCheque.Trim()) == 0)
					{
						dShum *= -1;
						dShumSh *= -1;
						dr["schum"] = dShum;
						dr["schum_sh"] = dShumSh;
						bpr[iIndex].dSchum = dShum;
						bpr[iIndex].iPaymentType = PaymentsType.Cash;

						MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CashToReturn, dShum.ToString()), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
					}
					else if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentCharge.Trim()) == 0)
					{
						dShum *= -1;
						dShumSh *= -1;
						dr["schum"] = dShum;
						dr["schum_sh"] = dShumSh;
						string stMisShovar = "";

						// mis_shovar is read in its own try, so a table without that column only
						// loses the voucher number from the message.
						try
						{
							stMisShovar = dr["mis_shovar"].ToString();
						}
						catch (Exception ex)
						{
							AccessBLL.Default.Log.WriteToFile(ex);
						}
						bpr[iIndex].dSchum = dShum;
						bpr[iIndex].iPaymentType = PaymentsType.ChargeVoucher;

						MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.VoucherReturn, stMisShovar), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
					}
					else if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentCash.Trim()) == 0)
					{
						dShum *= -1;
						dShumSh *= -1;
						dr["schum"] = dShum;
						dr["schum_sh"] = dShumSh;
						string stMisCheck = dr["mis_check"].ToString();
						bpr[iIndex].dSchum = dShum;
						bpr[iIndex].iPaymentType = PaymentsType.Cheque;

						MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.ChequeReturn, stMisCheck), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
					}
					else if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentVoucher.Trim()) == 0)
					{
						dShum *= -1;
						dShumSh *= -1;
						dr["schum"] = dShum;
						dr["schum_sh"] = dShumSh;
						bpr[iIndex].dSchum = dShum;
						bpr[iIndex].iPaymentType = PaymentsType.Voucher;
					}
					else 
					{
						// Maps kod_takbul back to the company code used for the Z credit update.
						// An empty string comes back when the lookup parameter is blank or the
						// lookup fails.
						string stSlikaCompanyCode = GetSlikaCompanyCode(dr["kod_takbul"].ToString());

						string stMisCard = dr["mis_card"].ToString();
						int iMisTashlumim = GetIntValue(dr["mis_tashlumim"].ToString());
						string stIdCard = dr["id_card"].ToString();
						bool isCredit = AccessDAL.setToBooleanValue(dr["sw_credit"].ToString().Trim());
						DateTime dtDateTokef = Convert.ToDateTime(dr["d_tokef"]);
						// Expiry as two-digit month followed by two-digit year, four characters,
						// in the form DoBusinessTransaction expects for stCardExpiry.
						string stDtDateTokef = dtDateTokef.ToString("MM") + dtDateTokef.ToString("yy");
						PaymentDAL.CreditType crdType = new CreditType();

						// sw_credit set gives CreditFixPayment. Otherwise one installment gives
						// RegularCredit and more give RegularPayment. BitulIska uses the same
						// rule.
						if(isCredit)
							crdType = CreditType.CreditFixPayment;
						else
						{
							if(iMisTashlumim ==1)
								crdType = CreditType.RegularCredit;
							else
								crdType = CreditType.RegularPayment;
						}
						
						dShum *= -1;
						dShumSh *= -1;
						dr["schum"] = dShum;
						dr["schum_sh"] = dShumSh;
						
						// The round trip through an OLE Automation date keeps today's date with no
						// time part.
						double dToday = DateTime.Today.ToOADate();
						dr["d_erua"] = DateTime.FromOADate(dToday);

						bool fFound = false;
						bool FlagTrans = false;
						string stCardNumber = "";
						
						TelneraRec arkRec = new TelneraRec();
						
						BitulCredit dialog = new BitulCredit();
						
						try
						{
							dialog.txtPayment.Text = dShum.ToString("0.00");
							
							// Repeats until a refund succeeds or the user closes the card dialog
							// with anything but OK. Each attempt clears the card field first.
							// Status 200 is not shown here, because DoBusinessTransaction has
							// already offered its own retry for it.
							while (!fFound)
							{
								dialog.txtCreditCard.Text = "";

								if (dialog.ShowDialog() == DialogResult.OK)
								{
									stCardNumber = dialog.txtCreditCard.Text.Trim();
									// The original document number is passed, so the transaction
									// reference built from the moked and teuda points at the sale
									// being cancelled.
									arkRec = AccessDAL.Default.Payment.DoBusinessTransaction(iLastTeuda, RetOp.ReturnWinCompleteStructure, stCardNumber, stDtDateTokef, dShum, 0.0, "", "", stIdCard, TransCurrency.Shekel, crdType, "", 0.0, 0.0, iMisTashlumim, "", AccessBLL.Default.PaymentFile, "CS", J_Option.DoRegularBusinessTransaction, 0, "", "", true);
									if (!arkRec.Result)
									{
										if (arkRec.Status.Trim().CompareTo("200") != 0)
											MessageBox.Show(arkRec.Status + "==> " + arkRec.StatusDescription, "Telnera Result");
									}
									else
									{
										fFound = true;
										FlagTrans = true;
									}
								}
								else
								{
									fFound = true;
									FlagTrans = false;
								}
							}
							dialog.Dispose();
						}
						finally
						{
							if (dialog != null)
								((IDisposable)dialog).Dispose();
						}


						// A cancelled refund aborts the whole cancellation before anything is
						// written, and gives back the new document number. If an earlier card was
						// already refunded, the document is stored as cancelled so it is not
						// refunded again.
						if (!FlagTrans)
						{
							if (isRefundIssued)
							{
								AccessBLL.Default.Log.WriteToFile("Card refund already issued, teuda " + iLastTeuda.ToString() + " closed for bitul iska !!!");
								UpdateBitulTeuda(iLastTeuda);
							}
							AccessDAL.Default.Sales.UpdateTeudaNumber(--iTeuda);
							return false;
						}
						// From here on, abandoning a later card refund also stores the document as
						// cancelled, as the comment above describes.
						isRefundIssued = true;
						
						bpr[iIndex].dSchum = dShum;
						bpr[iIndex].iPaymentType = PaymentsType.Credit;
						bpr[iIndex].stCreditCode = stSlikaCompanyCode;
						
						stCardNumber = stCardNumber.Trim();
						// Only the last four digits of the card number typed into the dialog are
						// kept in the row.
						dr["mis_card"] = stCardNumber.Substring(stCardNumber.Length - 4); ;

						double dFirstPayment2 = 0.0;
						// The first-installment text from the service is divided by 100: "1500"
						// becomes 15.00 and is stored as -15.00. Unparsable text gives 0.
						double.TryParse(arkRec.SchumRishonLeTashlum, out dFirstPayment2);
						dFirstPayment2 /= 100;
						dr["schum_first"] = dFirstPayment2 * -1;

						dr["mis_ishur"] = arkRec.MisparIshur;
						dr["mezae_iska"] = arkRec.UserDetails;
					}
					// Sum of all refunded amounts, negative for a normal sale. It feeds the
					// cancellation total in the Z report and the unpaid-part check.
					dTotalPaid += dShum;
				}

				// Marks every edited row as unchanged before the three tables go to
				// InsertIntoTables.
				dsXx.AcceptChanges();
				dsX.AcceptChanges();
				ds.AcceptChanges();

				index = DataManage.Default.StartTransaction();
				if (index < 0)
					DoTransaction = false;
				else
					DoTransaction = true;

				DoTransaction = true;

				DataManage.DataTypes dtType = DataManage.DataTypes.DataBase;

				// First attempt: write the three tables to the database inside the transaction
				// started above.
				bool retVal = AccessDAL.Default.Sales.InsertIntoTables(dsXx.Tables[tableName], dsX.Tables[tableName], ds.Tables[tableName], isBitul, dtType, DoTransaction, index);
				if (!retVal)
				{
					// On failure the transaction is rolled back and the same tables are written to
					// the Xml store without a transaction. The number is handed back only if both
					// writes fail.
					DataManage.Default.Rollback(index);

					DoTransaction = false;
					dtType = DataManage.DataTypes.Xml;

					retVal = AccessDAL.Default.Sales.InsertIntoTables(dsXx.Tables[tableName], dsX.Tables[tableName], ds.Tables[tableName], isBitul, dtType, DoTransaction, -1);
					if (!retVal)
					{
						AccessDAL.Default.Sales.UpdateTeudaNumber(--iTeuda);
						return false;
					}
				}
				else
				{
					DataManage.Default.Commit(index);
					DoTransaction = false;
				}
				
				// The document is already saved at this point. A Z report failure no longer undoes
				// anything; it only asks the user to fix the Z table by hand and logs the amount.
				if (!AccessDAL.Default.ReportZ.UpdateBitulTransaction(dTotalPaid))
				{
					MessageBox.Show("טבלת Z לא עודכנה יש לעדכן ידנית את הסכום =" + dTotalPaid.ToString("0.00"));
					AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + dTotalPaid.ToString() + " in bitul iska !!!");
				}

				// Unpaid part of the sale. A purchase of 100 paid 80 gives dTotalSum -100 and
				// dTotalPaid -80, so -100 - (-80) = -20 goes to UpdateHakafaTransaction. A fully
				// paid sale gives 0 and is skipped.
				dTotalSum -= dTotalPaid;
				if (dTotalSum < 0.0)
				{
					if (!AccessDAL.Default.ReportZ.UpdateHakafaTransaction(dTotalSum))
					{
						MessageBox.Show("יש לעדכן ידנית את טבלת Z בסכום הקפה =" + dTotalSum.ToString("0.00"));
						AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + dTotalSum.ToString() + " in Hakafa bitul iska !!!");
					}
				}


				// Books each refunded payment by type in the Z report. Voucher has no case here
				// and is skipped.
				for (int i = 0; i <= iIndex; i++)
				{
					switch (bpr[i].iPaymentType)
					{
						case PaymentsType.Cash:
							if (!AccessDAL.Default.ReportZ.UpdateCashTransaction(bpr[i].dSchum))
							{
								MessageBox.Show("יש לעדכן ידנית את טבלת Z בסכום מזומן =" + bpr[i].dSchum.ToString("0.00"));
								AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + bpr[i].dSchum.ToString() + " in Cash bitul iska !!!");
							}
							break;

						case PaymentsType.Credit:
							if (!AccessDAL.Default.ReportZ.UpdateCreditTransaction(bpr[i].stCreditCode, bpr[i].dSchum))
							{
								MessageBox.Show("יש לעדכן ידנית את טבלת Z בסכום אשראי =" + bpr[i].dSchum.ToString("0.00"));
								AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + bpr[i].dSchum.ToString() + " in Credit code " + bpr[i].stCreditCode + " bitul iska !!!");
							}
							break;

						case PaymentsType.Cheque:
							if (!AccessDAL.Default.ReportZ.UpdateChequeTransaction(bpr[i].dSchum))
							{
								MessageBox.Show("יש לעדכן ידנית את טבלת Z בסכום המחאה =" + bpr[i].dSchum.ToString("0.00"));
								AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + bpr[i].dSchum.ToString() + " in Cheque bitul iska !!!");
							}
							break;

						case PaymentsType.ChargeVoucher:
							if (!AccessDAL.Default.ReportZ.UpdateVoucherTransaction(bpr[i].dSchum))
							{
								MessageBox.Show("יש לעדכן ידנית את טבלת Z בסכום שובר =" + bpr[i].dSchum.ToString("0.00"));
								AccessBLL.Default.Log.WriteToFile("Must Update Z Table With " + bpr[i].dSchum.ToString() + " in Voucher bitul iska !!!");
							}
							break;
					}
				}
				// Stored last, so a run that fails earlier leaves the document open for another
				// attempt, unless a card refund was already issued and a later one was cancelled.
				// UpdateBitulTeuda rethrows, so a registry failure still reaches the
				// catch.
				UpdateBitulTeuda(iLastTeuda);
				return true;
			}
			catch (Exception ex)
			{
				// Rolls back only a transaction that is still open, and hands back the new
				// document number only if one was taken.
				if (DoTransaction)
					DataManage.Default.Rollback(index);

				if (Is761_exist)
					AccessDAL.Default.Sales.UpdateTeudaNumber(--iTeuda);

				AccessBLL.Default.Log.WriteToFile(ex);
				return false;
			}
		}

        /// <summary>
        /// Stores the cancelled document number under the registry value BitulTeuda, which
        /// GetLastBitulTeuda reads back. Errors are logged and rethrown.
        /// </summary>
        public void UpdateBitulTeuda(int iTeuda)
        {
            try
            {
                Utility.ModifyRegistry.RegistryManage rm = new Utility.ModifyRegistry.RegistryManage();
                rm.Write("BitulTeuda", iTeuda.ToString());
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
                throw;
            }
            
        }

        /// <summary>
        /// Reads BitulTeuda back. A missing or non-numeric value gives 0 through TryParse; a
        /// registry exception is logged and rethrown.
        /// </summary>
        public int GetLastBitulTeuda()
        {
            try
            {
                Utility.ModifyRegistry.RegistryManage rm = new Utility.ModifyRegistry.RegistryManage();
                string stVal = rm.Read("BitulTeuda");

                int iVal = 0;
                int.TryParse(stVal, out iVal);
                return iVal;
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
                throw;
            }

        }
		
		/// <summary>
		/// Finds in ect11, under the table named by a parameter, the eteur of the row whose kod is
		/// the given company code; GetSlikaCompanyCode does the reverse lookup. Rows for conc and
		/// hevra '0' are allowed next to the login's own. A blank parameter returns the fixed
		/// ECTK0428, and an exception returns the input unchanged.
		/// </summary>
		private string GetKodTakbulForCreditDeal(string stSlikaCompany)
		{
			try
			{
				string stTableName = AccessDAL.GetParameter("טב-ק-קוד-תק-אשכולבו");
				
				if (stTableName.Trim().CompareTo("") == 0)
					return "ECTK0428";

				string stSql = "SELECT *";
				stSql += " FROM ect11";
				stSql += " WHERE ";

				string stWhere = "conc in ('0','" + SqlQuote(AccessBLL.Default.Login.Conc.Trim()) + "')";
				stWhere += " AND hevra in ('0','" + SqlQuote(AccessBLL.Default.Login.Hevra.Trim()) + "')";
				stWhere += " AND tavla='" + SqlQuote(stTableName.Trim()) + "'";
				stWhere += " AND kod='" + SqlQuote(stSlikaCompany.Trim()) + "'";
				
				string stOrderBy = " conc desc,hevra desc";

				stSql += stWhere + " ORDER BY " + stOrderBy;

				string stDtTableName = "data";

				DataSet ds = DataManage.Default.GetDataSet(0, stSql, "ect11", stDtTableName);

				// The same where clause and order are passed to GetFieldFromDataSet, which reads
				// the eteur column from the loaded data set.
				string stVal = DataManage.Default.GetFieldFromDataSet(ds, stWhere, "eteur", stOrderBy);

				return stVal.Trim();
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return stSlikaCompany;
			}
		}

		/// <summary>
		/// Reverse of GetKodTakbulForCreditDeal: finds the kod whose eteur equals the given
		/// kod_takbul. A blank parameter or an exception gives an empty string, and BitulLastIska
		/// and AddRowToEpt761 pass the result on to UpdateCreditTransaction.
		/// </summary>
		public string GetSlikaCompanyCode(string stKodTakbul)
		{
			try
			{
				string stTableName = AccessDAL.GetParameter("טב-ק-קוד-תק-אשכולבו");
				
				if (stTableName.Trim().CompareTo("") == 0)
					return "";

				string stSql = "SELECT *";
				stSql += " FROM ect11";
				stSql += " WHERE ";

				string stWhere = "conc in ('0','" + SqlQuote(AccessBLL.Default.Login.Conc.Trim()) + "')";
				stWhere += " AND hevra in ('0','" + SqlQuote(AccessBLL.Default.Login.Hevra.Trim()) + "')";
				stWhere += " AND tavla='" + SqlQuote(stTableName.Trim()) + "'";
				stWhere += " AND eteur='" + SqlQuote(stKodTakbul.Trim()) + "'";

				string stOrderBy = " conc desc,hevra desc";

				stSql += stWhere + " ORDER BY " + stOrderBy;

				string stDtTableName = "data";

				DataSet ds = DataManage.Default.GetDataSet(0, stSql, "ect11", stDtTableName);

				string stVal = DataManage.Default.GetFieldFromDataSet(ds, stWhere, "kod", stOrderBy);

				return stVal.Trim();
			}
			catch(Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return "";
			}
		}

		/// <summary>
		/// Works out a card payment's value date from the eht211 rows for its kod_takbul. The first
		/// row whose from_yom..to_yom range holds today's day of month wins. Its tosefet_yamim is
		/// added to today, or, when shotef is "כ", to the end of this month as 30-day months plus
		/// the remaining days. No rows, or any error, give today.
		/// </summary>
		private DateTime GetDateErech(string stKodTakbul)
		{
			try
			{
				int iToday = DateTime.Today.Day;

				DateTime dtVal = new DateTime();
				DateTime dtErech = DateTime.Today;

				string stTable = "data";
				string stSql = "SELECT *";
				stSql += " FROM eht211";
				stSql +=" WHERE conc='" + SqlQuote(AccessBLL.Default.Login.Conc) + "'";
				stSql +=" AND hevra='" + SqlQuote(AccessBLL.Default.Login.Hevra) + "'";
				stSql +=" AND kod='" + SqlQuote(stKodTakbul.Trim()) + "'";


				DataSet ds = DataManage.Default.GetDataSet(0, stSql, "eht211", stTable);

				if (!DataManage.Default.CheckDataSet(ds, stTable))
					return DateTime.Today;

				bool IsDateSpecial = false;
				int iTosefetYamim = 0;
				int iFromYom = 0;
				int iToYom = 0;
				int iMonthOrDays;

				// A from_yom or to_yom that cannot be converted is logged and taken as 0. A row
				// with to_yom 0 never matches, since the day of month is at least 1.
				foreach (DataRow dr in ds.Tables[stTable].Rows)
				{
					try
					{
						iFromYom = Convert.ToInt32(dr["from_yom"]);
					}
					catch (Exception exc)
					{
						AccessBLL.Default.Log.WriteToFile(exc);
						iFromYom = 0;
					}
					try
					{
						iToYom = Convert.ToInt32(dr["to_yom"]);
					}
					catch (Exception exc)
					{
						AccessBLL.Default.Log.WriteToFile(exc);
						iToYom = 0;
					}

					if (iToday >= iFromYom && iToday <= iToYom)
					{
						string stShotef = "";
						
						if (!dr.IsNull("shotef"))
							 stShotef = dr["shotef"].ToString().Trim();

						if (stShotef.CompareTo("כ") == 0)
							IsDateSpecial = true;
						else
							IsDateSpecial = false;

						try
						{
							iTosefetYamim = Convert.ToInt32(dr["tosefet_yamim"]);
						}
						catch (Exception exc)
						{
							AccessBLL.Default.Log.WriteToFile(exc);
							iTosefetYamim = 0;
						}
						break;
					}
				}

				// After the loop these hold the matching row or, with no match, the last row read.
				// Without a match the rest still yields today, because iTosefetYamim stays 0 and
				// the plain branch adds nothing.
				if(iFromYom == 0 && iToYom==0)
					return DateTime.Today;
					
				if (IsDateSpecial)
				{
					DateTime dtEom = GetEndOfMonthDate(dtErech);
					// 65 days give 2 months and 5 days. From the 31st of a month followed by a
					// 30-day month, 45 days give the end of this month, then the 30th of the next
					// month, then 15 days more.
					iMonthOrDays = iTosefetYamim / 30;
					int iDays = iTosefetYamim % 30;
					
					dtVal = dtEom.AddMonths(iMonthOrDays);
					dtVal = dtVal.AddDays(iDays);
				}
				else
				{
					dtVal = dtErech.AddDays(iTosefetYamim);
				}
				return dtVal;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return DateTime.Today;
			}
		}

		/// <summary>
		/// Last day of dtDate's month: step one month on, take the 1st of that month, step back one
		/// day. A 31st works too, because the day is reset to 1 after AddMonths. Any time of day is
		/// dropped.
		/// </summary>
		public DateTime GetEndOfMonthDate(DateTime dtDate)
		{
			try
			{
				System.DateTime dtMonthAfter = dtDate.AddMonths(1);
				System.DateTime dtFirstDayOfThisMonth = new DateTime(dtMonthAfter.Year, dtMonthAfter.Month, 1);
				System.DateTime dtLastDayOfPreviousMonth = dtFirstDayOfThisMonth.AddDays(-1);
				return dtLastDayOfPreviousMonth;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return dtDate;
			}
		}

		/// <summary>
		/// Reads the parameter and converts it with setToBooleanValue; any exception means false.
		/// </summary>
		public bool CheckIfCompanyAllowCreditDeal()
		{
			try
			{
				string stVal = AccessDAL.GetParameter("אפ-לבצע-עיסקה-בקרדיט");
				return AccessDAL.setToBooleanValue(stVal);				
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return false;
			}
		}

		/// <summary>
		/// Fills the combo with 1..N, taking N from the credit-deal installment parameter or the
		/// regular one according to isCredit. Non-numeric values and values below 1 give a single
		/// item. "3" gives 1, 2, 3, and Convert.ToInt32 rounds 2.6 to 3.
		/// </summary>
		public void LoadNumPaymentsComboBoxList(ComboBox cmb, bool isCredit)
		{
			cmb.Items.Clear();
			try
			{
				string stVal = "";
				double dVal = 0.0;
				if (isCredit) //האם עיסקה בקרדיט
					stVal = AccessDAL.GetParameter("מספר-תש-עיסקה-קרדיט");
				else
					stVal = AccessDAL.GetParameter("מספר-תשלומים-באשראי");

				if (!double.TryParse(stVal, out dVal))
					dVal = 1;

				if (dVal < 1)
					dVal = 1;

				int iCount = Convert.ToInt32(dVal);
				for (int i = 0; i < iCount; i++)
				{
					cmb.Items.Insert(i, i + 1);
				}
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				cmb.Items.Insert(0, 1);
			}
		}


		/// <summary>
		/// Returns 0 for null or anything else double.TryParse rejects under the current culture.
		/// </summary>
		private double GetDoubleValue(string stStr)
		{
			double dVal = 0.0;
			if (!double.TryParse(stStr, out dVal))
				return 0.0;
			else
				return dVal;
		}

		/// <summary>
		/// Returns 0 for null or anything else int.TryParse rejects.
		/// </summary>
		private int GetIntValue(string stStr)
		{
			int iVal = 0;
			if (!int.TryParse(stStr, out iVal))
				return 0;
			else
				return iVal;
		}

		/// <summary>
		/// Transaction reference: the trimmed moked padded on the right to six characters, followed
		/// by the document number. Moked "12" and teuda "345" give "12    345".
		/// </summary>
		public string GetMisAsmachta(string stTeuda)
		{
			string stMokedAndTypeConcatenation = AccessBLL.Default.Moked.Trim().PadRight(6);
			string stTelneraIshur = stMokedAndTypeConcatenation + stTeuda;			
			return stTelneraIshur;
		}

		/// <summary>
		/// Adds a reversing row for each payment of the sale in progress that has not been reversed
		/// yet, refunding cards at once and telling the user what cash or cheque to hand back.
		/// Returns false on the first failed card refund or AddPaymentWay call, leaving any
		/// reversing rows added before it in PaymentDt.
		/// </summary>
		public bool BitulIska()
		{
			try
			{
				// Iterates over a copy because AddPaymentWay adds rows to PaymentDt inside the
				// loop. The Select below still reads the live table, so reversals added earlier in
				// this run are seen.
				DataTable dt = m_PaymentDt.Copy();

				foreach (DataRow dr in dt.Rows)
				{
					TelneraRec arkRec = new TelneraRec();

					double dFirstSum = 0.0;
					double dHefresh = 0.0;
					double dOdef = 0.0;
					string stMisCard = "";
					string stMisAishur = "";
					string stTeudatZehut = "";
					string stMisRef = "";
					string stMezeAiska = "";
					string stCardOwner = "";
					string stMisCheck = "";
					string stBank = "";
					string stSnif = "";
					string stHeshbonBank = "";
					bool isCredit = false;
					DateTime dtDateTokef = new DateTime();
					DateTime dtErech = new DateTime();
					
					// MyAddress is the auto-increment key set by CreatePaymentTable, starting at
					// 1.
					int iAddressBitul = int.Parse(dr["MyAddress"].ToString());

					// A row is already reversed when some row's AddressBitul points to its
					// MyAddress. Reversing rows themselves are skipped.
					DataRow[] drSelect=m_PaymentDt.Select("AddressBitul=" + iAddressBitul);
					if (drSelect.Length > 0 || GetIntValue(dr["AddressBitul"].ToString()) > 0)
					{
						//Bitul iska lo manet, ze kvar biten
					}
					else
					{
						double dShumShura = GetDoubleValue(dr["schum"].ToString());
						double dShumSh = GetDoubleValue(dr["schum_sh"].ToString());
						int iMisTashlumim = GetIntValue(dr["mis_tashlumim"].ToString());
						int iPayment = GetIntValue(dr["Payment"].ToString());

						// Amounts are negated so the new row cancels the old one, e.g. 100 becomes
						// -100.
						dShumShura *= -1;
						dShumSh *= -1;

						PaymentsType pType = (PaymentsType)iPayment;

						switch (pType)
						{
							// For cash and cheque the stored difference is taken off too: schum
							// 100 with schum_hefresh 0.30 gives -100.30, and the new row gets
							// hefresh -0.30.
							case PaymentsType.Cash:
								dHefresh = GetDoubleValue(dr["schum_hefresh"].ToString());
								dShumShura -= dHefresh;
								dShumSh -= dHefresh;
								dHefresh *= -1;
								MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.CashToReturn, dShumShura.ToString()), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
								break;
							// The refund uses the full card number kept in full_mis_card, with the
							// same credit-type rule as BitulLastIska.
							case PaymentsType.Credit:
								stMisCard = dr["full_mis_card"].ToString();
								stTeudatZehut = dr["id_card"].ToString();
								isCredit = AccessDAL.setToBooleanValue(dr["sw_credit"].ToString().Trim());
								dtDateTokef = Convert.ToDateTime(dr["d_tokef"]);
								stMisRef = dtDateTokef.ToString("MM") + dtDateTokef.ToString("yy");
								PaymentDAL.CreditType crdType = new CreditType();
								if (isCredit)
									crdType = CreditType.CreditFixPayment;
								else
								{
									if (iMisTashlumim == 1)
										crdType = CreditType.RegularCredit;
									else
										crdType = CreditType.RegularPayment;
								}

								// The next document number is used here only to build the
								// transaction reference.
								int iTeuda = AccessDAL.Default.Sales.GetLastTeudaForMoked(DataManage.DataTypes.DataBase, AccessBLL.Default.Moked) + 1;
								arkRec = AccessDAL.Default.Payment.DoBusinessTransaction(iTeuda, RetOp.ReturnWinCompleteStructure, stMisCard, stMisRef, dShumShura, 0.0, "", "", stTeudatZehut, TransCurrency.Shekel, crdType, "", 0.0, 0.0, iMisTashlumim, "", AccessBLL.Default.PaymentFile, "CS", J_Option.DoRegularBusinessTransaction, 0, "", "", true);
								if (!arkRec.Result)
									return false;

								// The first-installment text is divided by 100, so "1500" becomes
								// 15.00; unparsable text gives 0.
								if (!double.TryParse(arkRec.SchumRishonLeTashlum, out dFirstSum))
									dFirstSum = 0.0;

								dFirstSum /= 100;
								stMisAishur = arkRec.MisparIshur;
								stCardOwner = arkRec.PaidCardCodeCompany;
								stMezeAiska = arkRec.UserDetails;
								break;
							case PaymentsType.Cheque:
								dHefresh = GetDoubleValue(dr["schum_hefresh"].ToString());
								dShumShura -= dHefresh;
								dShumSh -= dHefresh;
								dHefresh *= -1;
								stBank = dr["bank"].ToString();
								stSnif = dr["snif"].ToString();
								stMisCheck = dr["mis_check"].ToString();
								stHeshbonBank = dr["heshbon_check"].ToString();
								dtErech = Convert.ToDateTime(dr["d_erech"]);
								MessageBox.Show(string.Format(ApplicationMessages.ApplicationMessages.Default.Sales.ChequeReturn, stMisCheck.ToString()), AccessBLL.Default.ApplicationDescription, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign, false);
								break;
						}
						
						// Adds the reversing row with AddressBitul set to the original's
						// MyAddress. That both marks the original as reversed and lets
						// GetEpt761DataTable find it. Voucher types have no case above, so they
						// are reversed by amount only.
						bool isValid = AddPaymentWay(pType, dShumShura, dFirstSum, dHefresh, dOdef, iMisTashlumim, stMisCard, stTeudatZehut, stMisAishur, dtDateTokef, isCredit, stMezeAiska, stCardOwner, stBank, stSnif, stHeshbonBank, stMisCheck, dtErech, true, iAddressBitul);
						if (!isValid)
							return false;
					}
				}
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return false;
			}
			return true;
		}

        #region TELNERA memory dll
        /// <summary>
        /// Card data for one MTS call. Its fields are passed by ref, so anything the COM call
        /// writes back stays in this object for the next attempt.
        /// </summary>
        private sealed class TransactionData
        {
            public string stCardNum;
            public string stCardExpiry;
            public double dTransSum;
            public double dTransPoints;
            public string stLast4Digits;
            public string stCvv2;
            public string stId;
            public string stApprovalCode;
            public double dFirstPayment;
            public double dFixedPayment;
            public string stTransRef;
            public string stNoteFileName;
            public string stWindowsPosition;
            public string stEmail;
            public string stSenderDisplayName;
            public bool DB_TraceTrans;
        }

        /// <summary>
        /// Terminal settings for the MTS call. The *Test fields feed the first call that
        /// TransactionWorker makes before the real one.
        /// </summary>
        private sealed class TerminalData
        {
            public string stTerminalNum;
            public string stMts_Server;
            public short sRo;
            public string stTc;
            public string stCt;
            public short sNumOfFixedPayments;
            public short sJo;
            public string stZ_prm;
            public string stTransIs;
            public short sJoTest;
            public short sRoTest;
            public double dTransSumTest;
            public string stCreditTypeTest;
            public short sNumOfFixedPaymentsTest;
        }

        /// <summary>
        /// Runs the MTS call on its own thread so DoBusinessTransaction can stop waiting after a
        /// minute. oResult stays null when the call throws or never finishes.
        /// </summary>
        private sealed class TransactionWorker
        {
            public PaymentDAL.TerminalData Terminal;
            public PaymentDAL.TransactionData Data;

            public object oResult;

            public void Run()
            {
                try
                {
                    MTS.CC cc = new MTS.CCClass();
                    // The first call uses the Test settings and passes dTransSumTest for the sum
                    // and for both installment amounts.
                    oResult = cc.CC_Transaction(ref Terminal.stTerminalNum, ref Terminal.stMts_Server, ref Terminal.sRoTest, ref Data.stCardNum, ref Data.stCardExpiry, ref Terminal.dTransSumTest, ref Data.dTransPoints, ref Data.stLast4Digits, ref Data.stCvv2, ref Data.stId, ref Terminal.stTc, ref Terminal.stCreditTypeTest, ref Data.stApprovalCode, ref Terminal.dTransSumTest, ref Terminal.dTransSumTest, ref Terminal.sNumOfFixedPaymentsTest, ref Data.stTransRef, ref Data.stNoteFileName, ref Data.stWindowsPosition, ref Terminal.sJoTest, ref Terminal.stZ_prm, ref Data.stEmail, ref Data.stSenderDisplayName, ref Data.DB_TraceTrans, ref Terminal.stTransIs);
                    // The real call runs only when the first answer starts with "000" or "04";
                    // otherwise the first answer is the result. An answer shorter than three
                    // characters makes Substring throw, which the catch turns into null.
                    if (oResult.ToString().Substring(0, 3).CompareTo("000") == 0 || oResult.ToString().Substring(0, 2).CompareTo("04") == 0)
                    {
                        oResult = null;
                        oResult = cc.CC_Transaction(ref Terminal.stTerminalNum, ref Terminal.stMts_Server, ref Terminal.sRo, ref Data.stCardNum, ref Data.stCardExpiry, ref Data.dTransSum, ref Data.dTransPoints, ref Data.stLast4Digits, ref Data.stCvv2, ref Data.stId, ref Terminal.stTc, ref Terminal.stCt, ref Data.stApprovalCode, ref Data.dFirstPayment, ref Data.dFixedPayment, ref Terminal.sNumOfFixedPayments, ref Data.stTransRef, ref Data.stNoteFileName, ref Data.stWindowsPosition, ref Terminal.sJo, ref Terminal.stZ_prm, ref Data.stEmail, ref Data.stSenderDisplayName, ref Data.DB_TraceTrans, ref Terminal.stTransIs);
                    }
                }
                catch (Exception)
                {
                    oResult = null;
                }
            }
        }

        /// <summary>
        /// Performs one card transaction, either through the service in ObraTor or through the
        /// MTS COM object on a worker thread. The transaction reference is always built from the
        /// moked and the document number. Failures come back in the record's Result and Status, and
        /// an exception also sets Exec.
        /// </summary>
        public TelneraRec DoBusinessTransaction(int iTeuda, RetOp ro, string stCardNum, string stCardExpiry, double dTransSum, double dTransPoints, string stLast4Digits, string stCvv2, string stId, TransCurrency tc, CreditType ct, string stApprovalCode, double dFirstPayment, double dFixedPayment, int iNumOfFixedPayments, string stTransRef, string stNoteFileName, string stWindowsPosition, J_Option jo, int iZ_Prm, string stEmail, string stSenderDisplayName, bool DB_TraceTrans)
        {
            // Gathers the arguments in one object, so both paths, and the worker thread in the
            // second, read the same values.
            PaymentDAL.TransactionData td = new PaymentDAL.TransactionData();
            td.stCardNum = stCardNum;
            td.stCardExpiry = stCardExpiry;
            td.dTransSum = dTransSum;
            td.dTransPoints = dTransPoints;
            td.stLast4Digits = stLast4Digits;
            td.stCvv2 = stCvv2;
            td.stId = stId;
            td.stApprovalCode = stApprovalCode;
            td.dFirstPayment = dFirstPayment;
            td.dFixedPayment = dFixedPayment;
            td.stTransRef = stTransRef;
            td.stNoteFileName = stNoteFileName;
            td.stWindowsPosition = stWindowsPosition;
            td.stEmail = stEmail;
            td.stSenderDisplayName = stSenderDisplayName;
            td.DB_TraceTrans = DB_TraceTrans;

            TelneraRec ar = new TelneraRec();

            try
            {
                // ObraTor path. Here ro does not choose how the answer is parsed.
                if (AccessBLL.Default.WorkingWithTelneraDll)
                {
                    bool fFound = true;
                    ObraTor.Broadcast tran = null;

                    // With no web service site set, the terminal and MTS server constructor is
                    // used; otherwise the site and the server password.
                    if (AccessBLL.Default.TelneraWebServiceSite.Trim().CompareTo("") == 0)
                        tran = new ObraTor.Broadcast(AccessBLL.Default.TerminalNum, AccessBLL.Default.TelneraUserDetailsStartIndex, AccessBLL.Default.MTS_Server, ObraTor.RetOp.ReturnWinCompleteStructure);
                    else
                        tran = new ObraTor.Broadcast(AccessBLL.Default.TerminalNum, AccessBLL.Default.TelneraServerPwd, AccessBLL.Default.TelneraWebServiceSite.Trim());

                    ObraTor.Entities.SendingRec snd = new ObraTor.Entities.SendingRec();
                    ObraTor.Entities.ResultRec res = new ObraTor.Entities.ResultRec();

                    snd.TransCurrency = Convert.ToInt32(tc);
                    snd.CreditType = Convert.ToInt32(ct);
                    snd.NumOfFixedPayments = iNumOfFixedPayments;
                    snd.J_Prm = Convert.ToInt16(jo);

                    snd.CardNumber = td.stCardNum.Trim();
                    snd.CardExpiry = td.stCardExpiry.Trim();
                    snd.TransSum = td.dTransSum;
                    snd.TransPoints = td.dTransPoints;
                    snd.Last4Digits = td.stLast4Digits;
                    snd.CVV2 = td.stCvv2;
                    // ID is sent only when a non-blank id was given.
                    if (!string.IsNullOrEmpty(td.stId.Trim()))
                        snd.ID = td.stId;
                    snd.ApprovalCode = td.stApprovalCode;
                    snd.FirstPayment = td.dFirstPayment;
                    snd.FixedPayment = td.dFixedPayment;
                    snd.WindowsPosition = td.stWindowsPosition;
                    snd.Email = td.stEmail;
                    snd.SenderDisplayName = td.stSenderDisplayName;
                    snd.DbTraceTrans = td.DB_TraceTrans;
                    snd.TransRef = GetMisAsmachta(iTeuda.ToString());
                    snd.NoteFileName = td.stNoteFileName;
                    snd.NoteHeader1 = AccessBLL.Default.PaymentFileHeader1;
                    snd.NoteHeader2 = AccessBLL.Default.PaymentFileHeader2;
                    snd.NoteHeader3 = AccessBLL.Default.PaymentFileHeader3;

                    // Repeats the request while the user asks to retry after status 200. The
                    // TransID from each answer goes into the next request.
                    while (fFound)
                    {
                        res = tran.Do.DoTransactionRequest(snd);
                        snd.TransID = res.TransID;

                        if (res.Result)
                        {
                            bool okPrint = false;
                            int i = 0;
                            // Printing is tried up to five times. A note that never prints is
                            // logged but does not fail the transaction.
                            while (!okPrint && i < 5)
                            {
                                okPrint = tran.Do.PrintNote(res);
                                if (!okPrint)
                                    AccessBLL.Default.Log.WriteToFile("Failed to print note file");
                                i++;
                            }
                            if (!okPrint)
                                AccessBLL.Default.Log.WriteToFile("Failed 5 times to print note file !!!");

                            // A successful answer is acknowledged by its TransID. Failed ones are
                            // acknowledged only once no retry will follow.
                            tran.Do.PutTransactionAcknowledge(res.TransID);

                            ar.CardNumber = res.CardNumber;
                            ar.SchumRishonLeTashlum = res.SchumRishonLeTashlum;
                            ar.MisparIshur = res.MisparIshur;
                            ar.DateValidity = res.DateValidity;
                            ar.UserDetails = res.UserDetails;
                            ar.PaidCardCodeCompany = res.PaidCardCodeCompany;
                            fFound = false;
                        }
                        else
                        {
                            // Status 200 is the case offered for retry: Cancel on the dialog ends
                            // the loop, and any other result sends the request again. Other
                            // failures end the loop at once.
                            if (res.Status.Trim().CompareTo("200") == 0)
                            {
                                CreditComminactionError dialog = new CreditComminactionError();
                                try
                                {
                                    if (dialog.ShowDialog() == DialogResult.Cancel)
                                        fFound = false;
                                    else
                                        fFound = true;
                                    dialog.Dispose();
                                }
                                finally
                                {
                                    if (dialog != null)
                                        ((IDisposable)dialog).Dispose();
                                }
                            }
                            else
                            {
                                fFound = false;
                            }

                            if (!fFound)
                                tran.Do.PutTransactionAcknowledge(res.TransID);
                        }
                    }
                    // Result and Status come from the last answer. On failure the other fields of
                    // ar keep their defaults.
                    ar.Result = res.Result;
                    ar.Status = res.Status;
                }
                else
                {
                    // MTS path: the COM call runs on a worker thread, and the answer string is
                    // parsed according to ro.
                    PaymentDAL.TerminalData dd = new PaymentDAL.TerminalData();
                    bool fFound = true;

                    dd.stTerminalNum = AccessBLL.Default.TerminalNum;
                    dd.stMts_Server = AccessBLL.Default.MTS_Server;
                    dd.sRo = Convert.ToInt16(ro);

                    dd.stTc = Convert.ToInt16(tc).ToString();
                    dd.stCt = Convert.ToInt16(ct).ToString();
                    // A single installment is sent as 0 fixed payments, so 1 gives 0 and 3 stays
                    // 3. short.Parse throws above 32767, and the catch handles it.
                    dd.sNumOfFixedPayments = short.Parse(iNumOfFixedPayments.ToString());
                    if (iNumOfFixedPayments == 1)
                        dd.sNumOfFixedPayments = 0;

                    dd.sJo = Convert.ToInt16(jo);

                    dd.stZ_prm = "";
                    dd.stTransIs = "";

                    // Fixed settings for the first of the two calls made by TransactionWorker.
                    dd.sJoTest = 2; 
                    dd.sRoTest = 3; 
                    dd.dTransSumTest = 0.0; 
                    dd.stCreditTypeTest = "1"; 
                    dd.sNumOfFixedPaymentsTest = 0;

                    // The reference is built from the moked and document number before the first
                    // attempt and kept for every retry.
                    td.stTransRef = GetMisAsmachta(iTeuda.ToString());
                    while (fFound)
                    {
                        // Each attempt gets a new worker and thread, but dd and td are shared, so
                        // values the COM call wrote by ref carry into the next attempt.
                        PaymentDAL.TransactionWorker ff = new PaymentDAL.TransactionWorker();
                        ff.Terminal = dd;
                        ff.Data = td;
                        ff.oResult = null;
                        Thread oThread = new Thread(new ThreadStart(ff.Run));

                        // Start the thread and wait up to one minute for it to finish
                        oThread.Start();
                        oThread.Join(60 * 1000); // Wait 1 minute             

                        // Thread is still working... kill it
                        if (oThread.IsAlive)
                            oThread.Abort();

                        // No answer within the minute, or an exception, is reported as status 200,
                        // so the retry dialog below is offered.
                        if (ff.oResult ==null)
                        {
                            ar.Status = "200";
                            ar.Result = false;
                        }
                        else
                        {

                            string stResult = ff.oResult.ToString();

                            // ro decides how the answer is read. For the two structure options,
                            // DismantlingAnswerString fills ar from the text, starting the user
                            // details at the configured index. bool.Parse throws on non-boolean
                            // text, and the catch handles it.
                            switch (ro)
                            {
                                case RetOp.ReturnBoolAndShowProcessAndResult:

                                    ar.Result = bool.Parse(stResult);
                                    break;

                                case RetOp.ReturnStatusCode:

                                    ar.Status = stResult.Trim();
                                    break;

                                case RetOp.ReturnDosCompleteStructure:
                                    ar.DismantlingAnswerString(stResult.Trim(), AccessBLL.Default.TelneraUserDetailsStartIndex);
                                    break;

                                case RetOp.ReturnWinCompleteStructure:
                                    ar.DismantlingAnswerString(stResult.Trim(), AccessBLL.Default.TelneraUserDetailsStartIndex);
                                    break;

                                default:
                                    ar.Result = false;
                                    break;
                            }
                        }

                        // ar is reused across attempts, so a field the chosen branch did not set
                        // keeps its value from an earlier attempt.
                        if (ar.Result)
                        {
                            bool okPrint = false;
                            int i = 0;
                            while (!okPrint && i < 5)
                            {
                                okPrint = ar.PrintNote(td.stNoteFileName, "", AccessBLL.Default.PaymentFileHeader1, AccessBLL.Default.PaymentFileHeader2, AccessBLL.Default.PaymentFileHeader3);
                                if (!okPrint)
                                    AccessBLL.Default.Log.WriteToFile("Failed to print note file");
                                i++;
                            }
                            if (!okPrint)
                                AccessBLL.Default.Log.WriteToFile("Failed 5 times to print note file !!!");
                            fFound = false;
                        }
                        else
                        {
                            if (ar.Status.Trim().CompareTo("200") == 0)
                            {
                                CreditComminactionError dialog = new CreditComminactionError();
                                try
                                {
                                    if (dialog.ShowDialog() == DialogResult.Cancel)
                                        fFound = false;
                                    else
                                        fFound = true;
                                    dialog.Dispose();
                                }
                                finally
                                {
                                    if (dialog != null)
                                        ((IDisposable)dialog).Dispose();
                                }
                            }
                            else
                            {
                                fFound = false;
                            }
                        }
                        // An aborted call ends only when the COM call returns; a retry waits
                        // for it, so that two charges never run at once on the same data.
                        if (fFound)
                            oThread.Join();
                    }
                }
                return ar;
            }
            catch (Exception exc)
            {
                AccessBLL.Default.Log.WriteToFile(exc);
                // Status is set to an empty string, not 200, so BitulLastIska shows the failure
                // instead of passing over it as a communication error.
                ar.Exec = exc;
                ar.Result = false;
                ar.Status = "";
                return ar;
            }
        }
		#endregion

		/// <summary>
		/// Keeps the PaymentWay slots in step with the payments. A new payment adds to its label's
		/// slot or takes the first empty one. A reversal clears the first slot with that label and
		/// moves later slots one place to the front. dSchum is not used on the reversal path.
		/// </summary>
		public void UpdatePaymentWayArray(string stPayment, bool isBitul, double dSchum)
		{
			if (isBitul)
			{
				for (int i = 0; i < MAX_PAYMENT; i++)
				{
					if (PaymentWay[i].stPaymentWay.CompareTo(stPayment) == 0)
					{
						PaymentWay[i].stPaymentWay= "";

						break;
					}
				}
				
				// One pass closes a single gap: slots [cash, credit, cheque] with cash cleared
				// become [credit, cheque, ""].
				for (int i = 1; i < MAX_PAYMENT; i++)
				{
					if (PaymentWay[i - 1].stPaymentWay.CompareTo("") == 0)
					{
                        PaymentWay[i - 1].stPaymentWay = PaymentWay[i].stPaymentWay;
                        PaymentWay[i - 1].dSum = PaymentWay[i].dSum;
						PaymentWay[i].stPaymentWay="";
						PaymentWay[i].dSum =0.0;
					}
				}
			}
			else
			{
				// Slots are packed, so no label sits after an empty slot. When all three slots
				// hold other labels, the amount is not recorded.
				for (int i = 0; i < MAX_PAYMENT; i++)
				{
					if (PaymentWay[i].stPaymentWay.CompareTo(stPayment) == 0)
					{
						PaymentWay[i].dSum += dSchum;
						return;
					}
					else
					{
						if (PaymentWay[ i].stPaymentWay.CompareTo("") == 0)
						{
							PaymentWay[i].stPaymentWay = stPayment;
							PaymentWay[i].dSum = dSchum;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// These wrappers fill AddPaymentWay's long argument list for one payment type, leaving the
		/// fields that type does not use empty or zero.
		/// </summary>
		public bool AddCashPayment(double dSchumShura, double dSchumHefresh, double dOdef)
		{
			return AddPaymentWay(PaymentsType.Cash, dSchumShura, dSchumShura, dSchumHefresh, dOdef, 0, "", "", "", new DateTime(), false, "", "", "", "", "", "", new DateTime());
		}

		public bool AddCreditPayment(double dSchum, double dSchumFirst, int iMisTashlumim, string stCardId, string stTeudatZehut, string stMisIshur, DateTime dtDateTokef, bool isCredit, string stMisRef, string stSlikaCompany)
		{
			return AddPaymentWay(PaymentsType.Credit, dSchum, dSchumFirst, 0.0, 0.0, iMisTashlumim, stCardId, stTeudatZehut, stMisIshur, dtDateTokef, isCredit, stMisRef, stSlikaCompany, "", "", "", "", new DateTime());
		}

        public bool AddChequePayment(double dSchumShura, string stBank, string stSnif, string stHeshbonBank, string stMisCheck, DateTime dtErech, double dSchumHefresh)
        {
            return AddPaymentWay(PaymentsType.Cheque, dSchumShura, dSchumShura, dSchumHefresh, 0.0, 0, "", "", "", new DateTime(), false, "", "", stBank, stSnif, stHeshbonBank, stMisCheck, dtErech);
        }

		public bool AddVoucherPayment(double dSchum, string stMisShovar)
		{
			// The voucher number travels in the stMisIshur argument, which AddPaymentWay writes to
			// mis_shovar only for ChargeVoucher. Today is passed as dtErech, but only the cheque
			// case stores it.
			return AddPaymentWay(PaymentsType.Voucher, dSchum, 0.0, 0.0, 0.0, 1, "", "", stMisShovar, new DateTime(), false, "", "", "", "", "", "", DateTime.Today);
		}

		public bool AddChargeVoucherPayment(double dSchum, string stMisShovar, double dOdef)
		{
			return AddPaymentWay(PaymentsType.ChargeVoucher, dSchum, 0.0, 0.0, dOdef, 1, "", "", stMisShovar, new DateTime(), false, "", "", "", "", "", "", DateTime.Today);
		}

		/// <summary>
		/// Overload for new payments: not a reversal, so AddressBitul becomes 0.
		/// </summary>
		public bool AddPaymentWay(PaymentsType pt, double dSchum, double dSchumFirst, double dSchumHefresh, double dOdef, int iMisTashlumim, string stCardId, string stTeudatZehut, string stMisIshur, DateTime dtDateTokef, bool isCredit, string stMisRef, string stCompanySlika, string stBank, string stSnif, string stHeshbonBank, string stMisCheck, DateTime dtErech)
		{
			return AddPaymentWay(pt, dSchum, dSchumFirst, dSchumHefresh, dOdef, iMisTashlumim, stCardId, stTeudatZehut, stMisIshur, dtDateTokef, isCredit, stMisRef, stCompanySlika, stBank, stSnif, stHeshbonBank, stMisCheck, dtErech, false, 0);
		}

		/// <summary>
		/// Builds one PaymentDt row and updates the PaymentWay summary for its type. The row is
		/// added only at the end, so a false return never adds a row. Returns false for an unknown
		/// type, a credit payment whose company code finds no kod_takbul, or any exception.
		/// </summary>
		public bool AddPaymentWay(PaymentsType pt, double dSchum, double dSchumFirst, double dSchumHefresh, double dOdef, int iMisTashlumim, string stCardId, string stTeudatZehut, string stMisIshur, DateTime dtDateTokef, bool isCredit, string stMisRef, string stCompanySlika, string stBank, string stSnif, string stHeshbonBank, string stMisCheck, DateTime dtErech, bool isBitul, int iAddressBitul)
		{
			try
			{
				DataRow dr = PaymentDt.NewRow();

				// 0 marks an ordinary payment. GetEpt761DataTable and BitulIska tell reversal rows
				// apart by AddressBitul > 0.
				if (isBitul)
					dr["AddressBitul"] = iAddressBitul;
				else
					dr["AddressBitul"] = 0;

				// The enum goes into the int column Payment, which AddRowToEpt761 and BitulIska
				// turn back into PaymentsType. schum_sh always starts equal to schum.
				dr["Payment"] = pt;
				dr["schum"] = dSchum;
				dr["schum_sh"] = dSchum;
				dr["mis_tashlumim"] = iMisTashlumim;

				switch (pt)
				{
					case PaymentsType.Cash:
						UpdatePaymentWayArray("מזומן", isBitul, dSchum);
						dr["kod_takbul"] = AccessDAL.GetParameter("סוג-תקבול-מזומן");
						dr["schum_hefresh"] = dSchumHefresh;
						dr["odef"] = dOdef;
						break;
					case PaymentsType.ChargeVoucher:
						UpdatePaymentWayArray("שובר-חיוב", isBitul, dSchum);
						dr["kod_takbul"] = AccessDAL.GetParameter("סוג-תקבול-שובר-חיוב");
						// mis_shovar is written in its own try, so a table without that column
						// still records the payment.
						try
						{
							dr["mis_shovar"] = stMisIshur;
						}
						catch (Exception ex)
						{
							AccessBLL.Default.Log.WriteToFile(ex);
						}
						dr["odef"] = dOdef;

						break;
					case PaymentsType.Voucher:
						SachPayment = dSchum;
						UpdatePaymentWayArray("שובר-זיכוי", isBitul, dSchum);
						dr["kod_takbul"] = AccessDAL.GetParameter("סוג-תקבול-שובר-זיכוי");
						break;
					case PaymentsType.Credit:
						UpdatePaymentWayArray("אשראי", isBitul, dSchum);
						dr["schum_first"] = dSchumFirst;
						
						// The row keeps only the last four digits when the number is longer, e.g.
						// 1234567890123456 gives 3456. full_mis_card keeps the whole trimmed
						// number for a later refund.
						stCardId = stCardId.Trim();
						if(stCardId.Length>4)
							dr["mis_card"] = stCardId.Substring(stCardId.Length-4); 
						else
							dr["mis_card"] = stCardId;

						dr["full_mis_card"] = stCardId; 
						
						// BitulLastIska and BitulIska read these flags back through
						// setToBooleanValue.
						if (isCredit)
							dr["sw_credit"] = "כ";
						else
							dr["sw_credit"] = "ל";
						dr["mis_ishur"] = stMisIshur;
						dr["id_card"] = stTeudatZehut;
						dr["d_tokef"] = dtDateTokef.ToShortDateString();
						
						// An empty code means the company code found no kod_takbul, and the
						// payment is refused.
						string stKodTakbulForCreditDeal = GetKodTakbulForCreditDeal(stCompanySlika);
						if (stKodTakbulForCreditDeal.Trim().CompareTo("") == 0)
							return false;
						

						dr["kod_takbul"] = stKodTakbulForCreditDeal;
						dr["mis_ref"] = stMisRef;
						break;
					case PaymentsType.Cheque:
						UpdatePaymentWayArray("המחאה", isBitul, dSchum);
						dr["kod_takbul"] = AccessDAL.GetParameter("סוג-תקבול-המחאה");
						dr["schum_hefresh"] = dSchumHefresh;
						dr["bank"] = stBank;
						dr["snif"] = stSnif;
						dr["heshbon_check"] = stHeshbonBank;
						dr["mis_check"] = stMisCheck;
						dr["d_erech"] = dtErech.ToShortDateString();
						break;
					default:
						return false;
				}
				PaymentDt.Rows.Add(dr);

				return true;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return false;
			}
		}

		/// <summary>
		/// Overload for ordinary rows: no reversal fields are set.
		/// </summary>
		private int AddRowToEpt761(string stConc, string stHevra, string stMoked, int iTeuda, int iShura, ref DataTable dtEpt761, DataRow dr)
		{
			return AddRowToEpt761(stConc, stHevra, stMoked, iTeuda, iShura, ref dtEpt761, dr, false, "", 0, 0);
		}

		/// <returns>-1 if something wrong or iShura of else</returns>
		private int AddRowToEpt761(string stConc, string stHevra, string stMoked, int iTeuda, int iShura, ref DataTable dtEpt761, DataRow dr, bool isBitul, string stMokedBitul, int iTeudaBitul, int iShuraBitul)
		{
			try
			{
				// Today is taken once, without a time part, for both d_erua and the value date.
				double doleY = DateTime.Today.ToOADate();
				DataRow dr761 = dtEpt761.NewRow();

				dr761["conc"] = stConc;
				dr761["hevra"] = stHevra;
				dr761["moked"] = stMoked;
				dr761["teuda"] = iTeuda;
                dr761["shana"] = AccessBLL.Default.Login.Shana;                
				dr761["d_erua"] = DateTime.FromOADate(doleY);
				dr761["schum"] = dr["schum"];
				dr761["schum_sh"] = dr["schum_sh"];
				dr761["mis_tashlumim"] = dr["mis_tashlumim"];
				dr761["kod_takbul"] = dr["kod_takbul"];
				try
				{
					dr761["mis_shovar"] = dr["mis_shovar"];
				}
				catch (Exception exc)
				{
					AccessBLL.Default.Log.WriteToFile(exc);
				}

				// Payment holds the PaymentsType number stored by AddPaymentWay; int.Parse throws
				// on an empty value, and the catch returns -1.
				int iPayment = int.Parse(dr["Payment"].ToString());
				PaymentsType pt = PaymentsType.Cash;
				pt = (PaymentsType)iPayment;
				string stSlikaCompanyCode;

				switch (pt)
				{
					case PaymentsType.Voucher:
						dr761["d_erech"] = DateTime.FromOADate(doleY);
						break;
					case PaymentsType.ChargeVoucher:
						dr761["d_erech"] = DateTime.FromOADate(doleY);
						if (!AccessDAL.Default.ReportZ.UpdateVoucherTransaction(double.Parse(dr["schum"].ToString())))
							return -1;
						break;
					case PaymentsType.Cash:
						dr761["d_erech"] = DateTime.FromOADate(doleY);
						if (!AccessDAL.Default.ReportZ.UpdateCashTransaction(double.Parse(dr["schum"].ToString())))
							return -1;
						break;
					case PaymentsType.Credit:
						dr761["schum_first"] = dr["schum_first"];
						dr761["mis_card"] = dr["mis_card"];
						dr761["id_card"] = dr["id_card"];
						dr761["sw_credit"] = dr["sw_credit"];
						dr761["mis_ishur"] = dr["mis_ishur"];
						dr761["d_tokef"] = dr["d_tokef"];
						// mezae_iska takes the payment row's mis_ref value.
						dr761["mezae_iska"] = dr["mis_ref"];
						// The value date for card rows comes from GetDateErech, using the row's
						// kod_takbul.
						dr761["d_erech"] = GetDateErech(dr["kod_takbul"].ToString()).ToShortDateString();
						stSlikaCompanyCode = GetSlikaCompanyCode(dr["kod_takbul"].ToString());
						if (!AccessDAL.Default.ReportZ.UpdateCreditTransaction(stSlikaCompanyCode, double.Parse(dr["schum"].ToString())))
							return -1;
						break;
					case PaymentsType.Cheque:
						dr761["d_erech"] = dr["d_erech"];
						dr761["bank"] = dr["bank"];
						dr761["snif"] = dr["snif"];
						dr761["heshbon_check"] = dr["heshbon_check"];
						dr761["mis_check"] = dr["mis_check"];
						if (!AccessDAL.Default.ReportZ.UpdateChequeTransaction(double.Parse(dr["schum"].ToString())))
							return -1;
						break;
				}

				dr761["shura"] = iShura;

				// Reversal rows also add their amount to the cancellation total in the Z report
				// and point back at the original line. shana_bitul takes the login year.
				if (isBitul)
				{
					if (!AccessDAL.Default.ReportZ.UpdateBitulTransaction(double.Parse(dr["schum"].ToString())))
						return -1;
					dr761["moked_bitul"] = stMokedBitul;
					dr761["teuda_bitul"] = iTeudaBitul;
					dr761["shura_bitul"] = iShuraBitul;
                    dr761["shana_bitul"] = AccessBLL.Default.Login.Shana;
				}
				else
				{
					// Ordinary rows get their moked, teuda and shura written back to PaymentDt.
					// That is how a later reversal row finds the line it cancels.
					dr["moked"] = stMoked;
					dr["teuda"] = iTeuda;
					dr["shura"] = iShura;
				}

				dtEpt761.Rows.Add(dr761);

				return iShura;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return -1;
			}
		}
		
		public CheckDataRec GetEpt761DataTable(string stMoked, int iTeuda,bool isBitul)
		{
			CheckDataRec rec = new CheckDataRec();
			rec.IsValid = true;
			rec.IsFound = true;
			rec.Dt = null;

			try
			{
				int iNumOfRecords = m_PaymentDt.Rows.Count;
    
				if (iNumOfRecords == 0)
				{
					rec.IsFound = false;
					return rec;
				}


				string stTableName = "data";
				string stConc = AccessBLL.Default.Login.Conc;
				string stHevra = AccessBLL.Default.Login.Hevra;

				// Starts from the ept761 schema so the new rows carry the stored table's columns.
				DataSet ds = DataManage.Default.GetTableSchema(0, "ept761", stTableName);
				DataTable dt = ds.Tables[stTableName].Copy();
				
				string stWhere = "";
				if (isBitul)
					stWhere = "AddressBitul>0";
				else
					stWhere = "AddressBitul=0";

				DataRow[] drs = m_PaymentDt.Select(stWhere);

				for (int i = 0; i < drs.Length; i++)
				{
					int iShura = 0;
					// A reversal row needs exactly one original, found by MyAddress; with none or
					// several, iShura stays 0 and the row is left out. The originals must already
					// have been through the ordinary run, since their moked, teuda and shura are
					// parsed here.
					if (isBitul)
					{
						int AddressBitul = int.Parse(drs[i]["AddressBitul"].ToString());
						DataRow[] drBit = m_PaymentDt.Select("MyAddress=" + AddressBitul.ToString());
						if (drBit.Length == 1)
							iShura = AddRowToEpt761(stConc, stHevra, stMoked, iTeuda, i + 1, ref dt, drs[i], true, drBit[0]["moked"].ToString(),int.Parse(drBit[0]["teuda"].ToString()), int.Parse(drBit[0]["shura"].ToString()));
					}
					else
						iShura = AddRowToEpt761(stConc, stHevra, stMoked, iTeuda, i + 1, ref dt, drs[i]);

					if (iShura == -1)
					{
						rec.IsValid = false;
						return rec;
					}
				}

				if(dt==null)
				{
					rec.IsFound = false;
				}
				else
					rec.Dt = dt.Copy();
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				rec.IsValid = false;
			}
			return rec;
		}

		/// <summary>
		/// Next line number for a document: MAX(shura) + 1. With no rows the value does not parse
		/// and 1 is returned; an exception gives -1.
		/// </summary>
		private int GetNextShura(string stMoked, int iTeuda)
		{
			try
			{
				string stSql = "SELECT MAX(shura) MaxShura";
				stSql += " FROM ept761";
				stSql += " WHERE conc='" + SqlQuote(AccessBLL.Default.Login.Conc) + "'";
				stSql += " AND hevra='" + SqlQuote(AccessBLL.Default.Login.Hevra) + "'";
				stSql += " AND moked='" + SqlQuote(stMoked.Trim()) + "'";
				stSql += " AND teuda=" + iTeuda;

				DataSet ds = DataManage.Default.GetDataSet(stSql);
				string stVal = DataManage.Default.GetFieldFromDataSet(ds, "", "MaxShura");
				int iVal = 0;
				if (!int.TryParse(stVal, out iVal))
					return 1;
				else
					return iVal + 1;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return -1;
			}
		}

		/// <summary>
		/// Schema of PaymentDt. MyAddress auto-increments from 1, so no row has 0, and AddressBitul
		/// 0 can safely mean "not a reversal".
		/// </summary>
		private DataTable CreatePaymentTable()
		{
			DataTable dt = new DataTable("SalesTbl");

				dt.Columns.Add(new DataColumn("Payment", typeof(int)));
				dt.Columns.Add(new DataColumn("schum", typeof(double)));
				dt.Columns.Add(new DataColumn("schum_sh", typeof(double)));
				dt.Columns.Add(new DataColumn("kod_takbul", typeof(string)));
				dt.Columns.Add(new DataColumn("bank", typeof(string)));
				dt.Columns.Add(new DataColumn("snif", typeof(string)));
				dt.Columns.Add(new DataColumn("heshbon_check", typeof(string)));
				dt.Columns.Add(new DataColumn("mis_tashlumim", typeof(int)));
				dt.Columns.Add(new DataColumn("mis_check", typeof(int)));
				dt.Columns.Add(new DataColumn("schum_first", typeof(double)));
				dt.Columns.Add(new DataColumn("schum_hefresh", typeof(double)));
				dt.Columns.Add(new DataColumn("odef", typeof(double)));
				dt.Columns.Add(new DataColumn("mis_card", typeof(string)));
				dt.Columns.Add(new DataColumn("mis_ishur", typeof(string)));
				dt.Columns.Add(new DataColumn("sw_credit", typeof(string)));
				dt.Columns.Add(new DataColumn("id_card", typeof(string)));
				dt.Columns.Add(new DataColumn("d_tokef", typeof(DateTime)));
				dt.Columns.Add(new DataColumn("d_erech",typeof(DateTime) ));
				dt.Columns.Add(new DataColumn("card_owner",typeof(string)));
				dt.Columns.Add(new DataColumn("mis_ref", typeof(string)));
				dt.Columns.Add(new DataColumn("moked", typeof(string)));
				dt.Columns.Add(new DataColumn("teuda", typeof(int)));
				dt.Columns.Add(new DataColumn("shura", typeof(int)));
				dt.Columns.Add(new DataColumn("AddressBitul", typeof(int)));
				dt.Columns.Add(new DataColumn("MyAddress", typeof(int)));
                dt.Columns.Add(new DataColumn("full_mis_card", typeof(string)));
				dt.Columns.Add(new DataColumn("mis_shovar", typeof(string)));

				dt.Columns["MyAddress"].AutoIncrement = true;
				dt.Columns["MyAddress"].AutoIncrementStep = 1;
				dt.Columns["MyAddress"].AutoIncrementSeed = 1;
				return dt;
		}

		/// <summary>
		/// Resets the shared payment state before a new sale. Each step has its own catch, so one
		/// failure does not stop the rest. The finally always puts in a new empty table, which also
		/// covers the first call, when PaymentDt is still null and Clear throws.
		/// </summary>
		public void StartNewPayment()
		{
			try
			{
				for (int i = 0; i < MAX_PAYMENT; i++)
				{
					PaymentWay[i].stPaymentWay = "";
					PaymentWay[i].dSum = 0.0;
				}

				Odef = 0.0;
				SachPayment = 0.0;
				IgulHagorot = 0.0;
			}
			catch (Exception)
			{
			}

			try
			{
				PaymentDt.Clear();
			}
			catch (Exception)
			{
			}
			finally
			{
				PaymentDt = CreatePaymentTable();
			}
		}

		/// <summary>
		/// Rounding difference of an amount to the smallest coin, using the from and to values of
		/// one parameter as the coin and the threshold. Coin 0.10 and threshold 0.05: 12.32 leaves
		/// 0.02 and gives -0.02, while 12.37 leaves 0.07 and gives +0.03. A zero amount, coin or
		/// threshold, or a missing parameter, gives 0.
		/// </summary>
		public double GetHefreshIgul(double dSchum)
		{
			try
			{
				double dVal = 0.0;
				if (dSchum == 0.0)
					return 0;

				double dDiff = 0.0;
				double dMinCoin = 0.0;


				ParmRec parm = new ParmRec();
				parm = AccessDAL.GetParameterFromAndToVal("סכום-הפרשים-אשכולבו");

				if (!parm.Found || !parm.IsValid)
					return 0;

				string stMinCoin = parm.FromValue;
				string stMaxCoin = parm.ToValue;

				double.TryParse(stMinCoin, out dMinCoin);
				double.TryParse(stMaxCoin, out dDiff);


				if (dMinCoin == 0.0)
					return 0.0;

				if (dDiff == 0.0)
					return 0.0;


				// The remainder is computed in floating point, so 0.02 may come out as a value
				// very close to it.
				double iDiv = dSchum % dMinCoin;

				if (iDiv == 0)
					return 0.0;
				else
				{
					if (iDiv <= dDiff)
						dVal = iDiv * (-1);
					else
						dVal = dMinCoin - iDiv;
				}


				return dVal;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return 0.0;
			}
		}

		/// <summary>
		/// Reads the same parameter as a single number rounded to two decimals. A value that does
		/// not convert gives 0.
		/// </summary>
		public double GetMinCoin()
		{
			try
			{
				double dMinCoin = 0.0;
                string stVal = AccessDAL.GetParameter("סכום-הפרשים-אשכולבו");
				dMinCoin = Convert.ToDouble(stVal);
				dMinCoin = Math.Round(dMinCoin, 2);
				return dMinCoin;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return 0.0;
			}
		}

		/// <summary>
		/// Loads SchumUpToCheque from the parameter's from value and SchumDownToCheque from its to
		/// value. Each one falls back to 0 on its own when it does not convert, and both are 0 when
		/// the parameter is missing.
		/// </summary>
		public void SetPaymentParameters()
		{
			try
			{
                ParmRec prm = new ParmRec();
                prm = AccessDAL.GetParameterFromAndToVal("הפ-ע-עס-המ-אשכולבו");

                if (!prm.Found || !prm.IsValid)
                {
                    AccessBLL.Default.SchumUpToCheque = 0.0;
                    AccessBLL.Default.SchumDownToCheque = 0.0;
                }
                else
                {
                    try
                    {
                        AccessBLL.Default.SchumUpToCheque = Convert.ToDouble(prm.FromValue);
                    }
                    catch (Exception )
                    {
                        AccessBLL.Default.SchumUpToCheque = 0.0;
                    }

                    try
                    {
                        AccessBLL.Default.SchumDownToCheque = Convert.ToDouble(prm.ToValue);
                    }
                    catch (Exception )
                    {
                        AccessBLL.Default.SchumDownToCheque = 0.0;
                    }
                }
			}
			catch (Exception exc)
			{
                AccessBLL.Default.Log.WriteToFile(exc);
				AccessBLL.Default.SchumDownToCheque = 0;
                AccessBLL.Default.SchumUpToCheque = 0.0;
			}
		}

		/// <summary>
		/// Builds the payment text from the PaymentWay slots: the first slot gets the opening
		/// prefix, and later slots are joined with the connector, each followed by its total. Since
		/// the slots are packed, the first non-empty one is slot 0.
		/// </summary>
		public string GetPaymentWayStr()
		{
			string stPaymentWay = "";
			for (int i = 0; i < MAX_PAYMENT; i++)
			{
				if (PaymentWay[i].stPaymentWay.CompareTo("") != 0)
				{
					if (i == 0)
						stPaymentWay = "שולם ב" + PaymentWay[i].stPaymentWay + " " + PaymentWay[i].dSum.ToString() + " ש\"ח";
					else
						stPaymentWay += " ו" + PaymentWay[i].stPaymentWay + " " + PaymentWay[i].dSum.ToString() + " ש\"ח";
				}
			}
			return stPaymentWay;
		}

		/// <summary>
		/// Builds the same kind of text from the stored ept761 rows of a document, without amounts.
		/// kod_takbul values other than the cash and cheque codes, vouchers included, are labelled
		/// as card payments. No rows or an error give an empty string.
		/// </summary>
		public string GetPaymentWayStr(string stMoked,string stTeuda)
		{
			try
			{
				string stPaymentCheque = AccessDAL.GetParameter("סוג-תקבול-המחאה");
				string stPaymentCash = AccessDAL.GetParameter("סוג-תקבול-מזומן");
				string stPaymentWay = "";

				string stSql = "SELECT *";
				stSql += " FROM ept761";
				stSql += " WHERE conc='" + SqlQuote(AccessBLL.Default.Login.Conc.Trim()) + "'";
				stSql += " AND hevra='" + SqlQuote(AccessBLL.Default.Login.Hevra.Trim()) + "'";
				stSql += " AND moked='" + SqlQuote(stMoked.Trim()) + "'";
				stSql += " AND teuda=" + GetIntValue(stTeuda);

				DataSet ds = DataManage.Default.GetDataSet(stSql);

				if (!DataManage.Default.CheckDataSet(ds))
					return "";


				bool OnePay = true;
				
				foreach (DataRow dr in ds.Tables["data"].Rows)
				{
					
					if (OnePay)
					{
						OnePay = false;
						stPaymentWay = "שולם ב";
					}
					else
						stPaymentWay += " ו";
					
					if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentCash.Trim()) == 0)
						stPaymentWay += "מזומן";
					else
					{
						if (dr["kod_takbul"].ToString().Trim().CompareTo(stPaymentCheque.Trim()) == 0)
							stPaymentWay += "המחאה";
						else
							stPaymentWay += "אשראי";
					}
				}
				return stPaymentWay;
			}
			catch (Exception exc)
			{
				AccessBLL.Default.Log.WriteToFile(exc);
				return "";
			}
		}

		/// <summary>
		/// One refunded payment in BitulLastIska, kept until the save so the Z report can be
		/// updated by type. stCreditCode is set only for card payments.
		/// </summary>
		public struct BitulPaymentRec
		{
			public PaymentsType iPaymentType;
			public string stCreditCode;
			public double dSchum;
		}

		/// <summary>
		/// Sent as its number: as an int to ObraTor and as a short's string to MTS.
		/// </summary>
		public enum CreditType
		{
			NoCredit = 0,
			RegularCredit = 1,
			CreditFixPayment = 6,
			RegularPayment = 8,
		}

		/// <summary>
		/// Sent as a short in both transaction paths. The calls in this class pass
		/// DoRegularBusinessTransaction.
		/// </summary>
		public enum J_Option
		{
			DoRegularBusinessTransaction = 0,
			CheckOnly = 2,
			CheckAndCatchObligoIfGood = 5,
		}

		/// <summary>
		/// One PaymentWay slot: a label and its running total, where an empty label marks a free
		/// slot.
		/// </summary>
		public struct PaymentRec
		{
			public string stPaymentWay;
			public double dSum;
		}

		/// <summary>
		/// Stored as its number in PaymentDt's Payment column and cast back from it, so the values
		/// must stay as they are for rows already stored.
		/// </summary>
		public enum PaymentsType
		{
			Cash = 0,
			Credit = 1,
			Cheque = 2,
			Voucher = 3,
			ChargeVoucher = 4,
		}

		/// <summary>
		/// Chooses how the MTS answer is parsed; the ObraTor path ignores it.
		/// </summary>
		public enum RetOp
		{
			ReturnBoolAndShowProcessAndResult = 0,
			ReturnStatusCode = 1,
			ReturnDosCompleteStructure = 2,
			ReturnWinCompleteStructure = 3,
		}

		/// <summary>
		/// Sent as its number. The refund calls in this class use Shekel.
		/// </summary>
		public enum TransCurrency
		{
			Shekel = 1,
			Dollar = 2,
			TashlumimTazmudDollar = 4,
			TashlumimTazmudMadad = 8,
		}
	}
}
