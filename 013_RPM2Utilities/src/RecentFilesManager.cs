/*
 * Keeps a most-recently-used list of files for each FileType and persists all lists as one XML
 * file through DataContractSerializer. Each RecentFile keeps its entries newest first and trims
 * them to MaxFilesCount after each Add or AddRange. RecentFilesManager routes every request to the
 * list for the given type, creates that list on first use and, unless a caller passes false,
 * writes the whole set back to disk. Load merges a saved file into the lists already present. For
 * files written before Version_2, it also turns plain path strings into typed entries.
 */
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace RPM2_Utilities
{
    /// <summary>
    /// DataContractSerializer builds instances without running a constructor, so a deserialized
    /// MRUFiles or Files is null when its element is missing from the XML.
    /// </summary>
    [DataContract(Name = "RecentFile", Namespace = "")]
    class RecentFile
    {
        /// <summary>
        /// EmitDefaultValue false leaves a zero count out when saving, and a missing element reads
        /// back as 0.
        /// </summary>
        [DataMember(Name = "MaxFilesCount", EmitDefaultValue = false)]
        internal int MaxFilesCount { get; set; }

        [DataMember(Name = "MRUFiles", EmitDefaultValue = false)]
        internal List<MRUFileData> MRUFiles { get; private set; }

        /// <summary>
        /// Holds paths in the pre-Version_2 format and is read only by Upgrade. Nothing here adds
        /// to it, so saved files carry an empty list.
        /// </summary>
        [DataMember(Name = "Files", EmitDefaultValue = false)]
        List<string> Files { get; set; }
       
        internal RecentFile()
        {
            MaxFilesCount = 10;
            MRUFiles = new List<MRUFileData>();
            Files=new List<string>();
        }

        /// <summary>
        /// Copies the count and creates a new list holding the same MRUFileData objects, and
        /// accepts a null source list. Legacy Files are not carried over, and the copy is not
        /// trimmed.
        /// </summary>
        internal RecentFile(RecentFile source)
        {
            MaxFilesCount = source.MaxFilesCount;
            if(source.MRUFiles == null)
            {
                MRUFiles = new List<MRUFileData>();
            }
            else
            {
                MRUFiles = new List<MRUFileData>(source.MRUFiles);
            }
            Files = new List<string>();
        }

        internal int IsExisting(string filePath)
        {
            for(int i=0;i<MRUFiles.Count;++i)
            {
                if(MRUFiles[i].FileName.Equals(filePath,StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Null entries and empty names are ignored. The new entry goes to index 0 and the oldest
        /// falls off. For example, with MaxFilesCount 10 and ten entries, adding an eleventh drops
        /// the entry that was at index 9.
        /// </summary>
        internal void Add(MRUFileData mruFile)
        {
            if (mruFile == null|| string.IsNullOrEmpty(mruFile.FileName))
            {
                return;
            }
            MRUFiles.Insert(0, mruFile);
            RemoveFilesFromTheEnd();
        }

        /// <summary>
        /// Out-of-range indexes, including the -1 that IsExisting returns for no match, are
        /// ignored.
        /// </summary>
        internal void RemoveAt(int indx)
        {
            if(indx < 0 || indx >= MRUFiles.Count)
            {
                return;
            }
            MRUFiles.RemoveAt(indx);
        }

        internal void Clear()
        {
            MRUFiles.Clear();
        }
        /// <summary>
        /// Appends after the existing entries, so when the combined list exceeds MaxFilesCount the
        /// appended entries are trimmed first. A null list is ignored, which covers a deserialized
        /// RecentFile whose MRUFiles is null.
        /// </summary>
        internal void AddRange(List<MRUFileData> list)
        {
            if(list != null)
            {
                MRUFiles.AddRange(list);
                RemoveFilesFromTheEnd();
            }
        }

        /// <summary>
        /// Deletes from the back down to MaxFilesCount. With 13 entries and a limit of 10, it
        /// removes indexes 12, 11 and 10; a limit of 0 empties the list.
        /// </summary>
        internal void RemoveFilesFromTheEnd()
        {
            if(MRUFiles.Count > MaxFilesCount)
            {
                for (int i = MRUFiles.Count-1; i >= MaxFilesCount; --i)
                {
                    MRUFiles.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Turns each legacy path of the source into a typed entry and appends it without trimming
        /// or duplicate checks. Paths whose FileType has no mapping are skipped.
        /// </summary>
        internal void Upgrade(RecentFile recentFile,RecentFilesManager.FileType fileType)
        {
            if(recentFile!=null && recentFile.Files!=null && recentFile.Files.Count>0)
            {
                foreach(var fi in recentFile.Files)
                {
                    MRUFileData item = GetFileData(fi, fileType);
                    if (item != null)
                        MRUFiles.Add(item); 
                }
            }
        }

        private MRUFileData GetFileData(string fileName, RecentFilesManager.FileType fileType)
        {
            // Personality and VoiceAnnunciation become PersonalityMRUFileData, and Code and
            // UserProfile become CodeMRUFileData. CodePlug and any other value give null.
            switch (fileType)
            {
                case RecentFilesManager.FileType.Personality:
                    return new PersonalityMRUFileData() { FileName = fileName };
                case RecentFilesManager.FileType.Code:
                    return new CodeMRUFileData() { FileName = fileName };
                case RecentFilesManager.FileType.VoiceAnnunciation:
                    return new PersonalityMRUFileData() { FileName = fileName };
                case RecentFilesManager.FileType.UserProfile:
                    return new CodeMRUFileData() { FileName = fileName } ;
            }
            return null;
        }

        internal void RemoveFiles(List<string> filePaths)
        {
            // Removes only the first match for each path. RecentFilesManager.RemoveFiles screens
            // out a null list before calling here.
            foreach (string fi in filePaths)
            {
                int indx = IsExisting(fi);
                if (indx >= 0)
                {
                    RemoveAt(indx);
                }
            }
        }
    }

    [DataContract(Name = "RecentlyUsedFiles", Namespace = "")]
    public class RecentFilesManager
    {
        /// <summary>
        /// The numeric value is what gets stored in the file. Load compares the saved number with
        /// Version_2 to decide whether to upgrade.
        /// </summary>
        public enum Version
        {
            Version_1 = 0,
            Version_2 = 1,
            Version_Last = 2
        }

        public enum FileType
        {
            Personality,
            Code,
            VoiceAnnunciation,
            UserProfile,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            CodePlug = 4,
        }

        /// <summary>
        /// Serialized as RecentFiles. The company and product names are not stored and come only
        /// from the constructor.
        /// </summary>
        [DataMember(Name = "RecentFiles", EmitDefaultValue = false)]
        Dictionary<FileType, RecentFile> _recentFilesDictionary;

        string _companyName;
        string _productName;

        public Version RecentFilesVersion { get; private set; }

        /// <summary>
        /// Returns a read-only view over the live list, so later adds and removals show through.
        /// Returns null when the type has no list yet.
        /// </summary>
        public ReadOnlyCollection<MRUFileData> GetRecentFiles(FileType fileType)
        {
            RecentFile recentFile=null;
            if (_recentFilesDictionary.TryGetValue(fileType, out recentFile))
            {
                return new ReadOnlyCollection<MRUFileData>(recentFile.MRUFiles);
            }
            return null;
        }

        /// <summary>
        /// Holds Version_Last for every manager built here, so Save records the current format. A
        /// deserialized object skips field initializers, and EmitDefaultValue false omits 0, so a
        /// file without this element reads as 0, which is Version_1.
        /// </summary>
        [DataMember(Name = "Version", EmitDefaultValue = false)]
        int _versionSaved = (int)Version.Version_Last;

        private RecentFilesManager()
        {
        }

        public RecentFilesManager(string companyName,string productName)
        {
            _companyName = companyName;
            _productName = productName;
            _recentFilesDictionary = new Dictionary<FileType, RecentFile>();
           
        }


        /// <summary>
        /// Neither trims an existing list nor saves; the new limit takes effect at the next Add or
        /// AddRange.
        /// </summary>
        public void SetMaxFileCount(FileType fileType,int maxCount)
        {
            RecentFile recentFile;
            if(_recentFilesDictionary.TryGetValue(fileType,out recentFile))
            {
                recentFile.MaxFilesCount = maxCount;
            }
            else
            {
                recentFile = new RecentFile() { MaxFilesCount = maxCount };
                _recentFilesDictionary[fileType] = recentFile;
            }
        }

        /// <summary>
        /// Removing the same path first, without saving, moves a re-added file to the front instead
        /// of duplicating it. A null entry still creates an empty list for the type and, by
        /// default, saves.
        /// </summary>
        public void AddFile(MRUFileData mruFile, FileType fileType, bool saveChangesToDisk=true)
        {
            if (mruFile!=null)
            {
                RemoveFile(mruFile.FileName, fileType,false);
            }
            RecentFile recentFile;
            if (_recentFilesDictionary.TryGetValue(fileType, out recentFile))
            {
                recentFile.Add(mruFile);
            }
            else
            {
                recentFile = new RecentFile();
                recentFile.Add(mruFile);
                _recentFilesDictionary[fileType] = recentFile;
            }
            if (saveChangesToDisk)
                Save();

        }

        public void RemoveFile(string filePath, FileType fileType,bool saveChangesToDisk=true)
        {
            if(string.IsNullOrEmpty(filePath))
            {
                return;
            }

            RemoveFilesInRecentDictionary(filePath, fileType, saveChangesToDisk);
        }

        /// <summary>
        /// Saves when requested even if the type has no list or nothing matched.
        /// </summary>
        public void RemoveFiles(List<string> filePaths, FileType fileType, bool saveChangesToDisk = true)
        {
            if (filePaths == null)
            {
                return;
            }
            RecentFile recentFile;
            if (_recentFilesDictionary.TryGetValue(fileType, out recentFile))
            {
                recentFile.RemoveFiles(filePaths);
            }
            if (saveChangesToDisk)
                Save();
        }

        /// <summary>
        /// Finds the index through the manager-level IsExisting and saves only when an entry was
        /// actually removed.
        /// </summary>
        private void RemoveFilesInRecentDictionary(string filePath, FileType fileType,bool saveChangesToDisk)
        {
            int indx = IsExisting(filePath, fileType);
            if (indx != -1)
            {
                RecentFile recentFile;
                if (_recentFilesDictionary.TryGetValue(fileType, out recentFile))
                {
                    recentFile.RemoveAt(indx);
                    if(saveChangesToDisk)
                        Save();
                }
            }
          
        }

        public void Load()
        {
            // When no file exists at the expected path, a file at the same path with one name
            // segment replaced is copied there first. A failed copy is only logged.
            string fileName = GetStorageFilePath();
            if (!File.Exists(fileName))
            {
                string fileName1 = fileName.Replace("BrilaLia", "Jalvelin");
                if (File.Exists(fileName1))
                {
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        File.Copy(fileName1, fileName);
                    }
                    catch (Exception ex)
                    {
                        string addInf = ex.Message;
                        Logger.Log(RPMLogType.Error, "RecentFileListError",addInf );
                    }
                }
            }

            if (File.Exists(fileName))
            {
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(RecentFilesManager));

                    using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings() { CloseInput = false }))
                    {
                        try
                        {

                            var files = serializer.ReadObject(reader) as RecentFilesManager;
                            // RecentFilesVersion stays at its default, Version_1, until a Load
                            // succeeds.
                            RecentFilesVersion = (Version)files._versionSaved;
                            foreach (var fileType in files._recentFilesDictionary.Keys)
                            {
                                RecentFile rf;
                                // Existing lists keep their own MaxFilesCount and are refilled,
                                // then trimmed. Types not yet present take a copy of the loaded
                                // list with its stored count.
                                if (_recentFilesDictionary.TryGetValue(fileType, out rf))
                                {

                                    rf.Clear();
                                    rf.AddRange(files._recentFilesDictionary[fileType].MRUFiles);
                                }
                                else
                                {
                                    rf = new RecentFile(files._recentFilesDictionary[fileType]);
                                    _recentFilesDictionary.Add(fileType, rf);
                                }
                                // For pre-Version_2 files, the legacy paths are appended after the
                                // entries just loaded.
                                if (files._versionSaved < (int)Version.Version_2)
                                {
                                    rf.Upgrade(files._recentFilesDictionary[fileType], fileType);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any deserialization error is logged, and types merged before the
                            // failure keep their new contents.
                            Logger.Log(RPMLogType.Error, "RecentFileListError",ex.StackTrace.ToString());
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Overwrites the file with indented XML of the whole manager and creates the folder if
        /// needed. Unlike Load, it does not catch exceptions.
        /// </summary>
        public void Save()
        {
            string fileName = GetStorageFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            DataContractSerializer ser = new DataContractSerializer(typeof(RecentFilesManager));
            using (Stream stream = new FileStream(fileName, FileMode.Create))
            {
                XmlWriterSettings settings = new XmlWriterSettings()
                {
                    CloseOutput = false,
                    Indent = true

                };
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    ser.WriteObject(writer, this);
                }
            }
        }

        private string GetStorageFilePath()
        {
            // Builds the path from the current user's LocalApplicationData folder, then the
            // company and product folders, then RecentFileList.xml.
            return Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _companyName + "\\" + _productName + "\\" + "RecentFileList.xml");
        }

        private int IsExisting(string filePath, FileType fileType)
        {
            RecentFile recentFile;
            if (_recentFilesDictionary.TryGetValue(fileType, out recentFile))
            {
                return recentFile.IsExisting(filePath);
            }
            return -1;
        }
    }

}
