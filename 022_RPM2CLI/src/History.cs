using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using RPM2_Model;
using System.Timers;
using RPM2_Utilities;

namespace RPM2_CLI
{
    class History
    {
        private const string defaultFileName = "RPM2_CLI_Log.csv";

        private string fullPathWithFileName;
        public string FullPathWithFileName
        {
            get
            {
                if (string.IsNullOrEmpty(fullPathWithFileName))
                {
                    string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "RPM2", "Log");
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    fullPathWithFileName = Path.Combine(dir, defaultFileName);
                }

                return fullPathWithFileName;
            }
            set
            {
                try
                {
                    fullPathWithFileName = value;
                    // An empty file-name part, as with a trailing separator, means the value is
                    // treated as a folder and the default file name is added.
                    if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(fullPathWithFileName)))
                    {
                        if (!Directory.Exists(fullPathWithFileName))
                        {
                            Directory.CreateDirectory(fullPathWithFileName);
                        }
                        fullPathWithFileName = Path.Combine(fullPathWithFileName, defaultFileName);
                    }
                    else
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(fullPathWithFileName)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fullPathWithFileName));
                        }
                    }
                }
                catch
                {
                    // Any failure above, including an empty or null value that
                    // Directory.CreateDirectory rejects, falls back to the default log. Errors
                    // while creating the default folder are not caught here.
                    string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "RPM2", "Log");
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    fullPathWithFileName = Path.Combine(dir, defaultFileName);
                }
            }
        }

        /// <summary>
        /// Class: Used to open the log file. Pass the file name or folder to the constructor;
        /// entries are always appended.
        /// </summary>
        /// <param name="filePath"> If empty or invalid, the default log file is used. Use something like
        /// "Filename.csv" or "C:\\temp\\history.csv"</param>
        public History(string filePath = "")
        {
            // With the default empty argument, the setter ends in its fallback branch, so the
            // default log is used.
            FullPathWithFileName = filePath;
        }

        /// <summary>
        /// Add a new Entry
        /// </summary>
        /// <param name="esn">The ESN for the device</param>
        /// <param name="action">The action performed on the device</param>
        /// <param name="success">Did it succeed?</param>
        /// <param name="start">Time Start</param>
        /// <param name="end">Time End</param>
        /// <param name="inputArgs">Original Inputs</param>
        /// <param name="status">Status text</param>
        public void AddNew(string esn, CommandLineArguments.DeviceAction action, bool success, DateTime start, DateTime end, string inputArgs, string status)
        {
            // Encoding.ASCII writes any non-ASCII character as '?'.
            using (FileStream fs = GetWriteStream(fullPathWithFileName, 5000))
            using (StreamWriter sw = new StreamWriter(fs, Encoding.ASCII))
            {
                // EG: 
                // <esn>,<action>,<success>,<start>,<end>,<inputArgs>,<status>

                sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", string.IsNullOrWhiteSpace(esn)? "None" :esn , 
                                                                          Enum.GetName(typeof(CommandLineArguments.DeviceAction), action) , 
                                                                          success.ToString(),
                                                                          start.ToString("G"),// G is general "g"eneral.
                                                                          end.ToString("G"),
                                                                          inputArgs,
                                                                          status));
            }
        }

        /// <summary>
        /// Processes can contend for a file when it becomes necessary to write over the
        /// existing value. This is a safe way to do it.
        /// </summary>
        private FileStream GetWriteStream(string path, int timeoutMs)
        {
            var sw = Stopwatch.StartNew();
            // Attempts repeat until timeoutMs has elapsed, then a TimeoutException is thrown.
            // AddNew passes 5000, so a write waits at most about five seconds.
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                try
                {
                    // Append creates the file if it is missing and writes at its end. The default
                    // share mode lets others only read while this handle is open, which is why
                    // concurrent writers get sharing violations.
                    return new FileStream(path, FileMode.Append, FileAccess.Write);
                }
                catch (IOException e)
                {
                    // Only a sharing violation is retried; any other IOException, and any non-IO
                    // exception, reaches the caller at once.
                    if (e.HResult != -2147024864) //IOError ERROR_SHARING_VIOLATION
                        throw;
                }
            }
            string s = "Failed to get a write handle to {0} within {1}ms.";
            s = string.Format(s, path, timeoutMs);
            throw new TimeoutException(s);
        }
    }
}
