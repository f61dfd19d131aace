/*
 * Builds an energy-level diagram of atomic orbitals on a host control and fills it with the
 * electron counts of the element picked in a searchable combo box. Show places period separator
 * lines, nineteen orbital rows stacked upward in filling order, quantum-number captions and a
 * configuration label onto the owner, then lists the element names from the DatenPSE data.
 * Selecting an entry looks the element up by index, passes each subshell's electron count to its
 * orbital row and writes the configuration text. Hide takes everything off the owner again, and
 * Shown reports which of the two ran last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PSE.Daten;
using INI;
using MyUserControls;

namespace PSE {
    
    /// <summary>
    /// Holds no controls until Show; the control fields stay null before then and still refer to
    /// the disposed controls after Hide.
    /// </summary>
    internal class Energieniveauschema {
        
        private SearchableComboBox SCBAuswahl;
        /// <summary>
        /// Each u line sits on the bottom edge of a period's lowest row (row top + iOrbitalH - 1)
        /// and each o line on the top edge of its highest row; Li7u has no partner above it.
        /// </summary>
        private Linie Li1u;
        private Linie Li1o;
        private Linie Li2u;
        private Linie Li2o;
        private Linie Li3u;
        private Linie Li3o;
        private Linie Li4u;
        private Linie Li4o;
        private Linie Li5u;
        private Linie Li5o;
        private Linie Li6u;
        private Linie Li6o;
        private Linie Li7u;
        /// <summary>
        /// One field per subshell in the diagram, 19 in all, and each receives the matching count
        /// in the selection handler.
        /// </summary>
        private sOrbital sO1;
        private sOrbital sO2;
        private sOrbital sO3;
        private sOrbital sO4;
        private sOrbital sO5;
        private sOrbital sO6;
        private sOrbital sO7;
        private pOrbital pO2;
        private pOrbital pO3;
        private pOrbital pO4;
        private pOrbital pO5;
        private pOrbital pO6;
        private pOrbital pO7;
        private dOrbital dO3;
        private dOrbital dO4;
        private dOrbital dO5;
        private dOrbital dO6;
        
        private fOrbital fO4;
        private fOrbital fO5;
        private Label LElektronenkonfiguration;
        private DatenPSE PSEDaten;
        /// <summary>
        /// Opened when the object is created, with a path relative to the working directory; only
        /// the constructor reads it.
        /// </summary>
        private INIFile ini = new INIFile("dateien\\ini\\elemente.ini", false);
        /// <summary>
        /// Set by Show, cleared by Hide, read through Shown.
        /// </summary>
        private bool bShown = false;
        
        /// <summary>
        /// Keeps the element data for Show and the selection handler. The count under key Anzahl in
        /// section Stoffe is parsed here; if reading or converting it throws, the exception text
        /// appears in a message box and the object is still created.
        /// </summary>
        public Energieniveauschema(Control owner, DatenPSE Daten) {
            PSEDaten = Daten;
            int i = 0;
            try {
                i = Convert.ToInt32(ini.GetValue("Stoffe", "Anzahl", false));
            }
            catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }
        
        public void Hide(Control Owner) {
            bShown = false;
            // Removes every control on Owner, not only the diagram's own. Show must rebuild
            // everything afterwards, so the removed controls are disposed.
            Control[] alte = new Control[Owner.Controls.Count];
            // Copying first keeps a reference to every control, because Clear empties the
            // collection before they are disposed.
            Owner.Controls.CopyTo(alte, 0);
            Owner.Controls.Clear();
            foreach (Control c in alte) c.Dispose();
        }
        
        /// <summary>
        /// Builds the whole diagram afresh and adds new controls to Owner on every call, so calling
        /// it twice without Hide in between puts a second set on the owner.
        /// </summary>
        public void Show(Control Owner) {
            this.bShown = true;
            // lTop is the top of the 1s row, and each other row sits k * iHoehe pixels higher,
            // with k its row index: 2p at 575 - 2 * 25 = 525, 7p at 575 - 18 * 25 = 125.
            int lTop = 575;
            int iHoehe = 25;
            int iOrbitalB = 20;
            int iOrbitalH = 20;
            int iOrbitalLeft = 150;
            // Each subshell column starts one box width past the end of the previous one: s at
            // 150, p at 150 + 40 = 190 (three boxes, to 250), d at 190 + 80 = 270 (five boxes, to
            // 370), f at 270 + 120 = 390 (seven boxes, to 530).
            int iLeft_s = iOrbitalLeft + 2 * iOrbitalB;
            int iLeft_p = iLeft_s + 4 * iOrbitalB;
            int iLeft_d = iLeft_p + 6 * iOrbitalB;
            // Colour follows the shell number, not the row: 1s purple, shell 2 blue, shell 3 light
            // blue and so on up to shell 7 red, so 3d on row 6 shares light blue with 3s and 3p.
            Color cS = Color.Purple;
            Color cAufbauK1 = Color.Blue;
            Color cAufbauK2 = Color.LightBlue;
            Color cAufbauK3 = Color.Lime;
            Color cAufbauK4 = Color.Yellow;
            Color cAufbauK5 = Color.Orange;
            Color cAufbauK6 = Color.Red;
            
            // The line pairs bracket the rows of each period: row 0, rows 1–2, 3–4, 5–7, 8–10 and
            // 11–14, and rows from 15, which match the n= captions placed further down. Li1u lands
            // at 575 + 20 - 1 = 594, the bottom edge of the 1s row.
            Li1u = new Linie(Owner, 75, lTop + iOrbitalH - 1, 500, 1);
            Li1o = new Linie(Owner, 75, lTop, 500, 1);
            Li2u = new Linie(Owner, 75, lTop - iHoehe + iOrbitalH - 1, 500, 1);
            Li2o = new Linie(Owner, 75, lTop - 2 * iHoehe, 500, 1);
            Li3u = new Linie(Owner, 75, lTop - 3 * iHoehe + iOrbitalH - 1, 500, 1);
            Li3o = new Linie(Owner, 75, lTop - 4 * iHoehe, 500, 1);
            Li4u = new Linie(Owner, 75, lTop - 5 * iHoehe + iOrbitalH - 1, 500, 1);
            Li4o = new Linie(Owner, 75, lTop - 7 * iHoehe, 500, 1);
            
            Li5u = new Linie(Owner, 75, lTop - 8 * iHoehe + iOrbitalH - 1, 500, 1);
            Li5o = new Linie(Owner, 75, lTop - 10 * iHoehe, 500, 1);
            Li6u = new Linie(Owner, 75, lTop - 11 * iHoehe + iOrbitalH - 1, 500, 1);
            Li6o = new Linie(Owner, 75, lTop - 14 * iHoehe, 500, 1);
            Li7u = new Linie(Owner, 75, lTop - 15 * iHoehe + iOrbitalH - 1, 500, 1);
            // Rows are stacked in filling order, one subshell per row index from 0 to 18, so
            // height reflects the order in which subshells fill and not the shell number alone.
            sO1 = new sOrbital(Owner, iOrbitalLeft, lTop, iOrbitalH, iOrbitalB, "1s", cS, 10, "Palatino Linotype");
            sO2 = new sOrbital(Owner, iOrbitalLeft, lTop - iHoehe, iOrbitalH, iOrbitalB, "2s", cAufbauK1, 10, "Palatino Linotype");
            pO2 = new pOrbital(Owner, iLeft_s, lTop - 2 * iHoehe, iOrbitalH, iOrbitalB, "2p", cAufbauK1, 10, "Palatino Linotype");
            sO3 = new sOrbital(Owner, iOrbitalLeft, lTop - 3 * iHoehe, iOrbitalH, iOrbitalB, "3s", cAufbauK2, 10, "Palatino Linotype");
            pO3 = new pOrbital(Owner, iLeft_s, lTop - 4 * iHoehe, iOrbitalH, iOrbitalB, "3p", cAufbauK2, 10, "Palatino Linotype");
            sO4 = new sOrbital(Owner, iOrbitalLeft, lTop - 5 * iHoehe, iOrbitalH, iOrbitalB, "4s", cAufbauK3, 10, "Palatino Linotype");
            dO3 = new dOrbital(Owner, iLeft_p, lTop - 6 * iHoehe, iOrbitalH, iOrbitalB, "3d", cAufbauK2, 10, "Palatino Linotype");
            pO4 = new pOrbital(Owner, iLeft_s, lTop - 7 * iHoehe, iOrbitalH, iOrbitalB, "4p", cAufbauK3, 10, "Palatino Linotype");
            sO5 = new sOrbital(Owner, iOrbitalLeft, lTop - 8 * iHoehe, iOrbitalH, iOrbitalB, "5s", cAufbauK4, 10, "Palatino Linotype");
            dO4 = new dOrbital(Owner, iLeft_p, lTop - 9 * iHoehe, iOrbitalH, iOrbitalB, "4d", cAufbauK3, 10, "Palatino Linotype");
            pO5 = new pOrbital(Owner, iLeft_s, lTop - 10 * iHoehe, iOrbitalH, iOrbitalB, "5p", cAufbauK4, 10, "Palatino Linotype");
            sO6 = new sOrbital(Owner, iOrbitalLeft, lTop - 11 * iHoehe, iOrbitalH, iOrbitalB, "6s", cAufbauK5, 10, "Palatino Linotype");
            fO4 = new fOrbital(Owner, iLeft_d, lTop - 12 * iHoehe, iOrbitalH, iOrbitalB, "4f", cAufbauK3, 10, "Palatino Linotype");
            dO5 = new dOrbital(Owner, iLeft_p, lTop - 13 * iHoehe, iOrbitalH, iOrbitalB, "5d", cAufbauK4, 10, "Palatino Linotype");
            pO6 = new pOrbital(Owner, iLeft_s, lTop - 14 * iHoehe, iOrbitalH, iOrbitalB, "6p", cAufbauK5, 10, "Palatino Linotype");
            sO7 = new sOrbital(Owner, iOrbitalLeft, lTop - 15 * iHoehe, iOrbitalH, iOrbitalB, "7s", cAufbauK6, 10, "Palatino Linotype");
            fO5 = new fOrbital(Owner, iLeft_d, lTop - 16 * iHoehe, iOrbitalH, iOrbitalB, "5f", cAufbauK4, 10, "Palatino Linotype");
            dO6 = new dOrbital(Owner, iLeft_p, lTop - 17 * iHoehe, iOrbitalH, iOrbitalB, "6d", cAufbauK5, 10, "Palatino Linotype");
            pO7 = new pOrbital(Owner, iLeft_s, lTop - 18 * iHoehe, iOrbitalH, iOrbitalB, "7p", cAufbauK6, 10, "Palatino Linotype");
            
            // Each shell number is written two boxes left of the s column, on the row of that
            // period's s orbital, which is the period's first row.
            LabelBox lb0 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop, "1", 12, true, Color.Transparent, 0, 0);
            LabelBox lb1 = new LabelBox(Owner, iOrbitalLeft - 5 * iOrbitalB, lTop, "n=", 12, true, Color.Transparent, 0, 0);
            LabelBox lb2 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 1 * iHoehe, "2", 12, true, Color.Transparent, 0, 0);
            LabelBox lb3 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 3 * iHoehe, "3", 12, true, Color.Transparent, 0, 0);
            LabelBox lb4 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 5 * iHoehe, "4", 12, true, Color.Transparent, 0, 0);
            LabelBox lb5 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 8 * iHoehe, "5", 12, true, Color.Transparent, 0, 0);
            LabelBox lb6 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 11 * iHoehe, "6", 12, true, Color.Transparent, 0, 0);
            LabelBox lb7 = new LabelBox(Owner, iOrbitalLeft - 3 * iOrbitalB, lTop - 15 * iHoehe, "7", 12, true, Color.Transparent, 0, 0);
            
            LabelBox lb8 = new LabelBox(Owner, iOrbitalLeft - 5 * iOrbitalB, lTop - 18 * iHoehe, "Periode", 12, true, Color.Transparent, 0, 0);
            
            // Rows 19 to 21, above 7p, hold the column headings: m values on row 19, the subshell
            // letter on row 20 and l on row 21.
            LabelBox lb9 = new LabelBox(Owner, iOrbitalLeft, lTop - 19 * iHoehe, "0", 12, false, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb10 = new LabelBox(Owner, iOrbitalLeft - iOrbitalB * 2, lTop - 19 * iHoehe, "m=", 12, false, Color.Transparent, 2 * iOrbitalB - 1, iOrbitalH);
            LabelBox lb11 = new LabelBox(Owner, iOrbitalLeft, lTop - 20 * iHoehe, "s", 12, false, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb12 = new LabelBox(Owner, iOrbitalLeft, lTop - 21 * iHoehe, "0", 12, false, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb13 = new LabelBox(Owner, iOrbitalLeft - iOrbitalB * 2, lTop - 21 * iHoehe, "l=", 12, false, Color.Transparent, 2 * iOrbitalB - 1, iOrbitalH);
            
            // m runs from -l to l with one label per box, giving the p column three labels, d five
            // and f seven.
            LabelBox lb14 = new LabelBox(Owner, iLeft_s, lTop - 19 * iHoehe, "-1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb15 = new LabelBox(Owner, iLeft_s + iOrbitalB, lTop - 19 * iHoehe, "0", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb16 = new LabelBox(Owner, iLeft_s + iOrbitalB * 2, lTop - 19 * iHoehe, "1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            // The letter and the l value are centred over the column's middle box: p at iLeft_s +
            // iOrbitalB, d at iLeft_p + 2 * iOrbitalB, f at iLeft_d + 3 * iOrbitalB.
            LabelBox lb17 = new LabelBox(Owner, iLeft_s + iOrbitalB, lTop - 20 * iHoehe, "p", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb18 = new LabelBox(Owner, iLeft_s + iOrbitalB, lTop - 21 * iHoehe, "1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            
            LabelBox lb19 = new LabelBox(Owner, iLeft_p, lTop - 19 * iHoehe, "-2", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb20 = new LabelBox(Owner, iLeft_p + iOrbitalB, lTop - 19 * iHoehe, "-1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb21 = new LabelBox(Owner, iLeft_p + iOrbitalB * 2, lTop - 19 * iHoehe, "0", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb22 = new LabelBox(Owner, iLeft_p + iOrbitalB * 3, lTop - 19 * iHoehe, "1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb23 = new LabelBox(Owner, iLeft_p + iOrbitalB * 4, lTop - 19 * iHoehe, "2", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb24 = new LabelBox(Owner, iLeft_p + iOrbitalB * 2, lTop - 20 * iHoehe, "d", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb25 = new LabelBox(Owner, iLeft_p + iOrbitalB * 2, lTop - 21 * iHoehe, "2", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            
            LabelBox lb26 = new LabelBox(Owner, iLeft_d, lTop - 19 * iHoehe, "-3", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb27 = new LabelBox(Owner, iLeft_d + iOrbitalB, lTop - 19 * iHoehe, "-2", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb28 = new LabelBox(Owner, iLeft_d + 2 * iOrbitalB, lTop - 19 * iHoehe, "-1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb29 = new LabelBox(Owner, iLeft_d + 3 * iOrbitalB, lTop - 19 * iHoehe, "0", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb30 = new LabelBox(Owner, iLeft_d + 4 * iOrbitalB, lTop - 19 * iHoehe, "1", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb31 = new LabelBox(Owner, iLeft_d + 5 * iOrbitalB, lTop - 19 * iHoehe, "2", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb32 = new LabelBox(Owner, iLeft_d + 6 * iOrbitalB, lTop - 19 * iHoehe, "3", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb33 = new LabelBox(Owner, iLeft_d + 3 * iOrbitalB, lTop - 20 * iHoehe, "f", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            LabelBox lb34 = new LabelBox(Owner, iLeft_d + 3 * iOrbitalB, lTop - 21 * iHoehe, "3", 12, true, Color.FromArgb(100, Color.Gray), iOrbitalB, iOrbitalH);
            
            // Each Box gets its column's left edge and a width of 1, 3, 5 or 7 boxes. The third
            // value drops by the row offset of the column's first orbital (0, 2, 6 and 12 rows),
            // giving 525, 475, 375 and 225.
            Box b0 = new Box(Owner, iOrbitalLeft, 50, lTop - 50, iOrbitalB);
            Box b1 = new Box(Owner, iLeft_s, 50, lTop - 50 - 2 * iHoehe, iOrbitalB * 3);
            Box b2 = new Box(Owner, iLeft_p, 50, lTop - 50 - 6 * iHoehe, iOrbitalB * 5);
            Box b3 = new Box(Owner, iLeft_d, 50, lTop - 50 - 12 * iHoehe, iOrbitalB * 7);
            // The configuration label sits on the 1s row, starts at the p column's left edge and
            // grows with its text.
            this.LElektronenkonfiguration = new Label() {
                Left = iLeft_s, Top = lTop, Text = "", Font = new Font("Palatino Linotype", 9F, FontStyle.Bold),
                AutoSize = true };
            Owner.Controls.Add(this.LElektronenkonfiguration);
            // Centred horizontally: with a client width of 800 the combo box starts at (800 - 240)
            // / 2 = 280.
            SCBAuswahl = new SearchableComboBox(){ Name = "SCBAuswahl", Text = "", Width = 240, Top = 10, Left = (Owner.ClientSize.Width - 240) / 2 };
            Owner.Controls.Add(this.SCBAuswahl);
            // Keeps the combo box's font family and style and raises only the size, to 12 points.
            SCBAuswahl.Font = new Font(SCBAuswahl.Font.Name, 12.0F, SCBAuswahl.Font.Style);
            SCBAuswahl.SelectedIndexChanged += new EventHandler(this.SCBAuswahl_SelectedIndexChanged);
            // Names are added in index order, so an item's SelectedIndex equals the index the
            // handler passes to PSEDaten.Element.
            for (int i = 0; i < PSEDaten.Anzahl; i++) SCBAuswahl.Items.Add(PSEDaten.Element(i).Name);
        }
        
        /// <summary>
        /// Raised only by the combo box created in Show, so the orbital rows it writes to already
        /// exist when it runs.
        /// </summary>
        private void SCBAuswahl_SelectedIndexChanged(object sender, EventArgs e) {
            DatenPSE.LElement El = PSEDaten.Element(SCBAuswahl.SelectedIndex);
            // Every row is updated on each selection, including rows whose count is zero.
            sO1.Set_Elektronen(El.s1);
            sO2.Set_Elektronen(El.s2);
            sO3.Set_Elektronen(El.s3);
            sO4.Set_Elektronen(El.s4);
            sO5.Set_Elektronen(El.s5);
            sO6.Set_Elektronen(El.s6);
            sO7.Set_Elektronen(El.s7);
            
            pO2.Set_Elektronen(El.p2);
            pO3.Set_Elektronen(El.p3);
            pO4.Set_Elektronen(El.p4);
            pO5.Set_Elektronen(El.p5);
            pO6.Set_Elektronen(El.p6);
            pO7.Set_Elektronen(El.p7);
            
            dO3.Set_Elektronen(El.d3);
            dO4.Set_Elektronen(El.d4);
            dO5.Set_Elektronen(El.d5);
            dO6.Set_Elektronen(El.d6);
            
            fO4.Set_Elektronen(El.f4);
            fO5.Set_Elektronen(El.f5);
            
            // 1s is always written, even with a count of zero, and each other subshell appears
            // only when its count is positive. Subshells are listed by shell number, so 3d comes
            // before 4s, unlike the diagram's row order. Counts s1=2, s2=2, p2=4 give "1s{2} 2s{2}
            // 2p{4}".
            string Text = "1s{" + Convert.ToString(El.s1) + "}";
            if (El.s2 > 0) Text = Text + " 2s{" + Convert.ToString(El.s2) + "}";
            if (El.p2 > 0) Text = Text + " 2p{" + Convert.ToString(El.p2) + "}";
            if (El.s3 > 0) Text = Text + " 3s{" + Convert.ToString(El.s3) + "}";
            if (El.p3 > 0) Text = Text + " 3p{" + Convert.ToString(El.p3) + "}";
            if (El.d3 > 0) Text = Text + " 3d{" + Convert.ToString(El.d3) + "}";
            if (El.s4 > 0) Text = Text + " 4s{" + Convert.ToString(El.s4) + "}";
            if (El.p4 > 0) Text = Text + " 4p{" + Convert.ToString(El.p4) + "}";
            if (El.d4 > 0) Text = Text + " 4d{" + Convert.ToString(El.d4) + "}";
            if (El.f4 > 0) Text = Text + " 4f{" + Convert.ToString(El.f4) + "}";
            if (El.s5 > 0) Text = Text + " 5s{" + Convert.ToString(El.s5) + "}";
            if (El.p5 > 0) Text = Text + " 5p{" + Convert.ToString(El.p5) + "}";
            if (El.d5 > 0) Text = Text + " 5d{" + Convert.ToString(El.d5) + "}";
            if (El.f5 > 0) Text = Text + " 5f{" + Convert.ToString(El.f5) + "}";
            if (El.s6 > 0) Text = Text + " 6s{" + Convert.ToString(El.s6) + "}";
            if (El.p6 > 0) Text = Text + " 6p{" + Convert.ToString(El.p6) + "}";
            if (El.d6 > 0) Text = Text + " 6d{" + Convert.ToString(El.d6) + "}";
            if (El.s7 > 0) Text = Text + " 7s{" + Convert.ToString(El.s7) + "}";
            if (El.p7 > 0) Text = Text + " 7p{" + Convert.ToString(El.p7) + "}";
            // The text with braces around each count goes through Formel.Encode before it is set
            // on the label.
            this.LElektronenkonfiguration.Text = Formel.Encode(Text);
        }
        
        /// <summary>
        /// True from Show until the next Hide, and false before the first Show.
        /// </summary>
        public bool Shown {
        	get { return bShown; }
        }
    }
}
