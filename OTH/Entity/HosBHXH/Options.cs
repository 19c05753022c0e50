namespace OTH.Entity.HosBHXH
{
    /// <summary>How discharge diagnoses are checked: as before, or with the 2018 code limit.</summary>
    public enum V_CHANDOAN_RAVIEN
    {
        CHECKTHUONG,
        CHECK_ST2018
    }

    public class OptionBHXH
    {
        public V_CHANDOAN_RAVIEN V_CHANDOAN_RAVIEN { get; set; } = V_CHANDOAN_RAVIEN.CHECKTHUONG;
    }
}

namespace OTH.Entity.HosBHXH.EBKChiPhiKCB
{
    /// <summary>Options of the cost statement.</summary>
    public class Option
    {
        /// <summary>On an outpatient already admitted: warn and ask, or stop.</summary>
        public enum v_CanhBaoBenhNhanDaLapBA
        {
            CANHBAO,
            CHAN
        }

        public v_CanhBaoBenhNhanDaLapBA CanhBaoBenhNhanDaLapBA { get; set; } = v_CanhBaoBenhNhanDaLapBA.CANHBAO;
    }
}

namespace OTH.Entity.HosBHXH.GDHS
{
    internal static class NamespaceMarker { }
}
