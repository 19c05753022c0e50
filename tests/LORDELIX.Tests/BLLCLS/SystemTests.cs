/*
 * Adds, reads, renames and deletes system parameters through BLLCLS.System and ClsThamSo against
 * the test database.
 */
using LibraryApp;
using Xunit;

namespace LORDELIX.Tests.BLLCLS
{
    public class SystemTests
    {
        /// <summary>The parameter upkeep of FrmMain2.SignIn.cs and ClsCommon (005): add, read, rename, delete.</summary>
        [Fact]
        public void ParameterIsAddedReadRenamedAndDeleted()
        {
            var objSys = new LORDELIX.BLLCLS.System();
            // Deleting first clears what an earlier run left, so the adds start from no rows.
            objSys.Delete("t007.a");
            objSys.Delete("t007.b");
            objSys.Delete("t007.c");

            objSys.Add("t007.a", "Thử", "5", "1", "6");
            objSys.Add("t007.c", "Khác", "1", "1", "6");
            Assert.True(objSys.CheckThamSo("t007.a"));
            Assert.Equal("5", ClsThamSo.GetThamSo("t007.a"));
            // Read with 1 as second argument, the value comes back as the decimal 5, not the text
            // "5".
            Assert.Equal(5m, objSys.GetData("t007.a", 1));

            Assert.False(objSys.UpdateTenThamSo("t007.a", "t007.c"));   // the new name is taken
            Assert.True(objSys.UpdateTenThamSo("t007.a", "t007.b"));
            // After the rename the old name reads as an empty string.
            Assert.Equal("", ClsThamSo.GetThamSo("t007.a"));
            Assert.Equal("Thử", objSys.GetData("t007.b")["diengiai"]);
            Assert.Equal("5", objSys.GetSystem("t007.b", ClsConnection.conn));

            objSys.Delete("t007.b");
            Assert.False(objSys.CheckThamSo("t007.b"));
        }
    }
}
