/*
 * Holds one duty-roster row and gives its SQL parameters as name/value pairs. The string
 * properties start as "", so no pair is null unless a caller sets one. IsChanged is always true.
 */
using System;

namespace LORDELIX.DALCLS.Entity
{
    /// <summary>One row of a duty roster (lichtruc_diagnose / lichtruc_laboratory).</summary>
    public class LichTruc : IEntity
    {
        public bool IsChanged { get { return true; } }
        public int Id { get; set; }
        public string Madv { get; set; } = "";
        public string Maphong { get; set; } = "";
        public string Manv { get; set; } = "";
        public string Holot { get; set; } = "";
        public string Ten { get; set; } = "";
        public string Tenmay { get; set; } = "";
        public string Module { get; set; } = "";
        public DateTime Ngaytruc { get; set; }
        public int Duockham { get; set; }
        public int Thuchien { get; set; }

        public object[,] SetParameter()
        {
            // Ten pairs in all. Ngaytruc is not among them.
            return new object[,] { { "id", Id }, { "madv", Madv }, { "maphong", Maphong }, { "manv", Manv },
                                    { "holot", Holot }, { "ten", Ten }, { "tenmay", Tenmay }, { "module", Module },
                                    { "duockham", Duockham }, { "thuchien", Thuchien } };
        }
    }
}
