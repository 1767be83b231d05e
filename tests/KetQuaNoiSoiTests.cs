/*
 * End-to-end xUnit tests of WordHelper, Form1, XmlHelper and LicenseHelper. They rely on
 * Template.docx and ViTri.xml in the working directory and on the soffice and pdftotext programs.
 * Parallel runs are turned off because the form test clears and fills the shared KetQua folder and
 * closes other open forms.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using KetQuaNoiSoi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class KetQuaNoiSoiTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own temporary folder.
    /// </summary>
    string thuMuc = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    string TaoAnh()
    {
        string path = Path.Combine(thuMuc, "anh.png");
        // A blank 600 x 300 image; the Word test expects it drawn at 150 x 75 pixels, so 150 *
        // 9525 = 1,428,750 EMU wide.
        using (var bmp = new Bitmap(600, 300)) bmp.Save(path);
        return path;
    }

    static Control Tim(Form form, string name) => form.Controls.Find(name, true)[0];

    [Fact]
    public void TaoWord_DienMauVaHinh()
    {
        // Hinh2 names a file that doesn't exist; the single-extent check below expects only Hinh1
        // to be placed.
        var data = new NoiSoiModel { Hinh1 = TaoAnh(), Hinh2 = Path.Combine(thuMuc, "khong_co.png") };
        var giaTri = typeof(NoiSoiModel).GetProperties().Where(p => !p.Name.StartsWith("Hinh")).ToList();
        foreach (var p in giaTri)
            p.SetValue(data, "Giá trị " + p.Name);
        string docx = Path.Combine(thuMuc, "ketqua.docx");

        new WordHelper().TaoWord("Template.docx", docx, data);

        using (var word = WordprocessingDocument.Open(docx, false))
        {
            var body = word.MainDocumentPart.Document.Body;
            foreach (var p in giaTri)
                Assert.Contains("Giá trị " + p.Name, body.InnerText);
            Assert.DoesNotContain("{", body.InnerText);
            var extent = Assert.Single(body.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent>());
            Assert.Equal(150 * 9525L, extent.Cx.Value);
            Assert.Equal(75 * 9525L, extent.Cy.Value);
        }
    }

    [Fact]
    public void Form1_btnIn_VietPdf()
    {
        string ketQua = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KetQua");
        // Cleared first so that Assert.Single sees only the PDF written by this click.
        if (Directory.Exists(ketQua)) Directory.Delete(ketQua, true);
        using (var form = new Form1())
        using (var timer = new Timer { Interval = 500 })
        {
            form.Show();
            Tim(form, "HoTen").Text = "Trần Thị Bình";
            Tim(form, "Hinh1").Text = TaoAnh();
            ((ComboBox)Tim(form, "ViTri1")).SelectedIndex = 0;
            ((ComboBox)Tim(form, "ViTri2")).SelectedIndex = 7;
            // Every 500 ms while the click runs, closes each open form other than the one under
            // test.
            timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close(); };
            timer.Start();
            ((Button)Tim(form, "btnIn")).PerformClick();
        }

        string pdf = Assert.Single(Directory.GetFiles(ketQua, "*.pdf"));
        // The "-" argument makes pdftotext write the text to standard output, which is read here
        // in full.
        var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
        string text = pdftotext.StandardOutput.ReadToEnd();
        Assert.Contains("Trần Thị Bình", text);
        Assert.Contains("Thực quản", text);
        Assert.Contains("Tá tràng", text);
    }

    [Fact]
    public void ViTri_DanhSachTuXml()
    {
        var sites = XDocument.Load("ViTri.xml").Descendants("ten_vi_tri").Select(x => x.Value).ToList();
        using (var form = new Form1())
            for (int i = 1; i <= 6; i++)
            {
                var cbo = (ComboBox)Tim(form, "ViTri" + i);
                Assert.Equal(sites, cbo.Items.Cast<string>());
                Assert.Equal(-1, cbo.SelectedIndex);
            }

        string path = Path.Combine(thuMuc, "ViTri.xml");
        // A site with no ten_vi_tri element still gives a table with that column, holding null in
        // the row.
        File.WriteAllText(path, "<DanhSachViTri><ViTri><ma_vi_tri>X</ma_vi_tri></ViTri></DanhSachViTri>");
        var dt = new XmlHelper().GetViTriFromXml(path);
        Assert.Equal("X", dt.Rows[0]["ma_vi_tri"]);
        Assert.True(dt.Rows[0].IsNull("ten_vi_tri"));
    }

    [Fact]
    public void CheckLicense_TuChoiOMayNay()
    {
        string message;
        DateTime expireDate;
        Assert.False(new LicenseHelper().CheckLicense(out message, out expireDate));
        Assert.Equal("Không kiểm tra được license!", message);
    }
}
