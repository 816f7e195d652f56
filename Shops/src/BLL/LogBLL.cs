using System;
using Shops.DAL;

namespace Shops.BLL
{
    /// <summary>
    /// Writes errors and notes to the log file (AccessBLL.LogFile).
    /// </summary>
    class LogBLL
    {
        public void WriteToFile(Exception ex)
        {
            WriteToFile(ex.ToString());
        }

        public void WriteToFile(string stValue)
        {
            AccessDAL.Default.Log.WriteToFile(AccessBLL.Default.LogFile, DateTime.Now.ToString() + " " + stValue);
        }
    }
}
