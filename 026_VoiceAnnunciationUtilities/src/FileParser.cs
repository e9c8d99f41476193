using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// INI-style file: "[SECTION]" lines open a section, "key#value" lines fill it (the layout
    /// VoiceAnnunciationUtility reads). Sections and keys keep file order (the VA configuration
    /// CRC is computed over entries in that order). A line splits at its first '#'.
    /// </summary>
    public class FileParser
    {
        public Dictionary<string, Dictionary<string, string>> Sections { get; } = new Dictionary<string, Dictionary<string, string>>();

        public FileParser()
        {
        }

        public FileParser(string path)
        {
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    if (!Sections.TryGetValue(name, out current))
                    {
                        Sections.Add(name, current = new Dictionary<string, string>());
                    }
                }
                else if (current != null && line.IndexOf('#') > 0)
                {
                    int eq = line.IndexOf('#');
                    current[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
        }

        /// <summary>Writes every section as "[NAME]" followed by its "key#value" lines.</summary>
        public void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in Sections)
            {
                sb.Append('[').Append(section.Key).Append("]\r\n");
                foreach (KeyValuePair<string, string> entry in section.Value)
                {
                    sb.Append(entry.Key).Append('#').Append(entry.Value).Append("\r\n");
                }
            }
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }
    }
}
