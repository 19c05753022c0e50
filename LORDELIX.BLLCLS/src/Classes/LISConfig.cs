using System;

namespace LORDELIX.BLLCLS.Classes
{
    /// <summary>Whether the hospital's laboratory works with a LIS (system parameter xn.lis = 1).</summary>
    public class LISConfig
    {
        private string mabvbh;

        public LISConfig(string mabvbh)
        {
            this.mabvbh = mabvbh;
        }

        public bool CheckLIS()
        {
            return LibraryApp.ClsThamSo.GetThamSo("xn.lis").Trim() == "1";
        }
    }
}
