/*
 * Records and updates queue rows in current.psphanluong and result-timing rows in
 * current.psphanluongketqua through Npgsql, and fills and prints several report forms through
 * XtraRPT.Xtra. Most write methods open a transaction on the shared OTH.ClsPostgres.CmdPgSQL.conn
 * or on a passed pConn and keep it in the public trans field. They then test for an existing row
 * where the operation depends on one, reject empty key strings, run one INSERT or UPDATE, and
 * commit and return true; each early exit rolls back and returns false, and exceptions roll back
 * and are rethrown. The two pConn overloads for psphanluongketqua open no transaction, so commit
 * and rollback belong to whoever owns pConn. Each print method calls SetNew, then SetPara once per
 * report parameter, then SetDataSource, and only then a preview or print call; the private helpers
 * turn configuration values, dates and a reason code into the text and image table those
 * parameters need.
 */
using System;
using System.Windows.Forms;
using OTH;
using LibraryApp;
using Npgsql;
using System.Data;
namespace LORDELIX.XML4750
{
    public class HOSOPL
    {
        /// <summary>
        /// Every method that begins a transaction replaces this field, so it only refers to the
        /// most recent one, and by the time that method returns the transaction has already been
        /// committed or rolled back. The two pConn overloads for psphanluongketqua neither set nor
        /// read it.
        /// </summary>
        public NpgsqlTransaction trans;

        // Ham them phan luong
        public Boolean themPhanLuong(HOSO.PhanLuongInfo pl)
        {
                // Adds a queue row only when checkExist_PL finds no row with the same mabn, makb
                // and maphong. It returns true after the insert commits. It rolls back and returns
                // false when such a row already exists or when mabn, makv or maphong is an empty
                // string. Database errors roll back and propagate to the caller. phong holds the
                // raw maximum read from the table and stt the number actually assigned.
                decimal stt = 0, phong = 0;
                Boolean returnvalue = false;
            // The transaction is begun before any check, which is why every return path below,
            // including the early validation exits, calls Rollback. Leaving one out would leave
            // the transaction open on the shared connection, and the next BeginTransaction there
            // would fail.
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                // The duplicate test matches only mabn, makb and maphong; makv and ngaylamviec
                // take no part in it. A second call for the same visit and room therefore returns
                // false even when the working day differs.
                if (!checkExist_PL(pl.mabn, pl.makb, pl.maphong, "current.psphanluong"))
                {
                    // Key strings are checked only after the existence query has run. Equals("")
                    // rejects only an empty string; a null mabn, makv or maphong throws
                    // NullReferenceException here, which the catch block rolls back and rethrows.
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.makv.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.maphong.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }
                    // Numbers are counted per room and per calendar day, because the cast to date
                    // on both sides ignores the time of day. COALESCE turns an empty group into 0,
                    // so the scalar is never DBNull, which Convert.ToDecimal could not convert.
                    string strStt = " SELECT COALESCE(max(stt),0) as stt FROM current.psphanluong WHERE maphong = :maphong AND ngaylamviec::date = :ngaylamviec::date ";

                    NpgsqlCommand dbCommandStt = new NpgsqlCommand(strStt, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommandStt.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommandStt.Parameters.AddWithValue(":ngaylamviec", pl.ngaylamviec);
                    // Example: if rows for that room and day already carry stt 1, 2 and 3, the
                    // maximum is 3 and the new row gets 4; with no rows the scalar is 0 and the
                    // new row gets 1. A negative maximum is first clamped to 0, so the assigned
                    // number is never below 1.
                    phong = Convert.ToDecimal(dbCommandStt.ExecuteScalar());
                    stt = phong <= 0 ? 0 : phong;
                    stt = stt + 1;

                    string strsql = "";
                    strsql += " INSERT INTO current.psphanluong (mabn,makb,makv,maphong, ";
                    strsql += "   ngaylamviec,thoigianbatdau,thoigianketthuc,trangthai,stt) ";
                    strsql += " VALUES (:mabn,:makb,:makv,:maphong,";
                    strsql += "   :ngaylamviec,:thoigianbatdau,:thoigianketthuc,:trangthai,:stt) ";

                    // makb goes into the insert as supplied; unlike mabn, makv and maphong it is
                    // not tested for an empty string above.
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":makv", pl.makv);
                    dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommand.Parameters.AddWithValue(":ngaylamviec", pl.ngaylamviec);
                    dbCommand.Parameters.AddWithValue(":thoigianbatdau", pl.thoigianbatdau);
                    // A null end time is sent as DBNull.Value so that the column receives SQL NULL
                    // rather than a default date.
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);                    
                    // The status enum is stored as its underlying integer. Renumbering the enum
                    // changes both what is written here and what the greater-than test in
                    // capnhatPhanLuong means.
                    dbCommand.Parameters.AddWithValue(":trangthai", (int)pl.trangthai);
                    dbCommand.Parameters.AddWithValue(":stt", stt);

                    // Attaching the command to trans puts the insert inside the transaction. The
                    // Commit that follows is what makes the row permanent, and a rollback in the
                    // catch block discards it.
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();
                    
                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    // A row for the same mabn, makb and maphong already exists. Nothing is written
                    // and no error is raised.
                    trans.Rollback();
                }

