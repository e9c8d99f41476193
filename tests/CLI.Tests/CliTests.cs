/*
 * Calls the program's Run entry point with console output captured and checks the exit codes and
 * text for help, bad arguments and a missing licence. The last two tests parse the arguments
 * themselves, call ActionRunner.Run directly, then check the returned code and the first fields of
 * the CSV log it writes. Each of these writes its log to a fresh temporary directory that is
 * deleted afterwards.
 */
using System;
using System.IO;
using CommandLineParser;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_CLI;

namespace CLI.Tests
{
    // The AAC licence stand-ins always refuse, so a radio run stops at the licence check; the
    // last test starts the action runner the way Program.Run does once the check has passed.
    [TestClass]
    public class CliTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter so the printed text can be returned; the finally
        /// block restores the original writer even if Run throws, and assigns output on the same
        /// path.
        /// </summary>
        private static int Run(string commandLine, out string output)
        {
            TextWriter original = Console.Out;
            var captured = new StringWriter();
            Console.SetOut(captured);
            // The program name is put in front because Run takes the whole command line, program
            // name first.
            try { return Program.Run("RPM2_CLI " + commandLine); }
            finally { Console.SetOut(original); output = captured.ToString(); }
        }

        [TestMethod]
        public void HelpAndErrorCodes_PrintAndSucceed()
        {
            // Help (/?) and the error-code list (/pe) both exit with 0; the list gives each code
            // with its number, for example Client Not Licensed = 7055.
            Assert.AreEqual(0, Run("/?", out string usage));
            StringAssert.Contains(usage, "RPM2 COMMAND LINE USAGE");
            Assert.AreEqual(0, Run("/pe", out string codes));
            StringAssert.Contains(codes, "- Client Not Licensed = 7055");
        }

        [TestMethod]
        public void UnknownActionOrUsbOnlyOptionOnComPort_InvalidArgument()
        {
            // An unknown switch, /esn with no value, and a USB-only option combined with a COM
            // port each return INVALID_ARGUMENT.
            Assert.AreEqual(CliErrorCodes.INVALID_ARGUMENT, Run("/esn A40302000012 /frobnicate", out _));
            // /c 2 chooses a COM port, and /a PERS is refused there with a message naming USB
            // radios.
            Assert.AreEqual(CliErrorCodes.INVALID_ARGUMENT, Run("/c 2 /a PERS", out string output));
            StringAssert.Contains(output, "Personality Activation only applies to USB radios");
            Assert.AreEqual(CliErrorCodes.INVALID_ARGUMENT, Run("/esn", out _));
        }

        [TestMethod]
        public void RadioRun_WithoutLicence_ClientNotLicensed()
        {
            Assert.AreEqual(CliErrorCodes.CLIENT_NOT_LICENSED, Run("/esn A40302000012 /i", out _));
        }

        [TestMethod]
        public void ReadBehindLicence_NoRadio_DeviceNotReadyAndLogged()
        {
            // A GUID in the directory name keeps runs from clashing.
            string dir = Path.Combine(Path.GetTempPath(), "cli-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(dir, "log.csv");
            var arguments = new CommandLineArguments();
            // Parse fills arguments with the ESN, the read action, the output directory and the
            // log path.
            new Parser(arguments).Parse($"RPM2_CLI /esn A40302000012 /r /path {dir} /o {log}", TokenizationOptions.All);
            // FindTimeoutMs is static, so this one-second limit on the radio search also applies
            // to later tests in the same run.
            ActionRunner.FindTimeoutMs = 1000;
            try
            {
                Assert.AreEqual(CliErrorCodes.DEVICE_NOT_READY, new ActionRunner(arguments).Run());
                // The log line starts with the ESN, the action name and False for the failed read.
                StringAssert.StartsWith(File.ReadAllText(log), "A40302000012,ReadPersonality,False,");
            }
            finally { Directory.Delete(dir, true); }
        }

        [TestMethod]
        public void ComReadBehindLicence_NoSuchPort_InvalidInputDeviceAndLogged()
        {
            // COM discovery reports through the translator, a WPF value converter: this runs where WPF exists.
            if (Type.GetType("System.Windows.Data.IValueConverter, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null)
                Assert.Inconclusive("WPF is absent (Mono).");
            string dir = Path.Combine(Path.GetTempPath(), "cli-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(dir, "log.csv");
            var arguments = new CommandLineArguments();
            new Parser(arguments).Parse($"RPM2_CLI /c 1 /r /path {dir} /o {log}", TokenizationOptions.All);
            try
            {
                Assert.AreEqual(CliErrorCodes.INVALID_INPUT_DEVICE, new ActionRunner(arguments).Run());
                // With a COM port no ESN is known, so the log line starts with None.
                StringAssert.StartsWith(File.ReadAllText(log), "None,ReadPersonality,False,");
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
