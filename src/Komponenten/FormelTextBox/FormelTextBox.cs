/*
 * A text box for typing formulas in which digits can be entered as superscript or subscript
 * characters. KeyDown tracks whether Ctrl is held and, with Ctrl, the plus key toggles superscript
 * mode and the question-mark key toggles subscript mode. KeyPress then replaces each typed digit,
 * plus or minus with the character for the current mode and inserts it itself. The background
 * shows the mode: aqua for superscript, orange for subscript, white for normal. Typing 'p' opens a
 * help page in the browser.
 */
using System;
using System.Windows.Forms;
using Info;
namespace Komponenten.FormelTextBox
{
    class FormelTextBox : TextBox
    {
        /// <summary>
        /// bup and bdown are the superscript and subscript modes, and each toggle clears the other,
        /// so at most one is true. bControl tracks whether Ctrl is held between KeyDown and KeyUp.
        /// </summary>
        private bool bup = false, bdown = false, bControl = false;
        public FormelTextBox()
        {
            KeyPress += FormelTextBox_KeyPress;
            KeyDown += FormelTextBox_KeyDown;
            KeyUp += FormelTextBox_KeyUp;
            SizeChanged += FormelTextBox_SizeChanged;
        }

        private void FormelTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The 'p' is not marked handled, so besides opening the help page it is still typed
            // into the box.
            if (e.KeyChar == 'p')
            {
                info.ShowInBrowser("/dateien/hilfe/Formeln1.html");
            }
            else
            {
                // For example, '2' inserts '²' in superscript mode, '₂' in subscript mode and a
                // plain '2' otherwise. Any other character falls through to normal text box
                // handling.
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
                        // Plus and minus pass false for the subscript flag, so in subscript mode
                        // they are inserted as plain characters and the blank subscript character
                        // is never used.
                        FormelTextBox_Einfuegen(bup, false, '⁺',' ', '+', ref e);
                        break;
                    case '-':
                        FormelTextBox_Einfuegen(bup, false, '⁻',' ', '-', ref e);
                        break;
                    default:
                        break;
                }
            }
        }
        private void FormelTextBox_Einfuegen(bool bup, bool bdown, char cup, char cdown, char cnormal, ref KeyPressEventArgs e)
        {
            // Assigning Text moves the caret, so the position is saved to put the caret right
            // after the new character. Any selected text is replaced, as in a plain text box.
            int pos = SelectionStart;
            if (bup) Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cup));
            else if (bdown) Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cdown));
            else Text = Text.Remove(pos, SelectionLength).Insert(pos, Convert.ToString(cnormal));
            SelectionStart = pos + 1;
            // Marks the key handled so the text box does not insert the typed character a second
            // time.
            e.Handled = true;
        }
        private void FormelTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Set on every press, the auto-repeated ones too, and reset to false on release.
                case Keys.ControlKey:
                    bControl = true;
                    break;
                // Trace: Ctrl down sets bControl, then the question-mark key flips bdown from
                // false to true and turns bup off. Pressing it again with Ctrl flips bdown back.
                case Keys.OemQuestion:
                    if (bControl) { bdown = !bdown; bup = false; }
                    break;
                case Keys.Oemplus:
                    if (bControl) { bdown = false; bup = !bup; }
                    break;
            }
            // Runs after every key down, not only after a toggle, so the colour always matches the
            // current mode.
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
        private void FormelTextBox_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
