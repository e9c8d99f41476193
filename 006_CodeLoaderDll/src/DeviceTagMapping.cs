namespace CodeLoaderDll
{
    /// <summary>
    /// One DEVICE line of loadapp.txt: DEVICE,deviceId,prodName,appName,tagName,tagId.
    /// </summary>
    public class DeviceTagMapping
    {
        public string deviceId;
        public string prodName;
        public string appName;
        public string tagName;
        public byte tagId;
    }
}
