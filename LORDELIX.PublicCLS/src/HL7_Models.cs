/*
 * Builds pipe-delimited HL7 v2 segment strings: message header, patient, visit, insurance, order
 * control, observation request and observation result. Each class holds its fields as properties,
 * and ToHL7 places them at fixed positions by counting '|' separators, with '^' joining components
 * inside a field; unset properties become empty fields. Only OBX runs its value through Escape,
 * and the other segments insert property text unchanged. OBRSegment offers two factories that fill
 * the fields for an order (OMI) or for a result (ORU). None of these classes joins segments into a
 * message.
 */
using System;

namespace LORDELIX.PublicCLS.Classes
{
    public abstract class HL7Segment
    {
        public abstract string ToHL7();

        /// <summary>
        /// Replaces '|' with \F\ and '^' with \S\, the HL7 escapes for the field and component
        /// separators, so "a|b" becomes "a\F\b"; null becomes "". The other delimiters '~', '\' and
        /// '&amp;' are left as they are.
        /// </summary>
        protected string Escape(string value) =>
            value?.Replace("|", "\\F\\").Replace("^", "\\S\\") ?? "";
    }

    public class MSHSegment : HL7Segment
    {
        public string SendingApp { get; set; }
        public string SendingFacility { get; set; }
        public string ReceivingApp { get; set; } = "PACS";
        public string ReceivingFacility { get; set; } = "VRPACS";
        /// <summary>
        /// Inserted verbatim, so it must already be HL7-formatted; inside MSHSegment the name
        /// DateTime refers to this property, so the System type would need its full name here.
        /// </summary>
        public string DateTime { get; set; }
        public string MessageCode { get; set; }
        public string TriggerEvent { get; set; }
        public string Structure { get; set; }
        public string MessageControlId { get; set; }
        public string ProcessingId { get; set; } = "P";
        public string Version { get; set; } = "2.7";
        public string CountryCode { get; set; } = "VNM";
        public string Charset { get; set; } = "UNICODE UTF-8";

        /// <summary>
        /// After "MSH", the first '|' is MSH-1 and "^~\&amp;" is MSH-2 ("\\&amp;" in C# is
        /// backslash plus ampersand). Then come the applications and facilities (3–6), the time
        /// (7), an empty MSH-8, the message type as code^event^structure (9), the control id (10),
        /// the processing id (11) and the version (12). MSH-15 and MSH-16 are the fixed
        /// acknowledgment types AL and NE, followed by the country (17) and the charset (18).
        /// </summary>
        public override string ToHL7() =>
            $"MSH|^~\\&|{SendingApp}|{SendingFacility}|{ReceivingApp}|{ReceivingFacility}|{DateTime}||{MessageCode}^{TriggerEvent}^{Structure}|{MessageControlId}|{ProcessingId}|{Version}|||AL|NE|{CountryCode}|{Charset}";
    }

    public class PIDSegment : HL7Segment
    {
        public string PatientId { get; set; }
        public string PatientCode { get; set; }
        public string PatientName { get; set; }
        public string BirthDate { get; set; }
        public string Gender { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }

        /// <summary>
        /// PID-3 holds PatientId^PatientCode, then name in PID-5, birth date in PID-7, gender in
        /// PID-8, address in PID-11, and the phone as the second component of PID-13.
        /// </summary>
        public override string ToHL7() =>
            $"PID|||{PatientId}^{PatientCode}||{PatientName}||{BirthDate}|{Gender}|||{Address}||^{Phone}";
    }


    public class PV1Segment : HL7Segment
    {
        public string PatientType { get; set; } = "O"; // O = outpatient

        /// <summary>
        /// PV1-1 is the fixed set id 1 and PV1-2 is the patient class; the string ends with a
        /// trailing '|'.
        /// </summary>
        public override string ToHL7() =>
            $"PV1|1|{PatientType}|";
    }

    public class IN1Segment : HL7Segment
    {
        public string InsuranceNumber { get; set; }

        /// <summary>
        /// IN1-1 is the fixed set id 1, IN1-2 the insurance number, and IN1-3 the fixed text
        /// "BHYT".
        /// </summary>
        public override string ToHL7() =>
            $"IN1|1|{InsuranceNumber}|BHYT";
    }

    public class ORCSegment : HL7Segment
    {
        public string OrderControl { get; set; } = "NW"; // NW = new order
        public string OrderNumber { get; set; }
        public string Status { get; set; } = "CM"; // CM = Completed
        
        /// <summary>
        /// Captured in local time when the object is created, as yyyyMMddHHmmss, so creation at
        /// 14:05:09 gives a string ending in 140509.
        /// </summary>
        public string OrderTime { get; set; } = DateTime.Now.ToString("yyyyMMddHHmmss");
        public string ExecutionTime { get; set; }

        /// <summary>
        /// Status lands in ORC-5, OrderTime in ORC-15 and ExecutionTime in ORC-27; adding or
        /// removing a '|' between them moves every later value to a different field.
        /// </summary>
        public override string ToHL7() =>
            $"ORC|{OrderControl}|{OrderNumber}|||{Status}||||||||||{OrderTime}||||||||||||{ExecutionTime}";
    }

