using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Lernhilfe_Chemie_V4
{
    /// <summary>
    /// Main window. Each screen is created on its first choice and kept; the calculators, the
    /// diagram and the quiz draw on PInhalt, the periodic table and the options are windows.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Question files for Ueben and the cache it writes, both relative to the working directory.
        /// </summary>
        List<string> UebenFragen = new List<string> { "dateien\\ini\\fragen.ini" };
        string UebenCache = Path.Combine("dateien", "fragen.bin");

        PSE.Daten.DatenPSE PSEDaten;
        PSE.Periodensystem periodensystem;
        PSE.Energieniveauschema energieniveauschema;
        PSE.Ueben ueben;
        Berechnungen.Zustandsänderung.Zustandsaenderung zustandsaenderung;
        Berechnungen.Thermochemie.Thermochemie thermochemie;
        Berechnungen.pH_Wert.PH_Wert ph_Wert;
        Berechnungen.Titration.Titration titration;
        Berechnungen.Nernst.Nernst nernst;
        Optionen optionen;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read once, on the first screen that needs it.
        /// </summary>
        private PSE.Daten.DatenPSE Daten
        {
            get
            {
                if (PSEDaten == null) PSEDaten = new PSE.Daten.DatenPSE("dateien\\ini\\elemente.ini");
                return PSEDaten;
            }
        }

        /// <summary>
        /// Hides the screen shown on PInhalt; each Hide clears all controls of PInhalt.
        /// </summary>
        private void Verstecken()
        {
            if (energieniveauschema != null && energieniveauschema.Shown) energieniveauschema.Hide(PInhalt);
            if (ueben != null && ueben.Shown) ueben.Hide(PInhalt);
            if (zustandsaenderung != null && zustandsaenderung.Shown) zustandsaenderung.Hide(PInhalt);
            if (thermochemie != null && thermochemie.Shown) thermochemie.Hide(PInhalt);
            if (ph_Wert != null && ph_Wert.Shown) ph_Wert.Hide(PInhalt);
            if (titration != null && titration.Shown) titration.Hide(PInhalt);
            if (nernst != null && nernst.Shown) nernst.Hide(PInhalt);
        }

        private void periodensystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (periodensystem == null) periodensystem = new PSE.Periodensystem(Daten);
            if (periodensystem.boolShown)
            {
                periodensystem.Activate();
                return;
            }
            periodensystem.Show();
            periodensystem.boolShown = true;
        }

        private void energieniveauschemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (energieniveauschema == null) energieniveauschema = new PSE.Energieniveauschema(PInhalt, Daten);
            Verstecken();
            energieniveauschema.Show(PInhalt);
        }

        private void übenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ueben == null)
                ueben = File.Exists(UebenCache) ? new PSE.Ueben(UebenCache) : new PSE.Ueben(UebenFragen, UebenCache);
            Verstecken();
            ueben.Show(PInhalt);
        }

        private void zustandsänderungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zustandsaenderung == null) zustandsaenderung = new Berechnungen.Zustandsänderung.Zustandsaenderung();
            Verstecken();
            zustandsaenderung.Show(PInhalt);
        }

        private void thermochemieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (thermochemie == null) thermochemie = new Berechnungen.Thermochemie.Thermochemie();
            Verstecken();
            thermochemie.Show(PInhalt);
        }

        private void pHWertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ph_Wert == null) ph_Wert = new Berechnungen.pH_Wert.PH_Wert();
            Verstecken();
            ph_Wert.Show(PInhalt);
        }

        private void titrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (titration == null) titration = new Berechnungen.Titration.Titration();
            Verstecken();
            titration.Show(PInhalt);
        }

        private void nernstGleichungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (nernst == null) nernst = new Berechnungen.Nernst.Nernst();
            Verstecken();
            nernst.Show(PInhalt);
        }

        private void optionenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (optionen == null) optionen = new Optionen();
            optionen.Show();
            optionen.Activate();
        }
    }
}
