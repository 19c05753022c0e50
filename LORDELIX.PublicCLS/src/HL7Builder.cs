/*
 * Builds one HL7 v2 message string by joining the ToHL7 output of segment objects in a fixed
 * order: MSH, PID, PV1 and IN1 first, then ORC plus every OBR for OMI, nothing more for ADT, and
 * ORC, one OBR plus every OBX for ORU. All three methods normalize line endings the same way, so
 * segments come out separated by single carriage returns.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LORDELIX.PublicCLS.Classes
{
    public class HL7Builder
    {
        public static string BuildOMI(MSHSegment msh, PIDSegment pid, PV1Segment pv1, IN1Segment in1, ORCSegment orc, List<OBRSegment> obrs)
        {
            var sb = new StringBuilder();
            sb.AppendLine(msh.ToHL7());
            sb.AppendLine(pid.ToHL7());
            sb.AppendLine(pv1.ToHL7());
            sb.AppendLine(in1.ToHL7());
            sb.AppendLine(orc.ToHL7());
            foreach (var obr in obrs)
                sb.AppendLine(obr.ToHL7());

            // AppendLine writes Environment.NewLine, so on Windows each "\r\n" becomes "\r\r" here
            // and is collapsed on the next line. TrimEnd also drops the separator after the last
            // segment, so the message has no trailing carriage return.
            var hl7 = sb.ToString().Replace("\n", "\r").TrimEnd();
            hl7 = hl7.Replace("\r\r", "\r").TrimEnd();
            return hl7;
        }
        public static string BuildADT(MSHSegment msh, PIDSegment pid, PV1Segment pv1, IN1Segment in1)
        {
            var sb = new StringBuilder();
            sb.AppendLine(msh.ToHL7());
            sb.AppendLine(pid.ToHL7());
            sb.AppendLine(pv1.ToHL7());
            sb.AppendLine(in1.ToHL7());


            var hl7 = sb.ToString().Replace("\n", "\r").TrimEnd();
            hl7 = hl7.Replace("\r\r", "\r").TrimEnd();
            return hl7;
        }

        public static string BuildORU(MSHSegment msh, PIDSegment pid, PV1Segment pv1, IN1Segment in1, ORCSegment orc, OBRSegment obr, List<OBXSegment> obxs)
        {
            var sb = new StringBuilder();
            sb.AppendLine(msh.ToHL7());
            sb.AppendLine(pid.ToHL7());
            sb.AppendLine(pv1.ToHL7());
            sb.AppendLine(in1.ToHL7());
            sb.AppendLine(orc.ToHL7());
            sb.AppendLine(obr.ToHL7());

            foreach (var obx in obxs)
                sb.AppendLine(obx.ToHL7());

            var hl7 = sb.ToString().Replace("\n", "\r").TrimEnd();
            hl7 = hl7.Replace("\r\r", "\r").TrimEnd();
            return hl7;
        }
    }

}
