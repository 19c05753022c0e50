/*
 * Prepares, signs and sends death-notice records for the rows of the form's table dtThongTinGBT.
 * KySoVNPT fills an XML template with one row, has objVNPT sign it with credentials read from a
 * per-account file, and stores the signed file as base64. Base64Xml stores the same fields as
 * unsigned base64 XML instead. Both write through objGiayBaoTu.UpdateSignData keyed by the row's
 * mabn, and on failure set the shared fields check to false and kiemtra to true. The send button
 * first runs KiemTraCTS so that every checked row already has signdata, then takes one token and
 * posts the checked rows, while the other handlers keep code text boxes and combos in step, return
 * checked rows to the unsent list and dispose the designer components.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.DAL;
using Status;
using Janus.Windows.GridEX;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Janus.Windows.UI.Tab;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayBaoTu : Form
    {
        /// <summary>
        /// Escapes the XML-special characters &lt;, &gt;, &amp;, " and ' so a field value cannot
        /// break the hand-built markup in Base64Xml; for example "A &amp; B" becomes "A &amp;amp;
        /// B". Every caller here passes a non-null string, since each value either goes through ??
        /// "" or starts as "".
        /// </summary>
        private static string Esc(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Signs row i of dtThongTinGBT. It fills the template's first GIAYBAOTU element, saves the
        /// result to CKSFOLDER/XmlGiayChungTu.xml, has objVNPT sign that file into the
        /// HSDLGBT/CHUKYDONVI node, and stores the base64 of CKSFOLDER/temp.xml as the row's sign
        /// data. The credential file is chosen by the field taikhoan.
        /// </summary>
        public void KySoVNPT(int i, string tk)
        {
            // When kyso is 0, signing is off: chukyso is cleared, and the method returns before
            // any file is loaded or written.
            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");
                return;
            }
            // Loading the template again on each call means every row starts from the same blank
            // layout; the shared field xmldoc is overwritten each time.
            xmldoc = XDocument.Load(URL_XML_FILE_GBT);
            XElement workElement = xmldoc.Descendants("GIAYBAOTU").First();
            String ngaysinh = "";
            String ngaycap = "";
            String ngaygiovv = "";
            String ngaytv = "";
            String ngaygcapgiaybt = "";

            // These dates are copied without the empty checks that Base64Xml makes, so a missing
            // date is written as an empty element.
            ngaysinh = dtThongTinGBT.Rows[i]["ngay_sinh"].ToString();
            ngaycap = dtThongTinGBT.Rows[i]["ngaycap"].ToString();
            ngaygiovv = dtThongTinGBT.Rows[i]["ngaygiovv"].ToString();
            ngaytv = dtThongTinGBT.Rows[i]["ngaytv"].ToString();
            ngaygcapgiaybt = dtThongTinGBT.Rows[i]["ngay_capgiaybt"].ToString();

            string MA_GBT = dtThongTinGBT.Rows[i]["magbt"]?.ToString() ?? "";
            string MA_BN = dtThongTinGBT.Rows[i]["mabn"]?.ToString() ?? "";

            string MA_HSBA = dtThongTinGBT.Rows[i]["mahsba"]?.ToString() ?? "";
            string HO_TEN = dtThongTinGBT.Rows[i]["hoten"]?.ToString() ?? "";
            string NGAY_SINH = ngaysinh;

            string GIOI_TINH = dtThongTinGBT.Rows[i]["gioitinh"]?.ToString() ?? "";
            // A stored gender of "0" is written as "2". Any other value, including "1" or an empty
            // string, is written as stored.
            if (dtThongTinGBT.Rows[i]["gioitinh"].ToString().Equals("0"))
            {
                GIOI_TINH = "2";
            }

            string MA_THE = dtThongTinGBT.Rows[i]["mathe"]?.ToString() ?? "";
            string MA_DANTOC = dtThongTinGBT.Rows[i]["madantoc"]?.ToString() ?? "";
            string MA_QUOCTICH = dtThongTinGBT.Rows[i]["maquoctich"]?.ToString() ?? "";

            string DCHI_THUONGTRU = dtThongTinGBT.Rows[i]["dchithuongtru"]?.ToString() ?? "";
            string MATINH_THUONGTRU = dtThongTinGBT.Rows[i]["matinhthuongtru"]?.ToString() ?? "";
            string MAHUYEN_THUONGTRU = dtThongTinGBT.Rows[i]["mahuyenthuongtru"]?.ToString() ?? "";
            string MAXA_THUONGTRU = dtThongTinGBT.Rows[i]["maxathuongtru"]?.ToString() ?? "";

            string DCHI_HIENTAI = dtThongTinGBT.Rows[i]["diachihientai"]?.ToString() ?? "";
            string MATINH_HIENTAI = dtThongTinGBT.Rows[i]["matinhhientai"]?.ToString() ?? "";
            string MAHUYEN_HIENTAI = dtThongTinGBT.Rows[i]["mahuyenhientai"]?.ToString() ?? "";
            string MAXA_HIENTAI = dtThongTinGBT.Rows[i]["maxahientai"]?.ToString() ?? "";

            string LOAI_GIAYTO = dtThongTinGBT.Rows[i]["loaigiayto"]?.ToString() ?? "";
            string SO_GIAYTO = dtThongTinGBT.Rows[i]["sogiayto"]?.ToString() ?? "";
            string NGAY_CAP = ngaycap;
            string NOI_CAP = dtThongTinGBT.Rows[i]["noicap"]?.ToString() ?? "";

            string NGAYGIO_VV = ngaygiovv;
            string NGAY_TV = ngaytv;
            string TINH_TRANG_TV = dtThongTinGBT.Rows[i]["tinhtrangtv"]?.ToString() ?? "";
            string NGUYENNHAN_TV = dtThongTinGBT.Rows[i]["nguyennhantv"]?.ToString() ?? "";

            string NGUOI_GHIGIAY = dtThongTinGBT.Rows[i]["nguoighigiay"]?.ToString() ?? "";
            string NGUOI_THANTHICH = dtThongTinGBT.Rows[i]["nguoithanthich"]?.ToString() ?? "";
            string TTRUONG_DVI = dtThongTinGBT.Rows[i]["ttruongdvi"]?.ToString() ?? "";
            string SO_BAOTU = dtThongTinGBT.Rows[i]["sobaotu"]?.ToString() ?? "";

            string QUYEN_SO = dtThongTinGBT.Rows[i]["quyenso"]?.ToString() ?? "";
            string NGAY_CAPGIAYBT = ngaygcapgiaybt;
            string SO_BAOTU_BD = dtThongTinGBT.Rows[i]["sobaotubd"]?.ToString() ?? "";
            string QUYEN_SO_BD = dtThongTinGBT.Rows[i]["quyensobd"]?.ToString() ?? "";

            string MACSKCB = dtThongTinGBT.Rows[i]["macskcb"]?.ToString() ?? "";
            string DIACHI_CSKCB = dtThongTinGBT.Rows[i]["diachicskcb"]?.ToString() ?? "";

            // Element returns null for a name the template lacks, so each of these names must
            // exist under GIAYBAOTU, or the assignment throws NullReferenceException.
            workElement.Element("MA_GBT").Value = MA_GBT;
            workElement.Element("MA_BN").Value = MA_BN;
            workElement.Element("MA_HSBA").Value = MA_HSBA;
            workElement.Element("HO_TEN").Value = HO_TEN;
            workElement.Element("NGAY_SINH").Value = NGAY_SINH;
            workElement.Element("GIOI_TINH").Value = GIOI_TINH;
            workElement.Element("MA_THE").Value = MA_THE;
            workElement.Element("MA_DANTOC").Value = MA_DANTOC;
            workElement.Element("MA_QUOCTICH").Value = MA_QUOCTICH;
            workElement.Element("DCHI_THUONGTRU").Value = DCHI_THUONGTRU;
            workElement.Element("MATINH_THUONGTRU").Value = MATINH_THUONGTRU;
            workElement.Element("MAHUYEN_THUONGTRU").Value = MAHUYEN_THUONGTRU;
            workElement.Element("MAXA_THUONGTRU").Value = MAXA_THUONGTRU;
            workElement.Element("DCHI_HIENTAI").Value = DCHI_HIENTAI;
            workElement.Element("MATINH_HIENTAI").Value = MATINH_HIENTAI;
            workElement.Element("MAHUYEN_HIENTAI").Value = MAHUYEN_HIENTAI;
            workElement.Element("MAXA_HIENTAI").Value = MAXA_HIENTAI;

            workElement.Element("LOAI_GIAYTO").Value = LOAI_GIAYTO;
            workElement.Element("SO_GIAYTO").Value = SO_GIAYTO;
            workElement.Element("NGAY_CAP").Value = NGAY_CAP;
            workElement.Element("NOI_CAP").Value = NOI_CAP;
            workElement.Element("NGAYGIO_VV").Value = NGAYGIO_VV;
            workElement.Element("NGAY_TV").Value = NGAY_TV;
            workElement.Element("TINH_TRANG_TV").Value = TINH_TRANG_TV;
            workElement.Element("NGUYENNHAN_TV").Value = NGUYENNHAN_TV;
            workElement.Element("NGUOI_GHIGIAY").Value = NGUOI_GHIGIAY;
            workElement.Element("NGUOI_THANTHICH").Value = NGUOI_THANTHICH;
            workElement.Element("TTRUONG_DVI").Value = TTRUONG_DVI;
            workElement.Element("SO_BAOTU").Value = SO_BAOTU;
            workElement.Element("QUYEN_SO").Value = QUYEN_SO;
            workElement.Element("NGAY_CAPGIAYBT").Value = NGAY_CAPGIAYBT;
            workElement.Element("SO_BAOTU_BD").Value = SO_BAOTU_BD;
            workElement.Element("QUYEN_SO_BD").Value = QUYEN_SO_BD;
            workElement.Element("MACSKCB").Value = MACSKCB;
            workElement.Element("DIACHI_CSKCB").Value = DIACHI_CSKCB;

            // The path is relative, so CKSFOLDER is resolved against the process's current
            // directory. The same applies to the credential file and temp.xml below.
            xmldoc.Save(@"CKSFOLDER/XmlGiayChungTu.xml");


            // The first root element of CKSFOLDER/<taikhoan>.xml holds five base64-encoded values.
            // Each is decoded with objGiayBaoTu.Base64Decode before being passed to the signer.
            xmluser = XDocument.Load(@"CKSFOLDER/" + taikhoan + ".xml");
            XElement user = xmluser.Descendants("root").First();

            VNPT objVNPT = new VNPT();

            string user_secret = objGiayBaoTu.Base64Decode(user.Element("user_secret").Value);
            string client_secret = objGiayBaoTu.Base64Decode(user.Element("client_secret").Value);
            string client_id = objGiayBaoTu.Base64Decode(user.Element("client_id").Value);
            string uid = objGiayBaoTu.Base64Decode(user.Element("uid").Value);
            string password = objGiayBaoTu.Base64Decode(user.Element("password").Value);

            // The signer gets the saved file's path and the target HSDLGBT/CHUKYDONVI, which is
            // the template's signature node. Only a non-empty returned string is treated as
            // success.
            string status = objVNPT.VNPT_XML_CTS(@"CKSFOLDER/XmlGiayChungTu.xml", user_secret, client_id, client_secret, uid, password, "HSDLGBT/CHUKYDONVI");
            if (!status.Equals("") && !status.Equals(null) && status != null)
            {
                // The stored bytes come from CKSFOLDER/temp.xml, not from XmlGiayChungTu.xml.
                bool updated = objGiayBaoTu.UpdateSignData(dtThongTinGBT.Rows[i]["mabn"]?.ToString() ?? "", System.Convert.ToBase64String(System.IO.File.ReadAllBytes("CKSFOLDER/temp.xml")));
                // CreateGBTXML runs after the update whether the update succeeded or not.
                CreateGBTXML();
                if (!updated)
                {
                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"]?.ToString());
                    check = false;
                    kiemtra = true;
                }
            }
            else
            {
                // With no return value, a failure is reported only through the message and the
                // fields check and kiemtra.
                MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"]?.ToString());
                check = false;
                kiemtra = true;
            }
        }
        /// <summary>
        /// Sends the checked rows. Nothing is posted unless KiemTraCTS passes; one token is then
        /// used for the whole batch, and each checked row's signdata is posted with its macskcb.
        /// </summary>
        private void cbButton_ButtonEvtPrint_click(object sender, EventArgs e)
        {
            bool check = KiemTraCTS();
            if (check)
            {
                DHThongTin objDHThongTin = new DHThongTin(objGetTS);
                string tokenresponse = objDHThongTin.GetToken(taikhoan_bv, matkhau_bv, objDHThongTin.Url("/api/token/take"));

                // GetToken's reply is split on '/': the first part is the token and the second its
                // id. A reply without '/' makes tokengiatri[1] throw IndexOutOfRangeException.
                string[] tokengiatri = tokenresponse.Split(new char[] { '/' });
                string token = tokengiatri[0];
                string token_id = tokengiatri[1];

                // statusSend ends as the result of the last row posted. If no row is checked it
                // stays false, and the failure message is shown.
                bool statusSend = false;
                for (int i = 0; i < dtThongTinGBT.Rows.Count; i++)
                {
                    string checksend = dtThongTinGBT.Rows[i]["checkbox"]?.ToString() ?? "";
                    if (checksend.Equals("True"))
                    {
                        string macsk = dtThongTinGBT.Rows[i]["macskcb"]?.ToString() ?? "";
                        string signdata = dtThongTinGBT.Rows[i]["signdata"]?.ToString() ?? "";
                        string responsegiaynghiviec = objDHThongTin.PostGBT(macsk, token_id, token, taikhoan_bv, matkhau_bv, signdata);
                        string[] response = responsegiaynghiviec.Split(new char[] { '/' });
                        // A reply of the form "200/<id>" counts as success. For example, "200/123"
                        // stores 123 through UpdateTrangThai and then marks the row sent through
                        // UpdateDaGui, both keyed by magbt.
                        if (response[0].Equals("200"))
                        {
                            statusSend = true;
                            string idgbt = response[1];
                            objGiayBaoTu.UpdateTrangThai(dtThongTinGBT.Rows[i]["magbt"]?.ToString() ?? "", idgbt);

                            objGiayBaoTu.UpdateDaGui(dtThongTinGBT.Rows[i]["magbt"]?.ToString() ?? "");

                        }
                        else
                        {
                            // The first failing reply stops the loop. Rows posted before it keep
                            // their updates, later rows are not sent, and the list is not
                            // reloaded. If A replies "200/123" and B fails, A is marked sent and
                            // the failure message is shown.
                            statusSend = false;
                            break;
                        }
                    }
                }

                if (statusSend)
                {
                    MessageBox.Show("Gửi thành công.");
                    // The list is reloaded and rebound only when statusSend is true.
                    loadThongTinGBT();
                    dataBingding();
                }
                else
                {
                    MessageBox.Show("Gửi thất bại.");
                }
            }
            else
            {
                MessageBox.Show("Gửi thất bại.");
            }

        }
        /// <summary>
        /// Returns false as soon as a checked row has empty signdata, and true otherwise, including
        /// when no row is checked. For example, checked rows with signdata "QUJD" and "" give
        /// false. The checkbox column is compared as text, so only a value whose ToString is "True"
        /// counts as checked.
        /// </summary>
        public bool KiemTraCTS()
        {
            bool status = true;
            for (int i = 0; i < dtThongTinGBT.Rows.Count; i++)
            {
                string value = dtThongTinGBT.Rows[i]["checkbox"]?.ToString() ?? "";
                string signdata = dtThongTinGBT.Rows[i]["signdata"]?.ToString() ?? "";

                if (value.Equals("True"))
                {
                    if (signdata.Equals(""))
                    {
                        status = false;
                        break;
                    }
                }

            }
            return status;
        }
        /// <summary>
        /// Stores row i as unsigned base64 XML. It builds the HSDLGBT document by hand with an
        /// empty CHUKYDONVI node, encodes it as UTF-8, converts it to base64, and saves it with
        /// UpdateSignData under the row's mabn. When kyso is 0 it only warns and carries on,
        /// whereas KySoVNPT returns.
        /// </summary>
        public void Base64Xml(int i)
        {
            if (kyso == 0)
            {
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số, tài liệu cần ký sẽ được chuyển về dạng base64 không chứa chữ ký.");
            }
            String ngaysinh = "";
            String ngaycap = "";
            String ngaygiovv = "";
            String ngaytv = "";
            String ngaygcapgiaybt = "";
            // A missing date only warns. The field is then sent as an empty string.
            if (dtThongTinGBT.Rows[i]["ngay_sinh"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày sinh");
            }
            else
            {
                // The query gives the dates as 8 digits in year-month-day order; admission and
                // death times add hour and minute, giving 12 digits.
                ngaysinh = dtThongTinGBT.Rows[i]["ngay_sinh"].ToString();
            }
            if (dtThongTinGBT.Rows[i]["ngaycap"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày cấp");
            }
            else
            {
                ngaycap = dtThongTinGBT.Rows[i]["ngaycap"].ToString();
            }
            if (dtThongTinGBT.Rows[i]["ngaygiovv"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày giờ vào viện");
            }
            else
            {
                ngaygiovv = dtThongTinGBT.Rows[i]["ngaygiovv"].ToString();
            }
            if (dtThongTinGBT.Rows[i]["ngaytv"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày tử vong");
            }
            else
            {
                ngaytv = dtThongTinGBT.Rows[i]["ngaytv"].ToString();
            }
            if (dtThongTinGBT.Rows[i]["ngay_capgiaybt"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày cấp giấy báo tử");
            }
            else
            {
                ngaygcapgiaybt = dtThongTinGBT.Rows[i]["ngay_capgiaybt"].ToString();
            }

            string MA_GBT = dtThongTinGBT.Rows[i]["magbt"]?.ToString() ?? "";
            string MA_BN = dtThongTinGBT.Rows[i]["mabn"]?.ToString() ?? "";

            string MA_HSBA = dtThongTinGBT.Rows[i]["mahsba"]?.ToString() ?? "";
            string HO_TEN = dtThongTinGBT.Rows[i]["hoten"]?.ToString() ?? "";
            string NGAY_SINH = ngaysinh;

            // Gender is copied as stored; the "0" to "2" rewrite done in KySoVNPT is not applied
            // here.
            string GIOI_TINH = dtThongTinGBT.Rows[i]["gioitinh"]?.ToString() ?? "";

            string MA_THE = dtThongTinGBT.Rows[i]["mathe"]?.ToString() ?? "";
            string MA_DANTOC = dtThongTinGBT.Rows[i]["madantoc"]?.ToString() ?? "";
            string MA_QUOCTICH = dtThongTinGBT.Rows[i]["maquoctich"]?.ToString() ?? "";

            string DCHI_THUONGTRU = dtThongTinGBT.Rows[i]["dchithuongtru"]?.ToString() ?? "";
            string MATINH_THUONGTRU = dtThongTinGBT.Rows[i]["matinhthuongtru"]?.ToString() ?? "";
            string MAHUYEN_THUONGTRU = dtThongTinGBT.Rows[i]["mahuyenthuongtru"]?.ToString() ?? "";
            string MAXA_THUONGTRU = dtThongTinGBT.Rows[i]["maxathuongtru"]?.ToString() ?? "";

            string DCHI_HIENTAI = dtThongTinGBT.Rows[i]["diachihientai"]?.ToString() ?? "";
            string MATINH_HIENTAI = dtThongTinGBT.Rows[i]["matinhhientai"]?.ToString() ?? "";
            string MAHUYEN_HIENTAI = dtThongTinGBT.Rows[i]["mahuyenhientai"]?.ToString() ?? "";
            string MAXA_HIENTAI = dtThongTinGBT.Rows[i]["maxahientai"]?.ToString() ?? "";

            string LOAI_GIAYTO = dtThongTinGBT.Rows[i]["loaigiayto"]?.ToString() ?? "";
            string SO_GIAYTO = dtThongTinGBT.Rows[i]["sogiayto"]?.ToString() ?? "";
            string NGAY_CAP = ngaycap;
            string NOI_CAP = dtThongTinGBT.Rows[i]["noicap"]?.ToString() ?? "";

            string NGAYGIO_VV = ngaygiovv;
            string NGAY_TV = ngaytv;
            string TINH_TRANG_TV = dtThongTinGBT.Rows[i]["tinhtrangtv"]?.ToString() ?? "";
            string NGUYENNHAN_TV = dtThongTinGBT.Rows[i]["nguyennhantv"]?.ToString() ?? "";

            string NGUOI_GHIGIAY = dtThongTinGBT.Rows[i]["nguoighigiay"]?.ToString() ?? "";
            string NGUOI_THANTHICH = dtThongTinGBT.Rows[i]["nguoithanthich"]?.ToString() ?? "";
            string TTRUONG_DVI = dtThongTinGBT.Rows[i]["ttruongdvi"]?.ToString() ?? "";
            string SO_BAOTU = dtThongTinGBT.Rows[i]["sobaotu"]?.ToString() ?? "";

            string QUYEN_SO = dtThongTinGBT.Rows[i]["quyenso"]?.ToString() ?? "";
            string NGAY_CAPGIAYBT = ngaygcapgiaybt;
            string SO_BAOTU_BD = dtThongTinGBT.Rows[i]["sobaotubd"]?.ToString() ?? "";
            string QUYEN_SO_BD = dtThongTinGBT.Rows[i]["quyensobd"]?.ToString() ?? "";

            string MACSKCB = dtThongTinGBT.Rows[i]["macskcb"]?.ToString() ?? "";
            string DIACHI_CSKCB = dtThongTinGBT.Rows[i]["diachicskcb"]?.ToString() ?? "";

            // The element order and the fixed Id attributes set the payload layout. Each value
            // passes through Esc, so a value such as "<A>" is stored as "&lt;A&gt;" and the string
            // stays well-formed. The utf-8 declaration matches the encoding used in the next step.
            string dataxml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><HSDLGBT Id=\"SigningData\"><GIAYBAOTU Id=\"Id-b5dafee8ea9f451d89430ba276cb4153\"><MA_GBT>" + Esc(MA_GBT) + "</MA_GBT>" +
                "<MA_BN>" + Esc(MA_BN) + "</MA_BN><MA_HSBA>" + Esc(MA_HSBA) + "</MA_HSBA><HO_TEN>" + Esc(HO_TEN) + "</HO_TEN><NGAY_SINH>" + Esc(NGAY_SINH) + "</NGAY_SINH>" +
                "<GIOI_TINH>" + Esc(GIOI_TINH) + "</GIOI_TINH><MA_THE>" + Esc(MA_THE) + "</MA_THE><MA_DANTOC>" + Esc(MA_DANTOC) + "</MA_DANTOC><MA_QUOCTICH>" + Esc(MA_QUOCTICH) + "</MA_QUOCTICH>" +
                "<DCHI_THUONGTRU>" + Esc(DCHI_THUONGTRU) + "</DCHI_THUONGTRU><MATINH_THUONGTRU>" + Esc(MATINH_THUONGTRU) + "</MATINH_THUONGTRU><MAHUYEN_THUONGTRU>" + Esc(MAHUYEN_THUONGTRU) + "</MAHUYEN_THUONGTRU>" +
                "<MAXA_THUONGTRU>" + Esc(MAXA_THUONGTRU) + "</MAXA_THUONGTRU><DCHI_HIENTAI>" + Esc(DCHI_HIENTAI) + "</DCHI_HIENTAI><MATINH_HIENTAI>" + Esc(MATINH_HIENTAI) + "</MATINH_HIENTAI>" +
                "<MAHUYEN_HIENTAI>" + Esc(MAHUYEN_HIENTAI) + "</MAHUYEN_HIENTAI><MAXA_HIENTAI>" + Esc(MAXA_HIENTAI) + "</MAXA_HIENTAI><LOAI_GIAYTO>" + Esc(LOAI_GIAYTO) + "</LOAI_GIAYTO>" +
                "<SO_GIAYTO>" + Esc(SO_GIAYTO) + "</SO_GIAYTO><NGAY_CAP>" + Esc(NGAY_CAP) + "</NGAY_CAP><NOI_CAP>" + Esc(NOI_CAP) + "</NOI_CAP>" +
                "<NGAYGIO_VV>" + Esc(NGAYGIO_VV) + "</NGAYGIO_VV><NGAY_TV>" + Esc(NGAY_TV) + "</NGAY_TV><TINH_TRANG_TV>" + Esc(TINH_TRANG_TV) + "</TINH_TRANG_TV>" +
                "<NGUYENNHAN_TV>" + Esc(NGUYENNHAN_TV) + "</NGUYENNHAN_TV><NGUOI_GHIGIAY>" + Esc(NGUOI_GHIGIAY) + "</NGUOI_GHIGIAY><NGUOI_THANTHICH>" + Esc(NGUOI_THANTHICH) + "</NGUOI_THANTHICH>" +
                "<TTRUONG_DVI>" + Esc(TTRUONG_DVI) + "</TTRUONG_DVI><SO_BAOTU>" + Esc(SO_BAOTU) + "</SO_BAOTU><QUYEN_SO>" + Esc(QUYEN_SO) + "</QUYEN_SO>" +
                "<NGAY_CAPGIAYBT>" + Esc(NGAY_CAPGIAYBT) + "</NGAY_CAPGIAYBT><SO_BAOTU_BD>" + Esc(SO_BAOTU_BD) + "</SO_BAOTU_BD><QUYEN_SO_BD>" + Esc(QUYEN_SO_BD) + "</QUYEN_SO_BD>" +
                "<MACSKCB>" + Esc(MACSKCB) + "</MACSKCB><DIACHI_CSKCB>" + Esc(DIACHI_CSKCB) + "</DIACHI_CSKCB></GIAYBAOTU><CHUKYDONVI></CHUKYDONVI></HSDLGBT>";
            // The whole string, declaration included, is encoded. For example, the text "AB" gives
            // the base64 text "QUI=".
            string signdata = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dataxml));
            if (!signdata.Equals("") && !signdata.Equals(null) && signdata != null)
            {
                // Keyed by mabn, like the signed path in KySoVNPT.
                bool updated = objGiayBaoTu.UpdateSignData(dtThongTinGBT.Rows[i]["mabn"]?.ToString() ?? "", signdata);
                if (!updated)
                {

                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"]?.ToString());
                    check = false;
                    kiemtra = true;
                }
            }
            else
            {
                MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGBT.Rows[i]["mabn"]?.ToString());
                check = false;
                kiemtra = true;
            }
        }
        /// <summary>
        /// Maps the chosen document type to its code, 1 to 6, in txtLoaiGiayTo. Matching is exact
        /// after Trim, including case and diacritics; any other text leaves the code unchanged.
        /// </summary>
        private void cbLoaiGiayTo_TextChanged(object sender, EventArgs e)
        {
            switch (cbLoaiGiayTo.Text.Trim())
            {
                case "CCCD": txtLoaiGiayTo.Text = "1"; break;
                case "CMND": txtLoaiGiayTo.Text = "2"; break;
                case "HỘ CHIẾU": txtLoaiGiayTo.Text = "3"; break;
                case "GIẤY KHAI SINH": txtLoaiGiayTo.Text = "4"; break;
                case "GIẤY CHỨNG SINH": txtLoaiGiayTo.Text = "5"; break;
                case "KHÔNG GIẤY TỜ": txtLoaiGiayTo.Text = "6"; break;
            }
        }

        /// <summary>
        /// Code n selects index n-1, so the combo's items must be listed in the same order as the
        /// codes above. An empty code selects index 5, the same as code 6, and any other text
        /// leaves the selection unchanged.
        /// </summary>
        private void txtLoaiGiayTo_TextChanged(object sender, EventArgs e)
        {
            switch (txtLoaiGiayTo.Text.Trim())
            {
                case "1": cbLoaiGiayTo.SelectedIndex = 0; break;
                case "2": cbLoaiGiayTo.SelectedIndex = 1; break;
                case "3": cbLoaiGiayTo.SelectedIndex = 2; break;
                case "4": cbLoaiGiayTo.SelectedIndex = 3; break;
                case "5": cbLoaiGiayTo.SelectedIndex = 4; break;
                case "6": cbLoaiGiayTo.SelectedIndex = 5; break;
                case "": cbLoaiGiayTo.SelectedIndex = 5; break;
            }
        }

        /// <summary>
        /// Maps the place of death to code 1 or 2; any other text leaves txtTinhTrang unchanged.
        /// </summary>
        private void cbTinhTrang_TextChanged(object sender, EventArgs e)
        {
            switch (cbTinhTrang.Text.Trim())
            {
                case "Tại CSKCB": txtTinhTrang.Text = "1"; break;
                case "Trên đường đến CSKCB": txtTinhTrang.Text = "2"; break;
            }
        }

        /// <summary>
        /// Code 1 or 2 selects index 0 or 1. An empty code clears the selection with -1, and any
        /// other text is ignored.
        /// </summary>
        private void txtTinhTrang_TextChanged(object sender, EventArgs e)
        {
            switch (txtTinhTrang.Text.Trim())
            {
                case "1": cbTinhTrang.SelectedIndex = 0; break;
                case "2": cbTinhTrang.SelectedIndex = 1; break;
                case "": cbTinhTrang.SelectedIndex = -1; break;
            }
        }

        /// <summary>
        /// Returns each checked row to the unsent list with UpdateGuiLai, using its magbt. On each
        /// success it reloads the sent list for the month in cbThangKT, or for ngaylv's month
        /// formatted as MM/yyyy when that box is empty. The message, reload, rebinding and button
        /// changes therefore repeat once per successful row.
        /// </summary>
        private void cbButton_ButtonEvtInChiTiet_click(object sender, EventArgs e)
        {
            DataTable dtDaChon = dtThongTinGBT;
            for (int i = 0; i < dtDaChon.Rows.Count; i++)
            {
                string checksend = dtDaChon.Rows[i]["checkbox"]?.ToString() ?? "";
                if (checksend.Equals("True"))
                {
                    string m_id = dtDaChon.Rows[i]["magbt"]?.ToString() ?? "";
                    bool updated = objGiayBaoTu.UpdateGuiLai(m_id);
                    if (updated)
                    {
                        MessageBox.Show("Đã chuyển về danh sách chưa gửi");
                        Cursor = Cursors.WaitCursor;
                        objFrmStatus = new FrmStatus();
                        objFrmStatus.ShowForm(); ;
                        string thangsthantim;
                        if (cbThangKT.Text.Equals(""))
                        {
                            thangsthantim = ngaylv.ToString("MM/yyyy");
                        }
                        else
                        {
                            thangsthantim = cbThangKT.Text;
                        }
                        // The reload replaces dtThongTinGBT, while this loop keeps reading the
                        // table that held the checked rows.
                        dtThongTinGBT = objGiayBaoTu.GetThongTinGBTDaGui(thangsthantim);
                        dgSo.DataSource = dtThongTinGBT;

                        dataBingding();

                        Cursor = Cursors.Default;
                        objFrmStatus.Close();
                        // After the reload, btnWord, btnInan and btnSua are disabled, and
                        // btnInChiTiet is enabled.
                        objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan, cbButton.btnSua }, false);
                        objClsCommon.SetEnableControl(new Control[] { cbButton.btnInChiTiet }, true);
                    }
                    else
                    {
                        MessageBox.Show("Thất bại");
                    }

                }

            }
        }

        /// <summary>
        /// Disposes the designer-created components only when disposing is true, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
