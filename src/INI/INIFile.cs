using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace INI
{
    /// <summary>
    /// Liest und schreibt INI-Dateien aus Abschnitten "[abschnitt]" und Zeilen "schlüssel=wert"
    /// in UTF-8. Relative Pfade gelten ab dem Arbeitsverzeichnis.
    /// </summary>
    public class INIFile
    {
        private readonly string sPfad;
        /// <summary>
        /// The file's lines as read, so SetValue writes them back unchanged apart from the value.
        /// </summary>
        private readonly List<string> Zeilen;
        /// <summary>
        /// Line of each section's header, and line of each key per section, built from Zeilen.
        /// </summary>
        private Dictionary<string, int> Kopfzeilen;
        private Dictionary<string, Dictionary<string, int>> Schluessel;

        /// <summary>
        /// Reads the whole file at once. A missing file throws, unless anlegen is true: then it
        /// starts empty and is written on the first SetValue.
        /// </summary>
        /// <param name="pfad">Pfad der Datei</param>
        /// <param name="anlegen">Fehlende Datei neu anlegen (true) oder Fehler (false)</param>
        public INIFile(string pfad, bool anlegen = false)
        {
            sPfad = pfad;
            if (anlegen && !File.Exists(pfad))
                Zeilen = new List<string>();
            else
                Zeilen = new List<string>(File.ReadAllLines(pfad, Encoding.UTF8));
            Einteilen();
        }

        /// <summary>
        /// Returns the trimmed value, or null when the section or the key is missing.
        /// </summary>
        /// <param name="grossKleinIgnorieren">Abschnitt und Schlüssel ohne Groß-/Kleinschreibung suchen</param>
        public string GetValue(string abschnitt, string schluessel, bool grossKleinIgnorieren = false)
        {
            Dictionary<string, int> abs;
            int zeile;
            if (!Finden(Schluessel, abschnitt, grossKleinIgnorieren, out abs) || !Finden(abs, schluessel, grossKleinIgnorieren, out zeile))
                return null;
            return Zeilen[zeile].Substring(Zeilen[zeile].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets the value, adding the key or the section when missing, and writes the file at once.
        /// </summary>
        /// <param name="grossKleinIgnorieren">Abschnitt und Schlüssel ohne Groß-/Kleinschreibung suchen</param>
        public void SetValue(string abschnitt, string schluessel, string wert, bool grossKleinIgnorieren = false)
        {
            Dictionary<string, int> abs;
            int zeile;
            if (!Finden(Schluessel, abschnitt, grossKleinIgnorieren, out abs))
            {
                Zeilen.Add("[" + abschnitt + "]");
                Zeilen.Add(schluessel + "=" + wert);
            }
            else if (Finden(abs, schluessel, grossKleinIgnorieren, out zeile))
            {
                Zeilen[zeile] = Zeilen[zeile].Substring(0, Zeilen[zeile].IndexOf('=') + 1) + wert;
            }
            else
            {
                int kopf;
                Finden(Kopfzeilen, abschnitt, grossKleinIgnorieren, out kopf);
                Zeilen.Insert(kopf + 1, schluessel + "=" + wert);
            }
            Einteilen();
            File.WriteAllLines(sPfad, Zeilen, new UTF8Encoding(false));
        }

        /// <summary>
        /// Finds the sections and keys. Lines outside a section and lines without '=' are kept but
        /// not read; of a key written twice the first counts.
        /// </summary>
        private void Einteilen()
        {
            Kopfzeilen = new Dictionary<string, int>();
            Schluessel = new Dictionary<string, Dictionary<string, int>>();
            Dictionary<string, int> abs = null;
            for (int i = 0; i < Zeilen.Count; i++)
            {
                string z = Zeilen[i].Trim();
                if (z.StartsWith("[") && z.EndsWith("]"))
                {
                    string name = z.Substring(1, z.Length - 2).Trim();
                    if (!Schluessel.TryGetValue(name, out abs))
                    {
                        Kopfzeilen[name] = i;
                        Schluessel[name] = abs = new Dictionary<string, int>();
                    }
                    continue;
                }
                int gleich = z.IndexOf('=');
                if (abs == null || gleich < 0) continue;
                string schluessel = z.Substring(0, gleich).Trim();
                if (!abs.ContainsKey(schluessel)) abs[schluessel] = i;
            }
        }

        private static bool Finden<T>(Dictionary<string, T> d, string name, bool grossKleinIgnorieren, out T wert)
        {
            if (d.TryGetValue(name, out wert)) return true;
            if (grossKleinIgnorieren)
            {
                foreach (KeyValuePair<string, T> kv in d)
                {
                    if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
                    {
                        wert = kv.Value;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
