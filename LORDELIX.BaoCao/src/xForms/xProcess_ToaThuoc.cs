/*
 * Shows the sending of prescriptions one by one. The constructor builds a progress bar and a
 * result list, and reads the server address and the hospital account from the parameters. The
 * caller then calls UpdateToaThuoc once per row with a token and a percent. Each call builds that
 * prescription, posts it as JSON, and lists under the row's sohd either the status code with the
 * reply body or the error message.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using LORDELIX.Classes;

namespace LORDELIX.BaoCao.xForms
{
    /// <summary>
    /// Progress of sending the chosen prescriptions to the e-prescription portal: each one (xToaThuoc.getToaThuoc)
    /// is posted with the sign-in token, and the portal's answer is listed under its number.
    /// </summary>
    public class xProcess_ToaThuoc : DevExpress.XtraEditors.XtraForm
    {
        private ProgressBar prgGui;
        private ListBox lstKetQua;
        private DataTable data;
        xToaThuoc xToaThuoc = new xToaThuoc();
        /// <summary>
        /// This is the default base address, replaced in the constructor when the donthuoc.url
        /// parameter is not empty.
        /// </summary>
        string server = "https://dev.donthuocdientu.vn";
        string madd_bv;

        public xProcess_ToaThuoc(DataTable pData)
        {
            data = pData;
            Text = "Gửi đơn thuốc điện tử (" + pData.Rows.Count + ")";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(520, 300);
            prgGui = new ProgressBar { Dock = DockStyle.Top, Height = 24 };
            lstKetQua = new ListBox { Dock = DockStyle.Fill };
            // The Fill list is added before the Top bar, so the bar is laid out first and the list
            // takes only the space left below it.
            Controls.Add(lstKetQua);
            Controls.Add(prgGui);
            string url = LibraryApp.ClsThamSo.GetThamSo("donthuoc.url");
            if (url != "") server = url;
            madd_bv = LibraryApp.ClsThamSo.GetThamSo("donthuoc.taikhoan");
        }

        /// <summary>Sends one prescription (on the caller's thread) and shows its answer and the progress.</summary>
        public void UpdateToaThuoc(int percent, string token, DataRow row)
        {
            // A DBNull value gives an empty string through ToString, so a row without a number is
            // still sent and listed.
            string sohd = row["sohd"]?.ToString() ?? "";
            string ketqua;
            try
            {
                Hashtable toa = xToaThuoc.getToaThuoc(sohd, 0, madd_bv, row["mabs"]?.ToString() ?? "");
                // TrimEnd keeps a base address that ends in a slash from producing a double slash
                // before the path.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(server.TrimEnd('/') + "/api/don-thuoc");
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Headers["Authorization"] = "Bearer " + token;
                // If the table has no toa_thuoc entry, the Hashtable gives null and an empty body
                // is posted.
                byte[] body = Encoding.UTF8.GetBytes(toa["toa_thuoc"]?.ToString() ?? "");
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    ketqua = (int)response.StatusCode + " " + reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    ketqua = (int)((HttpWebResponse)ex.Response).StatusCode + " " + reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                ketqua = ex.Message;
            }
            Action show = () =>
            {
                lstKetQua.Items.Add(sohd + ": " + ketqua);
                // The value is clamped to 0–100, the bar's default range, because values outside
                // it throw; for example 130 shows as 100 and -5 as 0.
                prgGui.Value = Math.Max(0, Math.Min(100, percent));
            };
            // Controls may only be touched on the thread that made them. From a worker thread,
            // BeginInvoke queues the update without waiting for it.
            if (InvokeRequired) BeginInvoke(show); else show();
        }
    }
}
