/*
 * Holds rows as ordered lists of field strings, with CsvRecords as a plain list of such records.
 */
using System;
using System.Collections.Generic;

namespace RPM2_Utilities.CsvHelper {
    [Serializable]
    public sealed class CsvRecords : List<CsvRecord> {
    }

    [Serializable]
    public sealed class CsvRecord {
        public CsvRecord() { }
        public int FieldCount {
            get { return this.Fields.Count; }
        }

        /// <summary>
        /// Readonly fixes only the reference, so fields can still be added or removed, and
        /// FieldCount reads the current count.
        /// </summary>
        public readonly List<string> Fields = new List<string>();
    }
}
