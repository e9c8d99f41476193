using System.Collections.Generic;
using System.Globalization;

namespace RPM2_ViewModel
{
    public partial class PersonalitySynopsisViewModel
    {
        /// <summary>
        /// Rebuilds FreqBands: one range per band of the effective band split ("136.00000 -
        /// 174.00000", MHz), holding the unique frequencies inside it with where each is used.
        /// Call PrepareUniqueFrequencyCollection first.
        /// </summary>
        public void PrepareFreqBandCollection()
        {
            _freqBands = new List<FrequencyRange>();
            foreach (string band in EffectiveBandSplit)
            {
                string[] lh = band.Split('-');
                double low, high;
                if (lh.Length != 2 || !double.TryParse(lh[0], NumberStyles.Float, CultureInfo.InvariantCulture, out low) || !double.TryParse(lh[1], NumberStyles.Float, CultureInfo.InvariantCulture, out high))
                    continue;
                FrequencyRange range = new FrequencyRange(low, high);
                foreach (KeyValuePair<double, List<string>> freq in _uniqueObjectCollection)
                {
                    if (freq.Key >= low && freq.Key <= high)
                        range.Data.Add(freq.Key, freq.Value);
                }
                _freqBands.Add(range);
            }
        }
    }
}
