using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Net;
using System.IO;
using System.Security;
using System.Threading;

namespace LORDELIX
{
    /// <summary>
    /// Class thư viện chung cho toàn bộ dự án
    /// </summary>
    public static class clsCom
    {
        /// <summary> Thông báo không kết nối được tới máy chủ </summary>
        public const string server_false = "Kết nối máy chủ không thành công!";

        /// <summary> Thông báo đang tải dữ liệu </summary>
        public const string connect_server = "Kiểm tra kết nối máy chủ...";

        /// <summary> Câu hỏi đồng bộ dữ liệu </summary>
        public const string ques_sync = "Anh (chị) có muốn đồ bộ dữ liệu không?";

        /// <summary> Lỗi không có dữ liệu </summary>
        public const string notfoud_data = "Không có dữ liệu hoặc chưa chọn dữ liệu! ";

        /// <summary> Thông báo đang tải dữ liệu </summary>        
        public const string load_data = "Đang tải dữ liệu... ?";

        /// <summary> Thông báo chưa kết nối internet </summary>
        public const string internet_notconnect = "Chưa kết nối mạng internet! ";


        /// <summary> Kiểm tra địa chỉ web có hoạt động hay không?
        /// <para> purl: Đường dẫn web kiểm tra</para>
        /// <para> Hàm trả về true or false</para></summary>
        public static bool CheckLinks(string purl)
        {
            bool bCheck = false;
            Uri theURL;
            // The Uri is built outside the try, so a null or malformed address throws to the
            // caller instead of returning false.
            theURL = new Uri(purl);
            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(theURL);
            // Timeout is in milliseconds: 15000 means a server that does not answer within 15
            // seconds counts as not responding.
            myRequest.Timeout = 15000;
            try
            {
                // GetResponse throws a WebException for error statuses such as 404 or 500, so only
                // a successful answer reaches the true branch. The using block disposes the
                // response so the connection is released.
                using (HttpWebResponse theResponse = (HttpWebResponse)myRequest.GetResponse())
                {
                    bCheck = true;
                }
            }
            catch (Exception)
            {
                // Any failure, including timeout, DNS failure or an error status, is reported as
                // false.
                bCheck = false;
            }
            return bCheck;
        }


        /// <summary> Convert Image to byte
        /// <para> img: Ảnh cần chuyển đổi</para></summary>
        public static byte[] ConvertBitmapToByte(Image img)
        {
            // Returns null, not an empty array, when no image is given.
            byte[] bBitmap = null;
            if (img != null)
            {
                MemoryStream ms = new MemoryStream();
                // Saving as BMP gives uncompressed bytes, so the array grows with the pixel count
                // rather than the file size.
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                bBitmap = ms.ToArray();
                ms.Close();
            }

            return bBitmap;
        }


        /// <summary> Hàm thay thế chuỗi để nối chuỗi ',    ,' = ',' hoặc ',abc   ,' = ',abc,'</summary>
        /// <para> pChuoi: Chuỗi để thay thế</para>        
        public static string ReplaceString(string pChuoi)
        {
            string sReturn = "";
            if (pChuoi.Length > 0)
            {
                // Replace handles non-overlapping pairs only, so it is repeated until no pair is
                // left. For example ",,,," becomes ",," after one pass and "," after the next.
                while (pChuoi.Trim().Length > 0 && (pChuoi.Trim().Contains(",,") || pChuoi.Contains(" ,")))
                {
                    pChuoi = pChuoi.Replace(" ,", ",").Replace(",,", ",");
                }
                // After collapsing, at most one leading comma remains. For example ",a,,b,"
                // becomes ",a,b," and then "a,b,".
                if (pChuoi.Substring(0, 1) == ",") pChuoi = pChuoi.Remove(0, 1);
                // The trailing comma is looked for at the end-trimmed length. Continuing the example,
                // "a,b," has end-trimmed length 4, the character at index 3 is a comma, and the result
                // is "a,b".
                if (pChuoi.TrimEnd().Length > 0 && pChuoi.Substring(pChuoi.TrimEnd().Length - 1, 1) == ",") pChuoi = pChuoi.Remove(pChuoi.TrimEnd().Length - 1, 1);
            }
            sReturn = pChuoi;
            return sReturn;
        }



        /// <summary> Hàm đổi giá trị kiểu string sang kiểu double </summary>
        /// <para> Value: Chuối cân chuyển đổi </para>
        public static double getDouble(string Value)
        {
            double d = 0;
            try
            {
                // double.Parse uses the current culture, so the decimal separator depends on the
                // machine settings. Null, empty, non-numeric or out-of-range text all throw and
                // end up as 0.
                d = double.Parse(Value);
            }
            catch (Exception)
            {
                d = 0;
            }
            return d;
        }


