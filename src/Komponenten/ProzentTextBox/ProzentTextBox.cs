using System;
using System.Windows.Forms;
namespace Komponenten.ProzentTextBox
{
    /// <summary>
    /// Eine Textbox um Prozentzahlen/Streukreise zu realisieren.
    /// </summary>
    public class ProzentTextBox : TextBox
    {
        /// <summary>
        /// Reads 0 until the first successful Leave, and again after the box is left empty. It is
        /// not nullable, so "no entry" cannot be told apart from zero.
        /// </summary>
        private double dWert = 0;
        /// <summary>
        /// Der Wert der Box
        /// </summary>
        public double Wert
        {
            get
            {
                return dWert;
            }
        }

        /// <summary>
        /// Erstellt eine neue Ptb
        /// </summary>
        public ProzentTextBox()
        {
            Leave += ProzentTextBox_Leave;
        }
        private void ProzentTextBox_Leave(object sender, EventArgs e)
        {
            // "%" input is divided by 100, e.g. "50 %" becomes 0.5. A plain number is stored as
            // given.
            if (Text == "")
            {
                dWert = 0;
            }
            else if (Text.Contains("%"))
            {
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
                dWert = (wert) / 100d;
                Text = Convert.ToString(wert) + " %";
            }
            else
            {
                try
                {
                    dWert = Convert.ToDouble(Text);
                }
                catch
                {
                    MessageBox.Show("Bitte überprüfen Sie Ihre Angabe der Prozentzahl", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Focus();
                    return;
                }
                Text = Convert.ToString(dWert);
            }
        }
    }
}
