/*
 * Drives the formula, temperature, percent, value/unit and integer boxes by invoking their
 * protected key and text handlers with synthetic events. It then checks background colours,
 * rewritten text, parsed values and the texts of the messages they show. Taste plays a whole Ctrl
 * chord and Tippen types character by character, so mode switches and typed text arrive in the
 * order a keyboard would send them. The help pages are looked for beside the assembly, and the
 * formula encoder is checked on its own.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Komponenten.FormelTextBox;
using Komponenten.NumberTextBox;
using Komponenten.ProzentTextBox;
using Komponenten.SpecialTextBox;
using Komponenten.TemperaturTextBox;
using PSE;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    /// <summary>
    /// The input controls, the help pages they open and the formula text.
    /// </summary>
    public class KomponentenTests
    {
        /// <summary>
        /// Plays a Ctrl chord in keyboard order: the Ctrl key-down first, then the given key with
        /// the Control modifier set, then the Ctrl key-up. The handlers are protected, so they are
        /// invoked by name.
        /// </summary>
        static void Taste(TextBox tb, Keys taste)
        {
            Hilfen.Aufrufen(tb, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Hilfen.Aufrufen(tb, "OnKeyDown", new KeyEventArgs(taste | Keys.Control));
            Hilfen.Aufrufen(tb, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
        }

        /// <summary>
        /// Sends each character as its own KeyPress, so the box sees the same per-character stream
        /// as real typing.
        /// </summary>
        static void Tippen(TextBox tb, string zeichen)
        {
            foreach (char c in zeichen) Hilfen.Aufrufen(tb, "OnKeyPress", new KeyPressEventArgs(c));
        }

        [Fact]
        public void FormelBoxen_StellenZiffernHochUndTief()
        {
            // Three box types share the formula mode keys: the plain formula box, the
            // SpecialTextBox in Formel mode, and a Value box built with extra arguments.
            foreach (TextBox tb in new TextBox[] { new FormelTextBox(), new SpecialTextBox(TBType.Formel), new SpecialTextBox(TBType.Value, false, "V", true) })
            {
                tb.Text = "SO";
                tb.SelectionStart = 2;
                Taste(tb, Keys.OemQuestion);
                Assert.Equal(Color.Orange, tb.BackColor);
                Tippen(tb, "4+");
                Taste(tb, Keys.Oemplus);
                Assert.Equal(Color.Aqua, tb.BackColor);
                Tippen(tb, "2-");
                Taste(tb, Keys.Oemplus);
                Assert.Equal(Color.White, tb.BackColor);
                Tippen(tb, "3");
                // Trace of the text: in orange mode 4 becomes ₄ and + stays plain. Ctrl+Oemplus
                // goes straight to aqua, where 2 and - become ²⁻. A second Ctrl+Oemplus returns to
                // white, and 3 is kept as typed.
                Assert.Equal("SO₄+²⁻3", tb.Text);
                // Ctrl held long enough to repeat its key-down before the mode key.
                Hilfen.Aufrufen(tb, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
                Taste(tb, Keys.OemQuestion);
                Assert.Equal(Color.Orange, tb.BackColor);
            }
        }

        [Fact]
        public void Temperatur_EinheitenUndIhreReihenfolge()
        {
            var tb = new SpecialTextBox(TBType.Temperatur);
            // Every spelling of the unit gives the same kelvin: degree sign or not, C in either
            // case, a bare ° taken as Celsius, or K in either case. For example, 25 °C gives
            // 298.15 K and Celsius 25.
            foreach (var (eingabe, kelvin) in new[] { ("25 °C", 298.15), ("25°c", 298.15), ("25 C", 298.15), ("25 c", 298.15), ("25 °", 298.15), ("300 k", 300.0), ("300 K", 300.0) })
            {
                Assert.Empty(Hilfen.Meldungen(() => Hilfen.Eingeben(tb, eingabe)));
                Assert.Equal(kelvin, tb.Kelvin.Value, 6);
                Assert.Equal(kelvin - 273.15, tb.Celsius.Value, 6);
                // After each accepted entry the text is rewritten in kelvin with " K" appended,
                // whatever unit was typed.
                Assert.Equal(kelvin + " K", tb.Text);
            }
            Assert.Equal(new[] { "Bitte überprüfen Sie Ihre Angabe der Temperatur" }, Hilfen.Meldungen(() => Hilfen.Eingeben(tb, "a K")));
            // A number without a unit asks whether help is wanted; the test answers No. Kelvin
            // keeps 300 from the previous entry while Value is null, so rejected input does not
            // clear the last temperature.
            var m = Hilfen.Meldungen(() => Hilfen.Eingeben(tb, "25"), DialogResult.No);
            Assert.Equal(new[] { "Bitte geben Sie die Daten im angegebenen Format an! \r\n Benötigen Sie Hilfe?" }, m);
            Assert.Equal(300.0, tb.Kelvin);
            Assert.Null(tb.Value);

            // Emptying the text clears both Kelvin and Celsius.
            tb.Text = "";
            Assert.Null(tb.Kelvin);
            Assert.Null(tb.Celsius);
        }

        [Fact]
        public void TemperaturTextBox_RechnetInKelvinUm()
        {
            var tb = new TemperaturTextBox();
            Hilfen.Eingeben(tb, "25 °C");
            Assert.Equal("298.15 K", tb.Text);
            Assert.Equal(25.0, tb.Celsius.Value, 6);
            Hilfen.Eingeben(tb, "");
            Assert.Null(tb.Kelvin);
        }

        [Fact]
        public void Prozent_MitZeichenGeteiltOhneAlsBruch()
        {
            var sb = new SpecialTextBox(TBType.Prozent);
            var pb = new ProzentTextBox();
            // With a percent sign the number is divided by 100, so 50 % gives 0.5. Without the
            // sign, 0.25 is taken as the fraction itself.
            Hilfen.Eingeben(sb, "50 %");
            Hilfen.Eingeben(pb, "50 %");
            Assert.Equal(0.5, sb.Prozent);
            Assert.Equal(0.5, pb.Wert);
            Assert.Equal("50 %", pb.Text);
            Hilfen.Eingeben(sb, "0.25");
            Hilfen.Eingeben(pb, "0.25");
            Assert.Equal(0.25, sb.Prozent);
            Assert.Equal(0.25, pb.Wert);
            Assert.Equal(new[] { "Bitte überprüfen Sie Ihre Angabe der Prozentzahl" }, Hilfen.Meldungen(() => Hilfen.Eingeben(pb, "x %")));
            // Empty input shows no message. The SpecialTextBox then reports null, while the
            // ProzentTextBox reports 0.0.
            Assert.Empty(Hilfen.Meldungen(() => { Hilfen.Eingeben(sb, ""); Hilfen.Eingeben(pb, ""); }));
            Assert.Null(sb.Prozent);
            Assert.Equal(0.0, pb.Wert);
        }

        [Fact]
        public void WertUndEinheit_WerdenGetrennt()
        {
            var v = new SpecialTextBox(TBType.Value, false, "ml");
            // A box built with the unit "ml" accepts the unit typed or not. A bare 7 is completed
            // to "7 ml".
            Hilfen.Eingeben(v, "5 ml");
            Assert.Equal(5.0, v.Value);
            Hilfen.Eingeben(v, "7");
            Assert.Equal("7 ml", v.Text);
            Assert.Equal(7.0, v.Value);
            var ohneEinheit = new SpecialTextBox(TBType.Value);
            Assert.Empty(Hilfen.Meldungen(() => Hilfen.Eingeben(ohneEinheit, "5")));
            Assert.Equal(5.0, ohneEinheit.Value);

            // In Einheit mode the number and the unit are split apart. A bare number is refused
            // with a message, yet the number is still taken and the earlier unit m3 is kept.
            var e = new SpecialTextBox(TBType.Einheit);
            Hilfen.Eingeben(e, "2 bar");
            Assert.Equal(("bar", (double?)2.0), (e.Einheit, e.Value));
            Hilfen.Eingeben(e, "1.5 m3");
            Assert.Equal(("m3", (double?)1.5), (e.Einheit, e.Value));
            Assert.Equal(new[] { "Bitte geben Sie eine Einheit an!" }, Hilfen.Meldungen(() => Hilfen.Eingeben(e, "4")));
            Assert.Equal(("m3", (double?)4.0), (e.Einheit, e.Value));
            // A number that does not parse, such as 1.2.3, gives the general message instead of
            // the unit message.
            Assert.Equal(new[] { "Bitte überprüfen Sie Ihre Angaben" }, Hilfen.Meldungen(() => Hilfen.Eingeben(e, "1.2.3 l")));

            e.Text = "";
            Assert.Null(e.Value);
            Assert.Null(e.Kelvin);
        }

        [Fact]
        public void GanzeZahlen_WerdenGeprueft()
        {
            // The second constructor argument true accepts whole numbers only. A decimal gives its
            // own message, a word gives the general one, and empty input is silent and leaves
            // Value null.
            var z = new SpecialTextBox(TBType.None, true);
            Assert.Empty(Hilfen.Meldungen(() => Hilfen.Eingeben(z, "2")));
            Assert.Equal(new[] { "Bitte nur ganze Zahlen eingeben!" }, Hilfen.Meldungen(() => Hilfen.Eingeben(z, "2.5")));
            Assert.Equal(new[] { "Bitte überprüfen Sie Ihre Angaben" }, Hilfen.Meldungen(() => Hilfen.Eingeben(z, "zwei")));
            Assert.Empty(Hilfen.Meldungen(() => Hilfen.Eingeben(z, "")));
            Assert.Null(z.Value);

            var n = new NumberTextBox();
            // Digits and backspace pass through. A letter is marked Handled, so it is not
            // inserted, and it shows exactly one message.
            foreach (var (taste, abgelehnt) in new[] { ('5', false), ('\b', false), ('a', true) })
            {
                var args = new KeyPressEventArgs(taste);
                var m = Hilfen.Meldungen(() => Hilfen.Aufrufen(n, "OnKeyPress", args));
                Assert.Equal(abgelehnt, args.Handled);
                Assert.Equal(abgelehnt ? 1 : 0, m.Count);
            }
        }

        [Fact]
        public void Hilfeseiten_LiegenWoShowInBrowserSieSucht()
        {
            // The help pages must sit under dateien/hilfe in the folder of the assembly that holds
            // Info.info. The page paths start with a slash and are appended to that folder as
            // plain strings.
            string ordner = Path.GetDirectoryName(typeof(Info.info).Assembly.Location);
            foreach (string seite in new[] { "/dateien/hilfe/Formeln1.html", "/dateien/hilfe/Temperatur.html" })
                Assert.True(File.Exists(ordner + seite), seite);
        }

        [Fact]
        public void Formel_KodiertUndLiestIonen()
        {
            // Encode turns <..> into subscript and {..} into superscript, and Decode reverses
            // this. Neighbouring subscript groups come back as one group, so "<2><3>" returns as
            // "<23>".
            Assert.Equal("SO₄²⁻", Formel.Encode("SO<4>{2-}"));
            Assert.Equal("SO<4>{2-}", Formel.Decode("SO₄²⁻"));
            Assert.Equal("<23>", Formel.Decode(Formel.Encode("<2><3>")));
            Assert.Equal("H<2>O", Formel.Decode("H₂O"));
            // Ladung reads the superscript charge with its sign and gives 0 when there is none.
            // Element strips only the charge and keeps the subscripts.
            foreach (var (ion, ladung, element) in new[] { ("SO₄²⁻", -2, "SO₄"), ("Fe³⁺", 3, "Fe"), ("Na⁺", 1, "Na"), ("H₂O", 0, "H₂O") })
            {
                Assert.Equal(ladung, Formel.Ladung(ion));
                Assert.Equal(element, Formel.Element(ion));
            }
        }
    }
}
