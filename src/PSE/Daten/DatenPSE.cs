/*
 * Loads element data from an INI file. Its "Stoffe" section gives a count under "Anzahl" and,
 * under the keys "1" to that count, the name of each element's own section. Each LElement reads
 * its properties from that section as raw strings and parses the subshell counts as integers. It
 * also builds a configuration text relative to the section named by its "Edelgas" key. DatenPSE
 * keeps the elements in key order and hands them out by zero-based index. If the file cannot be
 * opened, the constructor shows the exception and returns early, leaving ListElemente null and
 * Anzahl at 0.
 */
using INI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PSE.Daten
{
    [Serializable]
    public class DatenPSE
    {
        /// <summary>
        /// Filled in key order, so index 0 holds the element listed under key "1".
        /// </summary>
        List<LElement> ListElemente;
        private int iAnzahl;

        public DatenPSE(string pfad, bool absolut = false)
        {
            INIFile read;

            try
            {
                read = new INIFile(pfad);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }

            // Convert.ToInt32 turns a null string into 0, so a missing "Anzahl" key gives an empty
            // list. A non-numeric value throws FormatException, which this constructor does not
            // catch.
            int anzahl = Convert.ToInt32(read.GetValue("Stoffe", "Anzahl"));

            iAnzahl = anzahl;

            ListElemente = new List<LElement>();

            for (int x = 1; x <= anzahl; x++)
            {
                // Each value is a section name. LElement reads that section from the same open
                // INIFile, so the file must stay usable until the loop ends.
                ListElemente.Add(new LElement(read.GetValue("Stoffe", Convert.ToString(x)), read));
            }

            read = null;
        }

        /// <summary>
        /// Zero-based: Element(0) is the element under key "1", and Anzahl - 1 is the last valid
        /// index. Other indexes make the list throw ArgumentOutOfRangeException.
        /// </summary>
        public LElement Element(int index)
        {
            return ListElemente[index];
        }

        public int Anzahl { get => iAnzahl; }

        [Serializable]
        public class LElement
        {
            /// <summary>
            /// The strings are kept exactly as GetValue returned them, with no parsing or trimming.
            /// </summary>
            private string sname, sSymbol, sSerie, sAggregatzustand, sElektronegativitätswert, sAtommasse, sDichte, sSchmelztemperatur, sSiedetemperatur, sElektronenkonfiguration, sIUPAC, sSchale;

            /// <summary>
            /// Absolute subshell occupancy counts, one per entry in unterschalen. Unlike
            /// Elektronenkonfiguration, they are not reduced by a core.
            /// </summary>
            private int is1, is2, ip2, is3, ip3, id3, is4, ip4, id4, if4, is5, ip5, id5, if5, is6, ip6, id6, is7, ip7;

            public LElement(string sName, INIFile ini)
            {
                sname = sName;
                sSymbol = ini.GetValue(sName, "Symbol");
                sSerie = ini.GetValue(sName, "Serie");
                sAggregatzustand = ini.GetValue(sName, "Aggregatzustand");
                sElektronegativitätswert = ini.GetValue(sName, "Elektronegativitätswert");
                sAtommasse = ini.GetValue(sName, "Atommasse");
                sDichte = ini.GetValue(sName, "Dichte");
                sSchmelztemperatur = ini.GetValue(sName, "Schmelztemperatur");
                sSiedetemperatur = ini.GetValue(sName, "Siedetemperatur");
                sIUPAC = ini.GetValue(sName, "IUPAC");
                sSchale = ini.GetValue(sName, "Schale");

                // This order fixes the order of subshells in the configuration text, and it
                // differs from plain shell order (3D comes before 4S).
                string[] unterschalen = new string[] { "1S", "2S", "2P", "3S", "3P", "3D", "4S", "4P", "4D", "4F", "5S", "5P", "5D", "5F", "6S", "6P", "6D", "7S", "7P" };

                // Goes through the Name property, so sname must already be set, as it is in the
                // first statement. The value names another section whose subshell counts are left
                // out of the text. A value of "-" means there is no core.
                string edelgas = ini.GetValue(Name, "Edelgas");

                string konfiguration = "";

                // Lists, in the order of unterschalen, each subshell whose count differs from the
                // core's and is not "0". For example, a core whose Symbol is Ar and an element with
                // 3D=6 and 4S=2 give "3d{6} 4s{2} " before Encode (3D precedes 4S in unterschalen),
                // and "[Ar] " is then put in front.
                for (int x = 0; x < unterschalen.Length; x++)
                {
                    // When the core section has no such key, the null check below turns the value
                    // into "", so every element count other than "0" is listed.
                    string wertEdelgas = ini.GetValue(edelgas, unterschalen[x]);
                    string wertElement = ini.GetValue(Name, unterschalen[x]);

                    if (wertEdelgas == null)
                    {
                        wertEdelgas = "";
                    }

                    // wertElement is trimmed directly, so every element section needs all 19
                    // subshell keys.
                    if (wertEdelgas.Trim() != wertElement.Trim() && wertElement.Trim() != "0")
                    {
                        konfiguration = konfiguration + unterschalen[x].ToLower() + "{" + wertElement.Trim() + "} ";
                    }

                    // Runs on the whole accumulated text after each of the 19 passes, including
                    // passes that added nothing, not once after the loop.
                    konfiguration = Formel.Encode(konfiguration);
                }

                // Only a real core section gets its Symbol in brackets in front. With "-" the text
                // holds every non-zero subshell instead.
                if (edelgas != "-")
                {
                    konfiguration = "[" + ini.GetValue(edelgas, "Symbol") + "] " + konfiguration;
                }

                sElektronenkonfiguration = konfiguration;

                // Parsed again from the raw keys rather than taken from the text. A missing key
                // gives 0, and a non-numeric one throws FormatException out of the constructor.
                is1 = Convert.ToInt32(ini.GetValue(sName, "1S"));
                is2 = Convert.ToInt32(ini.GetValue(sName, "2S"));
                is3 = Convert.ToInt32(ini.GetValue(sName, "3S"));
                is4 = Convert.ToInt32(ini.GetValue(sName, "4S"));
                is5 = Convert.ToInt32(ini.GetValue(sName, "5S"));
                is6 = Convert.ToInt32(ini.GetValue(sName, "6S"));
                is7 = Convert.ToInt32(ini.GetValue(sName, "7S"));

                ip2 = Convert.ToInt32(ini.GetValue(sName, "2P"));
                ip3 = Convert.ToInt32(ini.GetValue(sName, "3P"));
                ip4 = Convert.ToInt32(ini.GetValue(sName, "4P"));
                ip5 = Convert.ToInt32(ini.GetValue(sName, "5P"));
                ip6 = Convert.ToInt32(ini.GetValue(sName, "6P"));
                ip7 = Convert.ToInt32(ini.GetValue(sName, "7P"));

                id3 = Convert.ToInt32(ini.GetValue(sName, "3D"));
                id4 = Convert.ToInt32(ini.GetValue(sName, "4D"));
                id5 = Convert.ToInt32(ini.GetValue(sName, "5D"));
                id6 = Convert.ToInt32(ini.GetValue(sName, "6D"));

                if4 = Convert.ToInt32(ini.GetValue(sName, "4F"));
                if5 = Convert.ToInt32(ini.GetValue(sName, "5F"));
            }

            public string Name { get => sname; }
            public string Symbol { get => sSymbol; }
            public string Serie { get => sSerie; }
            public string Aggregatzustand { get => sAggregatzustand; }
            public string Elektronegativitätswert { get => sElektronegativitätswert; }
            public string Atommasse { get => sAtommasse; }
            public string Dichte { get => sDichte; }
            public string Schmelztemperatur { get => sSchmelztemperatur; }
            public string Siedetemperatur { get => sSiedetemperatur; }
            public string Elektronenkonfiguration { get => sElektronenkonfiguration; }
            public string IUPAC { get => sIUPAC; }
            public string Schale { get => sSchale; }


            public int s1 { get => is1; }
            public int s2 { get => is2; }
            public int p2 { get => ip2; }
            public int s3 { get => is3; }
            public int p3 { get => ip3; }
            public int d3 { get => id3; }
            public int s4 { get => is4; }
            public int p4 { get => ip4; }
            public int d4 { get => id4; }
            public int f4 { get => if4; }
            public int s5 { get => is5; }
            public int p5 { get => ip5; }
            public int d5 { get => id5; }
            public int f5 { get => if5; }
            public int s6 { get => is6; }
            public int p6 { get => ip6; }
            public int d6 { get => id6; }
            public int s7 { get => is7; }
            public int p7 { get => ip7; }
        }
    }
}
