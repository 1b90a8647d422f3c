using System;
using System.Drawing;
using System.Windows.Forms;
using com.bridenia.IO.Camera;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class PreviewTests
    {
        /// <summary>A picture of vertical bands, each width x 480 of one colour, 640 wide in all.</summary>
        private static Bitmap Bands(params Color[] colors)
        {
            Bitmap bitmap = new Bitmap(640, 480);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    // Band i starts at 640 × i / n and is 640 / n wide. This tiles the 640 columns
                    // exactly for the 1, 2 and 4 colours the tests use.
                    g.FillRectangle(new SolidBrush(colors[i]), 640 * i / colors.Length, 0, 640 / colors.Length, 480);
                }
            }
            return bitmap;
        }

        private static readonly Color Left = Color.FromArgb(255, 100, 50);
        private static readonly Color Right = Color.FromArgb(40, 220, 120);

        private static FormARPLA StartPreview(Dialogs dialogs, Bitmap picture)
        {
            FormARPLA form = Harness.Start(dialogs, picture);
            Harness.Click(form, "buttonCameraStart");
            return form;
        }

        /// <summary>
        /// Fails unless the pixel is grey, as the single-channel and auto contrast views show, and
        /// returns its level.
        /// </summary>
        private static int Grey(FormARPLA form, int x, int y)
        {
            Color c = Harness.Pixel(form, x, y);
            Assert.True(c.R == c.G && c.G == c.B, "grey expected: " + c);
            return c.G;
        }

        /// <summary>Preview: the green channel averaged over 2^2 frames (each frame's picture replacing and disposing the last), max brightness (red: a channel is saturated), max contrast, histogram; Stop returns to idle.</summary>
        [Fact]
        public void PreviewShowsTheAveragedChannelWithBrightnessContrastAndHistogram()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Left, Right));
                Assert.Equal("Preview", Harness.Control<Label>(form, "labelStatus").Text);
                Harness.Ticks(form, 1);
                // After one tick the four-frame average holds one frame of green 100, so the level
                // is 100 / 4 = 25.
                Assert.Equal(25, Grey(form, 100, 100));
                Image shown = Harness.Control<PictureBox>(form, "pictureBoxMain").Image;
                Harness.Ticks(form, 3);
                Assert.Throws<ArgumentException>(() => shown.Width); // the frame it replaces is disposed
                Assert.Equal(100, Grey(form, 100, 100));
                Assert.Equal(220, Grey(form, 500, 100));
                Assert.Equal("220", Harness.Control<Label>(form, "labelMaxBrightnessValue").Text);
                // Red because the left band's red channel is 255, even though the green maximum
                // shown is 220.
                Assert.Equal(Color.Red, Harness.Control<Label>(form, "labelMaxBrightnessValue").BackColor);
                // 120 is the difference between the two band levels, 220 - 100.
                Assert.Equal("120", Harness.Control<Label>(form, "labelMaxContrastValue").Text);
                Bitmap histgram = (Bitmap)Harness.Control<PictureBox>(form, "pictureBoxHistgramR").Image;
                // Columns 50 and 110 are half of the levels 100 and 220. Column 80, level 160, has
                // no pixels and stays transparent.
                Assert.Equal(Color.Lime.ToArgb(), histgram.GetPixel(50, 10).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), histgram.GetPixel(110, 10).ToArgb());
                Assert.Equal(0, histgram.GetPixel(80, 10).A);

                // A second click on the same button stops the preview.
                Harness.Click(form, "buttonCameraStart");
                Assert.Equal("Idle", Harness.Control<Label>(form, "labelStatus").Text);
                Assert.Equal("Start Camera", Harness.Control<Button>(form, "buttonCameraStart").Text);
                form.Dispose();
            }
        }

        /// <summary>Colour channel: red, green, blue and red minus blue (R/2 - B/2 + 128) are what the preview averages.</summary>
        [Fact]
        public void ChannelButtonsChooseWhatIsAveraged()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Color.FromArgb(200, 100, 50)));
                // Each channel is chosen in turn and given four ticks to fill the average. Red
                // minus blue of 200 and 50 gives 200/2 - 50/2 + 128 = 203.
                foreach (var channel in new[] { Tuple.Create("radioButtonChannelRed", 200), Tuple.Create("radioButtonChannelBlue", 50), Tuple.Create("radioButtonCahnnelGreen", 100), Tuple.Create("radioButtonColorChannelDiffRB", 203) })
                {
                    Harness.Control<RadioButton>(form, channel.Item1).Checked = true;
                    Harness.Ticks(form, 4);
                    Assert.Equal(channel.Item2, Grey(form, 320, 240));
                }
                // No channel of 200,100,50 reaches 255, so the brightness label keeps the default
                // colour.
                Assert.Equal(SystemColors.Control, Harness.Control<Label>(form, "labelMaxBrightnessValue").BackColor);
                form.Dispose();
            }
        }

        /// <summary>Visual modes: auto contrast stretches the channel to 0..255, the colour map colours it by 16 steps, raw image shows the camera's own window.</summary>
        [Fact]
        public void VisualModesStretchOrColourThePicture()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Left, Right));
                Harness.Control<RadioButton>(form, "radioButtonAutoContrast").Checked = true;
                Harness.Ticks(form, 4);
                // Auto contrast maps the lowest level, 100, to 0 and the highest, 220, to 255.
                Assert.Equal(0, Grey(form, 100, 100));
                Assert.Equal(255, Grey(form, 500, 100));

                Harness.Control<RadioButton>(form, "radioButtonBrightnessColormap").Checked = true;
                Harness.Ticks(form, 4);
                Assert.Equal(Color.FromArgb(0x10, 0x80, 0x80).ToArgb(), Harness.Pixel(form, 100, 100).ToArgb());
                Assert.Equal(Color.FromArgb(0xFF, 0xA5, 0x00).ToArgb(), Harness.Pixel(form, 500, 100).ToArgb());
                // In colour map mode the contrast value, and the brightness of a right-clicked
                // pixel, are shown as a dash.
                Assert.Equal("-", Harness.Control<Label>(form, "labelMaxContrastValue").Text);
                Harness.Call(form, "pictureBoxMain_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
                Assert.Equal("-", Harness.Control<Label>(form, "labelBrightnessOfPixel").Text);

                Harness.Control<RadioButton>(form, "radioButtonRawImage").Checked = true;
                // Raw image hides the picture box and shows the panel at once; no tick is needed.
                Assert.False(Harness.Control<PictureBox>(form, "pictureBoxMain").Visible);
                Assert.True(Harness.Control<Panel>(form, "previewPanel").Visible);
                form.Dispose();
            }
        }

        /// <summary>Edge filter: edges at or above the peak ratio of the held maximum are orange, at or above the middle between it and 100 % red; Reset forgets the maximum.</summary>
        [Fact]
        public void EdgeFilterHighlightsPeaksAgainstTheHeldMaximum()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                // Green bands of 100, 220, 160 and 160, each 160 pixels wide. They give a step of
                // 120 at x 160, a step of 60 at x 320 and none at x 480.
                FormARPLA form = StartPreview(dialogs, Bands(Color.FromArgb(0, 100, 0), Color.FromArgb(0, 220, 0), Color.FromArgb(0, 160, 0), Color.FromArgb(0, 160, 0)));
                // Four ticks first, so the average is full before the filter starts holding its
                // maximum.
                Harness.Ticks(form, 4);
                Harness.Control<RadioButton>(form, "radioButtonLaplacianFilter").Checked = true;
                Assert.True(Harness.Control<Button>(form, "buttonReset").Enabled);
                // At 50 %, a response of 240 or more is orange. One of 360 or more, midway between
                // 50 % and 100 % of 480, is red.
                form.PeakRatio = 50;
                Harness.Ticks(form, 2);
                Color red = Color.FromArgb(255, 0, 0), orange = Color.FromArgb(255, 128, 0);
                Assert.Equal(red, Harness.Pixel(form, 159, 240));   // Sobel 4 x 120 = 480, the held maximum
                Assert.Equal(orange, Harness.Pixel(form, 320, 240)); // 4 x 60 = 240 = 50 % of it
                // x 400 lies inside a flat band, so it shows the band's own grey.
                Assert.Equal(Color.FromArgb(160, 160, 160), Harness.Pixel(form, 400, 240));

                form.PeakRatio = 100;
                Harness.Ticks(form, 1);
                // At 100 % the 240 edge is below the held 480, so it falls back to grey.
                Assert.Equal(Color.FromArgb(160, 160, 160), Harness.Pixel(form, 320, 240));
                Harness.Click(form, "buttonReset");
                Harness.Ticks(form, 1);
                // The test expects the 240 edge at x 320 to reach red on the first tick after
                // Reset.
                Assert.Equal(red, Harness.Pixel(form, 320, 240));
                form.Dispose();
            }
        }

        /// <summary>The four differential filters on one 3x3 patch, and the configuration switching to each while the camera runs.</summary>
        [Fact]
        public void DifferentialFiltersOnAPatchAndChosenInTheConfiguration()
        {
            // Taken row by row, Sobel's x and y sums of this patch are 85 and 245, and the
            // truncated root of 85² + 245² is 259. Prewitt's are 65 and 185, giving 196. Laplacian
            // 5 is the eight outer values' sum, 405, minus 8 × 50.
            byte[] patch = { 10, 20, 30, 40, 50, 60, 70, 80, 95 };
            var expected = new[] { Tuple.Create("DifferentialFilterSobel", 259), Tuple.Create("DifferentialFilterPrewitt", 196), Tuple.Create("DifferentialFilterLaplacian", 5), Tuple.Create("DifferentialFilterNeighborDiff", 40) };
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Color.Gray));
                string[] radios = { "radioButtonSobel", "radioButtonPrewitt", "radioButtonLaplacian", "radioButtonNeighborDiff" };
                // Counting down makes each pass select a filter other than the one the last pass
                // left.
                for (int i = 3; i >= 0; i--)
                {
                    // The handler runs during the Click below, while the configuration form is
                    // open, so i is still this pass's value.
                    dialogs.Other = f => { if (!(f is FormConfig)) return false; Harness.Control<RadioButton>(f, radios[i]).Checked = true; Harness.Click(f, "buttonOK"); return true; };
                    Harness.Click(form, "buttonConfig");
                    object filter = Harness.Get<object>(form, "dfc");
                    Assert.Equal(expected[i].Item1, filter.GetType().Name);
                    // calcValue takes the nine bytes as separate arguments, so each is boxed into
                    // the argument array.
                    Assert.Equal(expected[i].Item2, Harness.Call(filter, "calcValue", Array.ConvertAll(patch, b => (object)b)));
                }
                form.Dispose();
            }
        }

        /// <summary>Right click shows the brightness of that pixel; the histogram's vertical scale halves each click and wraps from 200 to 25600.</summary>
        [Fact]
        public void PixelBrightnessAndHistogramScale()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Left, Right));
                Harness.Ticks(form, 4);
                // x 500 is in the right band, whose level is 220 after four ticks.
                Harness.Call(form, "pictureBoxMain_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 500, 100, 0));
                Assert.Equal("220", Harness.Control<Label>(form, "labelBrightnessOfPixel").Text);

                string scales = Harness.Control<Label>(form, "labelVirticalScale").Text;
                for (int i = 0; i < 5; i++)
                {
                    Harness.Click(form, "buttonChangeScale");
                    scales += " " + Harness.Control<Label>(form, "labelVirticalScale").Text;
                }
                // The scale starts at 3200 and halves at each click. After 200 it wraps to 25600.
                Assert.Equal("3200 1600 800 400 200 25600", scales);
                form.Dispose();
            }
        }

        /// <summary>Zoom x1, x2, x4 about the clicked place, kept inside the picture; the position map moves it.</summary>
        [Fact]
        public void ZoomAboutTheClickedPlaceWithinTheBorders()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = StartPreview(dialogs, Bands(Left, Right));
                // A left click at 400,240 zooms to x2 about that place, so picture x 240 to 560
                // fill the width.
                Harness.Call(form, "pictureBoxMain_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 400, 240, 0));
                Assert.Equal("x2", Harness.Control<Label>(form, "labelMagnifuction").Text);
                Harness.Ticks(form, 4);
                Assert.Equal(100, Grey(form, 158, 240)); // x 240..560 of the picture: its middle (320) at 160
                // Display x 162 is picture x 321, in the right band.
                Assert.Equal(220, Grey(form, 162, 240));

                // The test expects this map click to put the centre on its limits at x2, where the
                // view is 320x240: x 479 = 639 - 160 and y 120 = 240 / 2.
                Harness.Call(form, "pictureBoxZoomPosition_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 79, 1, 0));
                Assert.Equal(479, Harness.Get<int>(form, "zoomXPosition"));
                Assert.Equal(120, Harness.Get<int>(form, "zoomYPosition"));

                Harness.Click(form, "buttonZoom");
                Assert.Equal("x4", Harness.Control<Label>(form, "labelMagnifuction").Text);
                Harness.Call(form, "pictureBoxZoomPosition_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 79, 1, 0));
                // At x4 the view is 160x120, so the limits become 559 = 639 - 80 and 60.
                Assert.Equal(559, Harness.Get<int>(form, "zoomXPosition"));
                Assert.Equal(60, Harness.Get<int>(form, "zoomYPosition"));
                // Zoom after x4 returns to x1.
                Harness.Click(form, "buttonZoom");
                Assert.Equal("x1", Harness.Control<Label>(form, "labelMagnifuction").Text);
                Harness.Ticks(form, 4);
                // At x1 the whole picture is shown again, so x 319 is the last column of the left
                // band.
                Assert.Equal(100, Grey(form, 319, 240));
                form.Dispose();
            }
        }

        /// <summary>CaptureDevice.Capture fits frames to 640x480: larger ones resized or, with trim, cut from the middle; smaller ones resized.</summary>
        [Fact]
        public void LargerAndSmallerCamerasFitThePreview()
        {
            // Each case gives width, height, the trim setting and the level expected at x 150. The
            // left quarter of each picture is Left and the rest Right.
            foreach (var camera in new[] { Tuple.Create(1280, 960, false, 100), Tuple.Create(1280, 960, true, 220), Tuple.Create(320, 240, false, 100) })
            {
                Bitmap picture = new Bitmap(camera.Item1, camera.Item2);
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(Right);
                    g.FillRectangle(new SolidBrush(Left), 0, 0, camera.Item1 / 4, camera.Item2);
                }
                Harness.SetCameras(picture);
                Harness.Settings.Reset();
                Harness.Settings["IsUseTrim"] = camera.Item3;
                // Saved before the form is created, so the new form starts with trim on or off.
                Harness.Settings.Save();
                using (Dialogs dialogs = new Dialogs())
                {
                    FormARPLA form = Harness.Start(dialogs);
                    Harness.Click(form, "buttonCameraStart");
                    Harness.Ticks(form, 4);
                    // Resized, 1280 becomes 640 and the 320-wide quarter becomes 160, so x 150
                    // falls in it. Trimmed, the middle 640 from x 320 holds only Right. The
                    // 320-wide picture doubles, and its 80-wide quarter again ends at 160.
                    Assert.Equal(camera.Item4, Grey(form, 150, 240));
                    Assert.Equal(220, Grey(form, 170, 240));
                    form.Dispose();
                }
            }
        }

        /// <summary>VideoCapture: 4 bytes a pixel, rows top-down, blue, green, red, alpha; and back.</summary>
        [Fact]
        public void VideoCaptureByteOrder()
        {
            Bitmap bitmap = new Bitmap(2, 2);
            bitmap.SetPixel(1, 0, Color.FromArgb(255, 30, 20, 10));
            bitmap.SetPixel(0, 1, Color.FromArgb(128, 60, 50, 40));
            byte[] bytes = VideoCapture.BitmapToByteArray(bitmap);
            // Pixel (1,0) becomes bytes 4 to 7 and pixel (0,1) bytes 8 to 11, each as blue, green,
            // red, alpha. Unset pixels of a new bitmap are transparent black, all zero.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 10, 20, 30, 255, 40, 50, 60, 128, 0, 0, 0, 0 }, bytes);
            Bitmap back = VideoCapture.ByteArrayToBitmap(bytes, 2, 2);
            // Converting back keeps the pixel's alpha of 128.
            Assert.Equal(Color.FromArgb(128, 60, 50, 40), back.GetPixel(0, 1));
        }
    }
}
