namespace TorteMex.Utility.Threading
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Process-wide registry of AsyncCallers by name: every object asking for the same name shares
    /// one caller (one thread), until it is removed.
    /// </summary>
    public static class AsyncCallerManager
    {
        private static Dictionary<String, AsyncCaller> s_callers = new Dictionary<String, AsyncCaller>();

        public static AsyncCaller GetAsyncCaller(String name, AsyncCaller.FatalityDel fatal)
        {
            lock (s_callers)
            {
                AsyncCaller caller;
                if (!s_callers.TryGetValue(name, out caller))
                {
                    caller = new AsyncCaller(name, fatal);
                    s_callers.Add(name, caller);
                }
                return caller;
            }
        }

        public static void RemoveAsyncCaller(String name)
        {
            AsyncCaller caller;
            lock (s_callers)
            {
                if (!s_callers.TryGetValue(name, out caller))
                {
                    return;
                }
                s_callers.Remove(name);
            }
            caller.Dispose();
        }
    }
}
