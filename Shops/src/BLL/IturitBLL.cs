/*
 * Turns one table of a DataSet into a two-column Iturit table of trimmed Code and Description
 * strings, held in IturitDs. CodeField and DescField name the source columns and must be set
 * before LoadDataSet runs. Each load replaces IturitDs with a new DataSet, so rows from an earlier
 * load are not kept.
 */
using System;

using System.Data;
using Shops.DAL;

namespace Shops.BLL
{
    class IturitBLL
    {
        private DataSet m_IturitDs;

        public DataSet IturitDs
        {
            get { return m_IturitDs; }
            set { m_IturitDs = value; }
        }
        private string m_CodeField;

        public string CodeField
        {
            get { return m_CodeField; }
            set { m_CodeField = value; }
        }
        private string m_DescField;

        public string DescField
        {
            get { return m_DescField; }
            set { m_DescField = value; }
        }

        /// <summary>
        /// Each source row gives one row; a source Code of "  12 " becomes "12". The named source
        /// table must exist in ds, because its Rows are read directly.
        /// </summary>
        public void LoadDataSet(DataSet ds, string stDataSetTableName)
        {
            IturitDs = new System.Data.DataSet();

            DataTable dt = new DataTable("Iturit");
            dt.Columns.Add(new DataColumn("Description", typeof(System.String)));
            dt.Columns.Add(new DataColumn("Code", typeof(System.String)));
            IturitDs.Tables.Add(dt);
            DataRow dr;
            foreach (DataRow row in ds.Tables[stDataSetTableName].Rows)
            {
                dr = IturitDs.Tables["Iturit"].NewRow();
                dr["Code"] = row[CodeField].ToString().Trim();
                dr["Description"] = row[DescField].ToString().Trim();
                IturitDs.Tables["Iturit"].Rows.Add(dr);
            }
        }

        public void LoadDataSet(DataSet ds)
        {
            // Reads the source table named data.
            LoadDataSet(ds, "data");
        }

        public enum SugIturit
        {
            Parit,
            Customer
        }
    }
}
