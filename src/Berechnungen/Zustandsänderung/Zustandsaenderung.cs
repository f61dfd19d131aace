/*
 * Builds a Windows Forms panel that solves the combined gas law and its isobaric, isochoric and
 * isothermal special cases for one unknown quantity. The constructor assembles all controls once
 * and wires the events. Show places the selection group, value group, button and result group on
 * an owner control, and Hide clears that owner again. Clicking a radio button swaps which pair of
 * label and text box arrays fills the value group. The calculate button then picks the array for
 * the checked mode, counts the filled boxes, takes the first empty box as the unknown, compares
 * units and signs, and prints the rounded result, with the decimal places read from an INI setting
 * on every click.
 */
using Komponenten.SpecialTextBox;
using System;
using System.Windows.Forms;

namespace Berechnungen.Zustandsänderung
{
    /// <summary>
    /// Every control is a field, so the same instances and their typed text persist between Show
    /// and Hide. Label arrays and text box arrays of one mode are paired by index: entry i of a
    /// label array captions entry i of the matching text box array, and the formulas in
    /// BBerechnen_Click depend on that index order.
    /// </summary>
    class Zustandsaenderung
    {
        //Variablen

        //Eigenvariablen
        public bool Shown { get { return bShown; } }
        /// <summary>
        /// Show sets this to true and Hide sets it to false. The Shown property only reports it, so
        /// callers can tell whether the controls were last added to an owner or cleared from it.
        /// </summary>
        private bool bShown = false;

