/*
 * Tests the ARPLA main form's start-up, camera activation and exit by driving it through Harness
 * and a Dialogs object that scripts camera choice, confirmations and other dialogs and records
 * shown messages. Cameras are picture files that Harness.SetCameras places in the Harness.Cameras
 * folder. Settings sit in the shared Harness.Settings, which the start test resets first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Joins the first three status strip items with single spaces, so the form needs at least
        /// three items.
        /// </summary>
        private static string StatusBar(FormARPLA form)
        {
            StatusStrip bar = Harness.Control<StatusStrip>(form, "statusStripBar");
            return bar.Items[0].Text + " " + bar.Items[1].Text + " " + bar.Items[2].Text;
        }

        /// <summary>Program.Main: settings upgraded and saved on the first start, the chosen camera is activated and saved, and preselected at the next start.</summary>
        [Fact]
        public void StartsOnTheChosenCameraAndPreselectsItNextTime()
        {
            Harness.SetCameras(Harness.Picture(640, 480, Color.Gray), Harness.Picture(1280, 960, Color.Gray));
            Harness.Settings.Reset();
            // Main is private static, so it is found by reflection and invoked with no arguments.
            MethodInfo main = typeof(FormARPLA).Assembly.GetType("com.bridenia.ARPLA.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            string status = null;
            using (Dialogs dialogs = new Dialogs())
            {
                // Index 1 picks the second picture, 1280x960, which is why the status line names
                // Camera 1 at that size.
                dialogs.Camera = 1;
                // The status is read before Close, while the form's controls still exist.
                dialogs.Other = form => { status = StatusBar((FormARPLA)form); form.Close(); return true; };
                main.Invoke(null, null);
                // Settings were reset, so no saved device name exists and index 0 is preselected.
                Assert.Equal(0, dialogs.PreselectedCamera);
                Assert.Contains("Camera 1\n1280x960 RGB24 15.00 fps", string.Join("|", dialogs.Messages)); // the stand-in's pin dialog
            }
            Assert.Equal("Camera 1 1280x960 | No Compressor |", status);
            Assert.True((bool)Harness.Settings["IsDoneUpdated"]);
            Assert.Equal("Camera 1", Harness.Settings["CaptureDeviceName"]);

            // The second run reads the saved name "Camera 1" and so preselects index 1.
            using (Dialogs dialogs = new Dialogs())
            {
                dialogs.Camera = 0;
                dialogs.Other = form => { form.Close(); return true; };
                main.Invoke(null, null);
                Assert.Equal(1, dialogs.PreselectedCamera);
            }
        }

        /// <summary>A camera that cannot be set up: activating it shows why and fails naming it, instead of going on with no capture format.</summary>
        [Fact]
        public void ActivatingACameraThatCannotBeSetUpFails()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.Gray));
                // Called with no pictures, then a non-image file takes camera 0's name, so
                // creating that device fails.
                Harness.SetCameras();
                File.WriteAllText(Path.Combine(Harness.Cameras, "Camera 0.png"), "not a picture");
                MovieCaptureDirectShow device = new MovieCaptureDirectShow();
                device.Initialize(form);
                // Drops start-up messages so that the single remaining message comes from
                // Activate.
                dialogs.Messages.Clear();
                InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => device.Activate(0, new Panel(), 640, 480, IntPtr.Zero));
                Assert.Equal("Cannot activate Camera 0.", e.Message);
                Assert.StartsWith("Cannot create Capture Device.", Assert.Single(dialogs.Messages));
                // The form was never closed here, so it is disposed directly.
                form.Dispose();
            }
        }

        /// <summary>Closing asks for confirmation: No keeps the window, Yes closes it and saves the settings.</summary>
        [Fact]
        public void ExitAsksAndSavesOnYes()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(640, 480, Color.Gray));
                Harness.Control<NumericUpDown>(form, "numericUpDownSeconds").Value = 120;
                dialogs.Confirm = "No";
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.Equal("Exit ARPLA?", dialogs.Messages[dialogs.Messages.Count - 1]);
                // After No the value still reads 30, showing that changing the control alone does
                // not save it.
                Assert.Equal(30, Harness.Settings["RecordingTime"]);

                dialogs.Confirm = "Yes";
                form.Close();
                Assert.True(form.IsDisposed);
                Assert.Equal(120, Harness.Settings["RecordingTime"]);
            }
        }
    }
}
