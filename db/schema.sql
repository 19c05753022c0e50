-- LORDELIX database: the tables, functions and keys the code's SQL uses and does not create itself in every case
-- (tables it also creates or alters at sign-in or on "Cập nhật cấu trúc" are here too, in the shape it gives them).
-- Plain types: text and numeric unless the code's own DDL or its parameters need another. Add a section for your part
-- under its own comment; don't rewrite or reorder what stands.

CREATE SCHEMA IF NOT EXISTS current;
CREATE SCHEMA IF NOT EXISTS badt_dhs;
CREATE SCHEMA IF NOT EXISTS equip;
CREATE SCHEMA IF NOT EXISTS xml130;

-- ==== System parameters, workstations, accounting periods, audit log, duty rosters, patient calling ====
CREATE TABLE IF NOT EXISTS current.system (
  anh bytea,
  diengiai text,
  giatri text,
  id numeric,
  loai text,
  module text,
  tents text
);
CREATE TABLE IF NOT EXISTS current.cauhinhmay (
  com text,
  folderimage varchar(400),
  khott text,
  madv text,
  maphong text,
  module text,
  qltutruc boolean,
  tendv text,
  tenhsba text,
  tenkhott text,
  tenmay text,
  tenmayw text,
  test_cls numeric
);
CREATE TABLE IF NOT EXISTS current.dmmaytinh (
  madv text,
  tenmay text,
  trangthai numeric
);
CREATE TABLE IF NOT EXISTS current.thangkt (
  catchuyen numeric,
  dakhoa boolean,
  ghichu text,
  ketchuyen boolean,
  namkt text,
  ngaybd timestamp,
  ngaykt timestamp,
  thang text,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.ngaylv (
  dakhoa boolean,
  ngay timestamp,
  thang text
);
CREATE TABLE IF NOT EXISTS current.nhatky (
  bangdl text,
  hoadon text,
  hostip text,
  maloi text,
  module text,
  ngaygio timestamp,
  noidung text,
  tacvu text,
  taikhoan text,
  tenloi text,
  tenmay text
);
CREATE TABLE IF NOT EXISTS current.codelog (
  id varchar(200),
  callingassembly varchar(100),
  created_at timestamp,
  entryassembly varchar(100),
  error_message text,
  executingassembly varchar(100),
  stack_trace text
);
CREATE TABLE IF NOT EXISTS current.lichtruc_diagnose (
  duockham numeric,
  holot varchar(255),
  id serial,
  madv varchar(20),
  manv varchar(20),
  maphong varchar(20),
  module varchar(500),
  ngaytruc timestamp,
  ten varchar(255),
  tenmay varchar(50),
  thuchien numeric,
  trangthai numeric(1,0)
);
CREATE TABLE IF NOT EXISTS current.lichtruc_laboratory (
  id serial,
  madv varchar(20),
  maphong varchar(20),
  manv varchar(20),
  holot varchar(255),
  ten varchar(255),
  ngaytruc timestamp,
  trangthai numeric(1,0),
  tenmay varchar(50),
  module varchar(500),
  duockham numeric,
  thuchien numeric
);
CREATE TABLE IF NOT EXISTS current.goibenh (
  hauto text,
  loaphat integer,
  module text,
  sophong integer,
  sott integer,
  tiento text,
  tuso integer
);
CREATE TABLE IF NOT EXISTS current.monitor (
  ban numeric,
  mabn text,
  makb text,
  module text,
  phankhu text,
  sott numeric,
  trangthai text,
  maphong text,
  hoten text,
  tuoi text,
  uutien numeric
);

-- ==== Staff, permissions and signing credentials ====
CREATE TABLE IF NOT EXISTS current.dmnhanvien (
  chuky bytea,
  diachi text,
  dienthoainb text,
  dienthoair text,
  duockham text,
  email text,
  holot text,
  icd numeric,
  khoa_cn numeric,
  khoa_t2 numeric,
  khoa_t3 numeric,
  khoa_t4 numeric,
  khoa_t5 numeric,
  khoa_t6 numeric,
  khoa_t7 numeric,
  loai text,
  macc_hanhnghe_cv2348 text,
  mack text,
  macv text,
  madv text,
  manv text,
  matd text,
  matkhau text,
  mobile text,
  taikhoan text,
  ten text,
  thuchien numeric,
  trangthai text
);
CREATE TABLE IF NOT EXISTS current.dmchucvu (
  macv text,
  tencv text
);
CREATE TABLE IF NOT EXISTS current.dmloainv (
  diengiai text,
  loai text
);
CREATE TABLE IF NOT EXISTS current.dmtrinhdo (
  matd text
);
CREATE TABLE IF NOT EXISTS current.psndnhom (
  manhom text,
  taikhoan text
);
CREATE TABLE IF NOT EXISTS current.psquyennhom (
  admin boolean,
  chinh boolean,
  chucnang text,
  fullcontrol boolean,
  manhom text,
  nhap boolean,
  xem boolean,
  xoa boolean,
  xuat boolean
);
CREATE TABLE IF NOT EXISTS current.dmnhomnd (
  admin numeric,
  manhom text
);
CREATE TABLE IF NOT EXISTS current.dmquyentv (
  denso numeric,
  quyen text,
  sohientai text,
  sudung numeric,
  tuso numeric
);
CREATE TABLE IF NOT EXISTS current.dmcts (
  loai numeric,
  manv text,
  matkhau text,
  ngaybd date,
  ngaykt date,
  pin text,
  serial text,
  taikhoan text,
  xml numeric
);
CREATE TABLE IF NOT EXISTS current.icdbacsi (
  maicd text,
  manv text,
  tenrieng text,
  tenviet text
);
CREATE TABLE IF NOT EXISTS current.cauhinhkhoathoigiankham (
  dengio numeric,
  denphut numeric,
  manv text,
  tugio numeric,
  tuphut numeric
);
CREATE TABLE IF NOT EXISTS current.cauhinhkhoathoigiankham_tuan (
  dengio numeric,
  denphut numeric,
  id numeric,
  manv text,
  thu numeric,
  tugio numeric,
  tuphut numeric
);

-- ==== Catalogues ====
CREATE TABLE IF NOT EXISTS current.dmbatthuong (
  diengiai text,
  mabt text
);
CREATE TABLE IF NOT EXISTS current.dmbenhly (
  mabl text,
  tenbl text
);
CREATE TABLE IF NOT EXISTS current.dmbenhvien (
  mabv text,
  tenbv text,
  tuyencmkt numeric
);
CREATE TABLE IF NOT EXISTS current.dmbvcunghuyen (
  cunghuyen numeric,
  mabv text
);
CREATE TABLE IF NOT EXISTS current.dmchandoangiaiphau (
  macd varchar(50),
  tencd varchar(500),
  nhanxet varchar(500)
);
CREATE TABLE IF NOT EXISTS current.dmchucai (
  macc text,
  maql text,
  moi numeric,
  ptthu numeric
);
CREATE TABLE IF NOT EXISTS current.dmchuyenkhoa (
  mack text
);
CREATE TABLE IF NOT EXISTS current.dmcls (
  bhyt numeric,
  ccdkqcdoan text,
  ccdmaicd text,
  chiphint numeric,
  covid19 numeric,
  diengiaicls text,
  dvt text,
  giabh numeric,
  giabh03 numeric,
  giabh07 numeric,
  giadan numeric,
  giadan03 numeric,
  giadan07 numeric,
  giadv numeric,
  giadv03 numeric,
  giadv07 numeric,
  giausd numeric,
  gioitinh numeric,
  id_roche text,
  inphieuchuan numeric,
  ketqua text,
  khimau numeric,
  kho text,
  ktcao numeric,
  ktkqcdoan text,
  ktmaicd text,
  laybo numeric,
  ldanh numeric,
  loainguonkhac numeric,
  ma_chi_so text,
  ma_nhom_cv2348 text,
  mabl text,
  macha text,
  mack text,
  macls text,
  macls_byt text,
  macls_td37 text,
  mahh text,
  mahsba text,
  maloai text,
  maloaicls text,
  maloaipt text,
  mamay text,
  mau numeric,
  max numeric,
  min numeric,
  pttraituyen numeric,
  roche numeric,
  sophutthuchienylenh numeric,
  sophuttraketqua numeric,
  stt numeric,
  sttphieuchuan numeric,
  sttxn text,
  sudung numeric,
  ten_chi_so text,
  tencls text,
  tencls_rutgon text,
  tenhsba text,
  thuchien numeric,
  thuchientay numeric,
  trisobt text,
  trungekkip_thuchien numeric,
  tt37 numeric,
  tyle_tt numeric,
  type numeric
);
CREATE TABLE IF NOT EXISTS current.dmcongviecphauthuat (
  diengiai text,
  macongviec text
);
CREATE TABLE IF NOT EXISTS current.dmdanhgia (
  madg text,
  tendg text
);
CREATE TABLE IF NOT EXISTS current.dmdantoc (
  ma_medisoft text,
  madt text,
  tendt text
);
CREATE TABLE IF NOT EXISTS current.dmdoituong (
  bhyt numeric,
  cothe numeric,
  kcngoai text,
  kcnoi text,
  klngoai text,
  klnoi text,
  madt text,
  tendt text,
  tienck numeric,
  tienckdv numeric,
  tienskb numeric
);
CREATE TABLE IF NOT EXISTS current.dmdonvi (
  dieutri text,
  khoaduoc numeric,
  khocp text,
  loaidv numeric,
  ma_khoa_cv2348 text,
  madv text,
  manv_truongkhoa text,
  tendv text,
  vietngan text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dmdonvihd (
  madvhd text,
  matkhau text,
  tendvhd text,
  thutruoc boolean
);
CREATE TABLE IF NOT EXISTS current.dmgioitinh (
  gioitinh numeric,
  id numeric
);
CREATE TABLE IF NOT EXISTS current.dmgiuongbenh (
  maba text,
  mabn text,
  madv text
);
CREATE TABLE IF NOT EXISTS current.dmhsba (
  mahsba text,
  tenhsba text
);
CREATE TABLE IF NOT EXISTS current.dmhuyen (
  ma_lienthong text,
  mahuyen text,
  matinh text,
  tenhuyen text
);
CREATE TABLE IF NOT EXISTS current.dmicd (
  maicd text,
  manhom text,
  mapl text,
  tenviet text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dmketqua (
  cong numeric,
  ma_medisoft text,
  makq text,
  tenkq text
);
CREATE TABLE IF NOT EXISTS current.dmkho (
  bhyt numeric,
  mahh text,
  makho text,
  trongoi numeric
);
CREATE TABLE IF NOT EXISTS current.dmkhocls (
  diengiai text,
  kho text
);
CREATE TABLE IF NOT EXISTS current.dmkhocp (
  diengiai text,
  khocp text,
  khocpc text,
  khoaduoc numeric
);
CREATE TABLE IF NOT EXISTS current.dmkhoql (
  diengiai text,
  kho text,
  khoql text
);
CREATE TABLE IF NOT EXISTS current.dmloaicls (
  kho text,
  loaimaubandau text,
  ma_nhom_cv2348 text,
  maloai text,
  mauso text,
  ngayhieuluc text,
  phienban text,
  phieuyc numeric,
  sophutthuchienylenh numeric,
  sophuttraketqua numeric,
  stt numeric,
  tenloai text,
  tenphieuketqua text
);
CREATE TABLE IF NOT EXISTS current.dmloaicls_mamay (
  maloaicls text,
  tenloaicls text
);
CREATE TABLE IF NOT EXISTS current.dmloaikhoql (
  diengiai text,
  kho text
);
CREATE TABLE IF NOT EXISTS current.dmloaipt (
  dongia numeric,
  loai text,
  maloai text,
  tenloai text
);
CREATE TABLE IF NOT EXISTS current.dmloaixn (
  diengiai text,
  loaixn text,
  stt text
);
CREATE TABLE IF NOT EXISTS current.dmmamay (
  dinhmuc numeric,
  khocls text,
  maloaicls text,
  mamay text,
  mamay_byt text,
  mamay_roche text,
  manv text,
  phuongphapxn text,
  tenmay text
);
CREATE TABLE IF NOT EXISTS current.dmmotabenhly (
  cap numeric,
  diengiai1 text,
  diengiai2 text,
  gioitinh numeric,
  mabl text,
  madg1 text,
  madg2 text,
  mamt text,
  stt numeric,
  tenmt text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dmnghe (
  ma_medisoft text,
  manghe text,
  tennghe text
);
CREATE TABLE IF NOT EXISTS current.dmnhomicd (
  manhom text,
  maphan text,
  tennhom text
);
CREATE TABLE IF NOT EXISTS current.dmnhomsp (
  ma_nhom_cv2348 text,
  manhom text,
  tennhom text
);
CREATE TABLE IF NOT EXISTS current.dmphanicd (
  maphan text,
  tenphan text
);
CREATE TABLE IF NOT EXISTS current.dmphim (
  maphim text,
  tenphim text
);
CREATE TABLE IF NOT EXISTS current.dmphong (
  madv text,
  makv text,
  maphong text,
  sophong numeric,
  sophutthuchien text,
  stt numeric,
  sttxetnghiem numeric,
  tenphong text
);
CREATE TABLE IF NOT EXISTS current.dmphong_cls (
  khoa numeric,
  maphong text,
  ngay timestamp,
  sophong text,
  sophut_tong text,
  stt numeric,
  tuychon numeric
);
CREATE TABLE IF NOT EXISTS current.dmppdt (
  diengiai text,
  mappdt text
);
CREATE TABLE IF NOT EXISTS current.dmppvc (
  diengiai text,
  mappvc text
);
CREATE TABLE IF NOT EXISTS current.dmquocgia (
  ma_medisoft text,
  maqg text,
  tenqg text
);
CREATE TABLE IF NOT EXISTS current.dmsinhthiet (
  diengiai text,
  mast text
);
CREATE TABLE IF NOT EXISTS current.dmtaibien (
  matb text,
  tentb text
);
CREATE TABLE IF NOT EXISTS current.dmtgtv (
  diengiai text,
  matgtv text
);
CREATE TABLE IF NOT EXISTS current.dmthebhyt (
  mabn text,
  mathe text
);
CREATE TABLE IF NOT EXISTS current.dmthongtingbt (
  loaigiayto numeric,
  mabn text,
  magbt text,
  magiaodich text,
  mahsba text,
  ngaycapgiaybt timestamp,
  nguoighigiay text,
  nguoithanthich text,
  quyensobd text,
  signdata text,
  sobaotubd text,
  tinhtrangtv numeric,
  trangthai numeric,
  ttruongdvi text
);
CREATE TABLE IF NOT EXISTS current.dmthongtingcs (
  ghichu text,
  hotenme text,
  lansinh text,
  loaigiayto numeric,
  mabn text,
  mact text,
  magcs text,
  magiaodich text,
  mahuyen text,
  mathetam text,
  matinh text,
  mattdv text,
  maxa text,
  ngayct timestamp,
  nguoighiphieu text,
  noicutru text,
  seri text,
  signdata text,
  sinhconduoi32tuan numeric,
  sinhconphauthuat numeric,
  thutruongdonvi text,
  tinhtrangcon text,
  trangthai numeric
);
CREATE TABLE IF NOT EXISTS current.dmthongtinksk (
  bacsyketluan text,
  benhvien text,
  diachithuongtru text,
  dvinongdocon text,
  gioitinh numeric,
  hangbanglai text,
  hoten text,
  idbenhvien text,
  ketluan text,
  lydo text,
  mahuyen_thuongtru text,
  makb text,
  matinh_thuongtru text,
  matuy text,
  maxa_thuongtru text,
  ngayketluan timestamp,
  ngaykham timestamp,
  ngaykhamlai timestamp,
  ngaysinh timestamp,
  ngaythangnamcap timestamp,
  noicap text,
  nongdocon text,
  signdata text,
  so text,
  socmnd_passport text,
  state text,
  tinhtrangbenh text,
  trangthai numeric
);
CREATE TABLE IF NOT EXISTS current.dmthuoc (
  cophim text,
  covid19 numeric,
  dachat text,
  dvt text,
  ghichu text,
  hamluong text,
  kho text,
  khoql text,
  loainguonkhac numeric,
  ma_hoat_chat text,
  madd text,
  mahh text,
  mahhtt text,
  maloai text,
  manhom text,
  nhasx text,
  nuocsx text,
  sodk text,
  stent numeric,
  t_trantt numeric,
  tenhc text,
  tenhh text,
  theodon text,
  thuock numeric,
  thuocsd numeric,
  tt_thau text,
  tyle_tt numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dmtinh (
  ma_lienthong text,
  matinh text,
  tentinh text
);
CREATE TABLE IF NOT EXISTS current.dmtoathuoc (
  ccdkqcdoan text,
  ccdmaicd text,
  ktkqcdoan text,
  ktmaicd text,
  mahh text
);
CREATE TABLE IF NOT EXISTS current.dmtongiao (
  matg text,
  tentg text
);
CREATE TABLE IF NOT EXISTS current.dmttdv (
  mattdv text,
  tenttdv text
);
CREATE TABLE IF NOT EXISTS current.dmtttv (
  diengiai text,
  matttv text
);
CREATE TABLE IF NOT EXISTS current.dmxa (
  ma_lienthong text,
  ma_medisoft text,
  mahuyen text,
  maxa text,
  tenxa text,
  viettat text
);
CREATE TABLE IF NOT EXISTS current.dmxa4750 (
  cap text,
  id text,
  loai numeric,
  mahuyen text,
  matinh text,
  maxa text,
  tenhuyen text,
  tentienganh text,
  tentinh text,
  tenxa text,
  viettat text
);
CREATE TABLE IF NOT EXISTS current.dmxutri (
  cong numeric,
  ketthuc numeric,
  maxt text,
  tenxt text
);
CREATE TABLE IF NOT EXISTS current.mahoack917 (
  mack text,
  tenck text
);

-- ==== Patients, visits and inpatient care ====
CREATE TABLE IF NOT EXISTS current.dmbenhnhan (
  cmnd text,
  diachi text,
  dienthoai text,
  giayks text,
  gioitinh numeric,
  holot text,
  iddinhdanh text,
  mabn text,
  macv text,
  madt text,
  manghe text,
  maqg text,
  matg text,
  maxa text,
  ngaycap timestamp,
  ngaysinh timestamp,
  ngoaikieu text,
  noicap text,
  noict text,
  ten text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.psdangky (
  bant numeric,
  cannang numeric,
  chieucao numeric,
  cmndqh text,
  dain numeric,
  diachiqh text,
  dienthoaiqh text,
  dvttuoi numeric,
  giayxacnhancutru numeric,
  hotenqh text,
  huyetap text,
  kqcdoan text,
  loaiqh text,
  maba text,
  mabn text,
  mabvdk text,
  mabvkb text,
  mach numeric,
  madt text,
  madv text,
  madvhd text,
  maicd text,
  makb text,
  mathe text,
  namkt text,
  namsinh numeric,
  ngaydk timestamp,
  ngayrv timestamp,
  ngaytaikham timestamp,
  nhiptho numeric,
  noigt text,
  ptngansach numeric,
  ptthu numeric,
  ravien numeric,
  sofilepdf_xn numeric,
  thangkt text,
  tienthu numeric,
  trangthaichuyentuyen numeric,
  tuoi numeric,
  tuyen numeric,
  uutien numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.khambenh (
  cannang numeric,
  chieucao numeric,
  dakham numeric,
  fio2 text,
  hb text,
  huyetap text,
  kqcdoan text,
  kqcdoanp text,
  lydo text,
  maba text,
  mabn text,
  mach numeric,
  madv text,
  maicd text,
  maicdp text,
  makb text,
  manv text,
  maphong text,
  mayhct text,
  ngaykcb timestamp,
  nhietdo numeric,
  nhiptho numeric,
  tenyhct text
);
CREATE TABLE IF NOT EXISTS current.bnnoitru (
  bangay numeric,
  bant numeric,
  benhnang numeric,
  bienchung text,
  buong text,
  cannang numeric,
  cbsv numeric,
  cdoantd text,
  chamsoc text,
  chieucao numeric,
  dagui numeric,
  dienbien text,
  doituong text,
  dtss text,
  ghichu text,
  ghichucovid text,
  giaiphau text,
  hangbv numeric,
  henrv text,
  huyetap text,
  iddienbien text,
  khamnghiemtt numeric,
  kqcdoan text,
  kqcdoangp text,
  kqcdoanp text,
  kqcdoanpvv text,
  kqcdoanvv text,
  kqcdoanxml text,
  lamsang text,
  loidan text,
  lydovv text,
  maba text,
  mabn text,
  mabvdk text,
  mabvkb text,
  macc text,
  mach numeric,
  madt text,
  madv text,
  madvvv text,
  mahongheo text,
  mahsba text,
  maicd text,
  maicdgp text,
  maicdp text,
  maicdpvv text,
  maicdpxml text,
  maicdtv text,
  maicdvv text,
  maicdxml text,
  makb text,
  makq text,
  manoicap text,
  manoigt text,
  manv text,
  manvvv text,
  maphong text,
  mappdt text,
  matgtv text,
  mathe text,
  matttv text,
  maxt text,
  mayhct text,
  mienchitra numeric,
  mscovid text,
  nam_qt text,
  namkt text,
  namrv text,
  namsinh numeric,
  namvien numeric,
  ngay5nam timestamp,
  ngaybd timestamp,
  ngaybenh timestamp,
  ngayhen timestamp,
  ngaykcb timestamp,
  ngaykt timestamp,
  ngaymienct timestamp,
  ngaymienct_ketthuc timestamp,
  ngayph timestamp,
  ngayrv timestamp,
  ngaytachthe timestamp,
  ngaytaikham timestamp,
  ngaytrave text,
  ngaytv timestamp,
  ngayvv timestamp,
  nguonlay text,
  nguyennhantv text,
  nhanphieu numeric,
  nhietdo numeric,
  nhiptho numeric,
  nkho numeric,
  noigioithieu text,
  noigt text,
  noiph text,
  ptngansach numeric,
  ptthu numeric,
  quyen text,
  ravien numeric,
  sdnguonkhac numeric,
  so text,
  sogiuong text,
  soluu text,
  taibien text,
  tenyhct text,
  thang_qt text,
  thangkt text,
  thangrv text,
  themoi text,
  thetam numeric,
  tienhotro numeric,
  tienluong text,
  tienthu numeric,
  tienthu_ktc text,
  tinhtrangvv text,
  travedieutri numeric,
  trieuchungcovid numeric,
  tructiepvao text,
  tsbenhtat text,
  tsdichte text,
  tuvong text,
  tuyen numeric,
  tuyenbv numeric,
  tuyenxml numeric,
  tvtdcapcuu numeric,
  tvtruoc24h text,
  vanchuyen numeric,
  xoa numeric,
  ytdichte text
);
CREATE TABLE IF NOT EXISTS current.benhan (
  amdao text,
  amho text,
  amvat text,
  an text,
  batcuong text,
  benhdanh text,
  benhly_khac text,
  benhphukhoa text,
  benhsu text,
  bienchung_luantri text,
  bl_an text,
  bl_bung text,
  bl_chantay text,
  bl_chatthai text,
  bl_doiha text,
  bl_hannhiet text,
  bl_lung text,
  bl_ngu text,
  bl_nguc text,
  bl_roiloankinhnguyet text,
  bl_sinhduc text,
  bl_sinhducnam text,
  bl_sinhducnu text,
  bl_thongkinh text,
  bl_uong text,
  bl_xucchan text,
  blbatcuong text,
  bung text,
  canlamsang text,
  cannang_khisinh text,
  chamsoc text,
  chantay text,
  chatluoi text,
  chedo_chamsoc text,
  chieucao numeric,
  chukykinh text,
  co_chatthai text,
  co_diung text,
  co_khac text,
  co_matuy text,
  co_ruoubia text,
  co_thuocla text,
  co_thuoclao text,
  cohannhiet text,
  coho text,
  comui text,
  conthu text,
  cotucung text,
  covai text,
  coxuongkhop text,
  cuthe_ditat_bamsinh text,
  daitien text,
  daitieutien text,
  daniemmac text,
  dau_mat text,
  daubung text,
  daudau text,
  dauhong text,
  daumat text,
  daumui text,
  dautai text,
  dienbiencls text,
  dieukien text,
  dinhvibenh text,
  ditat_bamsinh text,
  doiha text,
  hach text,
  hinhthai text,
  hinhthai_luoi text,
  hknam text,
  hktuoi text,
  ho text,
  hoamat text,
  hohap text,
  hoitho text,
  huongdt text,
  huongdt_tongket text,
  khac text,
  kinhcuoingay text,
  kinhmach text,
  kinhnguyet text,
  lanthu numeric,
  laychongnam text,
  laychongtuoi text,
  lung text,
  luongkinh text,
  maba text,
  mabn text,
  machchan text,
  mahsba text,
  makb text,
  mangtrinh text,
  manv text,
  mat text,
  mohoi text,
  moibe text,
  moilon text,
  mota_thietchan text,
  mota_vanchan text,
  motavanchan text,
  motavongchan text,
  mui text,
  nac text,
  ngaythaykinh timestamp,
  ngu text,
  nguc text,
  nguyennhan text,
  noitiet text,
  numctscanner text,
  numkhac text,
  nummri text,
  numsieuam text,
  numxetnghiem text,
  numxquang text,
  nuoiduong text,
  o text,
  para text,
  phanbiet text,
  phanphu text,
  phattrien_tinhthan text,
  phattrien_vandong text,
  phuongduoc text,
  ppdieutri_khongthuoc text,
  ppdieutri_yhct text,
  ppdieutri_yhhd text,
  ppkhac text,
  qtbenhly text,
  reuluoi text,
  rhm text,
  ruou text,
  sac text,
  say text,
  sinh text,
  sinhducthuphat text,
  som text,
  song text,
  tangphu text,
  tangsinhmon text,
  tckinhnguyet text,
  tg_diung text,
  tg_khac text,
  tg_matuy text,
  tg_ruoubia text,
  tg_thuocla text,
  tg_thuoclao text,
  than text,
  thankinh text,
  thantucung text,
  thoigian text,
  tiemchung text,
  tiemchung_khac text,
  tiengnoi text,
  tienluong text,
  tietnieu text,
  tieuhoa text,
  tieutien text,
  tinhtrang numeric,
  tinhtrang_khisinh text,
  tknam text,
  tktuoi text,
  tmh text,
  toanthan text,
  tomtat_tuchan text,
  tomtatbenhan text,
  tomtatkq text,
  tongkhan_phai text,
  tongkhan_trai text,
  trach text,
  tsbanthan text,
  tsgiadinh text,
  tsmota text,
  tuanhoan text,
  tuicung text,
  uong text,
  vikhanphai_quan text,
  vikhanphai_thon text,
  vikhanphai_xich text,
  vikhantrai_quan text,
  vikhantrai_thon text,
  vikhantrai_xich text,
  vongdau text,
  vongnguc text,
  vu text,
  xc_blbung text,
  xc_blcoxuongkhop text,
  xc_blmohoi text,
  xc_bung text,
  xc_coxuongkhop text,
  xc_da text,
  xc_mohoi text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.qtdieutri (
  api numeric,
  cannang numeric,
  chamsoc text,
  chieucao numeric,
  dienbien text,
  fio2 text,
  hb text,
  huyetap text,
  iddienbien text,
  kqcdoan text,
  kqcdoanp text,
  maba text,
  mabn text,
  mach numeric,
  macls text,
  madv text,
  maicd text,
  maicdp text,
  makb text,
  manv text,
  maxt text,
  ngaygio timestamp,
  nhietdo numeric,
  nhiptho numeric,
  noitru numeric,
  sdnguonkhac numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.chuyenphong (
  maba text,
  mabn text,
  madvc text,
  madvn text,
  makb text,
  mapn text,
  namkt text,
  ngaychuyen timestamp,
  ngayvao timestamp,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.chuyenvien (
  chuyenvien numeric,
  maba text,
  mabn text,
  mabv text,
  makb text,
  ngaycv timestamp,
  noitru numeric,
  socv text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.hoichan (
  iddienbien text,
  ketluan text,
  mabn text,
  makb text
);
CREATE TABLE IF NOT EXISTS current.chamsoc (
  maba text,
  mabn text,
  makb text,
  manv text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.pstuvong (
  maba text,
  mabn text,
  makb text
);
CREATE TABLE IF NOT EXISTS current.psnguyennhantv (
  id text,
  loai numeric,
  maba text,
  mabn text,
  makb text
);
CREATE TABLE IF NOT EXISTS current.psgiamdinhykhoa (
  chuc_vu text,
  dang_huong_che_do text,
  dang_khuyettat text,
  de_nghi text,
  duoc_xacdinh text,
  gioi_thieu_cua text,
  ket_qua_kham text,
  kham_giam_dinh text,
  ma_doi_tuong text,
  ma_donvi text,
  maba text,
  mabn text,
  makb text,
  muc_do_khuyettat text,
  ngay_chung_tu timestamp,
  ngay_de_nghi timestamp,
  ngay_hop timestamp,
  nguoi_chu_tri text,
  so_bien_ban text,
  so_giay_gioi_thieu text,
  so_van_ban_can_cu text,
  tong_tyle_ttct text,
  tyle_ttct_cu text,
  tyle_ttct_moi text
);
CREATE TABLE IF NOT EXISTS current.nghiom (
  denngay timestamp,
  hotencha text,
  hotenme text,
  maba text,
  mabn text,
  makb text,
  manv text,
  mathe text,
  noict text,
  songay text,
  sophieu text,
  tungay timestamp,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.cnsong (
  maba text,
  mabn text,
  makb text,
  manv text,
  ngay timestamp,
  xoa numeric,
  -- the vital-signs sheet (004) reads a row of 'cn.*' by position: 6 mach, 7 nhietdo, 8 huyetap, 9 cannang, 10 nhiptho
  mach numeric,
  nhietdo numeric,
  huyetap text,
  cannang numeric,
  nhiptho numeric
);
CREATE TABLE IF NOT EXISTS current.ttcon (
  cannang numeric,
  chieucao numeric,
  conthumay text,
  dagui numeric,
  diachi text,
  dvtuoi numeric,
  giayks text,
  gioitinh numeric,
  hoten text,
  hotencha text,
  kqcdoan text,
  kqcdoanp text,
  loaitt numeric,
  maba text,
  mabame text,
  mabnme text,
  mabvdk text,
  macc text,
  madt text,
  mahongheo text,
  maicd text,
  maicdp text,
  makbme text,
  manv text,
  mathe text,
  mienchitra numeric,
  nam_qt text,
  namkt text,
  namsinh numeric,
  ngaybd timestamp,
  ngaykt timestamp,
  ngaymienct timestamp,
  ngaymienct_ketthuc timestamp,
  ngaysinh timestamp,
  nguoidd text,
  noigt text,
  ptngansach numeric,
  ptthu numeric,
  quyen text,
  sdnguonkhac numeric,
  so text,
  socon text,
  soconsong text,
  suckhoe text,
  taikhoan text,
  tenbvdk text,
  tendudinh text,
  thang_qt text,
  thangkt text,
  thetam numeric,
  tienhotro numeric,
  tienthu_ktc text,
  ttc text,
  tuoi numeric,
  tuyen numeric,
  tuyenbv numeric,
  tuyenxml numeric,
  vanchuyen numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.hbtsbenh (
  maba text,
  mabn text,
  makb text,
  ngaybenh timestamp,
  qtbenhly text,
  tsbanthan text,
  tsgiadinh text
);
CREATE TABLE IF NOT EXISTS current.dinhsuat (
  loai numeric,
  macls text,
  maicd text
);
CREATE TABLE IF NOT EXISTS current.congno (
  chi numeric,
  maba text,
  mabn text,
  miengiam numeric,
  tamung numeric,
  thu numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.thuchi (
  loai text,
  mabn text,
  makb text,
  noitru numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.loai (
  maloai text
);
CREATE TABLE IF NOT EXISTS current.loaivv (
  maloai text
);

-- ==== Paraclinical orders, rooms and surgery ====
CREATE TABLE IF NOT EXISTS current.chidinhcls (
  api numeric,
  bant numeric,
  bhyt numeric,
  buong varchar(20),
  chatluongmau numeric,
  chenhlech numeric,
  chiphint numeric,
  dain numeric,
  dath numeric,
  dathu numeric,
  dichvu numeric,
  diung text,
  divat text,
  dongia numeric,
  dongiausd text,
  giabh numeric,
  giabhdm text,
  giolaymau timestamp,
  id text,
  idbundle text,
  idbundlereport text,
  idchidinh text,
  idcobas varchar(10),
  iddienbien text,
  idpacs text,
  ketluan text,
  ketluan_plaintext text,
  kqcdoan text,
  kqcdoanp text,
  ktcao numeric,
  lanchup numeric,
  ldanh numeric,
  loaimaubandau_ghichu text,
  loaimaubandau_khac numeric,
  loaimaubandau_mautinhmach numeric,
  loaimaubandau_nuoctieu numeric,
  loidan text,
  maba text,
  mabl text,
  mabn text,
  mabt text,
  macls text,
  macon text,
  madt text,
  madv text,
  madv_dichvu text,
  maicd text,
  maicdp text,
  makb text,
  makl text,
  manv text,
  manv_th text,
  maphim text,
  maphong text,
  mathe text,
  miengiam numeric,
  mota text,
  namkt text,
  namkt_th text,
  ngaycd timestamp,
  ngaygiolaymau timestamp,
  ngaykcb timestamp,
  ngaykq timestamp,
  ngayth timestamp,
  ngaytraketqua timestamp,
  nguoi_thuc_hien text,
  noitru numeric,
  oid bigserial,
  ppcham text,
  ptmiengiam numeric,
  pttraituyen numeric,
  sdnguonkhac numeric,
  soctvp text,
  soctvpbltong text,
  soctvphd text,
  sogiuong text,
  soluong numeric,
  soluong_phim numeric,
  taikhoan text,
  taikhoan_th text,
  taikhoan_traketqua text,
  tamin numeric,
  tenclsphu text,
  tenmay text,
  thangkt text,
  thangkt_th text,
  thanhtien numeric,
  thanhtienmg numeric,
  thanhtienusd text,
  thoigiannhanphieu timestamp,
  thuphi numeric,
  tile numeric,
  tinhtrang numeric(1,0),
  tinhtranglaymau text,
  tinhtrangmau text,
  toacon numeric,
  tygia text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.cauhinhcls (
  macls text,
  madv text,
  maloai text,
  maphong text,
  tenmay text
);
CREATE TABLE IF NOT EXISTS current.cauhinhcls_thuoc (
  macls text,
  mahh text,
  soluong numeric
);
CREATE TABLE IF NOT EXISTS current.cauhinh_phong_cls (
  macls text,
  maphong text,
  sophut numeric
);
CREATE TABLE IF NOT EXISTS current.cauhinh_pttt_bs_phuongnam (
  manv_chidinh text,
  manv_phauthuat text
);
CREATE TABLE IF NOT EXISTS current.cauhinh_pttt_cls_phuongnam (
  kqcdoan text,
  macls text
);
CREATE TABLE IF NOT EXISTS current.pssttcls (
  kho text,
  mabn text,
  makb text,
  ngaydk timestamp,
  stt numeric
);
CREATE TABLE IF NOT EXISTS current.pscls_lcd (
  mabn text,
  makb text,
  maphong text,
  sophut_thuchien numeric,
  thoigian_dangky text
);
CREATE TABLE IF NOT EXISTS current.psphanluong (
  mabn text,
  makb text,
  makv text,
  maphong text,
  ngaylamviec timestamp,
  stt numeric,
  thoigianbatdau timestamp,
  thoigianketthuc text,
  trangthai numeric
);
CREATE TABLE IF NOT EXISTS current.psphanluongketqua (
  mabn text,
  macls text,
  makb text,
  ngaykcb timestamp,
  thoigianbatdau timestamp,
  thoigianketthuc text
);
CREATE TABLE IF NOT EXISTS current.phauthuat (
  bac text,
  danluu text,
  ghichu text,
  id text,
  ketluan text,
  khac text,
  kqcdoan text,
  kqcdoanps text,
  kqcdoanpt text,
  kqcdoans text,
  kqcdoant text,
  luocdo text,
  maba text,
  mabn text,
  macls text,
  madv text,
  mahsba text,
  maicd text,
  maicds text,
  maicdt text,
  makb text,
  maloai text,
  mamay text,
  manv1 text,
  manv2 text,
  mappdt text,
  mappvc text,
  mast text,
  matb text,
  matgtv text,
  namkt text,
  ngaycatchi timestamp,
  ngaygiobd timestamp,
  ngaygiokt timestamp,
  ngaylap timestamp,
  ngayrutchi timestamp,
  path text,
  taikhoan text,
  tenmay text,
  thangkt text,
  tinhhinhpt numeric,
  trinhtu text,
  vitri numeric
);
CREATE TABLE IF NOT EXISTS current.ekippt (
  id text,
  loai text,
  maba text,
  mabn text,
  makb text,
  maloai text,
  manv text,
  namkt text,
  noitru numeric,
  phauthuat numeric,
  thangkt text,
  tien numeric
);

-- ==== Laboratory results and their configuration ====
CREATE TABLE IF NOT EXISTS current.pskhamxn (
  bschidinh varchar(20),
  dakhoa numeric,
  maba text,
  mabn text,
  madv text,
  makb text,
  manv text,
  manv_nguoithuchien text,
  maphong text,
  namkt text,
  ngaykcb timestamp,
  ngayxn timestamp,
  taikhoan text,
  tenmay text,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.psmotaxn (
  batthuong numeric,
  dvt text,
  gui_covid numeric,
  ketqua text,
  lanthu numeric,
  maba text,
  mabn text,
  macls text,
  makb text,
  maloai text,
  mamay text,
  manv text,
  manv_thuchien text,
  namkt text,
  ngaykcb timestamp,
  ngayxn timestamp,
  nvthuchien text,
  phuongphapxn text,
  sms numeric,
  taikhoan text,
  thangkt text,
  trisobt text,
  xuatkho numeric
);
CREATE TABLE IF NOT EXISTS current.psvisinh (
  chungvikhuan text,
  i1 numeric,
  i10 numeric,
  i11 numeric,
  i12 numeric,
  i13 numeric,
  i14 numeric,
  i15 numeric,
  i16 numeric,
  i17 numeric,
  i18 numeric,
  i19 numeric,
  i2 numeric,
  i20 numeric,
  i21 numeric,
  i22 numeric,
  i23 numeric,
  i24 numeric,
  i25 numeric,
  i26 numeric,
  i27 numeric,
  i28 numeric,
  i29 numeric,
  i3 numeric,
  i30 numeric,
  i31 numeric,
  i32 numeric,
  i33 numeric,
  i34 numeric,
  i4 numeric,
  i5 numeric,
  i6 numeric,
  i7 numeric,
  i8 numeric,
  i9 numeric,
  khac1 text,
  khac2 text,
  khac3 text,
  maba text,
  mabn text,
  makb text,
  ngaykcb timestamp,
  ngaythuchien timestamp,
  r1 numeric,
  r10 numeric,
  r11 numeric,
  r12 numeric,
  r13 numeric,
  r14 numeric,
  r15 numeric,
  r16 numeric,
  r17 numeric,
  r18 numeric,
  r19 numeric,
  r2 numeric,
  r20 numeric,
  r21 numeric,
  r22 numeric,
  r23 numeric,
  r24 numeric,
  r25 numeric,
  r26 numeric,
  r27 numeric,
  r28 numeric,
  r29 numeric,
  r3 numeric,
  r30 numeric,
  r31 numeric,
  r32 numeric,
  r33 numeric,
  r34 numeric,
  r4 numeric,
  r5 numeric,
  r6 numeric,
  r7 numeric,
  r8 numeric,
  r9 numeric,
  s1 numeric,
  s10 numeric,
  s11 numeric,
  s12 numeric,
  s13 numeric,
  s14 numeric,
  s15 numeric,
  s16 numeric,
  s17 numeric,
  s18 numeric,
  s19 numeric,
  s2 numeric,
  s20 numeric,
  s21 numeric,
  s22 numeric,
  s23 numeric,
  s24 numeric,
  s25 numeric,
  s26 numeric,
  s27 numeric,
  s28 numeric,
  s29 numeric,
  s3 numeric,
  s30 numeric,
  s31 numeric,
  s32 numeric,
  s33 numeric,
  s34 numeric,
  s4 numeric,
  s5 numeric,
  s6 numeric,
  s7 numeric,
  s8 numeric,
  s9 numeric
);
CREATE TABLE IF NOT EXISTS current.pscobas (
  mabn varchar(20),
  makb varchar(20),
  ngaykcb timestamp,
  soid varchar(10),
  astm_gui bytea,
  astm_ketqua bytea,
  dagui numeric(1,0),
  sttngay numeric(10,0),
  ngayth timestamp,
  astm_tam bytea,
  soluong numeric(10,0),
  tenmay_tam text
);
CREATE TABLE IF NOT EXISTS current.pssoidcobas (
  mabn varchar(20),
  makb varchar(20),
  ngaykcb timestamp,
  soid varchar(10),
  idcobas varchar(10)
);
CREATE TABLE IF NOT EXISTS current.cauhinhxn (
  maloai varchar(20) NOT NULL,
  thutu numeric(5,0) NOT NULL,
  macls varchar(20),
  macls37 varchar(20),
  PRIMARY KEY (maloai, thutu)
);
CREATE TABLE IF NOT EXISTS current.cauhinhvisinh (
  thutu numeric(3,0) PRIMARY KEY,
  tenkhangsinh varchar(255)
);
CREATE TABLE IF NOT EXISTS current.cauhinhloaixn (
  tenmay varchar(50),
  maloai varchar(20)
);
CREATE TABLE IF NOT EXISTS current.kqxetnghiem (
  mabn text,
  makb text,
  ngaykcb timestamp,
  macls text
);
CREATE TABLE IF NOT EXISTS current.psdom (
  afb1 text,
  afb2 text,
  afb3 text,
  am1 numeric,
  am2 numeric,
  am3 numeric,
  ba_cong1 numeric,
  ba_cong2 numeric,
  ba_cong3 numeric,
  hai_cong1 numeric,
  hai_cong2 numeric,
  hai_cong3 numeric,
  maba text,
  mabn text,
  macls text,
  makb text,
  mamay text,
  manv_nguoithuchien text,
  manv_th text,
  mot_cong1 numeric,
  mot_cong2 numeric,
  mot_cong3 numeric,
  namkt text,
  ngaykcb timestamp,
  ngaynhan1 timestamp,
  ngaynhan2 timestamp,
  ngaynhan3 timestamp,
  ngayth timestamp,
  noitru numeric,
  soxetnghiem text,
  thangkt text,
  trangthai1 text,
  trangthai2 text,
  trangthai3 text
);
CREATE TABLE IF NOT EXISTS current.pstebaotucung (
  api text,
  batthuong0 numeric,
  batthuong1 numeric,
  batthuong10 numeric,
  batthuong11 numeric,
  batthuong12 numeric,
  batthuong13 numeric,
  batthuong14 numeric,
  batthuong15 numeric,
  batthuong2 numeric,
  batthuong3 numeric,
  batthuong4 numeric,
  batthuong5 numeric,
  batthuong6 numeric,
  batthuong7 numeric,
  batthuong8 numeric,
  batthuong9 numeric,
  batthuongkhac numeric,
  batthuongtebaobieumo numeric,
  biendoitebao_khac1 numeric,
  biendoitebao_khac2 numeric,
  biendoitebao_khac3 numeric,
  biendoitebao_khac4 numeric,
  biendoitebao_khac5 numeric,
  biendoitebao_nhiemtrung1 numeric,
  biendoitebao_nhiemtrung2 numeric,
  biendoitebao_nhiemtrung3 numeric,
  biendoitebao_nhiemtrung4 numeric,
  biendoitebao_nhiemtrung5 numeric,
  biendoitebao_nhiemtrung6 numeric,
  biendoitebao_phanungtudo1 numeric,
  biendoitebao_phanungtudo2 numeric,
  biendoitebao_phanungtudo3 numeric,
  biendoitebao_phanungtudo4 numeric,
  biendoitebao_phanungtudo5 numeric,
  biendoitebao_visinh1 numeric,
  biendoitebao_visinh2 numeric,
  biendoitebao_visinh3 numeric,
  biendoitebao_visinh4 numeric,
  biendoitebao_visinh5 numeric,
  biendoitebao_visinh6 numeric,
  danhgiaphet numeric,
  danhgiaphetdo text,
  denghi text,
  dieutrinoitietto numeric,
  id text,
  ketluan text,
  khongtonthuong numeric,
  maba text,
  mabn text,
  macls text,
  maicd1 text,
  maicd2 text,
  maicd3 text,
  maicd_gp text,
  maicd_tc text,
  makb text,
  mamay text,
  manv_dt text,
  manv_laymau text,
  manv_nguoithuchien text,
  manv_th text,
  masolame text,
  motachandoan1 numeric,
  motachandoan2 numeric,
  namkt text,
  ngaygoi timestamp,
  ngaykcb timestamp,
  ngaykinhchot timestamp,
  ngaylaymau timestamp,
  ngaynhan timestamp,
  ngaynhanmau timestamp,
  ngayth timestamp,
  noitru numeric,
  para text,
  phetnhungdich numeric,
  sotebao text,
  tebaonoimactucung numeric,
  thai numeric,
  thangkt text,
  vitri numeric
);
CREATE TABLE IF NOT EXISTS current.pstebaotucung2 (
  huongxutri text,
  ketqua numeric,
  ketquamau numeric,
  maba text,
  mabn text,
  macls text,
  makb text,
  manv_docketqua text,
  manv_nguoithuchien text,
  ngaykcb timestamp,
  taikhoan text
);
CREATE TABLE IF NOT EXISTS current.pssangloc (
  cannang text,
  denghi text,
  maba text,
  mabn text,
  macls text,
  makb text,
  manv text,
  maso text,
  namkt text,
  ngaykcb timestamp,
  ngayth timestamp,
  sangloc_ditat_ketqua numeric,
  sangloc_ditat_lan1_1 numeric,
  sangloc_ditat_lan1_2 numeric,
  sangloc_ditat_lan1_3 numeric,
  sangloc_ditat_lan2_1 numeric,
  sangloc_ditat_lan2_2 numeric,
  sangloc_ditat_lan2_3 numeric,
  sangloc_ditat_lan3_1 numeric,
  sangloc_ditat_lan3_2 numeric,
  sangloc_ditat_lan3_3 numeric,
  sangloc_oae_lan1_phai numeric,
  sangloc_oae_lan1_trai numeric,
  sangloc_oae_lan2_phai numeric,
  sangloc_oae_lan2_trai numeric,
  sotuan text,
  thangkt text,
  yeuto1 numeric,
  yeuto2 numeric,
  yeuto3 numeric,
  yeuto4 numeric,
  yeuto5 numeric,
  yeuto5_text text
);
CREATE TABLE IF NOT EXISTS current.pscovid19 (
  benhphamthuthap text,
  benhphamxetnghiem text,
  chuthich text,
  ctvalue text,
  denghi_khac text,
  denghi_tieptuclaymau numeric,
  donvilaymau text,
  donviyeucau text,
  ghichu text,
  gui_covid numeric,
  ketluan text,
  ketquaxetnghiem numeric,
  kythuatxetnghiem numeric,
  lanhdaodonvi text,
  lanlaymau text,
  lanxetnghiem text,
  loaidoituong numeric,
  loaimau1 text,
  loaimau2 text,
  loaimau3 text,
  maba text,
  mabn text,
  mabn_chapnhanmau text,
  macls text,
  makb text,
  manv_kiemtra text,
  manv_nguoithuchien text,
  manv_thuchien text,
  namkt text,
  ngaygiolanhdao timestamp,
  ngaygiolaymau timestamp,
  ngaygionhanmau timestamp,
  ngaygiotraketqua timestamp,
  ngaykcb timestamp,
  ngaykhoiphat timestamp,
  ngaythuchien timestamp,
  nguoilaymau text,
  nguoilaymau_dienthoai text,
  nguoinhanmau text,
  noitru numeric,
  oid bigserial,
  soluong_loaimau1 numeric,
  soluong_loaimau2 numeric,
  soluong_loaimau3 numeric,
  taikhoan_lapphieu text,
  thangkt text,
  tinhtrangmaukhinhan text,
  truongkhoaxetnghiem text,
  tuchoi_chapnhan_mau numeric
);
CREATE TABLE IF NOT EXISTS current.pssinhthiet (
  api text,
  chandoangiaiphaubenh text,
  chandoanlamsang text,
  dungdichcodinh text,
  duoclaytu text,
  ketqua varchar(500),
  ketqualantruoc text,
  maba text,
  mabn text,
  macls text,
  madv text,
  makb text,
  mamay text,
  manv_nguoithuchien text,
  manvchidinh text,
  manvphabenhpham text,
  manvtieuban text,
  manvtraketqua text,
  namkt text,
  ngaycodinh timestamp,
  ngaydoc timestamp,
  ngaykcb timestamp,
  ngaypha timestamp,
  ngaytieuban timestamp,
  nhanxetdaithe text,
  nhanxetdaithelaysinhthiet text,
  nhanxetvithe text,
  noitru numeric,
  phuongphapnhuom text,
  quatrinhdieutri text,
  soluutru text,
  somanh numeric,
  thangkt text,
  tomtat text,
  yeucau varchar(500)
);
CREATE TABLE IF NOT EXISTS current.qtxn (
  maba text,
  mabn text,
  makb text,
  stt numeric
);

-- ==== Imaging results ====
CREATE TABLE IF NOT EXISTS current.pskhamha (
  dakhoa numeric,
  diadiemthuchien text,
  diung text,
  divat text,
  ghichu text,
  hentraketqua timestamp,
  hinhmau bytea,
  hinhthuctraketqua numeric,
  ketluan text,
  ketluan_plaintext text,
  ketquacu text,
  lanchup numeric(3,0),
  loidan text,
  maba text,
  mabl text,
  mabn text,
  mabt text,
  macls text,
  madv text,
  makb text,
  mamay text,
  manv text,
  manvthuchien text,
  maphim varchar(20),
  maphong text,
  mota_text text,
  namkt text,
  ngaycd timestamp,
  ngaykcb timestamp,
  ngayth_yl timestamp,
  ngaytraketqua timestamp,
  phienban text,
  sms numeric,
  soluong numeric,
  taikhoan text,
  taikhoan_traketqua text,
  tenmay text,
  thangkt text,
  thoigiannhanphieu timestamp,
  traketquatructieptai text
);
CREATE TABLE IF NOT EXISTS current.pshinhanh (
  chon numeric(1,0),
  hinhanh text,
  maba text,
  mabn text,
  macls text,
  makb text,
  mota text,
  namkt text,
  ngaycd timestamp(0),
  ngaykcb timestamp,
  stt numeric,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.hinhanhtemp (
  chon numeric(1,0),
  hinhanh text,
  maba text,
  mabn text,
  macls text,
  makb text,
  mota text,
  ngaykcb timestamp,
  stt numeric,
  tenmay text,
  madv text,
  maphong text
);
CREATE TABLE IF NOT EXISTS current.psmotabenhly (
  diengiai1 text,
  diengiai2 text,
  maba text,
  mabl text,
  mabn text,
  macls text,
  madg1 text,
  madg2 text,
  makb text,
  mamt text,
  namkt text,
  ngaykcb timestamp,
  stt numeric,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.phimmacdinh (
  lanchup numeric(3,0),
  loai varchar(10),
  macls text,
  maphim varchar(20),
  soluong numeric
);
CREATE TABLE IF NOT EXISTS current.cauhinhsa (
  loai numeric,
  macls text
);
CREATE TABLE IF NOT EXISTS current.cauhinhsatim (
  loai text,
  mamt text
);
CREATE TABLE IF NOT EXISTS current.birads (
  mabr varchar(20),
  tenbr varchar(255),
  mota varchar(1000)
);

-- ==== Stock: reagents, films, drugs, requisitions ====
CREATE TABLE IF NOT EXISTS current.mauxn (
  macls text,
  mahh text,
  mamay text,
  somau numeric
);
CREATE TABLE IF NOT EXISTS current.quidoimau (
  dungluong numeric,
  dvt text,
  mahh text,
  mausd numeric
);
CREATE TABLE IF NOT EXISTS current.psmauxn (
  dongiaxn numeric,
  handung varchar(20),
  loaixn varchar(10),
  lydo text,
  mabn text,
  macls text,
  mahh text,
  makb text,
  mamay text,
  namkt text,
  ngayth timestamp,
  sdmau numeric(20,2),
  solo text,
  stt numeric,
  taikhoan text,
  thangkt text
);
CREATE TABLE IF NOT EXISTS current.pshdxn (
  bhyt numeric,
  cachuong text,
  chieu text,
  ck numeric,
  dacd numeric,
  dain numeric,
  giaban numeric,
  giabhyt numeric,
  giakc text,
  gianhap numeric,
  giavat numeric,
  giolap timestamp,
  handung text,
  iddienbien text,
  khoaso numeric,
  khochan text,
  khole text,
  kyhieu text,
  loaitoa numeric,
  loaixn text,
  maba text,
  mabn text,
  macon text,
  madt text,
  madv text,
  mahh text,
  makh text,
  maphong text,
  mathe text,
  namkt text,
  ngayhd timestamp,
  ngaylap timestamp,
  ngayth_khoa timestamp,
  ngayxoa timestamp,
  nhanct numeric,
  noitru numeric,
  oid bigserial,
  ptcong numeric,
  quidoi numeric,
  sang text,
  sdnguonkhac numeric,
  soctcd text,
  soctnb text,
  soctvp text,
  sohd text,
  sohdx text,
  solo text,
  soluong numeric,
  stt numeric,
  taikhoan text,
  tamin numeric,
  tenmay text,
  tenphong text,
  thangkt text,
  thanhtien numeric,
  thanhtienbhyt numeric,
  theodon numeric,
  thu numeric,
  thuock numeric,
  tienck numeric,
  tientvat numeric,
  tienvat numeric,
  toacon numeric,
  toatutruc text,
  toi text,
  trua text,
  ttchinhtoa text,
  tutruc text,
  userin text,
  vat numeric,
  visa text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.pshdxncls (
  sohd varchar(20),
  mabn varchar(20),
  makb varchar(20),
  maba varchar(20),
  madt varchar(20),
  noitru numeric(1,0),
  ngaylap timestamp,
  loaixn varchar(10),
  loaicls varchar(10),
  mahh varchar(20),
  gianhap numeric(14,6),
  giaxuat numeric(14,6),
  solo varchar(20),
  handung varchar(8),
  soluong numeric(12,2),
  thanhtien numeric(12,2),
  taikhoan varchar(20),
  tenmay varchar(20),
  xoa numeric(1,0),
  ngayxoa timestamp,
  thangkt varchar(2),
  namkt varchar(4)
);
CREATE TABLE IF NOT EXISTS current.pstonkho (
  giabhyt numeric,
  giakc text,
  giavat numeric,
  giaxuat numeric,
  handung text,
  khocp text,
  madv text,
  mahh text,
  namkt text,
  nhap numeric,
  oid bigserial,
  solo text,
  thangkt text,
  toncuoi numeric,
  tondau numeric,
  uutien text,
  visa text,
  xoa numeric,
  xuat numeric
);
CREATE TABLE IF NOT EXISTS current.pstonkhoxn (
  dongia numeric,
  dongiaxn numeric,
  handung text,
  mahh text,
  namkt text,
  nhap numeric(12,2),
  oid bigserial,
  solo text,
  thangkt text,
  toncuoi numeric(12,2),
  tondau numeric(12,2),
  tondauduoc numeric,
  tontt numeric(12,2),
  xuat numeric(12,2)
);
CREATE TABLE IF NOT EXISTS current.pstonkhoxq (
  mahh varchar(20),
  dongia numeric(14,6),
  handung varchar(8),
  solo varchar(20),
  tondau numeric(12,1),
  nhap numeric(12,1),
  xuat numeric(12,1),
  toncuoi numeric(12,1),
  tontt numeric(12,1),
  thangkt varchar(2),
  namkt varchar(4),
  oid bigserial
);
CREATE TABLE IF NOT EXISTS current.chungtu (
  api numeric,
  dacd numeric,
  dain numeric,
  denngay timestamp,
  ghichu text,
  giolap timestamp,
  idchidinh text,
  iddienbien text,
  khochan text,
  khole text,
  kqcdoan text,
  kqcdoanp text,
  kyhieu text,
  loaixn text,
  mabn text,
  madv text,
  maicd text,
  maicdp text,
  makh text,
  manv text,
  manvn text,
  maphong text,
  namkt text,
  ngayhd timestamp,
  ngayin text,
  ngaylap timestamp,
  ngayth_khoa timestamp,
  ngaythcd timestamp,
  ngayxoa timestamp,
  nhanct numeric,
  noitru numeric,
  soctcd text,
  soctnb text,
  sohd text,
  solanin numeric,
  taikhoan text,
  tamin numeric,
  tenmay text,
  thangkt text,
  thanhtien numeric,
  tienvat numeric,
  toatutruc text,
  toaxv text,
  ttchinhtoa text,
  tungay timestamp,
  tutruc text,
  userin text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dutru (
  duyet numeric,
  ghichu text,
  khocp text,
  loaidt text,
  madv text,
  namkt text,
  ngaylap timestamp,
  ngayxoa timestamp,
  sohd text,
  taikhoan text,
  tenmay text,
  thangkt text,
  trangthai numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.dutruct (
  khocp text,
  loaidt text,
  madv text,
  mahh text,
  namkt text,
  ngaylap timestamp,
  ngayxoa timestamp,
  sohd text,
  soluong numeric,
  taikhoan text,
  tenmay text,
  thangkt text,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS current.psspkemtheo (
  keotheo numeric,
  mahh text,
  mahhkem text,
  soluongkt numeric
);

-- ==== Schemas badt_dhs (EMR signing log), equip (equipment), xml130 (insurance XML) ====
CREATE TABLE IF NOT EXISTS badt_dhs.signs (
  filedoctypecode text,
  filename text,
  filepath text,
  loaikyso text,
  maba text,
  mabn text,
  makb text,
  manv text,
  module text,
  request text,
  response text,
  taikhoan text,
  thoigianphatsinh text,
  trangthai text
);
CREATE TABLE IF NOT EXISTS equip.capsoct (
  loaixn text,
  namkt text,
  stt numeric,
  thangkt text
);
CREATE TABLE IF NOT EXISTS equip.dmloaitsydc (
  loai numeric,
  maloai text
);
CREATE TABLE IF NOT EXISTS equip.dmnhapp (
  madv text,
  tendv text
);
CREATE TABLE IF NOT EXISTS equip.dmquocgia (
  maqg text,
  tenqg text
);
CREATE TABLE IF NOT EXISTS equip.dmtaisan (
  duyet numeric,
  dvt text,
  giavat numeric,
  khocp text,
  madv text,
  maloai text,
  manh text,
  maqg text,
  mats text,
  matscha text,
  matt text,
  ngaysd timestamp,
  phanbo numeric,
  tents text,
  thanhly numeric,
  ts numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS equip.dmtaisankh (
  mats text,
  model text
);
CREATE TABLE IF NOT EXISTS equip.dmtinhtrang (
  matt text,
  tentt text
);
CREATE TABLE IF NOT EXISTS equip.hdxnct (
  ghichu text,
  giavat numeric,
  loaixn text,
  madv text,
  madvbd text,
  makh text,
  mats text,
  ngaylap timestamp,
  sohd text,
  soluong numeric,
  sonb text,
  thanhtien numeric,
  xoa numeric
);
CREATE TABLE IF NOT EXISTS xml130.psxml (
  loaihosokcb text,
  maba text,
  mabattconbh2 text,
  mabn text,
  macls text,
  mahh_thuoc text,
  mahh_vtyt text,
  makb text,
  ngay_checkin timestamp
);

-- ==== Functions the code calls and never creates ====
CREATE OR REPLACE FUNCTION current.isnull(anycompatible, anycompatible) RETURNS anycompatible AS 'SELECT COALESCE($1,$2)' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION current.reverse(text) RETURNS text AS 'SELECT reverse($1)' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION current.sumtext_sf(text, text) RETURNS text AS 'SELECT COALESCE($1,'''') || COALESCE($2,'''')' LANGUAGE sql IMMUTABLE;
CREATE AGGREGATE current.sumtext(text) (SFUNC = current.sumtext_sf, STYPE = text, INITCOND = '');
-- trigger function referenced by CREATE TRIGGER in LORDELIX.DALCLS PsTonKhoXNAdapter.cs and PsTonKhoXQAdapter.cs
CREATE OR REPLACE FUNCTION current.f_toncuoi_xn() RETURNS trigger AS $$
BEGIN NEW.toncuoi := COALESCE(NEW.tondau,0) + COALESCE(NEW.nhap,0) - COALESCE(NEW.xuat,0); RETURN NEW; END $$ LANGUAGE plpgsql;
-- keys the code's own FOREIGN KEYs need (PsHDXNCLSAdapter.cs, PsTonKhoXQAdapter.cs)
ALTER TABLE current.dmthuoc ADD CONSTRAINT dmthuoc_mahh_key UNIQUE (mahh);
ALTER TABLE current.dmnhanvien ADD CONSTRAINT dmnhanvien_taikhoan_key UNIQUE (taikhoan);
ALTER TABLE current.dmmaytinh ADD CONSTRAINT dmmaytinh_tenmay_key UNIQUE (tenmay);

-- ==== 002/010/012: the columns the ward-cabinet, equipment-transfer and death-report saves write ====
ALTER TABLE equip.hdxnct ADD COLUMN IF NOT EXISTS thangkt text, ADD COLUMN IF NOT EXISTS namkt text,
  ADD COLUMN IF NOT EXISTS tenmay text, ADD COLUMN IF NOT EXISTS taikhoan text;
ALTER TABLE current.pstuvong ADD COLUMN IF NOT EXISTS loai text, ADD COLUMN IF NOT EXISTS loaivv text,
  ADD COLUMN IF NOT EXISTS songayvm numeric, ADD COLUMN IF NOT EXISTS songayicu numeric, ADD COLUMN IF NOT EXISTS cannang numeric,
  ADD COLUMN IF NOT EXISTS tvtai numeric, ADD COLUMN IF NOT EXISTS cophauthuat numeric, ADD COLUMN IF NOT EXISTS ngayphauthuat timestamp,
  ADD COLUMN IF NOT EXISTS cogiamdinhpy numeric, ADD COLUMN IF NOT EXISTS nntv numeric, ADD COLUMN IF NOT EXISTS hinhthuctv numeric,
  ADD COLUMN IF NOT EXISTS noitv numeric, ADD COLUMN IF NOT EXISTS noitv_khac text, ADD COLUMN IF NOT EXISTS dathai numeric,
  ADD COLUMN IF NOT EXISTS sinhnon numeric, ADD COLUMN IF NOT EXISTS sogiosong numeric, ADD COLUMN IF NOT EXISTS tuoithai numeric,
  ADD COLUMN IF NOT EXISTS cannang_sosinh numeric, ADD COLUMN IF NOT EXISTS tuoime numeric, ADD COLUMN IF NOT EXISTS tvkhimangthai numeric,
  ADD COLUMN IF NOT EXISTS co_tvkhimangthai numeric, ADD COLUMN IF NOT EXISTS mangthai_gaytv numeric, ADD COLUMN IF NOT EXISTS lydopt text,
  ADD COLUMN IF NOT EXISTS tvsosinh numeric;
ALTER TABLE current.psnguyennhantv ADD COLUMN IF NOT EXISTS noidung text, ADD COLUMN IF NOT EXISTS maicd text,
  ADD COLUMN IF NOT EXISTS tenicd text, ADD COLUMN IF NOT EXISTS thoigian text, ADD COLUMN IF NOT EXISTS dvt text,
  ADD COLUMN IF NOT EXISTS tendvt text, ADD COLUMN IF NOT EXISTS mota text, ADD COLUMN IF NOT EXISTS ngayxr text;
-- whether a card's category pays the transport (010 xWait.getVanChuyen)
ALTER TABLE current.dmchucai ADD COLUMN IF NOT EXISTS vanchuyen numeric;
-- the progress note's room, bed and period that 012 xfrmCLS copies into its orders (getHashIDDienBien reads qt.*)
ALTER TABLE current.qtdieutri ADD COLUMN IF NOT EXISTS maphong text, ADD COLUMN IF NOT EXISTS buong text,
  ADD COLUMN IF NOT EXISTS sogiuong text, ADD COLUMN IF NOT EXISTS thangkt text, ADD COLUMN IF NOT EXISTS namkt text;

-- 004 InputUtilities ------------------------------------------------------------------------------------
-- XML 130 claim tables written by Adapter130.insertBangN: the columns its getBangN queries return, keyed by ma_lk.
CREATE TABLE IF NOT EXISTS xml130.bang1 (
  ma_lk text, ma_bn text, ho_ten text, so_cccd text, ngay_sinh text, gioi_tinh integer, ma_quoctich numeric,
  ma_dantoc numeric, ma_nghe_nghiep numeric, dia_chi text, matinh_cu_tru text, mahuyen_cu_tru text,
  maxa_cu_tru text, dien_thoai text, ma_the_bhyt text, ma_dkbd text, gt_the_tu text, gt_the_den text,
  ngay_mien_cct text, ly_do_vv text, ly_do_vnt text, ma_ly_do_vnt text, chan_doan_vao text, chan_doan_rv text,
  ma_benh_chinh text, ma_benh_kt text, ma_benh_yhct text, ma_pttt_qt text, ma_doituong_kcb text, ma_noi_di text,
  ma_noi_den text, ma_tai_nan integer, ngay_vao text, ngay_vao_noi_tru text, ngay_ra text,
  giay_chuyen_tuyen text, so_ngay_dtri integer, pp_dieu_tri text, ket_qua_dtri text, ma_loai_rv integer,
  ghi_chu text, ngay_ttoan text, t_thuoc integer, t_vtyt integer, t_tongchi_bv integer, t_tongchi_bh integer,
  t_bntt integer, t_bncct integer, t_bhtt integer, t_nguonkhac integer, t_bhtt_gdv integer, nam_qt text,
  thang_qt text, ma_loai_kcb integer, ma_khoa text, ma_cskcb text, ma_khuvuc text, can_nang numeric,
  can_nang_con integer, nam_nam_lien_tuc text, ngay_tai_kham text, ma_hsba text, ma_ttdv text, du_phong text,
  makb text
);
CREATE TABLE IF NOT EXISTS xml130.bang2 (
  ma_lk text, ma_thuoc text, ma_pp_chebien text, ma_cskcb_thuoc text, ma_nhom text, ten_thuoc text,
  don_vi_tinh text, ham_luong text, duong_dung text, dang_bao_che text, lieu_dung text, cach_dung text,
  so_dang_ky text, tt_thau text, pham_vi integer, tyle_tt_bh numeric, so_luong numeric, don_gia numeric,
  thanh_tien_bv numeric, thanh_tien_bh numeric, t_nguonkhac_nsnn numeric, t_nguonkhac_vtnn numeric,
  t_nguonkhac_vttn numeric, t_nguonkhac_cl numeric, t_nguonkhac numeric, muc_huong numeric, t_bntt numeric,
  t_bncct numeric, t_bhtt numeric, ma_khoa text, ma_bac_si text, ma_dich_vu text, ngay_yl text, ma_pttt integer,
  nguon_ctra integer, vet_thuong_tp integer, du_phong text, mabn text, maba text, makb text, loaixn text,
  mahh text, sohd text, macon text, ngayhd numeric, ngaymienct text, ngaymienct_ketthuc text
);
CREATE TABLE IF NOT EXISTS xml130.bang3 (
  ma_lk text, ma_dich_vu text, ma_pttt_qt text, ma_vat_tu text, ma_nhom text, goi_vtyt text, ten_vat_tu text,
  ten_dich_vu text, ma_xang_dau text, don_vi_tinh text, pham_vi integer, so_luong numeric, don_gia_bv numeric,
  don_gia_bh numeric, tt_thau text, tyle_tt_dv numeric, tyle_tt_bh numeric, thanh_tien_bv numeric,
  thanh_tien_bh numeric, t_trantt numeric, muc_huong numeric, t_nguonkhac_nsnn numeric, t_nguonkhac_vtnn numeric,
  t_nguonkhac_vttn numeric, t_nguonkhac_cl numeric, t_nguonkhac numeric, t_bntt numeric, t_bncct numeric,
  t_bhtt numeric, ma_khoa text, ma_giuong text, ma_bac_si text, nguoi_thuc_hien text, ma_benh text,
  ma_benh_yhct text, ngay_yl text, ngay_th_yl text, ngay_kq text, ma_pttt integer, vet_thuong_tp integer,
  pp_vo_cam integer, vi_tri_th_dvkt integer, ma_may text, ma_hieu_sp text, tai_su_dung integer, du_phong text,
  mabn text, maba text, makb text, macls text, ngaykcb timestamp, mahh text, macon text, ngayhd numeric,
  ngaymienct text, ngaymienct_ketthuc text
);
CREATE TABLE IF NOT EXISTS xml130.bang4 (
  ma_lk text, ma_dich_vu text, ma_chi_so text, ten_chi_so text, gia_tri text, don_vi_do text, mo_ta text,
  ket_luan text, ngay_kq text, ma_bs_doc_kq text, du_phong text, ma_may text, kho text, macls text, mabn text,
  makb text, maba text, stt bigint, malk text, thang_qt numeric, nam_qt numeric, bant numeric, ngay_yl text,
  ngaykcb timestamp
);
CREATE TABLE IF NOT EXISTS xml130.bang5 (
  ma_lk text, dien_bien_ls text, giai_doan_benh text, hoi_chan text, phau_thuat text, thoi_diem_dbls text,
  ngay_yl text, nguoi_thuc_hien text, thang_qt numeric, nam_qt numeric, bant numeric, mabn text, maba text,
  makb text, du_phong text, stt bigint
);
CREATE TABLE IF NOT EXISTS xml130.bang7 (
  ma_lk text, so_luu_tru text, ma_yte text, ma_khoa_rv text, ngay_vao text, ngay_ra text,
  ma_dinh_chi_thai integer, nguyennhan_dinhchi text, thoigian_dinhchi text, tuoi_thai integer, chan_doan_rv text,
  pp_dieutri text, ghi_chu text, ma_ttdv text, ma_bs text, ten_bs text, ngay_ct text, ma_cha text, ma_me text,
  ma_the_tam text, ho_ten_cha text, ho_ten_me text, so_ngay_nghi text, ngoaitru_tungay text,
  ngoaitru_denngay text, mabn text, maba text, makb text
);
CREATE TABLE IF NOT EXISTS xml130.bang8 (
  ma_lk text, ma_loai_kcb text, ho_ten_cha text, ho_ten_me text, nguoi_giam_ho text, don_vi text, ngay_vao text,
  ngay_ra text, chan_doan_vao text, chan_doan_rv text, qt_benhly text, tomtat_kq text, pp_dieutri text,
  ngay_sinhcon text, ngay_conchet text, so_conchet integer, ket_qua_dtri text, ghi_chu text, ma_ttdv text,
  ngay_ct text, ma_the_tam text, du_phong text, mabn text, maba text, makb text
);
CREATE TABLE IF NOT EXISTS xml130.bang9 (
  ma_lk text, ma_bhxh_nnd text, ma_the_nnd text, ho_ten_nnd text, ngaysinh_nnd text, ma_dantoc_nnd numeric,
  so_cccd_nnd text, noicap_cccd_nnd text, ngaycap_cccd_nnd text, noi_cu_tru_nnd text, ma_quoctich numeric,
  matinh_cu_tru text, mahuyen_cu_tru text, maxa_cu_tru text, ho_ten_cha text, ma_the_tam text, ho_ten_con text,
  gioi_tinh_con integer, so_con text, lan_sinh text, so_con_song text, can_nang_con numeric, ngay_sinh_con text,
  noi_sinh_con text, tinh_trang_con text, sinhcon_phauthuat numeric, sinhcon_duoi32tuan numeric, ghi_chu text,
  nguoi_do_de text, nguoi_ghi_phieu text, ngay_ct text, so text, quyen_so text, ma_ttdv text, mabn text,
  maba text, makb text
);
CREATE TABLE IF NOT EXISTS xml130.bang11 (
  ma_lk text, so_ct text, so_seri text, so_kcb text, don_vi text, ma_bhxh text, ma_the_bhyt text,
  chan_doan_rv text, pp_dieutri text, ma_dinh_chi_thai integer, nguyennhan_dinhchi text, tuoi_thai integer,
  so_ngay_nghi text, tu_ngay text, den_ngay text, ho_ten_cha text, ho_ten_me text, ma_ttdv text, ma_bs text,
  ngay_ct text, ma_the_tam text, mau_so integer, mabn text, maba text, makb text
);
CREATE TABLE IF NOT EXISTS xml130.bang12 (
  nguoi_chu_tri text, chuc_vu text, ngay_hop text, ho_ten text, ngay_sinh text, so_cccd text, ngay_cap_cccd text,
  noi_cap_cccd text, dia_chi text, matinh_cu_tru text, mahuyen_cu_tru text, maxa_cu_tru text, ma_bhxh text,
  ma_the_bhyt text, nghe_nghiep text, dien_thoai text, ma_doi_tuong text, kham_giam_dinh text, so_bien_ban text,
  tyle_ttct_cu text, dang_huong_che_do text, ngay_chung_tu text, so_giay_gioi_thieu text, ngay_de_nghi text,
  ma_donvi text, gioi_thieu_cua text, ket_qua_kham text, so_van_ban_can_cu text, tyle_ttct_cu1 text,
  tyle_ttct_moi text, tong_tyle_ttct text, dang_khuyettat text, muc_do_khuyettat text, de_nghi text,
  duoc_xacdinh text, du_phong text, ma_lk text, mabn text, makb text
);
-- ==== 003 ThongTinKSK ====
-- a certificate row made by the month's Insert is unsent (the lists take trangthai = 0); the codes of document type
-- and death status are saved from text parameters (the two birth flags stay numbers: 004's XML 130 reads them so)
ALTER TABLE current.dmthongtingbt ALTER COLUMN trangthai SET DEFAULT 0;
ALTER TABLE current.dmthongtingcs ALTER COLUMN trangthai SET DEFAULT 0;
ALTER TABLE current.dmthongtingbt ALTER COLUMN loaigiayto TYPE text, ALTER COLUMN tinhtrangtv TYPE text;
ALTER TABLE current.dmthongtingcs ALTER COLUMN loaigiayto TYPE text;

-- 011 XML4750 -------------------------------------------------------------------------------------------------
-- The EMR sign log is read newest first (HOSODataAccess.GetFilePath: ORDER BY thoigianphatsinh DESC) and its rows are
-- written without that column: it is the time the row was written.
ALTER TABLE badt_dhs.signs ALTER COLUMN thoigianphatsinh TYPE timestamp USING thoigianphatsinh::timestamp,
  ALTER COLUMN thoigianphatsinh SET DEFAULT now();

-- ==== 007/008 KhamSucKhoeHD: contract health checks (KhamSucKhoeHDAdapter) ====
-- the visits of a contracting unit are psdangky rows with its madvhd; a visit's conclusion, its classification, the
-- concluding doctor and who is concluding it now (dangketluan = 1); each room's queue number and the day it counts;
-- the dermatology detail rows, kept for the day only
CREATE TABLE IF NOT EXISTS current.khamsuckhoehd (
  mabn text, makb text, manv text, ketluan text, phanloai_ksk text, manv_dangketluan text, dangketluan numeric
);
CREATE TABLE IF NOT EXISTS current.khamsuckhoehd_stt (
  maphong text, stt numeric, ngaystt timestamp
);
CREATE TABLE IF NOT EXISTS current.khamsuckhoehd_dalieuct (
  mabn text, makb text, ngaykcb timestamp
);

-- ==== Reagent store (Statistics.Forms.Laboratory.Warehouse) ====
-- the trigger 008 PsTonKhoXNAdapter.CreateTriger makes: toncuoi = tondau + nhap - xuat on every write
CREATE TRIGGER pstonkhoxn_tr BEFORE INSERT OR UPDATE ON current.pstonkhoxn FOR EACH ROW EXECUTE PROCEDURE current.f_toncuoi_xn();
-- the store adds to the stock (nhap = nhap + ..., xuat = xuat + ...) and reads slips, lines and requests by
-- xoa = 0, nhanct = 0 and duyet (DuTruAdapter.GetDaIn parses it), none of which its inserts set
ALTER TABLE current.pstonkhoxn ALTER COLUMN tondau SET DEFAULT 0, ALTER COLUMN nhap SET DEFAULT 0, ALTER COLUMN xuat SET DEFAULT 0,
  ALTER COLUMN toncuoi SET DEFAULT 0, ALTER COLUMN tontt SET DEFAULT 0;
ALTER TABLE current.chungtu ALTER COLUMN xoa SET DEFAULT 0, ALTER COLUMN nhanct SET DEFAULT 0;
ALTER TABLE current.pshdxn ALTER COLUMN xoa SET DEFAULT 0, ALTER COLUMN nhanct SET DEFAULT 0;
ALTER TABLE current.dutru ALTER COLUMN xoa SET DEFAULT 0, ALTER COLUMN duyet SET DEFAULT 0, ALTER COLUMN trangthai SET DEFAULT 0;
ALTER TABLE current.dutruct ALTER COLUMN xoa SET DEFAULT 0;
