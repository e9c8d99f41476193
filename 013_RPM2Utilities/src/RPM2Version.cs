/*
 * Parses a version string into Major, Release and Minor and orders two versions by those three
 * parts. GetVersion threads a single index through FindMajor, FindRelease and FindMinor, and each
 * one starts where the previous one stopped. A default instance holds -1, -1 and an empty release,
 * which IsValid reports as invalid.
 */
using System;

namespace RPM2_Utilities
{
    public class RPM2Version
    {
        public RPM2Version()
        {
            Major = -1;
            Minor = -1;
            Release = String.Empty;
        }

        public int Major { get; private set; }

        public String Release { get; private set; }

        public int Minor { get; private set; }

        public bool IsValid { get { return ((Major != -1) && (Minor != -1) && (!String.IsNullOrEmpty(Release))); } }

        public static RPM2Version GetVersion(String version)
        {
            if (String.IsNullOrEmpty(version))
            {
                return null;
            }

            RPM2Version result = new RPM2Version();
            int index = 1;
            // Start at 1 to skip over the 'L' or 'l'.
            result.Major = FindMajor(ref index, version);
            result.Release = FindRelease(ref index, version);
            result.Minor = FindMinor(version, index);
            return result;
        }

        /// <summary>
        /// Compares Major first, then Release as a string, then Minor, which counts only when both
        /// earlier parts are equal. For example, 5/B/1 &gt;= 5/A/9 is true because release B sorts
        /// after A.
        /// </summary>
        public static bool operator >= (RPM2Version first, RPM2Version second)
        {
            bool result = false;
            if(first.Major > second.Major)
            {
                result = true; 
            }
            else if((first.Major == second.Major) && (first.Release.CompareTo(second.Release) > 0))
            {
                result = true;
            }
            else if((first.Major == second.Major) && (first.Release == second.Release) && (first.Minor >= second.Minor))
            {
                result = true; 
            }
            return result;
        }

        public static bool operator <= (RPM2Version first, RPM2Version second)
        {
            return (second >= first);
        }

        /// <summary>
        /// int.TryParse writes 0 on failure, so an empty or non-numeric tail gives Minor 0, not -1.
        /// </summary>
        private static int FindMinor(String version, int i)
        {
            int result = -1; 
            int.TryParse(version.Substring(i, version.Length - i), out result);
            return result;
        }

        /// <summary>
        /// Collects the run from indx up to the next digit and leaves indx on that digit. When no
        /// later digit exists it returns an empty string and indx ends at the string's end.
        /// </summary>
        private static String FindRelease(ref int indx, string version)
        {
            int start = indx;
            while (indx < version.Length)
            {
                if(Char.IsDigit(version, indx))
                {
                    return version.Substring(start, indx - start);
                }
                ++indx;
            }
            return string.Empty;
        }

        /// <summary>
        /// Scans for the first letter whose preceding text parses as an int and leaves indx on that
        /// letter. For "L5X3" it stops at X with Major 5. When no such letter exists it returns -1
        /// and indx ends at the string's end.
        /// </summary>
        private static int FindMajor(ref int indx, String version)
        {
            int start = indx;
            while(indx < version.Length)
            {
                if(Char.IsLetter(version, indx))
                {
                    int result = -1;
                    if (int.TryParse(version.Substring(start, indx - start), out result))
                    {
                        return result;
                    }
                }
                ++indx;
            }
            return -1;
        }
    }
}
