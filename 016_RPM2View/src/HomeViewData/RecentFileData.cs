/*
 * Base record for a listed file that keeps its name, its path and its created and modified times,
 * all as strings ready for display.
 */
using System;

namespace RPM2_View.HomeViewData
{
    public class RecentFileData
    {
        public RecentFileData(string path, string name)
        {
            DPath = name;
            Name = path;
        }
        public RecentFileData(string path, string name, DateTime created, DateTime modified)
        {
            DPath = name;
            Name = path;
            // Times are stored pre-formatted as short date, two spaces, then short time in the
            // current culture; the two-argument constructor leaves both null.
            Created = created.ToShortDateString() + "  " + created.ToShortTimeString();
            Modified = modified.ToShortDateString() + "  " + modified.ToShortTimeString();
        }
        public string Name { get; set; }
        public string Created { get; set; }
        public string Modified { get; set; }
        public string DPath { get; set; }
    }
}
