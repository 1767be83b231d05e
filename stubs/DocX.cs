// Stand-in for Xceed's DocX (Xceed.Words.NET, Xceed.Document.NET), which is not served here: only
// what WordHelper calls, with the file work handed to DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xceed.Document.NET;

namespace Xceed.Document.NET
{
    public enum Alignment { center }

    public class StringReplaceTextOptions
    {
        public string SearchValue { get; set; }
        public string NewValue { get; set; }
    }

    public class Image
    {
        internal string id, path;

        /// <summary>
        /// Width and Height are copied from the image's pixel size into plain properties that are
        /// read only when AppendPicture runs; in Xceed's DocX, resizing a Picture changes its
        /// drawing in the document.
        /// </summary>
        public Picture CreatePicture()
        {
            using (var image = System.Drawing.Image.FromFile(path))
                return new Picture { id = id, Width = image.Width, Height = image.Height };
        }
    }

    public class Picture
    {
        internal string id;
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class Paragraph
    {
        internal W.Paragraph p;

        public string Text => string.Concat(p.Descendants<W.Text>().Select(t => t.Text));

        public Alignment Alignment
        {
            set
            {
                if (p.ParagraphProperties == null) p.PrependChild(new W.ParagraphProperties());
                p.ParagraphProperties.Justification = new W.Justification { Val = new W.JustificationValues(value.ToString()) };
            }
        }

        // The search runs over the paragraph's whole text, so a value that Word split over several
        // runs is found too; the new text goes into the run where the match starts.
        public void ReplaceText(StringReplaceTextOptions options)
        {
            string moi = options.NewValue ?? "";
            int tu = 0, i;
            while ((i = Text.IndexOf(options.SearchValue, tu, StringComparison.Ordinal)) >= 0)
            {
                int viTri = 0, conLai = options.SearchValue.Length;
                foreach (var t in p.Descendants<W.Text>().ToList())
                {
                    int dai = t.Text.Length;
                    if (conLai > 0 && viTri + dai > i)
                    {
                        int k = Math.Max(i - viTri, 0), n = Math.Min(conLai, dai - k);
                        t.Text = t.Text.Substring(0, k) + (conLai == options.SearchValue.Length ? moi : "") + t.Text.Substring(k + n);
                        t.Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;
                        conLai -= n;
                    }
                    viTri += dai;
                }
                tu = i + moi.Length;
            }
        }

        public void AppendPicture(Picture picture)
        {
            long cx = picture.Width * 9525L, cy = picture.Height * 9525L;
            p.AppendChild(new W.Run(string.Format(MauHinh, cx, cy, p.Ancestors<W.Body>().First().Descendants<W.Drawing>().Count() + 1, picture.id)));
        }

        const string MauHinh = "<w:r xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:drawing>"
            + "<wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"><wp:extent cx=\"{0}\" cy=\"{1}\"/><wp:docPr id=\"{2}\" name=\"Hinh{2}\"/>"
            + "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">"
            + "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:nvPicPr><pic:cNvPr id=\"{2}\" name=\"Hinh{2}\"/><pic:cNvPicPr/></pic:nvPicPr>"
            + "<pic:blipFill><a:blip r:embed=\"{3}\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
            + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm><a:prstGeom prst=\"rect\"/></pic:spPr></pic:pic>"
            + "</a:graphicData></a:graphic></wp:inline></w:drawing></w:r>";
    }
}

namespace Xceed.Words.NET
{
    public class DocX
    {
        WordprocessingDocument word;

        // The template is read into memory, so the file itself is left unchanged.
        public static DocX Load(string path)
        {
            var stream = new MemoryStream();
            byte[] bytes = File.ReadAllBytes(path);
            stream.Write(bytes, 0, bytes.Length);
            return new DocX { word = WordprocessingDocument.Open(stream, true) };
        }

        public List<Paragraph> Paragraphs =>
            word.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p => new Paragraph { p = p }).ToList();

        /// <summary>
        /// Only paragraphs of the main body are searched here, whereas DocX also replaces text in
        /// headers and footers.
        /// </summary>
        public void ReplaceText(StringReplaceTextOptions options)
        {
            foreach (var p in Paragraphs) p.ReplaceText(options);
        }

        public Image AddImage(string path)
        {
            var part = word.MainDocumentPart.AddImagePart("image/" + Path.GetExtension(path).TrimStart('.').ToLower().Replace("jpg", "jpeg"));
            using (var file = File.OpenRead(path)) part.FeedData(file);
            return new Image { id = word.MainDocumentPart.GetIdOfPart(part), path = path };
        }

        public void SaveAs(string path)
        {
            word.Clone(path).Dispose();
        }
    }
}
