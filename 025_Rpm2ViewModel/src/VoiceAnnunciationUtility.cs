using System;
using System.Collections.Generic;
using System.IO;
using VAUtil = VoiceAnnunciationUtilities;
using RPM2_Utilities;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class VoiceAnnunciationUtility:RPM2_Utilities.IVoiceAnnunciationUtility
    {
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static string FilePath;
        private static VoiceAnnunciationUtility instance = null;
        private static ObservableCollection<VAUtil.VoiceDataProgramInfo> _audioFiles = null;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public static ObservableCollection<VAUtil.VoiceDataProgramInfo> AudioFiles
        {
            get { return _audioFiles; }
            set { _audioFiles = value; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<VAUtil.VoiceDataProgramInfo> IAudioFiles
        {
            // Returns the same static list as AudioFiles, so every instance sees it. It is null
            // until AudioFiles is set.
            get { return _audioFiles; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public static VoiceAnnunciationUtility Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VoiceAnnunciationUtility();
                }
                return instance;
            }
        }

        /// <summary>True when the configuration file's CRC matches its list of clips.</summary>
        public static bool ValidateCRCValueFromAudioConfig(string configFile)
        {
            return VAUtil.CommonUtils.ValidateCRCValueFromAudioConfig(configFile);
        }

        /// <summary>
        /// Fills AudioFiles with the clips the configuration file at FilePath lists in its
        /// AUDIOFILES_START section (index#name); no file gives an empty list.
        /// </summary>
        public static void LoadAudioFiles()
        {
            var files = new ObservableCollection<VAUtil.VoiceDataProgramInfo>();
            Dictionary<String, String> clips;
            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath) && Read(FilePath).TryGetValue("AUDIOFILES_START", out clips))
            {
                foreach (KeyValuePair<String, String> clip in clips)
                {
                    files.Add(new VAUtil.VoiceDataProgramInfo { Index = Convert.ToInt32(clip.Key), Name = clip.Value, FilePath = Path.GetDirectoryName(FilePath) });
                }
            }
            AudioFiles = files;
        }

        /// <summary>The CRC the configuration file stores (CRC_START section), or "" when it has none.</summary>
        public static string GetCRCKey(string configFile)
        {
            Dictionary<String, String> crc;
            if (!string.IsNullOrEmpty(configFile) && File.Exists(configFile) && Read(configFile).TryGetValue("CRC_START", out crc) && crc.ContainsKey("CRC"))
            {
                return crc["CRC"];
            }
            return string.Empty;
        }

        private static Dictionary<String, Dictionary<String, String>> Read(string configFile)
        {
            using (StreamReader reader = new StreamReader(configFile))
            {
                return load(reader);
            }
        }

        private static Dictionary<String, Dictionary<String, String>> load(StreamReader reader)
        {
            Dictionary<String, Dictionary<String, String>> d = new Dictionary<string, Dictionary<string, string>>();
            // An empty reader yields an empty dictionary.
            if (reader.Peek() != -1)
            {
                String line;
                // Process the file -- ignore lines that are not part of a 
                // section or else key value pairs within each section
                // [section name]
                // key#value pair
                // 
                String current_section = null;
                do
                {
                    line = reader.ReadLine();
                    // ReadLine runs only after Peek reports more input, so line is not null here.
                    line = line.Trim(); // trim leading and trailing spaces

                    if (line.Length > 0)
                    {
                        // Each non-blank line is either a [section name] or a key#value pair
                        if (current_section != null)
                        {
                            // Pairs are tested before headings, so inside a section "[a#b]"
                            // becomes key "[a" with value "b]". Lines before the first heading are
                            // never stored.
                            int idx = line.IndexOf('#');
                            // Only the first '#' splits the line, so "a#b#c" gives key "a" and
                            // value "b#c". A line with '#' first or last falls through to the
                            // heading test.
                            if (idx > 0 && idx<(line.Length-1))
                            {
                                // the # cannot be the first or last character on the line
                                // Got a key/value pair
                                String key = line.Substring(0, idx).TrimEnd(' ');
                                String value = line.Substring(idx + 1, line.Length - idx - 1).TrimStart(' ');
                                // A repeated key in the same section keeps the last value.
                                if (d[current_section].ContainsKey(key))
                                {
                                    // duplicate mapping
                                    d[current_section][key] = value;
                                }
                                else
                                {
                                    d[current_section].Add(key, value);
                                }
                                continue;
                            }
                        }
                        // At least one character must sit between the brackets, yet "[ ]" still
                        // yields an empty section name after trimming.
                        if (line.Length > 2 && line[0] == '[' && line[line.Length - 1] == ']')
                        {
                            // Got a [section name] line
                            current_section = line.Substring(1, line.Length - 2).Trim();
                            // A repeated heading reopens the existing section, so its pairs merge.
                            if (!d.ContainsKey(current_section))
                            {
                                d.Add(current_section, new Dictionary<string, string>());
                            }
                        }
                        // else ignore this line
                    }
                } while (reader.Peek() != -1);
            }
            return d;
        }
    }
}
