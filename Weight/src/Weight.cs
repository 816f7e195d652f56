/*
 * Gets a numeric reading by running an external executable and parsing the first line of the file
 * it writes. The WeightType picks the path: Empty gives RETURN_ERROR, and FromFile runs the
 * executable, waits for it to exit, then reads the output file. The shared Default instance is
 * built with the Empty type, so it returns RETURN_ERROR until its WeightType is changed. Errors
 * from starting the process or reading the file are rethrown to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Weight
{
    public class Weight
    {
        public enum WeightTypes : int
        {
            Empty = 0,
            FromFile = 1
        }

        public const double RETURN_ERROR = -1.0d;
        public const double NO_COMMUNICATION = 9999999;

        private WeightTypes m_WeightType;
        public WeightTypes WeightType
        {
            get { return m_WeightType; }
            set { m_WeightType = value; }
        }

        public Weight()
            : this(WeightTypes.Empty)
        {
        }

        public Weight(WeightTypes weightTypes)
            : this(weightTypes, "")
        {
        }

        public Weight(WeightTypes weightTypes,
                             string stFileName)
        {
            m_WeightType = weightTypes;
            m_FileName = stFileName;
        }

        private string m_FileName;
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        private string m_ExeFileName;
        public string ExeFileName
        {
            get { return m_ExeFileName; }
            set { m_ExeFileName = value; }
        }

        /// <summary>
        /// Created on first read of Default, with the Empty type and an empty FileName.
        /// </summary>
        private static Weight m_Default = null;
        public static Weight Default
        {
            get
            {
                if (m_Default == null) m_Default = new Weight();
                return m_Default;
            }
        }

        /// <summary>
        /// No constructor sets ExeFileName, so it must be assigned first; otherwise
        /// File.Exists(null) is false and RETURN_ERROR comes back.
        /// </summary>
        public double getMishkal()
        {
            return getMishkal(this.m_ExeFileName, this.m_FileName);
        }

        public double getMishkal(string stExeFileName, string stFileName)
        {
            switch (this.m_WeightType)
            {
                case WeightTypes.Empty:
                    return RETURN_ERROR;
                case WeightTypes.FromFile:
                    return getMishkalFromFile(stExeFileName, stFileName);
                // Reached by values cast from an int outside the enum.
                default:
                    return RETURN_ERROR;
            }
        }

        private double getMishkalFromFile(string stExeFileName, string stFileName)
        {
            if (!File.Exists(stExeFileName)) return RETURN_ERROR;
            try
            {
                // The previous output is removed before the run, so a stale value can't be read if
                // the executable writes nothing.
                File.Delete(stFileName);
                ProcessStartInfo startInfo = new ProcessStartInfo(stExeFileName);
                Process process = new Process();
                process.StartInfo = startInfo;
                process.Start();
                process.WaitForExit();
                process.Close();
            }
            catch (Exception ee)
            {
                throw ee;
            }

            // An executable that leaves no file also yields RETURN_ERROR.
            if (!File.Exists(stFileName)) return RETURN_ERROR;
            double value = -1.0d;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(stFileName);
                string stValue = "";
                // Only the first line counts: a file holding "72.5" then more lines gives 72.5,
                // parsed with the current culture.
                if (!sr.EndOfStream)
                    stValue = sr.ReadLine();
                // On a failed parse TryParse sets value to 0, so an empty file or unreadable text
                // is set to RETURN_ERROR instead, and is not taken for a real zero weight.
                if (!double.TryParse(stValue, out value)) value = RETURN_ERROR;
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
            return value;
        }
    }
}
