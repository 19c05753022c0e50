namespace InputUtilities.EMR.Reports
{
    // The designer part of this report is not in the first commit and its layout is lost: every control the
    // fields declare is created and placed in the detail band (table rows in the tables, cells in the rows),
    // the parameters are registered under their field names and the BeforePrint handlers are attached.
    partial class xtraTam
    {
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrLabel82 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngaygioin = new DevExpress.XtraReports.Parameters.Parameter();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
            this.cacbenh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel131 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel130 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel129 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel103 = new DevExpress.XtraReports.UI.XRLabel();
            this.cangiaiquyet_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.plsuckhoe_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel75 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_ketluan = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel66 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngayky = new DevExpress.XtraReports.Parameters.Parameter();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_cdha = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrPictureBox2 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrSubreport2 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_xn = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.panel7 = new DevExpress.XtraReports.UI.XRPanel();
            this.table8 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.pldalieu_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.dalieu_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel147 = new DevExpress.XtraReports.UI.XRLabel();
            this.label42 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox9 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel73 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_dalieu = new DevExpress.XtraReports.Parameters.Parameter();
            this.panel6 = new DevExpress.XtraReports.UI.XRPanel();
            this.table7 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.plrhm_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.rhmbenh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            this.hamduoi_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            this.hamtren_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel125 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel124 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel126 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel148 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox8 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel72 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_rhm = new DevExpress.XtraReports.Parameters.Parameter();
            this.panel5 = new DevExpress.XtraReports.UI.XRPanel();
            this.table6 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.tmhbenh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.taitrai = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.taiphai = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.pltmh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel121 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel122 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel145 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel123 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox7 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_tmh = new DevExpress.XtraReports.Parameters.Parameter();
            this.panel4 = new DevExpress.XtraReports.UI.XRPanel();
            this.table4 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel143 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.plsanphukhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.sanphukhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.label22 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox5 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_sanphukhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.panel3 = new DevExpress.XtraReports.UI.XRPanel();
            this.table3 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.label20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.plngoaikhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.ngoaikhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel142 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox4 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel68 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_ngoaikhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.panel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.table2 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.label28 = new DevExpress.XtraReports.UI.XRLabel();
            this.tamthan_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label32 = new DevExpress.XtraReports.UI.XRLabel();
            this.co_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label36 = new DevExpress.XtraReports.UI.XRLabel();
            this.than_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label62 = new DevExpress.XtraReports.UI.XRLabel();
            this.label55 = new DevExpress.XtraReports.UI.XRLabel();
            this.label26 = new DevExpress.XtraReports.UI.XRLabel();
            this.pltamthan_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label61 = new DevExpress.XtraReports.UI.XRLabel();
            this.label60 = new DevExpress.XtraReports.UI.XRLabel();
            this.label54 = new DevExpress.XtraReports.UI.XRLabel();
            this.label53 = new DevExpress.XtraReports.UI.XRLabel();
            this.label52 = new DevExpress.XtraReports.UI.XRLabel();
            this.label34 = new DevExpress.XtraReports.UI.XRLabel();
            this.noitiet_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label33 = new DevExpress.XtraReports.UI.XRLabel();
            this.plnoitiet_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label31 = new DevExpress.XtraReports.UI.XRLabel();
            this.plco_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label30 = new DevExpress.XtraReports.UI.XRLabel();
            this.thankinh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label29 = new DevExpress.XtraReports.UI.XRLabel();
            this.plthankinh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label59 = new DevExpress.XtraReports.UI.XRLabel();
            this.label58 = new DevExpress.XtraReports.UI.XRLabel();
            this.label51 = new DevExpress.XtraReports.UI.XRLabel();
            this.label35 = new DevExpress.XtraReports.UI.XRLabel();
            this.plthan_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label38 = new DevExpress.XtraReports.UI.XRLabel();
            this.tieuhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label37 = new DevExpress.XtraReports.UI.XRLabel();
            this.pltieuhoa_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label21 = new DevExpress.XtraReports.UI.XRLabel();
            this.label57 = new DevExpress.XtraReports.UI.XRLabel();
            this.label39 = new DevExpress.XtraReports.UI.XRLabel();
            this.plhohap_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label50 = new DevExpress.XtraReports.UI.XRLabel();
            this.label40 = new DevExpress.XtraReports.UI.XRLabel();
            this.hohap_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label56 = new DevExpress.XtraReports.UI.XRLabel();
            this.label41 = new DevExpress.XtraReports.UI.XRLabel();
            this.pltuanhoan_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label49 = new DevExpress.XtraReports.UI.XRLabel();
            this.label44 = new DevExpress.XtraReports.UI.XRLabel();
            this.tuanhoan_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.label45 = new DevExpress.XtraReports.UI.XRLabel();
            this.label48 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox3 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.label23 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_noikhoa = new DevExpress.XtraReports.Parameters.Parameter();
            this.table1 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.panel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.table5 = new DevExpress.XtraReports.UI.XRTable();
            this.tableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.khongkinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.plmat_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.matbenh_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.cokinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel146 = new DevExpress.XtraReports.UI.XRLabel();
            this.label1 = new DevExpress.XtraReports.UI.XRLabel();
            this.label2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel149 = new DevExpress.XtraReports.UI.XRLabel();
            this.tableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox6 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel70 = new DevExpress.XtraReports.UI.XRLabel();
            this.hoten_mat = new DevExpress.XtraReports.Parameters.Parameter();
            this.label43 = new DevExpress.XtraReports.UI.XRLabel();
            this.label19 = new DevExpress.XtraReports.UI.XRLabel();
            this.line10 = new DevExpress.XtraReports.UI.XRLine();
            this.label18 = new DevExpress.XtraReports.UI.XRLabel();
            this.line9 = new DevExpress.XtraReports.UI.XRLine();
            this.line8 = new DevExpress.XtraReports.UI.XRLine();
            this.line7 = new DevExpress.XtraReports.UI.XRLine();
            this.line6 = new DevExpress.XtraReports.UI.XRLine();
            this.line5 = new DevExpress.XtraReports.UI.XRLine();
            this.line4 = new DevExpress.XtraReports.UI.XRLine();
            this.line3 = new DevExpress.XtraReports.UI.XRLine();
            this.line2 = new DevExpress.XtraReports.UI.XRLine();
            this.line1 = new DevExpress.XtraReports.UI.XRLine();
            this.label16 = new DevExpress.XtraReports.UI.XRLabel();
            this.label17 = new DevExpress.XtraReports.UI.XRLabel();
            this.label15 = new DevExpress.XtraReports.UI.XRLabel();
            this.label14 = new DevExpress.XtraReports.UI.XRLabel();
            this.label12 = new DevExpress.XtraReports.UI.XRLabel();
            this.label13 = new DevExpress.XtraReports.UI.XRLabel();
            this.label11 = new DevExpress.XtraReports.UI.XRLabel();
            this.label9 = new DevExpress.XtraReports.UI.XRLabel();
            this.label8 = new DevExpress.XtraReports.UI.XRLabel();
            this.label7 = new DevExpress.XtraReports.UI.XRLabel();
            this.label6 = new DevExpress.XtraReports.UI.XRLabel();
            this.label5 = new DevExpress.XtraReports.UI.XRLabel();
            this.label4 = new DevExpress.XtraReports.UI.XRLabel();
            this.label3 = new DevExpress.XtraReports.UI.XRLabel();
            this.label27 = new DevExpress.XtraReports.UI.XRLabel();
            this.label25 = new DevExpress.XtraReports.UI.XRLabel();
            this.label24 = new DevExpress.XtraReports.UI.XRLabel();
            this.label10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel150 = new DevExpress.XtraReports.UI.XRLabel();
            this.theluc_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel141 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel140 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel138 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel139 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel137 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel136 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel135 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel134 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel133 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel132 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel104 = new DevExpress.XtraReports.UI.XRLabel();
            this.noict = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.pltheluc_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.huyetap = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.mach = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.bmi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.cannang = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.chieucao = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel102 = new DevExpress.XtraReports.UI.XRLabel();
            this.diachi = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel101 = new DevExpress.XtraReports.UI.XRLabel();
            this.cmnd = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel100 = new DevExpress.XtraReports.UI.XRLabel();
            this.gioitinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel99 = new DevExpress.XtraReports.UI.XRLabel();
            this.namsinh = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            this.hotenbn = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel95 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel97 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel76 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel77 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel78 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel79 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel80 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel81 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel83 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel85 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel86 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel87 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel88 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel89 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel90 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel91 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel92 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel93 = new DevExpress.XtraReports.UI.XRLabel();
            this.kqcls_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.danhgiacls_ksk = new DevExpress.XtraReports.Parameters.Parameter();
            this.hoten_cls = new DevExpress.XtraReports.Parameters.Parameter();
            this.tensyt = new DevExpress.XtraReports.Parameters.Parameter();
            this.tenbv = new DevExpress.XtraReports.Parameters.Parameter();
            this.ngaygioin.Name = "ngaygioin";
            this.cacbenh_ksk.Name = "cacbenh_ksk";
            this.cangiaiquyet_ksk.Name = "cangiaiquyet_ksk";
            this.plsuckhoe_ksk.Name = "plsuckhoe_ksk";
            this.hoten_ketluan.Name = "hoten_ketluan";
            this.ngayky.Name = "ngayky";
            this.hoten_cdha.Name = "hoten_cdha";
            this.hoten_xn.Name = "hoten_xn";
            this.pldalieu_ksk.Name = "pldalieu_ksk";
            this.dalieu_ksk.Name = "dalieu_ksk";
            this.hoten_dalieu.Name = "hoten_dalieu";
            this.plrhm_ksk.Name = "plrhm_ksk";
            this.rhmbenh_ksk.Name = "rhmbenh_ksk";
            this.hamduoi_ksk.Name = "hamduoi_ksk";
            this.hamtren_ksk.Name = "hamtren_ksk";
            this.hoten_rhm.Name = "hoten_rhm";
            this.tmhbenh_ksk.Name = "tmhbenh_ksk";
            this.taitrai.Name = "taitrai";
            this.taiphai.Name = "taiphai";
            this.pltmh_ksk.Name = "pltmh_ksk";
            this.hoten_tmh.Name = "hoten_tmh";
            this.plsanphukhoa_ksk.Name = "plsanphukhoa_ksk";
            this.sanphukhoa_ksk.Name = "sanphukhoa_ksk";
            this.hoten_sanphukhoa.Name = "hoten_sanphukhoa";
            this.plngoaikhoa_ksk.Name = "plngoaikhoa_ksk";
            this.ngoaikhoa_ksk.Name = "ngoaikhoa_ksk";
            this.hoten_ngoaikhoa.Name = "hoten_ngoaikhoa";
            this.tamthan_ksk.Name = "tamthan_ksk";
            this.co_ksk.Name = "co_ksk";
            this.than_ksk.Name = "than_ksk";
            this.pltamthan_ksk.Name = "pltamthan_ksk";
            this.noitiet_ksk.Name = "noitiet_ksk";
            this.plnoitiet_ksk.Name = "plnoitiet_ksk";
            this.plco_ksk.Name = "plco_ksk";
            this.thankinh_ksk.Name = "thankinh_ksk";
            this.plthankinh_ksk.Name = "plthankinh_ksk";
            this.plthan_ksk.Name = "plthan_ksk";
            this.tieuhoa_ksk.Name = "tieuhoa_ksk";
            this.pltieuhoa_ksk.Name = "pltieuhoa_ksk";
            this.plhohap_ksk.Name = "plhohap_ksk";
            this.hohap_ksk.Name = "hohap_ksk";
            this.pltuanhoan_ksk.Name = "pltuanhoan_ksk";
            this.tuanhoan_ksk.Name = "tuanhoan_ksk";
            this.hoten_noikhoa.Name = "hoten_noikhoa";
            this.khongkinh.Name = "khongkinh";
            this.plmat_ksk.Name = "plmat_ksk";
            this.matbenh_ksk.Name = "matbenh_ksk";
            this.cokinh.Name = "cokinh";
            this.hoten_mat.Name = "hoten_mat";
            this.theluc_ksk.Name = "theluc_ksk";
            this.noict.Name = "noict";
            this.pltheluc_ksk.Name = "pltheluc_ksk";
            this.huyetap.Name = "huyetap";
            this.mach.Name = "mach";
            this.bmi.Name = "bmi";
            this.cannang.Name = "cannang";
            this.chieucao.Name = "chieucao";
            this.diachi.Name = "diachi";
            this.cmnd.Name = "cmnd";
            this.gioitinh.Name = "gioitinh";
            this.namsinh.Name = "namsinh";
            this.hotenbn.Name = "hotenbn";
            this.kqcls_ksk.Name = "kqcls_ksk";
            this.danhgiacls_ksk.Name = "danhgiacls_ksk";
            this.hoten_cls.Name = "hoten_cls";
            this.tensyt.Name = "tensyt";
            this.tenbv.Name = "tenbv";
            this.table1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow1});
            this.table2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow2});
            this.table3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow3});
            this.table4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow4});
            this.table5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow5});
            this.table6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow6});
            this.table7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow7});
            this.table8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.tableRow8});
            this.tableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell1, this.tableCell2});
            this.tableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell3, this.tableCell4});
            this.tableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell5, this.tableCell6});
            this.tableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell7, this.tableCell8});
            this.tableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell9, this.tableCell10});
            this.tableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell11, this.tableCell12});
            this.tableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell13, this.tableCell14});
            this.tableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tableCell15, this.tableCell16});
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel82, this.xrLabel64, this.xrLabel131, this.xrLabel130, this.xrLabel129, this.xrLabel103,
            this.xrLabel62, this.xrLabel63, this.xrLabel75, this.xrLabel66, this.xrLabel65, this.xrLabel10,
            this.xrPictureBox2, this.xrSubreport2, this.xrLabel11, this.xrPictureBox1, this.xrSubreport1, this.panel7,
            this.table8, this.xrLabel55, this.xrLabel54, this.xrLabel53, this.xrLabel147, this.label42,
            this.xrPictureBox9, this.xrLabel73, this.panel6, this.table7, this.xrLabel30, this.xrLabel48,
            this.xrLabel49, this.xrLabel50, this.xrLabel51, this.xrLabel52, this.xrLabel125, this.xrLabel124,
            this.xrLabel126, this.xrLabel148, this.xrPictureBox8, this.xrLabel72, this.panel5, this.table6,
            this.xrLabel46, this.xrLabel42, this.xrLabel43, this.xrLabel44, this.xrLabel45, this.xrLabel47,
            this.xrLabel121, this.xrLabel122, this.xrLabel145, this.xrLabel123, this.xrPictureBox7, this.xrLabel71,
            this.panel4, this.table4, this.xrLabel143, this.xrLabel35, this.xrLabel32, this.xrLabel31,
            this.label22, this.xrPictureBox5, this.xrLabel69, this.panel3, this.table3, this.label20,
            this.xrLabel29, this.xrLabel34, this.xrLabel33, this.xrLabel142, this.xrPictureBox4, this.xrLabel68,
            this.panel2, this.table2, this.label28, this.label32, this.label36, this.label62,
            this.label55, this.label26, this.label61, this.label60, this.label54, this.label53,
            this.label52, this.label34, this.label33, this.label31, this.label30, this.label29,
            this.label59, this.label58, this.label51, this.label35, this.label38, this.label37,
            this.label21, this.label57, this.label39, this.label50, this.label40, this.label56,
            this.label41, this.label49, this.label44, this.label45, this.label48, this.xrPictureBox3,
            this.label23, this.table1, this.panel1, this.table5, this.xrLabel38, this.xrLabel41,
            this.xrLabel40, this.xrLabel39, this.xrLabel37, this.xrLabel36, this.xrLabel146, this.label1,
            this.label2, this.xrLabel149, this.xrPictureBox6, this.xrLabel70, this.label43, this.label19,
            this.line10, this.label18, this.line9, this.line8, this.line7, this.line6,
            this.line5, this.line4, this.line3, this.line2, this.line1, this.label16,
            this.label17, this.label15, this.label14, this.label12, this.label13, this.label11,
            this.label9, this.label8, this.label7, this.label6, this.label5, this.label4,
            this.label3, this.label27, this.label25, this.label24, this.label10, this.xrLabel150,
            this.xrLabel141, this.xrLabel140, this.xrLabel138, this.xrLabel139, this.xrLabel137, this.xrLabel136,
            this.xrLabel135, this.xrLabel134, this.xrLabel133, this.xrLabel132, this.xrLabel104, this.xrLabel58,
            this.xrLabel9, this.xrLabel8, this.xrLabel7, this.xrLabel6, this.xrLabel5, this.xrLabel4,
            this.xrLabel3, this.xrLabel2, this.xrLabel1, this.xrLabel102, this.xrLabel101, this.xrLabel100,
            this.xrLabel99, this.xrLabel98, this.xrLabel94, this.xrLabel95, this.xrLabel97, this.xrLabel76,
            this.xrLabel77, this.xrLabel78, this.xrLine1, this.xrLine2, this.xrLabel79, this.xrLine3,
            this.xrLabel80, this.xrLabel81, this.xrLabel83, this.xrLabel85, this.xrLabel86, this.xrLabel87,
            this.xrLabel88, this.xrLabel89, this.xrLabel90, this.xrLabel91, this.xrLabel92, this.xrLabel93});
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail, this.TopMargin, this.BottomMargin, this.ReportFooter, this.ReportHeader});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ngaygioin, this.cacbenh_ksk, this.cangiaiquyet_ksk, this.plsuckhoe_ksk, this.hoten_ketluan, this.ngayky,
            this.hoten_cdha, this.hoten_xn, this.pldalieu_ksk, this.dalieu_ksk, this.hoten_dalieu, this.plrhm_ksk,
            this.rhmbenh_ksk, this.hamduoi_ksk, this.hamtren_ksk, this.hoten_rhm, this.tmhbenh_ksk, this.taitrai,
            this.taiphai, this.pltmh_ksk, this.hoten_tmh, this.plsanphukhoa_ksk, this.sanphukhoa_ksk, this.hoten_sanphukhoa,
            this.plngoaikhoa_ksk, this.ngoaikhoa_ksk, this.hoten_ngoaikhoa, this.tamthan_ksk, this.co_ksk, this.than_ksk,
            this.pltamthan_ksk, this.noitiet_ksk, this.plnoitiet_ksk, this.plco_ksk, this.thankinh_ksk, this.plthankinh_ksk,
            this.plthan_ksk, this.tieuhoa_ksk, this.pltieuhoa_ksk, this.plhohap_ksk, this.hohap_ksk, this.pltuanhoan_ksk,
            this.tuanhoan_ksk, this.hoten_noikhoa, this.khongkinh, this.plmat_ksk, this.matbenh_ksk, this.cokinh,
            this.hoten_mat, this.theluc_ksk, this.noict, this.pltheluc_ksk, this.huyetap, this.mach,
            this.bmi, this.cannang, this.chieucao, this.diachi, this.cmnd, this.gioitinh,
            this.namsinh, this.hotenbn, this.kqcls_ksk, this.danhgiacls_ksk, this.hoten_cls, this.tensyt,
            this.tenbv});
        }
    }
}
