/*
 * Builds birth-certificate records from the rows of the form's dtThongTinGCS table and sends them,
 * and keeps paired text boxes and combo boxes in step. KySoVNPT fills an XML template from one row
 * and signs it through VNPT_XML_CTS, using credentials read from a per-account XML file. It then
 * stores the base64 of CKSFOLDER/temp.xml as that row's sign data. Base64Xml instead builds the
 * XML by string concatenation and stores its unsigned base64. The send handler first uses
 * KiemTraCTS to require sign data on checked rows, then posts each checked row and records the
 * returned id. Failures show a message box and set the shared check and kiemtra fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.DAL;
using System.Linq;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Data;
using LORDELIX.ThongTinKSK.DB;
using System.Text;
using Newtonsoft.Json;
using Status;
using System.Threading;
using RestSharp;
using System.IO;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayChungSinh : Form
    {
        /// <summary>
        /// Handles row i of dtThongTinGCS. When kyso is 0 it only clears chukyso and warns.
        /// Otherwise it loads the template at URL_XML_FILE_GCS and copies the row's columns into
        /// its first GIAYCHUNGSINH element. It saves that copy and signs the document. If the
        /// signature comes back, it writes the signed bytes to the database as base64 for this
        /// row's ma_gcs.
        /// </summary>
        public void KySoVNPT(int i, string tk)
        {
            if (kyso == 0)
            {
                chukyso = false;
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số.");
            }
            else
            {
                //Doc in xml file hien tai
                xmldoc = XDocument.Load(URL_XML_FILE_GCS);

                //GIAYCHUNGSINH LOAD  -- DAY DU
                XElement MAU_GIAYCHUNGSINH = xmldoc.Descendants("GIAYCHUNGSINH").First();
                string mabv = dtThongTinGCS.Rows[i]["mabv"]?.ToString() ?? "";
                string NGAY_SINH = "", NGAYCAP_CCCD_NND = "", NGAY_CT = "", NGAY_SINH_CON = "";
                // These four date columns are read with a plain ToString, so a DateTime column
                // yields text in the current culture's format, and that text goes into the XML
                // unchanged.
                NGAY_SINH = dtThongTinGCS.Rows[i]["ngaysinh_nnd"].ToString();
                NGAYCAP_CCCD_NND = dtThongTinGCS.Rows[i]["ngaycap_cmnd"].ToString();
                NGAY_CT = dtThongTinGCS.Rows[i]["ngay_ct"].ToString();
                NGAY_SINH_CON = dtThongTinGCS.Rows[i]["ngaysinh_con"].ToString();

                string ma_gcs = dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? "";
                string MA_BN = dtThongTinGCS.Rows[i]["ma_bn"]?.ToString() ?? "";
                string MA_CT = dtThongTinGCS.Rows[i]["ma_ct"]?.ToString() ?? "";
                string SO_SERI = dtThongTinGCS.Rows[i]["so_seri"]?.ToString() ?? "";
                string MA_BHXH_NND = dtThongTinGCS.Rows[i]["ma_bhxh"]?.ToString() ?? "";
                string MA_THE_NND = dtThongTinGCS.Rows[i]["mathe"]?.ToString() ?? "";
                string HOTEN_NND = dtThongTinGCS.Rows[i]["hoten_nnd"]?.ToString() ?? "";
                string ngaysinh_nnd = NGAY_SINH;
                string MA_DANTOC_NND = dtThongTinGCS.Rows[i]["ma_dantoc_nnd"]?.ToString() ?? "";
                string MA_QUOCTICH_NND = dtThongTinGCS.Rows[i]["maqg"]?.ToString() ?? "";
                string LOAI_GIAYTO_NND = dtThongTinGCS.Rows[i]["loaigiayto"]?.ToString() ?? "";
                string SO_CCCD_NND = dtThongTinGCS.Rows[i]["cmnd"]?.ToString() ?? "";
                string ngaycap_cmnd = NGAYCAP_CCCD_NND;
                string NOICAP_CCCD_NND = dtThongTinGCS.Rows[i]["noicap_cmnd_nnd"]?.ToString() ?? "";
                string NOI_CU_TRU_NND = dtThongTinGCS.Rows[i]["noi_cu_tru_nnd"]?.ToString() ?? "";
                string MATINH_CU_TRU = dtThongTinGCS.Rows[i]["matinh"]?.ToString() ?? "";
                string MAHUYEN_CU_TRU = dtThongTinGCS.Rows[i]["mahuyen"]?.ToString() ?? "";
                string MAXA_CU_TRU = dtThongTinGCS.Rows[i]["maxa"]?.ToString() ?? "";
                string HO_TEN_CHA = dtThongTinGCS.Rows[i]["hotencha"]?.ToString() ?? "";
                string MA_THE_TAM = dtThongTinGCS.Rows[i]["mathetam"]?.ToString() ?? "";
                string TEN_CON = dtThongTinGCS.Rows[i]["hoten_con"]?.ToString() ?? "";
                string GIOI_TINH_CON = dtThongTinGCS.Rows[i]["gioi_tinh_con"]?.ToString() ?? "";
                // Maps a child gender value of "0" to "2" and passes any other value through. For
                // example, "0" becomes "2" while "1" stays "1"; Base64Xml applies the same
                // mapping.
                if (dtThongTinGCS.Rows[i]["gioi_tinh_con"].ToString().Equals("0"))
                {
                    GIOI_TINH_CON = "2";
                }
                string SO_CON = dtThongTinGCS.Rows[i]["socon"]?.ToString() ?? "";
                string LAN_SINH = dtThongTinGCS.Rows[i]["lansinh"]?.ToString() ?? "";
                string SO_CON_SONG = dtThongTinGCS.Rows[i]["soconsong"]?.ToString() ?? "";
                string CAN_NANG_CON = dtThongTinGCS.Rows[i]["can_nang_con"]?.ToString() ?? "";
                string ngaysinh_con = NGAY_SINH_CON;
                string NOI_SINH_CON = dtThongTinGCS.Rows[i]["noisinh_con"]?.ToString() ?? "";
                string TINH_TRANG_CON = dtThongTinGCS.Rows[i]["tinhtrangcon"]?.ToString() ?? "";
                string SINHCON_PHAUTHUAT = dtThongTinGCS.Rows[i]["sinhconphauthuat"]?.ToString() ?? "";
                string SINHCON_DUOI32TUAN = dtThongTinGCS.Rows[i]["sinhconduoi32tuan"]?.ToString() ?? "";
                string GHI_CHU = dtThongTinGCS.Rows[i]["ghichu"]?.ToString() ?? "";
                string NGUOI_DO_DE = dtThongTinGCS.Rows[i]["hoten_nguoidd"]?.ToString() ?? "";
                string NGUOI_GHI_PHIEU = dtThongTinGCS.Rows[i]["nguoighiphieu"]?.ToString() ?? "";
                string MA_TTDV = dtThongTinGCS.Rows[i]["mattdv"]?.ToString() ?? "";
                string THU_TRUONG_DVI = dtThongTinGCS.Rows[i]["thutruongdonvi"]?.ToString() ?? "";
                string NGAY_CT_ = NGAY_CT;
                string SO = dtThongTinGCS.Rows[i]["so"]?.ToString() ?? "";
                string QUYEN_SO = dtThongTinGCS.Rows[i]["quyen"]?.ToString() ?? "";


                // Each Element lookup expects the template to already contain that child; a
                // missing one returns null and the assignment throws NullReferenceException.
                // Values are set as text, so LINQ to XML escapes characters such as & and < when
                // the document is saved.
                MAU_GIAYCHUNGSINH.Element("MA_GCS").Value = ma_gcs;
                MAU_GIAYCHUNGSINH.Element("MA_BN").Value = MA_BN;
                MAU_GIAYCHUNGSINH.Element("MA_CT").Value = MA_CT;
                MAU_GIAYCHUNGSINH.Element("SO_SERI").Value = SO_SERI;
                MAU_GIAYCHUNGSINH.Element("MA_BHXH_NND").Value = MA_BHXH_NND;
                MAU_GIAYCHUNGSINH.Element("MA_THE_NND").Value = MA_THE_NND;
                MAU_GIAYCHUNGSINH.Element("HOTEN_NND").Value = HOTEN_NND;
                MAU_GIAYCHUNGSINH.Element("NGAYSINH_NND").Value = ngaysinh_nnd;
                MAU_GIAYCHUNGSINH.Element("MA_DANTOC_NND").Value = MA_DANTOC_NND;
                MAU_GIAYCHUNGSINH.Element("MA_QUOCTICH_NND").Value = MA_QUOCTICH_NND;
                MAU_GIAYCHUNGSINH.Element("LOAI_GIAYTO_NND").Value = LOAI_GIAYTO_NND;
                MAU_GIAYCHUNGSINH.Element("SO_CCCD_NND").Value = SO_CCCD_NND;
                MAU_GIAYCHUNGSINH.Element("NGAYCAP_CCCD_NND").Value = ngaycap_cmnd;
                MAU_GIAYCHUNGSINH.Element("NOICAP_CCCD_NND").Value = NOICAP_CCCD_NND;
                MAU_GIAYCHUNGSINH.Element("NOI_CU_TRU_NND").Value = NOI_CU_TRU_NND;
                MAU_GIAYCHUNGSINH.Element("MATINH_CU_TRU").Value = MATINH_CU_TRU;
                MAU_GIAYCHUNGSINH.Element("MAHUYEN_CU_TRU").Value = MAHUYEN_CU_TRU;
                MAU_GIAYCHUNGSINH.Element("MAXA_CU_TRU").Value = MAXA_CU_TRU;
                MAU_GIAYCHUNGSINH.Element("HO_TEN_CHA").Value = HO_TEN_CHA;
                MAU_GIAYCHUNGSINH.Element("MA_THE_TAM").Value = MA_THE_TAM;
                MAU_GIAYCHUNGSINH.Element("TEN_CON").Value = TEN_CON;
                MAU_GIAYCHUNGSINH.Element("GIOI_TINH_CON").Value = GIOI_TINH_CON;
                MAU_GIAYCHUNGSINH.Element("SO_CON").Value = SO_CON;
                MAU_GIAYCHUNGSINH.Element("LAN_SINH").Value = LAN_SINH;
                MAU_GIAYCHUNGSINH.Element("SO_CON_SONG").Value = SO_CON_SONG;
                MAU_GIAYCHUNGSINH.Element("CAN_NANG_CON").Value = CAN_NANG_CON;
                MAU_GIAYCHUNGSINH.Element("NGAY_SINH_CON").Value = ngaysinh_con;
                MAU_GIAYCHUNGSINH.Element("NOI_SINH_CON").Value = NOI_SINH_CON;
                MAU_GIAYCHUNGSINH.Element("TINH_TRANG_CON").Value = TINH_TRANG_CON;
                MAU_GIAYCHUNGSINH.Element("SINHCON_PHAUTHUAT").Value = SINHCON_PHAUTHUAT;
                MAU_GIAYCHUNGSINH.Element("SINHCON_DUOI32TUAN").Value = SINHCON_DUOI32TUAN;
                MAU_GIAYCHUNGSINH.Element("GHI_CHU").Value = GHI_CHU;
                MAU_GIAYCHUNGSINH.Element("NGUOI_DO_DE").Value = NGUOI_DO_DE;
                MAU_GIAYCHUNGSINH.Element("NGUOI_GHI_PHIEU").Value = NGUOI_GHI_PHIEU;
                MAU_GIAYCHUNGSINH.Element("MA_TTDV").Value = MA_TTDV;
                MAU_GIAYCHUNGSINH.Element("THU_TRUONG_DVI").Value = THU_TRUONG_DVI;
                MAU_GIAYCHUNGSINH.Element("NGAY_CT").Value = NGAY_CT_;
                MAU_GIAYCHUNGSINH.Element("SO").Value = SO;
                MAU_GIAYCHUNGSINH.Element("QUYEN_SO").Value = QUYEN_SO;

                // The relative path resolves against the process's current directory, so CKSFOLDER
                // must exist there; the same folder holds the account file and temp.xml read
                // below.
                xmldoc.Save("CKSFOLDER/XmlGiayChungSinh.xml");

                // The account file is chosen by the taikhoan field, e.g. CKSFOLDER/<taikhoan>.xml,
                // and must have a root element carrying the five credential children read next.
                xmluser = XDocument.Load("CKSFOLDER/" + taikhoan + ".xml");
                XElement user = xmluser.Descendants("root").First();

                VNPT vnpt = new VNPT();
                // Each credential is stored base64-encoded in the account file and decoded with
                // objGiayChungSinh.Base64Decode before it is passed on.
                string user_secret = objGiayChungSinh.Base64Decode(user.Element("user_secret").Value);
                string client_secret = objGiayChungSinh.Base64Decode(user.Element("client_secret").Value);
                string client_id = objGiayChungSinh.Base64Decode(user.Element("client_id").Value);
                string uid = objGiayChungSinh.Base64Decode(user.Element("uid").Value);
                string pwd = objGiayChungSinh.Base64Decode(user.Element("password").Value);
                // The last argument names the HSDLGCS/CHUKYDONVI path; CHUKYDONVI is the same
                // empty element that the Base64Xml template places after GIAYCHUNGSINH.
                string signID = vnpt.VNPT_XML_CTS(URL_XML_FILE_GCS, user_secret, client_id, client_secret, uid, pwd, "HSDLGCS/CHUKYDONVI");


                // An empty result or the text "403" counts as a failed signature. The user sees a
                // message tagged 401 with the patient's ma_bn, and nothing is written to the
                // database.
                if (signID.Equals("") || signID.Equals(null) || signID == null || signID.Equals("403"))
                {
                    MessageBox.Show("401 - Ký không thành công : Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"]?.ToString());
                    check = false;
                    kiemtra = true;
                }
                else
                {
                    // The sign data is the raw bytes of CKSFOLDER/temp.xml, base64-encoded without
                    // any decoding or checking of their content.
                    string signdata = System.Convert.ToBase64String(File.ReadAllBytes("CKSFOLDER/temp.xml"));
                    //Update signdata
                    bool blUpdateSigndata = objGiayChungSinh.UpdateSignData(dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? "", signdata);

                    // CreateGCSXML runs right after the update attempt, whether or not the
                    // database update succeeded.
                    CreateGCSXML();
                    //Kiểm tra việc cập nhật xml file
                    if (blUpdateSigndata == false)
                    {
                        MessageBox.Show("402 - Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"]?.ToString());
                        check = false;
                        kiemtra = true;
                    }
                    // The half-second pause runs after both a successful update and a 402 failure,
                    // so each signed row costs at least 500 ms.
                    int second = 500; // Wait for 0.5 seconds                                      
                    Thread.Sleep(second);

                }
            }
        }

        /// <summary>
        /// Produces unsigned sign data for row i. The kyso check only shows a warning, so the
        /// method always continues and stores plain base64 XML even when signing is off. The
        /// child's birth date is the one field it requires.
        /// </summary>
        public void Base64Xml(int i)
        {
            if (kyso == 0)
            {
                MessageBox.Show("Ứng dụng chưa hỗ trợ ký số, tài liệu cần ký sẽ được chuyển về dạng base64 không chứa chữ ký.");
            }

            //GIAYCHUNGSINH LOAD  -- DAY DU
            string mabv = dtThongTinGCS.Rows[i]["mabv"]?.ToString() ?? "";

            string NGAY_SINH = "", NGAYCAP_CCCD_NND = "", NGAY_CT = "", NGAY_SINH_CON = "";
            NGAY_SINH = dtThongTinGCS.Rows[i]["ngaysinh_nnd"].ToString();
            NGAYCAP_CCCD_NND = dtThongTinGCS.Rows[i]["ngaycap_cmnd"].ToString();
            NGAY_CT = dtThongTinGCS.Rows[i]["ngay_ct"].ToString();
            // An empty ngaysinh_con stops the row before any XML is built. The failure is flagged
            // through check and kiemtra just as for a failed update.
            if (dtThongTinGCS.Rows[i]["ngaysinh_con"].ToString().Equals(""))
            {
                MessageBox.Show("Chưa nhập ngày sinh con");
                check = false;
                kiemtra = true;
            }
            else
            {
                NGAY_SINH_CON = dtThongTinGCS.Rows[i]["ngaysinh_con"].ToString();

                string ma_gcs = dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? "";
                string MA_BN = dtThongTinGCS.Rows[i]["ma_bn"]?.ToString() ?? "";
                string MA_CT = dtThongTinGCS.Rows[i]["ma_ct"]?.ToString() ?? "";
                string SO_SERI = dtThongTinGCS.Rows[i]["so_seri"]?.ToString() ?? "";
                string MA_BHXH_NND = dtThongTinGCS.Rows[i]["ma_bhxh"]?.ToString() ?? "";
                string MA_THE_NND = dtThongTinGCS.Rows[i]["mathe"]?.ToString() ?? "";
                string HOTEN_NND = dtThongTinGCS.Rows[i]["hoten_nnd"]?.ToString() ?? "";
                string ngaysinh_nnd = NGAY_SINH;
                string MA_DANTOC_NND = dtThongTinGCS.Rows[i]["ma_dantoc_nnd"]?.ToString() ?? "";
                string MA_QUOCTICH_NND = dtThongTinGCS.Rows[i]["maqg"]?.ToString() ?? "";
                string LOAI_GIAYTO_NND = dtThongTinGCS.Rows[i]["loaigiayto"]?.ToString() ?? "";
                string SO_CCCD_NND = dtThongTinGCS.Rows[i]["cmnd"]?.ToString() ?? "";
                string ngaycap_cmnd = NGAYCAP_CCCD_NND;
                string NOICAP_CCCD_NND = dtThongTinGCS.Rows[i]["noicap_cmnd_nnd"]?.ToString() ?? "";
                string NOI_CU_TRU_NND = dtThongTinGCS.Rows[i]["noi_cu_tru_nnd"]?.ToString() ?? "";
                string MATINH_CU_TRU = dtThongTinGCS.Rows[i]["matinh"]?.ToString() ?? "";
                string MAHUYEN_CU_TRU = dtThongTinGCS.Rows[i]["mahuyen"]?.ToString() ?? "";
                string MAXA_CU_TRU = dtThongTinGCS.Rows[i]["maxa"]?.ToString() ?? "";
                string HO_TEN_CHA = dtThongTinGCS.Rows[i]["hotencha"]?.ToString() ?? "";
                string MA_THE_TAM = dtThongTinGCS.Rows[i]["mathetam"]?.ToString() ?? "";
                string TEN_CON = dtThongTinGCS.Rows[i]["hoten_con"]?.ToString() ?? "";
                string GIOI_TINH_CON = dtThongTinGCS.Rows[i]["gioi_tinh_con"]?.ToString() ?? "";
                if (dtThongTinGCS.Rows[i]["gioi_tinh_con"].ToString().Equals("0"))
                {
                    GIOI_TINH_CON = "2";
                }
                string SO_CON = dtThongTinGCS.Rows[i]["socon"]?.ToString() ?? "";
                string LAN_SINH = dtThongTinGCS.Rows[i]["lansinh"]?.ToString() ?? "";
                string SO_CON_SONG = dtThongTinGCS.Rows[i]["soconsong"]?.ToString() ?? "";
                string CAN_NANG_CON = dtThongTinGCS.Rows[i]["can_nang_con"]?.ToString() ?? "";
                string ngaysinh_con = NGAY_SINH_CON;
                string NOI_SINH_CON = dtThongTinGCS.Rows[i]["noisinh_con"]?.ToString() ?? "";
                string TINH_TRANG_CON = dtThongTinGCS.Rows[i]["tinhtrangcon"]?.ToString() ?? "";
                string SINHCON_PHAUTHUAT = dtThongTinGCS.Rows[i]["sinhconphauthuat"]?.ToString() ?? "";
                string SINHCON_DUOI32TUAN = dtThongTinGCS.Rows[i]["sinhconduoi32tuan"]?.ToString() ?? "";
                string GHI_CHU = dtThongTinGCS.Rows[i]["ghichu"]?.ToString() ?? "";
                string NGUOI_DO_DE = dtThongTinGCS.Rows[i]["hoten_nguoidd"]?.ToString() ?? "";
                string NGUOI_GHI_PHIEU = dtThongTinGCS.Rows[i]["nguoighiphieu"]?.ToString() ?? "";
                string MA_TTDV = dtThongTinGCS.Rows[i]["mattdv"]?.ToString() ?? "";
                string THU_TRUONG_DVI = dtThongTinGCS.Rows[i]["thutruongdonvi"]?.ToString() ?? "";
                string NGAY_CT_ = NGAY_CT;
                string SO = dtThongTinGCS.Rows[i]["so"]?.ToString() ?? "";
                string QUYEN_SO = dtThongTinGCS.Rows[i]["quyen"]?.ToString() ?? "";

                // The XML is concatenated by hand. Only the free-text fields (names, places,
                // condition, notes, people) pass through SecurityElement.Escape. Codes, numbers
                // and dates are inserted raw, so the output is well-formed only while they contain
                // no <, & or quote characters. The two Id attributes are fixed literals.
                string stringXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?> " +
                    "<HSDLGCS Id=\"SigningData\"><GIAYCHUNGSINH Id=\"Id-b5dafee8ea9f451d89430ba276cb4153\"><MA_GCS>" + ma_gcs + "</MA_GCS><MA_BN>" + MA_BN + "</MA_BN><MA_CT>" + MA_CT + "</MA_CT><SO_SERI>" + SO_SERI + "</SO_SERI><MA_BHXH_NND>" + MA_BHXH_NND + "</MA_BHXH_NND><MA_THE_NND>" + MA_THE_NND + "</MA_THE_NND><HOTEN_NND>" + System.Security.SecurityElement.Escape(HOTEN_NND) + "</HOTEN_NND><NGAYSINH_NND>" + ngaysinh_nnd + "</NGAYSINH_NND><MA_DANTOC_NND>" + MA_DANTOC_NND + "</MA_DANTOC_NND><MA_QUOCTICH_NND>" + MA_QUOCTICH_NND + "</MA_QUOCTICH_NND><LOAI_GIAYTO_NND>" + LOAI_GIAYTO_NND + "</LOAI_GIAYTO_NND><SO_CCCD_NND>" + SO_CCCD_NND + "</SO_CCCD_NND><NGAYCAP_CCCD_NND>" + ngaycap_cmnd + "</NGAYCAP_CCCD_NND><NOICAP_CCCD_NND>" + System.Security.SecurityElement.Escape(NOICAP_CCCD_NND) + "</NOICAP_CCCD_NND><NOI_CU_TRU_NND>" + System.Security.SecurityElement.Escape(NOI_CU_TRU_NND) + "</NOI_CU_TRU_NND><MATINH_CU_TRU>" + MATINH_CU_TRU + "</MATINH_CU_TRU><MAHUYEN_CU_TRU>" + MAHUYEN_CU_TRU + "</MAHUYEN_CU_TRU><MAXA_CU_TRU>" + MAXA_CU_TRU + "</MAXA_CU_TRU><HO_TEN_CHA>" + System.Security.SecurityElement.Escape(HO_TEN_CHA) + "</HO_TEN_CHA><MA_THE_TAM>" + MA_THE_TAM + "</MA_THE_TAM><TEN_CON>" + System.Security.SecurityElement.Escape(TEN_CON) + "</TEN_CON><GIOI_TINH_CON>" + GIOI_TINH_CON + "</GIOI_TINH_CON><SO_CON>" + SO_CON + "</SO_CON><LAN_SINH>" + LAN_SINH + "</LAN_SINH><SO_CON_SONG>" + SO_CON_SONG + "</SO_CON_SONG><CAN_NANG_CON>" + CAN_NANG_CON + "</CAN_NANG_CON><NGAY_SINH_CON>" + ngaysinh_con + "</NGAY_SINH_CON><NOI_SINH_CON>" + System.Security.SecurityElement.Escape(NOI_SINH_CON) + "</NOI_SINH_CON><TINH_TRANG_CON>" + System.Security.SecurityElement.Escape(TINH_TRANG_CON) + "</TINH_TRANG_CON><SINHCON_PHAUTHUAT>" + SINHCON_PHAUTHUAT + "</SINHCON_PHAUTHUAT><SINHCON_DUOI32TUAN>" + SINHCON_DUOI32TUAN + "</SINHCON_DUOI32TUAN><GHI_CHU>" + System.Security.SecurityElement.Escape(GHI_CHU) + "</GHI_CHU><NGUOI_DO_DE>" + System.Security.SecurityElement.Escape(NGUOI_DO_DE) + "</NGUOI_DO_DE><NGUOI_GHI_PHIEU>" + System.Security.SecurityElement.Escape(NGUOI_GHI_PHIEU) + "</NGUOI_GHI_PHIEU><MA_TTDV>" + MA_TTDV + "</MA_TTDV><THU_TRUONG_DVI>" + System.Security.SecurityElement.Escape(THU_TRUONG_DVI) + "</THU_TRUONG_DVI><NGAY_CT>" + NGAY_CT_ + "</NGAY_CT><SO>" + SO + "</SO><QUYEN_SO>" + QUYEN_SO + "</QUYEN_SO></GIAYCHUNGSINH><CHUKYDONVI></CHUKYDONVI></HSDLGCS>";


                // The text is encoded as UTF-8 before base64, so a Vietnamese letter such as "ễ"
                // contributes three bytes to the encoded data.
                string signdata = Convert.ToBase64String(Encoding.UTF8.GetBytes(stringXml)) ?? "";

                if (signdata.Equals("") || signdata.Equals(null))
                {
                    MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"]?.ToString());
                    check = false;
                    kiemtra = true;
                }
                else
                {
                    //Update signdata
                    bool blUpdateSigndata = objGiayChungSinh.UpdateSignData(dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? "", signdata);
                    //Kiểm tra việc cập nhật xml file
                    if (blUpdateSigndata == false)
                    {
                        // A false result from UpdateSignData leaves the row without new sign data.
                        // It flags the same check and kiemtra failure state as an empty birth
                        // date.
                        MessageBox.Show("Ký không thành công: Lỗi tại bệnh nhân có mã = " + dtThongTinGCS.Rows[i]["ma_bn"]?.ToString());
                        check = false;
                        kiemtra = true;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the checkbox column of every row, so toggling chkAll selects or clears all
        /// records at once; the other handlers treat a row as chosen when this value prints as
        /// "True".
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                // The loop stops at Rows.Count, so an empty table changes nothing.
                for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
                {
                    dtThongTinGCS.Rows[i]["checkbox"] = true;
                }
            }
            else
            {
                for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
                {
                    dtThongTinGCS.Rows[i]["checkbox"] = false;
                }
            }
        }

        private void chkKyTheoBacSy_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the checked records. Nothing is posted unless KiemTraCTS confirms that at least
        /// one row is checked and every checked row it reaches has sign data. One token is fetched
        /// and reused for all rows.
        /// </summary>
        private void cbButton_ButtonEvtPrint_click(object sender, EventArgs e)
        {
            bool ktCTS = KiemTraCTS();
            if (ktCTS)
            {

                //Update
                DHThongTin objDHThongTin = new DHThongTin(objGetTS);
                // The token call returns a single string in the form "access_token/auth_code".
                // Splitting on '/' yields the two parts, so a reply without a '/' throws at
                // words_token[1].
                string token_string = objDHThongTin.GetToken(taikhoan_bv, matkhau_bv, objDHThongTin.Url("/api/token/take"));
                string[] words_token = token_string.Split('/');
                string access_token = words_token[0];
                string auth_code = words_token[1];


                bool ktGui = false;
                for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
                {
                    // A boolean DataTable value prints as "True" or "False", so the comparison
                    // below selects checked rows only.
                    string checkbox = dtThongTinGCS.Rows[i]["checkbox"]?.ToString() ?? "";
                    if (checkbox.Equals("True"))
                    {
                        string mabv = dtThongTinGCS.Rows[i]["mabv"]?.ToString() ?? "";
                        string signData = dtThongTinGCS.Rows[i]["signdata"]?.ToString() ?? "";


                        // PostGCS returns "status/uid". For example, a reply of "200/abc" gives
                        // status "200" and uid "abc", and the uid is stored with the record.
                        string StatusResult = objDHThongTin.PostGCS(mabv, auth_code, access_token, taikhoan_bv, matkhau_bv, signData);
                        string[] words_result = StatusResult.Split('/');

                        // On status 200 the row's returned uid and its residence fields are saved
                        // through UpdateTrangThai. The row is then marked as sent with
                        // UpdateDaGui.
                        if (words_result[0].Equals("200"))
                        {
                            ktGui = true;
                            string uid = words_result[1];

                            objGiayChungSinh.UpdateTrangThai(dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? ""
                                                        , uid
                                                        , dtThongTinGCS.Rows[i]["noi_cu_tru_nnd"]?.ToString() ?? ""
                                                        , dtThongTinGCS.Rows[i]["matinh"]?.ToString() ?? ""
                                                        , dtThongTinGCS.Rows[i]["mahuyen"]?.ToString() ?? ""
                                                        , dtThongTinGCS.Rows[i]["maxa"]?.ToString() ?? "");
                            objGiayChungSinh.UpdateDaGui(dtThongTinGCS.Rows[i]["ma_gcs"]?.ToString() ?? "");
                        }
                        else
                        {
                            // The first non-200 reply stops the loop. Rows posted before it keep
                            // their sent status, but the handler reports failure and does not
                            // reload the list.
                            ktGui = false;
                            break;
                        }
                    }                                        
                }

                // Reaching here with ktGui true means every checked row returned 200. The table is
                // then reloaded and the bindings refreshed.
                if (ktGui)
                {
                    MessageBox.Show("Gửi thành công.");
                    loadThongTinGCS();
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
        /// Returns true when at least one row is checked and no checked row met so far has empty
        /// sign data. The scan stops at the first checked row without sign data. For example,
        /// checked rows [signed, unsigned] give true then false, so the result is false; with no
        /// row checked the result stays false.
        /// </summary>
        public bool KiemTraCTS()
        {
            bool ktGui = false;
            for (int i = 0; i < dtThongTinGCS.Rows.Count; i++)
            {
                string checkbox = dtThongTinGCS.Rows[i]["checkbox"]?.ToString() ?? "";
                string signData = dtThongTinGCS.Rows[i]["signdata"]?.ToString() ?? "";
                if (checkbox.Equals("True"))
                {
                    ktGui = true;



                    if (signData.Equals(""))
                    {

                        ktGui = false;
                        break;
                    }
                }
            }
            return ktGui;
        }

        /// <summary>
        /// Keeps the combo box in step with the typed document-type code: "1", "2" and "3" select
        /// indexes 0, 1 and 2, and an empty box selects index 3. Any other text leaves the
        /// selection alone.
        /// </summary>
        private void txtLoaiGiayTo_TextChanged(object sender, EventArgs e)
        {
            switch (txtLoaiGiayTo.Text.Trim())
            {
                case "1":
                    cbLoaiGiayTo.SelectedIndex = 0;
                    break;
                case "2":
                    cbLoaiGiayTo.SelectedIndex = 1;
                    break;
                case "3":
                    cbLoaiGiayTo.SelectedIndex = 2;
                    break;
                case "":
                    cbLoaiGiayTo.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// The reverse direction maps the combo box text "CCCD", "CMND" and "HỘ CHIẾU" to codes
        /// "1", "2" and "3". Other text leaves the code box unchanged.
        /// </summary>
        private void cbLoaiGiayTo_TextChanged(object sender, EventArgs e)
        {
            switch (cbLoaiGiayTo.Text.Trim())
            {
                case "CCCD":
                    txtLoaiGiayTo.Text = "1";
                    break;
                case "CMND":
                    txtLoaiGiayTo.Text = "2";
                    break;
                case "HỘ CHIẾU":
                    txtLoaiGiayTo.Text = "3";
                    break;
            }
        }

        /// <summary>
        /// Sets the surgery code and rewrites txtGhiChu from both combo boxes together. For
        /// example, surgery "có" with under-32-weeks "có" gives the combined note, and surgery
        /// "không" with under-32-weeks "không" clears the note.
        /// </summary>
        private void cbSinhConPhauThuat_TextChanged(object sender, EventArgs e)
        {
            switch (cbSinhConPhauThuat.Text.Trim())
            {
                case "có":
                    txtSinhConPhauThuat.Text = "1";
                    if (cbSinhConDuoi32Tuan.Text.Trim().Equals("có"))
                    {
                        txtGhiChu.Text = "Phẫu thuật, sinh con dưới 32 tuần tuổi";
                        return;
                    }
                    txtGhiChu.Text = "Sinh con phải phẫu thuật";
                    break;
                case "không":
                    txtSinhConPhauThuat.Text = "0";
                    if (cbSinhConDuoi32Tuan.Text.Trim().Equals("có"))
                    {
                        txtGhiChu.Text = "Sinh con dưới 32 tuần tuổi";
                    }
                    else
                    {
                        txtGhiChu.Text = "";
                    }                    
                    break;
                // An empty selection only resets the code to "0" and leaves the note as it was.
                case "":
                    txtSinhConPhauThuat.Text = "0";
                    break;
            }
        }

        /// <summary>
        /// Maps the surgery code back to the combo box: "0" selects index 1 and "1" selects index
        /// 0. An empty code selects index 2, and other text is ignored.
        /// </summary>
        private void txtSinhConPhauThuat_TextChanged(object sender, EventArgs e)
        {
            switch (txtSinhConPhauThuat.Text.Trim())
            {
                case "0":
                    cbSinhConPhauThuat.SelectedIndex = 1;
                    break;
                case "1":
                    cbSinhConPhauThuat.SelectedIndex = 0;
                    break;
                case "":
                    cbSinhConPhauThuat.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the surgery handler for the under-32-weeks flag. The same combined note appears
        /// when both boxes read "có", so the note does not depend on which box changed last.
        /// </summary>
        private void cbSinhConDuoi32Tuan_TextChanged(object sender, EventArgs e)
        {
            switch (cbSinhConDuoi32Tuan.Text.Trim())
            {
                case "có":
                    txtSinhConDuoi32Tuan.Text = "1";
                    if (cbSinhConPhauThuat.Text.Trim().Equals("có"))
                    {
                        txtGhiChu.Text = "Phẫu thuật, sinh con dưới 32 tuần tuổi";
                        return;
                    }
                    txtGhiChu.Text = "Sinh con dưới 32 tuần tuổi";
                    break;
                case "không":
                    txtSinhConDuoi32Tuan.Text = "0";
                    if (cbSinhConPhauThuat.Text.Trim().Equals("có"))
                    {
                        txtGhiChu.Text = "Sinh con phải phẫu thuật";
                    }
                    else
                    {
                        txtGhiChu.Text = "";
                    }                    
                    break;
                case "":
                    txtSinhConDuoi32Tuan.Text = "0";
                    break;
            }
        }

        /// <summary>
        /// Maps the under-32-weeks code back to its combo box with the same indexes as the surgery
        /// pair: "0" gives 1, "1" gives 0 and empty gives 2.
        /// </summary>
        private void txtSinhConDuoi32Tuan_TextChanged(object sender, EventArgs e)
        {
            switch (txtSinhConDuoi32Tuan.Text.Trim())
            {
                case "0":
                    cbSinhConDuoi32Tuan.SelectedIndex = 1;
                    break;
                case "1":
                    cbSinhConDuoi32Tuan.SelectedIndex = 0;
                    break;
                case "":
                    cbSinhConDuoi32Tuan.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Opens the showTTDV lookup only while the field is editable. F2 always opens it, and
        /// Enter opens it only when the field is blank, so Enter on a filled field does nothing
        /// here.
        /// </summary>
        private void txtMaDinhDanh_KeyDown(object sender, KeyEventArgs e)
        {
            if (!txtMaDinhDanh.ReadOnly)
            {                
                if (e.KeyCode == Keys.F2)
                {
                    showTTDV();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (txtMaDinhDanh.Text.Trim().Equals(""))
                    {
                        showTTDV();
                    }
                }
            }
        }

        /// <summary>
        /// Moves each checked, already-sent record back to the unsent list through UpdateGuiLai.
        /// After each success it reloads the sent list for the chosen month and resets the toolbar
        /// buttons.
        /// </summary>
        private void cbButton_ButtonEvtInChiTiet_click(object sender, EventArgs e)
        {
            // dtDaChon keeps the table that existed before the loop. Replacing dtThongTinGCS
            // inside the loop therefore does not change which rows are still visited.
            DataTable dtDaChon = dtThongTinGCS;
            for (int i = 0; i < dtDaChon.Rows.Count; i++)
            {
                string checkbox = dtDaChon.Rows[i]["checkbox"]?.ToString() ?? "";
                if (checkbox.Equals("True"))
                {
                    string ma_gcs = dtDaChon.Rows[i]["ma_gcs"]?.ToString() ?? "";

                    bool ktGui = objGiayChungSinh.UpdateGuiLai(ma_gcs);
                    if (ktGui)
                    {

                        MessageBox.Show("Đã chuyển về danh sách chưa gửi");
                        this.Cursor = Cursors.WaitCursor;
                        objFrmStatus = new FrmStatus();
                        objFrmStatus.ShowForm();
                        string ngayTim;
                        if (cbThangKT.Text.Equals(""))
                        {
                            // With no month chosen, the search month comes from ngaylv formatted
                            // as "MM/yyyy". Otherwise the combo box text is used as typed.
                            ngayTim = ngaylv.ToString("MM/yyyy");
                        }
                        else
                        {
                            ngayTim = cbThangKT.Text;
                        }
                        // The reload happens once per successful row, so choosing several rows
                        // fetches the list several times and rebinds dgSo each time.
                        dtThongTinGCS = objGiayChungSinh.GetThongTinGCSDaGui(ngayTim);
                        dgSo.DataSource = dtThongTinGCS;
                        dataBingding();
                        this.Cursor = Cursors.Default;
                        objFrmStatus.Close();

                        //Enable control
                        objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan,
                                                                                        cbButton.btnSua },
                                                                                        false);
                        // After a reload only btnInChiTiet stays enabled among these buttons,
                        // while btnWord, btnInan and btnSua are disabled.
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
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// Form base class release its own resources.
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
