/*
 * Reads HL7 v2 text by splitting it on carriage returns and picking segments by their leading
 * name, with no escape decoding and only a single '^' split of components. OBX segments yield a
 * type, taken from the second component of OBX-3, and a value from OBX-5; callers get these either
 * as a flat list or grouped by type. OBR-25 is read for the result status. SaveBase64ToFile writes
 * decoded bytes to disk and reports success or failure on the console instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LORDELIX.PublicCLS.Classes
{
    public class OBXResult
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public static class HL7Parser
    {
        public static List<OBXResult> ParseOBXSegments(string hl7Message)
        {
            var result = new List<OBXResult>();

            var lines = hl7Message.Split('\r');
            foreach (var line in lines)
            {
                if (line.StartsWith("OBX|"))
                {
                    var parts = line.Split('|');
                    if (parts.Length >= 6)
                    {
                        // Index 3 is OBX-3 because index 0 holds "OBX". For
                        // "OBX|1|TX|1^ResultText||abc" the type is "ResultText" and the value is
                        // "abc". Lines with fewer than six fields are skipped.
                        var type = parts[3].Contains("^") ? parts[3].Split('^')[1] : parts[3];
                        var value = parts[5];
                        result.Add(new OBXResult { Type = type, Value = value });
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// OBR-25 (Result Status; index 25, since index 0 is the segment name) of the first OBR that has it is
        /// returned; an empty string means no such OBR was found.
        /// </summary>
        public static string ParseOBRStatus(string hl7Message)
        {
            // Only '\r' separates segments here, so a message that uses bare "\n" between segments
            // is read as a single line.
            var lines = hl7Message.Split('\r');
            foreach (var line in lines)
            {
                if (line.StartsWith("OBR|"))
                {
                    var parts = line.Split('|');

                    // A shorter OBR line is skipped and the search goes on to the next OBR.
                    if (parts.Length > 25)
                        return parts[25];
                }
            }
            return ""; // Không tìm thấy hoặc lỗi
        }

        public static Dictionary<string, List<string>> ExtractOBXValues(string hl7Message)
        {
            var result = new Dictionary<string, List<string>>();
            var lines = hl7Message.Split('\r');
            foreach (var line in lines)
            {
                if (line.StartsWith("OBX|"))
                {
                    var parts = line.Split('|');
                    if (parts.Length >= 6)
                    {
                        var type = parts[3].Contains("^") ? parts[3].Split('^')[1] : parts[3];
                        var value = parts[5];
                        // Repeated types keep every value in message order, so several lines of
                        // one type can later be joined back together.
                        if (!result.ContainsKey(type))
                            result[type] = new List<string>();
                        result[type].Add(value);
                    }
                }
            }
            return result;
        }

        public static void SaveBase64ToFile(string base64, string filePath)
        {
            try
            {
                // Invalid base64 and write failures are both caught below, so the caller gets no
                // signal beyond the console text.
                byte[] fileBytes = Convert.FromBase64String(base64);
                File.WriteAllBytes(filePath, fileBytes);
                Console.WriteLine("✅ File đã được lưu tại: " + filePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ Lỗi khi lưu file PDF: " + ex.Message);
            }
        }
    }
}
