/*
 * Each class creates one WinForms control with fixed styling and adds it to the owner's Controls
 * at the given position: a black panel as a line, a bold centred label, and a translucent gray
 * panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PSE
{
    class Linie
    {
        Panel PLinie;

        public Linie(Control Owner, int iLeft, int iTop, int iWidth, int iHeight)
        {
            PLinie = new Panel() { Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, BackColor = Color.Black };
            Owner.Controls.Add(PLinie);
        }
    }

    class LabelBox
    {
        Label LB;

        /// <summary>
        /// iWidth and iHeight default to 0, so when bAutoSize is false they must be passed or the
        /// label has no size.
        /// </summary>
        public LabelBox(Control Owner, int iLeft, int iTop, string sText, int FontHeight, bool bAutoSize, Color cFarbe, int iWidth=0, int iHeight=0 )
        {
            LB = new Label() { AutoSize = bAutoSize, Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, Text = sText, Font = new System.Drawing.Font("Palatino Linotype", FontHeight, FontStyle.Bold), BackColor = cFarbe, TextAlign= ContentAlignment.MiddleCenter };
            Owner.Controls.Add(LB);
        }
    }

    class Box
    {
        Panel P;

        /// <summary>
        /// Takes height before width, the reverse of Linie's parameter order.
        /// </summary>
        public Box(Control Owner, int iLeft, int iTop, int iHeight, int iWidth)
        {
            P = new Panel() { Left = iLeft, Top = iTop, Height = iHeight, Width = iWidth, BackColor = Color.FromArgb(100, Color.Gray) };
            Owner.Controls.Add(P);
        }
    }
}
