namespace InputUtilities.EMR.Reports
{
    // The designer part of this report is not in the first commit and its layout is lost: every control the
    // fields declare is created and placed in the detail band (table rows in the tables, cells in the rows),
    // the parameters are registered under their field names and the BeforePrint handlers are attached.
    partial class xtraPhuKhoa_01HanhChanh_New
    {
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel67 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox5 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.khoadt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox6 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.capcuu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel191 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox7 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel192 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel193 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel190 = new DevExpress.XtraReports.UI.XRLabel();
            this.lanthu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox36 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.khac = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox37 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.coquanyte = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel187 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox38 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.tuden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel188 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel189 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel185 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel186 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel184 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayra = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox10 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.tuyentren = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox9 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.ck = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox8 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.tuyenduoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel181 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel182 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel183 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox4 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.dtkhac = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox3 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.dtmien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox2 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.dtthuphi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox1 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.dtbhyt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel177 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel178 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel179 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel180 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox14 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xinve = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox13 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel173 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel174 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox12 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.bove = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox11 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.duave = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel176 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel175 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel168 = new DevExpress.XtraReports.UI.XRLabel();
            this.mayt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel170 = new DevExpress.XtraReports.UI.XRLabel();
            this.giamdoc = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel169 = new DevExpress.XtraReports.UI.XRLabel();
            this.truongkhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel167 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaythangnam = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel166 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel163 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel161 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox35 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel160 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel159 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel156 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel154 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel153 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox30 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox34 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox33 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox32 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel152 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel151 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel150 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox31 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox29 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel149 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel148 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel147 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel146 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox28 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox27 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox26 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel145 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel144 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel143 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel142 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox25 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.tuvong = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox24 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.khongdoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox23 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.dogiam = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox22 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.nanghon = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox21 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.khoi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel141 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel140 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel139 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel138 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel137 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel136 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel129 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel135 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel134 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel133 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel132 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel131 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel130 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel128 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel127 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel117 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel118 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel125 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel122 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel123 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel124 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel119 = new DevExpress.XtraReports.UI.XRLabel();
            this.icdp_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel120 = new DevExpress.XtraReports.UI.XRLabel();
            this.cdp_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel121 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel116 = new DevExpress.XtraReports.UI.XRLabel();
            this.cd_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel115 = new DevExpress.XtraReports.UI.XRLabel();
            this.icd_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel114 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel113 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel111 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel112 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel110 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel109 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox20 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox19 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox18 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox17 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel108 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel107 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel106 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel105 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox16 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox15 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel97 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel102 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel103 = new DevExpress.XtraReports.UI.XRLabel();
            this.cd_vaovien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel104 = new DevExpress.XtraReports.UI.XRLabel();
            this.icd_vaovien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel99 = new DevExpress.XtraReports.UI.XRLabel();
            this.icd_kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel100 = new DevExpress.XtraReports.UI.XRLabel();
            this.cd_kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel101 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel96 = new DevExpress.XtraReports.UI.XRLabel();
            this.cd_noichuyenden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel95 = new DevExpress.XtraReports.UI.XRLabel();
            this.icd_noichuyenden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel93 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel92 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel91 = new DevExpress.XtraReports.UI.XRLabel();
            this.tongngaydt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel87 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel86 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel85 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel84 = new DevExpress.XtraReports.UI.XRLabel();
            this.chuyenden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel83 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel82 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel78 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel79 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel81 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel74 = new DevExpress.XtraReports.UI.XRLabel();
            this.chuyenkhoa2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel75 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayvaokhoa2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel77 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaydtkhoa2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel70 = new DevExpress.XtraReports.UI.XRLabel();
            this.chuyenkhoa1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel72 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaydtkhoa1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel73 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayvaokhoa1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel68 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayvaokhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel66 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaydtkhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
            this.vaokhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayvao = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.dienthoai = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.baotincho = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            this.thebhyt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.giatriden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            this.noilamviec = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.thanhpho = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.huyen = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xaphuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngoaikieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            this.diachi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            this.dantoc = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            this.nghenghiep = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.h2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.h1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.tp2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.tp1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.nkieu2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.nkieu1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtoc2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtoc1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.nn2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.nn1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.ns7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.tuoi2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.tenbenhan = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.benhvien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.soyt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.tuoi1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.khoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.soluu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.tenbenhanphu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrPanel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrPanel5 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel76 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel80 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel7 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.taibien = new DevExpress.XtraReports.Parameters.Parameter();
            this.bienchung = new DevExpress.XtraReports.Parameters.Parameter();
            this.dophauthuat = new DevExpress.XtraReports.Parameters.Parameter();
            this.dogayme = new DevExpress.XtraReports.Parameters.Parameter();
            this.donhiemkhuan = new DevExpress.XtraReports.Parameters.Parameter();
            this.cdtruocpt = new DevExpress.XtraReports.Parameters.Parameter();
            this.icdtruocpt = new DevExpress.XtraReports.Parameters.Parameter();
            this.ngaytv = new DevExpress.XtraReports.Parameters.Parameter();
            this.dobenh = new DevExpress.XtraReports.Parameters.Parameter();
            this.dotaibien = new DevExpress.XtraReports.Parameters.Parameter();
            this.dokhac = new DevExpress.XtraReports.Parameters.Parameter();
            this.trong24 = new DevExpress.XtraReports.Parameters.Parameter();
            this.trong48 = new DevExpress.XtraReports.Parameters.Parameter();
            this.trong72 = new DevExpress.XtraReports.Parameters.Parameter();
            this.cdtuvong = new DevExpress.XtraReports.Parameters.Parameter();
            this.khamnghiemtt = new DevExpress.XtraReports.Parameters.Parameter();
            this.cdkhamnghiemtt = new DevExpress.XtraReports.Parameters.Parameter();
            this.lanhtinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.nghingo = new DevExpress.XtraReports.Parameters.Parameter();
            this.actinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel88 = new DevExpress.XtraReports.UI.XRLabel();
            this.cdsaupt = new DevExpress.XtraReports.Parameters.Parameter();
            this.icdsaupt = new DevExpress.XtraReports.Parameters.Parameter();
            this.icdtuvong = new DevExpress.XtraReports.Parameters.Parameter();
            this.icdkhamnghiemtt = new DevExpress.XtraReports.Parameters.Parameter();
            this.khoadt.Name = "khoadt";
            this.capcuu.Name = "capcuu";
            this.kkb.Name = "kkb";
            this.lanthu.Name = "lanthu";
            this.khac.Name = "khac";
            this.coquanyte.Name = "coquanyte";
            this.tuden.Name = "tuden";
            this.ns2.Name = "ns2";
            this.ns1.Name = "ns1";
            this.ngayra.Name = "ngayra";
            this.tuyentren.Name = "tuyentren";
            this.ck.Name = "ck";
            this.tuyenduoi.Name = "tuyenduoi";
            this.dtkhac.Name = "dtkhac";
            this.dtmien.Name = "dtmien";
            this.dtthuphi.Name = "dtthuphi";
            this.dtbhyt.Name = "dtbhyt";
            this.xinve.Name = "xinve";
            this.ravien.Name = "ravien";
            this.bove.Name = "bove";
            this.duave.Name = "duave";
            this.mayt.Name = "mayt";
            this.giamdoc.Name = "giamdoc";
            this.truongkhoa.Name = "truongkhoa";
            this.ngaythangnam.Name = "ngaythangnam";
            this.tuvong.Name = "tuvong";
            this.khongdoi.Name = "khongdoi";
            this.dogiam.Name = "dogiam";
            this.nanghon.Name = "nanghon";
            this.khoi.Name = "khoi";
            this.icdp_ravien.Name = "icdp_ravien";
            this.cdp_ravien.Name = "cdp_ravien";
            this.cd_ravien.Name = "cd_ravien";
            this.icd_ravien.Name = "icd_ravien";
            this.cd_vaovien.Name = "cd_vaovien";
            this.icd_vaovien.Name = "icd_vaovien";
            this.icd_kkb.Name = "icd_kkb";
            this.cd_kkb.Name = "cd_kkb";
            this.cd_noichuyenden.Name = "cd_noichuyenden";
            this.icd_noichuyenden.Name = "icd_noichuyenden";
            this.tongngaydt.Name = "tongngaydt";
            this.chuyenden.Name = "chuyenden";
            this.chuyenkhoa2.Name = "chuyenkhoa2";
            this.ngayvaokhoa2.Name = "ngayvaokhoa2";
            this.ngaydtkhoa2.Name = "ngaydtkhoa2";
            this.chuyenkhoa1.Name = "chuyenkhoa1";
            this.ngaydtkhoa1.Name = "ngaydtkhoa1";
            this.ngayvaokhoa1.Name = "ngayvaokhoa1";
            this.ngayvaokhoa.Name = "ngayvaokhoa";
            this.ngaydtkhoa.Name = "ngaydtkhoa";
            this.vaokhoa.Name = "vaokhoa";
            this.ngayvao.Name = "ngayvao";
            this.dienthoai.Name = "dienthoai";
            this.baotincho.Name = "baotincho";
            this.thebhyt.Name = "thebhyt";
            this.giatriden.Name = "giatriden";
            this.noilamviec.Name = "noilamviec";
            this.thanhpho.Name = "thanhpho";
            this.huyen.Name = "huyen";
            this.xaphuong.Name = "xaphuong";
            this.ngoaikieu.Name = "ngoaikieu";
            this.diachi.Name = "diachi";
            this.dantoc.Name = "dantoc";
            this.nghenghiep.Name = "nghenghiep";
            this.h2.Name = "h2";
            this.h1.Name = "h1";
            this.tp2.Name = "tp2";
            this.tp1.Name = "tp1";
            this.nkieu2.Name = "nkieu2";
            this.nkieu1.Name = "nkieu1";
            this.dtoc2.Name = "dtoc2";
            this.dtoc1.Name = "dtoc1";
            this.nn2.Name = "nn2";
            this.nn1.Name = "nn1";
            this.ns4.Name = "ns4";
            this.ns3.Name = "ns3";
            this.ns6.Name = "ns6";
            this.ns5.Name = "ns5";
            this.ns8.Name = "ns8";
            this.ns7.Name = "ns7";
            this.tuoi2.Name = "tuoi2";
            this.tenbenhan.Name = "tenbenhan";
            this.benhvien.Name = "benhvien";
            this.soyt.Name = "soyt";
            this.tuoi1.Name = "tuoi1";
            this.hoten.Name = "hoten";
            this.khoa.Name = "khoa";
            this.soluu.Name = "soluu";
            this.tenbenhanphu.Name = "tenbenhanphu";
            this.taibien.Name = "taibien";
            this.bienchung.Name = "bienchung";
            this.dophauthuat.Name = "dophauthuat";
            this.dogayme.Name = "dogayme";
            this.donhiemkhuan.Name = "donhiemkhuan";
            this.cdtruocpt.Name = "cdtruocpt";
            this.icdtruocpt.Name = "icdtruocpt";
            this.ngaytv.Name = "ngaytv";
            this.dobenh.Name = "dobenh";
            this.dotaibien.Name = "dotaibien";
            this.dokhac.Name = "dokhac";
            this.trong24.Name = "trong24";
            this.trong48.Name = "trong48";
            this.trong72.Name = "trong72";
            this.cdtuvong.Name = "cdtuvong";
            this.khamnghiemtt.Name = "khamnghiemtt";
            this.cdkhamnghiemtt.Name = "cdkhamnghiemtt";
            this.lanhtinh.Name = "lanhtinh";
            this.nghingo.Name = "nghingo";
            this.actinh.Name = "actinh";
            this.cdsaupt.Name = "cdsaupt";
            this.icdsaupt.Name = "icdsaupt";
            this.icdtuvong.Name = "icdtuvong";
            this.icdkhamnghiemtt.Name = "icdkhamnghiemtt";
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel67, this.xrCheckBox5, this.xrCheckBox6, this.xrLabel191, this.xrCheckBox7, this.xrLabel192,
            this.xrLabel193, this.xrLabel190, this.xrCheckBox36, this.xrCheckBox37, this.xrLabel187, this.xrCheckBox38,
            this.xrLabel188, this.xrLabel189, this.xrLabel185, this.xrLabel186, this.xrLabel184, this.xrCheckBox10,
            this.xrCheckBox9, this.xrCheckBox8, this.xrLabel181, this.xrLabel182, this.xrLabel183, this.xrCheckBox4,
            this.xrCheckBox3, this.xrCheckBox2, this.xrCheckBox1, this.xrLabel177, this.xrLabel178, this.xrLabel179,
            this.xrLabel180, this.xrCheckBox14, this.xrCheckBox13, this.xrLabel173, this.xrLabel174, this.xrCheckBox12,
            this.xrCheckBox11, this.xrLabel176, this.xrLabel175, this.xrLabel168, this.xrLabel170, this.xrLabel169,
            this.xrLabel167, this.xrLabel166, this.xrLabel163, this.xrLabel161, this.xrCheckBox35, this.xrLabel160,
            this.xrLabel159, this.xrLabel156, this.xrLabel154, this.xrLabel153, this.xrCheckBox30, this.xrCheckBox34,
            this.xrCheckBox33, this.xrCheckBox32, this.xrLabel152, this.xrLabel151, this.xrLabel150, this.xrCheckBox31,
            this.xrCheckBox29, this.xrLabel149, this.xrLabel148, this.xrLabel147, this.xrLabel146, this.xrCheckBox28,
            this.xrCheckBox27, this.xrCheckBox26, this.xrLabel145, this.xrLabel144, this.xrLabel143, this.xrLabel142,
            this.xrCheckBox25, this.xrCheckBox24, this.xrCheckBox23, this.xrCheckBox22, this.xrCheckBox21, this.xrLabel141,
            this.xrLabel140, this.xrLabel139, this.xrLabel138, this.xrLabel137, this.xrLabel136, this.xrLabel129,
            this.xrLabel135, this.xrLabel134, this.xrLabel133, this.xrLabel132, this.xrLabel131, this.xrLabel130,
            this.xrLabel128, this.xrLabel127, this.xrLabel117, this.xrLabel118, this.xrLabel125, this.xrLabel122,
            this.xrLabel123, this.xrLabel124, this.xrLabel119, this.xrLabel120, this.xrLabel121, this.xrLabel116,
            this.xrLabel115, this.xrLabel114, this.xrLabel113, this.xrLabel111, this.xrLabel112, this.xrLabel110,
            this.xrLabel109, this.xrCheckBox20, this.xrCheckBox19, this.xrCheckBox18, this.xrCheckBox17, this.xrLabel108,
            this.xrLabel107, this.xrLabel106, this.xrLabel105, this.xrLabel98, this.xrCheckBox16, this.xrCheckBox15,
            this.xrLabel97, this.xrLabel102, this.xrLabel103, this.xrLabel104, this.xrLabel99, this.xrLabel100,
            this.xrLabel101, this.xrLabel96, this.xrLabel95, this.xrLabel94, this.xrLabel93, this.xrLabel92,
            this.xrLabel91, this.xrLabel87, this.xrLabel86, this.xrLabel85, this.xrLabel84, this.xrLabel83,
            this.xrLabel82, this.xrLabel78, this.xrLabel79, this.xrLabel81, this.xrLabel74, this.xrLabel75,
            this.xrLabel77, this.xrLabel69, this.xrLabel70, this.xrLabel72, this.xrLabel73, this.xrLabel68,
            this.xrLabel66, this.xrLabel64, this.xrLabel65, this.xrLabel63, this.xrLabel62, this.xrLabel61,
            this.xrLabel60, this.xrLabel59, this.xrLabel58, this.xrLabel57, this.xrLabel56, this.xrLabel55,
            this.xrLabel54, this.xrLabel53, this.xrLabel52, this.xrLabel51, this.xrLabel50, this.xrLabel49,
            this.xrLabel47, this.xrLabel48, this.xrLabel45, this.xrLabel46, this.xrLabel43, this.xrLabel44,
            this.xrLabel41, this.xrLabel42, this.xrLabel4, this.xrLabel40, this.xrLabel38, this.xrLabel39,
            this.xrLabel19, this.xrLabel37, this.xrLabel17, this.xrLabel18, this.xrLabel14, this.xrLabel11,
            this.xrLabel9, this.xrLabel8, this.xrLabel6, this.xrLabel36, this.xrLabel35, this.xrLabel34,
            this.xrLabel33, this.xrLabel32, this.xrLabel31, this.xrLabel30, this.xrLabel29, this.xrLabel28,
            this.xrLabel27, this.xrLabel26, this.xrLabel25, this.xrLabel24, this.xrLabel23, this.xrLabel22,
            this.xrLabel2, this.xrLabel1, this.xrLabel21, this.xrLabel20, this.xrLabel16, this.xrLabel15,
            this.xrLabel13, this.xrLabel12, this.xrLabel10, this.xrLabel7, this.xrLabel5, this.xrLabel3,
            this.xrPanel2, this.xrPanel1, this.xrPanel5, this.xrLabel71, this.xrLabel76, this.xrLabel80,
            this.xrPanel7, this.xrLine3, this.xrLine4, this.xrLine2, this.xrLine1, this.xrLabel88});
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader, this.PageFooter});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.khoadt, this.capcuu, this.kkb, this.lanthu, this.khac, this.coquanyte,
            this.tuden, this.ns2, this.ns1, this.ngayra, this.tuyentren, this.ck,
            this.tuyenduoi, this.dtkhac, this.dtmien, this.dtthuphi, this.dtbhyt, this.xinve,
            this.ravien, this.bove, this.duave, this.mayt, this.giamdoc, this.truongkhoa,
            this.ngaythangnam, this.tuvong, this.khongdoi, this.dogiam, this.nanghon, this.khoi,
            this.icdp_ravien, this.cdp_ravien, this.cd_ravien, this.icd_ravien, this.cd_vaovien, this.icd_vaovien,
            this.icd_kkb, this.cd_kkb, this.cd_noichuyenden, this.icd_noichuyenden, this.tongngaydt, this.chuyenden,
            this.chuyenkhoa2, this.ngayvaokhoa2, this.ngaydtkhoa2, this.chuyenkhoa1, this.ngaydtkhoa1, this.ngayvaokhoa1,
            this.ngayvaokhoa, this.ngaydtkhoa, this.vaokhoa, this.ngayvao, this.dienthoai, this.baotincho,
            this.thebhyt, this.giatriden, this.noilamviec, this.thanhpho, this.huyen, this.xaphuong,
            this.ngoaikieu, this.diachi, this.dantoc, this.nghenghiep, this.h2, this.h1,
            this.tp2, this.tp1, this.nkieu2, this.nkieu1, this.dtoc2, this.dtoc1,
            this.nn2, this.nn1, this.ns4, this.ns3, this.ns6, this.ns5,
            this.ns8, this.ns7, this.tuoi2, this.tenbenhan, this.benhvien, this.soyt,
            this.tuoi1, this.hoten, this.khoa, this.soluu, this.tenbenhanphu, this.taibien,
            this.bienchung, this.dophauthuat, this.dogayme, this.donhiemkhuan, this.cdtruocpt, this.icdtruocpt,
            this.ngaytv, this.dobenh, this.dotaibien, this.dokhac, this.trong24, this.trong48,
            this.trong72, this.cdtuvong, this.khamnghiemtt, this.cdkhamnghiemtt, this.lanhtinh, this.nghingo,
            this.actinh, this.cdsaupt, this.icdsaupt, this.icdtuvong, this.icdkhamnghiemtt});
        }
    }
}
