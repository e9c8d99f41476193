using CommandLineParser;
using Jalvelin.AAC;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("CLI.Tests")]

namespace RPM2_CLI
{
    /// <summary>
    /// RPM2_CLI.exe: parses the options, checks them, checks the AAC licence, then runs the one
    /// action on the radio. The exit code is a CliErrorCodes value.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // The parser wants the whole command line with the program name first.
            return Run("RPM2_CLI " + string.Join(" ", args.Select(x => x.Length == 0 || x.Any(char.IsWhiteSpace) ? "\"" + x + "\"" : x)));
        }

        internal static int Run(string commandLine)
        {
            var arguments = new CommandLineArguments();
            try
            {
                new Parser(arguments).Parse(commandLine, TokenizationOptions.All);
            }
            catch (FormatException e)
            {
                Console.WriteLine(e.Message);
                return CliErrorCodes.INVALID_ARGUMENT;
            }
            if (arguments.Help)
            {
                Console.WriteLine(CommandLineArguments.Usage);
                return CliErrorCodes.SUCCESS;
            }
            if (arguments.PrintErrorCodes)
            {
                Console.WriteLine(CliErrorCodes.GetAllErrorCodeStrings());
                return CliErrorCodes.SUCCESS;
            }
            if (arguments.QuietMode && Environment.OSVersion.Platform == PlatformID.Win32NT)
                ShowWindow(GetConsoleWindow(), 0);
            string message;
            if (!arguments.VerifyDeviceAction(out message))
            {
                Console.WriteLine(string.IsNullOrEmpty(message) ? CliErrorCodes.GetErrorCodeStringForValue(CliErrorCodes.INVALID_ARGUMENT) : message);
                return CliErrorCodes.INVALID_ARGUMENT;
            }
            try
            {
                // No radio work without a valid AAC licence for RPM2 (the licence manager keys on RPM2_CLI.exe).
                if (!AacClientComponent.Instance.IsLicensesAvailable())
                {
                    Console.WriteLine(CliErrorCodes.GetErrorCodeStringForValue(CliErrorCodes.CLIENT_NOT_LICENSED));
                    return CliErrorCodes.CLIENT_NOT_LICENSED;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetBaseException().Message);
                return CliErrorCodes.CLIENT_NOT_LICENSED;
            }
            return new ActionRunner(arguments).Run();
        }

        /// <summary>I/O failures map to the Windows error numbers the codes are named after.</summary>
        internal static int ErrorCodeFor(Exception e)
        {
            if (e is FileNotFoundException) return CliErrorCodes.FILE_NOT_FOUND;
            if (e is DirectoryNotFoundException) return CliErrorCodes.PATH_NOT_FOUND;
            if (e is UnauthorizedAccessException) return CliErrorCodes.FILE_ACCESS_IS_DENIED;
            if (e is InvalidDataException) return CliErrorCodes.INVALID_DATA;
            if (e is IOException) return CliErrorCodes.SYSTEM_CANNOT_OPEN_FILE;
            return CliErrorCodes.UNKNOWN_ERROR_OCCURRED;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
