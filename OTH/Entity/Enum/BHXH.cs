namespace OTH.Entity.Enum.BHXH
{
    /// <summary>Kind of treatment record in the claim queue; stored by name in xml130.psxml.loaihosokcb.</summary>
    public enum v_LoaiHoSoKCB
    {
        /// <summary>outpatient visit</summary>
        KHAM,
        /// <summary>inpatient orders</summary>
        Y_lenh,
        /// <summary>day-care (outpatient) orders</summary>
        Y_lenh_NgoaiTru
    }

    /// <summary>How much of the patient a claim load reads.</summary>
    public enum v_LoadBenhNhan
    {
        ChiTiet_Den_BN
    }

    /// <summary>Who the claim data is loaded for.</summary>
    public enum v_LoadDataFor
    {
        Client
    }

    /// <summary>The claim decision a load follows.</summary>
    public enum v_QuyetDinh
    {
        Statistics_1D
    }
}
