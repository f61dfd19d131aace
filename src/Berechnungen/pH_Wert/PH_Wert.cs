/*
 * Builds and drives a Windows Forms pH calculator. The constructor creates and positions every
 * control, Show puts the top-level boxes and the button on a host control, and Hide takes them off
 * again. The calculation radio buttons decide which inputs sit in the "Werte" box, and the
 * acid/base buttons set bSaeure. BBerechnen_Click reads those inputs for the checked mode,
 * computes pH and writes the rounded result to LAuswertung.
 */
using System;
using System.Windows.Forms;
using Komponenten.SpecialTextBox;
using Komponenten.ProzentTextBox;
using PSE;
using INI;

namespace Berechnungen.pH_Wert
{
	/// <summary>
	/// State is kept between events in two places: which calculation radio button is checked, and
	/// bSaeure. BBerechnen_Click reads both.
	/// </summary>
	class PH_Wert
	{
		#region Zeichensetzung
		/// <summary>
		/// Box für Berechnungsauswahl.
		/// </summary>
		GroupBox GBAuswahl;
		/// <summary>
		/// Box für Säure/Base Auswahl.
		/// </summary>
		GroupBox GBSB;
		/// <summary>
		/// Box für Werteingabe.
		/// </summary>
		GroupBox GBWerte;
		/// <summary>
		/// Box für Ergebnisanzeige.
		/// </summary>
		GroupBox GBAuswertung;
		/// <summary>
		/// Auswahl Stoffmengenkonzentration.
		/// </summary>
		RadioButton RBStoffmengenkonzentration;
		/// <summary>
		/// Auswahl Dissoziationsgrad.
		/// </summary>
		RadioButton RBDissoziationsgrad;
		/// <summary>
		/// Auswahl Protolysekonstante.
		/// </summary>
		RadioButton RBProtolysekonstante;
		/// <summary>
		/// Auswahl Säure.
		/// </summary>
		RadioButton RBSaeure;
		/// <summary>
		/// Auswahl Base.
		/// </summary>
		RadioButton RBBase;
		/// <summary>
		/// Textfenster pKS/pKB.
		/// </summary>
		TextBox TBpK;
		/// <summary>
		/// Textfenster Exponent einer Zahl.
		/// </summary>
		TextBox TBExpo;
		/// <summary>
		/// Textfenster Protolysekonstante.
		/// </summary>
		TextBox TBProto;
		/// <summary>
		/// Textfenster Stoffmengenkonzentration (c).
		/// </summary>
		SpecialTextBox TBc;
		/// <summary>
		/// nicht veränderbare Beschriftung Stoffmengenkonzentration.
		/// </summary>
		Label Lc;
		/// <summary>
		/// nicht veränderbare Beschriftung pKS/pKB.
		/// </summary>
		Label LpK;
		/// <summary>
		/// nicht veränderbare Beschriftung Dissoziationsgrad.
		/// </summary>
		Label LDisso;
		/// <summary>
		/// nicht veränderbare Beschriftung Protolysekonstante.
		/// </summary>
		Label LProto;
		/// <summary>
		/// nicht veränderbare Beschriftung '*10'.
		/// </summary>
		Label Lmal10;
		/// <summary>
		/// nicht veränderbare Beschriftung Ergebnisse.
		/// </summary>
		Label LAuswertung;
		/// <summary>
		/// Textbox für Dissoziationsgrad.
		/// </summary>
		ProzentTextBox TBDisso;
		/// <summary>
		/// Button zum Berechnen.
		/// </summary>
		Button BBerechnen;
		#endregion

		#region Globale Variablen
		/// <summary>
		/// Zustand: Angezeigt? true=ja, false=nein
		/// </summary>
		bool bShown = false;
		/// <summary>
		/// Zustand: Säure? true=Säure, false=Base
		/// </summary>
		bool bSaeure = true;
		#endregion

