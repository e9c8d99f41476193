using Microsoft.Win32;

namespace Jalvelin.RPM.EventLog.ExceptionCheck
{
    /// <summary>
    /// Reads and writes one value under a key path of a hive; a missing key or value reads as
    /// defaultValue, and writing creates the key.
    /// </summary>
    internal class RegistryOperations
    {
        public static object ReadFromHive(RegistryKey hive, string path, string keyName, object defaultValue)
        {
            using (RegistryKey key = hive.OpenSubKey(path))
            {
                return (key == null) ? defaultValue : key.GetValue(keyName, defaultValue);
            }
        }

        public static void WriteToHive(RegistryKey hive, string path, string keyName, object keyValue)
        {
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                key.SetValue(keyName, keyValue);
            }
        }
    }
}
