/*
 * Runs ARPLA's main window inside the test process, with its own temporary folders, camera
 * pictures written as PNG files, and settings reset per test. Tests drive the form through
 * reflection and the Windows Forms message loop. The static constructor points the environment
 * variables and ARPLA's folder field at this run's folders before any form is built. Dialogs
 * answers modal windows from a timer while a test is blocked on a click, and Pump and WaitUntil
 * let that timer run. Tests run one at a time because all of this state is process-wide.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.bridenia.ARPLA.Tests
{
    /// <summary>
    /// Starts ARPLA as Program does, with a data folder of its own and stand-in cameras that the tests draw.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// Named by process id, so two test runs at once do not share folders. Every path below
        /// lies under it.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "arpla-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string AppData = Path.Combine(Root, "appdata");
        public static readonly string Cameras = Path.Combine(Root, "cameras");

        static Harness()
        {
            // Set before any FormARPLA is created, so they are in place when the first form
            // starts.
            Environment.SetEnvironmentVariable("APPDATA", AppData);
            Environment.SetEnvironmentVariable("DSHOW_CAMERAS", Cameras);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data")); // Mono's user.config: one of this run's own
            // the tests run inside the test host: ARPLA's folder and its log4net configuration are those of ARPLA.exe beside this assembly
            string folder = Path.GetDirectoryName(typeof(Harness).Assembly.Location);
            typeof(FormARPLA).GetField("ARPLAPathName").SetValue(null, folder);
            log4net.Config.XmlConfigurator.Configure(log4net.LogManager.GetRepository(typeof(FormARPLA).Assembly), new FileInfo(Path.Combine(folder, "ARPLA.exe.config")));
        }

        /// <summary>ARPLA's settings (Properties.Settings.Default), back to their defaults.</summary>
        public static ApplicationSettingsBase Settings
        {
            // Finds the settings type by its full name in ARPLA's assembly and reads its static
            // Default property through reflection.
            get { return (ApplicationSettingsBase)typeof(FormARPLA).Assembly.GetType("com.bridenia.ARPLA.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>One stand-in camera a picture, named "Camera 0", "Camera 1", ...</summary>
        public static void SetCameras(params Bitmap[] pictures)
        {
            // The folder is emptied first so that cameras from an earlier test do not remain. With
            // no pictures it is left empty.
            if (Directory.Exists(Cameras)) Directory.Delete(Cameras, true);
            Directory.CreateDirectory(Cameras);
            for (int i = 0; i < pictures.Length; i++)
            {
                pictures[i].Save(Path.Combine(Cameras, "Camera " + i + ".png"));
            }
        }

        public static Bitmap Picture(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        /// <summary>A new main window on camera 0 with default settings; the dialogs answer its modal windows.</summary>
        public static FormARPLA Start(Dialogs dialogs, Bitmap picture)
        {
            SetCameras(picture);
            // Settings are reset after the camera is written and before the form is created, so
            // each test starts from defaults.
            Settings.Reset();
            return Start(dialogs);
        }

        public static FormARPLA Start(Dialogs dialogs)
        {
            FormARPLA form = new FormARPLA();
            // The main timer is stopped so that frames advance only through Ticks, which makes
            // pixel checks repeatable.
            Get<Timer>(form, "timerMain").Stop();
            form.Show();
            // Showing the form lets it load, and the pump gives Dialogs' timer time to answer any
            // window opened meanwhile.
            Pump(100);
            return form;
        }

        /// <summary>What the main timer does each tick, n times.</summary>
        public static void Ticks(FormARPLA form, int n)
        {
            // Calls the private timer_Tick handler by reflection with a null sender, so each
            // tick's work runs synchronously on the test's thread.
            for (int i = 0; i < n; i++) Call(form, "timer_Tick", null, EventArgs.Empty);
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // A do-loop, so messages are processed at least once even for 0 milliseconds. The 10
            // ms sleep keeps it from spinning.
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < milliseconds);
        }

        public static bool WaitUntil(Func<bool> condition, int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before the time, so a condition that turns true is
                // still reported. False is returned only after more than the given time has passed
                // with the condition still false.
                if (sw.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // Searches the whole control tree. Single throws when the name matches no control or
            // more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string button)
        {
            Control<Button>(form, button).PerformClick();
        }

        public static Color Pixel(FormARPLA form, int x, int y)
        {
            // Reads from the bitmap currently shown, so the coordinates are in the image's pixels.
            return ((Bitmap)Control<PictureBox>(form, "pictureBoxMain").Image).GetPixel(x, y);
        }

        public static T Get<T>(object o, string field)
        {
            // Looks up instance or static fields of any visibility on the runtime type. A misspelt
            // name makes GetField return null, and the call then throws.
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }

    /// <summary>
    /// Answers the modal windows ARPLA opens: the camera selection, message boxes, and other forms through Other.
    /// </summary>
    class Dialogs : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread and keep firing inside modal
        /// message loops.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Holds forms already answered or with an answer queued, so each is answered only once.
        /// </summary>
        private readonly HashSet<Form> busy = new HashSet<Form>();

        public int Camera;
        /// <summary>
        /// The selection the camera dialog had before it was answered; -1 until one is shown.
        /// </summary>
        public int PreselectedCamera = -1;
        /// <summary>
        /// The message box button to press, compared with the &amp; mnemonic marker removed.
        /// </summary>
        public string Confirm = "Yes";
        public readonly List<string> Messages = new List<string>();
        public Func<Form, bool> Other;

        public Dialogs()
        {
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Hidden forms are skipped. A form whose answer returned false is taken out of
                // busy again, so a later tick retries it, for example after Other is set.
                if (!form.Visible || busy.Contains(form)) continue;
                busy.Add(form);
                // answered from the message loop, so that the modal window it may open is answered too
                form.BeginInvoke((Action)(() => { if (!Answer(form)) busy.Remove(form); }));
            }
        }

        private bool Answer(Form form)
        {
            if (form is FormCameraSelect)
            {
                ListBox cameras = Harness.Control<ListBox>(form, "listBoxCamera");
                PreselectedCamera = cameras.SelectedIndex;
                cameras.SelectedIndex = Camera;
                Harness.Click(form, "buttonOK");
                return true;
            }
            // Message boxes are recognised by the form type's name, and their text is read from
            // its msgbox_text field.
            if (form.GetType().Name == "MessageBoxForm")
            {
                Messages.Add(Harness.Get<string>(form, "msgbox_text"));
                // When no button carries the Confirm text, the first button is pressed.
                List<Button> buttons = form.Controls.OfType<Button>().ToList();
                (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == Confirm) ?? buttons[0]).PerformClick();
                return true;
            }
            // Any other form is handed to Other. Without it, the form stays unanswered and is
            // retried on each tick.
            return Other != null && Other(form);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
