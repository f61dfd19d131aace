/*
 * Checks INIFile against temporary files. Each test writes a small file, reads or changes it
 * through one instance and, where writes are tested, opens a second instance on the same path to
 * show that the change reached the file. Lookups, in-place writes, added keys and sections, and
 * the missing-file case are covered.
 */
using System.IO;
using INI;
using Xunit;

namespace Lernhilfe_Chemie_V4.Tests
{
    public class INIFileTests
    {
        [Fact]
        public void GetValue_LiefertNullFuerFehlendenAbschnittOderSchluessel()
        {
            string pfad = Path.GetTempFileName();
            // The value is stored as " wert " with spaces around it, so the first assertion shows
            // that GetValue trims it. Section b holds x, so asking for x under a shows that
            // lookups stay inside one section.
            File.WriteAllText(pfad, "[a]\nschlüssel = wert \n[b]\nx=1\n");
            INIFile ini = new INIFile(pfad);
            Assert.Equal("wert", ini.GetValue("a", "schlüssel"));
            Assert.Null(ini.GetValue("a", "x"));
            Assert.Null(ini.GetValue("-", "1S"));
            // Section and key names match case-sensitively by default. The third argument true
            // makes both match regardless of case, as the next assertion shows.
            Assert.Null(ini.GetValue("A", "schlüssel"));
            Assert.Equal("wert", ini.GetValue("A", "SCHLÜSSEL", true));
            File.Delete(pfad);
        }

        [Fact]
        public void SetValue_SchreibtSofortUndNeueInstanzLiestEs()
        {
            string pfad = Path.GetTempFileName();
            File.WriteAllText(pfad, "[a]\nx=1\n\n[b]\ny=2\n");
            INIFile ini = new INIFile(pfad);
            ini.SetValue("a", "x", "3");
            ini.SetValue("a", "neu", "4");
            ini.SetValue("c", "z", "5");
            // A fresh instance sees the changed value, the key added to an existing section and
            // the new section c, while b keeps its value, so SetValue must write to the file at
            // once.
            INIFile neu = new INIFile(pfad);
            Assert.Equal("3", neu.GetValue("a", "x"));
            Assert.Equal("4", neu.GetValue("a", "neu"));
            Assert.Equal("2", neu.GetValue("b", "y"));
            Assert.Equal("5", neu.GetValue("c", "z"));
            File.Delete(pfad);
        }

        [Fact]
        public void Konstruktor_WirftBeiFehlenderDatei()
        {
            string pfad = Path.Combine(Path.GetTempPath(), "fehlt_" + System.Guid.NewGuid() + ".ini");
            Assert.ThrowsAny<IOException>(() => new INIFile(pfad));
            // With the second argument true, a missing file gives an empty instance instead of an
            // exception, and its first SetValue creates the file.
            INIFile leer = new INIFile(pfad, true);
            Assert.Null(leer.GetValue("a", "x"));
            leer.SetValue("a", "x", "1");
            Assert.Equal("1", new INIFile(pfad).GetValue("a", "x"));
            File.Delete(pfad);
        }
    }
}