		/// <summary>
		/// Konstruktor der Klasse pH-Wert.
		/// Alle Zeichnenoperationen.
		/// </summary>
		public PH_Wert()
		{
			// Each radio button's Top is the previous one's Top plus Height plus 10, so the
			// vertical layout follows the AutoSize heights.
			GBAuswahl = new GroupBox() { Left = 25, Top = 15, Text = "Berechnung" };
			RBStoffmengenkonzentration = new RadioButton() { Left = 10, Top = 20, AutoSize = true, Text = "starke und schwache Säuren und Basen", Checked = true };
			RBStoffmengenkonzentration.Click += new EventHandler(RBAuswahl_Click);
			GBAuswahl.Controls.Add(RBStoffmengenkonzentration);
			RBDissoziationsgrad = new RadioButton() { Left = 10, Top = RBStoffmengenkonzentration.Height + RBStoffmengenkonzentration.Top + 10, AutoSize = true, Text = "Dissoziationsgrad", Checked = false };
			RBDissoziationsgrad.Click += new EventHandler(RBAuswahl_Click);
			GBAuswahl.Controls.Add(RBDissoziationsgrad);
			RBProtolysekonstante = new RadioButton() { Left = 10, Top = RBDissoziationsgrad.Top + RBDissoziationsgrad.Height + 10, AutoSize = true, Text = "Protolysekonstante", Checked = false };
			RBProtolysekonstante.Click += new EventHandler(RBAuswahl_Click);
			GBAuswahl.Controls.Add(RBProtolysekonstante);
			// The box height comes from the bottom edge of its last radio button plus 20 pixels of
			// padding.
			GBAuswahl.Height = RBProtolysekonstante.Top + RBProtolysekonstante.Height + 20;
			GBAuswahl.Width = 275;

			// This box sits 10 pixels to the right of GBAuswahl and takes its top and height, so
			// with the values here its Left is 25 + 275 + 10 = 310.
			GBSB = new GroupBox() { Left = GBAuswahl.Left + GBAuswahl.Width + 10, Top = GBAuswahl.Top, Text = "Säure oder Base", Height = GBAuswahl.Height };
			RBSaeure = new RadioButton() { Left = 10, Top = 20, AutoSize = true, Text = "Säure", Checked = true };
			RBSaeure.Click += new EventHandler(RBSaeureBase_Click);
			GBSB.Controls.Add(RBSaeure);
			RBBase = new RadioButton() { Left = 10, Top = RBSaeure.Top + RBSaeure.Height + 10, AutoSize = true, Text = "Base", Checked = false };
			RBBase.Click += new EventHandler(RBSaeureBase_Click);
			GBSB.Controls.Add(RBBase);
			GBSB.Width = RBSaeure.Width + RBSaeure.Left + 80;

			// It starts with the c and pK inputs, which match the radio button that is checked by
			// default.
			GBWerte = new GroupBox() { Left = GBAuswahl.Left, Top = GBAuswahl.Top + GBAuswahl.Height + 15, Text = "Werte" };
			Lc = new Label() { Left = 10, Top = 30, Text = "c:", AutoSize = true };
			GBWerte.Controls.Add(Lc);
			TBc = new SpecialTextBox(TBType.Value, false, Formel.Encode("mol*l{-1}"), false) { Left = 50, Text = "" };
			// This centres the box vertically on its label. With a label 13 high and a box 20
			// high, Top is 30 - 7/2 = 27 in integer division.
			TBc.Top = Lc.Top - (TBc.Height - Lc.Height) / 2;
			GBWerte.Controls.Add(TBc);
			LpK = new Label() { Left = 10, Top = Lc.Top + Lc.Height + 25, Text = "pKS:", AutoSize = true };
			GBWerte.Controls.Add(LpK);
			TBpK = new TextBox() { Left = 50, Text = "" };
			TBpK.Top = LpK.Top - (TBpK.Height - LpK.Height) / 2;
			GBWerte.Controls.Add(TBpK);
			GBWerte.Width = TBc.Left + TBc.Width + 10;

			// These controls are created here but not added anywhere. RBAuswahl_Click adds them
			// later at TBpK's position, so they fill the same slot when their mode is chosen.
			LDisso = new Label() { Left = 10, Top = LpK.Top, Text = "α:", AutoSize = true };
			TBDisso = new ProzentTextBox() { Left = TBpK.Left, Top = TBpK.Top, Text = "" };
			LProto = new Label() { Left = 10, Top = LpK.Top, Text = "Kd:", AutoSize = true };
			TBProto = new TextBox() { Left = TBpK.Left, Top = TBpK.Top, Text = "" };
			Lmal10 = new Label() { Left = TBpK.Left + TBpK.Width + 10, Top = LpK.Top, AutoSize = true, Text = "*10", Width = 20 };
			// It is set half a text box height above TBpK so the exponent field sits raised after
			// the "*10" label.
			TBExpo = new TextBox() { Left = Lmal10.Left + Lmal10.Width + 10, Top = TBpK.Top - TBpK.Height / 2, Text = "0", Width = 50 };

			// Left depends on GBWerte's width, so RBAuswahl_Click sets it again whenever that
			// width changes.
			BBerechnen = new Button() { Left = GBWerte.Left + GBWerte.Width + 50, Top = GBSB.Top + GBSB.Height + 50, Text = "Berechnen", Width = 85, Height = 30 };
			BBerechnen.Click += new EventHandler(BBerechnen_Click);

			GBAuswertung = new GroupBox() { Left = GBAuswahl.Left, Top = GBWerte.Top + GBWerte.Height + 20, Text = "Auswertung" };
			LAuswertung = new Label() { AutoSize = true, Left = 10, Top = 30, Text = "pH = " };
			GBAuswertung.Controls.Add(LAuswertung);
			GBAuswertung.Width = 200;
			// The height is twice the label's Top plus its height, which leaves the same margin
			// below the label as above it.
			GBAuswertung.Height = LAuswertung.Top * 2 + LAuswertung.Height;
		}

