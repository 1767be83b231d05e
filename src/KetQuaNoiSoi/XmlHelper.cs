/*
 * Loads code/name pairs into a two-column DataTable, one row for each ViTri element at any depth;
 * a missing child element leaves a null cell.
 */
using System.Data;
using System.Xml.Linq;

namespace KetQuaNoiSoi
{
    class XmlHelper
    {
        public DataTable GetViTriFromXml(string path)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ma_vi_tri");
            dt.Columns.Add("ten_vi_tri");

            XDocument doc = XDocument.Load(path);

            foreach (var item in doc.Descendants("ViTri"))
            {
                dt.Rows.Add(
                    item.Element("ma_vi_tri")?.Value,
                    item.Element("ten_vi_tri")?.Value
                );
            }

            return dt;
        }
    }
}
