/*
 * Builds a data-entry window and turns what is entered into a Word file and a PDF. Controls are
 * named after NoiSoiModel properties, so the print handler can copy each control's text into the
 * model by name before WordHelper fills Template.docx and PdfHelper converts the result.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace KetQuaNoiSoi
{
    public class Form1 : Form
    {
        /// <summary>
        /// Base directory of the program, not the working directory; ViTri.xml, Template.docx and
        /// the KetQua output folder are resolved against it.
        /// </summary>
        string thuMuc = AppDomain.CurrentDomain.BaseDirectory;
        TableLayoutPanel bang = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true };

        public Form1()
        {
            Text = "Kết quả nội soi";
            Width = 800;
            Height = 750;
            Controls.Add(bang);

            // Each entry is "Name:label"; the part before the colon must equal a NoiSoiModel
            // property name for its value to reach the report.
            foreach (string o in new[] { "HoTen:Họ tên", "NamSinh:Năm sinh", "Gioi:Giới", "DiaChi:Địa chỉ", "DienThoai:Điện thoại",
                "Nghe:Nghề nghiệp", "TrieuChung:Triệu chứng", "LanKham:Lần khám", "SoBH:Số BHYT", "MoTa:Mô tả",
                "KetLuan:Kết luận", "ChanDoan:Chẩn đoán", "HuongDieuTri:Hướng điều trị", "LoiDan:Lời dặn" })
            {
                string[] ten = o.Split(':');
                ThemDong(ten[1], new TextBox { Name = ten[0], Width = 500 });
            }

            DataTable viTri = new XmlHelper().GetViTriFromXml(Path.Combine(thuMuc, "ViTri.xml"));
            for (int i = 1; i <= 6; i++)
            {
                var hinh = new TextBox { Name = "Hinh" + i, Width = 300 };
                var chon = new Button { Text = "Chọn ảnh" };
                chon.Click += (s, e) =>
                {
                    using (var dlg = new OpenFileDialog { Filter = "Ảnh|*.jpg;*.jpeg;*.png;*.bmp;*.gif" })
                        if (dlg.ShowDialog() == DialogResult.OK) hinh.Text = dlg.FileName;
                };
                var cbo = new ComboBox { Name = "ViTri" + i, DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                cbo.Items.AddRange(viTri.Rows.Cast<DataRow>().Select(r => r["ten_vi_tri"]).ToArray());
                ThemDong("Hình " + i, hinh, chon, cbo);
            }

            var btnIn = new Button { Name = "btnIn", Text = "In" };
            btnIn.Click += btnIn_Click;
            ThemDong("", btnIn);
        }

        void ThemDong(string nhan, params Control[] controls)
        {
            bang.Controls.Add(new Label { Text = nhan, AutoSize = true, Anchor = AnchorStyles.Left });
            foreach (var c in controls) bang.Controls.Add(c);
            // Stretches the last control over the cells left in the row: with four columns and one
            // control it spans 4 - 1 = 3, so label and control fill the row; with three controls
            // it spans 1.
            bang.SetColumnSpan(controls.Last(), bang.ColumnCount - controls.Length);
        }

        void btnIn_Click(object sender, EventArgs e)
        {
            var data = new NoiSoiModel();
            foreach (var p in typeof(NoiSoiModel).GetProperties())
            {
                // Searches nested controls too, since every input sits inside the table panel; for
                // a drop-down-list combo the text is the selected site, or empty when none is
                // chosen.
                Control[] c = Controls.Find(p.Name, true);
                if (c.Length > 0) p.SetValue(data, c[0].Text);
            }
            // One timestamp serves both the printed date and the file name, so the two always
            // agree.
            DateTime bayGio = DateTime.Now;
            data.NgayIn = bayGio.ToString("dd/MM/yyyy");

            string ketQua = Path.Combine(thuMuc, "KetQua");
            Directory.CreateDirectory(ketQua);
            string ten = Path.Combine(ketQua, "KetQua_" + bayGio.ToString("yyyyMMdd_HHmmss"));
            new WordHelper().TaoWord(Path.Combine(thuMuc, "Template.docx"), ten + ".docx", data);
            new PdfHelper().ConvertWordToPDF(ten + ".docx", ten + ".pdf");
            MessageBox.Show(ten + ".pdf");
        }
    }
}
