/*
 * Runs the quiz inside a host form on the shipped question file. Each test gets a new form and
 * panel, a temporary cache file and a backup of spieler.ini, and Dispose releases all three. Quiz
 * builds Ueben from fragen.ini, can swap in chosen questions through the private Fragen field, and
 * shows it. Antworten answers the current question Fragen[zufallszahl] by typing or by clicking,
 * collects the messages shown, and can swap the list from inside the message callback. This
 * controls which question comes next. Highscore reads the stored score back from spieler.ini.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using INI;
using PSE;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    /// <summary>
    /// The quiz on the shipped question file, as Form1 builds it; spieler.ini is restored after
    /// each test.
    /// </summary>
    public class UebenTests : IDisposable
    {
        const string Spieler = "dateien/ini/spieler.ini";
        readonly Form form;
        readonly Panel inhalt;
        /// <summary>
        /// A field initializer runs before the constructor, so spieler.ini is backed up before any
        /// test code can write it.
        /// </summary>
        readonly IDisposable sicherung = Hilfen.Sichern(Spieler);
        readonly string cache = Path.GetTempFileName();

        public UebenTests()
        {
            inhalt = Hilfen.Fenster(out form);
        }

        public void Dispose()
        {
            form.Dispose();
            sicherung.Dispose();
            File.Delete(cache);
        }

        Ueben Quiz(params Frage[] fragen)
        {
            var u = new Ueben(new List<string> { "dateien\\ini\\fragen.ini" }, cache);
            // The list is replaced before Show, because Show draws the first question from it.
            if (fragen.Length > 0) Setzen(u, fragen.ToList());
            u.Show(inhalt);
            return u;
        }

        /// <summary>
        /// Puts the questions that the next Show draws from.
        /// </summary>
        static void Setzen(Ueben u, List<Frage> fragen)
        {
            typeof(Ueben).GetField("Fragen", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(u, fragen);
        }

        static Frage Aktuelle(Ueben u)
        {
            return Hilfen.Feld<List<Frage>>(u, "Fragen")[Hilfen.Feld<int>(u, "zufallszahl")];
        }

        /// <summary>
        /// Answers the question shown, typed or chosen, right or wrong.
        /// </summary>
        static List<string> Antworten(Ueben u, bool richtig, List<Frage> naechste = null)
        {
            Frage f = Aktuelle(u);
            return Hilfen.Meldungen(() =>
            {
                // A typed question is filled in and sent with Enter. For a choice question, the
                // first label whose text does or does not equal the right answer is clicked.
                if (f.GetFragenType() == Frage.Fragentypen.Eingabe)
                {
                    TextBox tb = Hilfen.Feld<TextBox>(u, "TBAntwort");
                    tb.Text = richtig ? f.GetRichtig() : "falsch";
                    Hilfen.Aufrufen(tb, "OnKeyPress", new KeyPressEventArgs('\r'));
                }
                else
                {
                    Label l = Hilfen.Feld<Label[]>(u, "LAntwort").First(a => (a.Text == f.GetRichtig()) == richtig);
                    Hilfen.Klicken(l);
                }
            }, DialogResult.OK, () => { if (naechste != null) Setzen(u, naechste); });
        }

        static int Highscore()
        {
            return Convert.ToInt32(new INIFile(Spieler).GetValue("spieldaten", "highscore"));
        }

        static string Punkte(Ueben u)
        {
            return Hilfen.Feld<Label>(u, "LHighscore").Text;
        }

        [Fact]
        public void RichtigeAntwort_ZaehltUndSchreibtHighscore()
        {
            Ueben u = Quiz();
            Assert.True(u.Shown);
            Assert.Equal(new[] { "Die Antwort war richtig!" }, Antworten(u, true));
            Assert.Equal("neuer Highscore: 10", Punkte(u));
            Assert.Equal(10, Highscore());
            Assert.True(u.Shown);
        }

        [Fact]
        public void PunkteNachVersuchen_UeberArtwechselHinweg()
        {
            var eingabe = new Frage("Symbol von Eisen?", "Fe");
            var auswahl = new Frage("Edelgas?", "Argon", new List<string> { "Chlor", "Natrium", "Stickstoff" });
            // Trace of the score: a right answer after one wrong try gives 6. After two wrong
            // tries the next right answer adds 3, reaching 9, and after three wrong tries it adds
            // 0. Typed and chosen questions score the same way, and the count of wrong tries
            // starts again after each right answer.
            Ueben u = Quiz(eingabe);
            Assert.Equal(new[] { "Die Antwort war leider falsch!" }, Antworten(u, false));
            Antworten(u, true, new List<Frage> { auswahl });
            Assert.Equal("neuer Highscore: 6", Punkte(u));
            Assert.True(u.Shown);
            Antworten(u, false);
            // A wrong choice turns its panel red. Exactly one panel apart from the right one must
            // be neither white nor Argon.
            Assert.Equal(System.Drawing.Color.Red, Hilfen.Feld<Panel[]>(u, "PAntwort").Single(p => p.Controls[0].Text != "Argon" && p.BackColor != System.Drawing.Color.White).BackColor);
            Antworten(u, false);
            Antworten(u, true);
            Assert.Equal("neuer Highscore: 9", Punkte(u));
            for (int i = 0; i < 3; i++) Antworten(u, false);
            Antworten(u, true);
            // The prefix "neuer" appears only when the score beats the stored one. At 9 again it
            // is dropped.
            Assert.Equal("Highscore: 9", Punkte(u));
            Assert.True(u.Shown);
        }

        [Fact]
        public void Hilfe_KostetZehnUndNieUnterNull()
        {
            Ueben u = Quiz(new Frage("Symbol von Eisen?", "Fe"));
            Antworten(u, true);
            var m = Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Hilfe")));
            Assert.Equal(new[] { "Die richtige Antwort währe Fe" }, m);
            // Help costs 10 points: 10 drops to 0, and a second help stays at 0 instead of going
            // negative.
            Assert.Equal("Highscore: 0", Punkte(u));
            Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Hilfe")));
            Assert.Equal("Highscore: 0", Punkte(u));

            // A wrong try before Hilfe does not count against the next question.
            Antworten(u, false);
            Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Hilfe")));
            Antworten(u, true, new List<Frage> { new Frage("Edelgas?", "Argon", new List<string> { "Chlor", "Natrium", "Stickstoff" }) });
            Assert.Equal("Highscore: 10", Punkte(u));

            // The yellow mark on the right choice is gone on the next question.
            Label[] antworten = Hilfen.Feld<Label[]>(u, "LAntwort");
            bool gelb = false;
            // The callback reads the colours while the help message is open. The check after it
            // runs once the next question is up.
            Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Hilfe")), DialogResult.OK, () => gelb = antworten.Any(l => l.BackColor == System.Drawing.Color.Yellow));
            Assert.True(gelb);
            Assert.DoesNotContain(antworten, l => l.BackColor == System.Drawing.Color.Yellow);
        }

        [Fact]
        public void Highscore_NurGeschriebenWennGeschlagen()
        {
            // A stored 15 is not replaced by 10, and the 20 from the second right answer is
            // written.
            new INIFile(Spieler).SetValue("spieldaten", "highscore", "15");
            Ueben u = Quiz(new Frage("Symbol von Eisen?", "Fe"));
            Antworten(u, true);
            Assert.Equal("Highscore: 10", Punkte(u));
            Assert.Equal(15, Highscore());
            Antworten(u, true);
            Assert.Equal("neuer Highscore: 20", Punkte(u));
            Assert.Equal(20, Highscore());
        }

        [Fact]
        public void Cache_VomErstenKonstruktorGeschriebenVomZweitenGelesen()
        {
            // The cache is deleted first, so its existence afterwards proves that the two-argument
            // constructor wrote it. The one-argument constructor then loads the questions from the
            // cache alone.
            File.Delete(cache);
            Quiz();
            Assert.True(File.Exists(cache));
            var u = new Ueben(cache);
            List<Frage> fragen = Hilfen.Feld<List<Frage>>(u, "Fragen");
            Assert.Equal(10, fragen.Count);
            Assert.Equal("H₂O", fragen[1].GetRichtig());
            Assert.Equal(new[] { "SO₃²⁻", "S²⁻", "HSO₄⁻", "SO₄⁻" }, fragen[5].GetFalsch());
        }

        [Fact]
        public void Binder_LehntFremdeTypenAb()
        {
            // A cache that holds a serialized Dictionary instead of the question data makes the
            // constructor throw SerializationException.
            using (var s = File.Create(cache))
                new BinaryFormatter().Serialize(s, new Dictionary<string, Frage>());
            Assert.Throws<SerializationException>(() => new Ueben(cache));
        }
    }
}
