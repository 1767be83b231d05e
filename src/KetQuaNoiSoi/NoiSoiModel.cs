/*
 * Holds one report's values as plain strings, which WordHelper.TaoWord copies into matching
 * template placeholders; nothing here checks or formats them.
 */
namespace KetQuaNoiSoi
{
    public class NoiSoiModel
    {
        public string HoTen { get; set; }
        public string NamSinh { get; set; }
        public string Gioi { get; set; }
        public string DiaChi { get; set; }

        /// <summary>
        /// Each HinhN is an image file path for {HinhN}; a null, empty or nonexistent path only
        /// clears the placeholder.
        /// </summary>
        public string Hinh1 { get; set; }
        public string Hinh2 { get; set; }
        public string Hinh3 { get; set; }
        public string Hinh4 { get; set; }
        public string Hinh5 { get; set; }
        public string Hinh6 { get; set; }

        /// <summary>
        /// Each ViTriN fills the lowercase {vitriN} key; null becomes an empty string.
        /// </summary>
        public string ViTri1 { get; set; }
        public string ViTri2 { get; set; }
        public string ViTri3 { get; set; }
        public string ViTri4 { get; set; }
        public string ViTri5 { get; set; }
        public string ViTri6 { get; set; }

        public string MoTa { get; set; }
        public string KetLuan { get; set; }
        /// <summary>
        /// Inserted exactly as stored, so any date formatting happens before it is set.
        /// </summary>
        public string NgayIn { get; set; }
        public string DienThoai { get; set; }
        public string Nghe { get; set; }
        public string TrieuChung { get; set; }
        public string LanKham { get; set; }
        public string SoBH { get; set; }
        public string ChanDoan { get; set; }
        public string LoiDan { get; set; }
        public string HuongDieuTri { get; set; }
    }
}
