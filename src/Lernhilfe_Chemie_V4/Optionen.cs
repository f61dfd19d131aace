/*
 * Options dialog for five decimal-place settings stored under the section opt_Nachkommastellen of
 * an INI file. On first display each text box is filled from the file. The save button writes the
 * boxes back and hides the form. Each box checks its content when focus leaves it and pulls focus
 * back if the text is not a non-negative integer. A close by the user only hides the form, so the
 * same instance stays alive for reuse.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Lernhilfe_Chemie_V4
{
    public partial class Optionen : Form
    {
        public Optionen()
        {
            InitializeComponent();
        }

        private void Optionen_Load(object sender, EventArgs e)
        {
            
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes each box's text unchanged to the same file path and keys that Optionen_Shown
        /// reads, then hides the dialog rather than closing it.
        /// </summary>
        private void BSpeichern_Click(object sender, EventArgs e)
        {
            INI.INIFile ini = new INI.INIFile("dateien\\ini\\einstellungen.ini", false);
            ini.SetValue("opt_Nachkommastellen", "zustandsänderung", TBZustandsänderung_Nachkomma.Text, false);
            ini.SetValue("opt_Nachkommastellen", "thermochemie", TBTermochemie_Nachkomma.Text, false);
            ini.SetValue("opt_Nachkommastellen", "pH", TBpH_Nachkomma.Text, false);
            ini.SetValue("opt_Nachkommastellen", "titration", TBTitration_Nachkomma.Text, false);
            ini.SetValue("opt_Nachkommastellen", "nernst", TBNernste_Nachkomma.Text, false);


            this.Hide();
            ini = null;
        }

        /// <summary>
        /// Shown fires only on the form's first display, so reopening the hidden form keeps the
        /// current box contents without reading the file again.
        /// </summary>
        private void Optionen_Shown(object sender, EventArgs e)
        {
            INI.INIFile ini = new INI.INIFile("dateien\\ini\\einstellungen.ini", false);
            TBZustandsänderung_Nachkomma.Text = ini.GetValue("opt_Nachkommastellen", "zustandsänderung", false);
            TBTermochemie_Nachkomma.Text = ini.GetValue("opt_Nachkommastellen", "thermochemie", false);
            TBpH_Nachkomma.Text = ini.GetValue("opt_Nachkommastellen", "pH", false);
            TBTitration_Nachkomma.Text = ini.GetValue("opt_Nachkommastellen", "titration", false);
            TBNernste_Nachkomma.Text = ini.GetValue("opt_Nachkommastellen", "nernst", false);
            ini = null;
        }

        private void TBNachkommastellen_TextChanged(object sender, EventArgs e)
        {

        }

        private void TBNachkommastellen_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The form is hidden for every close reason, but only a close started by the user is
        /// cancelled, so an application exit or a Windows shutdown still lets it close.
        /// </summary>
        private void Optionen_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;

        }

        private void label2_Click_1(object sender, EventArgs e)
        {

        }

        private void TBTermochemie_Nachkomma_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shared check for all five boxes. Empty text, text Convert.ToInt32 cannot parse (for
        /// example "1.5", or a number beyond the Int32 range) and negative numbers each show an
        /// error and move focus back to the box. Input such as "0" or "3" passes silently.
        /// </summary>
        private void Nachkommastellen_Leave(TextBox TB) 
        {
            if (TB.Text == "")
            {
                MessageBox.Show("Bitte geben Sie eine ganzen Zahlen ein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                TB.Focus();
            }
            else
            {
                int n;
                try
                {
                    n = Convert.ToInt32(TB.Text);
                }
                catch
                {
                    MessageBox.Show("Bitte nur ganzen Zahlen eingeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TB.Focus();
                    // Returning here is required because n has no value when the conversion fails.
                    return;
                }
                if (n < 0)
                {
                    MessageBox.Show("Die Zahl muss größer oder gleich 0 sein!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TB.Focus();
                }
            }
        }

        /// <summary>
        /// The cast holds because the designer attaches this handler only to the Leave event of a
        /// TextBox.
        /// </summary>
        private void TBZustandsänderung_Nachkomma_Leave(object sender, EventArgs e)
        {
            Nachkommastellen_Leave((TextBox)sender);
        }

        private void TBTermochemie_Nachkomma_Leave(object sender, EventArgs e)
        {
            Nachkommastellen_Leave((TextBox)sender);
        }

        private void TBpH_Nachkomma_Leave(object sender, EventArgs e)
        {
            Nachkommastellen_Leave((TextBox)sender);
        }

        private void TBTitration_Nachkomma_Leave(object sender, EventArgs e)
        {
            Nachkommastellen_Leave((TextBox)sender);
        }

        private void TBNernste_Nachkomma_Leave(object sender, EventArgs e)
        {
            Nachkommastellen_Leave((TextBox)sender);
        }
    }
}
