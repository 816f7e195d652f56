/*
 * Prints reports and plain text through the Reporting class and checks each job by the new PDF
 * file the PDF printer leaves in the user's PDF folder. PrintedPdf notes the PDFs already present,
 * runs the print action, then polls for a new one. The sales tests reuse it for the receipt.
 * Membership in the "printer" collection makes xUnit run these tests one after another, not in
 * parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Shops.Tests
{
    [Collection("printer")]
    public class ReportingTests
    {
        /// <summary>
        /// The PDF printer writes each job into the printing user's PDF folder: runs the printing
        /// and waits for the new file there.
        /// </summary>
        public static string PrintedPdf(Action print)
        {
            // Without HOME the folder is taken under /root. If the folder does not exist yet, the
            // snapshot is empty and polling keeps looking until it appears.
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF"));
            string[] before = dir.Exists ? dir.GetFiles("*.pdf").Select(f => f.Name).ToArray() : new string[0];
            print();
            // The Sleep sits in the loop's step, so the first check runs at once. The wait lasts
            // at most 60 × 0.5 s = 30 s before null is returned.
            for (int i = 0; i < 60; i++, Thread.Sleep(500))
            {
                dir.Refresh();
                // Files are told apart by name only: any PDF whose name was not in the snapshot
                // counts as the new job.
                string st = dir.Exists ? dir.GetFiles("*.pdf").Select(f => f.FullName).FirstOrDefault(f => !before.Contains(Path.GetFileName(f))) : null;
                if (st != null)
                    return st;
            }
            return null;
        }

        private static string NewFolder()
        {
            return Db.NewXmlFolder("reports");
        }

        [Fact]
        public void AReportIsExportedThenPrintedToPdf()
        {
            string stFolder = NewFolder();
            string stReport = Path.Combine(stFolder, "Test.rdlc");
            File.WriteAllText(stReport, "<Report/>");
            LocalReport report = new LocalReport();
            report.ReportPath = stReport;
            Reporting.Reporting r = new Reporting.Reporting();
            r.TargetPath = stFolder;

            Assert.NotNull(PrintedPdf(() => r.PrintReport(report)));
            // The first exported page is expected beside the report, named from Test.rdlc with _1
            // added.
            Assert.True(File.Exists(Path.Combine(stFolder, "Test_1.emf")));

            // Exported and printed again, the new export prints from its first page.
            Assert.NotNull(PrintedPdf(() => { r.Export(report); r.Print(); }));
        }

        [Fact]
        public void AMissingReportFileIsAnError()
        {
            LocalReport report = new LocalReport();
            report.ReportPath = Path.Combine(NewFolder(), "None.rdlc");

            Assert.Throws<FileNotFoundException>(() => new Reporting.Reporting().PrintReport(report));
        }

        [Fact]
        public void AHebrewLineIsPrinted()
        {
            bool bPrinted = false;
            string stPdf = PrintedPdf(() => bPrinted = new Reporting.Reporting().SendStringToPrinter("שלום עולם"));

            Assert.True(bPrinted);
            Assert.NotNull(stPdf);
        }
    }
}
