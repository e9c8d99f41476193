namespace TorteMex.Utility.Threading
{
    using System;

    /// <summary>
    /// The arguments of one queued AsyncCaller invocation, read back by position in the dolly
    /// methods (ai[0], ai[1]).
    /// </summary>
    public class AsyncInput
    {
        private Object[] m_args;

        public AsyncInput(params Object[] args)
        {
            m_args = args;
        }

        public Object this[int index]
        {
            get { return m_args[index]; }
        }
    }
}
