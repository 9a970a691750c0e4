/*
 * Shows multiline text as a vertical list in which the line at the scrollbar value is drawn
 * largest, and the lines around it shrink in steps above and below it. The Text setter splits the
 * text into lines and works out a position and height for each screen slot, and Refresh then draws
 * the lines from value minus three onward into those slots on a bitmap that becomes the background
 * image. The scrollbar value is the selected line: scrolling, the SelectedLine setter and a click
 * on a visible line all change it, and each change redraws. Changing Font rebuilds the whole
 * layout, since every slot size comes from the font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Drawing.Text;

namespace RemoteDisplay
{
    public partial class ScaledText : UserControl
    {
        /// <summary>
        /// These colours paint the enlarged slots: primary for the largest (slot 3), secondary for
        /// slots 2 and 4, and tertiary for slots 1, 5 and 6. Slot 0 and every slot past 6 use
        /// ForeColor.
        /// </summary>
        private Color pri = Color.Lime;
        private Color sec = Color.LimeGreen;
        private Color tie = Color.ForestGreen;

        /// <summary>
        /// The whole text as last set; while it is empty, Refresh draws nothing.
        /// </summary>
        private string text = "";
        /// <summary>
        /// Geometry of one screen slot: its top-left position, the height used for stacking and
        /// click testing, and the width of the text drawn there.
        /// </summary>
        private struct myLine
        {
            public string Text;
            public double X;
            public double Y;
            public double Height;
            public double Width;
        }
        /// <summary>
        /// Layout slots indexed by screen position, rebuilt by the Text setter; Refresh rewrites
        /// each drawn slot's Width.
        /// </summary>
        private List<myLine> line = new List<myLine>();

        public delegate void SelectedLineChangedHandler(Object sender, EventArgs e);

        public ScaledText()
        {
            InitializeComponent();
        }

        public Color ColorofPrimaryLine
        {
            get
            {
                return pri;
            }
            set
            {
                pri = value;
            }
        }
        public Color ColorofSecondaryLines
        {
            get
            {
                return sec;
            }
            set
            {
                sec = value;
            }
        }
        public Color ColorofTieraryLines
        {
            get
            {
                return tie;
            }
            set
            {
                tie = value;
            }
        }

        private bool enableClick = false;
        public bool EnableClick
        {
            get
            {
                return enableClick;
            }
            set
            {
                enableClick = value;
            }
        }

        /// <summary>
        /// The index of the text line shown in the large primary slot. The setter ignores values at
        /// or above the line count, raising no error: with 20 lines Maximum is 28, so only values
        /// below 20 are applied.
        /// </summary>
        public int SelectedLine
        {
            get
            {
                return this.vScrollBar1.Value;
            }
            set
            {
                if (value < this.vScrollBar1.Maximum -8)
                {
                    // vScrollBar1_ValueChanged redraws and raises SelectedLineChanged.
                    this.vScrollBar1.Value = value;
                }

            }
        }

        public event SelectedLineChangedHandler SelectedLineChanged;


        public override string Text
        {

            get
            {
                return text;
            }
            set
            {
                string[] txt = value.Split(new string [] {System.Environment.NewLine}, StringSplitOptions.None);
                // The eight extra steps match the scrollbar's own limit. The highest value a user
                // can scroll to is Maximum minus LargeChange plus one, which with the default
                // LargeChange of 10 is the last line index.
                this.vScrollBar1.Maximum = txt.Length + 8;
                line.Clear();
                int i = 0;
                double y = 0;
                // h starts at the font height so that the first stacked slot can use y + h; slot 0
                // ignores it and sits at the top.
                double h = Font.GetHeight();
                using (Graphics g = this.CreateGraphics())
                {
                    // One entry for each text line, and never fewer than 300 layout slots. Slots
                    // are screen positions, not text lines: slot k holds the geometry for
                    // whichever text line is drawn k-th, and Refresh reads the positions from here.
                    for(int j = 0;j < Math.Max(300, txt.Length);j++)
                    {
                        myLine myL = new myLine();
                        if(j < txt.Length)
                            myL.Text = txt[j];
                        else
                            myL.Text = "";
                        // i always equals j here, so a slot's scale depends only on its position:
                        // 1x, 2x, 3x, 6x (indented 15 pixels), 4x, 3x, 2x, then 1x for all later
                        // slots. If both Font.GetHeight() and FontHeight give 13, the slot tops
                        // are 0, 13, 39, 78, 156, 208, 247 and 273.
                        switch(i)
                        {
                            case 0:
                                myL.X = 0;
                                myL.Y = 0;
                                myL.Height = (int)Font.GetHeight();
                                // This width is only provisional; Refresh replaces it with the
                                // width of whatever line it draws in this slot.
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)Font.Size, FontStyle.Strikeout)).Width;
                                break;
                            case 1:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = FontHeight * 2;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*2), FontStyle.Strikeout)).Width;
                                break;
                            case 2:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = FontHeight* 3;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*3), FontStyle.Strikeout)).Width;
                                break;
                            case 3:
                                myL.X = 15;
                                myL.Y = y + h;
                                myL.Height = FontHeight * 6;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*6), FontStyle.Strikeout)).Width;
                                break;
                            case 4:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = FontHeight * 4;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*4), FontStyle.Strikeout)).Width;
                                break;
                            case 5:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = FontHeight * 3;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*3), FontStyle.Strikeout)).Width;
                                break;
                            case 6:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = FontHeight * 2;
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)(Font.Size*2), FontStyle.Strikeout)).Width;
                                break;
                            default:
                                myL.X = 0;
                                myL.Y = y + h;
                                myL.Height = (int)Font.GetHeight();
                                myL.Width = g.MeasureString(myL.Text, new Font(Font.FontFamily, (int)Font.Size, FontStyle.Strikeout)).Width;
                                break;
                        }
                        // Carrying Y and Height forward places the next slot directly below this
                        // one, with no gap.
                        y = myL.Y;
                        h = myL.Height;
                        line.Add(myL);
                        i = i + 1;
                    }
                }
                // Refresh tests this field, so it is stored before the redraw.
                text = value;
                Refresh();
            }
        }

        public override Font Font
        {
            set
            {
                base.Font = value;
                // The layout comes from the font: the Text setter rebuilds it and redraws.
                Text = text;
            }
            get
            {
                return base.Font;
            }
        }

        private void ScaledText_Paint(object sender, PaintEventArgs e)
        {


        }

        private void ScaledText_Resize(object sender, EventArgs e)
        {
            // The slot layout does not depend on the control's size, so a resize only needs a
            // redraw.
            Refresh();
        }

        public override void Refresh()
        {

            // The scrollbar is pinned to the right edge at full height on every redraw.
            vScrollBar1.Left = (this.Width - vScrollBar1.Width);
            vScrollBar1.Top = 0;
            vScrollBar1.Height = this.Height;

            // Only the scrollbar is placed until text and a layout exist; an empty text clears
            // the drawing of the text before it.
            if (text == "")
            {
                ReplaceBackgroundImage(null);
                return;
            }
            if (line.Count <= 0) return;

            // A fresh bitmap the size of the control is drawn each time and then handed to
            // ReplaceBackgroundImage.
            Bitmap b = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // Slot 0 uses the base size with strikeout, as the smallest line above the
                // selection.
                Font fnt = new Font(Font.FontFamily, Font.Size, FontStyle.Strikeout);

                SolidBrush brush = new SolidBrush(ForeColor);

                Point pnt = new Point(0, 0);
                int i = 0;
                for(int j = vScrollBar1.Value - 3;j < line.Count;j++)
                {
                    if(j >=0 && j < line.Count)
                    {
                        g.DrawString(line[j].Text, fnt, brush, pnt);
                        // Slot i's width becomes that of the text drawn in it, for the click test.
                        myLine slot = line[i];
                        slot.Width = g.MeasureString(line[j].Text, fnt).Width;
                        line[i] = slot;
                    }
                    i = i + 1;
                    // Drawing stops at the first slot whose top is below the bottom edge, so only
                    // visible slots are drawn and measured.
                    if (line[i].Y > Height) break;
                    pnt.X = (int)(line[i].X);
                    pnt.Y = (int)(line[i].Y);
                    Font lastFnt = fnt;
                    SolidBrush lastBrush = brush;
                    // The font and brush chosen here serve the next slot. Lines above the
                    // selection (slots 1 and 2) keep strikeout, while the selected line and those
                    // below it are regular.
                    switch(i)
                    {
                        case 1:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 2), FontStyle.Strikeout);
                            brush = new SolidBrush(this.ColorofTieraryLines);
                            break;
                        case 2:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 3), FontStyle.Strikeout);
                            brush = new SolidBrush(this.ColorofSecondaryLines);
                            break;
                        case 3:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 6), FontStyle.Regular);
                            brush = new SolidBrush(this.ColorofPrimaryLine);
                            break;
                        case 4:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 4), FontStyle.Regular);
                            brush = new SolidBrush(this.ColorofSecondaryLines);
                            break;
                        case 5:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 3), FontStyle.Regular);
                            brush = new SolidBrush(this.ColorofTieraryLines);
                            break;
                        case 6:
                            fnt = new Font(fnt.FontFamily, (int)(Font.Size * 2), FontStyle.Regular);
                            brush = new SolidBrush(this.ColorofTieraryLines);
                            break;
                        default:
                            // this.Font belongs to the control, which is why both disposal checks
                            // skip it.
                            fnt = this.Font;
                            brush = new SolidBrush(ForeColor);
                            break;
                    }
                    // The previous slot's font and brush are released once the next ones exist.
                    if (lastFnt != this.Font) lastFnt.Dispose();
                    lastBrush.Dispose();
                }
                // The font and brush of the last slot reached are still live after the loop.
                if (fnt != this.Font) fnt.Dispose();
                brush.Dispose();
                ReplaceBackgroundImage(b);
            }
        }

        // The bitmap drawn before is released once its replacement is shown.
        private void ReplaceBackgroundImage(Image image)
        {
            Image drawn = this.BackgroundImage;
            this.BackgroundImage = image;
            if (drawn != null) drawn.Dispose();
        }

        /// <summary>
        /// Position of the last mouse press; MouseUp tests this press point, not the point of
        /// release.
        /// </summary>
        int MouseX;
        int MouseY;

        private void ScaledText_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.EnableClick == true)
            {
                // Only the release has to stay inside the control.
                if (e.X > 0 && e.X < this.Width && e.Y > 0 && e.Y < this.Height)
                {
                    for (int i = 0; i < line.Count; i++)
                    {
                        if (MouseY > line[i].Y && MouseY < line[i].Y + line[i].Height)
                        {
                            // The line must exist, and the press must fall within its text as
                            // drawn in slot i (the slot's X and the width Refresh measured there),
                            // so a press on blank space right of a short line selects nothing.
                            if (SelectedLine + (i - 3) >= 0 && ((SelectedLine + (i - 3)) < line.Count && MouseX > line[i].X && MouseX < (line[i].X + line[i].Width)))
                            {
                                
                                SelectedLine = SelectedLine + (i - 3);
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void ScaledText_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.EnableClick == true)
            {
                // Only recorded while clicks are enabled, matching the same check in MouseUp.
                this.MouseX = e.X;
                this.MouseY = e.Y;
            }
        }

        private void ScaledText_Click(object sender, EventArgs e)
        {
            // Focus goes to the scrollbar after a click on the text, so keyboard input then
            // scrolls it.
            vScrollBar1.Focus();
        }

        private void ScaledText_Load(object sender, EventArgs e)
        {
            // Sets up the scrollbar as the Text setter does. Maximum is at least 9, even for empty
            // text, so the start value 4 is always in range.
            string[] txt = this.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            this.vScrollBar1.Maximum = txt.Length + 8;
            // Unless the value is already 4, this fires ValueChanged, which draws and raises
            // SelectedLineChanged.
            vScrollBar1.Value = 4;

        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {

        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // Fires for every change of the scrollbar value, including changes made by the
            // SelectedLine setter, so each change redraws and raises the event once.
            Refresh();
            if (SelectedLineChanged != null)
            {
                SelectedLineChanged(this, new EventArgs());
            }
        }

        private void ScaledText_Scroll(object sender, ScrollEventArgs e)
        {

        }
    }
}
