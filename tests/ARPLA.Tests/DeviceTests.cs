/*
 * Checks the device dialogs against one 320x240 grey camera. It opens camera settings before the
 * preview starts, then Stream property while the preview runs, and checks that the preview shows
 * the picture again after a restart.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace com.bridenia.ARPLA.Tests
{
    public class DeviceTests
    {
        /// <summary>Camera settings shows the device's property page; Stream property stops the preview, rebuilds the graph and shows its size, and the camera runs again.</summary>
        [Fact]
        public void CameraSettingsAndStreamPropertyShowTheDevice()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                FormARPLA form = Harness.Start(dialogs, Harness.Picture(320, 240, Color.FromArgb(100, 100, 100)));
                // Start may already have recorded messages, so the list is cleared to hold only
                // the two device dialogs.
                dialogs.Messages.Clear();
                Harness.Click(form, "buttonCameraConfig");
                Assert.Equal(new[] { "Camera 0\n320x240 RGB24 15.00 fps" }, dialogs.Messages);

                Harness.Click(form, "buttonCameraStart");
                Harness.Ticks(form, 4);
                Harness.Click(form, "buttonStreamProperty");
                Assert.Equal(new[] { "Camera 0\n320x240 RGB24 15.00 fps", "Camera 0\n320x240 RGB24 15.00 fps" }, dialogs.Messages);
                StatusStrip bar = Harness.Control<StatusStrip>(form, "statusStripBar");
                // After Stream property the form is idle. The status label and the status strip's
                // second and third items are joined with spaces so they can be compared as one
                // string.
                Assert.Equal("Idle 320x240 | No Compressor |", Harness.Control<Label>(form, "labelStatus").Text + " " + bar.Items[1].Text + " " + bar.Items[2].Text);

                Harness.Click(form, "buttonCameraStart");
                Harness.Ticks(form, 4);
                Assert.Equal(Color.FromArgb(100, 100, 100), Harness.Pixel(form, 320, 240));
                form.Dispose();
            }
        }
    }
}
