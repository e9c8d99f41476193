/*
 * Recent-file entry for a personality file that passes name, path and both timestamps to the base
 * and keeps an incomplete flag.
 */
using System;

namespace RPM2_View.HomeViewData
{
    internal class PersonalityFileData: RecentFileData
    {
        public PersonalityFileData(string path, string name, DateTime created, DateTime modified, bool incomplete)
            : base(path, name, created, modified)
        {
            InComplete = incomplete;
        }
        public bool InComplete { get; set; }
    }
}
