using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace ZalleTia.Tests
{
    /// <summary>
    /// The course service stand-in on 127.0.0.1:18731, the address App.config names.
    /// </summary>
    public sealed class CourseService : IDisposable
    {
        public readonly string Uploads = Path.Combine(Path.GetTempPath(), "zalletia-uploads-" + Guid.NewGuid());
        private readonly Process process;

        public CourseService()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + App.Dir + "../../../../stubs/CourseService/bin/Debug/net48/CourseService.exe\" 18731 \"" + Uploads + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // The probe is true once a TCP connection to the port succeeds, which means the
            // listener is up; a refused connection throws SocketException and counts as not yet.
            Ui.Wait(() =>
            {
                try { using (new TcpClient("127.0.0.1", 18731)) return true; }
                catch (SocketException) { return false; }
            });
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process, and with it the port, is gone before
            // the folder is deleted and the next test starts another service on the same port.
            process.Kill();
            process.WaitForExit();
            if (Directory.Exists(Uploads)) Directory.Delete(Uploads, true);
        }
    }

    public class CourseServiceTests
    {
        private static void Find(App app, string location, bool useLocation = false)
        {
            app.Menu("Download Course");
            app.Panels.panelEnterLocation.locationTextBox.Text = location;
            // A click toggles the box, so it is clicked only when its state differs from the one
            // wanted.
            if (app.Panels.panelEnterLocation.useLocationCheckBox.Checked != useLocation) Ui.Click(app.Panels.panelEnterLocation.useLocationCheckBox);
            Ui.Press(app.Panels.panelEnterLocation.getCourseListBitmapButton);
        }

        [Fact]
        public void DownloadCourseFindsCoursesByNameAndSavesTheChosenOne()
        {
            using (new CourseService())
            using (App app = new App())
            {
                Find(app, "lakeview");
                Assert.Same(app.Panels.panelDownload, app.Panels.currentPanel);
                Assert.Equal(new[] { "Lakeview Links North", "Lakeview Links South" }, Ui.Lines(app.Panels.panelDownload.downloadScroller));
                Ui.Select(app.Panels.panelDownload.downloadScroller, "Lakeview Links South");
                Ui.Key(app.Panels.panelDownload.downloadScroller, System.Windows.Forms.Keys.Return);
                Assert.Equal("Lakeview Links South downloaded", app.Panels.panelDownload.downloadStatusLabel.Text);
                Assert.True(File.Exists(App.Dir + "Courses/Lakeview Links South.fcf"));

                // Loading the saved .fcf back as a course shows the downloaded file is usable: its
                // name and its first hole's par come through.
                CourseFiles.Load(app, "Lakeview Links South");
                Assert.Equal("Lakeview Links South", app.Get<Course>("course").name);
                Assert.Equal(5, app.Get<Course>("course").holes[0].par);

                // A text that no course contains gives an empty list, which the program shows as
                // an alert instead of the download panel.
                Find(app, "Atlantis");
                Assert.Equal("Attention", app.Title);
                Assert.Equal("No course was found for 'Atlantis'.", app.Panels.panelAlert.alertLabel.Text);
            }
        }

        [Fact]
        public void DownloadCourseByCurrentLocationNeedsAFix()
        {
            using (new CourseService())
            using (Receiver receiver = new Receiver())
            using (App app = new App())
            {
                // Before UseWindowsGps and a sent position there is no fix, so a search by
                // location stops at an alert.
                Find(app, "", true);
                Assert.Equal("A GPS fix is needed to retrieve courses by location.", app.Panels.panelAlert.alertLabel.Text);

                app.UseWindowsGps();
                receiver.Send(app.Gps, 44.0462, -123.0221);
                Find(app, "", true);
                Assert.Equal(new[] { "Riverside Golf Club" }, Ui.Lines(app.Panels.panelDownload.downloadScroller));
            }
        }

        [Fact]
        public void UploadSendsTheSelectedRound()
        {
            using (CourseService service = new CourseService())
            using (App app = new App())
            {
                CourseFiles.LoadPineValley(app);
                app.MakePro();
                app.Menu("Enter Score");
                Ui.Plus(app.Panels.panelScore.scoreScoreControl, 4);
                Ui.Press(app.Panels.panelScore.uploadButton);
                Scroller.Scroller rounds = app.Panels.panelRound.roundScroller;
                // Saved rounds are listed as "Stats" followed by the day's date in MMddyy.
                string round = "Stats" + DateTime.Now.ToString("MMddyy");
                Assert.Equal(new[] { round }, Ui.Lines(rounds));

                // No round is selected yet, so the upload stops at an alert.
                Ui.Press(app.Panels.panelRound.uploadRoundBitmapButton);
                Assert.Equal("Select a round first.", app.Panels.panelAlert.alertLabel.Text);

                app.Menu("Enter Score");
                Ui.Press(app.Panels.panelScore.uploadButton);
                Ui.Select(rounds, round);
                Ui.Press(app.Panels.panelRound.uploadRoundBitmapButton);
                Assert.Equal("Result of Score Posting", app.Title);
                Assert.Equal("Received Pine Valley on " + DateTime.Now.ToString("yyyy-MM-dd") + ": 1 holes scored, 4 strokes.",
                    app.Panels.panelAlert.alertLabel.Text);
                // Exactly one file in this service's own folder shows the round was stored once.
                Assert.Single(Directory.GetFiles(service.Uploads));

                app.Menu("Enter Score");
                Ui.Press(app.Panels.panelScore.uploadButton);
                Ui.Select(rounds, round);
                // Deleting the round removes it both from the list and from the Scores folder.
                Ui.Press(app.Panels.panelRound.deleteRoundBitmapButton);
                Assert.Empty(Ui.Lines(rounds));
                Assert.Empty(Directory.GetFiles(App.Dir + "Scores"));
            }
        }

        private static void Upgrade(App app, string username, string password, string key = "")
        {
            app.Menu("Settings");
            app.Panels.panelSettings.usernameTextBox.Text = username;
            app.Panels.panelSettings.passwordTextBox.Text = password;
            app.Panels.panelSettings.keyTextBox.Text = key;
            Ui.Press(app.Panels.panelSettings.upgradeBitmapButton);
        }

        [Fact]
        public void UpgradeIsRefusedAndTheProgramStaysFree()
        {
            using (new CourseService())
            using (App app = new App())
            {
                // Username "ab" is stopped with a missing information title, while "golfer"
                // reaches the service, whose IsPro answer is shown as it comes back.
                Upgrade(app, "ab", "secret");
                Assert.Equal("Missing information", app.Title);

                Upgrade(app, "golfer", "secret");
                Assert.Equal("Attention", app.Title);
                Assert.Equal("No ZalleTia Pro licence was found for this account.", app.Panels.panelAlert.alertLabel.Text);
                // The unchanged form title, and the Go Pro! panel on Enter Score, show the program
                // is still free.
                Assert.Equal("ZalleTia", app.Form.Text);
                app.Menu("Enter Score");
                Assert.Equal("Go Pro!", app.Title);
            }
        }

        [Fact]
        public void WithTheServiceDownAWrongKeyIsInvalid()
        {
            using (App app = new App())
            {
                // The key field starts hidden; a connection failure on upgrade shows it, along
                // with the device id label.
                Assert.False(app.Panels.panelSettings.keyTextBox.Visible);
                Upgrade(app, "golfer", "secret");
                Assert.Equal("Connection Failure", app.Title);
                Assert.True(app.Panels.panelSettings.keyTextBox.Visible);
                Assert.True(app.Panels.panelSettings.deviceIdLabel.Visible);

                // With no service to check against, the key ABC123 is judged invalid and the
                // program stays free.
                Upgrade(app, "golfer", "secret", "ABC123");
                Assert.Equal("Invalid Key", app.Title);
                Assert.Equal("ZalleTia", app.Form.Text);
            }
        }
    }
}
