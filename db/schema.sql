-- schema placeholder

-- 004 InputUtilities ------------------------------------------------------------------------------------
-- Vital signs of current.cnsong: the sheet reads a row of 'cn.*' by position (4 ngay, 6 mach, 7 nhietdo, 8 huyetap,
-- 9 cannang, 10 nhiptho), so these follow the base columns maba, mabn, makb, manv, ngay, xoa.
ALTER TABLE current.cnsong ADD COLUMN IF NOT EXISTS mach numeric, ADD COLUMN IF NOT EXISTS nhietdo numeric,
  ADD COLUMN IF NOT EXISTS huyetap text, ADD COLUMN IF NOT EXISTS cannang numeric, ADD COLUMN IF NOT EXISTS nhiptho numeric;
-- XML 130 claim tables written by Adapter130.insertBangN: the columns its getBangN queries return, keyed by ma_lk.
CREATE SCHEMA IF NOT EXISTS xml130;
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
