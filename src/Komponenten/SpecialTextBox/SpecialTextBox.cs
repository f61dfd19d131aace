/*
 * A text box whose behaviour is chosen once, by the TBType given to the constructor. The Formel
 * type gets superscript and subscript typing. The Temperatur, Prozent, Value, None and Einheit
 * types each get a Leave handler that parses Text into nullable fields, and most of these handlers
 * also rewrite Text in a normalised form. A TextChanged handler clears every parsed value whenever
 * the text becomes empty. The public getters return a value only for the types that fill it and
 * return null otherwise. When parsing fails, a message is shown, focus is put back and the
 * previous value stays.
 */
using System;
using System.Windows.Forms;

namespace Komponenten.SpecialTextBox
{
    /// <summary>
    /// Verschiedene Sonderfälle an Textboxen
    /// </summary>
    public class SpecialTextBox : TextBox
    {
        /// <summary>
        /// Set once in the constructor. The getters compare against it to decide whether to return
        /// their field or null.
        /// </summary>
        private TBType TType;
        /// <summary>
        /// Read only by the None handler, which then also requires the text to be a whole number in
        /// the int range.
        /// </summary>
        private bool bInt;

        #region Feldvariablen Temperatur
        /// <summary>
        /// Both stay null until a successful Temperatur entry and are always set together, with
        /// Kelvin equal to Celsius plus 273.15.
        /// </summary>
        private double?
            dCelsius = null,
            dKelvin = null;
        #endregion
        #region Feldvariablen Prozent
        /// <summary>
        /// Holds the fraction, not the percent number: 50 % is stored as 0.5.
        /// </summary>
        private double? 
            dProzent = null;
        #endregion
        #region Feldvariablen Value
        /// <summary>
        /// Formula typing state, used only when the formula handlers are attached. bup and bdown
        /// are the superscript and subscript modes, and bControl tells whether Ctrl is held.
        /// </summary>
        private bool bup = false, bdown = false, bControl = false;
        /// <summary>
        /// For Value boxes it comes from the constructor. For Einheit boxes, Einheit_Leave
        /// overwrites it with the unit the user typed.
        /// </summary>
        private string sEinheit = "";
        /// <summary>
        /// Shared by the Value, None and Einheit handlers. The constructor attaches only one of
        /// them to a given box.
        /// </summary>
        private double? dValue = null;
        #endregion

        /// <summary>
        /// SpecialTextBox laden
        /// </summary>
        /// <param name="Type">Art des Konteaners</param>
        /// <param name="isInt">Ist der Wert ein Int</param>
        /// <param name="Einheit">Einheit des Wertes (bei Value)</param>
        /// <param name="hochtief">Hoch- und Tiefstellen im Stil der Formeln</param>
        public SpecialTextBox(TBType Type, bool isInt = false, string Einheit = "", bool hochtief = false)
        {
            bInt = isInt;
            TType = Type;
            if (Type == TBType.Formel)
            {
                // Cleared so the block below does not subscribe the same handlers a second time.
                // With two subscriptions, each digit would be inserted twice and each Ctrl toggle
                // would flip straight back.
                hochtief = false;
                KeyPress += FormelTextBox_KeyPress;
                KeyDown += FormelTextBox_KeyDown;
                KeyUp += FormelTextBox_KeyUp;
            }
            else if (Type == TBType.Temperatur)
            {
                Leave += TemperaturTextBox_Leave;
            }
            else if (Type == TBType.Prozent)
            {
                Leave += ProzentTextBox_Leave;
            }
            else if (Type == TBType.Value)
            {
                sEinheit = Einheit;
                Leave += ValueTextBox_Leave;
            }
            else if (Type == TBType.None)
            {
                Leave += TextBox_Leave;
            }
            else if (Type == TBType.Einheit)
            {
                Leave += Einheit_Leave;
            }
            // Attached for every type, so emptying the box clears all parsed values even before
            // the Leave handler runs.
            TextChanged += TBTextChanged;
            // Lets a non-formula box, for example a Value box, accept superscript and subscript
            // digits on top of its Leave parsing.
            if (hochtief)
            {
                KeyPress += FormelTextBox_KeyPress;
                KeyDown += FormelTextBox_KeyDown;
                KeyUp += FormelTextBox_KeyUp;
            }
        }

