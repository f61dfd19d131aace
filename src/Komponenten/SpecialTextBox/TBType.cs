/*
 * Lists the text box kinds, each with a fixed number from 0 to 6.
 */
namespace Komponenten.SpecialTextBox {
    public enum TBType {
        None = 0, Formel = 1, Number = 2, Temperatur = 3, Prozent = 4, Value = 5, Einheit = 6
    }
}
