using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Json;


using Caliburn.Micro;

using System.Data;
using RPM2_Utilities;

using System.ComponentModel.Composition;
using RPM2_Utilities.CsvHelper;

namespace RPM2_ViewModel
{
    /// <summary>
    /// View model to read and populate unsupported frequencies. 
    /// </summary>
    [Export(typeof(FrequencyErrorViewModel))]
    public class FrequencyErrorViewModel : Conductor<object>
    {
        /// <summary>
        /// To hold data.
        /// </summary>
        private DataTable _freqError;

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="errordata">error data.</param>
        public FrequencyErrorViewModel(List<string> errordata)
        {
            try
            {
                _freqError = new DataTable();
                GenerateError(errordata);
                DisplayName = "Unsupported Frequencies";
            }
            catch (Exception)
            {
                throw;
            }
          }

        /// <summary>
        /// To get and set the data.
        /// </summary>
        [System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public DataTable FreqError
        {
            get { return _freqError; }
           
            set
            {
                _freqError = value;
                NotifyOfPropertyChange(() => FreqError);
            }
        }

        /// <summary>
        /// Method to generate and populate error data with duplicate removal.
        /// </summary>
        /// <param name="errordata">error data list object.</param>
        private void GenerateError(List<string> errordata)
        {
            // The stream grows past its starting capacity if needed, so the size only saves
            // reallocations for large inputs.
            var ms = new System.IO.MemoryStream(3000000);
            using (StreamWriter sw = new StreamWriter(ms))
            {
                // Each line is written once, in first-seen order; with lines "a", "b", "a" only
                // "a" and "b" are written. List.Contains makes this quadratic in the number of
                // lines.
                ms.Position = 0;
                List<string> uniqueStr = new List<string>();

                // A null errordata list throws here; the constructor passes the exception on
                // unchanged.
                foreach (var stError in errordata)
                {
                    if (!uniqueStr.Contains(stError))
                    {
                        sw.WriteLine(stError);
                        uniqueStr.Add(stError);
                    }
                }
                // Flush must come before the reader is made, or buffered lines would be missing
                // from the stream it reads.
                sw.Flush();
                CsvReader _crCsvReader = new CsvReader(ms);
                // Writing the field directly skips NotifyOfPropertyChange, which does not matter
                // while this runs in the constructor before any binding exists.
                _freqError = _crCsvReader.ReadIntoDataTable();
                _crCsvReader.CleanSystem();
            }
        }
    }
}
