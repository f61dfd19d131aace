/*
 * Runs the program's real entry point, which stays in the message loop until Form1 closes. A 200
 * ms timer fires once inside that loop. It clicks each main-menu entry in turn, records the
 * non-empty control texts under the PInhalt panel after each click, and records the titles of all
 * visible windows. It then disposes the other forms and closes Form1, so the entry point returns.
 * Any exception is caught in the tick and rethrown once the entry point has returned, so the
 * failure reaches the test. fragen.bin is guarded by the helper for the whole run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Program.Main opens Form1; every menu entry reaches its screen.
        /// </summary>
        [Fact]
        public void Main_OeffnetHauptfensterMitAllenBildschirmen()
        {
            string[] menue = null;
            System.Collections.Generic.List<string> meldungen = null;
            Exception fehler = null;
            var gezeigt = new System.Collections.Generic.Dictionary<string, string>();
            // Tick runs on the UI thread once the loop is up. It stops the timer first, so the
            // clicks happen only once.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form1 f = Application.OpenForms.OfType<Form1>().Single();
                MenuStrip ms = f.MainMenuStrip;
                menue = ms.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Control inhalt = f.Controls["PInhalt"];
                try
                {
                    meldungen = Hilfen.Meldungen(() =>
                    {
                        foreach (ToolStripItem i in ms.Items)
                        {
                            i.PerformClick();
                            // Each entry overwrites the panel, so the text recorded for a screen
                            // holds only that screen's controls.
                            gezeigt[i.Text] = string.Join("|", Hilfen.Alle(inhalt).Select(c => c.Text).Where(t => t != ""));
                        }
                    });
                    gezeigt["Fenster"] = string.Join("|", Application.OpenForms.Cast<Form>().Where(o => o.Visible).Select(o => o.Text));
                }
                catch (Exception ex)
                {
                    fehler = ex;
                }
                finally
                {
                    // OpenForms is copied with ToList first, because disposing a form removes it
                    // from the collection being walked.
                    foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList()) o.Dispose();
                    f.Close();
                }
            };
            timer.Start();
            using (Hilfen.Sichern("dateien/fragen.bin"))
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            if (fehler != null) throw fehler;

            Assert.Empty(meldungen);
            // The menu entries must appear in exactly this order.
            Assert.Equal(new[] { "Periodensystem", "Energieniveauschema", "Üben", "Zustandsänderung", "Thermochemie", "pH-Wert", "Titration", "Nernst-Gleichung", "Optionen" }, menue);
            Assert.Contains("Periodensystem der Elemente", gezeigt["Fenster"]);
            Assert.Contains("Optionen", gezeigt["Fenster"]);
            Assert.Contains("Periode", gezeigt["Energieniveauschema"]);
            Assert.Contains("Highscore", gezeigt["Üben"], StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Isotherm", gezeigt["Zustandsänderung"], StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Berechnen", gezeigt["Thermochemie"]);
            Assert.Contains("Protolysekonstante", gezeigt["pH-Wert"]);
            Assert.Contains("Volumen der Maßlösung", gezeigt["Titration"]);
            Assert.Contains("Konzentrationszelle", gezeigt["Nernst-Gleichung"]);
            // A screen that is left takes its controls with it.
            Assert.DoesNotContain("Konzentrationszelle", gezeigt["Titration"]);
        }
    }
}
