// Stand-in for the ExcelDataReader 2.x API (namespace Excel; only 3.x is served): a thin adapter over the served
// ExcelDataReader 3.9.0. AsDataSet reads every sheet into a table named after the sheet, taking the first row as
// column names when IsFirstRowAsColumnNames is set, as 2.x did.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        bool IsFirstRowAsColumnNames { get; set; }
        string Name { get; }
        DataSet AsDataSet();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream stream) { return new Reader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream)); }
        public static IExcelDataReader CreateOpenXmlReader(Stream stream) { return new Reader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(stream)); }

        private class Reader : IExcelDataReader
        {
            private readonly ExcelDataReader.IExcelDataReader reader;
            public Reader(ExcelDataReader.IExcelDataReader reader) { this.reader = reader; }
            public bool IsFirstRowAsColumnNames { get; set; }

            /// <summary>The name of the current (at first: the first) sheet.</summary>
            public string Name { get { return reader.Name; } }

            public DataSet AsDataSet()
            {
                var set = new DataSet();
                do
                {
                    var table = new DataTable(reader.Name);
                    bool header = IsFirstRowAsColumnNames;
                    while (reader.Read())
                    {
                        while (table.Columns.Count < reader.FieldCount)
                            table.Columns.Add("Column" + table.Columns.Count, typeof(object));
                        if (header)
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                var name = Convert.ToString(reader.GetValue(i))?.Trim();
                                if (!string.IsNullOrEmpty(name) && !table.Columns.Contains(name)) table.Columns[i].ColumnName = name;
                            }
                            header = false;
                            continue;
                        }
                        var row = table.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++) row[i] = reader.GetValue(i) ?? DBNull.Value;
                        table.Rows.Add(row);
                    }
                    set.Tables.Add(table);
                } while (reader.NextResult());
                reader.Reset();
                return set;
            }

            public void Dispose() { reader.Dispose(); }
        }
    }
}
