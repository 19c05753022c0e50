namespace InputUtilities.EMR.Reports
{
    // The designer part of this report is not in the first commit and its layout is lost: every control the
    // fields declare is created and placed in the detail band (table rows in the tables, cells in the rows),
    // the parameters are registered under their field names and the BeforePrint handlers are attached.
    partial class xtraYHCT_01HanhChanh
    {
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrShape8 = new DevExpress.XtraReports.UI.XRShape();
            this.xrShape7 = new DevExpress.XtraReports.UI.XRShape();
            this.xrCheckBox5 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.khoadt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrCheckBox6 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.capcuu = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel191 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox7 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel192 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel193 = new DevExpress.XtraReports.UI.XRLabel();
            this.lanthu = new DevExpress.XtraReports.Parameters.Parameter();
            this.khac = new DevExpress.XtraReports.Parameters.Parameter();
            this.coquanyte = new DevExpress.XtraReports.Parameters.Parameter();
            this.tuden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel185 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel186 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation1 = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.xrLabel161 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox35 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel160 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel159 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel154 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel153 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox30 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox33 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox32 = new DevExpress.XtraReports.UI.XRCheckBox();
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
            this.icdp_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.cdp_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.cd_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.icd_ravien = new DevExpress.XtraReports.Parameters.Parameter();
            this.cd_vaovien = new DevExpress.XtraReports.Parameters.Parameter();
            this.icd_vaovien = new DevExpress.XtraReports.Parameters.Parameter();
            this.icd_kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.cd_kkb = new DevExpress.XtraReports.Parameters.Parameter();
            this.cd_noichuyenden = new DevExpress.XtraReports.Parameters.Parameter();
            this.icd_noichuyenden = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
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
            this.HeightField2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.HeightField1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.TypeField2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.TypeField1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.PatientType2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.PatientType1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtoc2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtoc1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.NumberField2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.NumberField1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation8 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.NurseStation7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.Age2 = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.Age1 = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.xrLabel90 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel89 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel88 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel80 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel76 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel162 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox39 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox40 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel157 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel158 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel155 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel78 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel79 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrShape1 = new DevExpress.XtraReports.UI.XRShape();
            this.xrLabel164 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel165 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel81 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel196 = new DevExpress.XtraReports.UI.XRLabel();
            this.quoctich = new DevExpress.XtraReports.Parameters.Parameter();
            this.NationalityField1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.nu = new DevExpress.XtraReports.Parameters.Parameter();
            this.nam = new DevExpress.XtraReports.Parameters.Parameter();
            this.NationalityField3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.NationalityField2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.mabn = new DevExpress.XtraReports.Parameters.Parameter();
            this.maba = new DevExpress.XtraReports.Parameters.Parameter();
            this.buong = new DevExpress.XtraReports.Parameters.Parameter();
            this.giuong = new DevExpress.XtraReports.Parameters.Parameter();
            this.mayhct = new DevExpress.XtraReports.Parameters.Parameter();
            this.tenyhct = new DevExpress.XtraReports.Parameters.Parameter();
            this.tenyhct_kb = new DevExpress.XtraReports.Parameters.Parameter();
            this.mayhct_kb = new DevExpress.XtraReports.Parameters.Parameter();
            this.thuthuat = new DevExpress.XtraReports.Parameters.Parameter();
            this.phauthuat = new DevExpress.XtraReports.Parameters.Parameter();
            this.bienchung = new DevExpress.XtraReports.Parameters.Parameter();
            this.taibien = new DevExpress.XtraReports.Parameters.Parameter();
            this.icdp_vaovien = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel103 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel109 = new DevExpress.XtraReports.UI.XRLabel();
            this.noigt = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel67 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel97 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox16 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel105 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel107 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel108 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel110 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox17 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox41 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel172 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel127 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel131 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel130 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel128 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel106 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox15 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel102 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCD_VV = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel104 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel99 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel100 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel101 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel96 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel95 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel93 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel111 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel112 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel195 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel114 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel115 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel116 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel117 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel118 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel119 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox18 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel120 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel121 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel122 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel123 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel124 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel126 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox19 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrCheckBox20 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel132 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel134 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel135 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel184 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCheckBox42 = new DevExpress.XtraReports.UI.XRCheckBox();
            this.xrLabel190 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel194 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel113 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel125 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel152 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel133 = new DevExpress.XtraReports.UI.XRLabel();
            this.khoadt.Name = "khoadt";
            this.capcuu.Name = "capcuu";
            this.kkb.Name = "kkb";
            this.lanthu.Name = "lanthu";
            this.khac.Name = "khac";
            this.coquanyte.Name = "coquanyte";
            this.tuden.Name = "tuden";
            this.NurseStation2.Name = "NurseStation2";
            this.NurseStation1.Name = "NurseStation1";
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
            this.HeightField2.Name = "HeightField2";
            this.HeightField1.Name = "HeightField1";
            this.TypeField2.Name = "TypeField2";
            this.TypeField1.Name = "TypeField1";
            this.PatientType2.Name = "PatientType2";
            this.PatientType1.Name = "PatientType1";
            this.dtoc2.Name = "dtoc2";
            this.dtoc1.Name = "dtoc1";
            this.NumberField2.Name = "NumberField2";
            this.NumberField1.Name = "NumberField1";
            this.NurseStation4.Name = "NurseStation4";
            this.NurseStation3.Name = "NurseStation3";
            this.NurseStation6.Name = "NurseStation6";
            this.NurseStation5.Name = "NurseStation5";
            this.NurseStation8.Name = "NurseStation8";
            this.NurseStation7.Name = "NurseStation7";
            this.Age2.Name = "Age2";
            this.tenbenhan.Name = "tenbenhan";
            this.benhvien.Name = "benhvien";
            this.soyt.Name = "soyt";
            this.Age1.Name = "Age1";
            this.hoten.Name = "hoten";
            this.khoa.Name = "khoa";
            this.soluu.Name = "soluu";
            this.tenbenhanphu.Name = "tenbenhanphu";
            this.quoctich.Name = "quoctich";
            this.NationalityField1.Name = "NationalityField1";
            this.nu.Name = "nu";
            this.nam.Name = "nam";
            this.NationalityField3.Name = "NationalityField3";
            this.NationalityField2.Name = "NationalityField2";
            this.mabn.Name = "mabn";
            this.maba.Name = "maba";
            this.buong.Name = "buong";
            this.giuong.Name = "giuong";
            this.mayhct.Name = "mayhct";
            this.tenyhct.Name = "tenyhct";
            this.tenyhct_kb.Name = "tenyhct_kb";
            this.mayhct_kb.Name = "mayhct_kb";
            this.thuthuat.Name = "thuthuat";
            this.phauthuat.Name = "phauthuat";
            this.bienchung.Name = "bienchung";
            this.taibien.Name = "taibien";
            this.icdp_vaovien.Name = "icdp_vaovien";
            this.noigt.Name = "noigt";
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrShape8, this.xrShape7, this.xrCheckBox5, this.xrCheckBox6, this.xrLabel191, this.xrCheckBox7,
            this.xrLabel192, this.xrLabel193, this.xrLabel185, this.xrLabel186, this.xrCheckBox10, this.xrCheckBox9,
            this.xrCheckBox8, this.xrLabel181, this.xrLabel182, this.xrLabel183, this.xrCheckBox4, this.xrCheckBox3,
            this.xrCheckBox2, this.xrCheckBox1, this.xrLabel177, this.xrLabel178, this.xrLabel179, this.xrLabel180,
            this.xrCheckBox14, this.xrCheckBox13, this.xrLabel173, this.xrLabel174, this.xrCheckBox12, this.xrCheckBox11,
            this.xrLabel176, this.xrLabel175, this.xrLabel168, this.xrLabel170, this.xrLabel169, this.xrLabel167,
            this.xrLabel161, this.xrCheckBox35, this.xrLabel160, this.xrLabel159, this.xrLabel154, this.xrLabel153,
            this.xrCheckBox30, this.xrCheckBox33, this.xrCheckBox32, this.xrLabel151, this.xrLabel150, this.xrCheckBox31,
            this.xrCheckBox29, this.xrLabel149, this.xrLabel148, this.xrLabel147, this.xrLabel146, this.xrCheckBox28,
            this.xrCheckBox27, this.xrCheckBox26, this.xrLabel145, this.xrLabel144, this.xrLabel143, this.xrLabel142,
            this.xrCheckBox25, this.xrCheckBox24, this.xrCheckBox23, this.xrCheckBox22, this.xrCheckBox21, this.xrLabel141,
            this.xrLabel140, this.xrLabel139, this.xrLabel138, this.xrLabel137, this.xrLabel136, this.xrLabel129,
            this.xrLabel94, this.xrLabel92, this.xrLabel91, this.xrLabel87, this.xrLabel86, this.xrLabel85,
            this.xrLabel84, this.xrLabel83, this.xrLabel82, this.xrLabel74, this.xrLabel75, this.xrLabel77,
            this.xrLabel69, this.xrLabel70, this.xrLabel72, this.xrLabel73, this.xrLabel68, this.xrLabel66,
            this.xrLabel64, this.xrLabel65, this.xrLabel63, this.xrLabel62, this.xrLabel61, this.xrLabel60,
            this.xrLabel59, this.xrLabel58, this.xrLabel57, this.xrLabel56, this.xrLabel55, this.xrLabel54,
            this.xrLabel53, this.xrLabel52, this.xrLabel51, this.xrLabel50, this.xrLabel49, this.xrLabel47,
            this.xrLabel48, this.xrLabel45, this.xrLabel46, this.xrLabel43, this.xrLabel44, this.xrLabel41,
            this.xrLabel42, this.xrLabel4, this.xrLabel40, this.xrLabel38, this.xrLabel39, this.xrLabel19,
            this.xrLabel37, this.xrLabel17, this.xrLabel18, this.xrLabel14, this.xrLabel11, this.xrLabel9,
            this.xrLabel8, this.xrLabel6, this.xrLabel36, this.xrLabel35, this.xrLabel34, this.xrLabel33,
            this.xrLabel32, this.xrLabel31, this.xrLabel30, this.xrLabel29, this.xrLabel28, this.xrLabel27,
            this.xrLabel26, this.xrLabel25, this.xrLabel24, this.xrLabel23, this.xrLabel22, this.xrLabel2,
            this.xrLabel1, this.xrLabel21, this.xrLabel20, this.xrLabel16, this.xrLabel15, this.xrLabel13,
            this.xrLabel12, this.xrLabel10, this.xrLabel7, this.xrLabel5, this.xrLabel3, this.xrLabel90,
            this.xrLabel89, this.xrLabel88, this.xrLabel80, this.xrLabel76, this.xrLabel71, this.xrLabel162,
            this.xrCheckBox39, this.xrCheckBox40, this.xrLabel157, this.xrLabel158, this.xrLabel155, this.xrLabel78,
            this.xrLabel79, this.xrShape1, this.xrLabel164, this.xrLabel165, this.xrLabel81, this.xrLabel196,
            this.xrLabel103, this.xrLabel109, this.xrLine2, this.xrLine3, this.xrPanel1, this.xrLabel67,
            this.xrLabel97, this.xrLabel98, this.xrCheckBox16, this.xrLabel105, this.xrLabel107, this.xrLabel108,
            this.xrLabel110, this.xrCheckBox17, this.xrCheckBox41, this.xrLabel172, this.xrLabel127, this.xrLabel131,
            this.xrLabel130, this.xrLabel128, this.xrLabel106, this.xrCheckBox15, this.xrLabel102, this.lblCD_VV,
            this.xrLabel104, this.xrLabel99, this.xrLabel100, this.xrLabel101, this.xrLabel96, this.xrLabel95,
            this.xrLabel93, this.xrLabel111, this.xrLabel112, this.xrLabel195, this.xrLabel114, this.xrLabel115,
            this.xrLabel116, this.xrLabel117, this.xrLabel118, this.xrLabel119, this.xrCheckBox18, this.xrLabel120,
            this.xrLabel121, this.xrLabel122, this.xrLabel123, this.xrLabel124, this.xrLabel126, this.xrCheckBox19,
            this.xrCheckBox20, this.xrLabel132, this.xrLabel134, this.xrLabel135, this.xrLabel184, this.xrCheckBox42,
            this.xrLabel190, this.xrLabel194, this.xrLabel113, this.xrLine1, this.xrLine4, this.xrLabel125,
            this.xrLabel152, this.xrLabel133});
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader, this.PageFooter});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.khoadt, this.capcuu, this.kkb, this.lanthu, this.khac, this.coquanyte,
            this.tuden, this.NurseStation2, this.NurseStation1, this.ngayra, this.tuyentren, this.ck,
            this.tuyenduoi, this.dtkhac, this.dtmien, this.dtthuphi, this.dtbhyt, this.xinve,
            this.ravien, this.bove, this.duave, this.mayt, this.giamdoc, this.truongkhoa,
            this.ngaythangnam, this.tuvong, this.khongdoi, this.dogiam, this.nanghon, this.khoi,
            this.icdp_ravien, this.cdp_ravien, this.cd_ravien, this.icd_ravien, this.cd_vaovien, this.icd_vaovien,
            this.icd_kkb, this.cd_kkb, this.cd_noichuyenden, this.icd_noichuyenden, this.tongngaydt, this.chuyenden,
            this.chuyenkhoa2, this.ngayvaokhoa2, this.ngaydtkhoa2, this.chuyenkhoa1, this.ngaydtkhoa1, this.ngayvaokhoa1,
            this.ngayvaokhoa, this.ngaydtkhoa, this.vaokhoa, this.ngayvao, this.dienthoai, this.baotincho,
            this.thebhyt, this.giatriden, this.noilamviec, this.thanhpho, this.huyen, this.xaphuong,
            this.ngoaikieu, this.diachi, this.dantoc, this.nghenghiep, this.HeightField2, this.HeightField1,
            this.TypeField2, this.TypeField1, this.PatientType2, this.PatientType1, this.dtoc2, this.dtoc1,
            this.NumberField2, this.NumberField1, this.NurseStation4, this.NurseStation3, this.NurseStation6, this.NurseStation5,
            this.NurseStation8, this.NurseStation7, this.Age2, this.tenbenhan, this.benhvien, this.soyt,
            this.Age1, this.hoten, this.khoa, this.soluu, this.tenbenhanphu, this.quoctich,
            this.NationalityField1, this.nu, this.nam, this.NationalityField3, this.NationalityField2, this.mabn,
            this.maba, this.buong, this.giuong, this.mayhct, this.tenyhct, this.tenyhct_kb,
            this.mayhct_kb, this.thuthuat, this.phauthuat, this.bienchung, this.taibien, this.icdp_vaovien,
            this.noigt});
            this.xrLabel103.BeforePrint += this.xrLabel103_BeforePrint;
            this.xrLabel108.BeforePrint += this.xrLabel108_BeforePrint;
            this.xrLabel109.BeforePrint += this.xrLabel109_BeforePrint;
            this.xrLabel113.BeforePrint += this.xrLabel113_BeforePrint;
            this.xrLabel59.BeforePrint += this.xrLabel59_BeforePrint;
            this.xrLabel64.BeforePrint += this.xrLabel64_BeforePrint;
            this.xrLabel70.BeforePrint += this.xrLabel70_BeforePrint;
            this.xrLabel74.BeforePrint += this.xrLabel74_BeforePrint;
            this.xrLabel96.BeforePrint += this.xrLabel96_BeforePrint;
            this.xrLabel97.BeforePrint += this.xrLabel97_BeforePrint;
            this.BeforePrint += this.xtraYHCT_01HanhChanh_BeforePrint;
        }
    }
}
