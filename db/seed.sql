-- The rows the laboratory program needs to start and sign in, on a database made from schema.sql:
--   psql -d lordelix -v tenmayw="$(hostname)" -f db/seed.sql
-- tenmayw is this computer's name (the program looks its workstation up by it).
-- The account: admin / admin, in the admin group ADMIN.

INSERT INTO current.system (id, tents, diengiai, giatri, loai, module) VALUES
  (1, 'mabvbh', 'Mã bệnh viện (BHYT)', '79001', '0', '0'),
  (2, 'ngaylv', 'Ngày làm việc của hệ thống (dd/MM/yyyy)', to_char(CURRENT_DATE, 'DD/MM/YYYY'), '0', '0');

INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan, matkhau, trangthai, madv, duockham, thuchien, macc_hanhnghe_cv2348) VALUES
  ('NV001', 'Quản trị', 'Hệ thống', 'admin', MD5('admin'), '1', 'XN', '1', 1, '');
INSERT INTO current.dmnhomnd (manhom, admin) VALUES ('ADMIN', 1);
INSERT INTO current.psndnhom (manhom, taikhoan) VALUES ('ADMIN', 'admin');

INSERT INTO current.dmdonvi (madv, tendv, khocp, xoa) VALUES ('XN', 'Khoa Xét nghiệm', '', 0);
INSERT INTO current.dmphong (madv, maphong, tenphong) VALUES ('XN', 'XN01', 'Phòng xét nghiệm');
INSERT INTO current.cauhinhmay (madv, tendv, maphong, tenmay, tenmayw, module) VALUES
  ('XN', 'Khoa Xét nghiệm', 'XN01', 'MAYXN01', :'tenmayw', 'Laboratory');
