using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace RemoteDisplay.Tests
{
    public class ScaledTextTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test's forms are released by its own
        /// Dispose.
        /// </summary>
        private List<Form> forms = new List<Form>();

        // A ScaledText on a shown form, so that its Load has run before Text is set, as in
        // caldaNia's Program.
        private T Show<T>() where T : ScaledText, new()
        {
            Form form = new Form();
            form.ClientSize = new Size(600, 400);
            T scaledText = new T();
            scaledText.Dock = DockStyle.Fill;
            form.Controls.Add(scaledText);
            form.Show();
            this.forms.Add(form);
            return scaledText;
        }

        private class ClickableScaledText : ScaledText
        {
            public void Press(int x, int y)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        public void Dispose()
        {
            foreach (Form form in this.forms)
            {
                form.Dispose();
            }
        }

        private static string Lines(int count)
        {
            return string.Join(Environment.NewLine, Enumerable.Range(0, count).Select(n => "Line " + n));
        }

        private static bool HasPixel(Image image, Color color)
        {
            Bitmap bitmap = (Bitmap)image;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    // ToArgb compares only the colour values, while Color equality would also
                    // compare names.
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static byte[] Bytes(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Bmp);
                return stream.ToArray();
            }
        }

        [Fact]
        public void Text_DrawsSelectedLineInPrimaryColour()
        {
            ScaledText scaledText = this.Show<ScaledText>();
            scaledText.ColorofPrimaryLine = Color.Red;
            scaledText.Text = Lines(11);
            Assert.Equal(4, scaledText.SelectedLine);
            Assert.True(HasPixel(scaledText.BackgroundImage, Color.Red));
            // Each redraw releases the bitmap it replaces; an empty text leaves nothing drawn.
            Image drawn = scaledText.BackgroundImage;
            scaledText.SelectedLine = 5;
            // A disposed Image throws ArgumentException when used, which shows the old bitmap was
            // released.
            Assert.Throws<ArgumentException>(() => drawn.Width);
            scaledText.Text = "";
            Assert.Null(scaledText.BackgroundImage);
        }

        [Fact]
        public void Text_DrawsSelectedLinePastThe300th()
        {
            ScaledText scaledText = this.Show<ScaledText>();
            scaledText.ColorofPrimaryLine = Color.Red;
            scaledText.Text = Lines(320);
            scaledText.SelectedLine = 310;
            Assert.True(HasPixel(scaledText.BackgroundImage, Color.Red));
        }

        [Fact]
        public void SelectedLine_ChangesOnceFromCodeOrScrollBarAndIgnoresLinesPastTheText()
        {
            ScaledText scaledText = this.Show<ScaledText>();
            scaledText.Text = Lines(11);
            int raised = 0;
            scaledText.SelectedLineChanged += delegate (object sender, EventArgs e) { raised++; };
            scaledText.SelectedLine = 6;
            Assert.Equal(6, scaledText.SelectedLine);
            Assert.Equal(1, raised);
            // 11 is one past the last index of eleven lines, so it is ignored and raises nothing.
            scaledText.SelectedLine = 11;
            Assert.Equal(6, scaledText.SelectedLine);
            Assert.Equal(1, raised);
            // Setting the scroll bar's Value selects that line and raises the event once more.
            scaledText.Controls.OfType<VScrollBar>().Single().Value = 7;
            Assert.Equal(7, scaledText.SelectedLine);
            Assert.Equal(2, raised);
        }

        [Fact]
        public void Click_SelectsEnlargedLineOnlyWithinItsDrawnText()
        {
            ClickableScaledText scaledText = this.Show<ClickableScaledText>();
            scaledText.EnableClick = true;
            scaledText.Text = Lines(11);
            // Line 5 is drawn four times enlarged in slot 4, below slots 1, 2, 3 and 6 font heights high.
            Font font = scaledText.Font;
            // 13 font heights passes the 12 of the slots above (1 + 2 + 3 + 6), so y falls inside
            // the enlarged line rather than on its edge.
            int y = (int)font.GetHeight() + 13 * font.Height;
            float width;
            using (Graphics g = scaledText.CreateGraphics())
            {
                width = g.MeasureString("Line 5", new Font(font.FontFamily, (int)(font.Size * 4))).Width;
            }
            scaledText.Press((int)(width + 20), y);
            Assert.Equal(4, scaledText.SelectedLine);
            scaledText.Press((int)(width * 0.9), y);
            Assert.Equal(5, scaledText.SelectedLine);
        }

        [Fact]
        public void Font_AfterTextDrawsAsFontBeforeText()
        {
            ScaledText textFirst = this.Show<ScaledText>();
            textFirst.Text = Lines(11);
            textFirst.Font = new Font(FontFamily.GenericSansSerif, 6);
            ScaledText fontFirst = this.Show<ScaledText>();
            fontFirst.Font = new Font(FontFamily.GenericSansSerif, 6);
            fontFirst.Text = Lines(11);
            textFirst.SelectedLine = 5;
            fontFirst.SelectedLine = 5;
            // Comparing the BMP bytes compares every pixel, so Font set after Text must redraw
            // exactly as Font set before.
            Assert.Equal(Bytes(fontFirst.BackgroundImage), Bytes(textFirst.BackgroundImage));
        }
    }
}