        /// <summary> Hàm chuyển đổi kiểu Object sang kiểu Decimal  </summary>
        /// <para> value: Giá trị cần chuyển đổi  </para>
        /// <para> ilamtron: Số chữ số lẽ </para>
        public static decimal convertDecimal(object value, int ilamtron)
        {
            decimal d = 0;
            try
            {
                // A null value or text that is not a number throws and leaves 0. An ilamtron
                // outside 0 to 28 also makes Math.Round throw, so even a valid number then returns
                // 0. Math.Round on decimal rounds midpoints to even: 2.345 with 2 digits gives
                // 2.34, and 2.355 gives 2.36.
                d = Math.Round(decimal.Parse(value.ToString()), ilamtron);
            }
            catch
            {
            }

            return d;
        }


        /// <summary> Hàm chuyển đổi kiểu Object sang kiểu Int </summary>
        /// <para> value: Giá trị cần chuyển đổi</para>
        public static int convertInt(object value)
        {
            int i = 0;
            try
            {
                // Null is turned into an empty string, which fails to parse and yields 0. Text
                // with a fraction such as "12.5", or a value beyond the int range, also yields 0.
                i = int.Parse(value?.ToString() ?? "");

            }
            catch
            {
            }

            return i;
        }
    }

    /// <summary> Class xTables </summary>
    public class xTables
    {
        /// <summary> xTables </summary>
        public xTables() {}


        /// <summary> Tên schema </summary>
        public static string schema = "current.";


        /// <summary> Bảng cấu hình chương trình </summary>
        public static string system = schema + "system";

        /// <summary> Bảng bệnh nhân nội trú </summary>
        public static string bnnoitru = schema + "bnnoitru";


        /// <summary> Bảng thông tin người ký </summary>
        public static string ttcon = schema + "ttcon";


        /// <summary> Bảng phẫu thuật </summary>
        public static string phauthuat = schema + "phauthuat";


        /// <summary> Bảng phiếu đăng ký giường bệnh </summary>
        public static string psdangky = schema + "psdangky";


        /// <summary> Bảng phiếu phụ thu, phiếu hoàn trả </summary>
        public static string pshdxn = schema + "pshdxn";


        /// <summary> Bảng số lượng thuốc tồn kho </summary>
        public static string pstonkho = schema + "pstonkho";


        /// <summary> Bảng chỉ định dịch vụ </summary>
        public static string chidinhcls = schema + "chidinhcls";

        
        /// <summary> Bảng quá trình điều trị </summary>
        public static string qtdieutri = schema + "qtdieutri";

        
        /// <summary> Bảng thẻ kho thuốc </summary>
        public static string thangkt = schema + "thangkt";


        /// <summary> Bảng chuyển phòng </summary>
        public static string chuyenphong = schema + "chuyenphong";


        /// <summary> Bảng bảng kê viện phí </summary>
        public static string congno = schema + "congno";


        /// <summary> Bảng thu chi </summary>
        public static string thuchi = schema + "thuchi";


        /// <summary> Bảng nhật ký thao tác </summary>
        public static string nhatky = schema + "nhatky";


        /// <summary> Bảng chứng từ </summary>
        public static string chungtu = schema + "chungtu";

        /// <summary> Bảng danh mục phiếu sử dụng </summary>
        public static string dmhsba = schema + "dmhsba";
        
        /// <summary> Bảng danh mục bệnh nhân </summary>
        public static string dmbenhnhan = schema + "dmbenhnhan";


        /// <summary> Bảng danh mục đối tượng </summary>
        public static string dmdoituong = schema + "dmdoituong";

        
        /// <summary> Bảng danh mục đơn vị </summary>
        public static string dmdonvi = schema + "dmdonvi";


        /// <summary> Bảng danh mục nhân viên </summary>
        public static string dmnhanvien = schema + "dmnhanvien";


        /// <summary> Bảng danh mục bệnh viện </summary>
        public static string dmbenhvien = schema + "dmbenhvien";


        /// <summary> Bảng danh mục xử trí </summary>
        public static string dmxutri = schema + "dmxutri";


        /// <summary> Bảng danh mục thuốc </summary>
        public static string dmthuoc = schema + "dmthuoc";


        /// <summary> Bảng danh mục hóa chất </summary>
        public static string dmcls = schema + "dmcls";

        
        /// <summary> Bảng danh mục phương thức vận chuyển </summary>
        public static string dmppvc = schema + "dmppvc";
        
        
        /// <summary> Bảng chức vụ </summary>
        public static string dmchucvu = schema + "dmchucvu";

        /// <summary> Bảng danh mục Giới tính </summary>
        public static string dmgioitinh = schema + "dmgioitinh";
        
        
        /// <summary> Danh mục giường bệnh </summary>
        public static string dmgiuongbenh = schema + "dmgiuongbenh";

        /// <summary> Danh mục kho </summary>
        public static string dmloaikhoql = schema + "dmloaikhoql";

        /// <summary> Bảng danh mục nhóm </summary>
        public static string dmnhomsp = schema + "dmnhomsp";


        /// <summary> Bảng phiếu biên bản tử vong </summary>
        public static string pstuvong = schema + "pstuvong";


        /// <summary> Bảng nguyên nhân tử vong </summary>
        public static string psnguyennhantv = schema + "psnguyennhantv";
    }
}
