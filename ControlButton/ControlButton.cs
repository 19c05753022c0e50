/*
 * Builds a command-button bar for data-entry screens entirely in code. Fourteen Buttons are
 * created in a fixed order into a wrapping FlowLayoutPanel, and each Click is forwarded to a
 * public event with the bar itself as sender. Visibility is decided in one place, ShowState, which
 * combines the per-button Btn*State flags with ButtonState; the states Sua, Luu, Update and
 * ITEM_EVENT count as editing. Every flag or state setter calls ShowState again, so setters can
 * run in any order and the last combination wins. The Text*, Img* and CtrlBtn* properties pass
 * straight through to the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlButton
{
    /// <summary>The states a screen puts its button bar in: editing (Sửa and the like) or browsing (all others).</summary>
    public enum CtrlBtnStateEnum
    {
        /// <summary>
        /// Only Sua, Luu, Update and ITEM_EVENT switch the bar to editing (see Editing);
        /// ENTRY_NORMAL, Save, XuatExcel, In, Huy, BoQua and CoDuLieu all leave it browsing.
        /// </summary>
        ENTRY_NORMAL, ITEM_EVENT, Save, Update, XuatExcel, In, Luu, Sua, Huy, BoQua, CoDuLieu
    }

    public enum CtrlBtnStyleEnum
    {
        Standard, One, ButtonGroup, Normal
    }

    public enum CtrlBtnStyleGroupEnum
    {
        SuaLuuBoQua, ThemXoaSuaChonLuuInQuaBoqua, CurvedGroup, AllStyle
    }

    /// <summary>
    /// A screen's bar of command buttons. Each button raises its ButtonEvt*_click event; Btn*State shows or hides
    /// it. While editing, Lưu and Bỏ qua stand in place of Thêm, Sửa and Xóa.
    /// </summary>
    [DefaultEvent("ButtonEvtSua_click")]
    public class ControlButton : UserControl
    {
        /// <summary>
        /// Public so a screen can reach a button directly; each is created once in the constructor,
        /// and its place in the bar follows that creation order.
        /// </summary>
        public Button btnThem, btnSua, btnLuu, btnBoqua, btnXoa, btnChon, btnXem, btnInan, btnInChiTiet, btnInBTC, btnWord, btnExcel, btnLap, btnThoat;
        /// <summary>
        /// Holds every button; WrapContents lets the row break onto further lines when the control
        /// is narrower than the visible buttons.
        /// </summary>
        readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, BackColor = Color.Transparent };
        /// <summary>
        /// Starts as ENTRY_NORMAL, a browsing state, so a new bar shows the browse buttons.
        /// </summary>
        CtrlBtnStateEnum state = CtrlBtnStateEnum.ENTRY_NORMAL;
        /// <summary>
        /// Read by Make while the constructor runs; later changes go through ButtonSize, which also
        /// resizes the existing buttons.
        /// </summary>
        Size buttonSize = new Size(100, 30);
        int buttonSpace = 2;

        /// <summary>
        /// Raised with the ControlButton as sender rather than the inner Button, so a handler
        /// shared by several bars can tell them apart.
        /// </summary>
        public event EventHandler ButtonEvtThem_click, ButtonEvtSua_click, ButtonEvtLuu_click, ButtonEvtBoqua_click, ButtonEvtXoa_click, ButtonEvtChon_click,
            ButtonEvtXem_click, ButtonEvtPrint_click, ButtonEvtInChiTiet_click, ButtonEvtInBTC_click, ButtonEvtWord_click, ButtonEvtExcel_click, ButtonEvtLap_click, ButtonEvtThoat_click;

        /// <summary>
        /// Make both creates a button and adds it to the bar, so the call order below is the
        /// display order; ShowState must come last because it touches every button field.
        /// </summary>
        public ControlButton()
        {
            // The ampersand marks the next letter as the button's access key, here Alt+T; In chi
            // tiết and In BTC have none.
            btnThem = Make("&Thêm", (s, e) => ButtonEvtThem_click?.Invoke(this, e));
            btnSua = Make("&Sửa", (s, e) => ButtonEvtSua_click?.Invoke(this, e));
            btnLuu = Make("&Lưu", (s, e) => ButtonEvtLuu_click?.Invoke(this, e));
            btnBoqua = Make("&Bỏ qua", (s, e) => ButtonEvtBoqua_click?.Invoke(this, e));
            btnXoa = Make("&Xóa", (s, e) => ButtonEvtXoa_click?.Invoke(this, e));
            btnChon = Make("&Chọn", (s, e) => ButtonEvtChon_click?.Invoke(this, e));
            btnXem = Make("X&em", (s, e) => ButtonEvtXem_click?.Invoke(this, e));
            btnInan = Make("&In", (s, e) => ButtonEvtPrint_click?.Invoke(this, e));
            btnInChiTiet = Make("In chi tiết", (s, e) => ButtonEvtInChiTiet_click?.Invoke(this, e));
            btnInBTC = Make("In BTC", (s, e) => ButtonEvtInBTC_click?.Invoke(this, e));
            btnWord = Make("&Word", (s, e) => ButtonEvtWord_click?.Invoke(this, e));
            btnExcel = Make("&Excel", (s, e) => ButtonEvtExcel_click?.Invoke(this, e));
            btnLap = Make("&Lập", (s, e) => ButtonEvtLap_click?.Invoke(this, e));
            btnThoat = Make("Đó&ng", (s, e) => ButtonEvtThoat_click?.Invoke(this, e));
            Controls.Add(bar);
            // With the default flags only Sửa and Đóng are visible at first: sua and thoat start
            // true, the rest false, and the state is browsing.
            ShowState();
        }

        Button Make(string text, EventHandler click)
        {
            // Size and margin come from the fields at call time; ImageBeforeText puts an Img*
            // picture to the left of the caption.
            var b = new Button { Text = text, Size = buttonSize, Margin = new Padding(buttonSpace), TextImageRelation = TextImageRelation.ImageBeforeText };
            b.Click += click;
            bar.Controls.Add(b);
            return b;
        }

        Button[] All
        {
            // A fresh array on each read, in construction order; used by the properties that apply
            // one setting to every button.
            get { return new[] { btnThem, btnSua, btnLuu, btnBoqua, btnXoa, btnChon, btnXem, btnInan, btnInChiTiet, btnInBTC, btnWord, btnExcel, btnLap, btnThoat }; }
        }

        bool Editing
        {
            get { return state == CtrlBtnStateEnum.Sua || state == CtrlBtnStateEnum.Luu || state == CtrlBtnStateEnum.Update || state == CtrlBtnStateEnum.ITEM_EVENT; }
        }

        /// <summary>
        /// Backing flags for the Btn*State properties; only sua and thoat default to true. Lưu and
        /// Bỏ qua have no flag, so their visibility follows the mode alone.
        /// </summary>
        bool them, sua = true, xoa, chon, xem, print, inChiTiet, inBTC, word, excel, lap, thoat = true;

        /// <summary>Shows the buttons the states allow, in edit or browse mode.</summary>
        void ShowState()
        {
            // Read once so that every line below uses the same mode.
            bool edit = Editing;
            // Thêm, Sửa and Xóa need both their flag and browse mode. For example, BtnThemState
            // true with ButtonState Sua keeps Thêm hidden until the state returns to a browsing
            // value.
            btnThem.Visible = them && !edit;
            btnSua.Visible = sua && !edit;
            btnXoa.Visible = xoa && !edit;
            // Lưu and Bỏ qua appear exactly while editing, whatever the flags say.
            btnLuu.Visible = btnBoqua.Visible = edit;
            // These follow their flag alone and show in either mode.
            btnChon.Visible = chon;
            btnXem.Visible = xem;
            btnInan.Visible = print;
            btnInChiTiet.Visible = inChiTiet;
            btnInBTC.Visible = inBTC;
            btnWord.Visible = word;
            // Excel and Lập hide during editing even when their flags are on.
            btnExcel.Visible = excel && !edit;
            btnLap.Visible = lap && !edit;
            btnThoat.Visible = thoat;
        }

        /// <summary>
        /// Hidden from the designer and not serialized, so a screen sets the mode in code at run
        /// time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CtrlBtnStateEnum ButtonState
        {
            get { return state; }
            // Reapplies visibility on every set, even when the value is unchanged.
            set { state = value; ShowState(); }
        }

        /// <summary>
        /// Each flag setter reapplies the whole visibility set, so the flags and ButtonState can be
        /// set in any order.
        /// </summary>
        public bool BtnThemState { get { return them; } set { them = value; ShowState(); } }
        public bool BtnSuaState { get { return sua; } set { sua = value; ShowState(); } }
        public bool BtnXoaState { get { return xoa; } set { xoa = value; ShowState(); } }
        public bool BtnChonState { get { return chon; } set { chon = value; ShowState(); } }
        public bool BtnXemState { get { return xem; } set { xem = value; ShowState(); } }
        public bool BtnPrintState { get { return print; } set { print = value; ShowState(); } }
        public bool BtnInChiTietState { get { return inChiTiet; } set { inChiTiet = value; ShowState(); } }
        public bool BtnInBTCState { get { return inBTC; } set { inBTC = value; ShowState(); } }
        public bool BtnWordState { get { return word; } set { word = value; ShowState(); } }
        public bool BtnExcelState { get { return excel; } set { excel = value; ShowState(); } }
        public bool BtnLapState { get { return lap; } set { lap = value; ShowState(); } }
        public bool BtnThoatState { get { return thoat; } set { thoat = value; ShowState(); } }

        /// <summary>
        /// Replaces the whole caption, access-key ampersand included; a new text without &amp;
        /// drops the access key.
        /// </summary>
        public string TextThem { get { return btnThem.Text; } set { btnThem.Text = value; } }
        public string TextSua { get { return btnSua.Text; } set { btnSua.Text = value; } }
        public string TextLuu { get { return btnLuu.Text; } set { btnLuu.Text = value; } }
        public string TextBoqua { get { return btnBoqua.Text; } set { btnBoqua.Text = value; } }
        public string TextXoa { get { return btnXoa.Text; } set { btnXoa.Text = value; } }
        public string TextChon { get { return btnChon.Text; } set { btnChon.Text = value; } }
        public string TextXem { get { return btnXem.Text; } set { btnXem.Text = value; } }
        public string TextIn { get { return btnInan.Text; } set { btnInan.Text = value; } }
        public string TextInChiTiet { get { return btnInChiTiet.Text; } set { btnInChiTiet.Text = value; } }
        public string TextInBTC { get { return btnInBTC.Text; } set { btnInBTC.Text = value; } }
        public string TextWord { get { return btnWord.Text; } set { btnWord.Text = value; } }
        public string TextExcel { get { return btnExcel.Text; } set { btnExcel.Text = value; } }
        public string TextLap { get { return btnLap.Text; } set { btnLap.Text = value; } }
        public string TextThoat { get { return btnThoat.Text; } set { btnThoat.Text = value; } }

        public Image ImgThem { get { return btnThem.Image; } set { btnThem.Image = value; } }
        /// <summary>
        /// ImgChinh sets the image of btnSua.
        /// </summary>
        public Image ImgChinh { get { return btnSua.Image; } set { btnSua.Image = value; } }
        public Image ImgXoa { get { return btnXoa.Image; } set { btnXoa.Image = value; } }
        public Image ImgChon { get { return btnChon.Image; } set { btnChon.Image = value; } }
        public Image ImgXem { get { return btnXem.Image; } set { btnXem.Image = value; } }
        public Image ImgIn { get { return btnInan.Image; } set { btnInan.Image = value; } }
        public Image ImgInChiTiet { get { return btnInChiTiet.Image; } set { btnInChiTiet.Image = value; } }
        public Image ImgInBTC { get { return btnInBTC.Image; } set { btnInBTC.Image = value; } }
        public Image ImgWord { get { return btnWord.Image; } set { btnWord.Image = value; } }
        public Image ImgExcel { get { return btnExcel.Image; } set { btnExcel.Image = value; } }
        public Image ImgLap { get { return btnLap.Image; } set { btnLap.Image = value; } }
        public Image ImgThoat { get { return btnThoat.Image; } set { btnThoat.Image = value; } }

        public Size ButtonSize
        {
            get { return buttonSize; }
            // Stores the size for Make and resizes every existing button, hidden ones included.
            set { buttonSize = value; foreach (var b in All) b.Size = value; }
        }

        public int ButtonSpace
        {
            get { return buttonSpace; }
            // Applies the value as margin on all four sides of every button.
            set { buttonSpace = value; foreach (var b in All) b.Margin = new Padding(value); }
        }

        /// <summary>
        /// These getters read btnSua alone while the setters write all fourteen buttons, so a
        /// getter may not match a button that was changed directly through its public field.
        /// </summary>
        public Color CtrlBtnBackColor { get { return btnSua.BackColor; } set { foreach (var b in All) b.BackColor = value; } }
        public Color CtrlBtnForeColor { get { return btnSua.ForeColor; } set { foreach (var b in All) b.ForeColor = value; } }
        public Image CtrlBtnBackgroundImage { get { return btnSua.BackgroundImage; } set { foreach (var b in All) b.BackgroundImage = value; } }
        public FlatStyle CtrlBtnFlatStyle { get { return btnSua.FlatStyle; } set { foreach (var b in All) b.FlatStyle = value; } }
        /// <summary>
        /// Maps to the control's own BorderStyle: true sets FixedSingle and false sets None; any
        /// other style set elsewhere reads as true.
        /// </summary>
        public bool CtrlBtnGroupBoxVisible { get { return BorderStyle != BorderStyle.None; } set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; } }
        public CtrlBtnStyleEnum CtrlBtnStyle { get; set; }
        public CtrlBtnStyleGroupEnum CtrlBtnStyleGroup { get; set; }
    }
}
