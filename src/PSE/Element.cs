/*
 * Builds one clickable tile of a periodic table as a panel holding labels for Ordnungszahl,
 * Atommasse, electronegativity, Symbol and name. The property setters store each raw value, update
 * the matching label and derive colours or formatted text. The Serie setter paints the tile at
 * once, while the IUPAC and Schale colours are only kept until SetFarbe switches the background to
 * one of the three schemes. A click on the panel or any of its labels runs Element_Click, which
 * writes the tile's values into a caller-supplied list of Eigenschaft rows matched by each row's
 * Name, so a shared detail view shows the tile clicked last.
 */
namespace PSE
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// All tiles can share one Eigenschaft list passed in by the caller, so each click overwrites
    /// the same detail rows.
    /// </summary>
    internal class Element : Panel
    {
        private string sSerie;
        private string sIUPAC;
        private string sSchale;
        /// <summary>
        /// These colours are computed by the Serie, IUPAC and Schale setters; SetFarbe copies one
        /// of them into BackColor.
        /// </summary>
        private Color cSerie;
        private Color cIUPAC;
        private Color cSchale;
        private string sSymbol;
        private string sOrdnungszahl;
        private string sAtommasse;
        private string sAggregatzustand;
        private string sElektronegativitätswert;
        private string sName;
        private string sDichte;
        private string sSiedetemperatur;
        private string sSchmelztemperatur;
        private string sElektronenkonfiguration;
        private Label LOrdnungszahl;
        private Label LAtommasse;
        private Label LENW;
        private Label LSymbol;
        private Label LName;
        /// <summary>
        /// Marker label created only when Ordnungszahl is set to 57 or 89; otherwise it stays null.
        /// </summary>
        private Label LSonst;
        private List<Eigenschaft> EEigenschaften;

        public Element(List<Eigenschaft> Eigenschaften, int iHeight, int iWidth)
        {
            this.Cursor = Cursors.Hand;
            this.EEigenschaften = Eigenschaften;
            // The tile is cut into quarter-height rows, with Ordnungszahl and Atommasse in the top
            // row, ENW and Symbol in the middle, and the name in the bottom row. With iHeight 80
            // and iWidth 60, Ordnungszahl spans x 0..25 and Atommasse x 25..60 in y 0..20. ENW
            // spans x 0..20 at y 20..40, and Symbol spans x 20..60 over y 20..60. The name sits at
            // y 60..80.
            this.LOrdnungszahl = new Label
            {
                Left = 0,
                Top = 0,
                Height = iHeight / 4,
                Width = iWidth / 2 - 5,
                Text = "",
                Font = new Font("Palatino Linotype", 10f, FontStyle.Bold),
                TextAlign = ContentAlignment.TopCenter,
                Cursor = Cursors.Hand
            };
            this.Controls.Add(this.LOrdnungszahl);
            // Each label forwards its click to the same handler, because a click on a child label
            // does not raise the panel's own Click event.
            this.LOrdnungszahl.Click += new EventHandler(this.Element_Click);
            this.LAtommasse = new Label
            {
                Left = iWidth / 2 - 5,
                Top = 0,
                Width = iWidth / 2 + 5,
                Height = iHeight / 4,
                Text = "",
                TextAlign = ContentAlignment.MiddleRight,
                Cursor = Cursors.Hand
            };
            this.Controls.Add(this.LAtommasse);
            this.LAtommasse.Click += new EventHandler(this.Element_Click);
            this.LENW = new Label
            {
                Left = 0,
                Top = iHeight / 4,
                Height = iHeight / 4,
                Width = iWidth / 2 - 10,
                Text = "",
                TextAlign = ContentAlignment.MiddleLeft,
                Cursor = Cursors.Hand
            };
            this.Controls.Add(this.LENW);
            this.LENW.Click += new EventHandler(this.Element_Click);
            this.LSymbol = new Label
            {
                Left = iWidth / 2 - 10,
                Top = iHeight / 4,
                Width = iWidth / 2 + 10,
                Height = iHeight / 2,
                Text = "",
                Font = new Font("Palatino Linotype", 15f, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand
            };
            this.Controls.Add(this.LSymbol);
            this.LSymbol.Click += new EventHandler(this.Element_Click);
            // Starts 2 px left of the panel and is 5 px wider than it, so it overhangs by 2 px on
            // the left and 3 px on the right; the panel clips the overhang.
            this.LName = new Label
            {
                Left = -2,
                Top = iHeight / 4 * 3,
                Height = iHeight / 4,
                Width = iWidth + 5,
                Text = "",
                Font = new Font("Palatino Linotype", 9f, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Padding = new Padding(0),
                Margin = new Padding(0),
                Cursor = Cursors.Hand
            };
            this.Controls.Add(this.LName);
            this.LName.Click += new EventHandler(this.Element_Click);
            this.Click += new EventHandler(this.Element_Click);
            // The size is set last. The Ordnungszahl setter reads Height and Width to place its
            // marker, so that setter has to run after construction.
            this.Height = iHeight;
            this.Width = iWidth;
        }

        /// <summary>
        /// Switches the background to the stored colour of the named scheme ("Serie", "IUPAC" or
        /// "Schale"); any other string leaves the background as it is.
        /// </summary>
        public void SetFarbe(string Art)
        {
            switch (Art)
            {
                case "Serie":
                {
                    this.BackColor = this.cSerie;
                    break;
                }
                case "IUPAC":
                {
                    this.BackColor = this.cIUPAC;
                    break;
                }
                case "Schale":
                {
                    this.BackColor = this.cSchale;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies this tile's values into each Eigenschaft row whose Name matches a case below;
        /// rows with other names keep their previous text. Sender and e are not read, so the method
        /// can also be called directly to select a tile.
        /// </summary>
        public void Element_Click(object Sender, EventArgs e)
        {
            foreach (Eigenschaft h in this.EEigenschaften)
            {
                switch (h.Name)
                {
                    case "Serie":
                    {
                        // Shows the fallback series in lower case, matching the "unbekannt" used
                        // for the other missing values.
                        if (this.sSerie == "Unbekannt")
                        {
                            h.Wert = this.sSerie.ToLower();
                        }
                        else
                        {
                            h.Wert = this.sSerie;
                        }

                        break;
                    }
                    case "Name":
                    {
                        h.Wert = this.sName;
                        break;
                    }
                    case "Symbol":
                    {
                        h.Wert = this.sSymbol;
                        break;
                    }
                    case "Atommasse":
                    {
                        // The unit is added for display only; the stored mass and its tile label
                        // stay bare. For example, "1.008" shows as "1.008 u".
                        h.Wert = this.sAtommasse + " u";
                        break;
                    }
                    case "Aggregatzustand":
                    {
                        h.Wert = this.sAggregatzustand;
                        break;
                    }
                    case "Dichte":
                    {
                        // Dichte already carries its unit, which was added by the Dichte or
                        // Aggregatzustand setter.
                        h.Wert = this.sDichte;
                        break;
                    }
                    case "Schmelztemperatur":
                    {
                        // Missing temperatures, which the setter normalises to "unbekannt", get no
                        // unit; for example, "1538" shows as "1538 °C".
                        h.Wert = this.sSchmelztemperatur == "unbekannt" ? this.sSchmelztemperatur : this.sSchmelztemperatur + " °C";
                        break;
                    }
                    case "Siedetemperatur":
                    {
                        h.Wert = this.sSiedetemperatur == "unbekannt" ? this.sSiedetemperatur : this.sSiedetemperatur + " °C";
                        break;
                    }
                    case "Elektronegativitätswert":
                    {
                        h.Wert = this.sElektronegativitätswert;
                        break;
                    }
                    case "Elektronenkonfiguration":
                    {
                        h.Wert = this.sElektronenkonfiguration;
                        break;
                    }
                    // The row named "IUPAC-Serie" reads the value set through the IUPAC property.
                    case "IUPAC-Serie":
                    {
                        h.Wert = this.sIUPAC;
                        break;
                    }
                    case "Schale":
                    {
                        h.Wert = this.sSchale;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Besides storing the name, this setter paints the tile at once, so the series colours are
        /// visible until SetFarbe picks another scheme. Any unlisted value, including null, gives
        /// Transparent.
        /// </summary>
        public string Serie
        {
            get
            {
                return this.sSerie;
            }

            set
            {
                this.sSerie = value;
                if (value == "Nichtmetalle")
                {
                    this.BackColor = Color.Lime;
                    this.cSerie = Color.Lime;
                }
                else if (value == "Alkalimetalle")
                {
                    this.BackColor = Color.Red;
                    this.cSerie = Color.Red;
                }
                else if (value == "Erdalkalimetalle")
                {
                    this.BackColor = Color.Orange;
                    this.cSerie = Color.Orange;
                }
                else if (value == "Halbmetalle")
                {
                    this.BackColor = Color.Brown;
                    this.cSerie = Color.Brown;
                }
                else if (value == "Edelgase")
                {
                    this.BackColor = Color.SkyBlue;
                    this.cSerie = Color.SkyBlue;
                }
                else if (value == "Halogene")
                {
                    this.BackColor = Color.Yellow;
                    this.cSerie = Color.Yellow;
                }
                else if (value == "Metalle")
                {
                    this.BackColor = Color.Silver;
                    this.cSerie = Color.Silver;
                }
                else if (value == "Übergangsmetalle")
                {
                    this.BackColor = Color.LightCyan;
                    this.cSerie = Color.LightCyan;
                }
                else if (value == "Lanthanoide")
                {
                    this.BackColor = Color.Purple;
                    this.cSerie = Color.Purple;
                }
                else if (value == "Actinoide")
                {
                    this.BackColor = Color.Magenta;
                    this.cSerie = Color.Magenta;
                }
                else if (value == "Unbekannt")
                {
                    this.BackColor = Color.White;
                    this.cSerie = Color.White;
                }
                else
                {
                    this.BackColor = Color.Transparent;
                    this.cSerie = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Only computes the colour; the background changes when SetFarbe("IUPAC") is called. "-"
        /// gives White, and any other unlisted value gives Transparent.
        /// </summary>
        public string IUPAC
        {
            get
            {
                return this.sIUPAC;
            }

            set
            {
                this.sIUPAC = value;
                if (value == "Alkalimetalle")
                {
                    this.cIUPAC = Color.Red;
                }
                else if (value == "Erdalkalimetalle")
                {
                    this.cIUPAC = Color.Orange;
                }
                else if (value == "Edelgase")
                {
                    this.cIUPAC = Color.SkyBlue;
                }
                else if (value == "Halogene")
                {
                    this.cIUPAC = Color.Yellow;
                }
                else if (value == "Borgruppe")
                {
                    this.cIUPAC = Color.Green;
                }
                else if (value == "Kohlenstoffgruppe")
                {
                    this.cIUPAC = Color.Brown;
                }
                else if (value == "Stickstoffgruppe")
                {
                    this.cIUPAC = Color.Magenta;
                }
                else if (value == "Chalkogene")
                {
                    this.cIUPAC = Color.Olive;
                }
                else if (value == "Scandiumgruppe")
                {
                    this.cIUPAC = Color.Lime;
                }
                else if (value == "Titangruppe")
                {
                    this.cIUPAC = Color.Purple;
                }
                else if (value == "Vanadiumgruppe")
                {
                    this.cIUPAC = Color.Blue;
                }
                else if (value == "Chromgruppe")
                {
                    this.cIUPAC = Color.Silver;
                }
                else if (value == "Mangangruppe")
                {
                    // Shares SkyBlue with Edelgase, so the two groups look alike in this scheme.
                    this.cIUPAC = Color.SkyBlue;
                }
                else if (value == "Eisengruppe")
                {
                    this.cIUPAC = Color.LightCyan;
                }
                else if (value == "Cobaltgruppe")
                {
                    this.cIUPAC = Color.Cyan;
                }
                else if (value == "Nickelgruppe")
                {
                    this.cIUPAC = Color.LightGreen;
                }
                else if (value == "Kupfergruppe")
                {
                    // Opaque like the other group colours; an alpha of 1 left the tile white.
                    this.cIUPAC = Color.FromArgb(143, 78, 53);
                }
                else if (value == "Zinkgruppe")
                {
                    this.cIUPAC = Color.OrangeRed;
                }
                else
                {
                    this.cIUPAC = (value == "-") ? Color.White : Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Matches the shell letter case-insensitively, so "K" and "k" both give Brown. The value
        /// must not be null because ToLower is called on it. The colour only shows after
        /// SetFarbe("Schale").
        /// </summary>
        public string Schale
        {
            get
            {
                return this.sSchale;
            }

            set
            {
                this.sSchale = value;
                string a = value.ToLower();
                if (a == "k")
                {
                    this.cSchale = Color.Brown;
                }
                else if (a == "l")
                {
                    this.cSchale = Color.Pink;
                }
                else if (a == "m")
                {
                    this.cSchale = Color.Lime;
                }
                else if (a == "n")
                {
                    this.cSchale = Color.Orange;
                }
                else if (a == "o")
                {
                    this.cSchale = Color.Blue;
                }
                else if (a == "p")
                {
                    this.cSchale = Color.Yellow;
                }
                else if (a == "q")
                {
                    this.cSchale = Color.Purple;
                }
                else
                {
                    this.cSchale = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Writes the same field and label as the Elektronegativität property below, so either
        /// property can be used.
        /// </summary>
        public string Elektronegativitätswert
        {
            get
            {
                return this.sElektronegativitätswert;
            }

            set
            {
                this.sElektronegativitätswert = value;
                this.LENW.Text = value;
            }
        }

        public string Symbol
        {
            get
            {
                return this.sSymbol;
            }

            set
            {
                this.sSymbol = value;
                this.LSymbol.Text = value;
            }
        }

        public string Ordnungszahl
        {
            get
            {
                return this.sOrdnungszahl;
            }

            // Adds a marker label for 57 ("*") and 89 ("**") on the left half, near mid-height.
            // Its size comes from the panel's current Height and Width; for example, Height 80 and
            // Width 60 give Top 35, Height 20 and Width 30.
            set
            {
                this.sOrdnungszahl = value;
                this.LOrdnungszahl.Text = value;
                if (this.sOrdnungszahl == "57")
                {
                    this.LSonst = new Label
                    {
                        Left = 0,
                        Top = this.Height / 2 - 5,
                        Height = this.Height / 4,
                        Width = this.Width / 2,
                        Text = "*",
                        Font = new Font("Palatino Linotype", 14f, FontStyle.Bold),
                        TextAlign = ContentAlignment.MiddleCenter
                    };
                    this.Controls.Add(this.LSonst);
                    this.LSonst.Click += new EventHandler(this.Element_Click);
                }
                if (this.sOrdnungszahl == "89")
                {
                    this.LSonst = new Label
                    {
                        Left = 0,
                        Top = this.Height / 2 - 5,
                        Height = this.Height / 4,
                        Width = this.Width / 2,
                        Text = "**",
                        Font = new Font("Palatino Linotype", 14f, FontStyle.Bold),
                        TextAlign = ContentAlignment.MiddleCenter
                    };
                    this.Controls.Add(this.LSonst);
                    this.LSonst.Click += new EventHandler(this.Element_Click);
                }
            }
        }

        public string Atommasse
        {
            get
            {
                return this.sAtommasse;
            }

            set
            {
                this.sAtommasse = value;
                this.LAtommasse.Text = value;
            }
        }

        /// <summary>
        /// Alias of Elektronegativitätswert: it uses the same backing field and updates the same
        /// ENW label.
        /// </summary>
        public string Elektronegativität
        {
            get
            {
                return this.sElektronegativitätswert;
            }

            set
            {
                this.sElektronegativitätswert = value;
                this.LENW.Text = value;
            }
        }

        public string Aggregatzustand
        {
            get
            {
                return this.sAggregatzustand;
            }

            // Turns the one-letter code "s", "l" or "g" into "fest", "flüssig" or "gasförmig";
            // anything else becomes "unbekannt".
            set
            {
                if (value == "s")
                {
                    this.sAggregatzustand = "fest";
                }
                else if (value == "l")
                {
                    this.sAggregatzustand = "flüssig";
                }
                else if (value == "g")
                {
                    this.sAggregatzustand = "gasförmig";
                }
                else
                    this.sAggregatzustand = "unbekannt";
                // Adds the density unit here for the case where Dichte was set first, when the
                // state was still unset and the value was stored bare. If each property is set
                // once, in either order, the density gets exactly one unit: g/l for gases, g/cm³
                // for solids and liquids, and none for an unknown state.
                if (this.sDichte != "unbekannt")
                {
                    if (this.sAggregatzustand == "gasförmig")
                    {
                        this.sDichte = this.sDichte + " g/l";
                    }
                    else
                    {
                        if (this.sAggregatzustand == "fest" || this.sAggregatzustand == "flüssig")
                        {
                            this.sDichte = this.sDichte + " g/cm³";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Separate from the inherited Control.Name: it sets the tile's visible name label and the
        /// value Element_Click shows, and leaves Control.Name untouched.
        /// </summary>
        public string NameElement
        {
            get
            {
                return this.sName;
            }

            set
            {
                this.sName = value;
                this.LName.Text = value;
            }
        }

        public string Dichte
        {
            get
            {
                return this.sDichte;
            }

            set
            {
                // "-" or an empty string means missing. Otherwise the unit follows the current
                // state; for example, "7.87" with state "fest" gives "7.87 g/cm³". With no state
                // yet, the value is stored bare and the Aggregatzustand setter adds the unit
                // later.
                if (value == "-" || value == "")
                    this.sDichte = "unbekannt";
                else if (this.sAggregatzustand == "gasförmig")
                {
                    this.sDichte = value + " g/l";
                }
                else
                {
                    this.sDichte = this.sAggregatzustand == "fest" || this.sAggregatzustand == "flüssig"
                        ? value + " g/cm³"
                        : value;
                }
            }
        }

        public string Schmelztemperatur
        {
            get
            {
                return this.sSchmelztemperatur;
            }

            set
            {
                // "-" and an empty string both become "unbekannt", which Element_Click shows
                // without a °C suffix.
                if (value == "-")
                    this.sSchmelztemperatur = "unbekannt";
                else
                {
                    this.sSchmelztemperatur = value == "" ? "unbekannt" : value;
                }
            }
        }

        public string Siedetemperatur
        {
            get
            {
                return this.sSiedetemperatur;
            }

            set
            {
                // Same normalisation as Schmelztemperatur: "-" or an empty string becomes
                // "unbekannt", and any other text is kept as given.
                if (value == "-")
                    this.sSiedetemperatur = "unbekannt";
                else
                {
                    this.sSiedetemperatur = value == "" ? "unbekannt" : value;
                }
            }
        }

        public string Elektronenkonfiguration
        {
            get
            {
                return this.sElektronenkonfiguration;
            }

            // Stored only; no tile label shows this value, and it appears only in the detail row
            // filled by Element_Click.
            set
            {
                this.sElektronenkonfiguration = value;
            }
        }
    }
}
