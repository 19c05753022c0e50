/*
 * Lists the prescriptions for a chosen date in a grid and sends the rows the user checks to a
 * remote service, one at a time, while a progress dialog is shown. The Load event and the "btnLap"
 * button both fill the grid through getDSToaThuoc for the date picker's day. The "btnGui" button
 * runs logIn, which gets a token, copies the checked rows into a new table, asks for confirmation,
 * checks that the server can be reached and then hands the rows to UpdateThongTin. UpdateThongTin
 * starts a worker thread that calls UpdateToaThuoc for each row and then closes the modal dialog.
 * The token and server fields are written by logIn and read by that worker.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using LORDELIX.Classes;
using LORDELIX.Common;

#endregion

namespace LORDELIX.BaoCao.xForms
{
    public partial class xfrmDSToaThuoc : XtraForm
    {
        /// <summary>
        /// Progress dialog, created anew for each upload in UpdateThongTin; the worker thread sends
        /// each row through it and then closes it.
        /// </summary>
        private xProcess_ToaThuoc xProcess_ToaThuoc;
        
        xToaThuoc xToaThuoc = new xToaThuoc();
        /// <summary>
        /// Set by logIn from the "token" property of the login response; the worker thread reads
        /// this field when it sends each row.
        /// </summary>
        string token = "";
        /// <summary>
        /// Default base address, used when the "donthuoc.url" parameter is empty.
        /// </summary>
        string server = "https://dev.donthuocdientu.vn";
        public xfrmDSToaThuoc()
        {
            InitializeComponent();
            // Defaults the date to today, so the first load lists today's prescriptions.
            datNgayHD.EditValue = DateTime.Now;
        }

        private void xfrmDSToaThuoc_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure while loading is reported through Msg.ErrorEx and does not stop the
                // form from opening.
                loadDSToaThuoc();
            }
            catch (Exception ex)
            {
                Msg.ErrorEx(ex);
            }
        }
        void loadDSToaThuoc()
        {
           
            // Detaches the old table before the new one is assigned, so the grid binds to the new
            // result from scratch.
            dgToaThuoc.DataSource = null;
            // Convert.ToDateTime turns a null EditValue into DateTime.MinValue, so clearing the
            // date queries that value; the second argument is passed as 0.
            dgToaThuoc.DataSource = xToaThuoc.getDSToaThuoc(Convert.ToDateTime(datNgayHD.EditValue),0);
        }
        private async void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // All three buttons share this handler, so it reads each button's Name property
                // through reflection; a null name becomes "" and matches no case.
                var s_btnName = sender.GetType().GetProperty("Name").GetValue(sender, null)?.ToString() ?? "";
                switch (s_btnName)
                {
                    case "btnLap":
                        loadDSToaThuoc();
                        break;
                    case "btnGui":
                        // Awaited, so exceptions thrown while logging in or uploading reach the
                        // catch below.
                        await logIn();
                        break;
                    case "btnClose":
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                Msg.ErrorEx(ex);
            }
        }

        private void gvToaThuoc_PrintExportProgress(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void gvToaThuoc_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The Copy item is added only on data rows; the hit info goes in Tag so item_Click
            // knows which cell was clicked.
            if (!e.HitInfo.InDataRow) return;
            ImageCollection imageCollection = ImageHelper.CreateImageCollectionFromResources(
        "DevExpress.XtraEditors.Images.TextEditMenu.png", typeof(TextEdit).Assembly, new Size(16, 16), Color.Empty);
            var item = new DevExpress.Utils.Menu.DXMenuItem(@"Copy", new EventHandler(item_Click), imageCollection.Images[2]);
            item.Tag = e.HitInfo;
            e.Menu.Items.Add(item);
        }
        private void item_Click(object sender, EventArgs e)
        {
            var item = sender as DevExpress.Utils.Menu.DXMenuItem;
            var hit = item.Tag as GridHitInfo;
            // Copies the formatted display text, not the raw value; empty text leaves the
            // clipboard unchanged.
            var text = gvToaThuoc.GetRowCellDisplayText(hit.RowHandle, hit.Column);
            if (string.IsNullOrEmpty(text)) return;
            Clipboard.SetText(text);
            Msg.Info(Clipboard.GetText());
        }
        private void UpdateThongTin(DataTable pData, string token)
        {
            try
            {
                // The dialog is built from the selected rows before the thread starts, so the
                // thread can use it.
                xProcess_ToaThuoc = new xProcess_ToaThuoc(pData);
               var  thread = new System.Threading.Thread(delegate ()
                {
                    try
                    {
                    var tong = pData.Rows.Count;
                    int i = 0;
                    foreach (DataRow dr in pData.Rows)
                    {
                        i++;
                        // Integer percentage of rows done: with 3 rows it gives 1*100/3=33, then
                        // 66, then 100. An empty table never enters the loop, so no division by
                        // zero occurs.
                        int tile = i * 100 / tong;
                       
                        // Waits 2 seconds before each row, so 10 rows take at least 20 seconds.
                        System.Threading.Thread.Sleep(2000);
                        xProcess_ToaThuoc.UpdateToaThuoc(tile,this.token,dr);
                    }
                    
                    Msg.Info("Đã cập nhật xong");
                    }
                    catch (Exception ex)
                    {
                        Msg.Error("Thông báo lỗi", ex);
                    }
                    // Terminate the form
                    if (xProcess_ToaThuoc.InvokeRequired)
                        xProcess_ToaThuoc.BeginInvoke(new Action(() => xProcess_ToaThuoc.Close()));
                });
                // Started before ShowDialog, because ShowDialog blocks this method until the
                // worker closes the dialog through BeginInvoke.
                thread.Start();
                           
           
             xProcess_ToaThuoc.ShowDialog(this);
 
            }
            catch (Exception ex)
            {
                Msg.Error("Thông báo lỗi", ex);
               
            }
        }
        private async System.Threading.Tasks.Task logIn()
        {
            string username = LibraryApp.ClsThamSo.GetThamSo("donthuoc.taikhoan");
            string password = LibraryApp.ClsThamSo.GetThamSo("donthuoc.matkhau");
            // Keeps the current server value when the parameter is empty.
            server = LibraryApp.ClsThamSo.GetThamSo("donthuoc.url") == "" ? server : LibraryApp.ClsThamSo.GetThamSo("donthuoc.url");
            // Trimming the trailing '/' means a base that ends in '/' still gets a single slash
            // before "api/auth/login".
            string url = server.TrimEnd('/') + "/api/auth/login"; 
           
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                string json = "{\"ma_dinh_danh\":\"" + username + "\",\"password\":\"" + password + "\"}";
                streamWriter.Write(json);
            }

            // GetResponse throws WebException on an error status, so a failed first login ends in
            // Button_Click's catch.
            var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var data = streamReader.ReadToEnd();
                token = Newtonsoft.Json.Linq.JObject.Parse(data)["token"].ToString();
            }
            
            //login


          string jsondn = "{\"ma_dinh_danh\":\"" + username + "\",\"password\":\"" + password + "\"}";
       
            // Second login: the same body is parsed into a JObject and serialized again as the
            // HttpClient content.
            Newtonsoft.Json.Linq.JObject json2 = Newtonsoft.Json.Linq.JObject.Parse(jsondn);
            using (var client = new System.Net.Http.HttpClient())
            {
                // BaseAddress is the full login URL, so PostAsync("") posts to exactly that
                // address.
                client.BaseAddress = new Uri(url);
                client.DefaultRequestHeaders.Accept.Clear();
                client.Timeout = TimeSpan.FromSeconds(10);
                client.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type",
                    "application/json; charset=utf-8");
                var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(json2), System.Text.Encoding.UTF8,
                    "application/json");
               
                System.Net.Http.HttpResponseMessage response = client.PostAsync("", content).Result;

                // A non-success status skips everything below without showing a message.
                if (response.IsSuccessStatusCode)
                {
                    var data = await response.Content.ReadAsStringAsync();
                    token = Newtonsoft.Json.Linq.JObject.Parse(data)["token"].ToString();
                    
                    // Rows are uploaded only when the reason phrase is exactly "OK".
                    if (response.ReasonPhrase.Equals("OK") )
                    {

                        // ToTable copies the grid's current view; Clone takes only its schema,
                        // which is then filled with the values of the checked rows.
                        var dataTable = ((DataTable)dgToaThuoc.DataSource).DefaultView.ToTable().Copy();
                        var dtNew = dataTable.Clone();
                        // GetSelectedRows returns the handles of the checked rows, and GetDataRow
                        // maps each handle to its DataRow.
                        int[] rows = gvToaThuoc.GetSelectedRows();

                        foreach (int i in rows)
                        {
                            dtNew.Rows.Add(gvToaThuoc.GetDataRow(i).ItemArray);
                        }
                        if (dtNew.Rows.Count > 0)
                        {
                            if (dtNew.Rows.Count > 0)
                            {

                                if(Msg.Confirm("Thông báo","Anh (chị) có muốn đồ bộ dữ liệu không?"))
                                {

                                    splash.ShowWaitForm();
                                    splash.SetWaitFormDescription("Kiểm tra kết nối máy chủ...");
                                    // The wait form is closed in both branches before any message
                                    // or dialog appears.
                                    if (!clsCom.CheckLinks(server))
                                    {
                                        splash.CloseWaitForm();
                                        
                                        Msg.Error("Kết nối máy chủ không thành công!");
                                    }
                                    else
                                    {
                                        splash.CloseWaitForm();
                                        UpdateThongTin(dtNew, token);
                                    }
                                }
                              
                            
                            }
                            else
                            {
                                Msg.Warn("Không có dữ liệu hoặc chưa chọn dữ liệu! ");
                            }
                        }
                        else
                        {
                            Msg.Warn("Không có dữ liệu hoặc chưa chọn dữ liệu! ");
                        }
                    }

                    // These checks also run after an upload: status 440 shows the token and closes
                    // the form, while 200 or 201 shows the code.
                    if ((int)response.StatusCode == 440)
                    {
                        Msg.Info(token);
                        Close();
                    }
                    else if (response.StatusCode == HttpStatusCode.OK)
                    {
                        Msg.Info("200");
                    }
                    else if (response.StatusCode == HttpStatusCode.Created)
                    {
                        Msg.Info("201");
                    }

                }
            }
            
        }
    }
}
