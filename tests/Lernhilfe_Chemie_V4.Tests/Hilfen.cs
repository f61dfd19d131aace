using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lernhilfe_Chemie_V4.Tests
{
    /// <summary>
    /// Shared test helpers: message boxes, files that a test changes, and the private parts of
    /// the screens.
    /// </summary>
    static class Hilfen
    {
        /// <summary>
        /// Runs aktion; every message box that opens meanwhile is recorded with its text and closed
        /// with antwort, so a modal box cannot hang the run. beiMeldung runs while a box is open.
        /// </summary>
        public static List<string> Meldungen(Action aktion, DialogResult antwort = DialogResult.OK, Action beiMeldung = null)
        {
            var texte = new List<string>();
            var erledigt = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !erledigt.Add(f)) continue;
                    texte.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    beiMeldung?.Invoke();
                    f.DialogResult = antwort;
                }
            };
            timer.Start();
            try { aktion(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texte;
        }

        /// <summary>
        /// Restores a file of the output folder when disposed.
        /// </summary>
        public static IDisposable Sichern(string pfad)
        {
            return new Sicherung(pfad);
        }

        sealed class Sicherung : IDisposable
        {
            readonly string pfad;
            readonly byte[] inhalt;
            public Sicherung(string pfad) { this.pfad = pfad; inhalt = File.Exists(pfad) ? File.ReadAllBytes(pfad) : null; }
            public void Dispose()
            {
                if (inhalt == null) File.Delete(pfad); else File.WriteAllBytes(pfad, inhalt);
            }
        }

        public static T Feld<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static void Aufrufen(object obj, string methode, params object[] args)
        {
            obj.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        /// <summary>
        /// All controls below c, depth first.
        /// </summary>
        public static IEnumerable<Control> Alle(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control kk in Alle(k)) yield return kk;
            }
        }

        /// <summary>
        /// A shown window whose panel stands in for Form1's content panel.
        /// </summary>
        public static Panel Fenster(out Form form)
        {
            form = new Form { Width = 1000, Height = 750 };
            Panel p = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            form.Controls.Add(p);
            form.Show();
            return p;
        }

        public static Control Finden(Control c, string text)
        {
            return Alle(c).First(k => k.Text == text);
        }

        public static void Klicken(Control c)
        {
            if (c is RadioButton rb) rb.PerformClick();
            else Aufrufen(c, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Types text into a box and leaves it, as the user does.
        /// </summary>
        public static void Eingeben(TextBox tb, string text)
        {
            tb.Text = text;
            Aufrufen(tb, "OnLeave", EventArgs.Empty);
        }
    }
}
