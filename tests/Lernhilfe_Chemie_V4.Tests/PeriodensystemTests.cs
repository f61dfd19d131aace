/*
 * Builds the periodic-table form, the energy-level diagram and single Element tiles on the shipped
 * element data. Results are read back through public members and through private fields fetched by
 * name. Clicking a tile fills the form's property list, and the first menu recolours every tile.
 * The form reuses one instance across close and reopen, and the diagram builds and removes its
 * controls inside a host panel. DatenPSE's configuration strings, Element's unit rules and the key
 * filter of SearchableComboBox are checked directly.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyUserControls;
using PSE;
using PSE.Daten;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    /// <summary>
    /// Periodic table, its colouring and the energy-level diagram, on the shipped element data.
    /// </summary>
    public class PeriodensystemTests
    {
        /// <summary>
        /// Static, so the element file is read once and shared by all tests of the class. The path
        /// is relative, so it is resolved against the current directory.
        /// </summary>
        static readonly DatenPSE Daten = new DatenPSE("dateien\\ini\\elemente.ini");

        /// <summary>
        /// Returns the value of the property entry with the given name. Single throws when there is
        /// no such entry or more than one, so each name must appear exactly once.
        /// </summary>
        static string Wert(Periodensystem ps, string name)
        {
            return ps.EEigenschaften.Single(e => e.Name == name).Wert;
        }

        [Fact]
        public void KachelKlick_FuelltDieEigenschaften()
        {
            using (var ps = new Periodensystem(Daten))
            {
                Element[] kacheln = Hilfen.Feld<Element[]>(ps, "Elemente");
                // All 118 tiles exist and are children of the form. The array is indexed by atomic
                // number minus one, so index 25 is iron and index 56 is element 57.
                Assert.Equal(118, kacheln.Count(k => k != null && ps.Controls.Contains(k)));
                Element eisen = kacheln[25];
                // Tiles sit on a grid with steps of 78 across and 70 down. Iron is at 78*9 and
                // 70*5. Index 56 starts half a step above the tenth row: 70*10 - 35 = 665.
                Assert.Equal(new Point(78 * 9, 70 * 5), eisen.Location);
                Assert.Equal(70 * 10 - 35, kacheln[56].Top);

                // The click fills the property list. Numbers use a decimal comma and carry their
                // units, the density of a solid is given in g/cm³, and the configuration keeps a
                // trailing space.
                eisen.Element_Click(eisen, EventArgs.Empty);
                Assert.Equal("Eisen", Wert(ps, "Name"));
                Assert.Equal("Fe", Wert(ps, "Symbol"));
                Assert.Equal("Übergangsmetalle", Wert(ps, "Serie"));
                Assert.Equal("55,845 u", Wert(ps, "Atommasse"));
                Assert.Equal("fest", Wert(ps, "Aggregatzustand"));
                Assert.Equal("7,874 g/cm³", Wert(ps, "Dichte"));
                Assert.Equal("1538 °C", Wert(ps, "Schmelztemperatur"));
                Assert.Equal("2862 °C", Wert(ps, "Siedetemperatur"));
                Assert.Equal("1,83", Wert(ps, "Elektronegativitätswert"));
                Assert.Equal("[Ar] 3d⁶ 4s² ", Wert(ps, "Elektronenkonfiguration"));
                Assert.Equal("Eisengruppe", Wert(ps, "IUPAC-Serie"));
                Assert.Equal("N", Wert(ps, "Schale"));
            }
        }

        [Fact]
        public void SerieMenue_FaerbtAlleKachelnUm()
        {
            using (var ps = new Periodensystem(Daten))
            {
                Element kohlenstoff = Hilfen.Feld<Element[]>(ps, "Elemente")[5];
                Element kupfer = Hilfen.Feld<Element[]>(ps, "Elemente")[28];
                // The first menu holds the colour schemes. The check starts from the Serie colour,
                // clicks each entry and ends on Serie again, so the last step shows the start
                // colour is restored. Copper is also checked under IUPAC, so the scheme gives more
                // than one colour.
                ToolStripMenuItem serie = (ToolStripMenuItem)ps.MainMenuStrip.Items[0];
                Assert.Equal(Color.Lime, kohlenstoff.BackColor);
                foreach (var (eintrag, farbe) in new[] { ("IUPAC", Color.Brown), ("Schale", Color.Pink), ("Serie", Color.Lime) })
                {
                    serie.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == eintrag).PerformClick();
                    Assert.Equal(farbe, kohlenstoff.BackColor);
                    if (eintrag == "IUPAC") Assert.Equal(Color.FromArgb(143, 78, 53), kupfer.BackColor);
                }
            }
        }

        [Fact]
        public void Fenster_SchliessenVersteckt_UndDasselbeKommtWieder()
        {
            var f = new Form1();
            f.Show();
            ToolStripItem eintrag = f.MainMenuStrip.Items[0];
            // Form1's first menu entry opens the periodic table. Close only hides it and resets
            // boolShown, and the second click shows the same instance again. It therefore has to
            // be disposed explicitly.
            eintrag.PerformClick();
            var ps = Application.OpenForms.OfType<Periodensystem>().Single();
            Assert.True(ps.Visible && ps.boolShown);
            ps.Close();
            Assert.False(ps.Visible || ps.IsDisposed || ps.boolShown);
            eintrag.PerformClick();
            Assert.Same(ps, Application.OpenForms.OfType<Periodensystem>().Single());
            Assert.True(ps.Visible && ps.boolShown);
            ps.Dispose();
            f.Dispose();
        }

        [Fact]
        public void Energieniveauschema_AuswahlSetztPfeileUndText()
        {
            Panel p = Hilfen.Fenster(out Form f);
            // The diagram is placed into a host panel and lists all 118 elements in its combo box.
            var schema = new Energieniveauschema(p, Daten);
            schema.Show(p);
            var auswahl = (SearchableComboBox)p.Controls["SCBAuswahl"];
            Assert.Equal(118, auswahl.Items.Count);
            // Choosing an element writes the full configuration with no noble-gas core and draws
            // one arrow label per orbital. Iron has 26 electrons, 11 paired ⇅ times 2 plus 4
            // single ↑. Copper has 29, 14 times 2 plus 1.
            auswahl.SelectedItem = "Eisen";
            Label text = Hilfen.Feld<Label>(schema, "LElektronenkonfiguration");
            Assert.Equal("1s² 2s² 2p⁶ 3s² 3p⁶ 3d⁶ 4s²", text.Text);
            Assert.Equal(11, p.Controls.Cast<Control>().Count(c => c.Text == "⇅"));
            Assert.Equal(4, p.Controls.Cast<Control>().Count(c => c.Text == "↑"));

            auswahl.SelectedItem = "Kupfer";
            Assert.Equal("1s² 2s² 2p⁶ 3s² 3p⁶ 3d¹⁰ 4s¹", text.Text);
            Assert.Equal(14, p.Controls.Cast<Control>().Count(c => c.Text == "⇅"));
            Assert.Equal(1, p.Controls.Cast<Control>().Count(c => c.Text == "↑"));

            // Hide disposes the controls it added. A later Show builds a fresh combo box with the
            // full list again.
            schema.Hide(p);
            Assert.True(auswahl.IsDisposed && text.IsDisposed);
            schema.Show(p);
            Assert.Equal(118, ((SearchableComboBox)p.Controls["SCBAuswahl"]).Items.Count);
            f.Dispose();
        }

        [Fact]
        public void DatenPSE_KonfigurationMitUndOhneEdelgaskern()
        {
            // Element takes a zero-based index. Configurations are shortened with a bracketed
            // noble-gas core where one applies, none applies for index 0, and each ends with a
            // space.
            Assert.Equal("1s¹ ", Daten.Element(0).Elektronenkonfiguration);
            Assert.Equal("[He] 2s² 2p⁶ ", Daten.Element(9).Elektronenkonfiguration);
            Assert.Equal("[Kr] 4d¹⁰ ", Daten.Element(45).Elektronenkonfiguration);
            Assert.Equal("[Rn] 5f¹⁴ 7s² 7p¹ ", Daten.Element(102).Elektronenkonfiguration);
            Assert.Equal(0, Daten.Element(45).s5);
        }

        [Fact]
        public void Element_EinheitenNachZustandUndUnbekannt()
        {
            var liste = new System.Collections.Generic.List<Eigenschaft>();
            // The density unit depends on the state, g/l for "g" and g/cm³ for "l". The two
            // initializers set the properties in opposite orders and both get the unit, so the
            // order of setting does not matter.
            Assert.Equal("1,429 g/l", new Element(liste, 70, 78) { Dichte = "1,429", Aggregatzustand = "g" }.Dichte);
            Assert.Equal("13,5 g/cm³", new Element(liste, 70, 78) { Aggregatzustand = "l", Dichte = "13,5" }.Dichte);
            // "-" and the empty string both read back as "unbekannt".
            var unbekannt = new Element(liste, 70, 78) { Aggregatzustand = "-", Dichte = "-", Schmelztemperatur = "-", Siedetemperatur = "" };
            Assert.Equal("unbekannt", unbekannt.Aggregatzustand);
            Assert.Equal("unbekannt", unbekannt.Dichte);
            Assert.Equal("unbekannt", unbekannt.Schmelztemperatur);
            Assert.Equal("unbekannt", unbekannt.Siedetemperatur);
        }

        [Fact]
        public void SearchableComboBox_NimmtNurAnfaengeVonEintraegen()
        {
            var cb = new SearchableComboBox();
            cb.Items.AddRange(new object[] { "Eisen", "Kupfer" });
            // A key is accepted only if it continues the start of an item. With empty text, J
            // starts no item and lowercase e is refused, so the match is case-sensitive. Backspace
            // always passes.
            foreach (var (taste, abgelehnt) in new[] { ('J', true), ('e', true), ('E', false), ('\b', false) })
            {
                var args = new KeyPressEventArgs(taste);
                Hilfen.Aufrufen(cb, "OnKeyPress", args);
                Assert.Equal(abgelehnt, args.Handled);
            }
            Message m = new Message();
            // ProcessCmdKey returns true for Ctrl+V, which marks the paste shortcut as handled by
            // the box.
            Assert.True((bool)typeof(SearchableComboBox).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(cb, new object[] { m, Keys.Control | Keys.V }));
        }
    }
}
