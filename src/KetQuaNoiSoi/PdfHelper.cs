/*
 * Converts a Word file to PDF through an installed Word via COM: open, export as PDF, then close
 * and quit even if a step throws.
 */
using word = Microsoft.Office.Interop.Word;
namespace KetQuaNoiSoi
{
    public class PdfHelper
    {
        public void ConvertWordToPDF(string wordFile, string pdfFile)
        {
            word.Application wordApp = new word.Application();
            word.Document doc = null;

            try
            {
                doc = wordApp.Documents.Open(wordFile);

                doc.ExportAsFixedFormat(
                    OutputFileName: pdfFile,
                    ExportFormat: word.WdExportFormat.wdExportFormatPDF
                );
            }
            finally
            {
                // Close(false) discards changes, so Word shows no save prompt.
                if (doc != null) doc.Close(false);
                wordApp.Quit();
            }
        }
    }
}