        #region Öffentliche Eigenschaften
        /// <summary>
        /// Temperatur in °C
        /// </summary>
        public double? Celsius
        {
            get
            {
                if (TType == TBType.Temperatur) return dCelsius;
                else return null;
            }
        }
        /// <summary>
        /// Temperatur in K
        /// </summary>
        public double? Kelvin
        {
            get
            {
                if (TType == TBType.Temperatur) return dKelvin;
                else return null;
            }
        }
        /// <summary>
        /// Prozentzahl als Wert
        /// </summary>
        public double? Prozent
        {
            get
            {
                if (TType == TBType.Prozent) return dProzent;
                else return null;
            }
        }
        /// <summary>
        /// Wert der Valuebox
        /// </summary>
        public double? Value
        {
            get
            {
                // Value, None and Einheit boxes all keep their number in dValue, so this getter
                // serves all three.
                if (TType == TBType.Value || TType == TBType.None || TType == TBType.Einheit) return dValue;
                else return null;
            }
        }
        /// <summary>
        /// Einheit des Wertes
        /// </summary>
        public string Einheit
        {
            get
            {
                // Returned for every type. For types other than Value and Einheit it stays the
                // empty string.
                return sEinheit;
            }
        }
        #endregion

        #region FormelTextBox
        private void FormelTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The event is not marked handled, so the 'p' is still typed into the box as well as
            // opening the formula help page.
            if (e.KeyChar == 'p')
            {
                Info.info.ShowInBrowser("/dateien/hilfe/Formeln1.html");
            }
            else
            {
                switch (e.KeyChar)
                {
                    case '0':
                        FormelTextBox_Einfuegen(bup, bdown, '⁰', '₀', '0', ref e);
                        break;
                    case '1':
                        FormelTextBox_Einfuegen(bup, bdown, '¹', '₁', '1', ref e);
                        break;
                    case '2':
                        FormelTextBox_Einfuegen(bup, bdown, '²', '₂', '2', ref e);
                        break;
                    case '3':
                        FormelTextBox_Einfuegen(bup, bdown, '³', '₃', '3', ref e);
                        break;
                    case '4':
                        FormelTextBox_Einfuegen(bup, bdown, '⁴', '₄', '4', ref e);
                        break;
                    case '5':
                        FormelTextBox_Einfuegen(bup, bdown, '⁵', '₅', '5', ref e);
                        break;
                    case '6':
                        FormelTextBox_Einfuegen(bup, bdown, '⁶', '₆', '6', ref e);
                        break;
                    case '7':
                        FormelTextBox_Einfuegen(bup, bdown, '⁷', '₇', '7', ref e);
                        break;
                    case '8':
                        FormelTextBox_Einfuegen(bup, bdown, '⁸', '₈', '8', ref e);
                        break;
                    case '9':
                        FormelTextBox_Einfuegen(bup, bdown, '⁹', '₉', '9', ref e);
                        break;
                    case '+':
                        // Plus and minus ignore subscript mode and are inserted plain while it is
                        // on. The blank subscript character is never used.
                        FormelTextBox_Einfuegen(bup, false, '⁺', ' ', '+', ref e);
                        break;
                    case '-':
                        FormelTextBox_Einfuegen(bup, false, '⁻', ' ', '-', ref e);
                        break;
                    default:
                        break;
                }
            }
        }
        private void FormelTextBox_Einfuegen(bool bup, bool bdown, char cup, char cdown, char cnormal, ref KeyPressEventArgs e)
        {
            int pos = SelectionStart;
            // Replaces any selected text with the character, as a plain text box does.
            if (bup) Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cup));
            else if (bdown) Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cdown));
            else Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cnormal));
            SelectionStart = pos + 1;
            // Stops the base text box from inserting the original key as well.
            e.Handled = true;
        }

        private void FormelTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Set on each press, the auto-repeated ones too, and cleared on release in KeyUp,
                // so a Ctrl+key combination sees it as true.
                case Keys.ControlKey:
                    bControl = true;
                    break;
                case Keys.OemQuestion:
                    // Example: with Ctrl held in superscript mode, the question-mark key turns
                    // superscript off and subscript on, so the background goes from aqua to
                    // orange.
                    if (bControl) { bdown = !bdown; bup = false; }
                    break;
                case Keys.Oemplus:
                    if (bControl) { bdown = false; bup = !bup; }
                    break;
            }
            // Recomputed on every key down, so the colour always reflects the current mode.
            if (bup)
            {
                BackColor = System.Drawing.Color.Aqua;
            }
            else if (bdown)
            {
                BackColor = System.Drawing.Color.Orange;
            }
            else
            {
                BackColor = System.Drawing.Color.White;
            }
        }
        private void FormelTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ControlKey: bControl = false; break;
                default: break;
            }
        }
        #endregion

        #region TemperaturTextBox
        /// <summary>
        /// Accepts a number followed by a Kelvin or Celsius marker, stores the value in both scales
        /// and rewrites the text in Kelvin. Empty text clears both values.
        /// </summary>
        private void TemperaturTextBox_Leave(object sender, EventArgs e)
        {
            if (Text != "")
            {
                int pos;
                double wert;
                // Upper-case K is looked for before lower-case k. A text of only 'K' leaves an
                // empty number part, which fails to parse and shows the message.
                if (Text.Contains("K"))                 // Eingabe: Kelvin
                {
                    pos = Text.IndexOf("K");
                    try
                    {
                        wert = Convert.ToDouble(Text.Substring(0, pos));
                    }
                    catch
                    {
                        MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Temperatur", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Focus();
                        return;
                    }
                    dKelvin = wert;
                    dCelsius = wert - 273.15;
                }
                else if (Text.Contains("k"))            // Eingabe: kelvin
                {
                    pos = Text.IndexOf("k");
                    try
                    {
                        wert = Convert.ToDouble(Text.Substring(0, pos));
                    }
                    catch
                    {
                        MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Temperatur", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Focus();
                        return;
                    }
                    dKelvin = wert;
                    dCelsius = wert - 273.15;
                }
                else                                    // Eingabe: Celsius
                {
                    // Markers are tried from longest to shortest. In '20 °C', pos 3 points at the
                    // degree sign, the number part '20 ' parses to 20, and Kelvin becomes 20 +
                    // 273.15 = 293.15.
                    if (Text.Contains("°C")) pos = Text.IndexOf("°C");
                    else if (Text.Contains("°c")) pos = Text.IndexOf("°c");
                    else if (Text.Contains("C")) pos = Text.IndexOf("C");
                    else if (Text.Contains("c")) pos = Text.IndexOf("c");
                    else if (Text.Contains("°")) pos = Text.IndexOf("°");
                    else
                    {
                        // Without any marker, the user is asked whether to open the temperature
                        // help page.
                        DialogResult result = MessageBox.Show("Bitte geben Sie die Daten im angegebenen Format an! \r\n Benötigen Sie Hilfe?", "Fehler", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (result == DialogResult.Yes)
                        {
                            Info.info.ShowInBrowser("/dateien/hilfe/Temperatur.html");
                        }
                        Focus();
                        return;
                    }
                    try
                    {
                        wert = Convert.ToDouble(Text.Substring(0, pos));
                    }
                    catch
                    {
                        MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Temperatur", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Focus();
                        return;
                    }
                    dCelsius = wert;
                    dKelvin = wert + 273.15;
                }
            }
            else
            {
                dCelsius = null;
                dKelvin = null;
                Text = "";
                return;
            }
            // The text is always shown in Kelvin, so a Celsius entry turns into its Kelvin figure
            // followed by ' K', and a later Leave reads it back through the Kelvin branch.
            Text = Convert.ToString(dKelvin) + " K";
        }

        #endregion

        #region ProzentTextBox

        private void ProzentTextBox_Leave(object sender, EventArgs e)
        {
            // With a "%", the number is divided by 100: "50 %" is stored as 0.5 and shown as "50
            // %". Without one, the number is taken as the fraction itself. Empty text clears it.
            if (Text == "")
            {
                dProzent = null;
            }
            else if (Text.Contains("%"))
            {
                // Only the text before the first '%' is parsed, and anything after it is dropped
                // when the text is rewritten. A lone '%' leaves an empty number part and fails.
                int pos = Text.IndexOf("%");
                double wert;
                try
                {
                    wert = Convert.ToDouble(Text.Substring(0, pos));
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Prozentzahl", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
                dProzent = (wert) / 100;
                Text = Convert.ToString(wert) + " %";
            }
            else
            {
                try
                {
                    dProzent = Convert.ToDouble(Text);
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Prozentzahl", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
                // Shown without '%', so a later Leave again reads it as a fraction and keeps the
                // same value.
                Text = Convert.ToString(dProzent);
            }
        }
        #endregion

        #region ValueTextBox
        private void ValueTextBox_Leave(object sender, EventArgs e)
        {
            if (Text == "")
            {
                dValue = null;
            }
            // An empty unit would be found at position 0 of any text, leaving no number before it.
            else if (sEinheit != "" && Text.Contains(sEinheit))
            {
                // Example with unit 'kg': in '12 kg', pos is 3, the number part '12 ' parses to
                // 12, and the text is rewritten as '12 kg'.
                int pos = Text.IndexOf(sEinheit);
                double wert;
                try
                {
                    wert = Convert.ToDouble(Text.Substring(0, pos));
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
                dValue = wert;
                Text = Convert.ToString(wert) + " " + sEinheit;
            }
            else
            {
                try
                {
                    dValue = Convert.ToDouble(Text);
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
                // A bare number gets the unit appended, so '12' becomes '12 kg' and the next Leave
                // takes the branch above.
                Text = Convert.ToString(dValue) + " " + sEinheit;
            }
        }
        /// <summary>
        /// Used by None boxes. The whole text must be a number, or empty to clear it.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Empty text clears the value without any integer check.
            if (Text == "")
            {
                dValue = null;
                return;
            }
            // Example with bInt: '3' parses to 3, converts to the int 3, and its text '3' matches
            // the input, so it is accepted. '03' converts to 3, whose text '3' differs from the
            // input, so it is rejected. A fractional input is rounded by the conversion and is
            // rejected the same way.
            try
            {
                dValue = Convert.ToDouble(Text);
            }
            catch
            {
                MessageBox.Show("Bitte überprüfen Sie Ihre Angaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Focus();
                return;
            }
            // The integer check compares the text of the rounded value with the input. dValue
            // keeps the parsed number even when the input is rejected. A number outside the int
            // range is rejected before the conversion, which would throw on it.
            if (bInt) if (dValue > int.MaxValue || dValue < int.MinValue || Convert.ToString(Convert.ToInt32(dValue)) != Text) { MessageBox.Show("Bitte nur ganze Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error); Focus(); }
        }

        /// <summary>
        /// Also fires when a Leave handler itself sets Text to the empty string. It clears every
        /// field, whatever the box type.
        /// </summary>
        private void TBTextChanged(object sender, EventArgs e)
        {
            if (Text == "")
            {
                dCelsius = null;
                dKelvin = null;
                dProzent = null;
                dValue = null;
            }
        }
        
        /// <summary>
        /// Splits the text into a leading number and a unit and stores both. The text itself is
        /// left as typed.
        /// </summary>
        private void Einheit_Leave(object sender, EventArgs e)
        {
            if (Text.Trim() == "")
            {
                Text = "";
                sEinheit = "";
                dValue = null;
                return;
            }
            string der_Rest = "";
            string die_Zahl = "";
            bool bZahl = true;
            // Digits, signs, separators and spaces belong to the number until the first other
            // character. From then on, every character, digits included, goes to the unit.
            // Example: '12,5 kg' gives the number part '12,5 ' and the unit 'kg', while 'kg 5'
            // gives no number and the unit 'kg 5'.
            for (int i = 0; i < Text.Length; i++)
            {
                switch (Text[i])
                {
                    case ' ':
                    case '+':
                    case ',':
                    case '-':
                    case '.':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        if (!bZahl) der_Rest = der_Rest + Text[i];
                        else die_Zahl = die_Zahl + Text[i];
                        break;
                    default:
                        bZahl = false;
                        der_Rest = der_Rest + Text[i];
                        break;
                }
            }
            // Without a unit, an error is shown and the previous unit is kept, but the number
            // below is still parsed.
            if ((der_Rest != "") && (der_Rest != " "))
            {
                sEinheit = der_Rest;
            }
            else
            {
                MessageBox.Show("Bitte geben Sie eine Einheit an!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Focus();
            }
            // A number part of only one space counts as no number and clears the value.
            if ((die_Zahl != "") && (die_Zahl != " "))
            {
                try
                {
                    // Parsed with the current culture, so the comma in '12,5 ' acts as the decimal
                    // separator only under a culture that uses it.
                    dValue = Convert.ToDouble(die_Zahl);
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angaben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
            }
            else dValue = null;
        }
            #endregion
        }
}
