/*
 * Holds a test-type code and name for dmloaicls_mamay and gives both as SQL parameters. Strings
 * start as "", and IsChanged is always true.
 */
namespace LORDELIX.DALCLS.Entity
{
    /// <summary>One row of dmloaicls_mamay.</summary>
    public class LoaiCLSMaMay : IEntity
    {
        public bool IsChanged { get { return true; } }
        public string Maloaicls { get; set; } = "";
        public string Tenloaicls { get; set; } = "";

        public object[,] SetParameter()
        {
            return new object[,] { { "maloaicls", Maloaicls }, { "tenloaicls", Tenloaicls } };
        }
    }
}
