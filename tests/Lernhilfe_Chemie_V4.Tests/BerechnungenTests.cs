using System;
using System.Linq;
using System.Windows.Forms;
using Berechnungen.Nernst;
using Berechnungen.pH_Wert;
using Berechnungen.Thermochemie;
using Berechnungen.Titration;
using Berechnungen.Zustandsänderung;
using Komponenten.SpecialTextBox;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    /// <summary>
    /// The calculators as Form1 shows them: boxes filled and left, Berechnen clicked, the result
    /// label read. Numbers use the invariant culture of tests/run.
    /// </summary>
    public class BerechnungenTests : IDisposable
    {
        readonly Form form;
        readonly Panel inhalt;

        public BerechnungenTests()
        {
            inhalt = Hilfen.Fenster(out form);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static void Fuellen(SpecialTextBox[] boxen, params string[] werte)
        {
            for (int i = 0; i < werte.Length; i++) Hilfen.Eingeben(boxen[i], werte[i]);
        }

        string Berechnen(Func<string> ergebnis, out System.Collections.Generic.List<string> meldungen)
        {
            meldungen = Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Berechnen")));
            return ergebnis();
        }

        string Berechnen(Func<string> ergebnis)
        {
            string text = Berechnen(ergebnis, out var meldungen);
            Assert.Empty(meldungen);
            return text;
        }

        [Fact]
        public void Zustandsaenderung_NormalLoestDasLeereFeld()
        {
            var z = new Zustandsaenderung();
            z.Show(inhalt);
            var boxen = Hilfen.Feld<SpecialTextBox[]>(z, "TBNormal");
            Label aus = Hilfen.Feld<Label>(z, "LAusgabe");
            Fuellen(boxen, "", "1 l", "300 K", "2 bar", "3 l", "600 K");
            Assert.Equal("p1 = 3 bar", Berechnen(() => aus.Text));
        }

        [Fact]
        public void Zustandsaenderung_JedeArtRechnetMitIhrenFeldern()
        {
            var z = new Zustandsaenderung();
            z.Show(inhalt);
            Label aus = Hilfen.Feld<Label>(z, "LAusgabe");

            Hilfen.Klicken(Hilfen.Finden(inhalt, "isobar"));
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(z, "TBIsobar"), "1 l", "300 K", "", "600 K");
            Assert.Equal("V2 = 2 l", Berechnen(() => aus.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "isochor"));
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(z, "TBIsochor"), "1 bar", "300 K", "2 bar", "");
            Assert.Equal("T2 = 600 K", Berechnen(() => aus.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "isotherm"));
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(z, "TBIsotherm"), "2 l", "1 bar", "", "2 bar");
            Assert.Equal("V2 = 1 l", Berechnen(() => aus.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "normal"));
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(z, "TBNormal"), "1 bar", "1 l", "", "2 bar", "1 l", "600 K");
            Assert.Equal("T1 = 300 K", Berechnen(() => aus.Text));
        }

        [Fact]
        public void Zustandsaenderung_PrueftAnzahlEinheitenUndVorzeichen()
        {
            var z = new Zustandsaenderung();
            z.Show(inhalt);
            var boxen = Hilfen.Feld<SpecialTextBox[]>(z, "TBNormal");
            Label aus = Hilfen.Feld<Label>(z, "LAusgabe");

            Fuellen(boxen, "", "1 l", "300 K", "2 bar", "3 ml", "600 K");
            Berechnen(() => aus.Text, out var m);
            Assert.Equal(new[] { "Die Einheiten des Volumens müssen gleich sein!" }, m);

            Fuellen(boxen, "", "1 l", "300 K", "-2 bar", "3 l", "600 K");
            Berechnen(() => aus.Text, out m);
            Assert.Equal(new[] { "Bitte geben Sie nur positive Werte ein" }, m);

            Fuellen(boxen, "", "", "300 K", "2 bar", "3 l", "600 K");
            Berechnen(() => aus.Text, out m);
            Assert.Equal(new[] { "Es müssen 5 Werte gegeben sein!" }, m);
            Assert.Equal("", aus.Text);
        }

        [Fact]
        public void Thermochemie_KnallgasReaktion()
        {
            var t = new Thermochemie();
            t.Show(inhalt);
            Hilfen.Feld<TextBox>(t, "TBAnzahlAusgangsstoffe").Text = "2";
            var n = Hilfen.Feld<TextBox[]>(t, "TBAusgangsstoffn");
            var h = Hilfen.Feld<SpecialTextBox[]>(t, "TBAusgangsstoffH");
            var s = Hilfen.Feld<SpecialTextBox[]>(t, "TBAusgangsstoffS");
            n[0].Text = "2"; Hilfen.Eingeben(h[0], "0"); Hilfen.Eingeben(s[0], "130.7");
            n[1].Text = "1"; Hilfen.Eingeben(h[1], "0"); Hilfen.Eingeben(s[1], "205");
            Hilfen.Feld<TextBox[]>(t, "TBReaktionsproduktn")[0].Text = "2";
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox[]>(t, "TBReaktionsproduktH")[0], "-285.8");
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox[]>(t, "TBReaktionsproduktS")[0], "70");
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(t, "TBTemperatur"), "298 K");

            Berechnen(() => "");
            Assert.Equal("Reaktionsenthalpie = -571.6 KJ ↷ die Reaktion verläuft exotherm", Hilfen.Feld<Label>(t, "LReaktionsenthalpie").Text);
            Assert.StartsWith("Reaktionsentropie (System) = -326.4 J", Hilfen.Feld<Label>(t, "LReaktionsentropie_System").Text);
            Assert.StartsWith("Reaktionsentropie (Umgebung) = 1.92 KJ", Hilfen.Feld<Label>(t, "LReaktionsentropie_Umgebung").Text);
            Assert.EndsWith("↷ die Reaktion ist irreversibel", Hilfen.Feld<Label>(t, "LGesamtentropie").Text);
            Assert.Equal("freie Enthalpie = -474.33 KJ ↷ die Reaktion ist exergonisch", Hilfen.Feld<Label>(t, "LFreie_Enthalpie").Text);
        }

        [Fact]
        public void Thermochemie_PrueftAnzahlUndTemperatur()
        {
            var t = new Thermochemie();
            t.Show(inhalt);
            TextBox anzahl = Hilfen.Feld<TextBox>(t, "TBAnzahlAusgangsstoffe");
            var m = Hilfen.Meldungen(() => anzahl.Text = "4");
            Assert.Equal(new[] { "Die Anzahl der Ausgangsstoffe muss zwischen 0 und 3 sein" }, m);
            Assert.False(Hilfen.Feld<TextBox[]>(t, "TBAusgangsstoffn")[1].Visible);

            Berechnen(() => "", out m);
            Assert.Equal(new[] { "Bitte geben Sie eine Temperatur an!" }, m);

            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(t, "TBTemperatur"), "-10 K");
            Berechnen(() => "", out m);
            Assert.Equal(new[] { "Die Temperatur in KELVIN muss positiv sein!" }, m);
        }

        [Fact]
        public void PHWert_SchwacheSaeureUndStarkeBase()
        {
            var p = new PH_Wert();
            p.Show(inhalt);
            Label aus = Hilfen.Feld<Label>(p, "LAuswertung");
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(p, "TBc"), "0.1");
            Hilfen.Feld<TextBox>(p, "TBpK").Text = "4.75";
            Assert.Equal("pH = 2.88", Berechnen(() => aus.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "Base"));
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(p, "TBc"), "0.01");
            Hilfen.Feld<TextBox>(p, "TBpK").Text = "0";
            Assert.Equal("pH = 12", Berechnen(() => aus.Text));
        }

        [Fact]
        public void PHWert_DissoziationsgradUndProtolysekonstante()
        {
            var p = new PH_Wert();
            p.Show(inhalt);
            Label aus = Hilfen.Feld<Label>(p, "LAuswertung");
            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(p, "TBc"), "0.1");

            Hilfen.Klicken(Hilfen.Finden(inhalt, "Dissoziationsgrad"));
            Hilfen.Eingeben(Hilfen.Feld<TextBox>(p, "TBDisso"), "10 %");
            Assert.Equal("pH = 2", Berechnen(() => aus.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "Protolysekonstante"));
            Hilfen.Feld<TextBox>(p, "TBProto").Text = "1.8";
            Hilfen.Feld<TextBox>(p, "TBExpo").Text = "-5";
            Assert.Equal("pH = 2.87", Berechnen(() => aus.Text));

            Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(p, "TBc"), "-0.1");
            Berechnen(() => aus.Text, out var m);
            Assert.Equal(new[] { "Bitte geben Sie eine positive Zahl als Konzentration (c) an!" }, m);
        }

        [Fact]
        public void Titration_MitteltUeberDieVolumen()
        {
            var t = new Titration();
            t.Show(inhalt);
            var vol = Hilfen.Feld<SpecialTextBox[]>(t, "TBVolumenMassloesung");
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(t, "TBDaten"), "20", "1", "1", "0.1", "1", "40");
            Label c1 = Hilfen.Feld<Label>(t, "LErgebnisKonzentration");

            var m = Hilfen.Meldungen(() => Hilfen.Klicken(Hilfen.Finden(inhalt, "Berechnen")));
            Assert.Equal(new[] { "Bitte geben Sie mindestens ein Volumen an!" }, m);

            Fuellen(vol, "10", "12");
            Assert.StartsWith("c1 = 0.06mol", Berechnen(() => c1.Text));
            Assert.StartsWith("β = 2.2g", Hilfen.Feld<Label>(t, "LErgebnisBeta").Text);
        }

        [Fact]
        public void Nernst_HalbzelleGalvanischesElementKonzentrationszelle()
        {
            var n = new Nernst();
            n.Show(inhalt);
            Label e = Hilfen.Feld<Label>(n, "LE");
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(n, "TBHalbzelle"), "Cu", "0.34", "2", "0.01");
            Assert.Equal("E = 0.28 V", Berechnen(() => e.Text));

            Hilfen.Klicken(Hilfen.Finden(inhalt, "galvanisches Element"));
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(n, "TBHalbzelle1"), "Zn", "-0.76", "2", "1");
            Fuellen(Hilfen.Feld<SpecialTextBox[]>(n, "TBHalbzelle2"), "Cu", "0.34", "2", "1");
            Assert.Equal("ΔE = 1.1 V", Berechnen(() => Hilfen.Feld<Label>(n, "LDE").Text));
            Assert.Equal("E1(ox) = -0.76 V", Hilfen.Feld<Label>(n, "LE1").Text);
            Assert.Equal("E2(red) = 0.34 V", Hilfen.Feld<Label>(n, "LE2").Text);
            Assert.Equal("Cu", Hilfen.Feld<Label>(n, "LKathodeElement").Text);
            Assert.Equal("Zn²⁺", Hilfen.Feld<Label>(n, "LAnodeIon").Text);
            Assert.Contains(Hilfen.Feld<PictureBox>(n, "PBZelle"), inhalt.Controls.Cast<Control>());
            n.Hide(inhalt);
            n.Show(inhalt);
            Assert.Contains(Hilfen.Feld<GroupBox>(n, "GBHalbzelle1"), inhalt.Controls.Cast<Control>());
            Assert.DoesNotContain(Hilfen.Feld<GroupBox>(n, "GBHalbzelle"), inhalt.Controls.Cast<Control>());

            Hilfen.Klicken(Hilfen.Finden(inhalt, "Konzentrationszelle"));
            var k = Hilfen.Feld<SpecialTextBox[]>(n, "TBKonzentrationszelle");
            Fuellen(k, "Cu", "0", "2", "0.01", "1");
            Assert.Equal("E = 0.06 V", Berechnen(() => e.Text));
            Assert.Equal("c = 1 " + PSE.Formel.Encode("mol*l{-1}"), Hilfen.Feld<Label>(n, "LKathodeC").Text);

            Hilfen.Eingeben(k[2], "0");
            Berechnen(() => e.Text, out var m);
            Assert.Equal(new[] { "Bitte nur positive Werte eingeben!" }, m);
        }

        [Fact]
        public void Optionen_GespeicherteStellenGeltenBeimNaechstenKlick()
        {
            using (Hilfen.Sichern("dateien/ini/einstellungen.ini"))
            {
                var p = new PH_Wert();
                p.Show(inhalt);
                Hilfen.Eingeben(Hilfen.Feld<SpecialTextBox>(p, "TBc"), "0.1");
                Hilfen.Feld<TextBox>(p, "TBpK").Text = "4.75";
                Label aus = Hilfen.Feld<Label>(p, "LAuswertung");
                Assert.Equal("pH = 2.88", Berechnen(() => aus.Text));

                var o = new Optionen();
                o.Show();
                TextBox ph = Hilfen.Feld<TextBox>(o, "TBpH_Nachkomma");
                Assert.Equal("2", ph.Text);
                ph.Text = "4";
                Hilfen.Klicken(Hilfen.Finden(o, "Speichern"));
                Assert.False(o.Visible);
                Assert.Equal("pH = 2.88", aus.Text);
                Assert.Equal("pH = 2.875", Berechnen(() => aus.Text));
                o.Dispose();
            }
        }

        [Fact]
        public void Optionen_PruefenBeimVerlassen()
        {
            var o = new Optionen();
            o.Show();
            TextBox ph = Hilfen.Feld<TextBox>(o, "TBpH_Nachkomma");
            foreach (var fall in new[] { ("", "Bitte geben Sie eine ganzen Zahlen ein!"), ("2,5", "Bitte nur ganzen Zahlen eingeben!"), ("-1", "Die Zahl muss größer oder gleich 0 sein!") })
                Assert.Equal(new[] { fall.Item2 }, Hilfen.Meldungen(() => Hilfen.Eingeben(ph, fall.Item1)));
            Assert.Empty(Hilfen.Meldungen(() => Hilfen.Eingeben(ph, "0")));
            o.Dispose();
        }
    }
}
