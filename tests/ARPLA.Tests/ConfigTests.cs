/*
 * xUnit tests of FormARPLA's configuration dialog, driven through Harness and a Dialogs object.
 * Configure sets Dialogs.Other to a handler that is called with a Form and reports whether it
 * handled it. The handler recognises FormConfig, runs the test's action on it and clicks OK;
 * Configure then clicks the main window's configuration button. Each test checks the outcome
 * through the main window's controls and timer, Harness.Settings, the log4net appender and lines
 * counted in ARPLA.log.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class ConfigTests
    {
        /// <summary>Opens the configuration dialog, lets set change it, clicks OK, and stops the main timer that closing it restarts.</summary>
        internal static void Configure(Dialogs dialogs, FormARPLA form, Action<Form> set, Func<Form, bool> other = null)
        {
            // Forms other than FormConfig go to the optional other handler and count as unhandled
            // when there is none.
            dialogs.Other = f =>
            {
                if (!(f is FormConfig)) return other != null && other(f);
                set(f);
                // This click applies the dialog. In the first test, set has already clicked OK
                // once with a missing folder and then corrected the path, so this second OK is the
                // one that succeeds.
                Harness.Click(f, "buttonOK");
                return true;
            };
            Harness.Click(form, "buttonConfig");
            Harness.Get<Timer>(form, "timerMain").Stop();
        }

        /// <summary>Configuration dialog: OK with a missing save folder warns and keeps it open; a valid one applies the values to the main window and saves them.</summary>
        [Fact]
        public void ConfigDialogAppliesAndSavesItsValues()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.Gray));
                string folder = form.AviFilePath;
                // The trailing "/" is kept: the saved AviFilePath must equal this string exactly.
                string saveDir = Harness.Root + "/";
                bool keptOpen = false;
                string folderAfterError = null;
                Configure(dialogs, form, f =>
                {
                    Harness.Control<TrackBar>(f, "trackBarCompositeFrame").Value = 3;
                    Harness.Control<TrackBar>(f, "trackBarCycleTime").Value = 25;
                    Harness.Control<TextBox>(f, "textBoxFileNamePrefix").Text = "M42_";
                    Harness.Control<RadioButton>(f, "radioButtonFinishTime").Checked = true;
                    Harness.Control<TextBox>(f, "textBoxDirPath").Text = Path.Combine(Harness.Root, "missing");
                    Harness.Click(f, "buttonOK");
                    // Read right after the failing OK: the dialog must still be visible.
                    keptOpen = f.Visible;
                    // Captured at the same moment, to show that the failed OK changed nothing on
                    // the main window.
                    folderAfterError = form.AviFilePath;
                    Harness.Control<TextBox>(f, "textBoxDirPath").Text = saveDir;
                });
                Assert.Equal("The save folder does not exist. Choose an existing folder.", dialogs.Messages.Last());
                Assert.True(keptOpen);
                Assert.Equal(folder, folderAfterError);
                // The trackbar value 3 shows as "x8", that is 2 to the power 3. The setting itself
                // stores 3.
                Assert.Equal("x8", Harness.Control<Label>(form, "labelCompositeFrames").Text);
                // A cycle trackbar value of 25 gives a timer interval of 250 ms, and 250 is also
                // what is saved.
                Assert.Equal(250, Harness.Get<Timer>(form, "timerMain").Interval);
                Assert.Equal(3, Harness.Settings["CompositeFrames"]);
                Assert.Equal(250, Harness.Settings["CycleTime"]);
                Assert.Equal("M42_", Harness.Settings["AviFileNamePrefix"]);
                // Checking radioButtonFinishTime saves AviFileNameSuffix as 1.
                Assert.Equal(1, Harness.Settings["AviFileNameSuffix"]);
                Assert.Equal(saveDir, Harness.Settings["AviFilePath"]);
                form.Dispose();
            }
        }

        /// <summary>Log level from the configuration: Info sets the log file's threshold and logs preview starts; level 0 sets Error and stops logging.</summary>
        [Fact]
        public void LogLevelSetsTheLogFileThreshold()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.Gray));
                RollingFileAppender appender = (RollingFileAppender)log4net.LogManager.GetRepository(typeof(FormARPLA).Assembly).GetAppenders().Single(a => a.Name == "LogFileAppender");
                // Counts INFO lines for entering preview. The count is compared with a baseline
                // because the log file may already hold lines from earlier runs.
                Func<int> previews = () => Log().Split('\n').Count(l => l.Contains("INFO") && l.Contains("Entering Preview mode."));
                int before = previews();

                // Index 3 of the log-level combo box must give Level.Info, turn logging on and be
                // saved as 3.
                Configure(dialogs, form, f => Harness.Control<ComboBox>(f, "comboBoxLogLevel").SelectedIndex = 3);
                Assert.Equal(Level.Info, appender.Threshold);
                Assert.True(form.IsLoggingEnable);
                Assert.Equal(3, Harness.Settings["LogLevel"]);
                Harness.Click(form, "buttonCameraStart");
                Harness.Click(form, "buttonCameraStart");
                // Two clicks on the start button add exactly one "Entering Preview mode." line, so
                // only one of them enters preview.
                Assert.Equal(before + 1, previews());

                // Index 0 raises the threshold to Error and turns logging off.
                Configure(dialogs, form, f => Harness.Control<ComboBox>(f, "comboBoxLogLevel").SelectedIndex = 0);
                Assert.Equal(Level.Error, appender.Threshold);
                Assert.False(form.IsLoggingEnable);
                Assert.False((bool)Harness.Settings["IsLoggingEnable"]);
                Harness.Click(form, "buttonCameraStart");
                // Because the threshold is now Error, entering preview again adds no INFO line.
                Assert.Equal(before + 1, previews());
                form.Dispose();
            }
        }

        private static string Log()
        {
            string path = Path.Combine(Harness.AppData, "swetake.com", "ARPLA", "ARPLA.log");
            // A missing log file reads as empty, so the count is 0.
            if (!File.Exists(path)) return "";
            // FileShare.ReadWrite lets the file be read while the appender still holds it open for
            // writing.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
