/*
 * Tests the program's start against the shared database: a user's login, the check that registers
 * a station to this machine, the form that asks for an override password when the station belongs
 * to another machine, and the whole start from the login form to the sales screen. Each login
 * check begins with Till.ReadSettings, which drops the open connection and reloads the settings
 * into the AccessBLL.Default singleton. The login fields that a test reads are taken from that
 * same singleton. Tests that change the station row of conc 1, hevra 01 and moked 000001 either
 * register it again or delete it when they finish.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using DataProperty;
using Shops.BLL;
using Shops.DAL;
using Shops.PL;
using Xunit;
using Msg = ApplicationMessages.ApplicationMessages;

namespace Shops.Tests
{
    /// <summary>
    /// The program's start: the login, the station check and the sales screen.
    /// </summary>
    [Collection("db")]
    public class StartTests
    {
        /// <summary>
        /// Returns the serial number stored for the test station, or null when the station has no
        /// row, so an unregistered station makes the assertion fail rather than throw on the index.
        /// </summary>
        private static string Serial()
        {
            DataTable dt = Db.Query("SELECT serial_number FROM ect361 WHERE conc = '1' AND hevra = '01' AND moked = '000001'");
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        [Fact]
        public void TheRightPasswordLogsIn()
        {
            // Loading the configuration comes first, since CheckUserPwd works from the settings
            // and the connection that ReadSettings prepares.
            Till.ReadSettings();
            LoginBLL.ValiDateRec rec = AccessBLL.Default.Login.CheckUserPwd("kupai", "1234", "");

            Assert.True(rec.bIsValidate);
            Assert.Equal("קופאי", AccessBLL.Default.Login.UserDescription.Trim());
            Assert.Equal("1", AccessBLL.Default.Login.Conc.Trim());
            Assert.Equal("01", AccessBLL.Default.Login.Hevra.Trim());
            // The login's year is expected to be the current calendar year, written as a string.
            Assert.Equal(DateTime.Today.Year.ToString(), AccessBLL.Default.Login.Shana.Trim());
        }

        [Fact]
        public void AWrongPasswordAndAnEmptyUserAreRefused()
        {
            // With the user's local copy (written at a login) a failed connection is taken for
            // working offline, where the copy's password is compared; before it, the database
            // refuses the password.
            Till.LogIn();
            Till.ReadSettings();
            LoginBLL.ValiDateRec rec = AccessBLL.Default.Login.CheckUserPwd("kupai", "4321", "");
            Assert.False(rec.bIsValidate);
            Assert.Equal(Msg.Default.Login.InvalidLogin, rec.stError);

            Till.ReadSettings();
            // Removes the user's local copy that LogIn wrote, so this check of the same wrong
            // password takes the database path.
            System.IO.File.Delete(System.IO.Path.Combine(AccessBLL.Default.XmlFolder, "ect06.xml"));
            rec = AccessBLL.Default.Login.CheckUserPwd("kupai", "4321", "");
            Assert.False(rec.bIsValidate);
            Assert.Equal(Msg.Default.Login.InvalidLogin, rec.stError);

            Till.ReadSettings();
            // An empty user name gives a different error from a wrong password, although the
            // password given is the correct one.
            rec = AccessBLL.Default.Login.CheckUserPwd("", "1234", "");
            Assert.False(rec.bIsValidate);
            Assert.Equal(Msg.Default.Login.MissingUser, rec.stError);
        }

        [Fact]
        public void TheFirstStartRegistersTheStationAndTheSecondPasses()
        {
            Till.LogIn();
            // With the station row deleted after a login, the next start has to register the
            // station again.
            Db.Connect().ExecuteSql("DELETE FROM ect361 WHERE conc = '1' AND hevra = '01' AND moked = '000001'");
            Till.LogIn();

            Assert.True(AccessDAL.Default.Screen.CheckIfMokedIsValid("000001", "100"));
            // Registration stores this machine's name as the station's serial number.
            Assert.Equal(AccessBLL.Default.MachineName, Serial());
            // The SaveKey setting of the executable's configuration is written at registration,
            // and EncryptDecrypt must turn it back into the expected station key.
            string stKey = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["SaveKey"].Value;
            Assert.Equal("0000011001  01", AccessBLL.Default.Login.EncryptDecrypt(stKey));

            // A start with the row already present must pass the check without registering the
            // station again.
            Till.LogIn();
            Assert.True(AccessDAL.Default.Screen.CheckIfMokedIsValid("000001", "100"));
        }

        [Fact]
        public void AStationOfAnotherMachineAsksForTheOverridePasswordAndRefusesAWrongOne()
        {
            // The station is registered at its first start, as the program's start does.
            Till.LogIn();
            Assert.True(AccessDAL.Default.Screen.CheckIfMokedIsValid("000001", "100"));
            // Giving the row another machine's serial makes the check treat the station as taken,
            // which brings up the MokedReg form.
            Db.Connect().ExecuteSql("UPDATE ect361 SET serial_number = 'other-pc' WHERE conc = '1' AND hevra = '01' AND moked = '000001'");
            string stError = null;
            int iShown = 0;
            bool bValid = true;
            try
            {
                Till.Run(() => bValid = AccessDAL.Default.Screen.CheckIfMokedIsValid("000001", "100"), f =>
                {
                    MokedReg frm = f as MokedReg;
                    if (frm == null)
                        return;
                    // On the first tick the form is answered with a password the test expects to
                    // be refused. On later ticks the test waits until the form shows an error,
                    // records it and cancels.
                    if (++iShown == 1)
                    {
                        Assert.Contains("other-pc", frm.lblMessage.Text);
                        frm.txtPassword.Text = "1234";
                        frm.btnOk.PerformClick();
                    }
                    else if (frm.lblError.Text != "")
                    {
                        stError = frm.lblError.Text;
                        frm.btnCancel.PerformClick();
                    }
                });
            }
            finally
            {
                // The row is deleted even when Run throws, so the other tests start with an
                // unregistered station.
                Db.Connect().ExecuteSql("DELETE FROM ect361 WHERE conc = '1' AND hevra = '01' AND moked = '000001'");
            }

            Assert.Equal(Msg.Default.Login.InvalidPassword, stError);
            // Cancelling after the refusal must leave the check false.
            Assert.False(bValid);
        }

        [Fact]
        public void TheProgramStartsAtTheLoginAndReachesTheSalesScreen()
        {
            Till.ReadSettings();
            string stUser = null, stStoreRoom = null, stStation = null;
            // The answer logs in on the Login form and reads the labels of the sales screen.
            Till.Run(() => AccessBLL.Default.StartApplication(), f =>
            {
                if (f is Login login)
                {
                    login.txtUserName.Text = "kupai";
                    login.txtPassword.Text = "1234";
                    login.btnOk.PerformClick();
                }
                else if (f is CashRegister cash)
                {
                    stUser = cash.lblUser.Text;
                    stStoreRoom = cash.lblMachsan.Text;
                    stStation = cash.lblMokedDesc.Text;
                    // Closing the sales screen lets StartApplication return; otherwise Run stops
                    // with a timeout after 90 seconds.
                    cash.Close();
                }
            });

            Assert.Equal("קופאי", stUser);
            Assert.Equal("חנות ראשית", stStoreRoom);
            Assert.Equal("קופה 1", stStation);
        }
    }
}
