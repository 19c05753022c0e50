using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LORDELIX.PublicCLS.Classes
{
    /// <summary>Writes a DataSet as the XML of the insurance exports.</summary>
    public static class XMLHelper
    {
        /// <summary>
        /// &lt;DataSetName&gt;&lt;TableName&gt;&lt;COLUMN&gt;value&lt;/COLUMN&gt;...&lt;/TableName&gt;...&lt;/DataSetName&gt; with every column of
        /// every row, empty ones as &lt;COLUMN&gt;&lt;/COLUMN&gt;; with autoCDATA a non-empty text value is written as
        /// &lt;![CDATA[value]]&gt;. Values are escaped as XML text, so that CDATA reads &amp;lt;![CDATA[...]]&amp;gt; until
        /// the caller unescapes the entities.
        /// </summary>
        public static string GetXMLDataSetByAutoCDDATA(DataSet ds, bool autoCDATA)
        {
            using (StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
                {
                    xml.WriteStartElement(ds.DataSetName);
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            xml.WriteStartElement(dt.TableName);
                            foreach (DataColumn column in dt.Columns)
                            {
                                string value = row[column] == DBNull.Value ? "" : Convert.ToString(row[column], CultureInfo.InvariantCulture);
                                if (autoCDATA && column.DataType == typeof(string) && value != "")
                                    value = "<![CDATA[" + value + "]]>";
                                xml.WriteStartElement(column.ColumnName);
                                xml.WriteString(value);
                                xml.WriteFullEndElement();
                            }
                            xml.WriteEndElement();
                        }
                    }
                    xml.WriteEndElement();
                }
                return text.ToString();
            }
        }
    }
}
