/*
 * Plain data holder whose seven properties DHGoiBenh.GoiBenh unpacks into InsGoiBenh's insert
 * values.
 */
namespace LORDELIX.GoiBenh.Classes
{
    public class EnumGoiBenh
    {
        public int Sott { get; set; }
        public int Sophong { get; set; }
        public int Loaphat { get; set; }
        public string Module { get; set; }
        public int Tuso { get; set; }
        public string Tiento { get; set; }
        public string Hauto { get; set; }
    }
}
