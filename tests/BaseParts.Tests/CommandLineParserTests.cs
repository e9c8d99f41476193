/*
 * Checks the command-line parser end to end. Attribute-marked option classes are filled by
 * Parser.Parse, and the Tokenizer's classification of raw tokens is checked on its own. Numeric
 * conversion and alias vetting are probed, and malformed arities must throw. Each test builds a
 * fresh parser over a fresh options object, except where one object is parsed twice on purpose.
 */
using System;
using CommandLineParser;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BaseParts.Tests
{
    [TestClass]
    public class CommandLineParserTests
    {
        public class Options
        {
            [Option("esn", "esn", "ESN", Arity = ArgumentArity.Unary)] public string Esn { get; set; }
            [Option("i", "i", "info", Arity = ArgumentArity.Nullary)] public bool Info { get; set; }
            [Option("path", "path", "save path", Arity = ArgumentArity.Unary)] public string Path { get; set; }
            public string Wo = "";
            /// <summary>
            /// The setter appends rather than replaces, so a Binary option that calls it once per
            /// value keeps both: "/wo a.prsx b.csv" leaves Wo as "a.prsx;b.csv;", trailing
            /// separator included.
            /// </summary>
            [Option("wo", "wo", "file and csv", Arity = ArgumentArity.Binary)] public string WriteOverrides { get { return Wo; } set { Wo += value + ";"; } }
        }

        [TestMethod]
        public void Parse_FillsOptionsObject()
        {
            var o = new Options();
            // The leading executable path starts with "/" yet is not taken as an option, both "/"
            // and "-" prefixes are accepted, and the quoted path keeps its inner space.
            new Parser(o).Parse("/usr/lib/rpm2/RPM2_CLI.exe /esn 1234ABCD -i /path \"/tmp/my dir\" /wo a.prsx b.csv", TokenizationOptions.All);
            Assert.AreEqual("1234ABCD", o.Esn);
            Assert.IsTrue(o.Info);
            Assert.AreEqual("/tmp/my dir", o.Path);
            Assert.AreEqual("a.prsx;b.csv;", o.Wo);
        }

        [TestMethod]
        public void Tokenize_OptionOnlyWhenItLooksLikeOne()
        {
            var t = Tokenizer.Tokenize("/usr/bin/app /esn: 12 \"/i\" /? -- -v", TokenizationOptions.All);
            // Quoting strips the quotes and demotes "/i" to a plain argument, while "-v" after the
            // "--" delimiter is still typed as an option.
            CollectionAssert.AreEqual(new[] { "/usr/bin/app", "/esn:", "12", "/i", "/?", "--", "-v" }, Array.ConvertAll(t, x => x.Text));
            CollectionAssert.AreEqual(new[] { TokenType.ArgumentSpecifier, TokenType.OptionSpecifier, TokenType.ArgumentSpecifier,
                TokenType.ArgumentSpecifier, TokenType.OptionSpecifier, TokenType.ParseDelimiter, TokenType.OptionSpecifier }, Array.ConvertAll(t, x => x.Type));
            // Index is the character offset in the input: "/usr/bin/app" is 12 characters and the
            // space sits at offset 12, so "/esn:" starts at 13.
            Assert.AreEqual(13, t[1].Index);
        }

        public class Numbers
        {
            [Option("n", "n", "count", Arity = ArgumentArity.Unary)] public int Count { get; set; }
        }

        [TestMethod]
        public void IntegerOption_TakesNumbers_RejectsJunkEndingInDigits()
        {
            var o = new Numbers();
            new Parser(o).Parse("app /n 0x1F", TokenizationOptions.All);
            // A 0x prefix is read as hex, so 0x1F gives 31; the second parse on the same object
            // then overwrites Count with 42.
            Assert.AreEqual(31, o.Count);
            new Parser(o).Parse("app /n 42", TokenizationOptions.All);
            Assert.AreEqual(42, o.Count);
            Assert.ThrowsException<FormatException>(() => new Parser(new Numbers()).Parse("app /n abc12", TokenizationOptions.All));

            Assert.IsTrue(SubParser.VetAlias("?") && SubParser.VetAlias("ch721ma"));
            // VetAlias accepts a lone "?" or a run of letters and digits, and rejects an embedded
            // space or a "?" followed by more text.
            Assert.IsFalse(SubParser.VetAlias("my alias1") || SubParser.VetAlias("?x"));
        }

        [TestMethod]
        public void BadArity_Rejected()
        {
            // A Binary option given one value and a Unary option followed directly by another
            // option both fail with FormatException; an arity outside the enum fails earlier, when
            // the SubParser is built.
            Assert.ThrowsException<FormatException>(() => new Parser(new Options()).Parse("app /wo only.prsx", TokenizationOptions.All));
            Assert.ThrowsException<FormatException>(() => new Parser(new Options()).Parse("app /esn -i", TokenizationOptions.All));
            Assert.ThrowsException<ArgumentException>(() => new SubParser("x", "", (ArgumentArity)9));
        }
    }
}
