/*
 * Draws orbital box diagrams on a given owner control. Each class places bordered labels side by
 * side, one box per orbital and each iWidth wide, plus a caption label on the left. sOrbital has
 * one box, pOrbital three, dOrbital five and fOrbital seven. Set_Elektronen writes arrows for an
 * electron count: a single '↑' goes into every box, from the left, before any box gets the paired
 * '⇅'. Counts outside 1 to the box capacity clear all boxes. Each call rewrites every box its
 * class owns, so calls can repeat in any order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PSE
{
    /// <summary>
    /// Single box holding up to two electrons.
    /// </summary>
    class sOrbital
    {
        /// <summary>
        /// Box that shows the arrows.
        /// </summary>
        Label L0;
        /// <summary>
        /// Caption label to the left of the box.
        /// </summary>
        Label L;

        /// <summary>
        /// Height comes before width in the parameters. iFontwidth is used as the arrow font size
        /// in points, while the caption always uses size 10.
        /// </summary>
        public sOrbital(Control Owner, int iLeft,int iTop, int iHeight, int iWidth, string Text_Beschreibung, Color c,int iFontwidth, string sFontname ="Palatino Linotype")
        {
            // AutoSize is off so the box keeps exactly iWidth by iHeight whatever arrow it shows.
            L0 = new Label() { AutoSize = false, Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign= ContentAlignment.MiddleCenter, BackColor = c, BorderStyle= BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L0);

            // The caption starts one box width to the left and is iWidth + 10 wide, so it reaches
            // 10 pixels under the box. With iLeft 100 and iWidth 30, the box covers 100 to 130 and
            // the caption 70 to 110. It is added last, and WinForms stacks later-added controls
            // behind earlier ones, so the box stays on top.
            L = new Label() { AutoSize = false, Left = iLeft - iWidth, Top = iTop, Width = iWidth+10, Height = iHeight, Text = Text_Beschreibung, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(sFontname, 10, FontStyle.Bold) };
            Owner.Controls.Add(L);
        }

        public void   Set_Elektronen(int Elektronen)
        {
            // '↑' stands for one unpaired electron and '⇅' for a pair. 0, negative counts and
            // anything above 2 clear the box.
            switch (Elektronen)
            {
                case 1:
                    L0.Text = "↑";
                    break;
                case 2:
                    L0.Text = "⇅";
                    break;
                case 0:
                default:
                    L0.Text = "";
                    break;
            }
        }
    }

    /// <summary>
    /// Three boxes, Lm1, L0 and L1 from left to right, for up to six electrons.
    /// </summary>
    class pOrbital
    {
        Label Lm1;
        Label L0;
        Label L1;
        Label L;

        /// <summary>
        /// Box k, counted from 0, starts at iLeft + k * iWidth so the boxes touch. With iLeft 100
        /// and iWidth 30 they cover 100 to 190, and the caption sits at iLeft - iWidth as in
        /// sOrbital.
        /// </summary>
        public pOrbital(Control Owner, int iLeft, int iTop, int iHeight, int iWidth, string Text_Beschreibung, Color c, int iFontwidth, string sFontname = "Palatino Linotype")
        {
            Lm1 = new Label() { AutoSize = false, Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm1);

            L0 = new Label() { AutoSize = false, Left = iLeft+ iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L0);

            L1 = new Label() { AutoSize = false, Left = iLeft + 2 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L1);

            L = new Label() { AutoSize = false, Left = iLeft - iWidth, Top = iTop, Width = iWidth + 10, Height = iHeight, Text = Text_Beschreibung, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(sFontname, 10, FontStyle.Bold) };
            Owner.Controls.Add(L);
        }

        public void Set_Elektronen(int Elektronen)
        {
            // Counts 1 to 3 put one '↑' into that many boxes from the left. Counts 4 to 6 then
            // turn boxes into '⇅' from the left, so 4 gives ⇅ ↑ ↑ and 5 gives ⇅ ⇅ ↑. Any other
            // count clears all three.
            switch (Elektronen)
            {
                case 1:
                    Lm1.Text = "↑";
                    L0.Text = "";
                    L1.Text = "";
                    break;
                case 2:
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "";
                    break;
                case 3:
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    break;
                case 4:
                    Lm1.Text = "⇅";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    break;
                case 5:
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "↑";
                    break;
                case 6:
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    break;
                case 0:
                default:
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    break;
            }
        }
    }

    /// <summary>
    /// Five boxes, Lm2 to L2 from left to right, for up to ten electrons.
    /// </summary>
    class dOrbital
    {
        Label Lm2;
        Label Lm1;
        Label L0;
        Label L1;
        Label L2;
        Label L;

        /// <summary>
        /// Same layout as pOrbital with k from 0 to 4, so the five boxes span 5 * iWidth starting
        /// at iLeft.
        /// </summary>
        public dOrbital(Control Owner, int iLeft, int iTop, int iHeight, int iWidth, string Text_Beschreibung, Color c, int iFontwidth, string sFontname = "Palatino Linotype")
        {
            Lm2 = new Label() { AutoSize = false, Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm2);

            Lm1 = new Label() { AutoSize = false, Left = iLeft + iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm1);

            L0 = new Label() { AutoSize = false, Left = iLeft + 2 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L0);

            L1 = new Label() { AutoSize = false, Left = iLeft + 3 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L1);

            L2 = new Label() { AutoSize = false, Left = iLeft + 4 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L2);

            L = new Label() { AutoSize = false, Left = iLeft - iWidth, Top = iTop, Width = iWidth + 10, Height = iHeight, Text = Text_Beschreibung, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(sFontname, 10, FontStyle.Bold) };
            Owner.Controls.Add(L);
        }

        public void Set_Elektronen(int Elektronen)
        {
            // Single arrows fill all five boxes by count 5. A count n from 6 to 10 pairs n - 5
            // boxes from the left, so 7 gives ⇅ ⇅ ↑ ↑ ↑. 0, negative counts and counts above 10
            // clear all five.
            switch (Elektronen)
            {
                case 1:
                    Lm2.Text = "↑";
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    break;
                case 2:
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    break;
                case 3:
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "";
                    L2.Text = "";
                    break;
                case 4:
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "";
                    break;
                case 5:
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    break;
                case 6:
                    Lm2.Text = "⇅";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    break;
                case 7:
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    break;
                case 8:
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    break;
                case 9:
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    L2.Text = "↑";
                    break;
                case 10:
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    L2.Text = "⇅";
                    break;
                case 0:
                default:
                    Lm2.Text = "";
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    break;
            }
        }
    }

    /// <summary>
    /// Seven boxes, Lm3 to L3 from left to right, for up to fourteen electrons.
    /// </summary>
    class fOrbital
    {
        Label Lm3;
        Label Lm2;
        Label Lm1;
        Label L0;
        Label L1;
        Label L2;
        Label L3;
        Label L;

        /// <summary>
        /// Boxes start at iLeft + k * iWidth for k from 0 to 6, so the row spans 7 * iWidth. The
        /// caption again sits one box width to the left.
        /// </summary>
        public fOrbital(Control Owner, int iLeft, int iTop, int iHeight, int iWidth, string Text_Beschreibung, Color c, int iFontwidth, string sFontname = "Palatino Linotype")
        {
            Lm3 = new Label() { AutoSize = false, Left = iLeft, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm3);

            Lm2 = new Label() { AutoSize = false, Left = iLeft + iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm2);

            Lm1 = new Label() { AutoSize = false, Left = iLeft + 2 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(Lm1);

            L0 = new Label() { AutoSize = false, Left = iLeft + 3 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L0);

            L1 = new Label() { AutoSize = false, Left = iLeft + 4 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L1);

            L2 = new Label() { AutoSize = false, Left = iLeft + 5 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L2);

            L3 = new Label() { AutoSize = false, Left = iLeft + 6 * iWidth, Top = iTop, Width = iWidth, Height = iHeight, Text = "", TextAlign = ContentAlignment.MiddleCenter, BackColor = c, BorderStyle = BorderStyle.FixedSingle, Font = new Font(sFontname, iFontwidth, FontStyle.Bold) };
            Owner.Controls.Add(L3);

            L = new Label() { AutoSize = false, Left = iLeft - iWidth, Top = iTop, Width = iWidth + 10, Height = iHeight, Text = Text_Beschreibung, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(sFontname, 10, FontStyle.Bold) };
            Owner.Controls.Add(L);
        }

        public void Set_Elektronen(int Elektronen)
        {
            // Counts 1 to 7 set single arrows from the left. A count n from 8 to 14 pairs n - 7
            // boxes from the left, so 9 gives ⇅ ⇅ ↑ ↑ ↑ ↑ ↑.
            switch (Elektronen)
            {
                case 1:
                    Lm3.Text = "↑";
                    Lm2.Text = "";
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    L3.Text = "";
                    break;
                case 2:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    L3.Text = "";
                    break;
                case 3:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    L3.Text = "";
                    break;
                case 4:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "";
                    L2.Text = "";
                    L3.Text = "";
                    break;
                case 5:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "";
                    L3.Text = "";
                    break;
                case 6:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "";
                    break;
                case 7:
                    Lm3.Text = "↑";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 8:
                    Lm3.Text = "⇅";
                    Lm2.Text = "↑";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 9:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "↑";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 10:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "↑";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 11:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "↑";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 12:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    L2.Text = "↑";
                    L3.Text = "↑";
                    break;
                case 13:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    L2.Text = "⇅";
                    L3.Text = "↑";
                    break;
                case 14:
                    Lm3.Text = "⇅";
                    Lm2.Text = "⇅";
                    Lm1.Text = "⇅";
                    L0.Text = "⇅";
                    L1.Text = "⇅";
                    L2.Text = "⇅";
                    L3.Text = "⇅";
                    break;
                // Unlike the other classes there is no explicit case 0, but this branch clears
                // zero, negative and above-14 counts alike.
                default:
                    Lm3.Text = "";
                    Lm2.Text = "";
                    Lm1.Text = "";
                    L0.Text = "";
                    L1.Text = "";
                    L2.Text = "";
                    L3.Text = "";
                    break;
            }
        }
    }
}
