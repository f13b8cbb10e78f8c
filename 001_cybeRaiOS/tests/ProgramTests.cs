using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace cybeRaiOS.Tests
{
    /// <summary>
    /// Starts the app through its entry point, as the phone does, with the input lines as standard
    /// input; the in-memory list is static, so row counts are compared within one test.
    /// </summary>
    public class ProgramTests
    {
        static string[][] Run(params string[] input)
        {
            TextWriter stdout = Console.Out;
            CultureInfo culture = CultureInfo.CurrentCulture;
            var output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", input)));
            Console.SetOut(output);
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                typeof(Application).Assembly.EntryPoint.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { new string[0] }, null);
            }
            finally
            {
                Console.SetOut(stdout);
                CultureInfo.CurrentCulture = culture;
            }
            // one screen after launch and after each input line, each ending in an empty line
            return output.ToString().Split("\n\n", StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('\n')).ToArray();
        }

        [Fact]
        public void LaunchShowsTheListWithTheSeededFillUps()
        {
            string[] list = Run().Single();

            Assert.Equal("cybeRa [Add]", list[0]);
            Assert.Equal("  10.03.2010 | Kilometer: 48230km  Menge: 39,5l Betrag: 48,5EUR Testtanke", list[1]);
            Assert.Equal("  02.04.2010 | Kilometer: 48980km  Menge: 35,6l Betrag: 52,8EUR Diesltank", list[2]);
        }

        [Fact]
        public void SaveStoresTheTypedValuesAndShowsThemInTheList()
        {
            string[][] screens = Run("tap Add", "type Datum 10.03.2011", "type Kilometer 50100", "type Menge 41,2", "type Betrag 60,5", "type Anmerkung Aral", "tap Save");

            // the form opens on a fresh entry: today's date, zeros and no note
            Assert.Equal(new[] { "[Cancel] Neu [Save]", "  Datum", "  [Datum] " + DateTime.Today.ToString("d", new CultureInfo("de-DE")), "  Kilometer", "  [Kilometer] 0",
                "  Menge", "  [Menge] 0", "  Betrag", "  [Betrag] 0", "  Anmerkung", "  [Anmerkung] " }, screens[1]);
            string[] list = screens.Last();
            Assert.Equal("cybeRa [Add]", list[0]);
            Assert.Equal(screens[0].Length + 1, list.Length);
            Assert.Equal("  10.03.2011 | Kilometer: 50100km  Menge: 41,2l Betrag: 60,5EUR Aral", list.Last());
        }

        [Fact]
        public void CancelClosesTheFormAndAddsNothing()
        {
            string[][] screens = Run("tap Add", "tap Cancel");

            Assert.Equal("[Cancel] Neu [Save]", screens[1][0]);
            Assert.Equal(screens[0], screens[2]);
        }

        [Fact]
        public void SaveWithAnEmptyNumberKeepsTheFormOpenAndStoresNothingUntilCorrected()
        {
            int rows = Run().Single().Length;

            string[][] screens = Run("tap Add", "type Menge", "tap Save", "type Menge 41,2", "tap Save");

            Assert.Equal("[Cancel] Neu [Save]", screens[3][0]);
            Assert.Equal(rows + 1, screens.Last().Length);
        }
    }
}
