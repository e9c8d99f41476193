namespace EventStream
{
    using System;

    /// <summary>
    /// 声明StreamWriteEventArgs类是类，并且是EventArgs这个类的继承类。EventArgs为.net的自带的类，该类
    /// 继承该类可以定义新的“事件”的“传递参数”类型
    /// </summary>
    public class StreamWriteEventArgs : EventArgs
    {
        // Declare a string that may be set by the subscriber.  
        public string textin;

        //构造方法里面，可以传递一个文本类型的参数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="txt">传递参数</param>
        public StreamWriteEventArgs(string txt)
        {
            // textin is a public mutable field; subscribers may overwrite it, and a null txt is
            // stored unchanged.
            textin = txt;
        }
    }
}
