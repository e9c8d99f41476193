using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    /// <summary>
    /// The import wizard (ImportViewModel) reads the file, checks its rows against the ImportSchema
    /// resource as ImportBase reads it, and hands the rows to ImportBase.SetaData.
    /// The wizard class and SetaData reach WPF types (the translation converter), which Mono lacks, so
    /// these tests follow the import up to the rows and the schema SetaData is given.
    /// </summary>
    [TestClass]
    public class ImportTests
    {
        static CsvRecord Record(params string[] fields)
        {
            var record = new CsvRecord();
            record.Fields.AddRange(fields);
            return record;
        }

        /// <summary>An exported conventional set of two channels comes back with both Tx frequencies.</summary>
        [TestMethod]
        public void ExportedSetOfTwoChannelsImportsBothTxFrequencies()
        {
            string path = Path.GetTempFileName();
            try
            {
                // As ExportGridDetails writes it (UTF-16): the set columns, then the channel columns;
                // the set's row, then one row per channel with the set's name and an empty type.
                var file = new CsvFile();
                file.Headers.AddRange(new[] { "Name", "Type", "Ban spt mhz", "Chan name", "Tran frequency mhz", "Recev frequency mhz" });
                file.Records.Add(Record("Fire", "Conv freq set", "136.00000 - 941.00000", "", "", ""));
                file.Records.Add(Record("Fire", "", "", "Ch1", "851.01250", "806.01250"));
                file.Records.Add(Record("Fire", "", "", "Ch2", "852.02500", "807.02500"));
                new CsvWriter().WriteCsv(file, path, Encoding.Unicode);

                DataTable rows;
                using (var reader = new CsvReader(path, Encoding.Default))
                    rows = reader.ReadIntoDataTable();
                Dictionary<string, ImportExportData> channelSchema = ImportBase.GetChildDetails(typeof(ConvChannelViewModel));

                // SetaData sets, on each channel row, the property the schema names for every column.
                var txFrequencies = new List<string>();
                foreach (DataRow row in rows.Rows)
                {
                    if (row["Type"].ToString() != "")
                        continue;
                    foreach (KeyValuePair<string, ImportExportData> column in channelSchema)
                        if (rows.Columns.Contains(column.Key) && column.Value.Propertyname == "TxFreq")
                            txFrequencies.Add(row[column.Key].ToString());
                }
                CollectionAssert.AreEqual(new[] { "851.01250", "852.02500" }, txFrequencies);
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// A workbook of two user aliases is accepted by the Excel import (UASParser), whose rows name a
        /// list, as the list's mandatory Name column asks.
        /// </summary>
        [TestMethod]
        public void WorkbookOfTwoAliasesNamesItsList()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            try
            {
                WriteWorkbook(path, new[]
                {
                    new[] { "Site", "Name", "Description", "Vida User Id" },
                    new[] { "North", "Unit 7", "Engine seven", "a:b:1007" },
                    new[] { "North", "Unit 9", "Ladder nine", "a:b:1009" },
                });

                var parser = new UASParser(path);

                Assert.IsTrue(parser.ValidateHeaderFields());
                Assert.IsTrue(ImportBase.GetParentDetails(typeof(AliasList))["Name"].Mandatory);
                Assert.IsFalse(string.IsNullOrWhiteSpace(parser.DefaultUserAliasList));
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// An overrides CSV row (as the CLI's LoadOverrides reads it) writes a P25 conventional MDC ID
        /// given without a unit ID, and refuses an IP address whose octet has letters or is too big.
        /// </summary>
        [TestMethod]
        public void OverridesRowKeepsMdcIdAndRefusesBadIpOctets()
        {
            Translator.Translate = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
            var conv = new OverrideLID("CONV");
            var overrides = new ImportCSVoverride(new PersonalityModel()) { P25ConvSystemsData = new ObservableCollection<OverrideLID> { conv } };
            Assert.IsTrue(overrides.ImportFromCSV(new List<string> { "ESN1", "", "", "", "", "1A2", "" }));
            Assert.AreEqual("1A2", conv.MDCID);

            // Out of the GUI the refusal is printed instead of shown.
            bool fromCli = PersonalityDistributor.IsFromCLI;
            PersonalityDistributor.IsFromCLI = true;
            try
            {
                foreach (string ip in new[] { "10.1A.0.1", "10.0.0.99999999999" })
                    Assert.IsFalse(new ImportCSVoverride(new PersonalityModel()).ImportFromCSV(new List<string> { "ESN1", "", "", "", "", "", "", "", "", ip }), ip);
            }
            finally { PersonalityDistributor.IsFromCLI = fromCli; }
        }

        /// <summary>A one-sheet .xlsx workbook holding the rows as inline text cells.</summary>
        static void WriteWorkbook(string path, string[][] rows)
        {
            var sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Length; r++)
            {
                sheet.Append("<row r=\"").Append(r + 1).Append("\">");
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Append("<c r=\"").Append((char)('A' + c)).Append(r + 1).Append("\" t=\"inlineStr\"><is><t>")
                         .Append(rows[r][c]).Append("</t></is></c>");
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");

            var parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
                    "<sheets><sheet name=\"Aliases\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", sheet.ToString() },
            };
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> part in parts)
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                        writer.Write(part.Value);
        }
    }
}
