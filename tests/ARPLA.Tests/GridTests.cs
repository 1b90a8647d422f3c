/*
 * Checks the grid overlay on the preview, each time over a flat grey camera picture. It covers the
 * shipped grid under default settings, a grid image the test writes itself, and a screen region
 * captured from a borderless window. Colours are read from the preview's bitmap after a few calls
 * of the timer's tick, and blended values are compared within a tolerance.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Compares each channel within 2 of the expected value, since blending at a fractional
        /// transparency rounds. For example, 128 + 127 × 0.4 = 178.8 is accepted as 179.
        /// </summary>
        private static void AssertColor(int r, int g, int b, Color c)
        {
            Assert.True(System.Math.Abs(c.R - r) <= 2 && System.Math.Abs(c.G - g) <= 2 && System.Math.Abs(c.B - b) <= 2, "expected " + r + "," + g + "," + b + ": " + c);
        }

        /// <summary>Grid with default settings: the shipped grid's lines over the preview, its black transparent.</summary>
        [Fact]
        public void GridWithDefaultSettingsOverlaysTheShippedGrid()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.FromArgb(9, 9, 9)));
                Harness.Click(form, "buttonCameraStart");
                Harness.Click(form, "buttonDisplayGrid");
                // Four ticks are needed before pixels are read. The line is then searched over x
                // 316 to 325 rather than at one column, and over a picture at 9 the blend gives
                // green about 132 against red and blue about 4.
                Harness.Ticks(form, 4);
                // the line at x 320 at 50 %: 9 * 0.5 + 255 * 0.5 green, 9 * 0.5 red and blue
                Assert.Contains(Enumerable.Range(316, 10).Select(x => Harness.Pixel(form, x, 100)), c => c.G > 120 && c.R < 10 && c.B < 10);
                Assert.Equal(Color.FromArgb(9, 9, 9), Harness.Pixel(form, 100, 100));
                form.Dispose();
            }
        }

        /// <summary>Grid: the configured grid image (black transparent) over the preview at the configured transparency, then the screen region at the position set in the screen device's dialog.</summary>
        [Fact]
        public void GridOverlaysTheImageThenTheScreenAtTheTransparency()
        {
            string grid = System.IO.Path.Combine(Harness.Root, "grid.png");
            using (Bitmap bitmap = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Black);
                    // Draws a 2-pixel white line at x 320 and 321 on black. Only the white shows
                    // over the preview, so x 100 keeps the camera's grey.
                    g.FillRectangle(Brushes.White, 320, 0, 2, 480);
                }
                bitmap.Save(grid);
            }
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.FromArgb(128, 128, 128)));
                Harness.Click(form, "buttonCameraStart");
                ConfigTests.Configure(dialogs, form, f =>
                {
                    Harness.Control<TextBox>(f, "textBoxGridImagePath").Text = grid;
                    Harness.Control<NumericUpDown>(f, "numericUpDownTransparancy").Value = 40;
                });
                Harness.Click(form, "buttonDisplayGrid");
                Harness.Ticks(form, 4);
                // 128 + (255 - 128) * 0.4
                AssertColor(179, 179, 179, Harness.Pixel(form, 321, 100));
                Assert.Equal(Color.FromArgb(128, 128, 128), Harness.Pixel(form, 100, 100));
                // The configuration's 40 is stored as the fraction 0.4.
                Assert.Equal(0.4f, Harness.Settings["TransparancyValue"]);
                Assert.Equal(grid, Harness.Settings["GridImagePath"]);

                // A topmost borderless window at 500,300 gives the screen capture a known content:
                // red over its left 100 pixels and a black panel over its right 100.
                using (Form red = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, TopMost = true, BackColor = Color.Red, Location = new Point(500, 300), Size = new Size(200, 150) })
                {
                    red.Controls.Add(new Panel { BackColor = Color.Black, Location = new Point(100, 0), Size = new Size(100, 150) });
                    red.Show();
                    ConfigTests.Configure(dialogs, form, f =>
                    {
                        Harness.Control<CheckBox>(f, "checkBoxIsUseFromCurrentScreen").Checked = true;
                        Harness.Control<TabControl>(f, "tabControl1").SelectedTab = Harness.Control<TabPage>(f, "tabPagePreview3");
                        Harness.Click(f, "buttonFromScreenConf");
                    }, f =>
                    {
                        // Answers only the screen position dialog, taking its first two numeric
                        // boxes as x and y and pressing its single button. Returning false leaves
                        // any other form to a later tick.
                        if (f.Text != "Screen position") return false;
                        NumericUpDown[] xy = f.Controls.OfType<NumericUpDown>().ToArray();
                        xy[0].Value = 500;
                        xy[1].Value = 300;
                        f.Controls.OfType<Button>().Single().PerformClick();
                        return true;
                    });
                    Harness.Pump(300); // the red form repaints where the dialog was
                    // The screen copy held before the ticks is kept, to check that it is disposed
                    // once later frames replace it.
                    Bitmap previousTarget = Harness.Get<Bitmap>(form, "targetBmp");
                    Harness.Ticks(form, 4);
                    Assert.Throws<System.ArgumentException>(() => previousTarget.Width); // each frame's screen copy replaces and disposes the last
                    // red at 0.4 over grey 128: 128 + (255 - 128) * 0.4, 128 * 0.6
                    AssertColor(179, 77, 77, Harness.Pixel(form, 50, 50));
                    // The black panel's half of the region is transparent, so the camera grey
                    // shows through unchanged.
                    Assert.Equal(Color.FromArgb(128, 128, 128), Harness.Pixel(form, 150, 50));
                    Assert.True((bool)Harness.Settings["IsFromScreen"]);
                }
                form.Dispose();
            }
        }
    }
}