        //Normal
        GroupBox
            GBAuswahl = new GroupBox
            {
                Left = 25,
                Top = 15,
                Text = "Berechnung",
                Width = 120,
                Height = 135
            },
            GBWerte = new GroupBox
            {
                Left = 25,
                Top = 165,
                Text = "Werte",
                Height = 222,
                Width = 185
            },
            GBAusgabe = new GroupBox
            {
                Left = 25,
                Top = 407,
                Height = 60,
                Width = 220,
                Text = "Ergebnis"
            };
        /// <summary>
        /// This is the single result line inside GBAusgabe. BBerechnen_Click empties it first and
        /// fills it only when a calculation succeeds, so any validation error leaves it blank.
        /// </summary>
        Label
            LAusgabe = new Label
            {
                Left = 10,
                Text = "",
                Top = 20,
                Width = 200
            };
        /// <summary>
        /// The mode selector's index order matters. RBAuswahl_Click switches on the clicked
        /// button's index (0 normal, 1 isobar, 2 isochor, 3 isotherm), and BBerechnen_Click tests
        /// Checked in the same order. Because all four sit in GBAuswahl, Windows Forms keeps only
        /// one of them checked at a time.
        /// </summary>
        RadioButton[] RBAuswahl = new RadioButton[]
        {
            new RadioButton
            {
                // The rows step by 30 px from Top 20, the same spacing the value rows use.
                AutoSize = true,
                Left = 10,
                Top = 20,
                Text = "normal",
                Checked = true,
                Width = 175
            },
            new RadioButton
            {
                AutoSize = true,
                Left = 10,
                Top = 50,
                Text = "isobar",
                Checked = false,
                Width = 175
            },
            new RadioButton
            {
                AutoSize = true,
                Left = 10,
                Top = 80,
                Text = "isochor",
                Checked = false,
                Width = 175
            },
            new RadioButton
            {
                AutoSize = true,
                Left = 10,
                Top = 110,
                Text = "isotherm",
                Checked = false,
                Width = 175
            }
        };
        /// <summary>
        /// These are the captions for the six-value mode, in the index order that TBNormal and the
        /// formulas use: 0 p1, 1 V1, 2 T1, 3 p2, 4 V2, 5 T2.
        /// </summary>
        Label[] LNormal = new Label[]
        {
            new Label
            {
                // Labels start at Top 25 and step by 30. Each matching text box sits 3 px higher
                // (22, 52, …), so a caption and its box share one row.
                Left = 10,
                Top = 25,
                Width = 50,
                Text = "p1:"
            },
            new Label
            {
                Left = 10,
                Top = 55,
                Width = 50,
                Text = "V1:"
            },
            new Label
            {
                Left = 10,
                Top = 85,
                Width = 50,
                Text = "T1:"
            },
            new Label
            {
                Left = 10,
                Top = 115,
                Width = 50,
                Text = "p2:"
            },
            new Label
            {
                Left = 10,
                Top = 145,
                Width = 50,
                Text = "V2:"
            },
            new Label
            {
                Left = 10,
                Top = 175,
                Width = 50,
                Text = "T2:"
            }
        };
        /// <summary>
        /// The isobar captions are 0 V1, 1 T1, 2 V2, 3 T2, matching TBIsobar, where indices 1 and 3
        /// are temperature boxes.
        /// </summary>
        Label[] LIsobar = new Label[]
        {
            new Label
            {
                Left = 10,
                Top = 25,
                Width = 50,
                Text = "V1:"
            },
            new Label
            {
                Left = 10,
                Top = 55,
                Width = 50,
                Text = "T1:"
            },
            new Label
            {
                Left = 10,
                Top = 85,
                Width = 50,
                Text = "V2:"
            },
            new Label
            {
                Left = 10,
                Top = 115,
                Width = 50,
                Text = "T2:"
            }
        };
        /// <summary>
        /// The isochor captions are 0 p1, 1 T1, 2 p2, 3 T2. Indices 1 and 3 again hold
        /// temperatures, which is why the isobar and isochor counting loops use the same index
        /// test.
        /// </summary>
        Label[] LIsochor = new Label[]
        {
            new Label
            {
                Left = 10,
                Top = 25,
                Width = 50,
                Text = "p1:"
            },
            new Label
            {
                Left = 10,
                Top = 55,
                Width = 50,
                Text = "T1:"
            },
            new Label
            {
                Left = 10,
                Top = 85,
                Width = 50,
                Text = "p2:"
            },
            new Label
            {
                Left = 10,
                Top = 115,
                Width = 50,
                Text = "T2:"
            }
        };
        /// <summary>
        /// The isotherm captions put volume before pressure (0 V1, 1 p1, 2 V2, 3 p2), unlike the
        /// normal layout where pressure comes first. The isotherm branches of BBerechnen_Click
        /// index by this order.
        /// </summary>
        Label[] LIsotherm = new Label[]
        {
            new Label
            {
                Left = 10,
                Top = 25,
                Width = 50,
                Text = "V1:"
            },
            new Label
            {
                Left = 10,
                Top = 55,
                Width = 50,
                Text = "p1:"
            },
            new Label
            {
                Left = 10,
                Top = 85,
                Width = 50,
                Text = "V2:"
            },
            new Label
            {
                Left = 10,
                Top = 115,
                Width = 50,
                Text = "p2:"
            }
        };
        /// <summary>
        /// These are the value boxes for the six-value mode. Indices 2 and 5 are created as
        /// TBType.Temperatur and are read through Kelvin. The rest are TBType.Einheit and are read
        /// through Value; their Einheit is compared between boxes and appended to the result.
        /// </summary>
        SpecialTextBox[] TBNormal = new SpecialTextBox[]
        {
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                // Every box shares Left 65, just right of the 50 px wide labels at Left 10.
                Left = 65,
                Top = 22,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 52,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 82,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 112,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 142,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 172,
                Text = ""
            }
        };
        /// <summary>
        /// The isotherm boxes are all TBType.Einheit, since this mode has no temperature. Their Top
        /// values also supply the GBWerte height for the isobar and isochor layouts, which matches
        /// because all three four-row arrays end at Top 112.
        /// </summary>
        SpecialTextBox[] TBIsotherm = new SpecialTextBox[]
        {
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 22,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 52,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 82,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 112,
                Text = ""
            },
        };
        /// <summary>
        /// The isobar boxes are 0 V1, 1 T1 (temperature), 2 V2, 3 T2 (temperature).
        /// </summary>
        SpecialTextBox[] TBIsobar = new SpecialTextBox[]
        {
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 22,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 52,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 82,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 112,
                Text = ""
            },
        };
        /// <summary>
        /// The isochor boxes are 0 p1, 1 T1 (temperature), 2 p2, 3 T2 (temperature).
        /// </summary>
        SpecialTextBox[] TBIsochor = new SpecialTextBox[]
        {
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 22,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 52,
                Text = ""
            },
            new SpecialTextBox(TBType.Einheit, false, "", true)
            {
                Left = 65,
                Top = 82,
                Text = ""
            },
            new SpecialTextBox(TBType.Temperatur, false, "", true)
            {
                Left = 65,
                Top = 112,
                Text = ""
            },
        };
        /// <summary>
        /// Show places this button directly on the owner, not inside a group box. Left 240 puts it
        /// to the right of GBWerte, which spans Left 25 to 210.
        /// </summary>
        Button
            BBerechnen = new Button
            {
                Left = 240,
                Top = 251,
                Text = "Berechnen",
                Width = 85,
                Height = 30
            };

        //Konstructor
        public Zustandsaenderung()
        {
            //Anfangszustand der Funktionen
            GBAuswahl.Controls.AddRange(RBAuswahl);
            // The value group starts in the normal layout because RBAuswahl[0] is created checked.
            // Its initial Height of 222 equals the last TBNormal Top (172) plus 50, the same
            // height RBAuswahl_Click sets for case 0.
            GBWerte.Controls.AddRange(LNormal);
            GBWerte.Controls.AddRange(TBNormal);
            GBAusgabe.Controls.Add(LAusgabe);

            //events
            BBerechnen.Click += BBerechnen_Click;
            // All radio buttons share one handler, which finds the clicked button by reference in
            // RBAuswahl.
            for (int i = 0; i < RBAuswahl.Length; i++)
            {
                RBAuswahl[i].Click += RBAuswahl_Click;
            }
        }

        /// <summary>
        /// Adds the four top-level controls to Owner. A Windows Forms control has only one parent,
        /// so showing on a different owner moves them there. Typed values survive because the same
        /// instances are reused.
        /// </summary>
        public void Show(Control Owner)
        {
            bShown = true;
            Owner.Controls.AddRange(new Control[] { GBAuswahl, GBWerte, BBerechnen, GBAusgabe });
        }

        /// <summary>
        /// Removes every control from Owner, including any this class did not add.
        /// ControlCollection.Clear does not dispose them, so a later Show can add the same
        /// instances back.
        /// </summary>
        public void Hide(Control Owner)
        {
            bShown = false;
            Owner.Controls.Clear();
        }

        //Funktionen
        private void RBAuswahl_Click(object sender, EventArgs e)
        {
            // i is declared outside the search loop because the switch below needs its final
            // value.
            int i;

            // Switching modes empties the normal and isotherm boxes. The isobar and isochor boxes
            // are not touched here and keep their text.
            for (int j = 0; j < TBNormal.Length; j++)
            {
                TBNormal[j].Text = "";
            }
            for (int j = 0; j < TBIsotherm.Length; j++)
            {
                TBIsotherm[j].Text = "";
            }

            // This is a linear search by reference for the clicked button; the empty loop body
            // leaves i at that button's index. It relies on sender being one of RBAuswahl, which
            // holds because the constructor subscribes only those buttons. For example, clicking
            // "isochor" stops at i = 2.
            for (i = 0; RBAuswahl[i] != sender; i++) ;

            // Removes the current labels and boxes before adding the new set. Without it, rows of
            // two modes would overlap at the same Top values.
            GBWerte.Controls.Clear();

            // Each case adds one label array and its text box array, then sizes the group to the
            // last box's Top plus 50.
            switch (i)
            {
                case 0:
                    GBWerte.Controls.AddRange(LNormal);
                    GBWerte.Controls.AddRange(TBNormal);
                    // 172 + 50 gives 222, the constructor's starting height.
                    GBWerte.Height = TBNormal[TBNormal.Length - 1].Top + 50;
                    break;
                case 1:
                    GBWerte.Controls.AddRange(LIsobar);
                    GBWerte.Controls.AddRange(TBIsobar);
                    // This reads TBIsotherm's last Top (112), so the group becomes 162 high.
                    // TBIsobar also ends at 112, so the height fits the rows shown.
                    GBWerte.Height = TBIsotherm[TBIsotherm.Length - 1].Top + 50;
                    break;
                case 2:
                    GBWerte.Controls.AddRange(LIsochor);
                    GBWerte.Controls.AddRange(TBIsochor);
                    // This is the same 112 + 50 = 162 as in the isobar case.
                    GBWerte.Height = TBIsotherm[TBIsotherm.Length - 1].Top + 50;
                    break;
                case 3:
                    GBWerte.Controls.AddRange(LIsotherm);
                    GBWerte.Controls.AddRange(TBIsotherm);
                    GBWerte.Height = TBIsotherm[TBIsotherm.Length - 1].Top + 50;
                    break;
            }
        }

        /// <summary>
        /// Each mode follows the same steps. It counts the filled boxes, rejects too few or all
        /// filled, and takes the first empty box in index order as the unknown. It then compares
        /// units of quantities that appear as a ratio, rejects negative inputs, computes, rounds to
        /// Nachkom places, and prints with the unit of the matching given quantity, or K for
        /// temperatures.
        /// </summary>
        private void BBerechnen_Click(object sender, EventArgs e)
        {
            // The INI is opened on every click with a relative path. The path resolves against the
            // process's current directory, and a changed setting applies on the next click.
            INI.INIFile INIRead = new INI.INIFile("dateien\\ini\\einstellungen.ini", false);

            // These are declared once for all branches; each branch assigns only the inputs its
            // own formula needs.
            double p1, V1, T1, p2, V2, T2;
            // Anzahl counts the boxes that hold a value; the checks below compare it to the size
            // of the active mode.
            int Anzahl = 0;
            // This is the number of decimal places for Math.Round. Convert.ToInt32 throws
            // FormatException if the setting text is not numeric, and Math.Round throws
            // ArgumentOutOfRangeException for digit counts outside 0 to 15.
            int Nachkom = Convert.ToInt32(INIRead.GetValue("opt_Nachkommastellen", "zustandsänderung", false));

            LAusgabe.Text = "";

            // In the six-value mode, exactly five of p1, V1, T1, p2, V2 and T2 must be given.
            if (RBAuswahl[0].Checked == true)
            {
                for (int i = 0; i < TBNormal.Length; i++)
                {
                    // Indices 2 and 5 are the temperature boxes, so their presence is tested
                    // through Kelvin; the other four are tested through Value.
                    if (i == 2 || i == 5)
                    {
                        if (TBNormal[i].Kelvin != null)
                            Anzahl++;
                    }
                    else
                    {
                        if (TBNormal[i].Value != null)
                            Anzahl++;
                    }
                }

                // Fewer than five given values leave more than one unknown, and six leave nothing
                // to solve. Only Anzahl == 5 reaches the branches below, where the first matching
                // null test names the single empty box.
                if (Anzahl < 5)
                {
                    MessageBox.Show("Es müssen 5 Werte gegeben sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Anzahl == 6)
                {
                    MessageBox.Show("Es muss ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (TBNormal[0].Value == null)
                {
                    // When solving p1, the two volumes enter only as a ratio, so they must share a
                    // unit, while p1 takes p2's unit.
                    if (TBNormal[1].Einheit != TBNormal[4].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[1].Value, TBNormal[2].Kelvin, TBNormal[3].Value, TBNormal[4].Value, TBNormal[5].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Every formula in this group follows p1·V1/T1 = p2·V2/T2.
                        V1 = TBNormal[1].Value.GetValueOrDefault();
                        T1 = TBNormal[2].Kelvin.GetValueOrDefault();
                        p2 = TBNormal[3].Value.GetValueOrDefault();
                        V2 = TBNormal[4].Value.GetValueOrDefault();
                        T2 = TBNormal[5].Kelvin.GetValueOrDefault();

                        // Example: p2 = 2, V2 = 3, T1 = 300 K, T2 = 600 K and V1 = 1 give 2·3·300
                        // / (600·1) = 3.
                        p1 = p2 * V2 * T1 / (T2 * V1);
                        // The result is labelled with p2's unit, TBNormal[3].Einheit, which is why
                        // no pressure comparison is needed above.
                        LAusgabe.Text = "p1 = " + Convert.ToString(Math.Round(p1, Nachkom)) + " " + TBNormal[3].Einheit;
                    }
                }
                else if (TBNormal[1].Value == null)
                {
                    // When solving V1, the pressures enter as a ratio and must share a unit; V1
                    // takes V2's unit.
                    if (TBNormal[0].Einheit != TBNormal[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[0].Value, TBNormal[2].Kelvin, TBNormal[3].Value, TBNormal[4].Value, TBNormal[5].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBNormal[0].Value.GetValueOrDefault();
                        T1 = TBNormal[2].Kelvin.GetValueOrDefault();
                        p2 = TBNormal[3].Value.GetValueOrDefault();
                        V2 = TBNormal[4].Value.GetValueOrDefault();
                        T2 = TBNormal[5].Kelvin.GetValueOrDefault();

                        // Example: p1 = 1, p2 = 2, V2 = 3, T1 = 300 K and T2 = 600 K give 2·3·300
                        // / (600·1) = 3.
                        V1 = p2 * V2 * T1 / (T2 * p1);
                        LAusgabe.Text = "V1 = " + Convert.ToString(Math.Round(V1, Nachkom)) + " " + TBNormal[4].Einheit;
                    }
                }
                else if (TBNormal[2].Kelvin == null)
                {
                    // Solving T1 needs both the pressure ratio and the volume ratio to be
                    // unit-free, so both pairs are compared, and the result is printed in K.
                    if (TBNormal[0].Einheit != TBNormal[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (TBNormal[1].Einheit != TBNormal[4].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[0].Value, TBNormal[1].Value, TBNormal[3].Value, TBNormal[4].Value, TBNormal[5].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBNormal[0].Value.GetValueOrDefault();
                        V1 = TBNormal[1].Value.GetValueOrDefault();
                        p2 = TBNormal[3].Value.GetValueOrDefault();
                        V2 = TBNormal[4].Value.GetValueOrDefault();
                        T2 = TBNormal[5].Kelvin.GetValueOrDefault();

                        // Example: p1 = 2, V1 = 3, T2 = 300 K, p2 = 1 and V2 = 2 give 2·300·3 /
                        // (1·2) = 900.
                        T1 = p1 * T2 * V1 / (p2 * V2);
                        // Temperatures are always printed in K.
                        LAusgabe.Text = "T1 = " + Convert.ToString(Math.Round(T1, Nachkom)) + " K";
                    }
                }
                else if (TBNormal[3].Value == null)
                {
                    // Solving p2 mirrors the p1 case: only the volumes are compared, and p2 takes
                    // p1's unit.
                    if (TBNormal[1].Einheit != TBNormal[4].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[0].Value, TBNormal[1].Value, TBNormal[2].Kelvin, TBNormal[4].Value, TBNormal[5].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBNormal[0].Value.GetValueOrDefault();
                        V1 = TBNormal[1].Value.GetValueOrDefault();
                        T1 = TBNormal[2].Kelvin.GetValueOrDefault();
                        V2 = TBNormal[4].Value.GetValueOrDefault();
                        T2 = TBNormal[5].Kelvin.GetValueOrDefault();

                        // Example: p1 = 1, V1 = 2, T2 = 400 K, T1 = 200 K and V2 = 1 give 1·2·400
                        // / (200·1) = 4.
                        p2 = p1 * V1 * T2 / (T1 * V2);
                        LAusgabe.Text = "p2 = " + Convert.ToString(Math.Round(p2, Nachkom)) + " " + TBNormal[0].Einheit;
                    }
                }
                else if (TBNormal[4].Value == null)
                {
                    // When solving V2, only the pressures are compared, and V2 takes V1's unit.
                    if (TBNormal[0].Einheit != TBNormal[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[0].Value, TBNormal[1].Value, TBNormal[2].Kelvin, TBNormal[3].Value, TBNormal[5].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBNormal[0].Value.GetValueOrDefault();
                        V1 = TBNormal[1].Value.GetValueOrDefault();
                        T1 = TBNormal[2].Kelvin.GetValueOrDefault();
                        p2 = TBNormal[3].Value.GetValueOrDefault();
                        T2 = TBNormal[5].Kelvin.GetValueOrDefault();

                        // Example: p1 = 3, V1 = 2, T2 = 300 K, T1 = 600 K and p2 = 1 give 3·2·300
                        // / (600·1) = 3.
                        V2 = p1 * V1 * T2 / (T1 * p2);
                        LAusgabe.Text = "V2 = " + Convert.ToString(Math.Round(V2, Nachkom)) + " " + TBNormal[1].Einheit;
                    }
                }
                else if (TBNormal[5].Kelvin == null)
                {
                    // Solving T2 compares both pairs, like the T1 case.
                    if (TBNormal[0].Einheit != TBNormal[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (TBNormal[1].Einheit != TBNormal[4].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBNormal[0].Value, TBNormal[1].Value, TBNormal[2].Kelvin, TBNormal[3].Value, TBNormal[4].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBNormal[0].Value.GetValueOrDefault();
                        V1 = TBNormal[1].Value.GetValueOrDefault();
                        T1 = TBNormal[2].Kelvin.GetValueOrDefault();
                        p2 = TBNormal[3].Value.GetValueOrDefault();
                        V2 = TBNormal[4].Value.GetValueOrDefault();

                        // Example: p2 = 2, T1 = 300 K, V2 = 2, p1 = 1 and V1 = 1 give 2·300·2 /
                        // (1·1) = 1200.
                        T2 = p2 * T1 * V2 / (p1 * V1);
                        LAusgabe.Text = "T2 = " + Convert.ToString(Math.Round(T2, Nachkom)) + " K";
                    }
                }
                else
                {
                    // This message is reached only when none of the six null tests above matched.
                    MessageBox.Show("Es muss mindestens ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (RBAuswahl[1].Checked == true)
            {
                // The isobar mode has four boxes, of which exactly three must be given. Indices 1
                // and 3 are temperatures and are counted through Kelvin.
                for (int i = 0; i < TBIsobar.Length; i++)
                {
                    if (i == 1 || i == 3)
                    {
                        if (TBIsobar[i].Kelvin != null)
                            Anzahl++;
                    }
                    else
                    {
                        if (TBIsobar[i].Value != null)
                            Anzahl++;
                    }
                }

                // Only Anzahl == 3 passes, since that is the one count that leaves exactly one
                // unknown.
                if (Anzahl < 3)
                {
                    MessageBox.Show("Es müssen 3 Werte gegeben sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Anzahl == 4)
                {
                    MessageBox.Show("Es muss ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (TBIsobar[0].Value == null)
                {
                    // Solving V1 uses only one volume, so there is no unit comparison, and V1
                    // takes V2's unit.
                    if (Test_Kleiner_0(new double?[] { TBIsobar[1].Kelvin, TBIsobar[2].Value, TBIsobar[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        T1 = TBIsobar[1].Kelvin.GetValueOrDefault();
                        V2 = TBIsobar[2].Value.GetValueOrDefault();
                        T2 = TBIsobar[3].Kelvin.GetValueOrDefault();

                        // Example: V2 = 2, field T1 = 300 K, field T2 = 600 K gives 2·300 / 600 =
                        // 1.
                        V1 = V2 * T1 / T2;
                        LAusgabe.Text = "V1 = " + Convert.ToString(Math.Round(V1, Nachkom)) + " " + TBIsobar[2].Einheit;
                    }
                }
                else if (TBIsobar[1].Kelvin == null)
                {
                    if (TBIsobar[0].Einheit != TBIsobar[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsobar[0].Value, TBIsobar[2].Value, TBIsobar[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsobar[0].Value.GetValueOrDefault();
                        V2 = TBIsobar[2].Value.GetValueOrDefault();
                        T2 = TBIsobar[3].Kelvin.GetValueOrDefault();

                        // Example: V1 = 1, V2 = 2 and T2 = 600 K give 600·1 / 2 = 300 K.
                        T1 = T2 * V1 / V2;
                        LAusgabe.Text = "T1 = " + Convert.ToString(Math.Round(T1, Nachkom)) + " K";
                    }
                }
                else if (TBIsobar[2].Value == null)
                {
                    // Solving V2 mirrors V1: there is no unit check, and V2 takes V1's unit.
                    if (Test_Kleiner_0(new double?[] { TBIsobar[0].Value, TBIsobar[1].Kelvin, TBIsobar[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsobar[0].Value.GetValueOrDefault();
                        T1 = TBIsobar[1].Kelvin.GetValueOrDefault();
                        T2 = TBIsobar[3].Kelvin.GetValueOrDefault();

                        // Example: V1 = 1, T2 = 600 K and T1 = 300 K give 1·600 / 300 = 2.
                        V2 = V1 * T2 / T1;
                        LAusgabe.Text = "V2 = " + Convert.ToString(Math.Round(V2, Nachkom)) + " " + TBIsobar[0].Einheit;
                    }
                }
                else if (TBIsobar[3].Kelvin == null)
                {
                    // Solving a temperature divides the two volumes, so their units are compared
                    // first.
                    if (TBIsobar[0].Einheit != TBIsobar[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsobar[0].Value, TBIsobar[1].Kelvin, TBIsobar[2].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsobar[0].Value.GetValueOrDefault();
                        T1 = TBIsobar[1].Kelvin.GetValueOrDefault();
                        V2 = TBIsobar[2].Value.GetValueOrDefault();

                        // Example: V2 = 3, T1 = 200 K and V1 = 1 give 3·200 / 1 = 600 K.
                        T2 = V2 * T1 / V1;
                        LAusgabe.Text = "T2 = " + Convert.ToString(Math.Round(T2, Nachkom)) + " K";
                    }
                }
                else
                {
                    MessageBox.Show("Es muss mindestens ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (RBAuswahl[2].Checked == true)
            {
                // The isochor mode counts the same way as the isobar mode, with pressures instead
                // of volumes at indices 0 and 2.
                for (int i = 0; i < TBIsochor.Length; i++)
                {
                    if (i == 1 || i == 3)
                    {
                        if (TBIsochor[i].Kelvin != null)
                            Anzahl++;
                    }
                    else
                    {
                        if (TBIsochor[i].Value != null)
                            Anzahl++;
                    }
                }

                if (Anzahl < 3)
                {
                    MessageBox.Show("Es müssen 3 Werte gegeben sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Anzahl == 4)
                {
                    MessageBox.Show("Es muss ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (TBIsochor[0].Value == null)
                {
                    // When solving p1, only one pressure is given, so there is no unit check, and
                    // p1 takes p2's unit.
                    if (Test_Kleiner_0(new double?[] { TBIsochor[1].Kelvin, TBIsochor[2].Value, TBIsochor[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        T1 = TBIsochor[1].Kelvin.GetValueOrDefault();
                        p2 = TBIsochor[2].Value.GetValueOrDefault();
                        T2 = TBIsochor[3].Kelvin.GetValueOrDefault();

                        // Example: p2 = 4, field T1 = 400 K, field T2 = 200 K gives 4·400 / 200 =
                        // 8.
                        p1 = p2 * T1 / T2;
                        LAusgabe.Text = "p1 = " + Convert.ToString(Math.Round(p1, Nachkom)) + " " + TBIsochor[2].Einheit;
                    }
                }
                else if (TBIsochor[1].Kelvin == null)
                {
                    // Solving T1 divides the two pressures, so their units must match.
                    if (TBIsochor[0].Einheit != TBIsochor[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsochor[0].Value, TBIsochor[2].Value, TBIsochor[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBIsochor[0].Value.GetValueOrDefault();
                        p2 = TBIsochor[2].Value.GetValueOrDefault();
                        T2 = TBIsochor[3].Kelvin.GetValueOrDefault();

                        // Example: T2 = 300 K, p1 = 2 and p2 = 1 give 300·2 / 1 = 600 K.
                        T1 = T2 * p1 / p2;
                        LAusgabe.Text = "T1 = " + Convert.ToString(Math.Round(T1, Nachkom)) + " K";
                    }
                }
                else if (TBIsochor[2].Value == null)
                {
                    // The order of values passed to Test_Kleiner_0 does not matter, because it
                    // only asks whether any of them is negative.
                    if (Test_Kleiner_0(new double?[] { TBIsochor[1].Kelvin, TBIsochor[0].Value, TBIsochor[3].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBIsochor[0].Value.GetValueOrDefault();
                        T1 = TBIsochor[1].Kelvin.GetValueOrDefault();
                        T2 = TBIsochor[3].Kelvin.GetValueOrDefault();

                        // Example: p1 = 3, T2 = 200 K and T1 = 600 K give 3·200 / 600 = 1.
                        p2 = p1 * T2 / T1;
                        LAusgabe.Text = "p2 = " + Convert.ToString(Math.Round(p2, Nachkom)) + " " + TBIsochor[0].Einheit;
                    }
                }
                else if (TBIsochor[3].Kelvin == null)
                {
                    if (TBIsochor[0].Einheit != TBIsochor[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsochor[0].Value, TBIsochor[2].Value, TBIsochor[1].Kelvin }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBIsochor[0].Value.GetValueOrDefault();
                        T1 = TBIsochor[1].Kelvin.GetValueOrDefault();
                        p2 = TBIsochor[2].Value.GetValueOrDefault();

                        // Example: p2 = 6, T1 = 100 K and p1 = 2 give 6·100 / 2 = 300 K.
                        T2 = p2 * T1 / p1;
                        LAusgabe.Text = "T2 = " + Convert.ToString(Math.Round(T2, Nachkom)) + " K";
                    }
                }
                else
                {
                    MessageBox.Show("Es muss mindestens ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (RBAuswahl[3].Checked == true)
            {
                // The isotherm layout has no temperature box: all four count through Value.
                for (int i = 0; i < TBIsotherm.Length; i++)
                {
                    if (TBIsotherm[i].Value != null)
                        Anzahl++;
                }

                // This uses the same count rule as the other four-value modes: exactly three
                // given, one empty.
                if (Anzahl < 3)
                {
                    MessageBox.Show("Es müssen 3 Werte gegeben sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Anzahl == 4)
                {
                    MessageBox.Show("Es muss ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (TBIsotherm[0].Value == null)
                {
                    // When solving V1, the pressures at indices 1 and 3 form the ratio, so their
                    // units are compared; V1 takes V2's unit.
                    if (TBIsotherm[1].Einheit != TBIsotherm[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsotherm[1].Value, TBIsotherm[2].Value, TBIsotherm[3].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        p1 = TBIsotherm[1].Value.GetValueOrDefault();
                        V2 = TBIsotherm[2].Value.GetValueOrDefault();
                        p2 = TBIsotherm[3].Value.GetValueOrDefault();

                        // Example: p2 = 2, V2 = 3 and p1 = 1 give 2·3 / 1 = 6.
                        V1 = p2 * V2 / p1;
                        LAusgabe.Text = "V1 = " + Convert.ToString(Math.Round(V1, Nachkom)) + " " + TBIsotherm[2].Einheit;
                    }
                }
                else if (TBIsotherm[1].Value == null)
                {
                    // Solving p1 compares the volumes at indices 0 and 2, and p1 takes p2's unit.
                    if (TBIsotherm[0].Einheit != TBIsotherm[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsotherm[0].Value, TBIsotherm[2].Value, TBIsotherm[3].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsotherm[0].Value.GetValueOrDefault();
                        V2 = TBIsotherm[2].Value.GetValueOrDefault();
                        p2 = TBIsotherm[3].Value.GetValueOrDefault();

                        // Example: p2 = 4, V2 = 1 and V1 = 2 give 4·1 / 2 = 2.
                        p1 = p2 * V2 / V1;
                        LAusgabe.Text = "p1 = " + Convert.ToString(Math.Round(p1, Nachkom)) + " " + TBIsotherm[3].Einheit;
                    }
                }
                else if (TBIsotherm[2].Value == null)
                {
                    // Solving V2 compares the pressures, and V2 takes V1's unit.
                    if (TBIsotherm[1].Einheit != TBIsotherm[3].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Drucks müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsotherm[1].Value, TBIsotherm[0].Value, TBIsotherm[3].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsotherm[0].Value.GetValueOrDefault();
                        p1 = TBIsotherm[1].Value.GetValueOrDefault();
                        p2 = TBIsotherm[3].Value.GetValueOrDefault();

                        // Example: p1 = 2, V1 = 3 and p2 = 1 give 2·3 / 1 = 6.
                        V2 = p1 * V1 / p2;
                        LAusgabe.Text = "V2 = " + Convert.ToString(Math.Round(V2, Nachkom)) + " " + TBIsotherm[0].Einheit;
                    }
                }
                else if (TBIsotherm[3].Value == null)
                {
                    // Solving p2 compares the volumes, and p2 takes p1's unit.
                    if (TBIsotherm[0].Einheit != TBIsotherm[2].Einheit)
                    {
                        MessageBox.Show("Die Einheiten des Volumens müssen gleich sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Test_Kleiner_0(new double?[] { TBIsotherm[0].Value, TBIsotherm[2].Value, TBIsotherm[1].Value }))
                    {
                        MessageBox.Show("Bitte geben Sie nur positive Werte ein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        V1 = TBIsotherm[0].Value.GetValueOrDefault();
                        p1 = TBIsotherm[1].Value.GetValueOrDefault();
                        V2 = TBIsotherm[2].Value.GetValueOrDefault();

                        // Example: p1 = 3, V1 = 2 and V2 = 6 give 3·2 / 6 = 1.
                        p2 = p1 * V1 / V2;
                        LAusgabe.Text = "p2 = " + Convert.ToString(Math.Round(p2, Nachkom)) + " " + TBIsotherm[1].Einheit;
                    }
                }
                else
                {
                    MessageBox.Show("Es muss mindestens ein Wert gesucht sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns true if any element is negative. A null element compares false under the lifted
        /// &lt; operator, so empty slots never set it. Zero is not rejected either, and a zero
        /// divisor in the double formulas yields infinity or NaN rather than an exception.
        /// </summary>
        private bool Test_Kleiner_0(double?[] Zahl)
        {
            bool bKleiner0 = false;

            // The |= keeps scanning after the first negative value; the result is the same, the
            // loop simply never stops early.
            for (int i = 0; i < Zahl.Length; i++)
                bKleiner0 |= Zahl[i] < 0;

            return bKleiner0;
        }
    }
}
