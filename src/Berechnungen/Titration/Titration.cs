/*
 * Builds a WinForms titration calculator: a group of four titrant-volume boxes, a group of six
 * further inputs, a calculate button and two result labels. The constructor creates and positions
 * every control, each placed relative to the one above it. Show attaches the controls to a host,
 * and Hide removes every control from that host. On a click, the handler reads a decimal-place
 * count from an INI file and computes a concentration c1 for each entered volume. It averages
 * those values and multiplies the mean by the molar mass to get the mass concentration β.
 */
using Komponenten.SpecialTextBox;
using PSE;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Berechnungen.Titration
{
    class Titration
    {

        GroupBox GBMassloesungVolumen;

        SpecialTextBox[] TBVolumenMassloesung;

        Label[] LVolumenMassloesung;

        GroupBox GBDaten;

        SpecialTextBox[] TBDaten;

        Label[] LDaten;

        Button BBerechnen;

        Label LErgebnisKonzentration;

        Label LErgebnisBeta;

        /// <summary>
        /// Reflects only the last Show or Hide call, not whether the controls are actually present
        /// on a host.
        /// </summary>
        public bool Shown
        {
            get
            {
                return bShown;
            }
        }

        bool bShown = false;

        /// <summary>
        /// sBezeichnungen, sEinheiten, bIsInt and TBTypes are parallel arrays of six entries. Index
        /// i in each describes the same input box, and BBerechnen_Click reads those boxes by the
        /// fixed positions 0 to 5 in this order, so all four arrays must be reordered together.
        /// </summary>
        string[] sBezeichnungen = new string[] { "Volumen Probe (V1):", "Wertigkeit Probe (z1)", "Wertigkeit Maßlösung (z2)", "Stoffmengenkonzentration Maßlösung (c2)", "Titer (t2):", "molare Masse Probe (M):" };

        string[] sEinheiten = new string[] { "ml", "", "", Formel.Encode("mol*l{-1}"), "", Formel.Encode("g*mol{-1}") };

        bool[] bIsInt = new bool[] { false, true, true, false, false, false };

        TBType[] TBTypes = new TBType[] { TBType.Value, TBType.None, TBType.None, TBType.Value, TBType.None, TBType.Value };

        public Titration()
        {
            GBMassloesungVolumen = new GroupBox()
            {
                Left = 25,
                Top = 15,
                Text = "Volumen der Maßlösung"
            };
            TBVolumenMassloesung = new SpecialTextBox[4];
            LVolumenMassloesung = new Label[4];

            for (int i = 0; i < LVolumenMassloesung.Length; i++)
            {
                LVolumenMassloesung[i] = new Label()
                {
                    Left = 10,
                    Top = i * 30 + 30,
                    AutoSize = true,
                    Text = "Volumen " + Convert.ToString(i + 1) + ":"
                };
            }
            GBMassloesungVolumen.Controls.AddRange(LVolumenMassloesung);

            for (int i = 0; i < LVolumenMassloesung.Length; i++)
            {
                TBVolumenMassloesung[i] = new SpecialTextBox(TBType.Value, false, "ml", false)
                {
                    Left = LVolumenMassloesung[i].Left + LVolumenMassloesung[i].Width + 30,
                    Text = "",
                    Top = (i * 30) + 25
                };
            }
            GBMassloesungVolumen.Controls.AddRange(TBVolumenMassloesung);
            // Sizes the group box from the last text box so that it encloses every row plus a
            // 20-pixel margin.
            GBMassloesungVolumen.Height = TBVolumenMassloesung[TBVolumenMassloesung.Length - 1].Top
                + TBVolumenMassloesung[TBVolumenMassloesung.Length - 1].Height + 20;
            GBMassloesungVolumen.Width = TBVolumenMassloesung[TBVolumenMassloesung.Length - 1].Width
                + TBVolumenMassloesung[TBVolumenMassloesung.Length - 1].Left + 20;

            GBDaten = new GroupBox()
            {
                Left = GBMassloesungVolumen.Left,
                Top = GBMassloesungVolumen.Top + GBMassloesungVolumen.Height + 20,
                Text = "weitere Daten"
            };

            int width = 0;

            // Records the widest label width reported in the first loop, and the second loop
            // starts every text box 30 pixels to the right of that width, which aligns the input
            // column.
            LDaten = new Label[sBezeichnungen.Length];
            TBDaten = new SpecialTextBox[sBezeichnungen.Length];

            for (int i = 0; i < sBezeichnungen.Length; i++)
            {
                LDaten[i] = new Label()
                {
                    Left = 10,
                    Top = i * 30 + 30,
                    AutoSize = true,
                    Text = sBezeichnungen[i],
                    Width = 250
                };
                if (LDaten[i].Width > width)
                    width = LDaten[i].Width;
            }
            GBDaten.Controls.AddRange(LDaten);

            for (int i = 0; i < sBezeichnungen.Length; i++)
            {
                TBDaten[i] = new SpecialTextBox(TBTypes[i], bIsInt[i], sEinheiten[i], false)
                {
                    Left = 10 + width + 30,
                    Text = "",
                    Top = (i * 30) + 25,
                };
            }
            GBDaten.Controls.AddRange(TBDaten);


            // Uses the first text box for the width, which assumes all six boxes are equally wide.
            GBDaten.Width = TBDaten[0].Left + TBDaten[0].Width + 10;
            GBDaten.Height = TBDaten[TBDaten.Length - 1].Top + TBDaten[TBDaten.Length - 1].Height + 30;

            BBerechnen = new Button()
            {
                Left = 150,
                Top = GBDaten.Top + GBDaten.Height + 30,
                Text = "Berechnen",
                Width = 85,
                Height = 30
            };
            BBerechnen.Click += BBerechnen_Click;

            LErgebnisKonzentration = new Label()
            {
                Top = BBerechnen.Top + BBerechnen.Height + 20,
                Left = BBerechnen.Left,
                Text = "c1 = ",
                Width = 125,
                AutoSize = true
            };

            LErgebnisBeta = new Label()
            {
                Top = LErgebnisKonzentration.Top + LErgebnisKonzentration.Height + 10,
                Left = BBerechnen.Left,
                Text = "β = ",
                Width = 125,
                AutoSize = true
            };
        }

        /// <summary>
        /// Adds the shared controls to Owner. Calling it again without Hide adds the same instances
        /// a second time.
        /// </summary>
        public void Show(Control Owner)
        {
            bShown = true;
            Owner.Controls.AddRange(new Control[]
            {
                GBMassloesungVolumen,
                GBDaten,
                BBerechnen,
                LErgebnisKonzentration,
                LErgebnisBeta
            });
        }

        /// <summary>
        /// Clears every control of Owner, including any that Show did not add.
        /// </summary>
        public void Hide(Control Owner)
        {
            bShown = false;
            Owner.Controls.Clear();
        }

        void BBerechnen_Click(object sender, EventArgs e)
        {
            INI.INIFile ini = new INI.INIFile("dateien\\ini\\einstellungen.ini", false);
            // n is later passed to Math.Round, which accepts only 0 to 15 decimal places.
            int n = Convert.ToInt32(ini.GetValue("opt_Nachkommastellen", "titration", false));
            List<double> volumina = new List<double>();
            for (int i = 0; i < TBVolumenMassloesung.Length; i++)
            {
                // Empty or unparsable volume boxes are skipped, so any subset of the four may be
                // filled. A negative volume aborts the whole calculation, while zero is accepted.
                if (TBVolumenMassloesung[i].Text != "" && TBVolumenMassloesung[i].Value != null)
                {
                    volumina.Add(TBVolumenMassloesung[i].Value.GetValueOrDefault());
                    if (TBVolumenMassloesung[i].Value.GetValueOrDefault() < 0 && TBVolumenMassloesung[i].Value != null)
                    {
                        MessageBox.Show("Bitte geben Sie eine positive Zahl als Volumen an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            // Because at least one volume is guaranteed past this check, the averaging below never
            // divides by zero.
            if (volumina.Count <= 0)
            {
                MessageBox.Show("Bitte geben Sie mindestens ein Volumen an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                bool bVollstaendig = true;
                for (int i = 0; i < TBDaten.Length; i++)
                {
                    // Every one of the six data boxes must yield a value; a single null rejects
                    // the input.
                    bVollstaendig = bVollstaendig && TBDaten[i].Value != null;
                }
                double V1, c2, t2, M;
                int z1, z2;
                if (bVollstaendig)
                {
                    V1 = TBDaten[0].Value.GetValueOrDefault();
                    // Convert.ToInt32 rounds the double to the nearest integer, with ties going to
                    // even, so 2.5 becomes 2.
                    z1 = Convert.ToInt32(TBDaten[1].Value.GetValueOrDefault());
                    z2 = Convert.ToInt32(TBDaten[2].Value.GetValueOrDefault());
                    c2 = TBDaten[3].Value.GetValueOrDefault();
                    t2 = TBDaten[4].Value.GetValueOrDefault();
                    M = TBDaten[5].Value.GetValueOrDefault();
                }
                else
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angaben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Requiring all values to be positive also keeps the divisor V1·z1 from being
                // zero.
                if (V1 <= 0 || z1 <= 0 || z2 <= 0 || c2 <= 0 || t2 <= 0 || M <= 0)
                {
                    MessageBox.Show("Bitte nur positive Werte eingaben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    List<double> c1ZuVolumina = new List<double>();
                    for (int i = 0; i < volumina.Count; i++)
                    {
                        // Worked example: c2 = 0.1, volume = 10, z2 = 1, t2 = 1, V1 = 20, z1 = 1
                        // gives (0.1·10·1·1)/(20·1) = 0.05 mol/l.
                        c1ZuVolumina.Add((c2 * volumina[i] * z2 * t2) / (V1 * z1));
                    }
                    double c1 = 0;
                    foreach (double d in c1ZuVolumina)
                    {
                        c1 += d;
                    }
                    // With volumes 10 and 12 and the other values as above, the per-volume results
                    // 0.05 and 0.06 average to 0.055.
                    c1 = c1 / c1ZuVolumina.Count;

                    // Only the displayed text is rounded to n places; beta below is computed from
                    // the unrounded c1.
                    LErgebnisKonzentration.Text = "c1 = " + Convert.ToString(Math.Round(c1, n)) + Formel.Encode("mol * l {-1}");

                    // Continuing the example with M = 36.46, β = 0.055·36.46 = 2.0053 g/l before
                    // rounding.
                    double beta = c1 * M;
                    LErgebnisBeta.Text = "β = " + Convert.ToString(Math.Round(beta, n)) + Formel.Encode("g * l{-1}");
                }
            }
        }
    }
}
