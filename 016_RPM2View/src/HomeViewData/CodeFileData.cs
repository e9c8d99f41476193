/*
 * Recent-file entry for a code file that keeps a code type string beside the base name and path,
 * with no dates set.
 */
using System;

namespace RPM2_View.HomeViewData
{
    internal class CodeFileData : RecentFileData
    {
        public CodeFileData(string path, string name, string codeType)
            : base(path, name)
        {
            Type = codeType;
        }

        public string Type { get; set; }
    }
}
