using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LibraryApp
{
    public static class ClsCommon
    {
        /// <summary>The picture as PNG bytes (null for no picture).</summary>
        public static byte[] ConvertImageToByte(Image image)
        {
            if (image == null) return null;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>A one-row table "chuky" whose column "chuky" holds the signature picture, for a report to bind.</summary>
        public static DataTable ImageChuKy(byte[] image)
        {
            return ImageChuKy(image, "chuky", "chuky");
        }

        public static DataTable ImageChuKy(byte[] image, string tableName, string column)
        {
            var dt = new DataTable(tableName);
            dt.Columns.Add(column, typeof(byte[]));
            dt.Rows.Add(new object[] { (object)image ?? System.DBNull.Value });
            return dt;
        }
    }
}
