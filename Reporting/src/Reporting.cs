/*
 * Renders a WinForms or WebForms LocalReport to EMF page images and prints them through
 * PrintDocument. Export builds device-info XML from a paper size and margins, resets the page list
 * and index, and calls Render. Render calls createStream once per page to open a file and record
 * it. After rendering, the streams are rewound. Print then hooks PrintPage, which draws one stream
 * per page until none remain, and finally disposes the streams. Export must run before Print, and
 * the PrintReport overloads do both in that order. SendStringToPrinter is a separate path that
 * prints one string on the default printer through a static field.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;

using Microsoft.Reporting.WinForms;

namespace Reporting
{
    public class Reporting : IDisposable
    {
        private string m_TargetPath ;
        public string TargetPath
        {
            get { return m_TargetPath ; }
            // The setter trims the value and ensures it ends with a backslash unless it is empty,
            // so createStream can append a file name directly; for example, " C:\out " becomes
            // "C:\out\".
            set
            {
                string stNewFile = value.Trim();

                if (0 != stNewFile.CompareTo(""))
                {
                    if (!stNewFile.EndsWith(@"\"))
                        m_TargetPath = stNewFile + @"\";
                    else
                        m_TargetPath = stNewFile;
                }
                else
                    m_TargetPath = stNewFile;
            }
        }

        /// <summary>
        /// Holds the zero-based index of the next page PrintPage will draw; each Export resets it
        /// to zero.
        /// </summary>
        private int m_currentPageIndex ;
        public int CurrentPageIndex
        {
            get { return m_currentPageIndex; }
            set { m_currentPageIndex = value; }
        }

        /// <summary>
        /// Holds one open stream per rendered page, in render order; it is null before the first
        /// Export and after Dispose.
        /// </summary>
        private IList<Stream> m_streams;

        public Reporting()
        {
            m_TargetPath = "";
        }

        /// <summary>
        /// Render calls this back once per page. With TargetPath "C:\out\", name "page" and
        /// extension "emf", the file is "C:\out\page.emf", and with an empty TargetPath the file
        /// goes to "page.emf" relative to the working directory. FileMode.Create overwrites an
        /// existing file. The stream is kept open in m_streams so that PrintPage can read it later.
        /// </summary>
        private Stream createStream(string stName, string stfileNameExtension, Encoding encoding, string stMimeType, bool bWillSeek)
        {
            string stPath = "" ;
            if (0 == TargetPath.CompareTo(""))
                stPath = stName + "." + stfileNameExtension ;
            else
                stPath = TargetPath + stName + "." + stfileNameExtension ;

            Stream stream = new FileStream(
                stPath, 
                FileMode.Create);

            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Builds the device info XML for EMF image rendering, all sizes in inches. Numbers are
        /// written with the invariant culture so the decimal separator is always a dot.
        /// </summary>
        private string setDeviceInfo(Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom)
        {
            string deviceInfo = "<DeviceInfo>";
            deviceInfo += " <OutputFormat>EMF</OutputFormat>";
                // For Papers.LetterPortrait with 0.25 margins, this produces PageWidth "8.5in" and
                // PageHeight "11in", and each margin is "0.25in".
                deviceInfo = deviceInfo + " <PageWidth>" + Convert.ToString(pr.Width, CultureInfo.InvariantCulture) + "in</PageWidth>";
                deviceInfo = deviceInfo + " <PageHeight>" + Convert.ToString(pr.Height, CultureInfo.InvariantCulture) + "in</PageHeight>";
                deviceInfo = deviceInfo + " <MarginTop>" + dMarginTop.ToString(CultureInfo.InvariantCulture) + "in</MarginTop>";
                deviceInfo = deviceInfo + " <MarginLeft>" + dMarginLeft.ToString(CultureInfo.InvariantCulture) + "in</MarginLeft>";
                deviceInfo = deviceInfo + " <MarginRight>" + dMarginRight.ToString(CultureInfo.InvariantCulture) + "in</MarginRight>";
                deviceInfo = deviceInfo + " <MarginBottom>" + dMarginBottom.ToString(CultureInfo.InvariantCulture) + "in</MarginBottom>";
            deviceInfo += "</DeviceInfo>";

            return deviceInfo ;
        }

        /// <summary>
        /// Goes through Export(report) on Letter portrait with quarter-inch margins, then prints on
        /// the default printer.
        /// </summary>
        public void PrintReport(LocalReport report)
        {
            this.Export(report) ;

            this.CurrentPageIndex = 0 ;

            this.Print() ;
        }

        public void Export(LocalReport report)
        {
            Export(report, Papers.LetterPortrait) ;
        }

        public void PrintReport(Microsoft.Reporting.WebForms.LocalReport report)
        {
            this.Export(report);

            this.CurrentPageIndex = 0;

            this.Print();
        }

        public void Export(Microsoft.Reporting.WebForms.LocalReport report)
        {
            Export(report, Papers.LetterPortrait);
        }

        public void PrintReport(Microsoft.Reporting.WebForms.LocalReport report, Paper pr)
        {
            PrintReport(report, pr, "");
        }

        public void PrintReport(Microsoft.Reporting.WebForms.LocalReport report, Paper pr, string stPrinterName)
        {
            // Applies the fixed quarter-inch margin on all four sides, the same as the other
            // overloads that take no margins.
            this.Export(report, pr, 0.25, 0.25, 0.25, 0.25);

            this.CurrentPageIndex = 0;

            this.Print(stPrinterName);
        }

        public void Export(Microsoft.Reporting.WebForms.LocalReport report, Paper pr)
        {
            this.Export(report, pr, 0.25, 0.25, 0.25, 0.25);
        }

        public void PrintReport(LocalReport report, Paper pr)
        {
            this.Export(report, pr, 0.25, 0.25, 0.25, 0.25);

            this.CurrentPageIndex = 0;

            this.Print();
        }

        public void Export(LocalReport report, Paper pr)
        {
            this.Export(report, pr, 0.25, 0.25, 0.25, 0.25);
        }

        public void PrintReport(LocalReport report, Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom)
        {
            PrintReport(report, pr, dMarginTop, dMarginLeft, dMarginRight, dMarginBottom, "");
        }

        public void PrintReport(LocalReport report, Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom, string stPrinterName)
        {
            this.Export(report, pr, dMarginTop, dMarginLeft, dMarginRight, dMarginBottom);

            this.CurrentPageIndex = 0;

            this.Print(stPrinterName) ;
        }

        public void Export(LocalReport report, Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom)
        {
            try
            {
                string deviceInfo = setDeviceInfo(pr, dMarginTop, dMarginLeft, dMarginRight, dMarginBottom) ;

                // Starting a new list means pages from an earlier Export are no longer reachable
                // for printing or for Dispose.
                m_streams = new List<Stream>();
                m_currentPageIndex = 0;
                Warning[] warnings;
                // The "Image" format with OutputFormat EMF yields one metafile per page, and each
                // one is written to a stream from createStream.
                report.Render("Image", deviceInfo, createStream, out warnings);            

                // Writing leaves each stream positioned at its end, so it is rewound; otherwise
                // Metafile would start reading past the data.
                foreach (Stream stream in m_streams)
                    stream.Position = 0;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged. Any streams created before the failure remain
                // in m_streams until Dispose runs.
                throw;
            }
        }

        public void PrintReport(Microsoft.Reporting.WebForms.LocalReport report, Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom)
        {
            this.Export(report, pr, dMarginTop, dMarginLeft, dMarginRight, dMarginBottom);

            this.CurrentPageIndex = 0;

            this.Print();
        }

        public void Export(Microsoft.Reporting.WebForms.LocalReport report, Paper pr, double dMarginTop, double dMarginLeft, double dMarginRight, double dMarginBottom)
        {
            try
            {
                string deviceInfo = setDeviceInfo(pr, dMarginTop, dMarginLeft, dMarginRight, dMarginBottom);

                m_streams = new List<Stream>();
                m_currentPageIndex = 0;
                Microsoft.Reporting.WebForms.Warning[] warnings;
                // Mirrors the WinForms Export; only the Warning type differs.
                report.Render("Image", deviceInfo, createStream, out warnings);

                foreach (Stream stream in m_streams)
                    stream.Position = 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// PrintDocument raises this once per physical page. It scales the page's EMF to
        /// PageBounds, the whole sheet, and advances the index. With three streams, the third call
        /// sets the index to 3, and 3 &lt; 3 is false, so printing stops.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);
            ev.Graphics.DrawImage(pageImage, ev.PageBounds);

            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

        public void Print()
        {
            Print("");
        }

        public void Print(string stPrinterName)
        {
            // Does nothing when Export has not run or the streams have already been disposed.
            if (m_streams == null || m_streams.Count == 0)
                return;

            PrintDocument printDoc = new PrintDocument();

            // A blank or whitespace-only name keeps the system default printer.
            if (0 != stPrinterName.Trim().CompareTo(""))
                printDoc.PrinterSettings.PrinterName = stPrinterName;

            // When the printer is not valid, nothing is printed and the streams stay open, so the
            // pages can still be printed or disposed later.
            if (!printDoc.PrinterSettings.IsValid)
            {
                 string msg = String.Format("Can't find printer \"{0}\".", stPrinterName);
            }
            else
            {
                 printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                 printDoc.Print();

                 // Printing closes the page files and clears the list, so calling Print again
                 // returns early until another Export runs.
                 Dispose() ;
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance. It holds the text that the next
        /// prnDoc_PrintPage call draws.
        /// </summary>
        private static string prnData = string.Empty;

        // No print dialog box and so forth.
        // it sends a string to a printer.
        // this version prints the from the default printer.
        // make sure the printer specifics are properly configured 
        // as needed for the label stock, landscape portrait, etc.
        // by setting the printer properties in the control panel manually.
        public bool SendStringToPrinter(string szString)
        {
            try
            {
                PrintDocument MyPrintDocument = new PrintDocument();
                string szPrinter = Convert.ToString(MyPrintDocument.PrinterSettings.PrinterName);

                // This exception is caught below, so the caller receives false instead of an
                // exception.
                if (String.IsNullOrEmpty(szPrinter))
                    throw new Exception("No default printer is set.Printing failed!");

                // The text must be stored before Print is called, because the handler reads it
                // during printing.
                prnData = szString;
                MyPrintDocument.PrintPage +=
                            new PrintPageEventHandler(prnDoc_PrintPage);

                MyPrintDocument.Print();
                return true;                
            }

            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Draws the whole string from the top-left corner in 10-point generic serif. HasMorePages
        /// is left at its default of false, so exactly one page is printed.
        /// </summary>
        private static void prnDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font ft = new Font(FontFamily.GenericSerif, 10);
            e.Graphics.DrawString(prnData, ft, Brushes.Black, 0.0f, 0.0f);

        }

        /// <summary>
        /// Closes every page stream and nulls the list; a second call finds null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams )
                    stream.Close();                
 
                m_streams = null;
            }
        }
    }    
}
