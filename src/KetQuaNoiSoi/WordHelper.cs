/*
 * Fills a Word template from a NoiSoiModel using DocX and saves the result to output. Text keys
 * such as {HoTen} are replaced throughout the document. Each {HinhN} is cleared from its
 * paragraph, and if the path names an existing file the image is appended there, scaled to fit
 * within 150 by 100. Keys must match the template exactly, including the lowercase {vitriN} and
 * {mota}.
 */
using System;
using System.IO;
using System.Linq;
using Xceed.Document.NET;
using Xceed.Words.NET;
namespace KetQuaNoiSoi
{
    public class WordHelper
    {
        public void TaoWord(string template, string output, NoiSoiModel data)
        {
            var doc = DocX.Load(template);

            // These first nine calls pass values straight through; the later ones go through
            // Replace, which turns null into an empty string.
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{HoTen}", NewValue = data.HoTen });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{NamSinh}", NewValue = data.NamSinh });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{Gioi}", NewValue = data.Gioi });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{DiaChi}", NewValue = data.DiaChi });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{DienThoai}", NewValue = data.DienThoai });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{Nghe}", NewValue = data.Nghe });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{TrieuChung}", NewValue = data.TrieuChung });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{LanKham}", NewValue = data.LanKham });
            doc.ReplaceText(new StringReplaceTextOptions { SearchValue = "{SoBH}", NewValue = data.SoBH });

            // Images go in before the site labels and the remaining text fields are replaced, so the
            // placeholders are still intact when paragraphs are searched.
            InsertImage(doc, "{Hinh1}", data.Hinh1);
            InsertImage(doc, "{Hinh2}", data.Hinh2);
            InsertImage(doc, "{Hinh3}", data.Hinh3);
            InsertImage(doc, "{Hinh4}", data.Hinh4);
            InsertImage(doc, "{Hinh5}", data.Hinh5);
            InsertImage(doc, "{Hinh6}", data.Hinh6);

            Replace(doc, "{vitri1}", data.ViTri1);
            Replace(doc, "{vitri2}", data.ViTri2);
            Replace(doc, "{vitri3}", data.ViTri3);
            Replace(doc, "{vitri4}", data.ViTri4);
            Replace(doc, "{vitri5}", data.ViTri5);
            Replace(doc, "{vitri6}", data.ViTri6);

            Replace(doc, "{mota}", data.MoTa);
            Replace(doc, "{ketluan}", data.KetLuan);
            Replace(doc, "{ChanDoan}", data.ChanDoan);
            Replace(doc, "{HuongDieuTri}", data.HuongDieuTri);
            Replace(doc, "{LoiDan}", data.LoiDan);
            Replace(doc, "{NgayIn}", data.NgayIn);

            doc.SaveAs(output);
        }

        /// <summary>
        /// Applies one document-wide replacement, substituting an empty string when value is null.
        /// </summary>
        private void Replace(DocX doc, string key, string value)
        {
            doc.ReplaceText(new StringReplaceTextOptions
            {
                SearchValue = key,
                NewValue = value ?? ""
            });
        }

        private void InsertImage(DocX doc, string placeholder, string path)
        {
            // Every paragraph containing the placeholder gets its own copy of the image.
            foreach (var p in doc.Paragraphs)
            {
                if (p.Text.Contains(placeholder))
                {
                    // The key is removed even when no image follows, so a missing file leaves a
                    // blank spot.
                    p.ReplaceText(new StringReplaceTextOptions
                    {
                        SearchValue = placeholder,
                        NewValue = ""
                    });

                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        // AddImage embeds the file; System.Drawing opens it separately only to
                        // read its pixel size, and the using block releases that handle.
                        var img = doc.AddImage(path);

                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
                        {
                            // 🔥 THU NHỎ ẢNH
                            float maxWidth = 150;
                            float maxHeight = 100;

                            // The tighter limit wins: 600x300 gives min(0.25, 0.333) = 0.25, so
                            // 150x75. A 75x50 image gives 2 and is enlarged to 150x100.
                            float scale = Math.Min(maxWidth / image.Width, maxHeight / image.Height);

                            // The int cast truncates, so 99.9 becomes 99.
                            int newWidth = (int)(image.Width * scale);
                            int newHeight = (int)(image.Height * scale);

                            var pic = img.CreatePicture();
                            pic.Width = newWidth;
                            pic.Height = newHeight;

                            // Centers the whole paragraph; the picture goes after any text left in
                            // it.
                            p.Alignment = Alignment.center;
                            p.AppendPicture(pic);
                        }
                    }
                }
            }
        }
    }
}
