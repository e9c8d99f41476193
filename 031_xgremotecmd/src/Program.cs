/*
 * Runs the arguments through RemoteCommandRunner.RunCommands and exits with 0 when it returns
 * true, else 1.
 */
namespace xgremotecmd
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return RemoteCommandRunner.RunCommands(args) ? 0 : 1;
        }
    }
}