		/// <summary>
		/// Dem Besitzer eigene Zeichnenelmente hinzufügen.
		/// </summary>
		/// <param name="Owner">Besitzer.</param>
		public void Show(Control Owner)
		{
			// Only the three group boxes' siblings at the top level are added here; their child
			// controls come along with them. Callers read bShown through the Shown property.
			bShown = true;
			Owner.Controls.Add(GBAuswahl);
			Owner.Controls.Add(GBSB);
			Owner.Controls.Add(GBWerte);
			Owner.Controls.Add(BBerechnen);
			Owner.Controls.Add(GBAuswertung);
		}

		/// <summary>
		/// Dem Besitzer eigene Zeichnenelemente entfernen, Einblendung ausblenden.
		/// </summary>
		/// <param name="Owner">Besitzer.</param>
		public void Hide(Control Owner)
		{
			bShown = false;
			// This removes every control on Owner, including any that Show did not add.
			Owner.Controls.Clear();
		}

		/// <summary>
		/// Zustand der Anzeigung des Typs auslesen.
		/// </summary>
		public bool Shown { get { return bShown; } }

		/// <summary>
		/// Steuerung Auswahl der Berechnung.
		/// </summary>
		/// <param name="sender">Klasse.</param>
		/// <param name="e">Nachricht.</param>
		private void RBAuswahl_Click(object sender, EventArgs e)
		{
			// The box is emptied and refilled on each click. TBc and Lc appear in all three modes,
			// so the concentration entry keeps its text when switching.
			GBWerte.Controls.Clear();
			if (sender == RBStoffmengenkonzentration)
			{
				GBWerte.Controls.AddRange(new Control[] { TBc, Lc, TBpK, LpK });
				GBWerte.Width = TBc.Left + TBc.Width + 10;
				BBerechnen.Left = GBWerte.Left + GBWerte.Width + 50;
			}
			else if (sender == RBDissoziationsgrad)
			{
				GBWerte.Controls.AddRange(new Control[] { TBc, Lc, LDisso, TBDisso});
				GBWerte.Width = TBc.Left + TBc.Width + 10;
				BBerechnen.Left = GBWerte.Left + GBWerte.Width + 50;
			}
			else if (sender == RBProtolysekonstante)
			{
				GBWerte.Controls.AddRange(new Control[] { TBc, Lc, LProto, TBProto, Lmal10, TBExpo });
				// TBExpo is the rightmost control in this mode, so it sets the box width and
				// through it the button position.
				GBWerte.Width = TBExpo.Left + TBExpo.Width + 10;
				BBerechnen.Left = GBWerte.Left + GBWerte.Width + 50;
			}
		}

		/// <summary>
		/// Steuerung Auswahl Säure/Base.
		/// </summary>
		/// <param name="sender">Klasse.</param>
		/// <param name="e">Nachricht.</param>
		private void RBSaeureBase_Click(object sender, EventArgs e)
		{
			// TBpK holds either pKS or pKB, depending on this choice. bSaeure later decides
			// whether BBerechnen_Click converts the result for a base.
			if (sender == RBSaeure)
			{
				bSaeure = true;
				LpK.Text = "pKS:";
			}
			else if (sender == RBBase)
			{
				bSaeure = false;
				LpK.Text = "pKB:";
			}
		}

