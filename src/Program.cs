/*
 * Starts the WinForms application. It refuses to start when another process with the same name is
 * already running, then applies the UI culture from the saved language setting and runs the main
 * form until it closes.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using com.bridenia.ARPLA.Properties;
using System.Threading;
using System.Diagnostics;

namespace com.bridenia.ARPLA
{
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The count includes this process, so more than one means another copy exists.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show("ARPLA is already running.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // A bad culture name is only logged, and startup continues with the default
                // culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.LanguageString, true);
            }
            catch (Exception ee)
            {
                FormARPLA.logger.Error("Cannot set CurrentUICulture");
                FormARPLA.logger.Error(ee.Message);
            }
            Application.Run(new FormARPLA());
        }
    }
}
