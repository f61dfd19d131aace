/*
 * A text box that reads a temperature in Kelvin or Celsius when it loses focus, stores it in both
 * scales and rewrites the text in Kelvin. The value is taken from the text before the unit marker.
 * On a parse error or a missing marker, it shows a message, puts the focus back and keeps the
 * earlier values.
 */
using System;
using System.Windows.Forms;
namespace Komponenten.TemperaturTextBox
{
    class TemperaturTextBox : TextBox
    {
        /// <summary>
        /// Both start at 0 rather than null, so the getters read 0 until the first entry. Clearing
        /// the box later sets them to null.
        /// </summary>
        private double?
            dCelsius = 0,
            dKelvin = 0;

        public TemperaturTextBox()
        {
            Leave += TemperaturTextBox_Leave;
        }

        private void TemperaturTextBox_Leave(object sender, EventArgs e)
        {
            if (Text != "")
            {
                int pos;
                double wert;
                // 'K' is searched before 'k'. A text of only a marker leaves an empty number part,
                // which fails to parse.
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
                    // Longer markers come first: in '20 °C', pos 3 is at the degree sign, so '20 '
                    // parses to 20, giving 20 + 273.15 = 293.15 K.
                    if (Text.Contains("°C")) pos = Text.IndexOf("°C");
                    else if (Text.Contains("°c")) pos = Text.IndexOf("°c");
                    else if (Text.Contains("C")) pos = Text.IndexOf("C");
                    else if (Text.Contains("c")) pos = Text.IndexOf("c");
                    else if (Text.Contains("°")) pos = Text.IndexOf("°");
                    else
                    {
                        // With no marker at all, the user may open the temperature help page
                        // before focus returns.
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
            // Kelvin is always shown, so a later Leave takes the Kelvin branch and re-reads the
            // value as Kelvin.
            Text = Convert.ToString(dKelvin) + " K";
        }

        /// <summary>
        /// Wert der Eingabe in °C
        /// </summary>
        public double? Celsius
        {
            get 
            {
                return dCelsius;
            }
        }
        /// <summary>
        /// Wert der Eingabe in K
        /// </summary>
        public double? Kelvin
        {
            get
            {
                return dKelvin;
            }
        }
    }
}
