/*
 * Tests the table classes reached through DALAccess and the synchronizing of tables and sales
 * between the XML folder and the database. The constructor runs before each test. It deletes every
 * row of company T1 from the tables used, inserts one station row into ect36, and points
 * SynchronizeXml at a new XML folder for T1 and hevra 01. WriteSale writes a sale's header, lines
 * and payment as XML files, SynchronizeEpt76AndEpt77 moves them into the database, and Count reads
 * back what arrived.
 */
using System;
using System.Data;
using DataProperty;
using SelreTor;
using SynchronizeNs;
using Xunit;

namespace Shops.Tests
{
    [Collection("db")]
    public class SynchronizeTests
    {
        private readonly DataManage dm = Db.Connect();

        public SynchronizeTests()
        {
            // Clearing the T1 rows lets every count start from zero.
            dm.ExecuteSql("DELETE FROM ect36 WHERE conc = 'T1'");
            dm.ExecuteSql("INSERT INTO ect36 (conc, hevra, kod_tnua, moked, teur) VALUES ('T1', '01', '761', '000007', 'קופה 7')");
            dm.ExecuteSql("DELETE FROM ept76 WHERE conc = 'T1'");
            dm.ExecuteSql("DELETE FROM ept77 WHERE conc = 'T1'");
            dm.ExecuteSql("DELETE FROM ept761 WHERE conc = 'T1'");
            // The folder is also kept in the static Folder field, so that WriteSale can set it
            // again.
            SynchronizeXml.Default.SetXmlFolder(Folder = Db.NewXmlFolder("sync"));
            SynchronizeXml.Default.Conc = "T1";
            SynchronizeXml.Default.Hevra = "01";
        }

        [Fact]
        public void ATableClassReadsThroughDALAccess()
        {
            DalEct36 ect36 = DALAccess.Default.Ect36;
            ect36.Conc = "T1";
            ect36.Hevra = "01";

            // With the DataBase type, the description is read from the database row that the
            // constructor inserted.
            Assert.Equal("קופה 7", ect36.GetMokedDescription(DataManage.DataTypes.DataBase, "761", "000007"));
        }

        [Fact]
        public void ATableClassWritesThroughDALAccess()
        {
            DalEmt175 emt175 = DALAccess.Default.Emt175;
            // Deleting first clears any row left over from an earlier run; the delete and the
            // insert both return the number of rows affected.
            emt175.DeleteEmt175RowByConcHevraHeshbonShanaZan("T1", "01", "100", "2026", "z1");

            Assert.Equal(1, emt175.InsertIntoEmt175("T1", "01", "100", "2026", "z1", "3", "P1", "1", "2.5", "ל"));
            // A quantity passed as "2.5" is read back from the database as "2.500".
            Assert.Equal("2.500", dm.GetDataSet(0, "SELECT kamut_rashit FROM emt175 WHERE conc = 'T1'", "data").Tables[0].Rows[0][0].ToString());
            Assert.Equal(1, emt175.DeleteEmt175RowByConcHevraHeshbonShanaZan("T1", "01", "100", "2026", "z1"));
        }

        [Fact]
        public void ATableIsCopiedIntoTheXmlFolderAndReadBackInXmlMode()
        {
            Assert.True(SynchronizeXml.Default.SynchronizeTable("ect36"));

            // The Xml data type reads from the files in the XML folder and not from the database.
            DataSet ds = dm.GetDataSet(0, DataManage.DataTypes.Xml, "SELECT * FROM ect36 WHERE moked = '000007'", "ect36", "data");

            Assert.Equal("קופה 7", ds.Tables["data"].Rows[0]["teur"]);
        }

        private static string Folder;

        private static void WriteSale(long lTeuda, int iLines)
        {
            // The program's own synchronizing threads of earlier tests may have moved the folder.
            SynchronizeXml.Default.SetXmlFolder(Folder);
            // GetTableSchema returns the table's columns, and the new rows are added to them.
            DataSet ds76 = DALAccess.Default.Ept76.GetTableSchema(DataManage.DataTypes.DataBase);
            ds76.Tables["data"].Rows.Add(MakeRow(ds76.Tables["data"], lTeuda, 0));
            DataManage.Default.WriteXmlFileWithTruncate(ds76, "ept76");

            DataSet ds77 = DALAccess.Default.Ept77.GetTableSchema(DataManage.DataTypes.DataBase);
            for (int i = 0; i < iLines; i++)
            {
                // Every line gets line number 1, so with iLines of 2 the two lines share a key.
                DataRow dr = MakeRow(ds77.Tables["data"], lTeuda, 1);
                dr["parit"] = "P" + i;
                dr["kamut"] = 1;
                ds77.Tables["data"].Rows.Add(dr);
            }
            DataManage.Default.WriteXmlFileWithTruncate(ds77, "ept77");

            // The filter 1=0 matches no rows, so only the schema of the payment table is read.
            DataSet ds761 = DataManage.Default.ReadDbTableSchema(0, "ept761", "1=0", "data");
            DataRow drPay = MakeRow(ds761.Tables["data"], lTeuda, 1);
            drPay["kod_takbul"] = "1";
            drPay["schum"] = 10;
            drPay["d_erua"] = DateTime.Today;
            ds761.Tables["data"].Rows.Add(drPay);
            DataManage.Default.WriteXmlFileWithTruncate(ds761, "ept761");
        }

        /// <summary>
        /// Builds a row of T1 for station 000007 in the current year. A line number of 0 leaves
        /// shura unset, which is how the header row is made.
        /// </summary>
        private static DataRow MakeRow(DataTable dt, long lTeuda, int iShura)
        {
            DataRow dr = dt.NewRow();
            dr["conc"] = "T1";
            dr["hevra"] = "01";
            dr["shana"] = DateTime.Today.Year.ToString();
            dr["moked"] = "000007";
            dr["teuda"] = lTeuda;
            if (iShura > 0)
                dr["shura"] = iShura;
            return dr;
        }

        private int Count(string stTable)
        {
            // Counts the T1 rows of the table; the COUNT(*) result is read as text and then
            // parsed.
            return int.Parse(dm.GetDataSet(0, "SELECT COUNT(*) FROM " + stTable + " WHERE conc = 'T1'", "data").Tables[0].Rows[0][0].ToString());
        }

        [Fact]
        public void SalesSavedAsXmlAreUploadedInOneTransaction()
        {
            // Sale 5 has a single line, so each of the three tables is expected to get exactly one
            // row.
            WriteSale(5, 1);

            Assert.True(SynchronizeXml.Default.SynchronizeEpt76AndEpt77());

            Assert.Equal(1, Count("ept76"));
            Assert.Equal(1, Count("ept77"));
            Assert.Equal(1, Count("ept761"));
        }

        [Fact]
        public void AFailingUploadLeavesTheDatabaseAsItWas()
        {
            // Two lines with the same line number: the second insert fails.
            WriteSale(6, 2);

            Assert.False(SynchronizeXml.Default.SynchronizeEpt76AndEpt77());

            // Because the upload fails, the header that was inserted before the failing line must
            // not remain.
            Assert.Equal(0, Count("ept76"));
            Assert.Equal(0, Count("ept77"));
        }
    }
}
