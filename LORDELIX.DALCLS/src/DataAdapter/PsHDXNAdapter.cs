/*
 * Runs read-only PostgreSQL queries against the table named by ClsTableName.PsHDXN and returns
 * each result as a DataTable, joining item data from DmThuoc, QuiDoiMau, DmDonVi, ChungTu and
 * DmNhanVien where needed. Every query method follows the same path. It stores a fresh DataTable
 * in the shared dt field, binds its values as named Npgsql parameters, runs the SQL through
 * NpgsqlHelper.ExecuteDataTable on the connection taken at construction, and rethrows any
 * NpgsqlException. The write and entity members required by IAdapter throw instead of touching the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PsHDXNAdapter : IAdapter
    {
        /// <summary>
        /// Holds the connection reference read once in the constructor, so a later change to
        /// LibraryApp.ClsConnection.conn is not seen by an existing adapter.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Shared by every query method. Each call replaces it with a new table, so a table
        /// returned earlier keeps its rows but is no longer the one held here.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// LibraryApp.ClsConnection.conn must already hold the connection when the adapter is
        /// built, because its value is copied only here.
        /// </summary>
        public PsHDXNAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        #region IAdapter Members

        /// <summary>
        /// Insert, Delete, Update, GetData, FindByPrimaryKey, GetParentEntity and GetChildren all
        /// throw a plain Exception. Of the IAdapter members, GetDataBy is therefore the only one
        /// that returns data.
        /// </summary>
        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Binds filter as the makh parameter. Unlike GetDataXN, it has no loaixn, period or xoa
        /// condition, so it returns every row for that makh, deleted ones included.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            dt = new DataTable();
            try
            {
                // Derived columns: with soluong 3 and dungluong 50, tongdungluong is 150; with
                // giaban 100000, dongia is 100000/50 = 2000. Because of the LEFT JOIN, an item
                // with no QuiDoiMau row keeps its line but gets NULL in both derived columns. An
                // item with several QuiDoiMau rows yields one line per row.
                String sqlCm = @" SELECT   hdxn.sohd,hdxn.mahh,thuoc.tenhh,thuoc.dvt,hdxn.giaban,hdxn.handung,
           hdxn.soluong,hdxn.thanhtien,quidoi.dungluong,quidoi.dvt as dvtxn,
           (hdxn.soluong*quidoi.dungluong) AS tongdungluong,
           (hdxn.giaban/quidoi.dungluong) AS dongia
   FROM   " + ClsTableName.PsHDXN + @" hdxn
           LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc
           ON hdxn.mahh = thuoc.mahh
           LEFT JOIN " + ClsTableName.QuiDoiMau + @" quidoi
           ON hdxn.mahh = quidoi.mahh
  WHERE    makh = :makh ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm,
                new NpgsqlParameter("makh", filter));
            }
            catch (NpgsqlException err)
            {
                // Only NpgsqlException is caught, and it is thrown again, so database errors still
                // reach the caller; any other exception passes through untouched.
                throw err;
            }
            return dt;
        }

        /// <summary>
        /// Returns line detail for one makh and one thangkt/namkt period, limited to loaixn 'xkp'.
        /// A NULL xoa counts as 0, i.e. not deleted. Rows are ordered by invoice number, then item.
        /// </summary>
        public DataTable GetDataXN(String makh, String thangkt, String namkt)
        {
            dt = new DataTable();
            try
            {
                String sqlCm = @" SELECT   hdxn.sohd,hdxn.mahh,thuoc.tenhh,thuoc.dvt,hdxn.giaban,hdxn.handung,
           hdxn.soluong,hdxn.thanhtien,quidoi.dungluong,quidoi.dvt as dvtxn,
           (hdxn.soluong*quidoi.dungluong) AS tongdungluong,
           (hdxn.giaban/quidoi.dungluong) AS dongia
   FROM   " + ClsTableName.PsHDXN + @" hdxn
           LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc
           ON hdxn.mahh = thuoc.mahh
           LEFT JOIN " + ClsTableName.QuiDoiMau + @" quidoi
           ON hdxn.mahh = quidoi.mahh
  WHERE    hdxn.loaixn = 'xkp' AND
           hdxn.makh = :makh AND
           hdxn.thangkt = :thangkt AND
           hdxn.namkt = :namkt AND
           COALESCE(hdxn.xoa,0) = 0
  ORDER BY hdxn.sohd,hdxn.mahh ";
                // Each row pairs a placeholder name used in the SQL with the value bound to it.
                // The pairs are turned into parameters by CreateParameters.ParamArray.
                Object[,] paramNames = new object[3, 2] { { "makh", makh }, { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm,
                CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        /// <summary>
        /// Lists the items on one invoice (sohd) whose mahh has no QuiDoiMau row at all. These are
        /// the items that get no derived columns in GetDataXN. The madv argument is compared with
        /// the makh column.
        /// </summary>
        public DataTable GetKhac(string sohd, string madv, string thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                String sqlCm = @" SELECT 	hoadon.mahh,hoachat.tenhh,hoachat.dvt
  FROM 	" + ClsTableName.PsHDXN + @" hoadon
           LEFT JOIN " + ClsTableName.DmThuoc + @" hoachat
           ON hoadon.mahh = hoachat.mahh
  WHERE	hoadon.sohd = :sohd AND
           hoadon.makh = :madv AND
           hoadon.thangkt = :thangkt AND
           hoadon.namkt = :namkt AND
           hoadon.loaixn = 'xkp' AND
           COALESCE(hoadon.xoa,0) = 0 AND
           hoadon.mahh NOT IN
           (
               SELECT mahh FROM " + ClsTableName.QuiDoiMau + @"
          )
  ORDER BY hoadon.mahh ";
                Object[,] paramNames = new object[4, 2] { { "sohd", sohd }, { "madv", madv }, { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm,
                CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        public DataTable GetChungTuXQuang(string madv, string thangkt, string namkt)
        {
            // One row per invoice, counting only items whose DmThuoc khoql is 'XQ' or 'CT'. The
            // comma join with the WHERE match acts as an inner join, so items missing from DmThuoc
            // drop out. For example, XQ lines of 200 and 300 on one invoice give tongtien 500. The
            // ChungTu conditions sit inside the ON clause, so an invoice with no matching or
            // undeleted ChungTu row stays, with NULL ct.thanhtien. Here hdxn.xoa = 0 is tested
            // without COALESCE, so rows with NULL xoa are excluded.
            String sqlCm = @" SELECT	hdxn.sohd,hdxn.ngayhd,donvi.tendv,ct.thanhtien,COALESCE(hdxn.nhanct,0) AS nhanct,
           SUM(hdxn.thanhtien) AS tongtien
  FROM 	" + ClsTableName.PsHDXN + @" hdxn
           LEFT JOIN " + ClsTableName.DmDonVi + @" donvi
           ON hdxn.madv = donvi.madv
           LEFT JOIN " + ClsTableName.ChungTu + @" ct
          ON	hdxn.sohd = ct.sohd AND
               ct.makh = :madv AND
               ct.thangkt = :thangkt AND
               ct.namkt = :namkt AND
               ct.xoa = 0,
           " + ClsTableName.DmThuoc + @" thuoc
  WHERE 	hdxn.mahh = thuoc.mahh AND
           thuoc.khoql IN ('XQ','CT') AND
           hdxn.makh= :madv AND
           hdxn.loaixn = 'xkp' AND
           hdxn.thangkt = :thangkt AND
           hdxn.namkt = :namkt AND
           hdxn.xoa = 0
  GROUP BY hdxn.sohd,hdxn.ngayhd,donvi.tendv,ct.thanhtien,hdxn.nhanct
  ORDER BY hdxn.sohd ASC ";
            Object[,] paramNames = new object[3, 2] { { "madv", madv }, { "thangkt", thangkt }, { "namkt", namkt } };
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm, CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        public DataTable GetChungTuXN(String makh, String thangkt, String namkt)
        {
            // Like GetChungTuXQuang, but over all 'xkp' items with no khoql limit, and it adds
            // ChungTu and employee fields. DmNhanVien is nested inside the ChungTu join, so an
            // employee is attached only through a matching ChungTu row. In PostgreSQL, || yields
            // NULL when holot or ten is NULL, so hoten is then NULL.
            String sqlCm = @" SELECT	hdxn.sohd,hdxn.ngayhd,donvi.tendv,ct.thanhtien,ct.nhanct,ct.ngaylap,ct.khole,
           ct.manvn,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten,
           SUM(hdxn.thanhtien) AS tongtien
  FROM	    " + ClsTableName.PsHDXN + @" hdxn
           LEFT JOIN " + ClsTableName.ChungTu + @" ct
               LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien
               ON ct.manvn = nhanvien.manv
           ON	hdxn.sohd = ct.sohd AND
               ct.makh = :makh AND
               ct.thangkt = :thangkt AND
               ct.namkt = :namkt AND
               COALESCE(ct.xoa,0) = 0 AND
               ct.loaixn = 'xkp'
          LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc
           ON hdxn.mahh = thuoc.mahh
           LEFT JOIN " + ClsTableName.DmDonVi + @" donvi
           ON hdxn.madv = donvi.madv
  WHERE	hdxn.makh = :makh AND
           hdxn.loaixn = 'xkp' AND
           hdxn.thangkt = :thangkt AND
           hdxn.namkt = :namkt AND
           COALESCE(hdxn.xoa,0) = 0
  GROUP BY hdxn.sohd,hdxn.ngayhd,donvi.tendv,ct.thanhtien,ct.nhanct,ct.ngaylap,ct.khole,
           ct.manvn,nhanvien.holot,nhanvien.ten
  ORDER BY hdxn.sohd ASC ";
            dt = new DataTable();
            Object[,] paramNames = new object[3, 2] { { "makh", makh }, { "thangkt", thangkt }, { "namkt", namkt } };
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm, CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        public DataTable GetPhimXQuang(string madv, string thangkt, string namkt)
        {
            // Line-level detail for the same XQ/CT items that GetChungTuXQuang totals. The comma
            // join drops lines whose mahh has no DmThuoc row.
            String sqlCm = @" SELECT	hdxn.sohd,hdxn.ngayhd,hdxn.mahh,thuoc.tenhh,thuoc.dvt,hdxn.giaban,
           hdxn.solo,hdxn.handung,hdxn.soluong,hdxn.thanhtien
  FROM 	" + ClsTableName.PsHDXN + @" hdxn,
           " + ClsTableName.DmThuoc + @" thuoc
  WHERE 	hdxn.mahh = thuoc.mahh AND
           thuoc.khoql IN ('XQ','CT') AND
           hdxn.makh = :madv AND
           hdxn.loaixn = 'xkp' AND
           hdxn.thangkt = :thangkt AND
           hdxn.namkt = :namkt AND
           COALESCE(hdxn.xoa,0) = 0
  ORDER BY hdxn.sohd,hdxn.ngayhd ASC ";
            dt = new DataTable();
            Object[,] paramNames = new object[3, 2] { { "madv", madv }, { "thangkt", thangkt }, { "namkt", namkt } };
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm, CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Filters on the madv column, not makh, and on loaixn 'nls'. A NULL kyhieu is turned into
        /// an empty string, so only rows with kyhieu exactly 'XN' qualify.
        /// </summary>
        public DataTable GetXuatDieuVe(String madv, String thangkt, String namkt)
        {
            // soluongxn is soluong times dungluong; for example, 2 and 100 give 200, or NULL when
            // no QuiDoiMau row matches. dongia is copied from giavat rather than computed.
            String sqlCm = @" SELECT   hd.*,thuoc.tenhh,thuoc.dvt,(hd.soluong*quidoi.dungluong) AS soluongxn,hd.giavat AS dongia
  FROM     " + ClsTableName.PsHDXN + @" hd
           LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc
           ON hd.mahh = thuoc.mahh
           LEFT JOIN " + ClsTableName.QuiDoiMau + @" quidoi
           ON hd.mahh = quidoi.mahh
  WHERE    hd.madv = :madv AND
           hd.xoa = 0 AND
           hd.thangkt = :thangkt AND
           hd.namkt = :namkt AND
           COALESCE(kyhieu,'') = 'XN' AND
           loaixn = 'nls'
  ORDER BY hd.sohd,hd.stt ";
            dt = new DataTable();
            try
            {
                Object[,] paramNames = new object[3, 2] { { "madv", madv }, { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm,
                CreateParameters.ParamArray(paramNames));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }

        /// <summary>
        /// The XQ/CT counterpart of GetXuatDieuVe. It selects kyhieu 'XQ' or 'CT' and has no
        /// QuiDoiMau join, so no converted quantity is produced.
        /// </summary>
        public DataTable GetXuatDieuVeXQ(String madv, String thangkt, String namkt)
        {
            String sqlCm = @" SELECT  hd.*,thuoc.tenhh,thuoc.dvt,hd.giavat AS dongia
  FROM    " + ClsTableName.PsHDXN + @" hd
          LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc ON hd.mahh = thuoc.mahh
  WHERE   hd.madv = :madv AND
          hd.xoa = 0 AND
          COALESCE(kyhieu,'') IN ('XQ','CT') AND
          hd.thangkt = :thangkt AND
          hd.namkt = :namkt AND
          loaixn = 'nls'
  ORDER BY hd.sohd,hd.stt ";
            dt = new DataTable();
            try
            {
                // Builds the three NpgsqlParameter objects directly instead of going through
                // CreateParameters.ParamArray. Their names must still match the :madv, :thangkt
                // and :namkt placeholders.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlCm,
                new NpgsqlParameter("madv", madv),
                new NpgsqlParameter("thangkt", thangkt),
                new NpgsqlParameter("namkt", namkt)
                );
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return dt;
        }
    }
}
