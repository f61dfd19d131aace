using System.Collections.Generic;
using System.Windows.Forms;

namespace MyUserControls
{
    /// <summary>
    /// Combobox where the user can only enter the values in the list of items.
    /// Only the letters are entered that match one of the list items.
    /// </summary>
    class SearchableComboBox : ComboBox
    {
        public SearchableComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
            // An empty menu replaces the default right-click menu, so no paste is offered.
            ContextMenu = new ContextMenu();
            KeyPress += new KeyPressEventHandler(SearchableComboBox_KeyPress);
        }
        /// <summary>
        /// Only allow the entry of characters that start with the selected string.
        /// </summary>
        private void SearchableComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace always passes, so text can be shortened.
            if (e.KeyChar == (char)Keys.Back) return;
            // Typed text replaces the selection, so the selection is cut before testing, as with
            // an appended suggestion.
            string txt = (SelectedText != string.Empty ?
                this.Text.Remove(SelectionStart, SelectionLength) : this.Text);
            string searchstr = txt + e.KeyChar.ToString();
            bool found = false;
            foreach (object obj in Items)
            {
                // Matching is case-sensitive.
                if (obj.ToString().StartsWith(searchstr))
                {
                    found = true; break;
                }
            }
            if (!found) e.Handled = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
