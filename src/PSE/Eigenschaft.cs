/*
 * Pairs a bold caption label with a regular value label on a parent control to form one labelled
 * row of a detail display. The constructor creates both labels and adds them to the owner. After
 * that, the position and width setters move the two labels together, so the value label starts
 * where the caption ends. Each row is identified by its Name, which callers match to decide which
 * text to write into Wert.
 */
namespace PSE
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class Eigenschaft
    {
        private Label LBezeichnung;
        private Label LWert;
        private int iLeft;
        private int iTop;
        private int iHeight;
        private int iWidth;
        private string sWert;
        private string sBezeichnung;
        private string sName;

        /// <summary>
        /// Keeps the stored text and the visible value label in step; the getter returns the stored
        /// copy, not the label's current Text.
        /// </summary>
        public string Wert
        {
            get
            {
                return this.sWert;
            }

            set
            {
                this.sWert = value;
                this.LWert.Text = value;
            }
        }

        public string Bezeichnung
        {
            get
            {
                return this.sBezeichnung;
            }

            set
            {
                this.sBezeichnung = value;
                this.LBezeichnung.Text = value;
            }
        }

        public int Left
        {
            get
            {
                return this.iLeft;
            }

            set
            {
                this.iLeft = value;
                this.LBezeichnung.Left = value;
                // The value label starts at the caption's right edge. For example, Left = 10 with
                // a caption width of 120 puts it at 130, and setting Left and Width in either
                // order ends at the same spot.
                this.LWert.Left = this.LBezeichnung.Width + value;
            }
        }

        public int Top
        {
            get
            {
                return this.iTop;
            }

            set
            {
                this.iTop = value;
                this.LBezeichnung.Top = value;
                this.LWert.Top = value;
            }
        }

        public int Width
        {
            get
            {
                return this.iWidth;
            }

            set
            {
                this.iWidth = value;
                this.LBezeichnung.Width = value;
                // Re-anchors the value label to the caption's new right edge while keeping the
                // caption's current left position.
                this.LWert.Left = value + this.LBezeichnung.Left;
            }
        }

        /// <summary>
        /// Only stored: changing it moves or resizes neither label.
        /// </summary>
        public int Height
        {
            get => this.iHeight;
            set => this.iHeight = value;
        }

        public string Name
        {
            get => this.sName;
            set => this.sName = value;
        }

        public Eigenschaft(Control Owner)
        {
            this.LBezeichnung = new Label
            {
                Left = 0,
                Top = 0,
                Width = 0,
                Font = new Font("Palatino Linotype", 10f, FontStyle.Bold)
            };
            Owner.Controls.Add(this.LBezeichnung);
            // Placed at the caption's width, which is 0 here, so both labels overlap until Width
            // is set; AutoSize lets it grow with its text.
            this.LWert = new Label
            {
                Left = this.LBezeichnung.Width,
                Top = 0,
                Font = new Font("Palatino Linotype", 10f, FontStyle.Regular),
                AutoSize = true
            };
            Owner.Controls.Add(this.LWert);
            // The initial height is the integer mean of the two label heights; for example, 23 and
            // 17 give 20.
            this.iHeight = (this.LBezeichnung.Height + this.LWert.Height) / 2;
        }
    }
}
