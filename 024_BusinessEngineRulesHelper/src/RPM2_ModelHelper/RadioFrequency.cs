/*
 * Represents a transmit band and a receive band, each stored as a uint low and high edge. It
 * parses dash-separated text, builds a display string and runs inclusive range checks. The string
 * constructors parse through Translate.ConvertvaluetolocalCulture and Convert.ToDecimal, the
 * four-uint constructor takes the edges directly, and the empty one leaves them at zero. Every
 * constructor sets the instance enabled. The Dbl properties and the double overloads work on the
 * stored value divided by one million, while the uint overloads and IsInRange compare stored
 * values directly.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

using System;
using System.Runtime.InteropServices;

using BusinessEngineRules_Helper;

namespace RPM2_ModelHelper
{
    public class RadioFrequency : IRadioFrequency
    {
        public static uint m_FREQ_MODIFIER = 1_000_000 ;
        private uint m_txlow;
        private uint m_txhigh;
        private uint m_rxlow;
        private uint m_rxhigh;
        private bool _isEnabled;


        /// <summary>
        /// Expects each argument as "low-high". Text without a '-' splits into one element, so
        /// index 1 throws IndexOutOfRangeException, which the catch rethrows unchanged. Values are
        /// stored without scaling. Convert.ToInt64 rounds the decimal to the nearest integer with
        /// halves going to even, so 136.5 is stored as 136 and 137.5 as 138.
        /// </summary>
        public RadioFrequency(string txbandSplit, string rxbandSplit)
        {
            _isEnabled = true;
            try
            {
                string[] txsplit = txbandSplit.Split(new char[] { '-' });
                string[] rxsplit = rxbandSplit.Split(new char[] { '-' });

                decimal txlowdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(txsplit[0].Trim()));
                m_txlow = (uint)System.Convert.ToInt64(txlowdeci);

                decimal txhighdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(txsplit[1].Trim()));
                m_txhigh = (uint)System.Convert.ToInt64(txhighdeci);

                decimal rxlowdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(rxsplit[0].Trim()));
                m_rxlow = (uint)System.Convert.ToInt64(rxlowdeci);

                decimal rxhighdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(rxsplit[1].Trim()));
                m_rxhigh = (uint)System.Convert.ToInt64(rxhighdeci);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the four edges from parts 2 to 5 of one dash-separated string and ignores parts 0
        /// and 1, so the text needs at least six parts. For example, "a-b-136-174-150-170" stores
        /// tx 136-174 and rx 150-170.
        /// </summary>
        public RadioFrequency(string bandSplit)
        {
            _isEnabled = true;
            try
            { 
                string[] split = bandSplit.Split(new char[] { '-' });
                decimal txlowdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(split[2].Trim()));
                m_txlow = (uint)System.Convert.ToInt64(txlowdeci);

                decimal txhighdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(split[3].Trim()));
                m_txhigh = (uint)System.Convert.ToInt64(txhighdeci);

                decimal rxlowdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(split[4].Trim()));
                m_rxlow = (uint)System.Convert.ToInt64(rxlowdeci);

                decimal rxhighdeci = System.Convert.ToDecimal(Translate.ConvertvaluetolocalCulture(split[5].Trim()));
                m_rxhigh = (uint)System.Convert.ToInt64(rxhighdeci);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The arguments come in low-high order, tx first and then rx. IsInRange, by contrast,
        /// takes high before low.
        /// </summary>
        public RadioFrequency(uint _txlow, uint _txhigh, uint _rxlow, uint _rxhigh)
        {
            _isEnabled = true;
            m_txlow = _txlow;
            m_rxlow = _rxlow;
            m_txhigh = _txhigh;
            m_rxhigh = _rxhigh;
        }

        public RadioFrequency()
        {
            _isEnabled = true;
        }

        public uint TxLow
        {
            get { return m_txlow; }
            set { m_txlow = value; }
        }

        public uint TxHigh
        {
            get { return m_txhigh; }
            set { m_txhigh = value; }
        }

        public uint RxLow
        {
            get { return m_rxlow; }
            set { m_rxlow = value; }
        }

        public uint RxHigh
        {
            get { return m_rxhigh; }
            set { m_rxhigh = value; }
        }
        // The interface holds the edges as ulong; they are stored here as uint.
        ulong IRadioFrequency.TxLow { get { return m_txlow; } set { m_txlow = (uint)value; } }
        ulong IRadioFrequency.TxHigh { get { return m_txhigh; } set { m_txhigh = (uint)value; } }
        ulong IRadioFrequency.RxLow { get { return m_rxlow; } set { m_rxlow = (uint)value; } }
        ulong IRadioFrequency.RxHigh { get { return m_rxhigh; } set { m_rxhigh = (uint)value; } }
        public double TxLowDbl { get { return m_txlow / 1_000000.0; } }
        public double TxHighDbl { get { return m_txhigh / 1_000000.0; } }
        public double RxLowDbl { get { return m_rxlow / 1_000000.0; } }
        public double RxHighDbl { get { return m_rxhigh / 1_000000.0; } }
        /// <summary>
        /// MarshalAs U1 passes the flag across interop as a single byte rather than the default
        /// four-byte BOOL.
        /// </summary>
        public bool IsEnabled { [return: MarshalAs(UnmanagedType.U1)] get { return _isEnabled; } [param: MarshalAs(UnmanagedType.U1)] set { _isEnabled = value; } }
        /// <summary>
        /// Cuts each edge to whole millions by integer division. It then shows the lower of the two
        /// lows and the higher of the two highs, each followed by ".00000", and adds one leading
        /// zero when the low is under 100. Example: tx 136_500_000-174_000_000 and rx
        /// 150_000_000-170_000_000 give "136.00000 - 174.00000"; a low of 30 gives "030.00000 - …".
        /// </summary>
        public string DisplayBandSplit
        {
            get
            {
                uint txl = m_txlow / 1_000000;
                uint rxl = m_rxlow / 1_000000; ;
                double low = (txl > rxl) ? rxl : txl;
                uint txh = m_txhigh / 1_000000;
                uint rxh = m_rxhigh / 1_000000;
                double high = (txh > rxh) ? txh : rxh;
                if ((int)(low / 100) > 0)
                {
                    return string.Format("{0}.00000 - {1}.00000", low, high);
                }
                else
                {
                    return string.Format("0{0}.00000 - {1}.00000", low, high);
                }
            }
        }

        public string FormattedString
        {
            get
            {
                string.Format("%9.5f-%9.5f %9.5f-%9.5f", m_txlow, m_txhigh, m_rxlow, m_rxhigh);

                return null;
            }
        }
        /// <summary>
        /// Returns true when both given ranges lie inside the stored ones, edges included. With
        /// stored tx 100-200, txhigh 200 with txlow 100 passes, but txlow 99 fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInRange(uint txhigh, uint txlow, uint rxhigh, uint rxlow)
        {
            return (txhigh <= m_txhigh && txlow >= m_txlow && rxhigh <= m_rxhigh && rxlow >= m_rxlow) ? true : false;
        }

        /// <summary>
        /// Compares a value given in millions against the stored edges divided by one million,
        /// inclusive. Stored 136_000_000-174_000_000 accepts both 136.0 and 174.0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsTxFreqInRange(double freq)
        {
            return (freq <= (m_txhigh / 1_000000.0) && freq >= (m_txlow / 1_000000.0)) ? true : false;
        }
        /// <summary>
        /// Raw-unit form of the double overload: compares against the stored edges directly,
        /// inclusive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsTxFreqInRange(uint freq)
        {
            return (freq <= (m_txhigh) && freq >= (m_txlow)) ? true : false;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRxFreqInRange(double freq)
        {
            return (freq <= (m_rxhigh / 1_000000.0) && freq >= (m_rxlow / 1_000000.0)) ? true : false;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRxFreqInRange(uint freq)
        {
            return (freq <= (m_rxhigh) && freq >= (m_rxlow)) ? true : false;
        }

    }
}