    public class OBRSegment : HL7Segment
    {
        public string OrderNumber { get; set; }
        public string FillerOrderNumber { get; set; } // 🔹 dùng cho ORU
        public string DepartmentCode { get; set; }
        public string ServiceCode { get; set; }
        public string ServiceName { get; set; }
        public string StartDateTime { get; set; }
        public string EndDateTime { get; set; }
        public string Diagnosis { get; set; }
        public string DoctorId { get; set; }
        public string DoctorName { get; set; }
        public string RequestingDeptCode { get; set; }
        public string RequestingDeptName { get; set; }
        public string PerformingDeptCode { get; set; }
        public string PerformingDeptName { get; set; }
        public string ResultCopiesToDoctorId { get; set; }
        public string ResultCopiesToDoctorName { get; set; }
        public string ResultTime { get; set; }
        public string Modality { get; set; }
        public string ClinicalNote { get; set; }
        public string ReportingDoctorCode { get; set; }
        public string ReportingDoctorName { get; set; }
        public string TechnicianCode { get; set; }
        public string TechnicianName { get; set; }

        public string ResultStatus { get; set; } = "F";

        /// <summary>
        /// Positions: order, filler and service in OBR-2 to OBR-4, start and end in OBR-7 and
        /// OBR-8, diagnosis in OBR-13, ordering doctor in OBR-16, requesting and performing
        /// departments in OBR-18 and OBR-20, copies-to in OBR-21, result time in OBR-22, modality
        /// in OBR-24 and ResultStatus in OBR-25. Fixed "1", "PORT" and "0" go to OBR-27, OBR-30 and
        /// OBR-37. The reporting doctor (OBR-32) and technician (OBR-34) join code and name with
        /// '-', so when both parts are unset these fields still hold a lone '-'.
        /// </summary>
        public override string ToHL7()
        {
            return
            $"OBR|1|{OrderNumber}|{FillerOrderNumber}|{ServiceCode}^{ServiceName}|" +
            $"||{StartDateTime}|{EndDateTime}|||||" +
            $"{Diagnosis}|||" +
            $"{DoctorId}^{DoctorName}||{RequestingDeptCode}^{RequestingDeptName}||" +
            $"{PerformingDeptCode}^{PerformingDeptName}|{ResultCopiesToDoctorId}^{ResultCopiesToDoctorName}|" +
            $"{ResultTime}||{Modality}|{ResultStatus}||1|||PORT|" +
            $"{ClinicalNote}|{ReportingDoctorCode}-{ReportingDoctorName}||{TechnicianCode}-{TechnicianName}|||0";
        }

        // 🔹 Static factory cho OMI
        public static OBRSegment BuildForOMI(
            string orderNumber,
            string serviceCode,
            string serviceName,
            string modality,
            string doctorId,
            string doctorName,
            string requestingDeptCode,
            string requestingDeptName)
        {
            // Sets only the order fields and clears ResultStatus, so OBR-25 is empty; the dates,
            // diagnosis and performer fields stay null and print as empty.
            return new OBRSegment
            {
                OrderNumber = orderNumber,
                ServiceCode = serviceCode,
                ServiceName = serviceName,
                Modality = modality,
                DoctorId = doctorId,
                DoctorName = doctorName,
                RequestingDeptCode = requestingDeptCode,
                RequestingDeptName = requestingDeptName,
                ResultStatus = ""
            };
        }
        // 🔹 Static factory cho ORU
        public static OBRSegment BuildForORU(
            string orderNumber,
            string fillerOrderNumber,
            string serviceCode,
            string serviceName,
            string startDateTime,
            string endDateTime,
            string diagnosis,
            string doctorId,
            string doctorName,
            string requestingDeptCode,
            string requestingDeptName,
            string performingDeptCode,
            string performingDeptName,
            string resultCopiesToDoctorId,
            string resultCopiesToDoctorName,
            string resultTime,
            string modality,
            string clinicalNote,
            string reportingDoctorCode,
            string reportingDoctorName,
            string technicianCode,
            string technicianName)
        {
            // Fills every field that ToHL7 prints except ResultStatus, which keeps its default
            // "F".
            return new OBRSegment
            {
                OrderNumber = orderNumber,
                FillerOrderNumber = fillerOrderNumber,
                ServiceCode = serviceCode,
                ServiceName = serviceName,
                StartDateTime = startDateTime,
                EndDateTime = endDateTime,
                Diagnosis = diagnosis,
                DoctorId = doctorId,
                DoctorName = doctorName,
                RequestingDeptCode = requestingDeptCode,
                RequestingDeptName = requestingDeptName,
                PerformingDeptCode = performingDeptCode,
                PerformingDeptName = performingDeptName,
                ResultCopiesToDoctorId = resultCopiesToDoctorId,
                ResultCopiesToDoctorName = resultCopiesToDoctorName,
                ResultTime = resultTime,
                Modality = modality,
                ClinicalNote = clinicalNote,
                ReportingDoctorCode = reportingDoctorCode,
                ReportingDoctorName = reportingDoctorName,
                TechnicianCode = technicianCode,
                TechnicianName = technicianName
            };
        }
    }

    public class OBXSegment : HL7Segment
    {
        /// <summary>
        /// Printed as OBX-1; numbering several OBX segments 1, 2, 3 is up to whoever creates them.
        /// </summary>
        public int SetId { get; set; }
        public string ValueType { get; set; } = "TX";
        public string ObservationId { get; set; }
        public string Value { get; set; }
        public string Status { get; set; } = "F";

        /// <summary>
        /// OBX-2 is the value type, OBX-3 the observation id, OBX-5 the escaped value and OBX-11
        /// the status.
        /// </summary>
        public override string ToHL7() =>
            $"OBX|{SetId}|{ValueType}|{ObservationId}||{Escape(Value)}||||||{Status}";
    }

}
