/*
 * Builds a Windows Forms panel that evaluates E = E0 + 0.059 / z * log10(c) in three modes picked
 * by radio buttons: a single half-cell, a galvanic element of two half-cells, and a concentration
 * cell. The constructor creates every control once and keeps them in fields. Show places the mode
 * selector, the single half-cell group, the result group and the button on an owner control, and
 * the radio-button handler swaps the input groups and result labels on that owner. The button
 * handler reads the rounding digits from an INI file and the boxes of the checked mode, then
 * writes the results into the result labels and, for the two cell modes, into the labels drawn
 * over the cell picture.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using INI;
using PSE;
using Komponenten.SpecialTextBox;

namespace Berechnungen.Nernst
{
    class Nernst
    {

        GroupBox GBAuswahl, GBAusgabe, GBHalbzelle, GBHalbzelle1, GBHalbzelle2, GBKonzentrationszelle;
        RadioButton[] RBAuswahl;
        string[] sRBAuswahl = { "Halbzelle", "galvanisches Element", "Konzentrationszelle" };
        string[] sHalbzelle = { Formel.Encode("E{0}"), "z", "c" };
        TBType[] THalbzelle = { TBType.Value, TBType.None, TBType.Value };
        /// <summary>
        /// Row layout of the single half-cell inputs, which the button handler reads by position:
        /// index 0 is the name, 1 is E0 in V, 2 is z (the only integer row) and 3 is c. The two
        /// galvanic half-cell groups are built from this same array, so reordering it shifts the
        /// indices used for both modes.
        /// </summary>
        TB[] Halbzelle = {
            new TB(TBType.Formel, "", "Name", false),
            new TB(TBType.Value, "V", Formel.Encode("E{0}"), false),
            new TB(TBType.None, "", "z", true),
            new TB(TBType.Value, Formel.Encode("mol*l{-1}"), "c", false)
        };
        /// <summary>
        /// Same rows as Halbzelle plus a second concentration; the button handler reads c1 at index
        /// 3 and c2 at index 4.
        /// </summary>
        TB[] Konzentrationszelle = {
            new TB(TBType.Formel, "", "Name", false),
            new TB(TBType.Value, "V", Formel.Encode("E{0}"), false),
            new TB(TBType.None, "", "z", true),
            new TB(TBType.Value, Formel.Encode("mol*l{-1}"), "c1", false),
            new TB(TBType.Value, Formel.Encode("mol*l{-1}"), "c2", false)
        };
        /// <summary>
        /// Parallel arrays: element i of each box array and each label array belongs to row i of
        /// the matching TB array.
        /// </summary>
        SpecialTextBox[] TBHalbzelle, TBHalbzelle1, TBHalbzelle2, TBKonzentrationszelle;
        Label[] LHalbzelle, LHalbzelle1, LHalbzelle2, LKonzentrationszelle;
        /// <summary>
        /// LE serves both the half-cell and the concentration-cell mode; LE1, LE2 and LDE are added
        /// to the result group only in galvanic mode.
        /// </summary>
        Label LE, LE1, LE2, LDE;
        Button BBerechnen;
        /// <summary>
        /// Owner passed to Show; RBAuswahl_Click clears and refills it on each mode switch.
        /// </summary>
        Control Besitzer;

        //Bilder
        PictureBox PBZelle;
        /// <summary>
        /// Labels laid over PBZelle at fixed pixel positions of the picture, showing element, ion
        /// and concentration for the anode (left) and cathode (right) side.
        /// </summary>
        Label LAnodeElement, LKathodeElement, LAnodeIon, LKathodeIon, LAnodeC, LKathodeC;


        /// <summary>
        /// Set by Show and cleared by Hide; read through Shown.
        /// </summary>
        bool bShown = false;
        public bool Shown
        {
            get { return bShown; }
        }

        public Nernst()
        {
            GBAuswahl = new GroupBox() { Left = 25, Top = 15, Text = "Berechnung" };

            RBAuswahl = new RadioButton[sRBAuswahl.Length];
            for (int i = 0; i < sRBAuswahl.Length; i++)
            {
                // Buttons sit at Top 20, 50 and 80, and only the first starts checked, matching
                // the half-cell group that Show adds.
                RBAuswahl[i] = new RadioButton() { AutoSize = true, Left = 10, Top = i * 30 + 20, Text = sRBAuswahl[i], Checked = i == 0, Width = 175 };
                // All three buttons share one handler, which tells them apart by comparing sender
                // with the array entries.
                RBAuswahl[i].Click += new EventHandler(RBAuswahl_Click);
            }
            GBAuswahl.Controls.AddRange(RBAuswahl);
            // Width is 10 * 2 + 200 = 220, room for the 175-wide buttons plus margins.
            GBAuswahl.Width = RBAuswahl[0].Left * 2 + 200;
            // The last button's Top (80), plus the first Top (20), plus the last button's height,
            // so the space below the last button equals the space above the first.
            GBAuswahl.Height = RBAuswahl[RBAuswahl.Length - 1].Top + RBAuswahl[0].Top + RBAuswahl[RBAuswahl.Length - 1].Height;


            //Halbzelle
            GBHalbzelle = new GroupBox() { Left = GBAuswahl.Left, Top = GBAuswahl.Top + GBAuswahl.Height + 10, Text = "Halbzelle" };
            TBHalbzelle = new SpecialTextBox[Halbzelle.Length];
            LHalbzelle = new Label[Halbzelle.Length];

            for (int i = 0; i < Halbzelle.Length; i++)
            {
                // Rows are 30 px apart starting at 25; each label is 60 wide at Left 10.
                LHalbzelle[i] = new Label() { Left = 10, Width = 60, Top = 25 + 30 * i, Text = Halbzelle[i].Bezeichnung + ":" };

                // Boxes sit 3 px above their label and start at 10 + 60 + 5 = 75; Typ, isInt and
                // Einheit come straight from the row description.
                TBHalbzelle[i] = new SpecialTextBox(Halbzelle[i].Typ, Halbzelle[i].isInt,
                    Halbzelle[i].Einheit, false) { Top = 22 + 30 * i, Left = LHalbzelle[i].Width + LHalbzelle[i].Left + 5, Text = "" };
            }
            GBHalbzelle.Controls.AddRange(LHalbzelle);
            GBHalbzelle.Controls.AddRange(TBHalbzelle);
            // Box end plus the label's Left of 10 gives an equal margin on the right.
            GBHalbzelle.Width = TBHalbzelle[0].Left + TBHalbzelle[0].Width + LHalbzelle[0].Left;
            // Height ends 10 px below the last label, so adding rows to Halbzelle grows the group.
            GBHalbzelle.Height = LHalbzelle[TBHalbzelle.Length - 1].Top + LHalbzelle[TBHalbzelle.Length - 1].Height + 10;



            //Galvanisches Element
            GBHalbzelle1 = new GroupBox() { Left = GBHalbzelle.Left, Top = GBHalbzelle.Top, Text = "Halbzelle 1" };
            // Half-cell 1 takes the single group's place and half-cell 2 sits 10 px to its right.
            // Both copy positions from TBHalbzelle and LHalbzelle, which must therefore be laid
            // out first.
            GBHalbzelle2 = new GroupBox() { Left = GBHalbzelle.Left + GBHalbzelle.Width + 10, Top = GBHalbzelle.Top, Text = "Halbzelle 2" };
            TBHalbzelle1 = new SpecialTextBox[TBHalbzelle.Length];
            TBHalbzelle2 = new SpecialTextBox[TBHalbzelle.Length];
            LHalbzelle1 = new Label[LHalbzelle.Length];
            LHalbzelle2 = new Label[LHalbzelle.Length];
            // Each side gets its own boxes and labels, because a WinForms control can have only
            // one parent at a time.
            for (int i = 0; i < TBHalbzelle.Length; i++) {
                TBHalbzelle1[i] = new SpecialTextBox(Halbzelle[i].Typ, Halbzelle[i].isInt, Halbzelle[i].Einheit, false) {
                    Left = TBHalbzelle[i].Left, Top = TBHalbzelle[i].Top, Text = "" };
                TBHalbzelle2[i] = new SpecialTextBox(Halbzelle[i].Typ, Halbzelle[i].isInt, Halbzelle[i].Einheit, false) {
                    Left = TBHalbzelle[i].Left, Top = TBHalbzelle[i].Top, Text = "" };
                LHalbzelle1[i] = new Label() { Left = LHalbzelle[i].Left, Width = LHalbzelle[i].Width, Top = LHalbzelle[i].Top, Text = Halbzelle[i].Bezeichnung + ":" };
                LHalbzelle2[i] = new Label() { Left = LHalbzelle[i].Left, Width = LHalbzelle[i].Width, Top = LHalbzelle[i].Top, Text = Halbzelle[i].Bezeichnung + ":" };
            }
            GBHalbzelle1.Controls.AddRange(TBHalbzelle1);
            GBHalbzelle1.Controls.AddRange(LHalbzelle1);
            GBHalbzelle2.Controls.AddRange(TBHalbzelle2);
            GBHalbzelle2.Controls.AddRange(LHalbzelle2);
            GBHalbzelle1.Width = TBHalbzelle1[0].Left + TBHalbzelle1[0].Width + LHalbzelle1[0].Left;
            GBHalbzelle1.Height = LHalbzelle1[TBHalbzelle1.Length - 1].Top + LHalbzelle1[TBHalbzelle1.Length - 1].Height + 10;
            GBHalbzelle2.Width = TBHalbzelle2[0].Left + TBHalbzelle2[0].Width + LHalbzelle2[0].Left;
            GBHalbzelle2.Height = LHalbzelle2[TBHalbzelle2.Length - 1].Top + LHalbzelle2[TBHalbzelle2.Length - 1].Height + 10;




            //Ausgabe
            GBAusgabe = new GroupBox() { Left = GBHalbzelle.Left, Top = GBHalbzelle.Top + GBHalbzelle.Height + 10, Text = "Ergebnisse" };
            // LE starts in the result group because the half-cell mode is the initial one.
            LE = new Label() { Left = 10, Text = "E", Top = 25, Width = 100 };
            GBAusgabe.Controls.Add(LE);


            //Konzentrationszelle
            GBKonzentrationszelle = new GroupBox() { Left = GBHalbzelle.Left, Top = GBHalbzelle.Top, Text = "Konzentrationszelle" };
            // The concentration cell occupies the same spot as the single half-cell group but has
            // five rows, so it is taller; RBAuswahl_Click accounts for that when it moves the
            // result group.
            LKonzentrationszelle = new Label[Konzentrationszelle.Length];
            TBKonzentrationszelle = new SpecialTextBox[Konzentrationszelle.Length];


            for (int i = 0; i < Konzentrationszelle.Length; i++)
            {
                LKonzentrationszelle[i] = new Label() { Left = 10, Width = 60, Top = 25 + 30 * i, Text = Konzentrationszelle[i].Bezeichnung + ":" };

                TBKonzentrationszelle[i] = new SpecialTextBox(Konzentrationszelle[i].Typ, Konzentrationszelle[i].isInt,
                    Konzentrationszelle[i].Einheit, false) { Top = 22 + 30 * i, Left = LKonzentrationszelle[i].Width + LKonzentrationszelle[i].Left + 5, Text = "" };
            }
            GBKonzentrationszelle.Controls.AddRange(TBKonzentrationszelle);
            GBKonzentrationszelle.Controls.AddRange(LKonzentrationszelle);
            GBKonzentrationszelle.Width = TBKonzentrationszelle[0].Left + TBKonzentrationszelle[0].Width + LKonzentrationszelle[0].Left;
            GBKonzentrationszelle.Height = LKonzentrationszelle[TBKonzentrationszelle.Length - 1].Top + LKonzentrationszelle[TBKonzentrationszelle.Length - 1].Height + 10;


            //Button
            BBerechnen = new Button() { Left = GBHalbzelle.Left + GBHalbzelle.Width + 20, Top = GBHalbzelle.Top + GBHalbzelle.Height / 2, Text = "Berechnen", Width = 85, Height = 30 };
            // The button starts 20 px right of the half-cell group, level with its middle;
            // RBAuswahl_Click later moves only its Left.
            BBerechnen.Click += new EventHandler(BBerechnen_Click);


            //Galvanisches Element
            LE1 = new Label() { Left = 10, Width = 100, Text = "E1", Top = 25 };
            // The E1, E2 and ΔE rows are 30 px apart and stay detached until the galvanic mode is
            // chosen.
            LE2 = new Label() { Left = 10, Width = 100, Text = "E2", Top = 55 };
            LDE = new Label() { Left = 10, Width = 100, Text = "ΔE", Top = 85 };
            // Sized for the single LE row of the initial mode; RBAuswahl_Click resizes the group
            // per mode.
            GBAusgabe.Height = LE.Top + LE.Height + 10;

            //Bilder
            PBZelle = new PictureBox() {
                Left = GBAusgabe.Left + GBAusgabe.Width + 20,
                Top = GBAusgabe.Top,
                Image = Image.FromFile(Path.Combine("bilder", "galvanisches Element.png")),
                Width = 369,
                Height = 289
            };

            // The picture's Left is derived from GBAusgabe.Width, which the class never assigns,
            // so it keeps the GroupBox default. Its Top is taken once and is not moved when the
            // result group moves. Image.FromFile resolves the path against the working directory
            // and throws if the file is missing, which aborts the constructor.
            LAnodeElement = new Label() { Left = 70, Top = 150, AutoSize = true, Text = "", BackColor = Color.White };
            // Each font is rebuilt from the label's own name and style with only the size changed:
            // 15 pt for element names and 16 pt for ions.
            LAnodeElement.Font = new Font(LAnodeElement.Font.Name, 15f, LAnodeElement.Font.Style);
            LKathodeElement = new Label() { Left = 250, Top = 150, AutoSize = true, Text = "", BackColor = Color.White };
            LKathodeElement.Font = new Font(LKathodeElement.Font.Name, 15f, LKathodeElement.Font.Style);
            LAnodeIon = new Label() { Left = 70, Top = 225, AutoSize = true, Text = Formel.Encode(""), BackColor = Color.White };
            LAnodeIon.Font = new Font(LAnodeIon.Font.Name, 16f, LAnodeIon.Font.Style);
            LKathodeIon = new Label() { Left = 265, Top = 220, AutoSize = true, Text = Formel.Encode(""), BackColor = Color.White };
            LKathodeIon.Font = new Font(LKathodeIon.Font.Name, 16f, LKathodeIon.Font.Style);
            // The concentration labels sit directly below the anode ion label; the cathode one is
            // 120 + 30 px further right, at Left 220.
            LAnodeC = new Label() { Left = LAnodeIon.Left, Top = LAnodeIon.Top + LAnodeIon.Height, Width = 120, Text = Formel.Encode("c ="), BackColor = Color.White };
            LKathodeC = new Label() { Left = LAnodeC.Left + LAnodeC.Width + 30, Top = LAnodeC.Top, Width = LAnodeC.Width, Text = Formel.Encode("c ="), BackColor = Color.White };
            // The labels are children of the picture, so they move with it and appear only in
            // modes that add PBZelle.
            PBZelle.Controls.AddRange(new Control[] {
                LAnodeElement, LKathodeElement, 
                LKathodeIon, LAnodeIon, LAnodeC, LKathodeC
            });
        }

        /// <summary>
        /// Fügt dem Control Owner die benötigten Komponenten hinzu.
        /// </summary>
        /// <param name="Owner">Der Besitzer, der die Komponenten aufnimmt</param>
        public void Show(Control Owner)
        {
            // The single half-cell group matches the first radio button, which the constructor
            // checks. The owner is stored here because RBAuswahl_Click needs it, so Show must run
            // before any mode switch. A mode still checked from an earlier showing brings back its
            // own groups.
            bShown = true;
            Owner.Controls.AddRange(new Control[] { GBAuswahl, GBHalbzelle, GBAusgabe, BBerechnen });
            Besitzer = Owner;
            // The checked button is passed as sender so the handler can find its index. The
            // handler then clears the owner and rebuilds it, which drops the half-cell group added
            // just above.
            if (!RBAuswahl[0].Checked) RBAuswahl_Click(Array.Find(RBAuswahl, rb => rb.Checked), EventArgs.Empty);
        }

        /// <summary>
        /// Entfernt alle Komponenten aus dem Control Owner
        /// </summary>
        /// <param name="Owner">Der Besitzer, der die Komponenten entfernt</param>
        public void Hide(Control Owner)
        {
            bShown = false;
            // Clear removes every control of the owner, including any not added by this class.
            // Cleared controls are not disposed, so a later Show can add them again.
            Owner.Controls.Clear();
        }



        private void BBerechnen_Click(object sender, EventArgs e)
        {
            // A new INIFile is created on each click, so the rounding setting is looked up again
            // for every calculation.
            INIFile ini = new INIFile(Path.Combine("dateien", "ini", "einstellungen.ini"), false);
            // iDez is passed to Math.Round, which throws ArgumentOutOfRangeException for digit
            // counts outside 0 to 15.
            int iDez = Convert.ToInt32(ini.GetValue("opt_Nachkommastellen", "nernst", false)); //Zum runden, wie viele Nachkommastellen angezeigt werden sollten

            // iLadung and sKathode are used only by the concentration-cell case.
            int iLadung;
            int iAuswahl = 0;
            string sKathode;

            // Finds the index of the checked button, 0 to 2, which selects the case below in the
            // same order as sRBAuswahl.
            while (!RBAuswahl[iAuswahl].Checked && iAuswahl < RBAuswahl.Length)
                iAuswahl++; //Auswahl der verschiedenen Berechnung
            switch (iAuswahl)
            {
                case 0: //Halbzelle
                    double dE;
                    double dc;
                    int iz;
                    // Value is nullable and a null gives 0, so a blank E0 means 0 V, while a blank
                    // z or c fails the check below.
                    dE = TBHalbzelle[1].Value.GetValueOrDefault();
                    dc = TBHalbzelle[3].Value.GetValueOrDefault();
                    // Convert.ToInt32 rounds a double to the nearest integer with ties going to
                    // even, so 2.5 becomes 2.
                    iz = Convert.ToInt32(TBHalbzelle[2].Value.GetValueOrDefault());
                    // z divides and c goes into Log10, so zero or negative values are rejected
                    // before any label changes; E0 may be negative.
                    if (iz <= 0 || dc <= 0)
                    {
                        MessageBox.Show("Bitte nur positive Werte eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Example: E0 = 0.34, z = 2 and c = 0.01 give log10 = -2, so E = 0.34 + 0.0295
                    // * (-2) = 0.281 V; with c = 1 the log term vanishes and E equals E0.
                    double dErgebnis = dE + 0.059 / iz * Math.Log10(dc);
                    // The rounded number is turned into text with the current culture's decimal
                    // separator.
                    LE.Text = "E = " + Convert.ToString(Math.Round(dErgebnis, iDez)) + " V";
                    break;
                case 1: //galvanisches Element

                    double dE1;
                    double dE2;
                    double dc1;
                    double dc2;
                    int iz1;
                    int iz2;
                    dE1 = TBHalbzelle1[1].Value.GetValueOrDefault();
                    dE2 = TBHalbzelle2[1].Value.GetValueOrDefault();
                    dc1 = TBHalbzelle1[3].Value.GetValueOrDefault();
                    dc2 = TBHalbzelle2[3].Value.GetValueOrDefault();
                    iz1 = Convert.ToInt32(TBHalbzelle1[2].Value.GetValueOrDefault());
                    iz2 = Convert.ToInt32(TBHalbzelle2[2].Value.GetValueOrDefault());
                    // Both sides must pass before any label is changed, so a rejected input leaves
                    // the previous results on screen.
                    if (iz1 <= 0 || dc1 <= 0 || iz2 <= 0 || dc2 <= 0)
                    {
                        MessageBox.Show("Bitte nur positive Werte eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string sElement1;
                    string sElement2;
                    int iLadung2;
                    int iLadung1;

                    // Which half-cell ends up as anode is decided later by comparing E0.
                    sElement1 = PSE.Formel.Element(TBHalbzelle1[0].Text);
                    sElement2 = PSE.Formel.Element(TBHalbzelle2[0].Text);
                    // The charge parsed from the name is later added to z to form the ion charge
                    // shown on the picture.
                    iLadung1 = PSE.Formel.Ladung(TBHalbzelle1[0].Text);
                    iLadung2 = PSE.Formel.Ladung(TBHalbzelle2[0].Text);

                    double dE11;
                    double dE22;
                    double dDelta;

                    // Each side is corrected separately, with the same formula as the half-cell
                    // case.
                    dE11 = dE1 + 0.059 / iz1 * Math.Log10(dc1);
                    dE22 = dE2 + 0.059 / iz2 * Math.Log10(dc2);

                    // The side with the larger entered E0 becomes the cathode (E2, red), and a tie
                    // goes to the else branch, making half-cell 2 the cathode. The comparison uses
                    // E0, not the corrected dE11 and dE22, so ΔE comes out negative when the
                    // corrected values are in the opposite order.
                    if (dE1 > dE2) 
                    {
                        //E2
                        LE2.Text = "E2(red) = " + Convert.ToString(Math.Round(dE11, iDez)) + " V";
                        // The element label shows the name text as typed, while the ion label
                        // below is built from the parsed symbol.
                        LKathodeElement.Text = TBHalbzelle1[0].Text;
                        // The charge suffix is chosen by the sign of the element's charge plus z,
                        // and its number is the size of that sum. A sum of zero shows the bare
                        // element symbol.
                        if (iLadung1 + iz1 > 0) {
                            // Example: a name whose parsed charge is 0, with z = 2, gives a sum of
                            // 2 and the text {2+}, which goes through Formel.Encode like the other
                            // formula labels.
                            LKathodeIon.Text =sElement1 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung1 + iz1)) + "+}");
                        } else if (iLadung1 + iz1 < 0) {
                            LKathodeIon.Text = sElement1 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung1 + iz1)) + "-}");
                        } else {
                            LKathodeIon.Text = sElement1;
                        }
                        // The concentration is shown as typed, not as the parsed value.
                        LKathodeC.Text = "c = " + TBHalbzelle1[3].Text;




                        //E1
                        LE1.Text = "E1(ox) = " + Convert.ToString(Math.Round(dE22, iDez)) + " V";
                        // In this branch half-cell 2 is the anode, so the E1(ox) line shows
                        // half-cell 2's value.
                        LAnodeElement.Text = TBHalbzelle2[0].Text;
                        if (iLadung2 + iz2 > 0) {
                            LAnodeIon.Text = sElement2 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung2 + iz2)) + "+}");
                        } else if (iLadung2 + iz2 < 0) {
                            LAnodeIon.Text = sElement2 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung2 + iz2)) + "-}");
                        } else {
                            LAnodeIon.Text = sElement2;
                        }
                        LAnodeC.Text = "c = " + TBHalbzelle2[3].Text;

                        // Example: half-cell 1 with E0 = 0.34, half-cell 2 with E0 = -0.76, both
                        // with z = 2 and c = 1. The corrected values equal E0, so ΔE = 0.34 -
                        // (-0.76) = 1.10 V.
                        dDelta = dE11 - dE22;
                    }
                    else
                    {
                        //E2
                        LE2.Text = "E2(red) = " + Convert.ToString(Math.Round(dE22, iDez)) + " V";
                        // Mirror of the branch above with the half-cells swapped: half-cell 2 is
                        // the cathode here.
                        LKathodeElement.Text = TBHalbzelle2[0].Text;
                        if (iLadung2 + iz2 > 0) {
                            LKathodeIon.Text = sElement2 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung2 + iz2)) + "+}");
                        } else if (iLadung2 + iz2 < 0) {
                            LKathodeIon.Text = sElement2 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung2 + iz2)) + "-}");
                        } else {
                            LKathodeIon.Text = sElement2;
                        }
                        LKathodeC.Text = "c = " + TBHalbzelle2[3].Text;




                        //E1

                        LE1.Text = "E1(ox) = " + Convert.ToString(Math.Round(dE11, iDez)) + " V";
                        LAnodeElement.Text = TBHalbzelle1[0].Text;
                        if (iLadung1 + iz1 > 0) {
                            LAnodeIon.Text = sElement1 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung1 + iz1)) + "+}");
                        } else if (iLadung1 + iz1 < 0) {
                            LAnodeIon.Text = sElement1 + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung1 + iz1)) + "-}");
                        } else {
                            LAnodeIon.Text = sElement1;
                        }
                        LAnodeC.Text = "c = " + TBHalbzelle1[3].Text;

                        // Again cathode minus anode, using the corrected potentials.
                        dDelta = dE22 - dE11;
                    }
                    
                    // ΔE is rounded to the same number of digits as the single potentials.
                    LDE.Text = "ΔE = " + Convert.ToString(Math.Round(dDelta, iDez)) + " V";
                    break;
                case 2: //Konzentrationszelle
                    double dE3;
                    double dc11;
                    double dc22;
                    int iz4;
                    // Index 3 is c1 and index 4 is c2, following the Konzentrationszelle rows.
                    dE3 = TBKonzentrationszelle[1].Value.GetValueOrDefault();
                    dc11 = TBKonzentrationszelle[3].Value.GetValueOrDefault();
                    dc22 = TBKonzentrationszelle[4].Value.GetValueOrDefault();
                    iz4 = Convert.ToInt32(TBKonzentrationszelle[2].Value.GetValueOrDefault());
                    iLadung = Formel.Ladung(TBKonzentrationszelle[0].Text);
                    sKathode = Formel.Element(TBKonzentrationszelle[0].Text);
                    // Both concentrations must be positive because their ratio goes into Log10.
                    if (iz4 <= 0 || dc11 <= 0 || dc22 <= 0)
                    {
                        MessageBox.Show("Bitte nur positive Werte eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    double dEK;
                    LKathodeElement.Text = TBKonzentrationszelle[0].Text;
                    LAnodeElement.Text = LKathodeElement.Text;
                    if (iLadung + iz4 > 0) {
                        LKathodeIon.Text = sKathode + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung + iz4)) + "+}");
                    } else if (iLadung + iz4 < 0) {
                        LKathodeIon.Text = sKathode + Formel.Encode("{" + Convert.ToString(Math.Abs(iLadung + iz4)) + "-}");
                    } else {
                        LKathodeIon.Text = sKathode;
                    }
                    // Both sides hold the same species, so the ion text is built once and copied
                    // to the anode label.
                    LAnodeIon.Text = LKathodeIon.Text;
                    // The higher concentration is placed on the cathode side, so the ratio is at
                    // least 1 and, with z positive, the log term is never negative, leaving E at
                    // least E0. Equal concentrations take the else branch with a ratio of 1,
                    // giving E = E0.
                    if (dc11 > dc22)
                    {
                        // Example: E0 = 0, z = 1, c1 = 0.1 and c2 = 0.001 give a ratio of 100 and
                        // log10 = 2, so E = 0.059 * 2 = 0.118 V.
                        dEK = dE3 + 0.059 / iz4 * Math.Log10(dc11 / dc22);
                        LKathodeC.Text = "c = " + TBKonzentrationszelle[3].Text;
                        LAnodeC.Text = "c = " + TBKonzentrationszelle[4].Text;
                    }
                    else
                    {
                        dEK = dE3 + 0.059 / iz4 * Math.Log10(dc22 / dc11);
                        LKathodeC.Text = "c = " + TBKonzentrationszelle[4].Text;
                        LAnodeC.Text = "c = " + TBKonzentrationszelle[3].Text;
                    }                      
                    LE.Text = "E = " + Convert.ToString(Math.Round(dEK, iDez)) + " V";
                    break;

            }

        }

        private void RBAuswahl_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Finds the clicked button's index by reference; Show passes the checked button as
            // sender to reach the same path.
            while (RBAuswahl[i] != sender && i < RBAuswahl.Length)
                i++;
            // The owner is emptied and the shared controls are added back first, so whichever mode
            // group was shown before is dropped.
            Besitzer.Controls.Clear();
            Besitzer.Controls.AddRange(new Control[] { GBAuswahl, GBAusgabe, BBerechnen });
            // The result group's labels are removed as well, and only the current mode's set is
            // added back below.
            GBAusgabe.Controls.Clear();

            // Picture labels are blanked so an earlier cell's data is not shown in the new mode.
            LAnodeElement.Text = "";
            LKathodeElement.Text = "";
            LAnodeC.Text = "";
            LKathodeC.Text = "";
            LAnodeIon.Text = "";
            LKathodeIon.Text = "";

            switch (i)
            {
                case 0: //Halbzelle
                    Besitzer.Controls.AddRange(new Control[] { GBHalbzelle });
                    // The result group moves 10 px below the active input group and the button 20
                    // px right of it; the button's Top and the picture's position stay unchanged.
                    GBAusgabe.Top = GBHalbzelle.Top + GBHalbzelle.Height + 10;
                    BBerechnen.Left = GBHalbzelle.Left + GBHalbzelle.Width + 20;
                    GBAusgabe.Controls.AddRange(new Control[] { LE });
                    GBAusgabe.Height = LE.Top + LE.Height + 10;
                    // LE is shared with the concentration-cell mode, so its text is reset to drop
                    // the other mode's result.
                    LE.Text = "E";
                    break;
                case 1: //galvanisches Element
                    Besitzer.Controls.AddRange(new Control[] { GBHalbzelle1, GBHalbzelle2, PBZelle });
                    GBAusgabe.Top = GBHalbzelle1.Top + GBHalbzelle1.Height + 10;
                    BBerechnen.Left = GBHalbzelle2.Left + GBHalbzelle2.Width + 20;
                    // LE1, LE2 and LDE are not reset, so they show the last galvanic results
                    // again.
                    GBAusgabe.Controls.AddRange(new Control[] { LE1, LE2, LDE });
                    // Height fits three rows: 85 plus the label height plus a 10 px margin.
                    GBAusgabe.Height = LDE.Top + LDE.Height + 10;
                    break;
                case 2: //Konzentrationszelle
                    // Uses the same picture and labels as the galvanic mode; the
                    // concentration-cell calculation fills both sides with one species.
                    Besitzer.Controls.AddRange(new Control[] { GBKonzentrationszelle, PBZelle });
                    GBAusgabe.Top = GBKonzentrationszelle.Top + GBKonzentrationszelle.Height + 10;
                    BBerechnen.Left = GBKonzentrationszelle.Left + GBKonzentrationszelle.Width + 20;
                    GBAusgabe.Controls.AddRange(new Control[] { LE });
                    GBAusgabe.Height = LE.Top + LE.Height + 10;
                    LE.Text = "E";
                    break;
            }

        }


        /// <summary>
        /// Describes one input row: Typ, isInt and Einheit are passed to the SpecialTextBox, and
        /// Bezeichnung becomes the label text, to which the constructor appends a colon.
        /// </summary>
        struct TB {
            public TBType Typ;
            public string Einheit;
            public string Bezeichnung;
            public bool isInt;

            public TB(TBType T, string E, string B, bool Int)
            {
                Typ = T;
                Einheit = E;
                Bezeichnung = B;
                isInt = Int;
            }

        }

    }
}
