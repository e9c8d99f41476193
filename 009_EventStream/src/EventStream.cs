namespace EventStream
{
    /// <summary>
    /// public声明一个事件并且很简单，定义一个事件，把参数定为StreamWriteEventArgs
    /// </summary>
    public class EventStream
    {
        // Declare an event.  
        public event StreamWriteEventHandler StreamWriteEvent;

        /// <summary>
        /// 准备发送参数，调用该事件的方法
        /// </summary>
        public void Write(string t)
        {
            // One args object is shared by every subscriber in invocation order, so a later
            // handler sees textin as changed by earlier ones. The null check skips raising when
            // nobody subscribed.
            StreamWriteEventArgs a = new StreamWriteEventArgs(t);  //准备参数给“通知”频道，其中“通知”频道在另一个类里。
            // Send the parameter to all "subscriber's channel.  
            StreamWriteEvent?.Invoke(this, a); //StreamWriteEvent频道是public  public委托StreamWriteEventHandler。	
        }

    
    }
}
