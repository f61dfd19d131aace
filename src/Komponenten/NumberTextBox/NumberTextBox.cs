/*
 * A text box that blocks every typed character other than the digits 0 to 9 and control keys such
 * as Backspace, and shows an error message for each blocked key.
 */
using System.Windows.Forms;

namespace Komponenten.NumberTextBox
{
    class NumberTextBox : TextBox
    {
        public NumberTextBox()
        {
            KeyPress += NumberTextBox_KeyPress;
        }

        private void NumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar > '9' || e.KeyChar < '0') && !char.IsControl(e.KeyChar))
            {
                MessageBox.Show("Bitte nur Zahlen eingeben", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Handled = true;
            }
        }
    }
}
