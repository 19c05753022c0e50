/*
 * Keeps the pathology diagnosis catalogue through one ChanDoanGiaiPhau object. The grid lists its
 * rows, and selecting a row copies its code, name and remark into the boxes; Lưu and Xóa then act
 * on what the boxes describe. macdOld is the state the handlers share: empty means the boxes hold
 * a new entry, otherwise it is the code the row was loaded under, which Update and Remove2 key on.
 * Thêm mới and a delete clear it, while a selection or a save sets it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LORDELIX.BLLCLS;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Danh mục chẩn đoán giải phẫu": the pathology diagnoses (dmchandoangiaiphau) a biopsy result picks from, added, changed and removed.</summary>
    public class FrmChanDoanGiaiPhau : Form
    {
        private readonly ChanDoanGiaiPhau objChanDoanGiaiPhau;
        /// <summary>
        /// Kept apart from txtMaCD so that a code typed over in the box still lets the save find
        /// the row under the code it was loaded with.
        /// </summary>
        private string macdOld = "";
        private TextBox txtMaCD, txtTenCD, txtNhanXet;
        private Button btnThem, btnLuu, btnXoa;
        private DataGridView dgvChanDoan;

        public FrmChanDoanGiaiPhau(string maBVBH)
        {
            objChanDoanGiaiPhau = new ChanDoanGiaiPhau(maBVBH);
            txtMaCD = new TextBox { Name = "txtMaCD", Width = 90 };
            txtTenCD = new TextBox { Name = "txtTenCD", Width = 260 };
            txtNhanXet = new TextBox { Name = "txtNhanXet", Width = 220 };
            btnThem = Lab.Button("btnThem", "Thêm mới");
            btnLuu = Lab.Button("btnLuu", "Lưu");
            btnXoa = Lab.Button("btnXoa", "Xóa");
            dgvChanDoan = Lab.Grid("dgvChanDoan");
            Controls.Add(dgvChanDoan);
            Controls.Add(Lab.Strip(Lab.Label("Mã"), txtMaCD, Lab.Label("Chẩn đoán"), txtTenCD, Lab.Label("Nhận xét"), txtNhanXet, btnThem, btnLuu, btnXoa));
            // Clearing macdOld turns the next save into an Add instead of an Update of the row
            // last selected.
            btnThem.Click += (s, e) => { macdOld = ""; txtMaCD.Text = txtTenCD.Text = txtNhanXet.Text = ""; txtMaCD.Focus(); };
            btnLuu.Click += btnLuu_Click;
            btnXoa.Click += btnXoa_Click;
            dgvChanDoan.SelectionChanged += (s, e) =>
            {
                DataRow dr = Lab.Current(dgvChanDoan);
                // With no current row, the boxes and macdOld are left as they are.
                if (dr == null) return;
                macdOld = dr["macd"].ToString();
                txtMaCD.Text = macdOld;
                txtTenCD.Text = dr["tencd"].ToString();
                txtNhanXet.Text = dr["nhanxet"].ToString();
            };
            ClientSize = new System.Drawing.Size(980, 560);
            Name = "FrmChanDoanGiaiPhau";
            Text = "Danh mục chẩn đoán giải phẫu";
            Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            try
            {
                dgvChanDoan.DataSource = objChanDoanGiaiPhau.GetData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đọc danh mục chẩn đoán giải phẫu.", ex);
            }
        }

        /// <summary>Adds the diagnosis when it is new, otherwise changes the one selected (its code too).</summary>
        private void btnLuu_Click(object sender, EventArgs e)
        {
            string macd = txtMaCD.Text.Trim(), tencd = txtTenCD.Text.Trim();
            if (macd == "" || tencd == "")
            {
                MsgBoxAdv.Warning("Vui lòng nhập mã và tên chẩn đoán.");
                return;
            }
            // The code is checked only when it differs from the loaded one: editing A01 and
            // keeping A01 passes, while renaming it to an existing A02 is refused.
            if (macd != macdOld && objChanDoanGiaiPhau.Exists(macd))
            {
                MsgBoxAdv.Warning("Mã chẩn đoán [" + macd + "] đã có.");
                return;
            }
            try
            {
                // Update gets macdOld last, as the key the row is found by, so the code itself can
                // change.
                if (macdOld == "")
                    objChanDoanGiaiPhau.Add(macd, tencd, txtNhanXet.Text.Trim());
                else
                    objChanDoanGiaiPhau.Update(macd, tencd, txtNhanXet.Text.Trim(), macdOld);
                // The boxes now describe the saved row, so pressing Lưu again updates it instead
                // of adding a duplicate.
                macdOld = macd;
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu chẩn đoán giải phẫu.", ex);
            }
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            // With macdOld empty there is nothing loaded to delete; a declined confirmation also
            // returns.
            if (macdOld == "" || !MsgBoxAdv.Confirm("Xóa chẩn đoán [" + macdOld + "]?")) return;
            try
            {
                objChanDoanGiaiPhau.Remove2(macdOld);
                macdOld = "";
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi xóa chẩn đoán giải phẫu.", ex);
            }
        }
    }
}
