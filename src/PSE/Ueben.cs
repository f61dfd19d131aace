/*
 * Runs a quiz inside a WinForms control. Questions come either from INI files, which the first
 * constructor parses and writes to a binary file, or from that binary file. The second constructor
 * reads it back under a binder that admits only List, array, primitive, string and own-assembly
 * types. Show picks a random question and builds or reuses one of two layouts on the owner: a
 * typed answer with FormelTextBox and buttons, or four clickable answer labels. Switching layouts
 * goes through Hide. The handlers score the answer, update the score label, store a new record in
 * spieler.ini and call Show for the next question. Show must run before any handler, since it sets
 * besitzer and zufallszahl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;

namespace PSE
{
    class Ueben
    {
        /// <summary>
        /// Becomes true at the end of Show and false in Hide.
        /// </summary>
        private bool bShown = false;

        public bool Shown { get => bShown; }

        /// <summary>
        /// Used only while the first constructor reads a file; it is set to null after each one.
        /// </summary>
        INI.INIFile ini;

        /// <summary>
        /// The question pool. Show indexes it with a random number, so it must hold at least one
        /// question: with none, rdm.Next(0, 0) gives 0 and Fragen[0] throws.
        /// </summary>
        List<Frage> Fragen = new List<Frage>();
        /// <summary>
        /// The path is relative to the current directory. Section "spieldaten", key "highscore"
        /// holds the stored record that oldhighscore is compared with.
        /// </summary>
        INI.INIFile spieler = new INI.INIFile("dateien\\ini\\spieler.ini");

        System.Media.SoundPlayer spfalsch;
        System.Media.SoundPlayer sprichtig;

        Random rdm = new Random();

        /// <summary>
        /// Kept through Hide: it is neither disposed nor set to null, so Show puts the same label
        /// back with its last text.
        /// </summary>
        Label LHighscore;

        /// <summary>
        /// Indexes 0 to 3 map to answers A to D. 0 and 1 form the top row and 2 and 3 the bottom
        /// row.
        /// </summary>
        Panel[] PAntwort = new Panel[4];
        Label[] LAntwort = new Label[4];

        Komponenten.FormelTextBox.FormelTextBox TBAntwort;

        Panel PFrage;
        Label LFrage;

        Button BBestaetigen;
        Button BHilfe;
        Button BHilfeFormel;

        /// <summary>
        /// Points of the current session. They reach spieler.ini only when they exceed
        /// oldhighscore.
        /// </summary>
        int highscore = 0;
        /// <summary>
        /// Index into Fragen of the question on screen, shared by Show and every handler.
        /// </summary>
        int zufallszahl;
        /// <summary>
        /// Counts tries on the current question. It starts at 1 and goes back to 1 after each
        /// correct answer and after Hilfe.
        /// </summary>
        int versuche = 1;
        /// <summary>
        /// Read again at every Show. For example, with a stored 20 and a score of 30, 30 is written
        /// and the label reads "neuer Highscore: 30". The next Show reads 30, so a Hilfe that drops
        /// the score to 20 shows "Highscore: 20" again.
        /// </summary>
        int oldhighscore;

        /// <summary>
        /// The owner passed to the last Show. The handlers pass it back to Show to bring up the
        /// next question.
        /// </summary>
        Control besitzer;

        /// <summary>
        /// Each path is taken relative to the current directory. After every file, the list so far,
        /// holding the questions of all files read up to then, overwrites the binary file. An
        /// unreadable count ends the whole constructor, so later files are skipped.
        /// </summary>
        public Ueben(List<string> pfad, string pfad_bin)
        {
            Soundplayer();

            for (int c = 0; c < pfad.Count; c++)
            {
                ini = new INI.INIFile(System.IO.Directory.GetCurrentDirectory() + "\\" + pfad[c]);

                int anzahl = 0;

                try
                {
                    // A missing key gives 0 and adds no questions from this file. A non-numeric
                    // value is caught and ends the constructor.
                    anzahl = Convert.ToInt32(ini.GetValue("anzahl", "anzahl"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }

                for (int i = 1; i <= anzahl; i++)
                {
                    // Questions sit in sections "frage1" to "frageN". The type is compared in
                    // lower case, and types other than "eingabe" or "auswahl" add nothing.
                    string type = ini.GetValue("frage" + Convert.ToString(i), "type");
                    string frage = Formel.Encode(ini.GetValue("frage" + Convert.ToString(i), "frage"));
                    string antwort = Formel.Encode(ini.GetValue("frage" + Convert.ToString(i), "antwort"));

                    if (type.ToLower() == "eingabe")
                        Fragen.Add(new Frage(frage, antwort));
                    else if (type.ToLower() == "auswahl")
                    {
                        int falsch;
                        try
                        {
                            // Number of wrong options, read from keys "falsch1" up to "falschN" of
                            // the same section.
                            falsch = Convert.ToInt32(ini.GetValue("frage" + Convert.ToString(i), "falsche"));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                            return;
                        }

                        List<string> falscheuebergabe = new List<string>();

                        for (int x = 1; x <= falsch; x++)
                        {
                            falscheuebergabe.Add(ini.GetValue("frage" + Convert.ToString(i), "falsch" + Convert.ToString(x)));
                        }

                        Fragen.Add(new Frage(frage, antwort, falscheuebergabe));
                    }
                }

                // Runs once per file with the growing list, so the file written last holds the
                // questions of every file.
                Serialisation(Fragen, pfad_bin);

                ini = null;
            }
        }

        /// <summary>
        /// Loads the pool written by the first constructor. Errors from opening the file, from the
        /// binder or from the cast leave this constructor as exceptions.
        /// </summary>
        public Ueben(string pfad_bin)
        {
            Soundplayer();

            Fragen = Deserialisation(pfad_bin);
        }

        /// <summary>
        /// Versteckt alle eingeblendeten Komponenten
        /// </summary>
        public void Hide(Control Owner)
        {
            // Clearing Owner removes every control, LHighscore included. Nulling the fields makes
            // the next Show build fresh controls, so the removed ones, all but the kept
            // LHighscore, are disposed. The session score also goes back to 0.
            highscore = 0;
            bShown = false;
            // Copies the controls first and disposes them only after Clear. Disposing a child
            // removes it from its parent, which would change the collection while it was being
            // walked.
            Control[] alte = new Control[Owner.Controls.Count];
            Owner.Controls.CopyTo(alte, 0);
            Owner.Controls.Clear();
            foreach (Control c in alte) if (c != LHighscore) c.Dispose();

            if (PFrage != null) PFrage = null;
            if (LFrage != null) LFrage = null;
            if (TBAntwort != null) TBAntwort = null;
            if (BBestaetigen != null) BBestaetigen = null;
            if (BHilfe != null) BHilfe = null;
            if (BHilfeFormel != null) BHilfeFormel = null;

            for (int x = 0; x < 4; x++)
            {
                if (LAntwort[x] != null) LAntwort[x] = null;
                if (PAntwort[x] != null) PAntwort[x] = null;
            }
        }
        public void Show(Control Owner)
        {
            // A missing key gives 0, so any positive session score counts as a new record.
            oldhighscore = Convert.ToInt32(spieler.GetValue("spieldaten", "highscore"));
            besitzer = Owner;

            // Only the last of the ten draws is kept. It lies in 0 to Count - 1, and the previous
            // question can come up again.
            for (int x = 1; x <= 10; x++)
                zufallszahl = rdm.Next(0, Fragen.Count);

            // The question type decides which of the two layouts is built or reused.
            if (Fragen[zufallszahl].GetFragenType() == Frage.Fragentypen.Eingabe)
            {
                // PAntwort[0] being set means the multiple-choice layout is up. It is removed
                // through Hide; the score Hide sets back to 0 is kept across the change.
                if (PAntwort[0] != null)
                {
                    int punkte = highscore;
                    Hide(Owner);
                    highscore = punkte;
                }

                // Each control is made only while its field is null, so consecutive typed
                // questions reuse the same controls and only change texts.
                if (PFrage == null)
                {
                    // Centered in the owner: with a client width of 800, Left = (800 - 410) / 2 =
                    // 195.
                    PFrage = new Panel
                    {
                        Name = "PFrage",
                        Width = 410,
                        Height = 125,
                        Left = (Owner.ClientSize.Width - 410) / 2,
                        Top = 90,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PFrage);
                }

                if (LFrage == null)
                {
                    LFrage = new Label
                    {
                        Name = "LFrage",
                        AutoSize = false,
                        Text = "",
                        Width = PFrage.ClientSize.Width,
                        Height = PFrage.ClientSize.Height,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Left = 0,
                        Top = 0
                    };

                    PFrage.Controls.Add(LFrage);

                    LFrage.Font = new Font(LFrage.Font.Name, 20, LFrage.Font.Style);
                }

                if (TBAntwort == null)
                {
                    TBAntwort = new Komponenten.FormelTextBox.FormelTextBox
                    {
                        Name = "TBAntwort",
                        Width = 300,
                        Top = PFrage.Top + PFrage.Height + 75,
                        Left = (Owner.ClientSize.Width - 300) / 2,
                        TextAlign = HorizontalAlignment.Center,
                        Text = ""
                    };

                    Owner.Controls.Add(TBAntwort);

                    TBAntwort.Font = new Font(TBAntwort.Font.Name, 16, TBAntwort.Font.Style);

                    // Pressing Enter in the box checks the answer in the same way as the OK
                    // button.
                    TBAntwort.KeyPress += TBAntwort_KeyPress;
                }

                if (BBestaetigen == null)
                {
                    BBestaetigen = new Button
                    {
                        Name = "BBestaetigen",
                        Text = "OK",
                        Top = TBAntwort.Top + TBAntwort.Height + 75,
                        AutoSize = true
                    };

                    Owner.Controls.Add(BBestaetigen);

                    BBestaetigen.Left = (Owner.ClientSize.Width - BBestaetigen.Width) / 2;

                    BBestaetigen.Font = new Font(BBestaetigen.Font.Name, 20, BBestaetigen.Font.Style);

                    BBestaetigen.Click += new EventHandler(BBestaetigen_Click);
                }

                if (BHilfe == null)
                {
                    // Sits 10 pixels below OK with the same left edge.
                    BHilfe = new Button
                    {
                        Text = "Hilfe",
                        Top = BBestaetigen.Top + BBestaetigen.Height + 10,
                        AutoSize = true,
                        Left = BBestaetigen.Left
                    };

                    BHilfe.Font = new Font(BHilfe.Font.Name, 20, BHilfe.Font.Style);

                    BHilfe.Click += new EventHandler(BHilfe_Click);

                    Owner.Controls.Add(BHilfe);
                }

                if (BHilfeFormel == null)
                {
                    BHilfeFormel = new Button
                    {
                        Text = "Hilfe bei der Eingabe von Formeln?",
                        Top = BHilfe.Top + BHilfe.Height + 10,
                        AutoSize = true,
                        Left = BBestaetigen.Left
                    };

                    BHilfeFormel.Click += new EventHandler(BHilfeFormeln_Click);

                    Owner.Controls.Add(BHilfeFormel);
                }

                LFrage.Text = Fragen[zufallszahl].GetFrage();
                // Clears the previous typed answer for the new question.
                TBAntwort.Text = "";
            }
            else if (Fragen[zufallszahl].GetFragenType() == Frage.Fragentypen.Auswahl)
            {
                // TBAntwort being set means the typed-answer layout is up. Hide removes it before
                // the grid is built; the score is kept across the change.
                if (TBAntwort != null)
                {
                    int punkte = highscore;
                    Hide(Owner);
                    highscore = punkte;
                }

                if (PFrage == null)
                {
                    // Same panel as in the typed layout, but 10 pixels lower.
                    PFrage = new Panel
                    {
                        Name = "PFrage",
                        Width = 410,
                        Height = 125,
                        Left = (Owner.ClientSize.Width - 410) / 2,
                        Top = 100,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PFrage);
                }

                if (LFrage == null)
                {
                    LFrage = new Label
                    {
                        Name = "LFrage",
                        AutoSize = false,
                        Text = "",
                        Width = PFrage.ClientSize.Width,
                        Height = PFrage.ClientSize.Height,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Left = 0,
                        Top = 0
                    };

                    PFrage.Controls.Add(LFrage);

                    LFrage.Font = new Font(LFrage.Font.Name, 20, LFrage.Font.Style);
                }

                if (PAntwort[0] == null)
                {
                    PAntwort[0] = new Panel
                    {
                        Name = "PAntwort_A",
                        Width = 240,
                        Height = 125,
                        Left = (Owner.ClientSize.Width - 480 - 5) / 2,
                        Top = 290,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PAntwort[0]);

                    LAntwort[0] = new Label
                    {
                        Name = "LAntwort_A",
                        Width = PAntwort[0].ClientSize.Width,
                        Height = PAntwort[0].ClientSize.Height,
                        Left = 0,
                        Top = 0,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        AutoSize = false
                    };

                    PAntwort[0].Controls.Add(LAntwort[0]);

                    PAntwort[1] = new Panel
                    {
                        Name = "PAntwort_B",
                        Width = 240,
                        Height = 125,
                        Left = PAntwort[0].Left + PAntwort[0].Width + 5,
                        Top = 290,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PAntwort[1]);

                    LAntwort[1] = new Label
                    {
                        Name = "LAntwort_B",
                        Width = PAntwort[1].ClientSize.Width,
                        Height = PAntwort[1].ClientSize.Height,
                        Left = 0,
                        Top = 0,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        AutoSize = false
                    };

                    PAntwort[1].Controls.Add(LAntwort[1]);

                    PAntwort[2] = new Panel
                    {
                        Name = "PAntwort_C",
                        Width = 240,
                        Height = 125,
                        Left = PAntwort[0].Left,
                        Top = PAntwort[0].Top + PAntwort[0].Height + 5,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PAntwort[2]);

                    LAntwort[2] = new Label
                    {
                        Name = "LAntwort_C",
                        Width = PAntwort[2].ClientSize.Width,
                        Height = PAntwort[2].ClientSize.Height,
                        Left = 0,
                        Top = 0,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        AutoSize = false
                    };

                    PAntwort[2].Controls.Add(LAntwort[2]);

                    PAntwort[3] = new Panel
                    {
                        Name = "PAntwort_D",
                        Width = 240,
                        Height = 125,
                        Left = PAntwort[1].Left,
                        Top = PAntwort[2].Top,
                        BorderStyle = BorderStyle.FixedSingle
                    };

                    Owner.Controls.Add(PAntwort[3]);

                    LAntwort[3] = new Label
                    {
                        Name = "LAntwort_D",
                        Width = PAntwort[3].ClientSize.Width,
                        Height = PAntwort[3].ClientSize.Height,
                        Left = 0,
                        Top = 0,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = "",
                        AutoSize = false
                    };

                    PAntwort[3].Controls.Add(LAntwort[3]);


                    for (int c = 0; c < 4; c++)
                    {
                        LAntwort[c].Font = new Font(LAntwort[c].Font.Name, 16, LAntwort[c].Font.Style);

                        LAntwort[c].Click += new EventHandler(LAntwort_Click);
                    }

                    // Built inside the grid block, below D (420 + 125 + 10 = 555). After a switch
                    // Hide has nulled BHilfe, so it is rebuilt at this position.
                    if (BHilfe == null)
                    {
                        BHilfe = new Button
                        {
                            Text = "Hilfe",
                            Top = PAntwort[3].Top + PAntwort[3].Height + 10,
                            AutoSize = true,
                            Left = PAntwort[3].Left
                        };

                        BHilfe.Font = new Font(BHilfe.Font.Name, 20, BHilfe.Font.Style);

                        BHilfe.Click += new EventHandler(BHilfe_Click);

                        Owner.Controls.Add(BHilfe);
                    }
                }

                // Clears the green and red marks that earlier answers left on the panels, and the
                // yellow mark of Hilfe on the labels.
                for (int x = 0; x < 4; x++)
                {
                    PAntwort[x].BackColor = Color.White;
                    LAntwort[x].BackColor = Color.Empty;
                }

                List<string> falsch = Fragen[zufallszahl].GetFalsch();
                // Marks which wrong options have already been drawn, so that no wrong text appears
                // twice.
                bool[] ausgabe = new bool[falsch.Count];
                for (int c = 0; c < ausgabe.Length; c++)
                    ausgabe[c] = false;

                int[] zufallszahlen = new int[3];
                int zufall;

                // Draws three different wrong options by redrawing taken ones. The loop only ends
                // when the question has at least three wrong options.
                for (int c = 0; c < 3; c++)
                {
                    do
                    {
                        zufall = rdm.Next(0, falsch.Count);
                    } while (ausgabe[zufall]);
                    ausgabe[zufall] = true;
                    zufallszahlen[c] = zufall;
                }

                string[] antwort = new string[4];

                for (int c = 0; c < 3; c++)
                {
                    antwort[c] = falsch[zufallszahlen[c]];
                }
                // The correct answer is put last, and the shuffle below moves it to a random
                // place.
                antwort[3] = Fragen[zufallszahl].GetRichtig();

                // Each inner pass swaps position c with a random position from c to 3. For
                // example, c = 0 and wert = 2 swap the first and third answers. The whole pass
                // runs four times.
                for (int x = 0; x < 4; x++)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        string speicher = antwort[c];
                        int wert = rdm.Next(c, 4);
                        antwort[c] = antwort[wert];
                        antwort[wert] = speicher;
                    }
                }

                for (int x = 0; x < 4; x++)
                {
                    // The handlers later find the correct label by comparing its text with
                    // GetRichtig, not by its position.
                    LAntwort[x].Text = antwort[x];
                }

                LFrage.Text = Fragen[zufallszahl].GetFrage();
            }

            // Set after the layout change above, whose Hide clears it.
            bShown = true;

            // Created once. With a width of 800, Left and Width are both 266, the middle third.
            if (LHighscore == null)
            {
                LHighscore = new Label
                {
                    Name = "LHighscore",
                    Left = Owner.ClientSize.Width / 3,
                    AutoSize = false,
                    Top = 5,
                    Width = Owner.ClientSize.Width / 3,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Text = "Highscore: 0",
                    BackColor = Color.Transparent
                };
            }

            // Puts the label back after Hide has removed it from Owner.Controls.
            if (!Owner.Controls.Contains(LHighscore))
            {
                Owner.Controls.Add(LHighscore);
            }
        }

        private void TBAntwort_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter sends a carriage return. Marking it handled stops the text box from
                // processing the key any further.
                case (char)Keys.Enter:
                    Ueberpruefen();
                    e.Handled = true;
                    break;
            }
        }

        private void BBestaetigen_Click(object sender, EventArgs e)
        {
            Ueberpruefen();
        }

        /// <summary>
        /// Shows the correct answer, takes 10 points off and moves to a new question. In the grid,
        /// the first label whose text equals the correct answer turns yellow before the message
        /// appears.
        /// </summary>
        private void BHilfe_Click(object sender, EventArgs e)
        {
            if (Fragen[zufallszahl].GetFragenType() == Frage.Fragentypen.Eingabe)
            {
                MessageBox.Show("Die richtige Antwort währe " + Fragen[zufallszahl].GetRichtig());
            }
            else if (Fragen[zufallszahl].GetFragenType() == Frage.Fragentypen.Auswahl)
            {
                for (int x = 0; x < 4; x++)
                {
                    if (LAntwort[x].Text == Fragen[zufallszahl].GetRichtig())
                    {
                        LAntwort[x].BackColor = Color.Yellow;
                        break;
                    }
                }

                MessageBox.Show("Die richtige Antwort währe " + Fragen[zufallszahl].GetRichtig());
            }

            // The score cannot go below 0: 4 - 10 gives -6, which is set to 0.
            highscore = highscore - 10;
            // The next question starts again at its first try.
            versuche = 1;

            if (highscore < 0) highscore = 0;

            if (oldhighscore < highscore)
            {
                LHighscore.Text = "neuer Highscore: " + Convert.ToString(highscore);
                spieler.SetValue("spieldaten", "highscore", Convert.ToString(highscore));
            }
            else
            {
                LHighscore.Text = "Highscore: " + Convert.ToString(highscore);
            }
            // MessageBox.Show blocks, so the next question appears only after the message is
            // closed.
            Show(besitzer);
        }

        /// <summary>
        /// Checks only the typed layout. It is an exact ordinal comparison, so extra spaces or
        /// different case count as wrong.
        /// </summary>
        private void Ueberpruefen()
        {
            if (Fragen[zufallszahl].GetRichtig() == TBAntwort.Text)
            {
                sprichtig.Play();
                // Points by try: a first try gives 10, a second 6, a third 3 and later tries 0.
                // For example, two wrong tries and then a right one give 3.
                switch (versuche)
                {
                    case 1: highscore += 10; break;
                    case 2: highscore += 6; break;
                    case 3: highscore += 3; break;
                    default: highscore = highscore + 0; break;
                }
                versuche = 1;
                if (oldhighscore < highscore)
                {
                    LHighscore.Text = "neuer Highscore: " + Convert.ToString(highscore);
                    spieler.SetValue("spieldaten", "highscore", Convert.ToString(highscore));
                }
                else
                {
                    LHighscore.Text = "Highscore: " + Convert.ToString(highscore);
                }
                MessageBox.Show("Die Antwort war richtig!");
                Show(besitzer);
            }
            else
            {
                spfalsch.Play();
                MessageBox.Show("Die Antwort war leider falsch!");
                // The same question stays on screen, and the next right answer earns fewer points.
                versuche++;
            }
        }

        /// <summary>
        /// Finds the clicked label by reference among the four and returns after handling it.
        /// </summary>
        private void LAntwort_Click(object sender, EventArgs e)
        {
            for (int count = 0; count < 4; count++)
            {
                if (LAntwort[count] == sender)
                {
                    if (LAntwort[count].Text == Fragen[zufallszahl].GetRichtig())
                    {
                        // Green and red stay on the panels until the next Show sets them back to
                        // white.
                        PAntwort[count].BackColor = Color.LimeGreen;
                        sprichtig.Play();
                        switch (versuche)
                        {
                            case 1: highscore += 10; break;
                            case 2: highscore += 6; break;
                            case 3: highscore += 3; break;
                            default: highscore = highscore + 0; break;
                        }
                        versuche = 1;
                        if(oldhighscore < highscore)
                        {
                            LHighscore.Text = "neuer Highscore: " + Convert.ToString(highscore);
                            spieler.SetValue("spieldaten", "highscore", Convert.ToString(highscore));
                        }
                        else
                        {
                            LHighscore.Text = "Highscore: " + Convert.ToString(highscore);
                        }
                        MessageBox.Show("Die Antwort war richtig!");
                        Show(besitzer);
                    }
                    else
                    {
                        PAntwort[count].BackColor = Color.Red;
                        spfalsch.Play();
                        MessageBox.Show("Die Antwort war leider falsch!");
                        // The label stays clickable, so clicking the same wrong answer again
                        // raises versuche again.
                        versuche++;
                    }
                    return;
                }
            }
        }

        private void BHilfeFormeln_Click(object sender, EventArgs e)
        {
            Info.info.ShowInBrowser(@"/dateien/hilfe/Formeln1.html");
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. The finally block closes the stream even
        /// when Serialize throws.
        /// </summary>
        private void Serialisation(List<Frage> obj, string pfad)
        {
            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            System.IO.Stream stream = new System.IO.FileStream(pfad,
                                     System.IO.FileMode.Create,
                                     System.IO.FileAccess.Write, System.IO.FileShare.None);

            try
            {
                formatter.Serialize(stream, obj);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// The binder checks each type named in the stream before it is created. A root that is not
        /// a List&lt;Frage&gt; fails at the cast.
        /// </summary>
        private List<Frage> Deserialisation(string pfad)
        {
            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new FragenBinder();

            System.IO.Stream stream = new System.IO.FileStream(pfad,
                                      System.IO.FileMode.Open,
                                      System.IO.FileAccess.Read,
                                      System.IO.FileShare.Read);

            List<Frage> obj;
            try
            {
                obj = (List<Frage>)formatter.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }

            return obj;
        }

        /// <summary>
        /// The wave files are given as relative paths under "audio", so they are looked up from the
        /// current directory.
        /// </summary>
        private void Soundplayer()
        {
            spfalsch = new System.Media.SoundPlayer(System.IO.Path.Combine("audio", "falsch.wav"));
            sprichtig = new System.Media.SoundPlayer(System.IO.Path.Combine("audio", "richtig.wav"));
        }

        /// <summary>
        /// Lässt beim Einlesen nur die Typen der Fragenliste zu.
        /// </summary>
        private sealed class FragenBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name. An unknown or disallowed type throws
            /// SerializationException, which ends Deserialize.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type typ = Type.GetType(typeName + ", " + assemblyName);
                if (typ == null || !Erlaubt(typ))
                    throw new SerializationException("Unerwarteter Typ: " + typeName);
                return typ;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generic types only as List&lt;T&gt;
            /// with allowed arguments. Anything else must be a primitive, string or a type from
            /// Frage's assembly. For example, List&lt;Frage&gt; and List&lt;string&gt; pass, but
            /// Dictionary&lt;string, string&gt; does not.
            /// </summary>
            private static bool Erlaubt(Type typ)
            {
                if (typ.IsArray)
                    return Erlaubt(typ.GetElementType());

                if (typ.IsGenericType)
                {
                    if (typ.GetGenericTypeDefinition() != typeof(List<>))
                        return false;
                    foreach (Type arg in typ.GetGenericArguments())
                        if (!Erlaubt(arg))
                            return false;
                    return true;
                }

                return typ.Assembly == typeof(Frage).Assembly || typ.IsPrimitive || typ == typeof(string);
            }
        }
    }
}
