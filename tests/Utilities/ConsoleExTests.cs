/*
 * Tests the console helpers while Console.Out is swapped for a StringWriter, so the written text
 * can be compared.
 */
using System;
using System.IO;
using Obravo.Utilities;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class ConsoleExTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the real streams are captured before every
        /// test and put back by Dispose.
        /// </summary>
        private readonly TextWriter _out = Console.Out;
        private readonly TextReader _in = Console.In;
        private readonly StringWriter _written = new StringWriter();

        public ConsoleExTests()
        {
            Console.SetOut(_written);
        }

        public void Dispose()
        {
            Console.SetOut(_out);
            Console.SetIn(_in);
        }

        [Fact]
        public void WritesPlainAndColouredText()
        {
            ConsoleEx.Write("a");
            ConsoleEx.Write("{0}{1}", "b", 1);
            ConsoleEx.WriteColor(ConsoleColor.Red, ConsoleColor.White, "{0}", "c");
            ConsoleEx.WriteGreen("d{0}", 2);
            ConsoleEx.WriteLine();
            ConsoleEx.WriteLine("e");
            ConsoleEx.WriteLine("f{0}", 3);
            ConsoleEx.WriteLineColor(ConsoleColor.Blue, ConsoleColor.Black, "g{0}", 4);
            ConsoleEx.WriteLineYellow("h{0}", 5);

            var nl = Environment.NewLine;
            // The coloured calls add only their formatted text to the capture, and only the
            // WriteLine forms end with a line break.
            Assert.Equal("ab1cd2" + nl + "e" + nl + "f3" + nl + "g4" + nl + "h5" + nl, _written.ToString());
        }

        [Fact]
        public void ReadLineShowsTheMessageAndReturnsTheLine()
        {
            Console.SetIn(new StringReader("typed" + Environment.NewLine));

            Assert.Equal("typed", ConsoleEx.ReadLine("Name?"));
            // The prompt is written with its own line break before the typed line is read.
            Assert.Equal("Name?" + Environment.NewLine, _written.ToString());
        }

        [Fact]
        public void ABadFormatIsRefused()
        {
            // "{1}" refers to a second argument that is not given.
            Assert.Throws<FormatException>(() => ConsoleEx.WriteLineRed("{1}", "only one"));
        }
    }
}
