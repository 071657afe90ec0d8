/*
 * Drives the program end to end through the App harness: each test builds an App, works its menus,
 * panels and buttons, and checks what ends up in App.Dir. Several tests build a second App with
 * false after the first is disposed and assert that it reads back the settings the first one left.
 * One test runs a copied program as a separate mono process to see that an exception escaping
 * Application.Run is written to crash.txt along with the settings. Another seeds settings.xml with
 * debug on and reads the debug.txt log that results.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalleTia.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartLoadsTheFormOnTheDistancePanelWithTheDeviceId()
        {
            // A first start must create the Courses and Scores folders, default to yards, open on
            // the distance panel and show a six-digit uppercase hex device id.
            using (App app = new App())
            {
                Assert.True(app.TimerStarted);
                Assert.True(Directory.Exists(App.Dir + "Courses"));
                Assert.True(Directory.Exists(App.Dir + "Scores"));
                Assert.Contains("<units>yards</units>", App.Settings());
                Assert.Same(app.Panels.panelDistance, app.Panels.currentPanel);
                string id = app.Panels.panelSettings.deviceIdLabel.Text;
                Assert.Matches("^[0-9A-F]{6}$", id);
                // The second start must show the same id, so the id has to be the same on every
                // launch.
                using (App again = new App(false))
                {
                    Assert.Equal(id, again.Panels.panelSettings.deviceIdLabel.Text);
                }
            }
        }

        [Fact]
        public void TheChosenLeftSoftKeyStaysAfterARestart()
        {
            using (App app = new App())
            {
                Assert.Equal("Distance", app.LeftSoftKey);
                // Items are matched by their text, so only the one labelled GPS is clicked.
                foreach (MenuItem item in app.Get<MenuItem>("setLeftMenuMenuItem").MenuItems)
                {
                    if (item.Text == "GPS") item.PerformClick();
                }
                Assert.Equal("GPS", app.LeftSoftKey);
                // Exit writes the settings, so the next App can read the GPS choice back.
                Ui.Press(app.Panels.panelExit.exitBitmapButton);
            }
            using (App app = new App(false))
            {
                Assert.Equal("GPS", app.LeftSoftKey);
                app.Menu("GPS");
                Assert.Same(app.Panels.panelGps, app.Panels.currentPanel);
            }
        }

        [Fact]
        public void SettingsKeepMetersAndHibernation()
        {
            using (App app = new App())
            {
                app.Menu("Settings");
                Ui.Click(app.Panels.panelSettings.useYardsCheckBox);
                Ui.Click(app.Panels.panelSettings.allowHibernationCheckBox);
                // The label and file checks follow one Tick, so they see the state after the timer
                // has run.
                app.Tick();
                Assert.Equal("meters", app.Panels.panelMeasure.lastShotUnitsLabel.Text);
                Assert.Contains("<units>meters</units>", App.Settings());
                Assert.Contains("<allowHibernation>false</allowHibernation>", App.Settings());
            }
            using (App app = new App(false))
            {
                Assert.False(app.Panels.panelSettings.useYardsCheckBox.Checked);
                Assert.False(app.Panels.panelSettings.allowHibernationCheckBox.Checked);
                app.Tick(); // resets the idle timer through the coredll stand-in
            }
        }

        [Fact]
        public void ExitWritesTheSettingsAndCloses()
        {
            using (App app = new App())
            {
                // settings.xml is deleted first, so if it exists afterwards only the exit path can
                // have written it.
                File.Delete(App.Dir + "settings.xml");
                app.Menu("Exit");
                Ui.Press(app.Panels.panelExit.exitBitmapButton);
                Assert.True(File.Exists(App.Dir + "settings.xml"));
                Assert.False(app.Gps.keepRunning);
                // The test accepts either a disposed form or a hidden one as closed.
                Assert.True(app.Form.IsDisposed || !app.Form.Visible);
            }
        }

        [Fact]
        public void AnExceptionLeavingApplicationRunWritesCrashTxt()
        {
            // A copy of the program without coredll.dll: the first tick's idle timer reset throws.
            string dir = Path.GetTempPath() + "zalletia-crash/";
            // Clearing the folder keeps a crash.txt from an earlier run from satisfying the wait.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(App.Dir, "*.dll")) File.Copy(file, dir + Path.GetFileName(file));
            File.Copy(App.Dir + "ZalleTia.exe", dir + "ZalleTia.exe");
            File.Copy(App.Dir + "ZalleTia.exe.config", dir + "ZalleTia.exe.config");
            // The seeded allowHibernation element is later searched for in crash.txt to show that
            // the settings were appended to it.
            File.WriteAllText(dir + "settings.xml", "<Settings><allowHibernation>false</allowHibernation><password>x</password></Settings>");
            ProcessStartInfo start = new ProcessStartInfo("mono", "ZalleTia.exe");
            start.WorkingDirectory = dir;
            // Redirecting the output streams requires UseShellExecute to be off.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process program = Process.Start(start))
            {
                try
                {
                    // Polls up to 300 times every 100 ms, about 30 seconds, and stops as soon as
                    // CrashWritten is true.
                    for (int i = 0; i < 300 && !CrashWritten(dir); i++) System.Threading.Thread.Sleep(100);
                    string crash = File.ReadAllText(dir + "crash.txt");
                    Assert.StartsWith("Exception Details", crash);
                    Assert.Matches("Exception Details\\s+System\\.DllNotFoundException", crash);
                    Assert.Contains("<allowHibernation>false</allowHibernation>", crash);
                }
                finally
                {
                    // A failed assertion must not leave the process running, so it is killed if it
                    // has not exited.
                    if (!program.HasExited) program.Kill();
                }
            }
        }

        /// <summary>
        /// crash.txt counts as written only once it holds the closing Settings tag, so a partly
        /// written file is not read too early.
        /// </summary>
        private static bool CrashWritten(string dir)
        {
            return File.Exists(dir + "crash.txt") && File.ReadAllText(dir + "crash.txt").Contains("</Settings>");
        }

        [Fact]
        public void DebugModeLogsTheStartAndEachTick()
        {
            // Cleaning first leaves the seeded settings.xml as the only settings the new App sees.
            App.Clean();
            File.WriteAllText(App.Dir + "settings.xml", "<Settings><debug>on</debug><password>x</password></Settings>");
            App app = null;
            // Modal.Answer runs the constructor, answers Yes to the message box it raises and
            // returns the texts of the boxes shown, which is why app is assigned inside the
            // lambda.
            var boxes = Modal.Answer(() => app = new App(false), "Yes");
            using (app)
            {
                Assert.Equal(new[] { "Debug mode is on: Do you want to stay in debug mode?" }, boxes);
                app.Tick();
                app.Form.CleanUp();
            }
            // The log is read only after CleanUp has run on the form.
            string[] log = File.ReadAllLines(App.Dir + "debug.txt");
            Assert.EndsWith("started Version 1.5.2", log[0]);
            // With no GPS fix, the tick's log line reports zero latitude, longitude and
            // satellites.
            Assert.Contains(log, line => line.EndsWith("lat:0 lng:0 sat:0"));
        }
    }
}
