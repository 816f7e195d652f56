/*
 * Exercises DataManage.Default against the test database: plain SQL, transactions, the XML-file
 * mode, and the switch to XML after a failed select. The field initializer runs Db.Connect for
 * every test, because xUnit builds a new instance of the class per test. That re-points the shared
 * singleton at the database with XML as its secondary type before each test.
 */
using System.Data;
using System.IO;
using DataProperty;
using Xunit;

namespace Shops.Tests
{
    [Collection("db")]
    public class DataManageTests
    {
        private readonly DataManage dm = Db.Connect();

        private int CountRows(string stTavla)
        {
            // The tavla value is pasted into the SQL text, so it must hold no quote. The count
            // comes back as the single row of column n.
            DataSet ds = dm.GetDataSet(0, "SELECT COUNT(*) n FROM ect11 WHERE tavla = '" + stTavla + "'", "data");
            return int.Parse(ds.Tables["data"].Rows[0]["n"].ToString());
        }

        [Fact]
        public void ExecuteSqlWritesAndASelectReadsIntoADataSet()
        {
            // Removes rows left by an earlier run, so the insert below gives the only row with
            // this tavla.
            dm.ExecuteSql("DELETE FROM ect11 WHERE tavla = 'test-exec'");
            Assert.Equal(1, dm.ExecuteSql("INSERT INTO ect11 (conc, hevra, tavla, kod, teur) VALUES ('1', '1', 'test-exec', 'a', 'שורה')"));

            // The last argument names the table in the returned DataSet, so the rows are looked up
            // under codes.
            DataSet ds = dm.GetDataSet(0, "SELECT kod, teur FROM ect11 WHERE tavla = 'test-exec'", "ect11", "codes");

            Assert.Equal("שורה", ds.Tables["codes"].Rows[0]["teur"]);
            Assert.Equal(DataManage.DataTypes.DataBase, dm.CurrentDataType);
        }

        [Fact]
        public void ATransactionIsCommittedOrRolledBack()
        {
            dm.ExecuteSql("DELETE FROM ect11 WHERE tavla = 'test-tran'");

            // A value of -1 means no transaction was opened. The number returned is passed to
            // every later call on that transaction.
            int iTran = dm.StartTransaction();
            Assert.NotEqual(-1, iTran);
            dm.ExecuteSqlInTransaction(iTran, "INSERT INTO ect11 (conc, hevra, tavla, kod) VALUES ('1', '1', 'test-tran', 'kept')");
            Assert.True(dm.Commit(iTran));
            Assert.Equal(1, CountRows("test-tran"));

            iTran = dm.StartTransaction();
            Assert.NotEqual(-1, iTran);
            dm.ExecuteSqlInTransaction(iTran, "INSERT INTO ect11 (conc, hevra, tavla, kod) VALUES ('1', '1', 'test-tran', 'gone')");
            Assert.True(dm.Rollback(iTran));
            // The rolled-back insert left no row, so the count is still the one committed row.
            Assert.Equal(1, CountRows("test-tran"));

            // Three transactions open at once still leave a connection for a plain select.
            int[] trans = { dm.StartTransaction(), dm.StartTransaction(), dm.StartTransaction() };
            Assert.Equal(1, CountRows("test-tran"));
            foreach (int i in trans)
                Assert.True(dm.Rollback(i));
        }

        [Fact]
        public void TheXmlModeReadsBackAWrittenTableWithWhereAndOrderBy()
        {
            // A fresh, empty folder, so no file from an earlier run is read back.
            dm.XmlFolder = Db.NewXmlFolder("datamanage");
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("data");
            dt.Columns.Add("kod");
            dt.Columns.Add("teur");
            dt.Rows.Add("1", "ב");
            dt.Rows.Add("2", "א");
            dt.Rows.Add("3", "ג");
            Assert.True(dm.WriteXmlFile(ds, "codes"));

            // Of the rows 1/ב, 2/א and 3/ג, the WHERE drops 3 and ORDER BY teur puts א before ב.
            // So kod comes back as 2, then 1.
            DataSet back = dm.GetDataSet(0, DataManage.DataTypes.Xml, "SELECT * FROM codes WHERE kod <> '3' ORDER BY teur", "codes", "data");

            Assert.Equal(2, back.Tables["data"].Rows.Count);
            Assert.Equal("2", back.Tables["data"].Rows[0]["kod"]);
            Assert.Equal("1", back.Tables["data"].Rows[1]["kod"]);

            // The table is now kept in memory; read again under another name, it is still filtered.
            back = dm.GetDataSet(0, DataManage.DataTypes.Xml, "SELECT * FROM codes WHERE kod = '3'", "codes", "other");
            Assert.Equal("3", back.Tables["other"].Rows[0]["kod"]);
            Assert.Single(back.Tables["other"].Rows);
        }

        [Fact]
        public void AFailedSelectSwitchesToTheXmlFiles()
        {
            DataSet ds = dm.GetDataSet(0, "SELECT * FROM no_such_table", "data");

            // A failed select gives null rather than throwing, and moves the current mode to the
            // secondary XML type that Db.Connect set.
            Assert.Null(ds);
            Assert.Equal(DataManage.DataTypes.Xml, dm.CurrentDataType);
        }
    }
}
