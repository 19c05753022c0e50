/*
 * Checks the laboratory duty roster of BLLCLS.LichTruc on a table it creates itself: one staff
 * member is added for a unit, room and machine, found, read back with name and flags, and removed.
 */
using System;
using LibraryApp;
using Xunit;

namespace LORDELIX.Tests.BLLCLS
{
    public class LichTrucTests
    {
        /// <summary>The laboratory duty roster as FrmMain2 keeps it at sign-in and sign-out, on a table the code makes itself.</summary>
        [Fact]
        public void StaffIsPutOnDutyCheckedAndTakenOff()
        {
            // Dropping the table first makes CreateTable start from nothing on every run.
            TestDb.Exec("DROP TABLE IF EXISTS current.lichtruc_laboratory; DELETE FROM current.dmnhanvien WHERE manv = 'T007';" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten) VALUES ('T007', 'Trần', 'Bình')");
            var objLichTruc = new LORDELIX.BLLCLS.LichTruc(1, ClsConnection.conn);
            objLichTruc.CreateTable();
            // The second call has to leave the existing table in place without failing.
            objLichTruc.CreateTable();

            objLichTruc.lichtruc.Manv = "T007";
            objLichTruc.lichtruc.Madv = "DV7";
            objLichTruc.lichtruc.Maphong = "P7";
            objLichTruc.lichtruc.Holot = "Trần";
            objLichTruc.lichtruc.Ten = "Bình";
            objLichTruc.lichtruc.Tenmay = "MAY7";
            objLichTruc.lichtruc.Module = "Laboratory";
            objLichTruc.lichtruc.Ngaytruc = DateTime.Today;
            // Stored as 1 and 0, these come back as the booleans true and false below.
            objLichTruc.lichtruc.Duockham = 1;
            objLichTruc.lichtruc.Thuchien = 0;
            objLichTruc.Add();

            Assert.True(objLichTruc.CheckExists("DV7", "P7", "MAY7", "T007"));
            // The machine name is part of the match, so MAY8 finds nothing.
            Assert.False(objLichTruc.CheckExists("DV7", "P7", "MAY8", "T007"));
            var tb = objLichTruc.GetDataBy("DV7", "P7", "MAY7");
            Assert.Equal("Trần Bình", tb.Rows[0]["hoten"]);
            Assert.Equal(true, tb.Rows[0]["duockham"]);
            Assert.Equal(false, tb.Rows[0]["thuchien"]);

            // Removal goes by unit, room and machine and takes the connection to use.
            objLichTruc.Remove("DV7", "P7", "MAY7", ClsConnection.conn);
            Assert.False(objLichTruc.CheckExists("DV7", "P7", "MAY7", "T007"));
        }
    }
}
