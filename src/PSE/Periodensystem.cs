/*
 * Builds a window that draws the periodic table as a grid of cells, each iWidth by iHeight pixels.
 * The constructor reads the element count from an ini file and creates one shared panel of
 * property rows, EEigenschaften. It then builds one Element tile per index from PSEDaten, placing
 * each by row and column, and adds captions for the two separated series plus the period and group
 * header labels. The menu handlers in the designer part recolour every tile through SetFarbe.
 * FormClosing hides the window instead of closing it and clears bShown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PSE
{
    partial class Periodensystem : Form
    {
        /// <summary>
        /// Opened in the constructor. Here it is read only once, for the element count.
        /// </summary>
        INI.INIFile ini;
        /// <summary>
        /// Visibility flag that outside code sets and reads through boolShown. The FormClosing
        /// handler resets it to false when it hides the window.
        /// </summary>
        bool bShown = false;
        /// <summary>
        /// Cell height. Every Top in the layout is a multiple of this value; row r sits at r * 70.
        /// </summary>
        int iHeight = 70;
        /// <summary>
        /// Cell width. Every Left in the layout is a multiple of this value; column c sits at c *
        /// 78. Column 1 holds the period labels, and columns 2 to 19 hold the 18 groups.
        /// </summary>
        int iWidth = 78;

        /// <summary>
        /// Plain pass-through to bShown, with no side effects.
        /// </summary>
        public bool boolShown
        {
            get { return bShown; }
            set { bShown = value; }
        }

        /// <summary>
        /// One header label per period, seven in all. They stack in column 1, from row 2 down to
        /// row 8.
        /// </summary>
        Label[] Perioden = new Label[7];
        /// <summary>
        /// One header label per group, placed above columns 2 to 19.
        /// </summary>
        Label[] Gruppen = new Label[18];
        /// <summary>
        /// Captions for the group headers, indexed by group minus one. Three adjacent columns,
        /// indices 7 to 9, share the caption VIII.
        /// </summary>
        String[] TextGruppen = new String[18] { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "VIII", "VIII", "I", "II", "III", "IV", "V", "VI", "VII", "VIII" };
        Label LLanthanoide;
        Label LActinoide;
        /// <summary>
        /// Row at which each group header is drawn, so it sits directly above the first occupied
        /// cell of its column. Example: group 1 has value 1, so Top = 70, just above hydrogen at
        /// Top = 140. The transition groups have value 4, so Top = 280, above row 5 at 350.
        /// </summary>
        int[] TopGruppe = new int[18] { 1, 2, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 2, 2, 2, 2, 2, 1 };

        /// <summary>
        /// Property rows shown beside the table. The constructor fills this list before creating
        /// any tile. The same list instance is then handed to every Element, so all tiles share
        /// this one set of rows.
        /// </summary>
        public List<Eigenschaft> EEigenschaften = new List<Eigenschaft>();

        /// <summary>
        /// Tiles indexed by atomic number minus one. The array is sized from the ini count, and the
        /// constructor fills indices 0 through 117.
        /// </summary>
        private Element[] Elemente;
        MenuStrip menuStrip1;
        private ToolStripMenuItem serieToolStripMenuItem;
        private ToolStripMenuItem serieToolStripMenuItem1;
        private ToolStripMenuItem iUPACToolStripMenuItem;
        private ToolStripMenuItem schaleToolStripMenuItem;

        /// <summary>
        /// Source of all per-element values. It is read with the same zero-based index as Elemente.
        /// </summary>
        PSE.Daten.DatenPSE PSEDaten;

        /// <summary>
        /// The order matters here. Daten is stored first, because every tile initializer reads
        /// PSEDaten.
        /// </summary>
        public Periodensystem(PSE.Daten.DatenPSE Daten)
        {
            PSEDaten = Daten;
            // The designer controls and the window size must exist before AutoScroll is set and
            // before the tiles are added next to the menu strip.
            InitializeComponent();
            // The layout reaches column 19 plus one cell width, which is 20 * 78 = 1560 pixels
            // wide. The actinide row ends at 770 + 70 = 840 pixels tall. Scrollbars appear
            // whenever the window is smaller than this.
            this.AutoScroll = true;

            int Anzahl;
            try
            {
                ini = new INI.INIFile(@"dateien\ini\elemente.ini", false);
            }
            catch (Exception ex)
            {
                // Shows the full exception text to the user.
                MessageBox.Show(ex.ToString());
                // Leaves the constructor after only the designer controls have been created. No
                // property rows, tiles or labels are built in this case.
                return;
            }

            // The count from section Stoffe, key Anzahl, sizes the tile array. The placement loops
            // below write every index up to 117, so the count must be at least 118. A smaller
            // value throws IndexOutOfRangeException partway through the layout.
            Anzahl = Convert.ToInt32(ini.GetValue("Stoffe", "Anzahl", false));

            Elemente = new Element[Anzahl];

            // The loop runs for i from 1 to 39, so Strich holds 39 dots. These dots are appended
            // to each property caption.
            String Strich = "";
            for (int i = 1; i < 40; i++)
                Strich += ".";
            // Two columns of property names: eight rows in the first and four in the second. The
            // outer index picks the column and the inner index picks the row.
            String[][] aLabels = new String[][] {new String[] {"Name", "Symbol", "Serie", "Atommasse", "Aggregatzustand", "Dichte", "Schmelztemperatur", "Siedetemperatur"},
            new String[] {"Elektronegativitätswert", "Elektronenkonfiguration", "IUPAC-Serie", "Schale"} };
            for (int i = 0; i < aLabels.Length; i++)
            {
                for (int j = 0; j < aLabels[i].Length; j++)
                {
                    // Column i starts at Left 350 + i * 315, which gives 350 or 665. Row j starts
                    // at Top j * 25 + 50. Example: IUPAC-Serie is i = 1, j = 2, so it lands at
                    // Left 665, Top 100. The value text starts empty.
                    EEigenschaften.Add(new Eigenschaft(this)
                    {
                        Name = aLabels[i][j],
                        Left = 350 + i * 315,
                        Top = j * 25 + 50,
                        Width = 175,
                        Bezeichnung = aLabels[i][j] + Strich,
                        Wert = ""
                    });
                }
            }


            // Index of the element currently being built. It covers only the first two single
            // tiles; the loops that follow use their own i.
            int e = 0;
            // Index 0 goes to column 2, row 2, which is Left 156 and Top 140. Ordnungszahl is
            // always the index plus one.
            Elemente[e] = new Element(EEigenschaften, iHeight, iWidth)
            {
                Left = iWidth * 2,
                Top = iHeight * 2,
                Height = iHeight,
                Width = iWidth,
                Serie = PSEDaten.Element(e).Serie,
                BorderStyle = BorderStyle.FixedSingle,
                Symbol = PSEDaten.Element(e).Symbol,
                NameElement = PSEDaten.Element(e).Name,
                Ordnungszahl = Convert.ToString(e + 1),
                Atommasse = PSEDaten.Element(e).Atommasse,
                Aggregatzustand = PSEDaten.Element(e).Aggregatzustand,
                Elektronegativität = PSEDaten.Element(e).Elektronegativitätswert,
                Dichte = PSEDaten.Element(e).Dichte,
                Schmelztemperatur = PSEDaten.Element(e).Schmelztemperatur,
                Siedetemperatur = PSEDaten.Element(e).Siedetemperatur,
                Elektronenkonfiguration = PSEDaten.Element(e).Elektronenkonfiguration,
                IUPAC = PSEDaten.Element(e).IUPAC,
                Schale = PSEDaten.Element(e).Schale,
            };
            this.Controls.Add(Elemente[e]);
            e++;
            // Index 1 goes to the far right of row 2, column 19, leaving columns 3 to 18 empty in
            // that row.
            Elemente[e] = new Element(EEigenschaften, iHeight, iWidth)
            {
                Left = iWidth * 19,
                Top = iHeight * 2,
                Height = iHeight,
                Width = iWidth,
                Serie = PSEDaten.Element(e).Serie,
                BorderStyle = BorderStyle.FixedSingle,
                Symbol = PSEDaten.Element(e).Symbol,
                NameElement = PSEDaten.Element(e).Name,
                Ordnungszahl = Convert.ToString(e + 1),
                Atommasse = PSEDaten.Element(e).Atommasse,
                Aggregatzustand = PSEDaten.Element(e).Aggregatzustand,
                Elektronegativität = PSEDaten.Element(e).Elektronegativitätswert,
                Dichte = PSEDaten.Element(e).Dichte,
                Schmelztemperatur = PSEDaten.Element(e).Schmelztemperatur,
                Siedetemperatur = PSEDaten.Element(e).Siedetemperatur,
                Elektronenkonfiguration = PSEDaten.Element(e).Elektronenkonfiguration,
                IUPAC = PSEDaten.Element(e).IUPAC,
                Schale = PSEDaten.Element(e).Schale,
            };
            this.Controls.Add(Elemente[e]);
            // Row 3 (Top 210). Indices 2 and 3 fill columns 2 and 3. For indices 4 to 9, PosX adds
            // 10 columns to skip the gap. Example: index 4 goes to column 2 + 2 + 10 = 14, and
            // index 9 goes to column 19.
            for (int i = 2; i < 10; i++)
            {
                int PosX;
                if (i <= 3) PosX = 0; else PosX = 10;
                Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                {
                    Left = iWidth * (2 + (i - 2)) + iWidth * PosX,
                    Top = iHeight * 3,
                    Height = iHeight,
                    Width = iWidth,
                    Serie = PSEDaten.Element(i).Serie,
                    BorderStyle = BorderStyle.FixedSingle,
                    Symbol = PSEDaten.Element(i).Symbol,
                    NameElement = PSEDaten.Element(i).Name,
                    Ordnungszahl = Convert.ToString(i + 1),
                    Atommasse = PSEDaten.Element(i).Atommasse,
                    Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                    Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                    Dichte = PSEDaten.Element(i).Dichte,
                    Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                    Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                    Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                    IUPAC = PSEDaten.Element(i).IUPAC,
                    Schale = PSEDaten.Element(i).Schale,
                };
                this.Controls.Add(Elemente[i]);
            }
            // Row 4 (Top 280). This uses the same split as row 3, shifted by 8. Indices 10 and 11
            // go to columns 2 and 3, and indices 12 to 17 go to columns 14 to 19.
            for (int i = 10; i < 18; i++)
            {
                int PosX;
                if (i <= 11) PosX = 0; else PosX = 10;
                Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                {
                    Left = iWidth * (2 + (i - 10)) + iWidth * PosX,
                    Top = iHeight * 4,
                    Height = iHeight,
                    Width = iWidth,
                    Serie = PSEDaten.Element(i).Serie,
                    BorderStyle = BorderStyle.FixedSingle,
                    Symbol = PSEDaten.Element(i).Symbol,
                    NameElement = PSEDaten.Element(i).Name,
                    Ordnungszahl = Convert.ToString(i + 1),
                    Atommasse = PSEDaten.Element(i).Atommasse,
                    Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                    Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                    Dichte = PSEDaten.Element(i).Dichte,
                    Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                    Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                    Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                    IUPAC = PSEDaten.Element(i).IUPAC,
                    Schale = PSEDaten.Element(i).Schale,
                };
                this.Controls.Add(Elemente[i]);
            }
            // Row 5 (Top 350) is full. Indices 18 to 35 map one to one onto columns 2 to 19.
            for (int i = 18; i < 36; i++)
            {
                Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                {
                    Left = iWidth * (2 + (i - 18)),
                    Top = iHeight * 5,
                    Height = iHeight,
                    Width = iWidth,
                    Serie = PSEDaten.Element(i).Serie,
                    BorderStyle = BorderStyle.FixedSingle,
                    Symbol = PSEDaten.Element(i).Symbol,
                    NameElement = PSEDaten.Element(i).Name,
                    Ordnungszahl = Convert.ToString(i + 1),
                    Atommasse = PSEDaten.Element(i).Atommasse,
                    Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                    Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                    Dichte = PSEDaten.Element(i).Dichte,
                    Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                    Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                    Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                    IUPAC = PSEDaten.Element(i).IUPAC,
                    Schale = PSEDaten.Element(i).Schale,
                };
                this.Controls.Add(Elemente[i]);
            }
            // Row 6 (Top 420) is full. Indices 36 to 53 map one to one onto columns 2 to 19.
            for (int i = 36; i < 54; i++)
            {
                Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                {
                    Left = iWidth * (2 + (i - 36)),
                    Top = iHeight * 6,
                    Height = iHeight,
                    Width = iWidth,
                    Serie = PSEDaten.Element(i).Serie,
                    BorderStyle = BorderStyle.FixedSingle,
                    Symbol = PSEDaten.Element(i).Symbol,
                    NameElement = PSEDaten.Element(i).Name,
                    Ordnungszahl = Convert.ToString(i + 1),
                    Atommasse = PSEDaten.Element(i).Atommasse,
                    Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                    Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                    Dichte = PSEDaten.Element(i).Dichte,
                    Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                    Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                    Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                    IUPAC = PSEDaten.Element(i).IUPAC,
                    Schale = PSEDaten.Element(i).Schale,
                };
                this.Controls.Add(Elemente[i]);
            }
            // Indices 54 to 85 are split between row 7 and a separate row. Only 54, 55 and 70 to
            // 85 go in row 7 (Top 490). For 70 to 85, PosX pulls the tile back 14 columns, closing
            // the gap left by the moved indices. Example: index 70 goes to column 2 + 16 - 14 = 4,
            // and index 85 goes to column 19.
            for (int i = 54; i < 86; i++)
            {
                if ((i >= 54 && i <= 55) || (i >= 70 && i <= 85))
                {
                    int PosX;
                    if (i >= 70 && i <= 85) PosX = 14 * iWidth; else PosX = 0;
                    Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                    {
                        Left = iWidth * (2 + (i - 54)) - PosX,
                        Top = iHeight * 7,
                        Height = iHeight,
                        Width = iWidth,
                        Serie = PSEDaten.Element(i).Serie,
                        BorderStyle = BorderStyle.FixedSingle,
                        Symbol = PSEDaten.Element(i).Symbol,
                        NameElement = PSEDaten.Element(i).Name,
                        Ordnungszahl = Convert.ToString(i + 1),
                        Atommasse = PSEDaten.Element(i).Atommasse,
                        Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                        Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                        Dichte = PSEDaten.Element(i).Dichte,
                        Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                        Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                        Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                        IUPAC = PSEDaten.Element(i).IUPAC,
                        Schale = PSEDaten.Element(i).Schale,
                    };
                    this.Controls.Add(Elemente[i]);
                }
                // Indices 56 to 69 go to their own row at Top 10 * 70 - 35 = 665, in columns 4 to
                // 17. No PosX is applied here. The two conditions are disjoint and together cover
                // 54 to 85, so each index is built exactly once.
                if (i > 55 && i < 70)
                {
                    Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                    {
                        Left = iWidth * (2 + (i - 54)),
                        Top = iHeight * 10 - iHeight / 2,
                        Height = iHeight,
                        Width = iWidth,
                        Serie = PSEDaten.Element(i).Serie,
                        BorderStyle = BorderStyle.FixedSingle,
                        Symbol = PSEDaten.Element(i).Symbol,
                        NameElement = PSEDaten.Element(i).Name,
                        Ordnungszahl = Convert.ToString(i + 1),
                        Atommasse = PSEDaten.Element(i).Atommasse,
                        Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                        Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                        Dichte = PSEDaten.Element(i).Dichte,
                        Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                        Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                        Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                        IUPAC = PSEDaten.Element(i).IUPAC,
                        Schale = PSEDaten.Element(i).Schale,
                    };
                    this.Controls.Add(Elemente[i]);
                }
            }
            // This mirrors the previous loop, 32 indices later. Indices 86, 87 and 102 to 117 go
            // to row 8 (Top 560). Indices 102 to 117 are shifted back 14 columns, into columns 4
            // to 19.
            for (int i = 86; i < 118; i++)
            {
                if ((i >= 86 && i <= 87) || (i >= 102 && i <= 117))
                {
                    int PosX;
                    if (i >= 102 && i <= 117) PosX = 14 * iWidth; else PosX = 0;
                    Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                    {
                        Left = iWidth * (2 + (i - 86)) - PosX,
                        Top = iHeight * 8,
                        Height = iHeight,
                        Width = iWidth,
                        Serie = PSEDaten.Element(i).Serie,
                        BorderStyle = BorderStyle.FixedSingle,
                        Symbol = PSEDaten.Element(i).Symbol,
                        NameElement = PSEDaten.Element(i).Name,
                        Ordnungszahl = Convert.ToString(i + 1),
                        Atommasse = PSEDaten.Element(i).Atommasse,
                        Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                        Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                        Dichte = PSEDaten.Element(i).Dichte,
                        Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                        Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                        Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                        IUPAC = PSEDaten.Element(i).IUPAC,
                        Schale = PSEDaten.Element(i).Schale,
                    };
                    this.Controls.Add(Elemente[i]);
                }
                // Indices 88 to 101 go to columns 4 to 17 at Top 770. This is 105 pixels below the
                // row at 665, so the two separate rows keep a 35-pixel gap between them.
                if (i > 87 && i < 102)
                {
                    Elemente[i] = new Element(EEigenschaften, iHeight, iWidth)
                    {
                        Left = iWidth * (2 + (i - 86)),
                        Top = iHeight * 11, 
                        Height = iHeight,
                        Width = iWidth,
                        Serie = PSEDaten.Element(i).Serie,
                        BorderStyle = BorderStyle.FixedSingle,
                        Symbol = PSEDaten.Element(i).Symbol,
                        NameElement = PSEDaten.Element(i).Name,
                        Ordnungszahl = Convert.ToString(i + 1),
                        Atommasse = PSEDaten.Element(i).Atommasse,
                        Aggregatzustand = PSEDaten.Element(i).Aggregatzustand,
                        Elektronegativität = PSEDaten.Element(i).Elektronegativitätswert,
                        Dichte = PSEDaten.Element(i).Dichte,
                        Schmelztemperatur = PSEDaten.Element(i).Schmelztemperatur,
                        Siedetemperatur = PSEDaten.Element(i).Siedetemperatur,
                        Elektronenkonfiguration = PSEDaten.Element(i).Elektronenkonfiguration,
                        IUPAC = PSEDaten.Element(i).IUPAC,
                        Schale = PSEDaten.Element(i).Schale,
                    };
                    this.Controls.Add(Elemente[i]);
                }
            }
            // Caption for the row at Top 665. It sits 30 pixels above that row, at Top 635,
            // starting at column 5.
            LLanthanoide = new Label()
            {
                Left = iWidth * 5,
                Top = iHeight * 10 - iHeight / 2 - 30,
                Text = "* Lanthanoide",
                Font = new Font("Palatino Linotype", 15, FontStyle.Bold),
                AutoSize = true,
            };
            this.Controls.Add(LLanthanoide);
            // Caption for the row at Top 770. It sits 30 pixels above that row, at Top 740, at the
            // same Left as the caption above.
            LActinoide = new Label()
            {
                Left = iWidth * 5,
                Top = iHeight * 11 - 30,
                Text = "** Actinoide",
                Font = new Font("Palatino Linotype", 15, FontStyle.Bold),
                AutoSize = true,
            };
            this.Controls.Add(LActinoide);

            // Period number i + 1 is drawn in column 1 at row i + 2. This matches the Top of each
            // element row from 2 (Top 140) to 8 (Top 560).
            for (int i = 0; i < Perioden.Length; i++)
            {
                Perioden[i] = new Label()
                {
                    Left = iWidth,
                    Top = (i + 2) * iHeight,
                    Height = iHeight,
                    Width = iWidth,
                    BorderStyle = BorderStyle.FixedSingle,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font("Palatino Linotype", 20, FontStyle.Bold),
                    Text = Convert.ToString(i + 1)
                };
                this.Controls.Add(Perioden[i]);
            }

            // Group header i goes to column i + 2, at the height taken from TopGruppe. Its caption
            // is taken from TextGruppen.
            for (int i = 0; i < Gruppen.Length; i++)
            {
                Gruppen[i] = new Label()
                {
                    Left = (i + 2) * iWidth,
                    Top = TopGruppe[i] * iHeight,
                    Height = iHeight,
                    Width = iWidth,
                    BorderStyle = BorderStyle.FixedSingle,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font("Palatino Linotype", 20, FontStyle.Bold),
                    Text = TextGruppen[i]
                };
                this.Controls.Add(Gruppen[i]);
            }
        }
    }
}
