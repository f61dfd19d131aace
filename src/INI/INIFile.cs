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
        }

        /// <summary>
        /// Returns the trimmed value, or null when the section or the key is missing.
        /// </summary>
        /// <param name="grossKleinIgnorieren">Abschnitt und Schlüssel ohne Groß-/Kleinschreibung suchen</param>
        public string GetValue(string abschnitt, string schluessel, bool grossKleinIgnorieren = false)
        {
            int zeile = Suchen(abschnitt, schluessel, grossKleinIgnorieren, out _);
            if (zeile < 0) return null;
            return Zeilen[zeile].Substring(Zeilen[zeile].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets the value, adding the key or the section when missing, and writes the file at once.
        /// </summary>
        /// <param name="grossKleinIgnorieren">Abschnitt und Schlüssel ohne Groß-/Kleinschreibung suchen</param>
        public void SetValue(string abschnitt, string schluessel, string wert, bool grossKleinIgnorieren = false)
        {
            int ende;
            int zeile = Suchen(abschnitt, schluessel, grossKleinIgnorieren, out ende);
            if (zeile >= 0)
            {
                Zeilen[zeile] = Zeilen[zeile].Substring(0, Zeilen[zeile].IndexOf('=') + 1) + wert;
            }
            else if (ende >= 0)
            {
                Zeilen.Insert(ende, schluessel + "=" + wert);
            }
            else
            {
                Zeilen.Add("[" + abschnitt + "]");
                Zeilen.Add(schluessel + "=" + wert);
            }
            File.WriteAllLines(sPfad, Zeilen, new UTF8Encoding(false));
        }

        /// <summary>
        /// Returns the line of the key in the section, or -1. ende is the line after the section's
        /// last key-value line, where a new key goes, or -1 when the section is missing.
        /// </summary>
        private int Suchen(string abschnitt, string schluessel, bool grossKleinIgnorieren, out int ende)
        {
            StringComparison vergleich = grossKleinIgnorieren ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            bool imAbschnitt = false;
            ende = -1;
            for (int i = 0; i < Zeilen.Count; i++)
            {
                string z = Zeilen[i].Trim();
                if (z.StartsWith("[") && z.EndsWith("]"))
                {
                    if (imAbschnitt) return -1;
                    imAbschnitt = string.Equals(z.Substring(1, z.Length - 2).Trim(), abschnitt, vergleich);
                    if (imAbschnitt) ende = i + 1;
                    continue;
                }
                int gleich = z.IndexOf('=');
                if (!imAbschnitt || gleich < 0) continue;
                ende = i + 1;
                if (string.Equals(z.Substring(0, gleich).Trim(), schluessel, vergleich)) return i;
            }
            return -1;
        }
    }
}
