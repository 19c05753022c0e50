/*
 * Sets up the main MDI window: InitializeComponent builds the ribbon and a tabbed document manager
 * that hosts child forms as tabs, and the constructor then picks the ribbon page shown first.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Ribbon;
using LORDELIX.PublicCLS;
using LORDELIX.BLLCLS.TienIchBLLCls;
using LORDELIX.PublicCLS.CoSoDuLieu.Client;
using LORDELIX.PublicCLS.CoSoDuLieu.ho_he_thong;
using LORDELIX.PublicCLS.CoSoDuLieu.KetQuaXN;
using LORDELIX.PublicCLS.Report;
using LORDELIX.PublicCLS.CoSoDuLieu.Phieu_xn;
using LORDELIX.BLLCLS.CoSoDuLieuBLLCls.ho_he_thong;
using LORDELIX.BLLCLS.TienIchBLLCls.DuTru;

namespace LORDELIX.Laboratory.Forms
{
    public partial class FrmMainDH : Form
    {
        public FrmMainDH()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates rcMain and rpDanhSach; the
            // result is that "Danh sách" opens instead of rpHeThong, the first page added.
            rcMain.SelectedPage = rpDanhSach;
        }

        /// <summary>
        /// InitializeComponent subscribes this to bbTienIch_ChonNhanVienTH.ItemClick, so renaming
        /// it requires updating that line.
        /// </summary>
        private void bbTienIch_ChonNhanVienTH_ItemClick(object sender, ItemClickEventArgs e)
        {

        }
    }
}
