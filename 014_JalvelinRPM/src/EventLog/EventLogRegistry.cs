/*
 * Wraps one registry key under HKLM\SYSTEM\CurrentControlSet\Services\EventLog, named by the
 * provider's RegistryPath, on the local or a remote machine. Reads and writes go through
 * ExceptionCheck.RegistryOperations against the opened hive, writes and deletes flush the hive,
 * and SystemRoot reads the Windows folder from a separate key.
 */
using System;
using System.Diagnostics;

using Microsoft.Win32;
namespace Jalvelin.RPM.EventLog
{
    internal class EventLogRegistry
    {
        private string path_;
        private RegistryKey hive_;
        private static readonly string LogRootPath = @"SYSTEM\CurrentControlSet\Services\EventLog\";
        private static readonly string SystemRootPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        public EventLogRegistry(IRegistryPathProvider provider, string machineName)
        {
            // For a provider path of 'Application\BrilaLia RPM' the key becomes
            // SYSTEM\CurrentControlSet\Services\EventLog\Application\BrilaLia RPM.
            path_ = LogRootPath + provider.RegistryPath;

            // get the local machine name if . is specified
            if (0 == machineName.CompareTo("."))
            {
                machineName = Environment.MachineName;
            }

            try
            {
                // OpenRemoteBaseKey is used for the local machine too, which is why '.' was
                // replaced by the real name above.
                hive_ = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName ?? Environment.MachineName);
            }
            catch (NotImplementedException) when (machineName == Environment.MachineName)
            {
                // This host has no remote-registry API (Mono): the local hive is opened directly.
                hive_ = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            }
        }

        public object Read(string keyName, object defaultValue)
        {

            return ExceptionCheck.RegistryOperations.ReadFromHive(hive_, path_, keyName, defaultValue);
        }

        public void Write(string keyName, object keyValue)
        {
            Write(keyName, keyValue, true);
        }

        /// <summary>
        /// Passing false skips Flush after the write.
        /// </summary>
        public void Write(string keyName, object keyValue, bool flushOnSuccess)
        {
            ExceptionCheck.RegistryOperations.WriteToHive(hive_, path_, keyName, keyValue);

            if (flushOnSuccess)
            {
                hive_.Flush();
            }
        }

        public void Delete()
        {
            Delete(string.Empty);
        }

        /// <summary>
        /// An empty name removes the whole key and its subkeys; otherwise only the named subkey
        /// goes, and a missing one raises no error.
        /// </summary>
        public void Delete(string keyName)
        {
            if (string.Empty == keyName)
            {
                hive_.DeleteSubKeyTree(path_);
            }
            else
            {
                hive_.DeleteSubKey(path_ + "\\" + keyName, false);
            }

            hive_.Flush();
        }

        public void Close()
        {
            hive_.Close();
        }

        public string SystemRoot
        {
            get
            {
                // When the value is absent, the literal, unexpanded text '%SystemRoot%' is
                // returned.
                return (string)ExceptionCheck.RegistryOperations.ReadFromHive(hive_, SystemRootPath, "SystemRoot", @"%SystemRoot%");
            }
        }
    }
}
