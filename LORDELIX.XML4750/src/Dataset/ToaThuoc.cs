using System;
using System.Data;

namespace LORDELIX.XML4750.Dataset
{
    /// <summary>
    /// The data of the letters: "logo" (the hospital logo, one row) and "dtMavach" (the two pictures "mot" and
    /// "hai" of the transfer reason boxes).
    /// </summary>
    public class ToaThuoc : DataSet
    {
        public ToaThuoc()
        {
            var logo = Tables.Add("logo");
            logo.Columns.Add("logo", typeof(byte[]));
            var mavach = Tables.Add("dtMavach");
            mavach.Columns.Add("mot", typeof(byte[]));
            mavach.Columns.Add("hai", typeof(byte[]));
        }
    }
}
