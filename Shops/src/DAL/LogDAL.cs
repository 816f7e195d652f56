namespace Shops.DAL
{
	#region "Using"
	using System;
	#endregion
	
	/// <summary>
	/// Handle Log Data Access Componenet.
	/// </summary>
	/// <returns>No Retunred Value.</returns>
    internal class LogDAL
    {
        /// <summary>
        /// Add Information to Log File.
        /// </summary>
        /// <param name="stLogFile">Log File Path.</param>
        /// <param name="stValue">Information to Write.</param>
        /// <returns>No Returned Value.</returns>
        public void WriteToFile(string stLogFile, string stValue)
        {
            // Forwards with bClean false, so the entry is appended to whatever the file already
            // holds.
            this.WriteToFile(stLogFile, stValue, false);
        }

        /// <summary>
        /// Add Information to Log File.
        /// </summary>
        /// <param name="stLogFile">Log File Path.</param>
        /// <param name="stValue">Information to Write.</param>
        /// <param name="bClean">Delete Old Log Before Writing.</param>
        /// <returns>No Returned Value.</returns>
		public void WriteToFile(string stLogFile, string stValue, bool bClean)
		{
			// Any failure (bad path, locked file, missing encoding) is swallowed, so logging never
			// stops the caller and a lost entry leaves no trace.
			try
			{
				// Delete old log file.
				if (bClean)
				{
					if (System.IO.File.Exists(stLogFile))
						System.IO.File.Delete(stLogFile);
				}
				// FileMode.Append creates the file when it does not exist, which is why a deleted
				// log is simply recreated here.
				System.IO.FileStream fLog = new System.IO.FileStream(stLogFile, System.IO.FileMode.Append);
				// The writer uses the iso-8859-8 code page, so text outside that code page cannot
				// be written as it is.
				System.IO.StreamWriter stwLog = new System.IO.StreamWriter(fLog, System.Text.Encoding.GetEncoding("iso-8859-8"));
				stwLog.WriteLine(stValue);
				// Closing the writer flushes the line; if WriteLine throws, neither stream is
				// closed before the catch.
				stwLog.Close();
				fLog.Close();
			}
			catch(Exception )
			{
			}
		}
    }
}
