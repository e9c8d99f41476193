/*
 * Recent-file entry for a voice annunciation file that passes name, path and timestamps to the
 * base and keeps the caller's NumberOfILBCs count.
 */
using System;

namespace RPM2_View.HomeViewData
{
    public class VoiceAnnunciationFileData : RecentFileData
    {
        public VoiceAnnunciationFileData(string path, string name, DateTime created, DateTime modified, int numberOfILBCs)
            : base(path, name, created, modified)
        {
            NumberOfILBCs = numberOfILBCs;
        }
        public int NumberOfILBCs { get; set; }
    }
}
