// Stand-in for ReportViewer (Microsoft.Reporting.WinForms and Microsoft.Reporting.WebForms), a report
// renderer that is not on these machines. Only the members that the code calls are here: a report
// file is required as for the real one, and Render hands the callback one blank EMF page.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class Warning
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public DataTable Value { get; private set; }
    }

    public class LocalReport
    {
        private readonly Collection<ReportDataSource> m_DataSources = new Collection<ReportDataSource>();
        private readonly List<ReportParameter> m_Parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return m_DataSources; }
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            m_Parameters.AddRange(parameters);
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            WriteBlankPage(ReportPath, createStream(Path.GetFileNameWithoutExtension(ReportPath) + "_1", "emf", null, "image/x-emf", true));
            warnings = new Warning[0];
        }

        /// <summary>
        /// Checks the report file, then writes an EMF of a header and an end record: one blank
        /// Letter page.
        /// </summary>
        internal static void WriteBlankPage(string reportPath, Stream stream)
        {
            if (String.IsNullOrEmpty(reportPath) || !File.Exists(reportPath))
                throw new FileNotFoundException("The report definition has not been found.", reportPath);

            BinaryWriter bw = new BinaryWriter(stream);
            int[] header = {
                1, 88,                  // EMR_HEADER and its size
                0, 0, 815, 1055,        // bounds, in device pixels
                0, 0, 21590, 27940,     // frame, in .01 mm
                0x464D4520, 0x10000,    // " EMF", version
                88 + 20, 2 };           // bytes, records
            foreach (int i in header)
                bw.Write(i);
            bw.Write((short)1);         // handles
            bw.Write((short)0);
            int[] rest = {
                0, 0, 0,                // description, palette
                816, 1056, 216, 279,    // reference device in pixels and mm
                14, 20, 0, 16, 20 };    // EMR_EOF
            foreach (int i in rest)
                bw.Write(i);
            bw.Flush();
        }
    }
}

namespace Microsoft.Reporting.WebForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class Warning
    {
    }

    public class LocalReport : WinForms.LocalReport
    {
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            WriteBlankPage(ReportPath, createStream(Path.GetFileNameWithoutExtension(ReportPath) + "_1", "emf", null, "image/x-emf", true));
            warnings = new Warning[0];
        }
    }
}
