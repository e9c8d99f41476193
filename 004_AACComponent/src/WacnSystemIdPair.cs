/*
 * Represents a network address made of a WACN and a System ID, or a single wildcard standing for
 * both, and parses license text into lists of such pairs. ParseWacnSystemIdPairs runs the
 * AvailableWacns pattern over the text. ParseMatchingPairs reads each WACN, ParseSystemIds handles
 * single IDs and wildcards, and ParseSystemIdRange expands a range into one pair per ID. Rejected
 * entries are logged and skipped rather than failing the parse. Equality, hashing and ordering
 * treat every wildcard as one value, which AreListsCompatible depends on when it intersects master
 * and distribution lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;

namespace AACComponent
{
    /// <summary>
    /// WacnSystemIdPair.CompareTo accepts any implementation of this interface, but its Equals only
    /// recognises WacnSystemIdPair instances.
    /// </summary>
    public interface IWacnSystemIdPair : IComparable
    {
        bool IsWildcard { get; }
        string SystemId { get; }
        ushort SystemIdValue { get; }
        string Wacn { get;  }
        uint WacnValue { get; }
    }

    public sealed class WacnSystemIdPair : IWacnSystemIdPair, IComparable
    {
        /// <summary>
        /// Matches one parenthesised entry: a WACN that is '*' or 0x plus 1 to 5 hex digits, a
        /// semicolon, then comma-separated System IDs that are '*', 0x plus 1 to 3 hex digits, or a
        /// range of two such values joined by '-', with an optional trailing semicolon. For
        /// example, "(0x12; 0x1, 0x5-0x7)" is one match whose SysID group captures "0x1" and
        /// "0x5-0x7".
        /// </summary>
        private readonly static Regex AvailableWacns = new Regex(
            @"(?<pair>\({1}(?<WACN>\*|0x{1}[a-fA-F0-9]{1,5})(?:\;{1}\ *){1}(?:(?<SysID>\*|0x{1}[a-fA-F0-9]{1,3}|0x{1}[a-fA-F0-9]{1,3}\-{1}0x{1}[a-fA-F0-9]{1,3})(?:\,{1}\ *){0,1})+\){1}(?:\;{1}\ *){0,1})",
            RegexOptions.Singleline |
            RegexOptions.CultureInvariant
            );

        /// <summary>
        /// Splits a captured range such as "0x5-0x7" into its min and max hex values.
        /// </summary>
        private readonly static Regex Range = new Regex(
            @"(?<min>0x{1}[a-fA-F0-9]{1,3})\-{1}(?<max>0x{1}[a-fA-F0-9]{1,3})",
            RegexOptions.Singleline |
            RegexOptions.CultureInvariant
            );

        /// <summary>
        /// Group names must match those spelled inside the two patterns above, or the Groups
        /// lookups return empty values.
        /// </summary>
        private readonly static string WACN = "WACN";
        private readonly static string SystemID = "SysID";
        private readonly static string Max = "max";
        private readonly static string Min = "min";
        /// <summary>
        /// The '0x' prefix is removed before each hex parse so only the digits are parsed.
        /// </summary>
        private readonly static string Wildcard = "*";
        private readonly static string HexIndicator = "0x";

        /// <summary>
        /// Builds the wildcard pair with '*' text and max-value numbers, so any two wildcards share
        /// the same field values and hash.
        /// </summary>
        public WacnSystemIdPair()
        {
            wildcard = true;
            wacn = systemId = Wildcard;
            wacnValue = uint.MaxValue;
            systemIdValue = ushort.MaxValue;
        }

        /// <summary>
        /// Leaves wildcard false; the text forms are upper-case, zero-padded hex, e.g. (0x12, 0x3)
        /// stores "00012" and "003".
        /// </summary>
        public WacnSystemIdPair(uint wacnValue, ushort systemIdValue)
        {
            this.wacnValue = wacnValue;
            wacn = this.wacnValue.ToString("X5");

            this.systemIdValue = systemIdValue;
            systemId = this.systemIdValue.ToString("X3");
        }

        /// <summary>
        /// Expects bare hex digits, like those the Wacn and SystemId properties return. Only two
        /// '*' values give a wildcard; a lone '*' with a hex partner reaches Parse, which throws,
        /// as it does on any other non-hex text.
        /// </summary>
        public static WacnSystemIdPair Create(string wacn, string systemId)
        {
            if (string.Compare(wacn, Wildcard, StringComparison.Ordinal) == 0 &&
                string.Compare(systemId, Wildcard, StringComparison.Ordinal) == 0)
            {
                return new WacnSystemIdPair();
            }
            else
            {
                uint w = uint.Parse(wacn, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                ushort s = ushort.Parse(systemId, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);

                return new WacnSystemIdPair(w, s);
            }
        }

        /// <summary>
        /// Returns false if either list is null. A non-empty master and an empty distribution are
        /// compatible only when the master holds a wildcard; two empty lists are compatible; an
        /// empty master with a non-empty distribution is not.
        /// </summary>
        public static bool AreListsCompatible(IList<IWacnSystemIdPair> master, IList<IWacnSystemIdPair> distribution)
        {
            bool isCompatible = false;

            if (master != null && distribution != null)
            {
                if (master.Count > 0 && distribution.Count > 0)
                {
                    // Every distribution pair must appear in the master. Example: master
                    // [(0x1,0x2),(0x1,0x3)] and distribution [(0x1,0x2)] intersect to 1 item,
                    // which equals the count of 1. Intersect yields distinct items, so a
                    // distribution that lists the same pair twice falls short and falls back to
                    // the wildcard check.
                    isCompatible = distribution.Intersect(master).Count() == distribution.Count;

                    if (!isCompatible)
                    {
                        //Check for a master wildcard, which will let any distribution succeed.
                        isCompatible = master.FirstOrDefault(x => x.IsWildcard) != null;
                    }
                }
                else if(distribution.Count == 0)
                {
                    //Check for a master wildcard, which will let any distribution succeed.  Otherwise, with no intersection, it's a failure.
                    if(master.Count == 0)
                    {
                        isCompatible = true;
                    }
                    else if(master.FirstOrDefault(x => x.IsWildcard) != null)
                    {
                        isCompatible = true;
                    }
                }
            }
            return isCompatible;
        }

        /// <summary>
        /// Returns 0 for null or non-pair input. Specific pairs order by WACN, then System ID.
        /// Because false sorts before true, a wildcard sorts after every specific pair.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            IWacnSystemIdPair input = obj as IWacnSystemIdPair;

            if (input != null)
            {
                if (!IsWildcard && !input.IsWildcard)
                {
                    result = wacnValue.CompareTo(input.WacnValue);
                    if (result == 0)
                    {
                        result = systemIdValue.CompareTo(input.SystemIdValue);
                    }
                }
                else
                {
                    // Will be 0 if both are wildcard, otherwise 1 or -1
                    result = IsWildcard.CompareTo(input.IsWildcard);
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the text forms, which the numeric constructor derives one-to-one from the
        /// values, so this agrees with the value-based GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool itIs = false;
            WacnSystemIdPair comparison = obj as WacnSystemIdPair;

            if (comparison != null)
            {
                if(wildcard)
                {
                    itIs = comparison.wildcard;
                }
                else
                {
                    itIs = !comparison.wildcard &&
                        wacn == comparison.wacn &&
                        systemId == comparison.systemId;
                }
            }
            return itIs;
        }

        /// <summary>
        /// Mixes the same fields that Equals effectively compares, and all wildcards share MaxValue
        /// numbers, so equal pairs hash alike, as Intersect and dictionary keys require.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;

                hash = hash * 29 + wildcard.GetHashCode();

                hash = hash * 29 + wacnValue.GetHashCode();

                hash = hash * 23 + systemIdValue.GetHashCode();

                return hash;
            }
        }

        public bool IsWildcard
        {
            get
            {
                return wildcard;
            }
        }

        /// <summary>
        /// Returns null when nothing matches at all, but an empty list when entries match yet every
        /// one is rejected; callers must handle both.
        /// </summary>
        public static IList<IWacnSystemIdPair> ParseWacnSystemIdPairs(string availableWacnsString)
        {
            IList<IWacnSystemIdPair> result = null;

            MatchCollection mc = AvailableWacns.Matches(availableWacnsString);

            if (mc.Count > 0)
            {
                result = WacnSystemIdPair.ParseMatchingPairs(mc);
            }
            return result;
        }

        private static IList<IWacnSystemIdPair> ParseMatchingPairs(MatchCollection matches)
        {
            IList<IWacnSystemIdPair> results = new List<IWacnSystemIdPair>();

            foreach (Match m in matches)
            {
                uint w = 0;

                if (m.Success)
                {
                    // For a '*' WACN the parse fails and w stays 0, yet the entry is still kept,
                    // with the wildcard flag deciding its treatment downstream.
                    bool isWildcard = string.Compare(m.Groups[WACN].Value, Wildcard, StringComparison.Ordinal) == 0;
                    string wacn = m.Groups[WACN].Value.Replace(HexIndicator, string.Empty);
                    if (!uint.TryParse(wacn, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out w) && !isWildcard)
                    {
                        WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring invalid WACN value '{0}'.", wacn),
                            EventLogEntryType.Warning);
                    }
                    else
                    {
                        // One capture per System ID item, so a single entry can yield many pairs.
                        foreach (var systemIds in m.Groups[SystemID].Captures)
                        {
                            ParseSystemIds(((Capture)systemIds).Value, isWildcard, w, results);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Accepts "*" only together with a '*' WACN, giving one wildcard pair. A numeric ID is
        /// rejected under a '*' WACN, and any item containing '-' is handed to the range parser.
        /// </summary>
        private static void ParseSystemIds(string input, bool wacnWildcard, uint wacn, IList<IWacnSystemIdPair> results)
        {
            if (input.IndexOf('-') == -1)
            {
                ushort s = 0;

                string systemId = input.Replace(HexIndicator, string.Empty);
                if (string.Compare(systemId, Wildcard, StringComparison.Ordinal) == 0)
                {
                    if(wacnWildcard)
                    {
                        results.Add(new WacnSystemIdPair());
                    }
                    else
                    {
                        WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring System ID wildcard that is not paired with a WACN wildcard.  WACN=0x{0}.", wacn.ToString("X")),
                        EventLogEntryType.Warning);
                    }
                }
                else if (!ushort.TryParse(systemId, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out s))
                {
                    WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring invalid System ID of '{0}'.", systemId),
                        EventLogEntryType.Warning);
                }
                else if(wacnWildcard)
                {
                    WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring WACN wildcard that is not paired with a System ID wildcard.  System ID={0}.", input),
                        EventLogEntryType.Warning);
                }
                else
                {
                    results.Add(new WacnSystemIdPair(wacn, s));
                }
            }
            else
            {
                ParseSystemIdRange(input, wacnWildcard, wacn, results);
            }
        }

        /// <summary>
        /// Ranges are refused under a '*' WACN, since a range needs a concrete WACN for each
        /// expanded pair.
        /// </summary>
        private static void ParseSystemIdRange(string input, bool wacnWildcard, uint wacn, IList<IWacnSystemIdPair> results)
        {
            if (wacnWildcard)
            {
                WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring WACN wildcard with system ID range '{0}'.", input),
                        EventLogEntryType.Warning);
            }
            else
            {
                Match m = Range.Match(input);

                if (!m.Success)
                {
                    WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring invalid System ID range '{0}'.", input),
                        EventLogEntryType.Warning);
                }
                else
                {
                    ushort min = 0;
                    ushort max = 0;

                    string t = m.Groups[Min].Value.Replace(HexIndicator, string.Empty);
                    if (!ushort.TryParse(t, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out min))
                    {
                        WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring invalid minimum System ID value '{0}'.", t),
                            EventLogEntryType.Warning);
                    }
                    else
                    {
                        t = m.Groups[Max].Value.Replace(HexIndicator, string.Empty);
                        if (!ushort.TryParse(t, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out max))
                        {
                            WriteLog(string.Format(CultureInfo.InvariantCulture, "Ignoring invalid maximum System ID value '{0}'.", t),
                                EventLogEntryType.Warning);
                        }
                        else
                        {
                            // Inclusive expansion: 0x5-0x7 adds IDs 5, 6 and 7. With at most 3 hex
                            // digits, max is at most 0xFFF, so the ushort increment cannot wrap.
                            if (min <= max)
                            {
                                while (min <= max)
                                {
                                    results.Add(new WacnSystemIdPair(wacn, min++));
                                }
                            }
                            else
                            {
                                // A reversed range is expanded from max upward: 0x7-0x5 adds 5, 6
                                // and 7, then max reaches 8 and the loop stops, giving the same
                                // list as 0x5-0x7.
                                while (min >= max)
                                {
                                    results.Add(new WacnSystemIdPair(wacn, max++));
                                }
                            }
                        }
                    }
                }
            }
        }

        public string SystemId
        {
            get
            {
                return systemId;
            }
        }

        public ushort SystemIdValue
        {
            get
            {
                return systemIdValue;
            }
        }

        /// <summary>
        /// A specific pair prints as "0x00012, 0x003"; a wildcard has no prefix and prints as "*,
        /// *".
        /// </summary>
        public override string ToString()
        {
            string hexPrefix = wildcard ? string.Empty : "0x";
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}, {0}{2}", hexPrefix, wacn, systemId);
        }

        public string Wacn
        {
            get
            {
                return wacn;
            }
        }

        public uint WacnValue
        {
            get
            {
                return wacnValue;
            }
        }

        /// <summary>
        /// Sends parse warnings to the Windows event log; a failed write is ignored so the
        /// remaining entries still get parsed.
        /// </summary>
        private static void WriteLog(string message, EventLogEntryType type)
        {
            try
            {
                // Seems to be problems getting legit log writing without admin, so just swallow any exceptions.
                EventLog.WriteEntry("BrilaLia AAC", message, type);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Text and numeric forms are kept side by side: the numeric constructor derives the text
        /// from the numbers, and the wildcard constructor sets '*' and the max values.
        /// </summary>
        private string systemId;
        private ushort systemIdValue;
        private bool wildcard;
        private string wacn;
        private uint wacnValue;
    }
}
