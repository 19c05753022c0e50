using Newtonsoft.Json;

namespace OTH.Adapter.Common
{
    /// <summary>
    /// The HIS option groups. Each is kept as JSON in one system setting and read again on every access, so a
    /// change is seen at once; without the setting every option has its default (EMR signing off, warn only).
    /// </summary>
    public static class HisObj
    {
        /// <summary>EMR server and document-type codes (setting option.badt).</summary>
        public static OTH.Entity.BADT.Option OptionBADT
        {
            get { return Read<OTH.Entity.BADT.Option>("option.badt"); }
        }

        /// <summary>Cost statement options (setting option.bk6556).</summary>
        public static OTH.Entity.HosBHXH.EBKChiPhiKCB.Option OptionBK6556
        {
            get { return Read<OTH.Entity.HosBHXH.EBKChiPhiKCB.Option>("option.bk6556"); }
        }

        /// <summary>Insurance claim options (setting option.bhxh).</summary>
        public static OTH.Entity.HosBHXH.OptionBHXH OptionBHXH
        {
            get { return Read<OTH.Entity.HosBHXH.OptionBHXH>("option.bhxh"); }
        }

        static T Read<T>(string tents) where T : new()
        {
            string json = HisSystemObj.FindGiaTriSYSSring(tents);
            if (string.IsNullOrWhiteSpace(json)) return new T();
            return JsonConvert.DeserializeObject<T>(json) ?? new T();
        }
    }
}
