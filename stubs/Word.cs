// Stand-in for Microsoft Word's interop (Microsoft.Office.Interop.Word), a host program that can't run
// here: only what PdfHelper calls, with the PDF export handed to LibreOffice (soffice --headless).
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF = 17 }

    public class Application
    {
        public Documents Documents { get; } = new Documents();

        /// <summary>
        /// Does nothing here, whereas Word's Quit closes the Word application.
        /// </summary>
        public void Quit() { }
    }

    public class Documents
    {
        public Document Open(string FileName) => new Document { fileName = FileName };
    }

    public class Document
    {
        internal string fileName;

        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat)
        {
            string outDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string pdf = Path.Combine(outDir, Path.GetFileNameWithoutExtension(fileName) + ".pdf");
            using (var soffice = Process.Start(new ProcessStartInfo("soffice",
                "--headless --convert-to pdf --outdir \"" + outDir + "\" \"" + fileName + "\"") { UseShellExecute = false }))
                soffice.WaitForExit();
            if (!File.Exists(pdf)) throw new IOException("LibreOffice could not convert " + fileName + " to PDF");
            File.Copy(pdf, OutputFileName, true);
            Directory.Delete(outDir, true);
        }

        /// <summary>
        /// Does nothing and ignores SaveChanges, unlike Word, which closes the document.
        /// </summary>
        public void Close(object SaveChanges) { }
    }
}
