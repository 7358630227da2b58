/*
 * Parses command lines into an options object whose fields and properties carry switch attributes.
 * Switches are matched without regard to case, may start with - or /, take their value after =,
 * and may be given by an alias. A switch with an empty name collects bare arguments. The tests
 * also check the usage text and the messages of the exceptions thrown on bad input.
 */
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Xunit;

namespace Tests.Quant
{
    public class CommandLineTests
    {
        public class Options
        {
            /// <summary>
            /// The empty switch name collects bare arguments; with AllowMultiple, both files are
            /// kept in order.
            /// </summary>
            [CommandLineSwitch("", ParameterType = CommandLineParameterType.HasParameter | CommandLineParameterType.AllowMultiple)]
            public string[] Files;

            [CommandLineSwitch("out", Description = "Output file", ParameterType = CommandLineParameterType.HasParameter, ParameterName = "file")]
            [CommandLineSwitchAlias("o")]
            public string Output;

            /// <summary>
            /// A property works as well as a field. ParameterIsOptional shows the value in brackets
            /// in the usage text.
            /// </summary>
            [CommandLineSwitch("level", Description = "Level", ParameterType = CommandLineParameterType.HasParameter | CommandLineParameterType.ParameterIsOptional, ParameterName = "n")]
            public int Level { get; set; }

            /// <summary>
            /// Without ParameterType the switch is a flag: present means true, and giving it a
            /// value is an error.
            /// </summary>
            [CommandLineSwitch("quiet", Description = "No output")]
            public bool Quiet;
        }

        [Fact]
        public void ParsesSwitchesAliasesAndBareParameters()
        {
            var o = new Options();
            // -O is the alias in upper case, and "3" for /LEVEL is converted to int.
            new CommandLineParser().Parse(new[] { "a.d", "-O=Res.txt", "/LEVEL=3", "/quiet", "b.d" }, o);
            Assert.Equal(new[] { "a.d", "b.d" }, o.Files);
            Assert.Equal("Res.txt", o.Output);
            Assert.Equal(3, o.Level);
            Assert.True(o.Quiet);
        }

        [Fact]
        public void UsageShowsParametersAndShortForms()
        {
            var w = new StringWriter();
            new CommandLineParser().DisplayOptionDescriptions(typeof(Options), null, w, 80);
            string text = w.ToString();
            // Each switch is listed with its parameter name, and each alias is listed after the
            // description as its short form.
            Assert.Contains("/out=<file>", text);
            Assert.Contains("Output file (short form: /o)", text);
            Assert.Contains("/level=[<n>]", text);
        }

        [Theory]
        [InlineData("/quiet=1", "Switch: 'quiet' has no parameter supplied")]
        [InlineData("/out", "Syntax error in switch: 'out'")]
        [InlineData("/fast", "Switch 'fast' unknown to the system")]
        public void WrongCommandLinesAreReported(string arg, string message)
        {
            var e = Assert.Throws<CommandLineException>(() => new CommandLineParser().Parse(new[] { arg }, new Options()));
            Assert.Equal(message, e.Message);
        }
    }
}
