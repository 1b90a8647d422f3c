/*
 * Records AVI files from a 320x240 grey camera into a fresh folder per test and reads back their
 * headers. The tests cover the repeat count and automatic stop with the main timer running, the
 * file name's time stamp for each suffix mode, and MJPG output with the compressor enabled. Start
 * saves the recording settings before creating the form and then starts the preview.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class RecordingTests
    {
        private static FormARPLA Start(Dialogs dialogs, string folder, bool compressor)
        {
            Harness.SetCameras(Harness.Picture(320, 240, Color.Gray));
            Harness.Settings.Reset();
            // The folder gets a trailing slash, and the rec_ prefix is what the file names are
            // checked against.
            Harness.Settings["AviFilePath"] = folder + "/";
            Harness.Settings["AviFileNamePrefix"] = "rec_";
            Harness.Settings["IsEnableCompressor"] = compressor;
            Harness.Settings["CompressorFilterName"] = "Sample MJPEG Compressor";
            Harness.Settings.Save();
            FormARPLA form = Harness.Start(dialogs);
            Harness.Click(form, "buttonCameraStart");
            return form;
        }

        private static string Folder()
        {
            // A new GUID-named folder, so each test counts only its own files.
            return Directory.CreateDirectory(Path.Combine(Harness.Root, "avi-" + Guid.NewGuid())).FullName;
        }

        private static string Avi(string file, out int frames)
        {
            // Only the first 256 bytes are read; the avih, strh and strf chunks are expected to
            // lie within them.
            byte[] b = new byte[256];
            using (FileStream s = File.OpenRead(file)) s.Read(b, 0, b.Length);
            string text = Encoding.ASCII.GetString(b);
            // ASCII decoding maps each byte to one character, so IndexOf gives byte offsets.
            // Adding 8 skips the chunk's four-letter tag and its 4-byte size, and offset then
            // moves within the chunk's data.
            Func<string, int, int> at = (tag, offset) => BitConverter.ToInt32(b, text.IndexOf(tag) + 8 + offset);
            Func<int, string> fcc = v => v == 0 ? "BI_RGB" : Encoding.ASCII.GetString(BitConverter.GetBytes(v));
            // In avih, offset 16 is the total frame count, and 32 and 36 are the width and height.
            // In strh, 4 is the handler code, and in strf, 16 is the bitmap header's compression,
            // where 0 is BI_RGB.
            frames = at("avih", 16);
            return at("avih", 32) + "x" + at("avih", 36) + " " + fcc(at("strh", 4)) + " " + fcc(at("strf", 16));
        }

        /// <summary>Recording stops by itself after the set time and repeats the set count, a new uncompressed AVI each time, then back to preview.</summary>
        [Fact]
        public void RecordsTheSetTimeTheSetNumberOfTimes()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                string folder = Folder();
                FormARPLA form = Start(dialogs, folder, false);
                NumericUpDown seconds = Harness.Control<NumericUpDown>(form, "numericUpDownSeconds");
                // Minimum is set before Value because NumericUpDown rejects a value below its
                // minimum.
                seconds.Minimum = 1;
                seconds.Value = 1;
                NumericUpDown count = Harness.Control<NumericUpDown>(form, "numericUpDownCoount");
                count.Value = 2;
                Label status = Harness.Control<Label>(form, "labelStatus");
                Button rec = Harness.Control<Button>(form, "buttonMovieCapture");
                Timer timer = Harness.Get<Timer>(form, "timerMain");
                // Start stopped the main timer, and this test waits in real time for recording to
                // stop and repeat by itself, so the timer is restarted.
                timer.Start();
                rec.PerformClick();
                Assert.Equal("Recording Stop Rec", status.Text + " " + rec.Text);
                // The count drops to 1 during the second recording and shows 2 again once both are
                // done.
                bool repeated = Harness.WaitUntil(() => count.Value == 1, 5000);
                bool stopped = Harness.WaitUntil(() => rec.Text == "Start Rec", 5000);
                timer.Stop();
                Assert.True(repeated && stopped);
                Assert.Equal("Preview 2", status.Text + " " + count.Value);
                string[] files = Directory.GetFiles(folder);
                Assert.Equal(2, files.Length);
                foreach (string file in files)
                {
                    int frames;
                    // The name is rec_ followed by a 14-digit time stamp, parsed as yyyyMMddHHmmss
                    // in the next test.
                    Assert.Matches(@"/rec_\d{14}\.avi$", file);
                    Assert.Equal("320x240 BI_RGB BI_RGB", Avi(file, out frames));
                    Assert.InRange(frames, 15, 25); // 1 s at 15 fps, stopped at the next 250 ms tick
                }
                form.Dispose();
            }
        }

        /// <summary>The file name's time is the start, finish or middle time by the suffix mode.</summary>
        [Fact]
        public void NamesTheFileByStartFinishOrMiddleTime()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                string folder = Folder();
                FormARPLA form = Start(dialogs, folder, false);
                Harness.Control<NumericUpDown>(form, "numericUpDownSeconds").Value = 10;
                // Expected offsets from the start for the start, finish and middle time of a
                // 10-second recording.
                int[] offsets = { 0, 10, 5 };
                for (int mode = 0; mode < 3; mode++)
                {
                    form.AviFileNameSuffix = mode;
                    // The lower bound is one second earlier because the name keeps only whole
                    // seconds.
                    DateTime before = DateTime.Now.AddSeconds(offsets[mode]).AddMilliseconds(-1000);
                    Harness.Click(form, "buttonMovieCapture");
                    DateTime after = DateTime.Now.AddSeconds(offsets[mode]);
                    // Recording stops at once, yet the name is expected to carry the finish or
                    // middle time of the full 10 seconds.
                    Harness.Click(form, "buttonMovieCapture");
                    string file = Directory.GetFiles(folder)[0];
                    // The 14 characters after the rec_ prefix.
                    DateTime named = DateTime.ParseExact(Path.GetFileName(file).Substring(4, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    Assert.InRange(named, before, after);
                    File.Delete(file);
                }
                form.Dispose();
            }
        }

        /// <summary>With the compressor chosen at start the recording is MJPG, for the time it ran until Stop Rec.</summary>
        [Fact]
        public void RecordsMjpgWithTheCompressor()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                string folder = Folder();
                FormARPLA form = Start(dialogs, folder, true);
                Harness.Click(form, "buttonMovieCapture");
                // About a second of real time with the message loop running, giving 15 to 25
                // frames at 15 fps.
                Harness.Pump(1000);
                Harness.Click(form, "buttonMovieCapture");
                int frames;
                Assert.Equal("320x240 MJPG MJPG", Avi(Directory.GetFiles(folder)[0], out frames));
                Assert.InRange(frames, 15, 25);
                form.Dispose();
            }
        }
    }
}
