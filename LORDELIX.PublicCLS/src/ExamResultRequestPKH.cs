/*
 * Holds the values of an exam result request as settable properties: plain strings, one
 * Base64String, and PatientPKH, CosoPKH and DataPKH objects.
 */
namespace LORDELIX.PublicCLS.Classes
{
    public class ExamResultRequestPKH
    {

        /// <summary>
        /// ReturnDate is a string, so nothing here checks its date format or parses it.
        /// </summary>
        public string ReturnDate { get; set; }
        public string TypeName { get; set; }
        public string FilePath { get; set; }
        public string Note { get; set; }
        public string Base64String { get; set; }
        public PatientPKH Patient { get; set; }
        public CosoPKH Coso { get; set; }
        public DataPKH Data { get; set; }

    }
}
