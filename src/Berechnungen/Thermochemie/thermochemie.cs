/*
 * Builds a thermochemistry input and result panel in Windows Forms and computes reaction enthalpy,
 * system and surroundings entropy, total entropy and free enthalpy from the entered substances and
 * temperature. The constructor creates every control once, with three rows each for starting
 * substances and products, and shows only the first row. A shared TextChanged handler shows or
 * hides rows and moves the later controls. The click handler reads only visible rows into parallel
 * lists, sums amount-weighted values and writes texts into the result labels. Show and Hide attach
 * the prebuilt controls to an owner or clear it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Komponenten.FormelTextBox;
using Komponenten.SpecialTextBox;
using PSE;
using INI;

namespace Berechnungen.Thermochemie
{
	/// <summary>
	/// Holds its controls in fields and is attached to a host control through Show, so one instance
	/// can be shown, hidden and shown again without rebuilding.
	/// </summary>
	internal class Thermochemie
	{
		#region Variablen
		#region Steuerelemente
		private GroupBox GBAusgangsstoffe, GBReaktionsprodukte, GBAuswertung;
		private TextBox TBAnzahlAusgangsstoffe, TBAnzahlReaktionsprodukte;
		private Label LAnzahlAusgangsstoffe, LAnzahlReaktionsprodukte;
		/// <summary>
		/// Each array below has one entry per row, and index i in every array of the same side
		/// belongs to the same substance row.
		/// </summary>
		private FormelTextBox[] TBAusgangsstoff, TBReaktionsprodukt;
		private SpecialTextBox[] TBAusgangsstoffH;
		private SpecialTextBox[] TBAusgangsstoffS;
		private TextBox[] TBAusgangsstoffn;
		private Label[] LAusgangsstoff = new Label[3];
		private Label[] LAusgangsstoffH;
		private Label[] LAusgangsstoffS;
		private Label[] LAusgangsstoffn;
		private SpecialTextBox[] TBReaktionsproduktH;
		private SpecialTextBox[] TBReaktionsproduktS;
		private TextBox[] TBReaktionsproduktn;
		private Label[] LReaktionsprodukt = new Label[3];
		private Label[] LReaktionsproduktH;
		private Label[] LReaktionsproduktS;
		private Label[] LReaktionsproduktn;
		private Label LTemperatur;
		private SpecialTextBox TBTemperatur;
		private Button BBerechnen;
		private Label LReaktionsenthalpie;
		private Label LReaktionsentropie_System;
		private Label LReaktionsentropie_Umgebung;
		private Label LGesamtentropie;
		private Label LFreie_Enthalpie;
		#endregion

		/// <summary>
		/// Set by Show and reset by Hide, read through Shown so a caller can tell whether the
		/// controls are currently attached.
		/// </summary>
		private bool bShown;
		public bool Shown
		{
			get
			{
				return bShown;
			}
		}
		#endregion

		#region Konstruktor/Destruktor
		/// <summary>
		/// Layout is fully computed here in pixels: rows sit 30 px apart starting at Top 50, and
		/// labels are placed from their own width so they end 25 px left of their box.
		/// </summary>
		public Thermochemie()
		{
			#region Eingabe
			GBAusgangsstoffe = new GroupBox()
			{
				Left = 25,
				Top = 15,
				Text = "Ausgangsstoffe",
				Width = 650,
				Height = 300
			};
			TBAnzahlAusgangsstoffe = new TextBox()
			{
				Left = 75,
				Top = 20,
				Text = "1"
			};
			GBAusgangsstoffe.Controls.Add(TBAnzahlAusgangsstoffe);
			TBAnzahlAusgangsstoffe.TextChanged += new EventHandler(TBAnzahl_TextChanged);
			LAnzahlAusgangsstoffe = new Label()
			{
				Text = "Anzahl: ",
				AutoSize = true
			};
			GBAusgangsstoffe.Controls.Add(LAnzahlAusgangsstoffe);
			LAnzahlAusgangsstoffe.Left = TBAnzahlAusgangsstoffe.Left - LAnzahlAusgangsstoffe.Width - 25;
			LAnzahlAusgangsstoffe.Top = TBAnzahlAusgangsstoffe.Top + LAnzahlAusgangsstoffe.Height / 2 - 1;
			// Three slots per side fix the maximum count accepted by TBAnzahl_TextChanged.
			TBAusgangsstoff = new FormelTextBox[3];
			TBAusgangsstoffH = new SpecialTextBox[3];
			TBAusgangsstoffS = new SpecialTextBox[3];
			TBAusgangsstoffn = new TextBox[3];
			LAusgangsstoffH = new Label[3];
			LAusgangsstoffS = new Label[3];
			LAusgangsstoffn = new Label[3];
			for (int i = 0; i < TBAusgangsstoff.Length; i++)
			{
				#region Stoff
				// Only row 0 starts visible, matching the initial count text "1".
				TBAusgangsstoff[i] = new FormelTextBox()
				{
					Text = "",
					Top = i * 30 + 50,
					Left = 75,
					Visible = i < 1
				};
				GBAusgangsstoffe.Controls.Add(TBAusgangsstoff[i]);
				LAusgangsstoff[i] = new Label()
				{
					Text = "AS " + Convert.ToString(i + 1) + ":",
					AutoSize = true,
					Visible = i < 1
				};
				GBAusgangsstoffe.Controls.Add(LAusgangsstoff[i]);
				LAusgangsstoff[i].Left = TBAusgangsstoff[i].Left - LAusgangsstoff[i].Width - 25;
				LAusgangsstoff[i].Top = TBAusgangsstoff[i].Top + LAusgangsstoff[i].Height / 2 - 1;
				#endregion

				#region N
				LAusgangsstoffn[i] = new Label()
				{
					Text = Formel.Encode("n:"),
					AutoSize = true,
					Visible = i < 1
				};
				GBAusgangsstoffe.Controls.Add(LAusgangsstoffn[i]);
				LAusgangsstoffn[i].Left = TBAusgangsstoff[i].Left + TBAusgangsstoff[i].Width + 25;
				LAusgangsstoffn[i].Top = LAusgangsstoff[i].Top;
				TBAusgangsstoffn[i] = new TextBox()
				{
					Text = "",
					Top = TBAusgangsstoff[i].Top,
					Left = LAusgangsstoffn[i].Left + LAusgangsstoffn[i].Width + 10,
					Visible = i < 1,
					Width = 50
				};
				GBAusgangsstoffe.Controls.Add(TBAusgangsstoffn[i]);
				#endregion

				#region H
				LAusgangsstoffH[i] = new Label()
				{
					Text = Formel.Encode("ΔH{0}:"),
					AutoSize = true,
					Visible = i < 1,
					Left = TBAusgangsstoffn[i].Left + TBAusgangsstoffn[i].Width + 10,
					Top = LAusgangsstoffn[i].Top
				};
				GBAusgangsstoffe.Controls.Add(LAusgangsstoffH[i]);
				// The unit text passed here is only the displayed unit; the computation later
				// treats these values as kJ per mol, and the entropy boxes below as J per mol and
				// kelvin.
				TBAusgangsstoffH[i] = new SpecialTextBox(TBType.Value, false, Formel.Encode("kJ*mol{-1}"), false)
				{
					Text = "",
					Top = TBAusgangsstoff[i].Top,
					Left = LAusgangsstoffH[i].Left + LAusgangsstoffH[i].Width + 10,
					Visible = i < 1,
					Width = 125
				};
				GBAusgangsstoffe.Controls.Add(TBAusgangsstoffH[i]);
				#endregion

				#region S
				LAusgangsstoffS[i] = new Label()
				{
					Text = Formel.Encode("S{0}:"),
					AutoSize = true,
					Visible = i < 1
				};
				GBAusgangsstoffe.Controls.Add(LAusgangsstoffS[i]);
				LAusgangsstoffS[i].Left = TBAusgangsstoffH[i].Left + TBAusgangsstoffH[i].Width + 25;
				LAusgangsstoffS[i].Top = LAusgangsstoffH[i].Top;
				TBAusgangsstoffS[i] = new SpecialTextBox(TBType.Value, false, Formel.Encode("J*(mol*K){-1}"), false)
				{
					Text = "",
					Top = TBAusgangsstoff[i].Top,
					Left = LAusgangsstoffS[i].Left + LAusgangsstoffS[i].Width + 10,
					Visible = i < 1,
					Width = 125
				};
				GBAusgangsstoffe.Controls.Add(TBAusgangsstoffS[i]);
				#endregion
			}
			// Sized to fit row 0 only: 50 + box height + 15, so the product group sits directly
			// below a one-row group.
			GBAusgangsstoffe.Height = TBAusgangsstoff[0].Height + TBAusgangsstoff[0].Top + 15;
			// Placed 5 px below the starting-substance group; TBAnzahl_TextChanged repeats this
			// offset when that group's height changes.
			GBReaktionsprodukte = new GroupBox()
			{
				Left = 25,
				Top = GBAusgangsstoffe.Top + GBAusgangsstoffe.Height + 5,
				Text = "Reaktionsprodukte",
				Width = 650,
				Height = 300
			};
			TBAnzahlReaktionsprodukte = new TextBox()
			{
				Left = 75,
				Top = 20,
				Text = "1"
			};
			GBReaktionsprodukte.Controls.Add(TBAnzahlReaktionsprodukte);
			TBAnzahlReaktionsprodukte.TextChanged += new EventHandler(TBAnzahl_TextChanged);
			LAnzahlReaktionsprodukte = new Label()
			{
				Text = "Anzahl: ",
				AutoSize = true
			};
			GBReaktionsprodukte.Controls.Add(LAnzahlReaktionsprodukte);
			LAnzahlReaktionsprodukte.Left = TBAnzahlReaktionsprodukte.Left - LAnzahlReaktionsprodukte.Width - 25;
			LAnzahlReaktionsprodukte.Top = TBAnzahlReaktionsprodukte.Top + LAnzahlReaktionsprodukte.Height / 2 - 1;
			TBReaktionsprodukt = new FormelTextBox[3];
			TBReaktionsproduktH = new SpecialTextBox[3];
			TBReaktionsproduktS = new SpecialTextBox[3];
			TBReaktionsproduktn = new TextBox[3];
			LReaktionsproduktH = new Label[3];
			LReaktionsproduktS = new Label[3];
			LReaktionsproduktn = new Label[3];
			for (int i = 0; i < TBReaktionsprodukt.Length; i++)
			{
				#region Stoff
				TBReaktionsprodukt[i] = new FormelTextBox()
				{
					Text = "",
					Top = i * 30 + 50,
					Left = 75,
					Visible = i < 1
				};
				GBReaktionsprodukte.Controls.Add(TBReaktionsprodukt[i]);
				LReaktionsprodukt[i] = new Label()
				{
					Text = "RP " + Convert.ToString(i + 1) + ":",
					AutoSize = true,
					Visible = i < 1
				};
				GBReaktionsprodukte.Controls.Add(LReaktionsprodukt[i]);
				LReaktionsprodukt[i].Left = TBReaktionsprodukt[i].Left - LReaktionsprodukt[i].Width - 25;
				LReaktionsprodukt[i].Top = TBReaktionsprodukt[i].Top + LReaktionsprodukt[i].Height / 2 - 1;
				#endregion

				#region N
				LReaktionsproduktn[i] = new Label()
				{
					Text = Formel.Encode("n:"),
					AutoSize = true,
					Visible = i < 1,
				};
				GBReaktionsprodukte.Controls.Add(LReaktionsproduktn[i]);
				LReaktionsproduktn[i].Left = TBAusgangsstoff[i].Left + TBAusgangsstoff[i].Width + 25;
				LReaktionsproduktn[i].Top = LAusgangsstoff[i].Top;
				TBReaktionsproduktn[i] = new TextBox()
				{
					Text = "",
					Top = TBAusgangsstoff[i].Top,
					Left = LReaktionsproduktn[i].Left + LReaktionsproduktn[i].Width + 10,
					Visible = i < 1,
					Width = 50
				};
				GBReaktionsprodukte.Controls.Add(TBReaktionsproduktn[i]);
				#endregion

				#region H
				LReaktionsproduktH[i] = new Label()
				{
					Text = Formel.Encode("ΔH{0}:"),
					AutoSize = true,
					Visible = i < 1
				};
				GBReaktionsprodukte.Controls.Add(LReaktionsproduktH[i]);
				LReaktionsproduktH[i].Left = TBReaktionsproduktn[i].Left + TBReaktionsproduktn[i].Width + 10;
				LReaktionsproduktH[i].Top = LAusgangsstoff[i].Top;
				TBReaktionsproduktH[i] = new SpecialTextBox(TBType.Value, false, Formel.Encode("kJ*mol{-1}"), false)
				{
					Text = "",
					Top = TBReaktionsprodukt[i].Top,
					Left = LReaktionsproduktH[i].Left + LReaktionsproduktH[i].Width + 10,
					Visible = i < 1,
					Width = 125
				};
				GBReaktionsprodukte.Controls.Add(TBReaktionsproduktH[i]);
				#endregion

				#region S
				LReaktionsproduktS[i] = new Label()
				{
					Text = Formel.Encode("S{0}:"),
					AutoSize = true,
					Visible = i < 1
				};
				GBReaktionsprodukte.Controls.Add(LReaktionsproduktS[i]);
				LReaktionsproduktS[i].Left = TBReaktionsproduktH[i].Left + TBReaktionsproduktH[i].Width + 25;
				LReaktionsproduktS[i].Top = LReaktionsproduktH[i].Top;
				TBReaktionsproduktS[i] = new SpecialTextBox(TBType.Value, false, Formel.Encode("J*(mol*K){-1}"), false)
				{
					Text = "",
					Top = TBReaktionsprodukt[i].Top,
					Left = LReaktionsproduktS[i].Left + LReaktionsproduktS[i].Width + 10,
					Visible = i < 1,
					Width = 125
				};
				GBReaktionsprodukte.Controls.Add(TBReaktionsproduktS[i]);
				#endregion
			}
			GBReaktionsprodukte.Height = TBReaktionsprodukt[0].Height + TBReaktionsprodukt[0].Top + 15;
			LTemperatur = new Label()
			{
				Text = "Temperatur: ",
				AutoSize = true,
				Left = GBReaktionsprodukte.Left
			};
			// The temperature box is created with an empty unit text, and its value is read later
			// through its Kelvin property.
			TBTemperatur = new SpecialTextBox(TBType.Temperatur, false, "", false)
			{
				Text = "",
				Left = LTemperatur.Left + LTemperatur.Width + 5,
				Top = GBReaktionsprodukte.Top + GBReaktionsprodukte.Height + 10,
				TabIndex = 50
			};
			LTemperatur.Top = TBTemperatur.Top + LTemperatur.Height / 2 - 5;
			BBerechnen = new Button()
			{
				Left = 250,
				Top = LTemperatur.Top + LTemperatur.Height + 10,
				Text = "Berechnen",
				Width = 85,
				Height = 30,
				TabIndex = 60
			};
			BBerechnen.Click += new EventHandler(BBerechnenClick);
			#endregion

			#region Auswertung
			// Placed 20 px below the button; TBAnzahl_TextChanged keeps this same gap when it
			// moves the button.
			GBAuswertung = new GroupBox()
			{
				Left = GBAusgangsstoffe.Left,
				Top = BBerechnen.Top + BBerechnen.Height + 20,
				Width = GBAusgangsstoffe.Width,
				Height = 200,
				Text = "Auswertung"
			};
			LReaktionsenthalpie = new Label()
			{
				Left = 10,
				Top = 30,
				AutoSize = true,
				Text = "Reaktionsenthalpie: "
			};
			GBAuswertung.Controls.Add(LReaktionsenthalpie);
			LReaktionsentropie_System = new Label()
			{
				Left = 10,
				Top = LReaktionsenthalpie.Top + LReaktionsenthalpie.Height + 10,
				AutoSize = true,
				Text = "Reaktionsentropie (System): "
			};
			GBAuswertung.Controls.Add(LReaktionsentropie_System);
			LReaktionsentropie_Umgebung = new Label()
			{
				Left = 10,
				Top = LReaktionsentropie_System.Top + LReaktionsentropie_System.Height + 10,
				AutoSize = true,
				Text = "Reaktionsentropie (Umgebung): "
			};
			GBAuswertung.Controls.Add(LReaktionsentropie_Umgebung);
			LGesamtentropie = new Label()
			{
				Left = 10,
				Top = LReaktionsentropie_Umgebung.Top + LReaktionsentropie_Umgebung.Height + 10,
				AutoSize = true,
				Text = "Gesamtentropie: "
			};
			GBAuswertung.Controls.Add(LGesamtentropie);
			LFreie_Enthalpie = new Label()
			{
				Left = 10,
				Top = LGesamtentropie.Top + LGesamtentropie.Height + 10,
				AutoSize = true,
				Text = "freie Enthalpie: "
			};
			GBAuswertung.Controls.Add(LFreie_Enthalpie);
			// Shrinks the result group to end 20 px below its last label, replacing the
			// placeholder height of 200.
			GBAuswertung.Height = LFreie_Enthalpie.Top + LFreie_Enthalpie.Height + 20;
			#endregion
		}
		~Thermochemie()
		{
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Clears every control of the owner, not only the ones added by Show.
		/// </summary>
		public void Hide(Control Owner)
		{
			Owner.Controls.Clear();
			bShown = false;
		}
		/// <summary>
		/// Adds the same control instances built in the constructor, so entered values survive a
		/// Hide and Show cycle.
		/// </summary>
		public void Show(Control Owner)
		{
			bShown = true;
			Owner.Controls.Add(GBAusgangsstoffe);
			Owner.Controls.Add(GBReaktionsprodukte);
			Owner.Controls.Add(BBerechnen);
			Owner.Controls.Add(LTemperatur);
			Owner.Controls.Add(TBTemperatur);
			Owner.Controls.Add(GBAuswertung);
		}
		/// <summary>
		/// Serves both count boxes and tells them apart by sender; any other sender does nothing.
		/// </summary>
		private void TBAnzahl_TextChanged(object sender, EventArgs e)
		{
			if (sender == TBAnzahlAusgangsstoffe)
			{
				if (TBAnzahlAusgangsstoffe.Text != "")
				{
					int i;
					try
					{
						// Convert.ToInt32 throws on text that is not a whole number, which is
						// caught to show an error and leave the layout unchanged.
						i = Convert.ToInt32(TBAnzahlAusgangsstoffe.Text);
					}
					catch
					{
						MessageBox.Show("Bitte geben Sie nur ganze Zahlen als Anzahl ein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// Accepts 1 to 3; 0, negatives and larger values only show a message and keep
					// the current rows.
					if (i <= TBAusgangsstoff.Length && i > 0)
					{
						for (int j = 0; j < TBAusgangsstoff.Length; j++)
						{
							#region Sichtbarkeit
							TBAusgangsstoff[j].Visible = j < i;
							LAusgangsstoff[j].Visible = j < i;
							TBAusgangsstoffH[j].Visible = j < i;
							LAusgangsstoffH[j].Visible = j < i;
							TBAusgangsstoffS[j].Visible = j < i;
							LAusgangsstoffS[j].Visible = j < i;
							TBAusgangsstoffn[j].Visible = j < i;
							LAusgangsstoffn[j].Visible = j < i;
							// Rows being hidden lose their enthalpy and entropy text; their
							// formula and amount boxes keep their content.
							if (!(j < i))
							{
								TBAusgangsstoffH[j].Text = "";
								TBAusgangsstoffS[j].Text = "";
							}
							#endregion
						}
						//Positionen
						GBAusgangsstoffe.Height = TBAusgangsstoff[i - 1].Top + LAusgangsstoff[i - 1].Height + 15;
						// Every control below the resized group is moved in order, each from the
						// one above it. Example: with i = 2 the group height becomes 80 + label
						// height + 15, and the product group, temperature, button and result group
						// all shift by the same change.
						GBReaktionsprodukte.Top = GBAusgangsstoffe.Height + GBAusgangsstoffe.Top + 5;
						TBTemperatur.Top = GBReaktionsprodukte.Height + GBReaktionsprodukte.Top + 10;
						LTemperatur.Top = TBTemperatur.Top + LTemperatur.Height / 2 - 5;
						BBerechnen.Top = TBTemperatur.Height + TBTemperatur.Top + 5;
						GBAuswertung.Top = BBerechnen.Top + BBerechnen.Height + 20;
					}
					else
						MessageBox.Show("Die Anzahl der Ausgangsstoffe muss zwischen 0 und " + Convert.ToString(TBAusgangsstoff.Length) + " sein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					TBAnzahlAusgangsstoffe.Text = "";
					TBAnzahlAusgangsstoffe.Focus();
				}
			}
			else if (sender == TBAnzahlReaktionsprodukte)
				if (TBAnzahlReaktionsprodukte.Text != "")
				{
					int i;
					try
					{
						i = Convert.ToInt32(TBAnzahlReaktionsprodukte.Text);
					}
					catch
					{
						MessageBox.Show("Bitte geben Sie nur ganze Zahlen als Anzahl ein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					if (i <= TBReaktionsprodukt.Length && i > 0)
					{
						for (int j = 0; j < TBAusgangsstoff.Length; j++)
						{
							#region Sichtbarkeit
							TBReaktionsprodukt[j].Visible = j < i;
							LReaktionsprodukt[j].Visible = j < i;
							TBReaktionsproduktH[j].Visible = j < i;
							LReaktionsproduktH[j].Visible = j < i;
							TBReaktionsproduktS[j].Visible = j < i;
							LReaktionsproduktS[j].Visible = j < i;
							TBReaktionsproduktn[j].Visible = j < i;
							LReaktionsproduktn[j].Visible = j < i;
							if (!(j < i))
							{
								TBReaktionsproduktH[j].Text = "";
								TBReaktionsproduktS[j].Text = "";
							}
							#endregion
						}
						//Positionen
						GBReaktionsprodukte.Height = TBReaktionsprodukt[i - 1].Top + LReaktionsprodukt[i - 1].Height + 15;
						// Only this group's height changes here, so the product group keeps its
						// Top and just the controls below it move.
						TBTemperatur.Top = GBReaktionsprodukte.Height + GBReaktionsprodukte.Top + 10;
						LTemperatur.Top = TBTemperatur.Top + LTemperatur.Height / 2 - 5;
						BBerechnen.Top = TBTemperatur.Height + TBTemperatur.Top + 5;
						GBAuswertung.Top = BBerechnen.Top + BBerechnen.Height + 20;
					}
					else
						MessageBox.Show("Die Anzahl der Reaktionsprodukte muss zwischen 0 und " + Convert.ToString(TBAusgangsstoff.Length) + " sein", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					TBAnzahlReaktionsprodukte.Text = "";
					TBAnzahlReaktionsprodukte.Focus();
				}
		}
		/// <summary>
		/// Parallel lists: entry c of N, H and S belongs to the same visible row, because each row
		/// adds to all three lists or the caller returns before summing.
		/// </summary>
		private struct Stoff
		{
			public List<int> N;
			public List<double> H;
			public List<double> S;
		}
		/// <summary>
		/// Validates the temperature, reads each visible row into one Stoff per side, then derives
		/// all five results in sequence, because later values reuse H, S and T from earlier steps.
		/// </summary>
		private void BBerechnenClick(object sender, EventArgs e)
		{
			INIFile INI = new INIFile("dateien\\ini\\einstellungen.ini", false);
			// The number of decimals for every displayed result comes from the settings file
			// section thermochemie.
			int decimals = Convert.ToInt32(INI.GetValue("opt_Nachkommastellen", "thermochemie", false));
			// A missing Kelvin value turns into 0 through GetValueOrDefault, which the positivity
			// check then rejects.
			double T = 0;
			if (TBTemperatur.Text.Trim() == "")
			{
				MessageBox.Show("Bitte geben Sie eine Temperatur an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else
				T = TBTemperatur.Kelvin.GetValueOrDefault();
			// 0 K is not positive either, and the entropy of the surroundings divides by T.
			if (T <= 0)
			{
				MessageBox.Show("Die Temperatur in KELVIN muss positiv sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Stoff AS;
			AS.N = new List<int>();
			AS.H = new List<double>();
			AS.S = new List<double>();
			#region StoffeLesen: Ausgangsstoffe
			for (int c = 0; c < TBAusgangsstoffn.Length; c++)
			{
				if (TBAusgangsstoffn[c].Visible)
				{
					try
					{
						// Zero is accepted as an amount; only negative amounts are refused, and an
						// empty or non-integer amount falls into the catch below.
						if (Convert.ToInt32(TBAusgangsstoffn[c].Text) < 0)
						{
							MessageBox.Show("Die Anzahl der Teilchen muss immer positiv sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						AS.N.Add(Convert.ToInt32(TBAusgangsstoffn[c].Text));
					}
					catch
					{
						MessageBox.Show("Bitte nur ganze Zahlen als Anzahl eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// Both values must be present before the casts, otherwise the row is rejected
					// with a general message.
					if ((TBAusgangsstoffH[c].Value == null) | (TBAusgangsstoffS[c].Value == null))
					{
						MessageBox.Show("Bitte überprüfen Sie Ihre Eingaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					try
					{
						AS.H.Add((double)TBAusgangsstoffH[c].Value);
						AS.S.Add((double)TBAusgangsstoffS[c].Value);
					}
					catch
					{
						MessageBox.Show("Bitte nur Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			#endregion
			Stoff RP;
			RP.N = new List<int>();
			RP.H = new List<double>();
			RP.S = new List<double>();
			#region StoffeLesen: Reaktionsprodukte
			for (int c = 0; c < TBReaktionsproduktn.Length; c++)
			{
				if (TBReaktionsproduktn[c].Visible)
				{
					try
					{
						if (Convert.ToInt32(TBReaktionsproduktn[c].Text) < 0)
						{
							MessageBox.Show("Die Anzahl der Teilchen muss immer positiv sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						RP.N.Add(Convert.ToInt32(TBReaktionsproduktn[c].Text));
					}
					catch
					{
						MessageBox.Show("Bitte nur ganze Zahlen als Anzahl eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					if ((TBReaktionsproduktH[c].Value == null) | (TBReaktionsproduktS[c].Value == null))
					{
						MessageBox.Show("Bitte überprüfen Sie Ihre Eingaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					try
					{
						RP.H.Add((double)TBReaktionsproduktH[c].Value);
						RP.S.Add((double)TBReaktionsproduktS[c].Value);
					}
					catch
					{
						MessageBox.Show("Bitte nur Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			#endregion
			#region Enthalpie
			// Each side's enthalpy is the sum of amount times molar enthalpy, giving kJ. Example:
			// 2 H2 + O2 to 2 H2O with H2O at -285.8 gives RPH = -571.6 and ASH = 0.
			double ASH = 0, RPH = 0, H;
			for (int c = 0; c < AS.H.Count; c++)
				ASH += AS.H[c] * AS.N[c];
			for (int c = 0; c < RP.H.Count; c++)
				RPH += RP.H[c] * RP.N[c];
			// Products minus starting substances, so a negative value is reported as exothermic
			// and zero falls into the endothermic text.
			H = RPH - ASH;
			string Reaktion = "";
			if (H < 0)
				Reaktion = " ↷ die Reaktion verläuft exotherm";
			else
				Reaktion = " ↷ die Reaktion verläuft endotherm";
			LReaktionsenthalpie.Text = "Reaktionsenthalpie = " + Convert.ToString(Math.Round(H, decimals)) + " KJ" + Reaktion;
			#endregion
			#region Entropie
			// Entropy sums are in J/K. Example: 2·130.7 + 205.2 = 466.6 for the starting
			// substances and 2·70.0 = 140.0 for the products, so S = -326.6 J/K.
			double ASS = 0, RPS = 0, S;
			for (int c = 0; c < AS.S.Count; c++)
				ASS += AS.S[c] * AS.N[c];
			for (int c = 0; c < RP.S.Count; c++)
				RPS += RP.S[c] * RP.N[c];
			S = RPS - ASS;
			LReaktionsentropie_System.Text = "Reaktionsentropie (System) = " + Convert.ToString(Math.Round(S, decimals)) + Formel.Encode(" J*K{-1}");
			#endregion
			#region Entropie (Umgebung)
			double UmgebungS;
			// The surroundings take up −ΔH at temperature T, giving a value in kJ/K. Example: H =
			// -571.6 kJ at T = 298 K gives 1.918 kJ/K. The check above keeps T above 0.
			UmgebungS = H * -1 / T;
			LReaktionsentropie_Umgebung.Text = "Reaktionsentropie (Umgebung) = " + Convert.ToString(Math.Round(UmgebungS, decimals)) + Formel.Encode(" KJ*K{-1}");
			#endregion
			#region Gesamtentropie
			double GS;
			// S is divided by 1000 to turn J/K into kJ/K before adding the surroundings term.
			// Example: -0.3266 + 1.918 = 1.592 kJ/K, which is positive and reported as
			// irreversible.
			GS = S / 1000 + UmgebungS;
			// The three cases are checked with exact floating-point comparison, so only an exactly
			// zero total gives the reversible text.
			if (GS == 0)
				Reaktion = " ↷ die Reaktion ist reversibel";
			else if (GS > 0)
				Reaktion = " ↷ die Reaktion ist irreversibel";
			else
				Reaktion = " ↷ die Reaktion ist nicht möglich";
			LGesamtentropie.Text = "Gesamtentropie = " + Convert.ToString(Math.Round(GS, decimals)) + Formel.Encode(" KJ*K{-1}") + Reaktion;
			#endregion
			#region FreieEnthalpie
			double G;
			// Gibbs relation G = H − T·S with S converted to kJ/K. Example: -571.6 − 298·(-0.3266)
			// = -474.27 kJ, which is negative and reported as exergonic.
			G = H - T * (S / 1000);
			if (G == 0)
				Reaktion = " ↷ die Reaktion befindet sich im Gleichgewicht";
			else if (G < 0)
				Reaktion = " ↷ die Reaktion ist exergonisch";
			else
				Reaktion = " ↷ die Reaktion ist endergonisch";
			LFreie_Enthalpie.Text = "freie Enthalpie = " + Convert.ToString(Math.Round(G, decimals)) + Formel.Encode(" KJ") + Reaktion;
			#endregion
		}
		#endregion
	}
}