		/// <summary>
		/// Steuerung Berechnen-Button.
		/// </summary>
		/// <param name="sender">Klasse.</param>
		/// <param name="e">Nachricht.</param>
		private void BBerechnen_Click(object sender, EventArgs e)
		{
			// The number of decimal places is read from the settings file again on every click.
			// The relative path is resolved against the process's current directory.
			INIFile ini = new INIFile(@"dateien\ini\einstellungen.ini", false);
			int iNKomma = Convert.ToInt32(ini.GetValue("opt_Nachkommastellen", "pH", false));

			double pH = 0.0;

			if (RBStoffmengenkonzentration.Checked)
			{
				// A missing value leaves early, before any conversion is attempted.
				if (!TBc.Value.HasValue)
				{
					MessageBox.Show("Bitte überprüfen Sie Ihre Angaben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				double dValue;
				double dpKS;
				try
				{
					dValue = (double)TBc.Value;
					dpKS = Convert.ToDouble(TBpK.Text);
				}
				catch
				{
					MessageBox.Show("Bitte nur Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (dValue <= 0.0)
				{
					MessageBox.Show("Bitte geben Sie eine positive Zahl als Konzentration (c) an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// A pK of zero or less selects the strong electrolyte formula pH = -log10(c), so c
				// = 0.01 gives 2. Otherwise the weak formula ½(pK - log10 c) applies, so pK = 4.75
				// and c = 0.1 give ½(4.75 + 1) = 2.875.
				if (dpKS <= 0.0)
				{
					pH = -System.Math.Log10(dValue);
				}
				else
				{
					pH = 0.5 * (dpKS - System.Math.Log10(dValue));
				}
			}
			else if (RBDissoziationsgrad.Checked)
			{
				if (!TBc.Value.HasValue)
				{
					MessageBox.Show("Bitte überprüfen Sie Ihre Angaben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				double dValue;

				try
				{
					dValue = (double)TBc.Value;
				}
				catch
				{
					MessageBox.Show("Bitte nur Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (dValue <= 0.0)
				{
					MessageBox.Show("Bitte geben Sie eine positive Zahl als Konzentration (c) an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// It rejects zero or negative values because log10 of zero or of a negative number
				// has no finite result.
				if (TBDisso.Wert <= 0.0)
				{
					MessageBox.Show("Bitte geben Sie eine positive Zahl als α an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// The hydronium concentration is taken as α times c. With Wert = 0.01 and c = 0.1
				// the result is -log10(0.001) = 3.
				pH = -System.Math.Log10(TBDisso.Wert * dValue);
			}
			else if (RBProtolysekonstante.Checked)
			{
				double dValue;
				double dK;
				double dFaktor = 1.0;
				int iFaktor;

				if (!TBc.Value.HasValue)
				{
					MessageBox.Show("Bitte überprüfen Sie Ihre Angaben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				try
				{
					dValue = (double)TBc.Value;
					dK = Convert.ToDouble(TBProto.Text);
					iFaktor = Convert.ToInt32(TBExpo.Text);
				}
				catch
				{
					MessageBox.Show("Bitte nur Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (dValue <= 0.0)
				{
					MessageBox.Show("Bitte geben Sie eine positive Zahl als Konzentration (c) an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (dK <= 0.0)
				{
					MessageBox.Show("Bitte geben Sie eine positive Zahl als Protolysekonstante an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// This builds 10^|iFaktor| by repeated multiplication. A negative exponent then
				// divides instead of multiplying: Kd = 1.8 with exponent -5 gives dFaktor = 100000
				// and dK = 1.8e-5.
				for (int i = 0; i < System.Math.Abs(iFaktor); i++)
				{
					dFaktor *= 10.0;
				}
				if (iFaktor < 0)
				{
					dK *= 1.0 / dFaktor;
				}
				else
				{
					dK *= dFaktor;
				}
				// The expression sqrt(K/c)·c equals sqrt(K·c). With K = 1.8e-5 and c = 0.1 that is
				// sqrt(1.8e-6) ≈ 1.342e-3, so pH ≈ 2.87.
				pH = -System.Math.Log10(System.Math.Sqrt(dK / dValue) * dValue);
			}

			// For a base each branch yields pOH, which is converted using pH + pOH = 14. For
			// example, 2.87 becomes 11.13.
			if (!bSaeure)
			{
				pH = 14.0 - pH;
			}
			// Math.Round throws ArgumentOutOfRangeException when iNKomma is outside 0 to 15, so
			// the setting must stay in that range.
			LAuswertung.Text = "pH = " + Convert.ToString(System.Math.Round(pH, iNKomma));
		}
	}
}
