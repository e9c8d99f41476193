namespace EventStream
{
    /// <summary>
    /// 声明一个独立类,而不是内部类（code in class)
    /// </summary>
    public delegate void StreamWriteEventHandler(object sender, StreamWriteEventArgs sweArgs);
}
