using System;
using System.IO;


namespace xgremotecmd
{
    public static class RemoteCommandRunner
    {
        public static bool RunCommands(string[] cmds)
        {
            var rcl = new XgRemoteCommandLib();
            var retval = rcl.ProcessArguments(cmds);
            if (!retval)
                return false;
            rcl.Run(cmds);
            return true;

        }

        public static bool RunCommands(string[] cmds, bool displayGui)
        {
            string[] results;
            return RunCommands(cmds, displayGui, out results);
        }

        public static bool RunCommands(string[] cmds, out string[] results)
        {
            return RunCommands(cmds, false, out results);
        }

        public static bool RunCommands(string[] cmds, bool displayGui, out string[] results, 
            bool fromRpm2CLI = false)
        {
            // The original writer is kept so the finally block can put it back; without this,
            // later console output would keep going into a disposed StringWriter.
            var printer = Console.Out; //hang onto initial output
            using (var sw = new StringWriter()) // capture all outputs to console in here
            {
                Console.SetOut(sw); //all Console.x write to our string writer
                results = null;
                try
                {
                    var rcl = new XgRemoteCommandLib();
                    var retval = rcl.ProcessArguments(cmds);
                    // When argument processing fails, nothing runs, results stays null and false
                    // is returned.
                    if (!retval)
                        return false;
                    rcl.FromRpm2CommandLine = fromRpm2CLI;
                    rcl.Run(cmds);
                    sw.Flush();
                    sw.Close();
                    string data = sw.ToString();
                    var separators = new string[] { "\r\n", Environment.NewLine };

                    // split the data into individual responses.
                    var rspLines = data.Split(separators, 
                        StringSplitOptions.RemoveEmptyEntries);
                    // user wants to see what happened pop the data up into a GUI window
                    if (displayGui)
                    {
                        // In GUI mode, results stays null even though the run succeeded.
                        DisplayResponse(ref rspLines);
                    }
                    else
                    {
                        // We safely assume we at the end of our run.
                        // Pass on the captured string.
                        results = new string[rspLines.Length];
                        rspLines.CopyTo(results, 0);
                    }
                    return true;
                    

                }
                catch (System.Exception e)
                {
                    // Rethrows the innermost exception, so callers see the root cause rather than
                    // any wrapper.
                    throw e.GetBaseException();
                }
                finally
                {
                    // Runs on every exit, including the early false return and exceptions, so
                    // console output is always restored.
                    Console.SetOut(printer); // restore output to default
                }
            }

        }
        static void DisplayResponse(ref string[] responses)
        {
            var rd = new ResponseDisplay();
            foreach(var rsp in responses)
            {
                rd.AddRepsonse(rsp);
            }
            // Blocks until the user closes the window.
            rd.ShowDialog();
            rd.Dispose();
        }
    }
}