                // returnvalue stays false on the duplicate path. A false result therefore means
                // either a duplicate or a rejected key, and callers cannot tell the two apart.
                return returnvalue;
            }
            catch (Exception ex)
            {
                // Any exception from the existence check, the stt query, the conversion or the
                // insert lands here. The transaction is rolled back before the exception is
                // rethrown.
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// This overload follows the same rules and steps as the one above, but the transaction,
        /// the stt query and the insert all run on pConn. The duplicate test in checkExist_PL still
        /// queries the shared OTH.ClsPostgres.CmdPgSQL.conn. When pConn is a different connection,
        /// the existence answer comes from the shared connection's view of the table.
        /// </summary>
        public Boolean themPhanLuong(HOSO.PhanLuongInfo pl, NpgsqlConnection pConn)
        {
            decimal stt = 0, phong = 0;
            Boolean returnvalue = false;
            // The field trans is replaced with a transaction on pConn, so pConn must already be
            // open when this is called.
            trans = pConn.BeginTransaction();

            try
            {
                if (!checkExist_PL(pl.mabn, pl.makb, pl.maphong, "current.psphanluong"))
                {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.makv.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.maphong.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }
                    string strStt = " SELECT COALESCE(max(stt),0) as stt FROM current.psphanluong WHERE maphong = :maphong AND ngaylamviec::date = :ngaylamviec::date ";

                    // The next stt is computed on pConn exactly as in the shared-connection
                    // overload. For example, an existing maximum of 7 for that room and day yields
                    // 8.
                    NpgsqlCommand dbCommandStt = new NpgsqlCommand(strStt, pConn);
                    dbCommandStt.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommandStt.Parameters.AddWithValue(":ngaylamviec", pl.ngaylamviec);
                    phong = Convert.ToDecimal(dbCommandStt.ExecuteScalar());
                    stt = phong <= 0 ? 0 : phong;
                    stt = stt + 1;

                    string strsql = "";
                    strsql += " INSERT INTO current.psphanluong (mabn,makb,makv,maphong, ";
                    strsql += "   ngaylamviec,thoigianbatdau,thoigianketthuc,trangthai,stt) ";
                    strsql += " VALUES (:mabn,:makb,:makv,:maphong,";
                    strsql += "   :ngaylamviec,:thoigianbatdau,:thoigianketthuc,:trangthai,:stt) ";

                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, pConn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":makv", pl.makv);
                    dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommand.Parameters.AddWithValue(":ngaylamviec", pl.ngaylamviec);
                    dbCommand.Parameters.AddWithValue(":thoigianbatdau", pl.thoigianbatdau);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);                    
                    dbCommand.Parameters.AddWithValue(":trangthai", (int)pl.trangthai);
                    dbCommand.Parameters.AddWithValue(":stt", stt);

                    // Enlisting the insert in the pConn transaction ties it to the Commit below
                    // and to the rollback in the catch block.
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Updates an existing queue row identified by mabn, makb, makv and maphong. It rolls back
        /// and returns false when checkExist_PL finds no row for mabn, makb and maphong, or when
        /// mabn, makv or maphong is empty. Otherwise it commits and returns true.
        /// </summary>
        public Boolean capnhatPhanLuong(HOSO.PhanLuongInfo pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                // The existence test ignores makv, but both UPDATE forms below also filter on
                // makv. If the stored makv differs, the row passes this test, the UPDATE touches
                // zero rows, and the method still commits and returns true, because the
                // affected-row count from ExecuteNonQuery is not read.
                if (checkExist_PL( pl.mabn, pl.makb, pl.maphong, "current.psphanluong"))
                {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.makv.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.maphong.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }
                    
                    string strsql = "";

                    // The branch depends on enum order. Any status declared after Chua_phuc_vu
                    // records only the end time and status. Chua_phuc_vu itself, or any earlier
                    // value, also rewrites thoigianbatdau, which is then required.
                    if (pl.trangthai > trangThai.Chua_phuc_vu)
                    {   
                        strsql += " UPDATE current.psphanluong SET ";
                        strsql += "   thoigianketthuc = :thoigianketthuc,";
                        strsql += "   trangthai = :trangthai ";
                        strsql += " WHERE mabn = :mabn ";
                        strsql += "   AND makb = :makb ";
                        strsql += "   AND makv = :makv ";
                        strsql += "   AND maphong = :maphong ";
                    }
                    else
                    {
                        // Equals(null) is true only for a null start time. In that case nothing is
                        // written, the transaction is rolled back and the method returns false.
                        if (pl.thoigianbatdau.Equals(null))
                        {
                            trans.Rollback();
                            return false;
                        }

                        strsql += " UPDATE current.psphanluong SET ";
                        strsql += "   thoigianbatdau = :thoigianbatdau,";
                        strsql += "   thoigianketthuc = :thoigianketthuc,";
                        strsql += "   trangthai = :trangthai ";
                        strsql += " WHERE mabn = :mabn ";
                        strsql += "   AND makb = :makb ";
                        strsql += "   AND makv = :makv ";
                        strsql += "   AND maphong = :maphong ";
                    }

                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":makv", pl.makv);
                    dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                    // Both SQL forms are given the same parameter set. The first form has no
                    // :thoigianbatdau placeholder, so that value is bound there but not
                    // referenced.
                    dbCommand.Parameters.AddWithValue(":thoigianbatdau", pl.thoigianbatdau);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);                    
                    dbCommand.Parameters.AddWithValue(":trangthai", (int)pl.trangthai);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Sets the end time and status on the queue rows that match mabn, makb and maphong,
        /// without regard to makv. Only mabn and maphong are checked for empty strings. Like
        /// capnhatPhanLuong, it rolls back and returns false when checkExist_PL finds no row.
        /// </summary>
        public Boolean capnhatPhanLuongPres(HOSO.PhanLuongInfo pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                if (checkExist_PL(pl.mabn, pl.makb, pl.maphong, "current.psphanluong"))
                {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.maphong.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    string strsql = "";
                    strsql += " UPDATE current.psphanluong SET ";
                    strsql += "   thoigianketthuc = :thoigianketthuc,";
                    strsql += "   trangthai = :trangthai ";
                    strsql += " WHERE mabn = :mabn ";
                    strsql += "   AND makb = :makb ";
                    // makv is absent from the WHERE clause, so every row for this mabn, makb and
                    // maphong is updated, whatever its area code.
                    strsql += "   AND maphong = :maphong ";

                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.Parameters.AddWithValue(":trangthai", (int)pl.trangthai);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Sets thoigianketthuc on the psphanluongketqua rows for mabn, makb and macls whose
        /// ngaykcb falls on the same calendar day as pl.ngaykcb. No existence check runs first.
        /// When nothing matches, the UPDATE changes zero rows and the method still commits and
        /// returns true.
        /// </summary>
        public Boolean capnhatPSPhanLuongPres(HOSO.PSPhanLuongKetQua pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    // A null end time makes the method roll back and return false. A non-null
                    // value goes on to the UPDATE.
                    if (pl.thoigianketthuc.Equals(null))
                    {
                        trans.Rollback();
                        return false;
                    }

                    string strsql = "";
                    strsql += " UPDATE current.psphanluongketqua SET ";
                    strsql += "   thoigianketthuc = :thoigianketthuc";
                    strsql += " WHERE mabn = :mabn ";
                    strsql += "   AND makb = :makb ";
                    strsql += "   AND macls = :macls ";
                    // The match is on the date only. A stored ngaykcb at 08:15 and a pl.ngaykcb at
                    // 14:00 on the same day match here. capnhatPSPhanLuong compares the full
                    // timestamp and would not match that row.
                    strsql += "   AND ngaykcb::date = CAST(:ngaykcb AS DATE); ";

                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":macls", pl.macls);
                    dbCommand.Parameters.AddWithValue(":ngaykcb", pl.ngaykcb);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();


                    trans.Commit();
                    returnvalue = true;

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Moves a queued patient to another room and queue position. Only the latest queue row of
        /// that visit, by start time, gets the new room, area and stt.
        /// </summary>
        public Boolean capnhatPhanLuongKhiChuyenPhong(HOSO.PhanLuongInfo pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                // Only mabn and maphong are validated here; makb, makv and stt pass through as
                // supplied.
                if (pl.mabn.Equals(""))
                {
                    trans.Rollback();
                    return false;
                }

                if (pl.maphong.Equals(""))
                {
                    trans.Rollback();
                    return false;
                }

                // No existence check precedes this UPDATE. If no row matches, zero rows change and
                // the method still commits and returns true.
                string strsql = "";
                strsql += " UPDATE current.psphanluong SET ";
                strsql += "   maphong = :maphong,";
                strsql += "   makv = :makv, ";
                strsql += "   stt = :stt ";
                strsql += " WHERE mabn = :mabn ";
                strsql += "   AND makb = :makb ";
                // The subquery takes the latest thoigianbatdau across every room for this mabn and
                // makb. The row moved is therefore the most recently started one, whatever its
                // current maphong. If several rows share that exact start time, all of them are
                // updated.
                strsql += "   AND thoigianbatdau = (SELECT max(thoigianbatdau) FROM current.psphanluong WHERE mabn = :mabn AND makb = :makb) ";

                NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                dbCommand.Parameters.AddWithValue(":makv", pl.makv);
                // The new stt is used as given; it is not computed from the target room's maximum
                // as in themPhanLuong. The caller must work out the position in the new room.
                dbCommand.Parameters.AddWithValue(":stt", pl.stt);

                dbCommand.Transaction = trans;
                dbCommand.ExecuteNonQuery();

                trans.Commit();
                returnvalue = true;

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Writes the end time and status from pl onto the rows matching mabn, makb and maphong. No
        /// key strings are validated. The method returns false after rollback when checkExist_PL
        /// finds no row, and true after commit otherwise.
        /// </summary>
        public Boolean huyPhanLuong(HOSO.PhanLuongInfo pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                if (checkExist_PL( pl.mabn, pl.makb, pl.maphong, "current.psphanluong"))
                {
                    string strsql = "";
                    strsql += " UPDATE current.psphanluong SET ";
                    strsql += "   thoigianketthuc = :thoigianketthuc,";
                    strsql += "   trangthai = :trangthai ";
                    strsql += " WHERE mabn = :mabn ";
                    strsql += "   AND makb = :makb ";
                    strsql += "   AND maphong = :maphong ";
                    
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":maphong", pl.maphong);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    // The status is written exactly as supplied; the method does not impose any
                    // particular value, so the caller chooses the status to store.
                    dbCommand.Parameters.AddWithValue(":trangthai", (int)pl.trangthai);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a result-timing row unless one already exists with exactly the same mabn, makb,
        /// macls and ngaykcb. It returns true after commit. It rolls back and returns false when a
        /// duplicate exists or mabn is empty.
        /// </summary>
        public Boolean themPSPhanLuong(HOSO.PSPhanLuongKetQua pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                // ngaykcb is compared as a full timestamp. A value on the same day but at another
                // time is not a duplicate and produces a second row.
                if (!checkExist_PS(pl.mabn, pl.makb, pl.macls, pl.ngaykcb, "current.psphanluongketqua"))
                {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }
                    string strsql = "";
                    // thoigianketthuc is optional and becomes SQL NULL when pl holds null;
                    // thoigianbatdau is bound as given.
                    strsql += " INSERT INTO current.psphanluongketqua (mabn,makb,macls,ngaykcb,thoigianbatdau,thoigianketthuc) ";
                    strsql += " VALUES (:mabn,:makb,:macls,:ngaykcb,:thoigianbatdau,:thoigianketthuc) ";
                    
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":macls", pl.macls);
                    dbCommand.Parameters.AddWithValue(":ngaykcb", pl.ngaykcb);
                    dbCommand.Parameters.AddWithValue(":thoigianbatdau", pl.thoigianbatdau);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Performs the same insert as the overload above, but entirely on pConn and with no
        /// transaction of its own, so any commit or rollback beyond the statement itself is left to
        /// whoever owns pConn. mabn is not checked for an empty string. A duplicate simply returns
        /// false, with nothing to roll back.
        /// </summary>
        public Boolean themPSPhanLuong(HOSO.PSPhanLuongKetQua pl, NpgsqlConnection pConn)
        {
            Boolean returnvalue = false;
            try
            {
                if (!checkExist_PS(pl.mabn, pl.makb, pl.macls, pl.ngaykcb, "current.psphanluongketqua", pConn))
                {
                    string strsql = "";
                    strsql += " INSERT INTO current.psphanluongketqua (mabn,makb,macls,ngaykcb,thoigianbatdau,thoigianketthuc) ";
                    strsql += " VALUES (:mabn,:makb,:macls,:ngaykcb,:thoigianbatdau,:thoigianketthuc) ";
                    
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, pConn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":macls", pl.macls);
                    dbCommand.Parameters.AddWithValue(":ngaykcb", pl.ngaykcb);
                    dbCommand.Parameters.AddWithValue(":thoigianbatdau", pl.thoigianbatdau);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.ExecuteNonQuery();
                    returnvalue = true;
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                // The exception is rethrown without any rollback, since this overload began no
                // transaction.
                throw ex;
            }
        }

        /// <summary>
        /// Writes thoigianketthuc onto the result-timing row whose mabn, makb, macls and ngaykcb
        /// match exactly. It rolls back and returns false when no such row exists, when mabn is
        /// empty or when the end time is null. Otherwise it commits and returns true.
        /// </summary>
        public Boolean capnhatPSPhanLuong(HOSO.PSPhanLuongKetQua pl)
        {
            Boolean returnvalue = false;
            trans = OTH.ClsPostgres.CmdPgSQL.conn.BeginTransaction();

            try
            {
                if (checkExist_PS(pl.mabn, pl.makb, pl.macls, pl.ngaykcb, "current.psphanluongketqua"))
                {
                    if (pl.mabn.Equals(""))
                    {
                        trans.Rollback();
                        return false;
                    }

                    if (pl.thoigianketthuc.Equals(null))
                    {
                        trans.Rollback();
                        return false;
                    }
                
                    string strsql = "";
                    strsql += " UPDATE current.psphanluongketqua SET ";
                    strsql += "   thoigianketthuc = :thoigianketthuc";
                    strsql += " WHERE mabn = :mabn ";
                    strsql += "   AND makb = :makb ";
                    strsql += "   AND macls = :macls ";
                    // This is an exact timestamp match, the same comparison checkExist_PS uses, so
                    // the row that passed the existence test is the row updated.
                    strsql += "   AND ngaykcb = :ngaykcb ";
                    
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":macls", pl.macls);
                    dbCommand.Parameters.AddWithValue(":ngaykcb", pl.ngaykcb);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.Transaction = trans;
                    dbCommand.ExecuteNonQuery();

                    trans.Commit();
                    returnvalue = true;
                }
                else
                {
                    trans.Rollback();
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// pConn variant of capnhatPSPhanLuong, with no transaction and no checks for an empty mabn
        /// or a null end time. It returns false when checkExist_PS finds no row on pConn, and true
        /// once the UPDATE has run.
        /// </summary>
        public Boolean capnhatPSPhanLuong(HOSO.PSPhanLuongKetQua pl, NpgsqlConnection pConn)
        {
            Boolean returnvalue = false;
            try
            {
                if (checkExist_PS(pl.mabn, pl.makb, pl.macls, pl.ngaykcb, "current.psphanluongketqua", pConn))
                {
                    string strsql = "";
                    strsql += " UPDATE current.psphanluongketqua SET ";
                    strsql += "   thoigianketthuc = :thoigianketthuc";
                    strsql += " WHERE mabn = :mabn ";
                    strsql += "   AND makb = :makb ";
                    strsql += "   AND macls = :macls ";
                    strsql += "   AND ngaykcb = :ngaykcb ";
                    
                    NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, pConn);
                    dbCommand.Parameters.AddWithValue(":mabn", pl.mabn);
                    dbCommand.Parameters.AddWithValue(":makb", pl.makb);
                    dbCommand.Parameters.AddWithValue(":macls", pl.macls);
                    dbCommand.Parameters.AddWithValue(":ngaykcb", pl.ngaykcb);
                    dbCommand.Parameters.AddWithValue(":thoigianketthuc", (object)pl.thoigianketthuc ?? DBNull.Value);
                    dbCommand.ExecuteNonQuery();
                    returnvalue = true;
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the result of a SELECT EXISTS on the given table for the mabn, makb and maphong
        /// triple. The scalar is a PostgreSQL boolean, which Convert.ToBoolean passes through. The
        /// query always runs on the shared connection, whichever connection the caller's
        /// transaction is on.
        /// </summary>
        private Boolean checkExist_PL(string mabn, string makb, string maphong, string table)
        {
            Boolean returnvalue = false;

            try
            {
                // A table name cannot be a bind parameter, so it is concatenated into the SQL
                // while the key values stay parameterised. Every caller in this class passes the
                // literal current.psphanluong.
                string strsql = " SELECT   EXISTS( SELECT * FROM " + table + " WHERE " +
                                "   mabn = :mabn AND  makb = :makb AND maphong = :maphong " +
                                " ) ";


                NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                dbCommand.Parameters.AddWithValue(":mabn", mabn);
                dbCommand.Parameters.AddWithValue(":makb", makb);
                dbCommand.Parameters.AddWithValue(":maphong", maphong);
                
                returnvalue = Convert.ToBoolean(dbCommand.ExecuteScalar());

            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }

            return returnvalue;
        }

        /// <summary>
        /// Runs the same EXISTS test on the shared connection over four columns, with ngaykcb
        /// matched as an exact timestamp. Callers pass the literal current.psphanluongketqua as the
        /// table.
        /// </summary>
        private Boolean checkExist_PS(string mabn, string makb, string macls, DateTime ngaykcb, string table)
        {
            Boolean returnvalue = false;

            try
            {
                string strsql = " SELECT   EXISTS( SELECT * FROM " + table + " WHERE " +
                                "   mabn = :mabn AND  makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb " +
                                " ) ";

                NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, OTH.ClsPostgres.CmdPgSQL.conn);
                dbCommand.Parameters.AddWithValue(":mabn", mabn);
                dbCommand.Parameters.AddWithValue(":makb", makb);
                dbCommand.Parameters.AddWithValue(":macls", macls);
                dbCommand.Parameters.AddWithValue(":ngaykcb", ngaykcb);
                
                returnvalue = Convert.ToBoolean(dbCommand.ExecuteScalar());

            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return returnvalue;
        }

        /// <summary>
        /// Identical to the overload above except that the query runs on pConn, so it sees rows
        /// written earlier in any transaction still open on pConn.
        /// </summary>
        private Boolean checkExist_PS(string mabn, string makb, string macls, DateTime ngaykcb, string table, NpgsqlConnection pConn)
        {
            Boolean returnvalue = false;

            try
            {
                string strsql = " SELECT   EXISTS( SELECT * FROM " + table + " WHERE " +
                                "   mabn = :mabn AND  makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb " +
                                " ) ";

                NpgsqlCommand dbCommand = new NpgsqlCommand(strsql, pConn);
                dbCommand.Parameters.AddWithValue(":mabn", mabn);
                dbCommand.Parameters.AddWithValue(":makb", makb);
                dbCommand.Parameters.AddWithValue(":macls", macls);
                dbCommand.Parameters.AddWithValue(":ngaykcb", ngaykcb);
                returnvalue = Convert.ToBoolean(dbCommand.ExecuteScalar());
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return returnvalue;
        }

        // Ham tra ve $cap
        private string returnCap()
        {
            // Reads the cap configuration value and maps it to label text. A value of 2 gives "Cấp
            // cơ bản", 3 gives "Cấp chuyên sâu", and 0, 1 or any other number gives "Cấp ban đầu".
            string lnCap = "" ;
            try
            {
                // Prefixing "0" lets an empty setting parse as 0: "" becomes "0" and maps to the
                // default label, while "2" becomes "02" and parses as 2. Text that is not a whole
                // number within Int16 range throws FormatException or OverflowException, which the
                // NpgsqlException catch does not intercept.
                int pCap = Convert.ToInt16("0" + ClsThamSo.GetThamSo("cap"));
                switch (pCap)
                {
                    case 0:
                        lnCap = "Cấp ban đầu";
                        break;
                    case  1:
                        lnCap = "Cấp ban đầu";
                        break;
                    case 2:
                        lnCap = "Cấp cơ bản";
                        break;
                    case 3:
                        lnCap = "Cấp chuyên sâu";
                        break;
                    default:
                        lnCap = "Cấp ban đầu";
                        break;
                }
                
                
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return lnCap;
        }

        // Tham so nam sinh
        private string namsinh(DateTime ngaysinh, int chico_namsinh)
        {
            string lnnamsinh = "";
            try
            {
                // chico_namsinh 0 prints the full birth date. 1 and every other value print only
                // the year, such as "1980" for the date in the example below.
                switch (chico_namsinh)
                {
                    case 0:
                        // For example, 5 March 1980 gives "05/03/1980".
                        lnnamsinh = ngaysinh.Day.ToString().PadLeft(2, '0') + "/" + ngaysinh.Month.ToString().PadLeft(2, '0') + "/" + ngaysinh.Year.ToString() ;
                        break;
                    case 1:
                        lnnamsinh = ngaysinh.Year.ToString();
                        break;
                    default:
                        lnnamsinh = ngaysinh.Year.ToString();
                        break;
                }
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return lnnamsinh;
        }

        // chuc nang tra ve ngay thang nam
        private string ngay(DateTime ngay, string dd)
        {
            string lndd = "";
            try
            {
                // dd selects the wording. "hh" puts hours, minutes and seconds in front of the
                // date text, while "dd" and any other value give the date text alone.
                switch (dd)
                {
                    case "hh":
                        // Hours, minutes, day and month are zero-padded to two digits, but seconds
                        // are not. A time of 9:05:07 therefore starts "09 giờ 05 phút 7 giây".
                        lndd = ngay.Hour.ToString().PadLeft(2, '0') + " giờ " + ngay.Minute.ToString().PadLeft(2, '0') + " phút " + ngay.Second.ToString() + " giây, ngày " + ngay.Day.ToString().PadLeft(2, '0') + " tháng " + ngay.Month.ToString().PadLeft(2, '0') + " năm " + ngay.Year.ToString();
                        break;
                    case "dd":
                        lndd = "ngày " + ngay.Day.ToString().PadLeft(2, '0') + " tháng " + ngay.Month.ToString().PadLeft(2, '0') + " năm " + ngay.Year.ToString();
                        break;
                    default:
                        lndd = "ngày " + ngay.Day.ToString().PadLeft(2, '0') + " tháng " + ngay.Month.ToString().PadLeft(2, '0') + " năm " + ngay.Year.ToString();
                        break;
                }
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return lndd;
        }

        //chuc nang tra ve gio in
        private string returnGioIn(string mabv)
        {
            string lngio = "";
            try
            {
                // The four listed mabv codes get an empty line instead of a print time. Any other
                // code shows the current time from ClsOtherMethods.GetDateTimeSystem.
                switch (mabv)
                {
                    case "92118":
                    case "92004":
                    case "92014":
                    case "92001":
                        lngio = "";
                        break;
                    default:
                        DateTime systemdate = ClsOtherMethods.GetDateTimeSystem();
                        // No part is zero-padded. Day 5 of month 3 at 09:05:07 prints as 5/3/,
                        // then the year, then 9:5:7.
                        lngio = "Ngày giờ in: " + systemdate.Day.ToString() + "/" + systemdate.Month.ToString() + "/" + systemdate.Year.ToString() + " " + systemdate.Hour.ToString() + ":" + systemdate.Minute.ToString() + ":" + systemdate.Second.ToString();
                    break;
                }
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return lngio;
        }

        //tạo bảng ảo chứa hình mã vạch
        private DataTable createTable(int lydoct)
        {
            // Builds the one-row DataTable named dtMavach that InGiayCV_TT01 hands to its report.
            // It holds two images as byte arrays, in columns mot and hai.
            DataTable data = new DataTable();
            try
            {
                PictureBox chon = new PictureBox();
                PictureBox khong = new PictureBox();
                // lydoct 0 pairs mot_chon with hai_khong, and 1 pairs mot_khong with hai_chon. Any
                // other value puts the none image in both columns. The PictureBox controls only
                // carry the chosen Image objects until they are converted to bytes.
                switch (lydoct)
                {
                    case 0:
                        chon.Image = Properties.Resources.mot_chon;
                        khong.Image = Properties.Resources.hai_khong;
                        break;
                    case 1:
                        chon.Image = Properties.Resources.mot_khong;
                        khong.Image = Properties.Resources.hai_chon;
                        break;
                    default:
                        chon.Image = Properties.Resources.none;
                        khong.Image = Properties.Resources.none;
                        break;
                }

                data.TableName = "dtMavach";
                data.Columns.Add(new DataColumn("mot", typeof(byte[])));
                data.Columns.Add(new DataColumn("hai", typeof(byte[])));
                
                DataRow row = data.NewRow();
                byte[] datamot = ClsCommon.ConvertImageToByte(chon.Image);
                byte[] datahai = ClsCommon.ConvertImageToByte(khong.Image);
                
                row["mot"] = datamot;
                row["hai"] = datahai;
                data.Rows.Add(row);
                // AcceptChanges marks the added row as Unchanged, so the table is passed on with
                // no pending edits.
                data.AcceptChanges();
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
            return data;
        }
        //In giấy chuyển viện thông tư 01
        public void InGiayCV_TT01(HOSO.GiayChuyenVien cv, 
            Boolean pInTrucTiep, HOSO Hoso=null, Boolean pKySo = false)
        {
            // Fills every TT01 parameter from cv and from configuration values, binds the image
            // table from createTable, then signs, previews or prints. Only NpgsqlException is
            // caught and rethrown; exceptions of other types, such as a FormatException from
            // returnCap, pass out unchanged.
            try
            {
                // SetNew runs before any SetPara, and SetDataSource runs only after all parameters
                // are set. Every print method in this class follows that order.
                XtraRPT.Xtra.SetNew();
                XtraRPT.Xtra.SetPara("quochieu",
                    ClsThamSo.GetThamSo("quochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("subquochieu",
                    ClsThamSo.GetThamSo("subquochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("soyt", cv.soyt);
                XtraRPT.Xtra.SetPara("benhvien", cv.tenbv);
                XtraRPT.Xtra.SetPara("sogct", cv.sogct);
                XtraRPT.Xtra.SetPara("tieude", cv.tieude);
                XtraRPT.Xtra.SetPara("benhviennhan", cv.benhviennhan);
                XtraRPT.Xtra.SetPara("makb", cv.makb);
                XtraRPT.Xtra.SetPara("soluu", cv.soluu);
                XtraRPT.Xtra.SetPara("cv_benhvientrungtam", ClsThamSo.GetThamSo("cv.bvortrungtam"));
                XtraRPT.Xtra.SetPara("hoten", cv.hoten);
                XtraRPT.Xtra.SetPara("gioitinh", cv.gioitinh);
                XtraRPT.Xtra.SetPara("namsinh", namsinh(cv.ngaysinh, cv.chico_namsinh));
                XtraRPT.Xtra.SetPara("diachi", cv.diachi);
                XtraRPT.Xtra.SetPara("dantoc", cv.dantoc);
                XtraRPT.Xtra.SetPara("quoctich", cv.quoctich);
                XtraRPT.Xtra.SetPara("nghenghiep", cv.nghenghiep);
                XtraRPT.Xtra.SetPara("noilamviec", cv.noilamviec);
                XtraRPT.Xtra.SetPara("mathe", cv.mathe);
                XtraRPT.Xtra.SetPara("ngayhethan", cv.ngay_hethan);
                XtraRPT.Xtra.SetPara("hethan", cv.hethan);
                XtraRPT.Xtra.SetPara("khongxd", cv.khongxd);
                XtraRPT.Xtra.SetPara("cosokcb",cv.cosokcb);
                XtraRPT.Xtra.SetPara("bvtt", cv.bvtt);
                // returnCap reads the cap setting again on each print, so a changed setting shows
                // up on the next form without any restart of this object.
                XtraRPT.Xtra.SetPara("cap", returnCap());
                
                // Both dates use the "dd" wording, giving a span of the form "Từ ngày 05 tháng 03
                // năm ..." followed by "đến" and the second date.
                XtraRPT.Xtra.SetPara("tungay_denngay", "Từ " + ngay(cv.ngayvv,"dd") + " đến " + ngay(cv.ngayrv, "dd"));
                XtraRPT.Xtra.SetPara("dauhieuls", cv.dauhieuls);
                XtraRPT.Xtra.SetPara("xetnghiem", cv.xetnghiem);
                XtraRPT.Xtra.SetPara("chandoan", cv.chandoan);
                XtraRPT.Xtra.SetPara("thuthuat", cv.thuthuat);
                XtraRPT.Xtra.SetPara("thuoc", cv.thuoc);
                XtraRPT.Xtra.SetPara("tinhtrang", cv.tinhtrang);

                // The reason code decides the tick boxes. lydo_chuyentuyen 1 leaves both phuhop
                // and khongphuhop blank. Any other code ticks exactly one of them: phuhop when
                // dudieukien is 1, and khongphuhop for 0 or any other value.
                if (cv.lydo_chuyentuyen == 1)
                {
                    XtraRPT.Xtra.SetPara("phuhop", "");
                    XtraRPT.Xtra.SetPara("khongphuhop", "");
                }
                else
                {
                    XtraRPT.Xtra.SetPara("phuhop", cv.dudieukien==1?"X":"");
                    XtraRPT.Xtra.SetPara("khongphuhop", cv.dudieukien == 1 ? "" : "X");
                }
                
                XtraRPT.Xtra.SetPara("huongdt", cv.huongdt);
                // The transfer moment uses the "hh" wording, so the time of day is printed
                // together with the date.
                XtraRPT.Xtra.SetPara("tgchuyen", ngay(cv.ngaycv, "hh"));
                XtraRPT.Xtra.SetPara("giatri01nam", cv.giatri01nam);
                XtraRPT.Xtra.SetPara("phuongtien", cv.phuongtien);
                XtraRPT.Xtra.SetPara("nguoichuyen", cv.nguoichuyen);

                XtraRPT.Xtra.SetPara("ngaythang", cv.ngaythang);
                // An empty or whitespace-only cv.daidien setting falls back to the fixed heading
                // text; otherwise the trimmed setting is used. The setting is read twice to do
                // this.
                XtraRPT.Xtra.SetPara("daidien", ClsThamSo.GetThamSo("cv.daidien").Trim() == ""? "NGƯỜI CÓ THẨM QUYỀN CHUYỂN TUYẾN" :ClsThamSo.GetThamSo("cv.daidien").Trim() );
                XtraRPT.Xtra.SetPara("giamdoc", ClsThamSo.GetThamSo("giamdoc").ToString());
                XtraRPT.Xtra.SetPara("bacsi", cv.bacsi);
                // returnGioIn returns an empty string for the four listed mabv codes, so the
                // print-time line is blank on those forms.
                XtraRPT.Xtra.SetPara("gioin", returnGioIn(cv.mabv));

                XtraRPT.Xtra.SetPara("chandoan_phancach_champhay", cv.chandoan_phancach_champhay);
                //tạo bảng mã vạch
                DataTable tb =  createTable(cv.lydo_chuyentuyen);

                Form f = new Form();
                f.Text = "Chuyển viện thông tư 01";
                XtraRPT.Xtra.SetDataSource(tb);
                // pKySo takes precedence over pInTrucTiep. When pKySo is true, the form goes to
                // PrintWithDefault with the extra arguments 1, an empty string, null and Hoso,
                // whatever pInTrucTiep says. Otherwise, pInTrucTiep false previews and true prints
                // directly. The layout key is cv.module plus "_giaycv_tt01". The preview call
                // takes module before username, while both print calls take username before
                // module.
                if (pKySo)
                    XtraRPT.Xtra.PrintWithDefault(cv.module + "_giaycv_tt01",
                        "Giấy chuyển tuyến TT01", cv.username, cv.module, new xtraReports.xtraGiayCV_TT01(), 1, "", null, Hoso);
                else 
                if (pInTrucTiep == false)
                    XtraRPT.Xtra.PrintPreviewDialogWithDefault(cv.module + "_giaycv_tt01",
                        "Giấy chuyển tuyến TT01", cv.module, cv.username, f, new xtraReports.xtraGiayCV_TT01());
                else
                    XtraRPT.Xtra.PrintWithDefault(cv.module + "_giaycv_tt01",
                        "Giấy chuyển tuyến TT01", cv.username, cv.module, new xtraReports.xtraGiayCV_TT01(),f, Hoso);
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
        }

        //In Toa Thuoc Tieu chuan moi - tien ich
        public void InToaThuoc_TienIch(HOSO.ToaThuocTienIch tt, DataSet dsToa, Boolean pView)
        {
            // Fills the report parameters from tt, binds dsToa as the only data source, then
            // previews when pView is true or prints directly otherwise. Only NpgsqlException is
            // caught and rethrown.
            try
            {
                XtraRPT.Xtra.SetNew();
                XtraRPT.Xtra.SetPara("quochieu", 
                    ClsThamSo.GetThamSo("quochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("subquochieu",
                    ClsThamSo.GetThamSo("subquochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("soyte", tt.soyte);
                XtraRPT.Xtra.SetPara("tenbv", tt.tenbv);
                XtraRPT.Xtra.SetPara("dienthoai", tt.dienthoai);
                XtraRPT.Xtra.SetPara("title", tt.title);
                XtraRPT.Xtra.SetPara("subtitle", tt.subtitle);

                XtraRPT.Xtra.SetPara("sophieu", tt.sophieu);
                XtraRPT.Xtra.SetPara("soct", tt.soct);
                XtraRPT.Xtra.SetPara("mabn", tt.mabn);
                XtraRPT.Xtra.SetPara("hotenbn", tt.hotenbn);
                XtraRPT.Xtra.SetPara("tuoi", tt.tuoi);
                XtraRPT.Xtra.SetPara("dvttuoi", tt.dvttuoi);
                XtraRPT.Xtra.SetPara("gioitinh", tt.gioitinh);
                // cbnam is true only when gioitinh, lower-cased, equals "nam", and cbnu is its
                // exact complement, so any other value, including an empty string, ticks cbnu. A
                // null gioitinh throws NullReferenceException, which the NpgsqlException catch
                // does not handle.
                XtraRPT.Xtra.SetPara("cbnam", tt.gioitinh.ToLower() == "nam" ? true : false);
                XtraRPT.Xtra.SetPara("cbnu", tt.gioitinh.ToLower() == "nam" ? false : true);
                XtraRPT.Xtra.SetPara("diachi", tt.diachi);
                XtraRPT.Xtra.SetPara("thebhyt", tt.thebhyt);
                XtraRPT.Xtra.SetPara("mabvdk", tt.mabvdk);
                XtraRPT.Xtra.SetPara("ngaybd", tt.ngaybd);
                XtraRPT.Xtra.SetPara("ngaykt", tt.ngaykt);
                XtraRPT.Xtra.SetPara("chandoan", tt.chandoan);
                XtraRPT.Xtra.SetPara("maicd", tt.maicd);
                XtraRPT.Xtra.SetPara("chidinhuong", tt.chidinhuong);
                XtraRPT.Xtra.SetPara("congkhoan", tt.congkhoan);
                XtraRPT.Xtra.SetPara("phantram", tt.phantram);
                XtraRPT.Xtra.SetPara("songayuong", tt.songayuong);
                XtraRPT.Xtra.SetPara("ngaytaikham", tt.ngaytaikham);
                XtraRPT.Xtra.SetPara("chandoan", tt.chandoan);
                XtraRPT.Xtra.SetPara("sinhhoat", tt.sinhhoat);
                XtraRPT.Xtra.SetPara("ghichu", tt.ghichu);


                XtraRPT.Xtra.SetPara("taikhamngaykhi", tt.taikhamngaykhi);
                XtraRPT.Xtra.SetPara("nguoithan", tt.nguoithan);
                XtraRPT.Xtra.SetPara("cmndqh", tt.cmndqh);
                XtraRPT.Xtra.SetPara("ngayin", tt.ngayin);
                XtraRPT.Xtra.SetPara("ngayky", tt.ngayky);
                XtraRPT.Xtra.SetPara("hotenbs", tt.hotenbs);

                XtraRPT.Xtra.SetPara("ngaylap", tt.ngaylap);
                XtraRPT.Xtra.SetPara("taikham", tt.taikham);
                XtraRPT.Xtra.SetPara("taikhoan", tt.taikhoan);
                XtraRPT.Xtra.SetPara("madonthuoc", tt.madonthuoc);

                Form f = new Form();
                f.Text = "Toa thuốc tiệc ích";

                // dsToa is passed as it is; this method neither adds tables to it nor checks its
                // contents.
                XtraRPT.Xtra.SetDataSource(dsToa);

                // Both calls use the layout key tt.module plus "_Toa_thuoc_tien_ich". The preview
                // call passes tt.module before tt.taikhoan, and the print call passes them in the
                // opposite order.
                if (pView == true)
                    XtraRPT.Xtra.PrintPreviewDialogWithDefault(tt.module + "_Toa_thuoc_tien_ich",
                        "Toa thuốc tiện ích", tt.module, tt.taikhoan, f, new xtraReports.xtraToaThuocTienIch());
                else
                    XtraRPT.Xtra.PrintWithDefault(tt.module + "_Toa_thuoc_tien_ich",
                        "Toa thuốc tiện ích", tt.taikhoan, tt.module, new xtraReports.xtraToaThuocTienIch(),  f);
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
        }

        //In giấy xác nhận điều trị nội trú
        public void InGiayXacNhanDieuTriNoiTru(HOSO.GiayXacNhanDieuTriNoiTru tt, Boolean pView)
        {
            // Fills the parameters from tt, then shows or prints one of three layouts chosen by
            // tt.loai_bc. Previewing or printing is chosen by pView, in the same way as the other
            // print methods.
            try
            {
                XtraRPT.Xtra.SetNew();
                XtraRPT.Xtra.SetPara("quochieu",
                    ClsThamSo.GetThamSo("quochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("subquochieu",
                    ClsThamSo.GetThamSo("subquochieu").ToString().ToUpper());

                XtraRPT.Xtra.SetPara("soyt", tt.soyt);
                XtraRPT.Xtra.SetPara("benhvien", tt.benhvien);
                XtraRPT.Xtra.SetPara("so", tt.so);
                XtraRPT.Xtra.SetPara("tieude", tt.tieude);
                XtraRPT.Xtra.SetPara("mauso", tt.mauso);
                XtraRPT.Xtra.SetPara("mabn", tt.mabn);
                XtraRPT.Xtra.SetPara("maba", tt.maba);
                XtraRPT.Xtra.SetPara("makb", tt.makb);
                XtraRPT.Xtra.SetPara("hoten", tt.hoten);
                XtraRPT.Xtra.SetPara("namsinh", tt.namsinh);
                XtraRPT.Xtra.SetPara("tuoi", tt.tuoi);
                XtraRPT.Xtra.SetPara("gioitinh", tt.gioitinh);
                XtraRPT.Xtra.SetPara("dantoc", tt.dantoc);
                XtraRPT.Xtra.SetPara("nghenghiep", tt.nghenghiep);
                XtraRPT.Xtra.SetPara("cccd", tt.cccd);
                XtraRPT.Xtra.SetPara("ngaycap", tt.ngaycap);
                XtraRPT.Xtra.SetPara("noicap", tt.noicap);
                XtraRPT.Xtra.SetPara("thebhyt", tt.thebhyt);
                XtraRPT.Xtra.SetPara("diachi", tt.diachi);

                XtraRPT.Xtra.SetPara("ngaygiovv", tt.ngaygiovv);
                XtraRPT.Xtra.SetPara("ngaygiorv", tt.ngaygiorv);
                XtraRPT.Xtra.SetPara("khoa", tt.khoa);
                XtraRPT.Xtra.SetPara("tinhtrang", tt.tinhtrang);
                XtraRPT.Xtra.SetPara("chandoan", tt.chandoan);
                XtraRPT.Xtra.SetPara("phuongphapdt", tt.phuongphapdt);
                XtraRPT.Xtra.SetPara("ghichu", tt.ghichu);

                XtraRPT.Xtra.SetPara("ketluan", tt.ketluan);
                XtraRPT.Xtra.SetPara("ngaythangnam", tt.ngaythangnam);
                XtraRPT.Xtra.SetPara("ngaygioin", tt.ngaygioin);
                Form f = new Form();
                DataTable dt = new DataTable();
                // An empty DataTable is bound because every field of these forms is passed as a
                // parameter.
                XtraRPT.Xtra.SetDataSource(dt);
                string loai = "";
                // loai_bc "06", "09" and "10" each choose a window title, a layout-key suffix and,
                // in the switches below, a report class. Any other value leaves f.Text and loai
                // empty and matches no case below. Nothing is then shown or printed, and the
                // method returns normally.
                switch (tt.loai_bc)
                {
                    case "06":
                        f.Text = "Giấy xác nhận điều trị nội trú";
                        loai = "_Giay_xac_nhan_dieu_tri";
                        break;
                    case "09":
                        f.Text = "Giấy xác nhận điều trị vô sinh nữ";
                        loai = "_Giay_xac_nhan_dieu_tri_09";
                        break;
                    case "10":
                        f.Text = "Giấy xác nhận sức khỏe người mẹ";
                        loai = "_Giay_xac_nhan_dieu_tri_10";
                        break;
                }
                

                // Both branches map each loai_bc code to the same report class. A new code needs a
                // case added to the switch above and to both switches here.
                if (pView == true)
                {
                    switch (tt.loai_bc)
                    {
                        case "06":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault(tt.module + loai,
                            f.Text, tt.module, tt.taikhoan, f, new xtraReports.xtraGiayXN_DieuTri());
                            break;     
                        case "09":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault(tt.module + loai,
                            f.Text, tt.module, tt.taikhoan, f, new xtraReports.xtraGiayXN_VoSinh_Nu());
                            break;
                        case "10":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault(tt.module + loai,
                            f.Text, tt.module, tt.taikhoan, f, new xtraReports.xtraGiayXN_SucKhoe_NguoiMe());
                            break;
                    }
                        
                }
                else
                {
                    switch (tt.loai_bc)
                    {
                        case "06":
                            XtraRPT.Xtra.PrintWithDefault(tt.module + loai,
                            f.Text, tt.taikhoan, tt.module, new xtraReports.xtraGiayXN_DieuTri(),  f );
                            break;
                        case "09":
                            XtraRPT.Xtra.PrintWithDefault(tt.module + loai,
                            f.Text, tt.taikhoan, tt.module, new xtraReports.xtraGiayXN_VoSinh_Nu(), f);
                            break;
                        case "10":
                            XtraRPT.Xtra.PrintWithDefault(tt.module + loai,
                            f.Text, tt.taikhoan, tt.module, new xtraReports.xtraGiayXN_SucKhoe_NguoiMe(), f);
                            break;
                    }
                }
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
        }

        //In tóm tắt bệnh án nội trú
        public void InTomTatBenhAn_NoiTru(HOSO.TomTatBenhAnNoiTru tt, Boolean pView)
        {
            // Fills the parameters from tt and binds an empty table, since all content travels as
            // parameters. It then previews or prints under the key tt.module plus
            // "_Tom_tat_benh_an".
            try
            {
                XtraRPT.Xtra.SetNew();
                XtraRPT.Xtra.SetPara("quochieu",
                    ClsThamSo.GetThamSo("quochieu").ToString().ToUpper());
                XtraRPT.Xtra.SetPara("subquochieu",
                    ClsThamSo.GetThamSo("subquochieu").ToString().ToUpper());

                XtraRPT.Xtra.SetPara("soyt", tt.soyt);
                XtraRPT.Xtra.SetPara("benhvien", tt.benhvien);
                XtraRPT.Xtra.SetPara("tieude", tt.tieude);
                XtraRPT.Xtra.SetPara("mauso", tt.mauso);
                XtraRPT.Xtra.SetPara("mabn", tt.mabn);
                XtraRPT.Xtra.SetPara("maba", tt.maba);
                XtraRPT.Xtra.SetPara("makb", tt.makb);
                XtraRPT.Xtra.SetPara("hoten", tt.hoten);
                XtraRPT.Xtra.SetPara("namsinh", tt.namsinh);
                XtraRPT.Xtra.SetPara("tuoi", tt.tuoi);
                XtraRPT.Xtra.SetPara("gioitinh", tt.gioitinh);
                XtraRPT.Xtra.SetPara("dantoc", tt.dantoc);
                XtraRPT.Xtra.SetPara("cccd", tt.cccd);
                XtraRPT.Xtra.SetPara("thebhyt", tt.thebhyt);
                XtraRPT.Xtra.SetPara("diachi", tt.diachi);

                XtraRPT.Xtra.SetPara("ngayvv", tt.ngayvv);
                XtraRPT.Xtra.SetPara("ngayrv", tt.ngayrv);
                XtraRPT.Xtra.SetPara("lydovv", tt.lydovv);
                XtraRPT.Xtra.SetPara("chandoanvv", tt.chandoanvv);
                XtraRPT.Xtra.SetPara("chandoanrv", tt.chandoanrv);
                XtraRPT.Xtra.SetPara("qtbenhly", tt.qtbenhly);
                XtraRPT.Xtra.SetPara("tsbanthan", tt.tsbanthan);
                XtraRPT.Xtra.SetPara("kqcls", tt.kqcls);
                XtraRPT.Xtra.SetPara("tomtatcls", tt.tomtatcls);
                XtraRPT.Xtra.SetPara("mappdieutri", tt.mappdieutri);
                XtraRPT.Xtra.SetPara("ppdieutri", tt.ppdieutri);
                XtraRPT.Xtra.SetPara("phauthuat", tt.phauthuat);
                XtraRPT.Xtra.SetPara("makq", tt.makq);
                XtraRPT.Xtra.SetPara("huongdt", tt.huongdt);

                XtraRPT.Xtra.SetPara("ngaythangnam", tt.ngaythangnam);
                Form f = new Form();
                f.Text = "Tóm tắt bệnh án nội trú";
                DataTable dt = new DataTable();
                XtraRPT.Xtra.SetDataSource(dt);

                // pView true opens a preview; false prints directly, passing tt.taikhoan before
                // tt.module, the reverse of the preview call.
                if (pView == true)
                    XtraRPT.Xtra.PrintPreviewDialogWithDefault(tt.module + "_Tom_tat_benh_an",
                        "Tóm tắt bệnh án nội trú", tt.module, tt.taikhoan, f, new xtraReports.xtraTomTatBenhAn());
                else
                    XtraRPT.Xtra.PrintWithDefault(tt.module + "_Tom_tat_benh_an",
                        "Tóm tắt bệnh án nội trú", tt.taikhoan, tt.module, new xtraReports.xtraTomTatBenhAn(), f);
            }
            catch (NpgsqlException npex)
            {
                throw npex;
            }
        }
    }
}
