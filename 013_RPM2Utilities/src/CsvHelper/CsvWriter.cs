using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RPM2_Utilities.CsvHelper {
    /// <summary>
    /// Writes a CsvFile: the header row when there is one, then one line per record. A field with
    /// a comma, a quote or a line break is quoted and its quotes doubled.
    /// </summary>
    public sealed class CsvWriter {
        public void WriteCsv(CsvFile csvFile, string filePath, Encoding encoding) {
            using (var writer = new StreamWriter(filePath, false, encoding)) {
                if (csvFile.Headers.Count > 0) WriteRecord(writer, csvFile.Headers);
                foreach (CsvRecord record in csvFile.Records) WriteRecord(writer, record.Fields);
            }
        }

        private static void WriteRecord(TextWriter writer, IEnumerable<string> fields) {
            writer.Write(string.Join(",", fields.Select(Escape)));
            writer.Write("\r\n");
        }

        private static string Escape(string field) {
            if (field == null) return string.Empty;
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return field;
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
