-- 003's records: two driving-licence health checks registered on 25 and 27 March 2024, an inpatient who died
-- (discharged and closed in 03/2024) and a newborn of that month, with the catalogues and settings they need.
-- The service addresses (url_api_ksk, cks.url, vnpt.url) and the signing route are set by whoever runs the screens.
DELETE FROM current.system WHERE tents IN ('mabvbh','ma_diachibv','giamdoc','ma_ttdv','thanglv','nt.diachi_gsc','dmdiaphuong',
  'taikhoan_api_ksk','matkhau_api_ksk');
INSERT INTO current.system (tents, giatri) VALUES ('mabvbh','79001'), ('ma_diachibv','Bệnh viện Thử, 1 Lê Lợi, Quận 1'),
  ('giamdoc','Trần Văn Giám'), ('ma_ttdv','079123456789'), ('thanglv','03/2024'), ('nt.diachi_gsc','0'), ('dmdiaphuong','0'),
  ('taikhoan_api_ksk','bv79001'), ('matkhau_api_ksk','mk-79001');
DELETE FROM current.dmbenhvien WHERE mabv = '79001';
INSERT INTO current.dmbenhvien (mabv, tenbv) VALUES ('79001','Bệnh viện Thử');
DELETE FROM current.dmnhanvien WHERE manv IN ('P3NV1','00');
INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan, trangthai) VALUES ('P3NV1','Lê Thị','Hồng','p3hong','1'), ('00','Quản','Trị','00','1');
DELETE FROM current.dmxa4750 WHERE id = 'P3X1';
INSERT INTO current.dmxa4750 (id, maxa, mahuyen, matinh, tenxa, tenhuyen, tentinh, loai) VALUES ('P3X1','26734','760','79','Phường Bến Nghé','Quận 1','Hồ Chí Minh',0);
DELETE FROM current.dmtinh WHERE matinh = '79'; INSERT INTO current.dmtinh (matinh, tentinh, ma_lienthong) VALUES ('79','Hồ Chí Minh','79');
DELETE FROM current.dmhuyen WHERE mahuyen = '760'; INSERT INTO current.dmhuyen (mahuyen, tenhuyen, matinh, ma_lienthong) VALUES ('760','Quận 1','79','760');
DELETE FROM current.dmxa WHERE maxa = '26734'; INSERT INTO current.dmxa (maxa, tenxa, mahuyen, ma_lienthong) VALUES ('26734','Phường Bến Nghé','760','26734');
DELETE FROM current.dmdantoc WHERE madt = 'P3'; INSERT INTO current.dmdantoc (madt, tendt, ma_medisoft) VALUES ('P3','Kinh','01');
DELETE FROM current.dmquocgia WHERE maqg = 'P3'; INSERT INTO current.dmquocgia (maqg, tenqg, ma_medisoft) VALUES ('P3','Việt Nam','000');
DELETE FROM current.dmdoituong WHERE madt = 'P3KSK'; INSERT INTO current.dmdoituong (madt, tendt, bhyt) VALUES ('P3KSK','Khám sức khỏe lái xe',4);
DELETE FROM current.dmbenhnhan WHERE mabn LIKE 'P3BN%';
INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh, ngaysinh, diachi, maxa, cmnd, ngaycap, noicap, madt, maqg) VALUES
  ('P3BN1','Nguyễn Văn','An',1,'1990-05-14','12 Lê Lợi','P3X1','079090000001','2021-04-10','Cục CSQLHC về TTXH','P3','P3'),
  ('P3BN2','Trần Thị','Bích',0,'1985-11-02','5 Hai Bà Trưng','P3X1','079085000002','2022-01-20','Cục CSQLHC về TTXH','P3','P3'),
  ('P3BN3','Phạm Văn','Cường',1,'1940-02-03','7 Nguyễn Huệ','P3X1','079040000003','2016-06-06','Cục CSQLHC về TTXH','P3','P3'),
  ('P3BN4','Võ Thị','Dung',0,'1995-08-09','9 Pasteur','P3X1','079095000004','2020-09-09','Cục CSQLHC về TTXH','P3','P3');
DELETE FROM current.psdangky WHERE mabn LIKE 'P3BN%';
INSERT INTO current.psdangky (makb, maba, ngaydk, mabn, madt, hotenqh) VALUES
  ('P3KB1',NULL,'2024-03-25 08:00','P3BN1','P3KSK',NULL), ('P3KB2',NULL,'2024-03-27 09:30','P3BN2','P3KSK',NULL),
  ('P3KB3','P3BA3','2024-03-01 07:00','P3BN3','P3','Phạm Thị Hoa');
DELETE FROM current.khambenh WHERE makb LIKE 'P3KB%';
INSERT INTO current.khambenh (makb, mabn) VALUES ('P3KB1','P3BN1'), ('P3KB2','P3BN2');
DELETE FROM current.dmthongtinksk WHERE makb LIKE 'P3KB%';
DELETE FROM current.bnnoitru WHERE mabn LIKE 'P3BN%';
INSERT INTO current.bnnoitru (mabn, maba, so, quyen, namvien, ravien, xoa, thangrv, namrv, thangkt, namkt, ngayvv, ngaytv, mathe, nguyennhantv, mabvkb) VALUES
  ('P3BN3','P3BA3','12','Q1',1,3,0,'03','2024','03','2024','2024-03-01 07:00','2024-03-20 22:15','HT2797900000003','Suy tim','79001'),
  ('P3BN4','P3BA4','31','Q2',1,1,0,'03','2024','03','2024','2024-03-18 10:00',NULL,'GD4797900000004',NULL,'79001');
DELETE FROM current.dmthongtingbt WHERE mabn LIKE 'P3BN%';
DELETE FROM current.thangkt WHERE thangkt = '03' AND namkt = '2024';
INSERT INTO current.thangkt (thangkt, namkt) VALUES ('03','2024');
DELETE FROM current.ttcon WHERE maba = 'P3CON1';
INSERT INTO current.ttcon (maba, mabame, mabnme, so, quyen, namkt, thangkt, suckhoe, taikhoan, ngaysinh, diachi, hotencha, tendudinh, hoten,
  gioitinh, socon, soconsong, cannang, nguoidd, loaitt, xoa, manv) VALUES
  ('P3CON1','P3BA4','P3BN4','7','Q2','2024','03','Khỏe mạnh','p3hong','2024-03-19 06:40','9 Pasteur','Lý Văn Em','Lý Gia Huy',NULL,
   1,'1','1',3.2,'P3NV1',0,0,'P3NV1');
DELETE FROM current.dmthongtingcs WHERE hotenme = 'P3CON1';
