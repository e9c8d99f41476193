using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RPM2_Utilities
{
    /// <summary>
    /// Option lists for tone encoding. Description attributes supply the display text and the sort
    /// keys used by EnumDescComparer, and the member name is used when a value has none.
    /// </summary>
    public class ToneEncodeOption
    {
        public enum SystemBasedTrigger
        {
            PTT=0,
            ENCODE1 = 1, 
            ENCODE2 =2,
            HOOKSWITCH = 3,
            /// <summary>
            /// The spaced text is what gets shown and sorted, not the member name.
            /// </summary>
            [Description("ALT HOOKSWITCH")]
            ALTHOOKSWITH = 4,
            EMERGENCY = 5,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            AliasCallId = 6,
            All = 7,
            AmbientNoise = 8,
            DisableStateOutput = 9,
            None = 10,
            SiteId = 11,
        }

        public enum ToneBasedOn
        {
            [Description("TRIGGER")]
            TRIGGER,
            [Description("SYSTEM")]
            SYSTEM,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            [Description("Antenna")] Antenna = 2,
            [Description("External")] External = 3,
            [Description("Tone")] Tone = 4,
            [Description("Two Tone Seq")] TwoToneSeq = 5,
        }

       public enum ToneEncodeDefaults
       {
           [Description("0.00")]
           DoubleZero,
           [Description("0")]
           Zero,
           [Description("1050")]
           One050,
           [Description("1000")]
           Thousand,
           [Description(".00")]
           DotDoubeZero,
           [Description("10")]
           Ten,
           [Description("2110")]
           Two110,
           [Description("100")]
           Hundred,
           [Description("50")]
           Fifty,
           // Names the other parts use for this enum (aliases of the members above, or new members).
           [Description("Decimal Point With Zero")] DecimalPointWithZero = 9,
           [Description("Default Dtmf Inter Digit Delay")] DefaultDtmfInterDigitDelay = 10,
           [Description("Default Frequency")] DefaultFrequency = 11,
           [Description("Default Tone Inter Digit Delay")] DefaultToneInterDigitDelay = 12,
           [Description("Default Tone Length")] DefaultToneLength = 13,
           [Description("End Delay Defaul")] EndDelayDefaul = 14,
           [Description("Inter Digit Delay Default")] InterDigitDelayDefault = 15,
           [Description("Repeat Tone Defaul")] RepeatToneDefaul = 16,
           [Description("Selective Default First Tone")] SelectiveDefaultFirstTone = 17,
           [Description("Selective Default Subsequent Tone")] SelectiveDefaultSubsequentTone = 18,
           [Description("Start Delay Defaul")] StartDelayDefaul = 19,
           [Description("Tone Frequency Default")] ToneFrequencyDefault = 20,
           [Description("Tone Length Default")] ToneLengthDefault = 21,
           [Description("Tone Two Digit")] ToneTwoDigit = 22,
        
       }

       public enum EncodingTrigger
        {
            ///<summary>
            ///PTT
            ///</summary>
            PTT,

            ///<summary>
            ///Encode1
            ///</summary>
            ENCODE1,

            ///<summary>
            ///Encode 2
            ///</summary>
            ENCODE2,

            /// <summary>
            /// Hookswitch
            /// </summary>
            HOOKSW,

            /// <summary>
            /// Alt.Hookswitch
            /// </summary>
            ALTHOOKSW,

            /// <summary>
            /// Emergency
            /// </summary>
            EMERGENCY,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            Always = 6,
            Momentary = 7,
            None = 8,
            PL_RX = 9,
            PTT_Dev = 10,
            TX_Over = 11,
            UnaryCompressor = 12,
        }

        public enum EncodeType
        {
            /// <summary>
            /// T99 Encode
            /// </summary>
            [Description("T99 ENCODE")]
            T99ENCODE = 0,

            /// <summary>
            /// Generic
            /// </summary>
            [Description("GENERIC")]
            GENERIC = 1,

            /// <summary>
            /// 5/1 Encode
            /// </summary>
            [Description("5/1 ENCODE")]
            FIVEBAR1ENCODE = 2,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            [Description("5/1 ENCODE")] FiveBarOne = FIVEBAR1ENCODE,
            [Description("T99 ENCODE")] T99_Encode = T99ENCODE,
            [Description("Continuous")] Continuous = 3,
            [Description("DCTS")] DCTS = 4,
            [Description("DTMF")] DTMF = 5,
            [Description("No Encode")] NoEncode = 6,
            [Description("Selective")] Selective = 7,
            [Description("SRTPS")] SRTPS = 8,
            [Description("Toggle")] Toggle = 9,
            [Description("Tone16")] Tone16 = 10,
            [Description("Two Tone A")] TwoToneA = 11,
        }

        public enum SequenceFields
        {
            /// <summary>
            /// Encode Type
            /// </summary>
            [Description("Encode Type")]
            EncodeType = 0,

            /// <summary>
            /// Encoding Trigger
            /// </summary>
            [Description("Encoding Trigger")]
            EncodingTrigger = 1,

            /// <summary>
            /// Trigger Polarity
            /// </summary>
            [Description("Trigger Polarity")]
            TriggerPolarity = 2,

            /// <summary>
            /// Start Delay
            /// </summary>
            [Description("Start Delay")]
            StartDelay = 3,

            /// <summary>
            /// End Delay
            /// </summary>
            [Description("End Delay")]
            EndDelay = 4,

            /// <summary>
            /// Repeat Tone
            /// </summary>
            [Description("Repeat Tone")]
            RepeatTone = 5,

            /// <summary>
            /// Audible At Transmit
            /// </summary>
            [Description("Audible At Transmit")]
            AudibleAtTransmit = 6
        }

        public enum FrequencyFields
        {
            // Tone Number
            [Description("Tone Number")]
            ToneNumber = 0,
 
            // Tone Frequency
            [Description("Tone Frequency")]
            ToneFrequency = 1,

            // Tone Length
            [Description("Tone Length")] 
            ToneLength = 2,

            [Description("Interdigit Delay")]
            InterDigitDelay = 3,

            /// <summary>
            /// Has no Description, so it is shown and sorted as "InComplete".
            /// </summary>
            InComplete = 4
        }

        public enum TriggerPolarity
        {
            [Description("PRESS")] 
            PRESS = 0,
            [Description("RELEASE")] 
            RELEASE = 1,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            [Description("Active")] Active = 2,
            [Description("Active High")] ActiveHigh = 3,
            [Description("Inactive")] Inactive = 4,
            [Description("Negative")] Negative = 5,
        }

        // Tone Sequence
        public enum ToneSequence // A or B 
        {   /// <summary>
            /// Tone Sequnece Zero
            /// </summary>
            A = 0, 
            /// <summary>
            /// Tone Sequence One
            /// </summary>
            B = 1,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            Sequence1 = 2,
            Sequence2 = 3, 
        }

        /// <summary>
        /// Values come in Enum.GetValues order, which is ascending by underlying value. Distinct
        /// drops the repeats that GetValues returns when members share a value. The int loop
        /// variable makes an enum with a non-int underlying type throw InvalidCastException.
        /// </summary>
        public static IEnumerable<T> EnumToList<T>()
        {
            Type enumType = typeof(T);

            // Can't use generic type constraints on value types,
            // so have to do check like this
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);

            List<T> enumValList = new List<T>(enumValArray.Length);

            foreach (int val in enumValArray)
            {
                // Round-trips through the number string to get a typed T from the boxed value.
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }
            return enumValList.Distinct();
        }

        /// <summary>
        /// Sorts by description before Distinct, which keeps the sorted first-occurrence order.
        /// </summary>
        public static IEnumerable<T> EnumToListSortAscending<T>()
        {
            Type enumType = typeof(T);

            // Can't use generic type constraints on value types,
            // so have to do check like this
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);

            List<T> enumValList = new List<T>(enumValArray.Length);

            foreach (int val in enumValArray)
            {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }

            EnumDescComparer<T> c = new EnumDescComparer<T>();
            enumValList.Sort(c);

            return enumValList.Distinct();
        }

    }

    /// <summary>
    /// Orders enum values by Description or name, lower-cased with the current culture, using
    /// natural ordering. For a non-enum T it always returns -1.
    /// </summary>
    public class EnumDescComparer<T> : IComparer<T>
    {
        public int Compare(T enum1, T enum2)
        {
            if (typeof(T).IsEnum)
            {

                // Both values must be named members. For any other value ToString gives a number,
                // GetField returns null and this line throws.
                var attr1 = (DescriptionAttribute[])enum1.GetType().
                   GetField(enum1.ToString()).
                   GetCustomAttributes(typeof(DescriptionAttribute), false);
                string type1 = enum1.ToString();
                if (attr1.Length > 0)
                    type1 = attr1[0].Description;

                var attr2 = (DescriptionAttribute[])enum2.GetType().
                   GetField(enum2.ToString()).
                   GetCustomAttributes(typeof(DescriptionAttribute), false);
                string type2 = enum2.ToString();
                if (attr2.Length > 0)
                    type2 = attr2[0].Description;


                return AlphaNumericSort(type1.ToLower(), type2.ToLower());
            }
            return -1;
        }

        /// <summary>
        /// Splits each string into alternating runs of digits and non-digits and compares them
        /// pairwise. Digit runs compare as integers and other runs with culture-sensitive
        /// CompareTo, so "tone2" sorts before "tone10". A null on either side compares as equal.
        /// </summary>
        public int AlphaNumericSort(String s1, String s2)
        {
            if (s1 == null || s2 == null)
                return 0;
            int thisMarker = 0;
            int thatMarker = 0;

            while ((thisMarker < s1.Length) && (thatMarker < s2.Length))
            {
                char thisCh = s1[thisMarker];
                char thatCh = s2[thatMarker];

                StringBuilder thisChunk = new StringBuilder();
                StringBuilder thatChunk = new StringBuilder();

                // Get the next chunk from this string.
                do
                {
                    thisChunk.Append(thisCh);
                    thisMarker++;

                    if (thisMarker < s1.Length)
                    {
                        thisCh = s1[thisMarker];
                    }
                }
                while (thisMarker < s1.Length && (Char.IsDigit(thisCh) == Char.IsDigit(thisChunk[0])));

                // Get the next chunk from that string.
                do
                {
                    thatChunk.Append(thatCh);
                    thatMarker++;

                    if (thatMarker < s2.Length)
                    {
                        thatCh = s2[thatMarker];
                    }
                }
                while (thatMarker < s2.Length && (Char.IsDigit(thatCh) == Char.IsDigit(thatChunk[0])));


                // Apply Comparison algorithm now

               string resThisChunk =new string(thisChunk.ToString().ToCharArray());
               string resThatChunk = new string(thatChunk.ToString().ToCharArray());
               int compareResult;
                if (Char.IsDigit(thisChunk[0]) && Char.IsDigit(thatChunk[0]))
                {
                    // Each digit run must fit in Int32, otherwise Convert.ToInt32 throws
                    // OverflowException.
                    int convert1 = Convert.ToInt32(resThisChunk);
                    int convert2 = Convert.ToInt32(resThatChunk);
                    compareResult = convert1.CompareTo(convert2);
                }

                else
                    compareResult = resThisChunk.CompareTo(resThatChunk);

                if (compareResult != 0)
                    return compareResult;
            }
            // When all paired runs are equal, the shorter string sorts first. "1" versus "01"
            // compares 1 with 1, then the lengths give -1.
            return s1.Length - s2.Length;
        }


    }
}
