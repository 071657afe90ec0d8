/*
 * Drives MainForm's course features end to end through the App, Ui, Modal, Receiver and
 * CourseFiles helpers: listing, refusing and deleting course files, merging two nines, editing
 * hole markers from a simulated GPS, and keeping scores. Each App clears settings, Courses and
 * Scores unless it is built with false, and tests that build a second App that way use it to check
 * what the first one saved. Message boxes are answered in order by Modal.Answer, which returns
 * each box as caption, colon, text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZalleTia.Tests
{
    public class CourseTests
    {
        [Fact]
        public void CoursesPanelListsLoadsAndDeletesCourseFiles()
        {
            using (App app = new App())
            {
                app.Menu("Select Course");
                Assert.Equal("***No courses found ***", Ui.Lines(app.Panels.panelLoad.loadScroller)[0]);
                string text, file;
                Assert.False(app.Panels.panelLoad.loadScroller.GetSelected(out text, out file));

                // Write creates the Courses folder and encrypts these two files because their
                // names end in .fcf. The .mcc file below is written as plain XML and relies on
                // that folder already existing.
                CourseFiles.Write("OR.Springfield.Pine_Valley.fcf", "Pine Valley Golf Club");
                CourseFiles.Write("OR.Bend.Zebra_Links.fcf", "Zebra Links");
                File.WriteAllText(App.Dir + "Courses/OR.Bend.Alder_Creek.mcc", CourseFiles.Xml("Alder Creek", 18));
                app.Menu("Distance");
                CourseFiles.Load(app, "Pine Valley");
                // The lines show names taken from the file names, not from the course XML: Pine
                // Valley's XML says Pine Valley Golf Club, yet its line reads Pine Valley. The
                // order follows these shown names, because sorting by full file name would put
                // OR.Bend.Zebra_Links before OR.Springfield.Pine_Valley.
                Assert.Equal(new[] { "Alder Creek", "Pine Valley", "Zebra Links" }, Ui.Lines(app.Panels.panelLoad.loadScroller));
                Assert.Same(app.Panels.panelDistance, app.Panels.currentPanel);
                Assert.Equal("Pine Valley", app.Title);
                Assert.Equal("Hole 1\nPar 4", app.Panels.panelDistance.holeLabel.Text);
                Assert.Equal("Pine Valley Golf Club", app.Get<Course>("course").name);

                app.Menu("Select Course");
                Ui.Select(app.Panels.panelLoad.loadScroller, "Zebra Links");
                Ui.Press(app.Panels.panelLoad.deleteBitmapButton);
                Assert.False(File.Exists(App.Dir + "Courses/OR.Bend.Zebra_Links.fcf"));
                Assert.Equal(new[] { "Alder Creek", "Pine Valley" }, Ui.Lines(app.Panels.panelLoad.loadScroller));
            }
        }

        [Fact]
        public void ACourseFileThatIsNotAValidCourseIsRefused()
        {
            using (App app = new App())
            {
                Directory.CreateDirectory(App.Dir + "Courses");
                // The third argument replaces every green-centre latitude with the word north;
                // CourseFiles.Xml writes that latitude the same for every hole. The file therefore
                // decrypts, but the numbers in it cannot be read.
                File.WriteAllText(App.Dir + "Courses/OR.Bad.Broken.fcf", Encoder.Encrypt(CourseFiles.Xml("Broken", 18, "north")));
                var boxes = Modal.Answer(() => CourseFiles.Load(app, "Broken"), "OK", "OK");
                Assert.Equal(2, boxes.Count);
                Assert.StartsWith("Invalid Course File: Errors were found in this course file", boxes[0]);
                Assert.Contains("is not a valid ZalleTia course file", boxes[1]);

                // Not encrypted at all, and encrypted with another top tag.
                File.WriteAllText(App.Dir + "Courses/OR.Bad.Garbled.fcf", "not a course file");
                File.WriteAllText(App.Dir + "Courses/OR.Bad.Scorecard.fcf", Encoder.Encrypt("<scorecard name=\"Scorecard\" />"));
                // Each of these is expected to give only the generic refusal, without the error
                // box that the broken course showed first.
                foreach (string name in new[] { "Garbled", "Scorecard" })
                {
                    boxes = Modal.Answer(() => CourseFiles.Load(app, name), "OK");
                    Assert.Contains("is not a valid ZalleTia course file", Assert.Single(boxes));
                }
            }
        }

        [Fact]
        public void ACourseWithAnEmptyParStillLetsTheNextCourseLoad()
        {
            using (App app = new App())
            {
                Directory.CreateDirectory(App.Dir + "Courses");
                // Only hole 3's opening tag matches, so holes[2] is the one hole with an empty
                // par, and it is expected to come out as 0.
                string xml = CourseFiles.Xml("No Par", 18).Replace("<hole index=\"3\" par=\"4\">", "<hole index=\"3\" par=\"\">");
                File.WriteAllText(App.Dir + "Courses/OR.Bend.No_Par.fcf", Encoder.Encrypt(xml));
                CourseFiles.Load(app, "No Par");
                Assert.Equal(0, app.Get<Course>("course").holes[2].par);
                CourseFiles.LoadPineValley(app);
                Assert.Equal("Pine Valley", app.Get<Course>("course").name);
            }
        }

        [Fact]
        public void AltitudesAreReadWithADecimalComma()
        {
            // German culture uses a decimal comma. The finally block restores the old culture,
            // because the tests run one at a time under the assembly's CollectionBehavior and the
            // next test would otherwise inherit it.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (App app = new App())
                {
                    Directory.CreateDirectory(App.Dir + "Courses");
                    // Every greenFront element gains an altitude written with a point, and 12.5
                    // must come back whatever the current culture is.
                    string xml = CourseFiles.Xml("Pine Valley", 18).Replace("<greenFront ", "<greenFront altitude=\"12.5\" ");
                    File.WriteAllText(App.Dir + "Courses/OR.Springfield.Pine_Valley.fcf", Encoder.Encrypt(xml));
                    CourseFiles.Load(app, "Pine Valley");
                    Assert.Equal(12.5, app.Get<Course>("course").holes[0].frontOfGreen.altitude);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TwoNinesBecomeOneEighteenHoleCourseThatLoadsAgain()
        {
            using (App app = new App())
            {
                CourseFiles.Write("OR.Bend.North_Nine.fcf", "Lakeview Links-North", 9);
                CourseFiles.Write("OR.Bend.South_Nine.fcf", "Lakeview Links/South", 9);
                CourseFiles.Load(app, "North Nine");
                CourseFiles.Load(app, "South Nine");
                // After the second nine loads, the course has 18 holes. holes[1] is North's hole 2
                // and holes[10] is South's hole 2, so both are par 3. holes[0] and holes[9] are
                // each a hole 1, so they share a green latitude.
                Course merged = app.Get<Course>("course");
                Assert.Equal("North and South", merged.name);
                Assert.Equal(3, merged.holes[1].par);
                Assert.Equal(3, merged.holes[10].par);
                Assert.True(merged.holes.All(hole => hole.par == 3 || hole.par == 4));
                Assert.Equal(merged.holes[0].centerOfGreen.latitude, merged.holes[9].centerOfGreen.latitude, 9);
                Assert.True(File.Exists(App.Dir + "Courses/North and South.fcf"));
            }
            // Built without cleaning, so the merged course is expected to load again from what the
            // first App left on disk.
            using (App app = new App(false))
            {
                Course loaded = app.Get<Course>("course");
                Assert.Equal("North and South", loaded.name);
                Assert.Equal(3, loaded.holes[10].par);
                Assert.NotNull(loaded.holes[17].centerOfGreen);
            }
        }

        [Fact]
        public void TheCourseEditorMarksClearsAndSavesAHole()
        {
            using (Receiver receiver = new Receiver())
            using (App app = new App())
            {
                CourseFiles.LoadPineValley(app);
                app.MakePro();
                app.UseWindowsGps();
                double lat = CourseFiles.Latitude, lon = CourseFiles.Longitude;
                Hole hole = app.Get<Course>("course").holes[0];
                PanelEdit edit = app.Panels.panelEdit;
                BitmapButton.BitmapButton mark = app.Panels.panelMark.markBitmapButton;

                app.Menu("Edit");
                Ui.Press(edit.markGreenBitmapButton);
                Assert.Equal("Mark the front of the green.", app.Panels.panelMark.markLabel.Text);
                // Three fixes 0.001° apart northward mark the front, centre and back of the green
                // in turn. After the third mark the editor returns to the edit panel by itself.
                for (int i = 1; i <= 3; i++)
                {
                    receiver.Send(app.Gps, lat + i * 0.001, lon);
                    Ui.Press(mark);
                }
                Assert.Same(edit, app.Panels.currentPanel);
                Assert.Equal(lat + 0.002, hole.centerOfGreen.latitude, 9);
                Assert.Equal(lat + 0.003, hole.backOfGreen.latitude, 9);

                // Buttons need different numbers of marks (front and back, or a single point), so
                // mark is pressed until the edit panel returns. No new fix is sent, so every added
                // marker sits at lat + 0.003.
                foreach (BitmapButton.BitmapButton button in new[] { edit.markHazardBitmapButton, edit.markFairwayBunkerBitmapButton,
                    edit.markDogLegBitmapButton, edit.markFairwayStartBitmapButton, edit.markFairwayEndBitmapButton })
                {
                    Ui.Press(button);
                    while (app.Panels.currentPanel != edit) Ui.Press(mark);
                }
                // The first five markers come from the generated hole 1, and the seven after them
                // are the new ones in button order. Hazard and bunker each add a front and a back,
                // which makes index 11 the fairwayEnd.
                Assert.Equal(new[] { "bunkersFront", "bunkersBack", "dogleg", "hazardFront", "hazardBack",
                    "hazardFront", "hazardBack", "bunkersFront", "bunkersBack", "dogleg", "fairwayStart", "fairwayEnd" },
                    hole.otherMarkers.Select(marker => marker.description));
                Assert.Equal(lat + 0.003, hole.otherMarkers[11].latitude, 9);

                var boxes = Modal.Answer(() => Ui.Press(edit.clearAllExtraMarkersBitmapButton), "Yes");
                Assert.Equal(new[] { "Clear Markers: Are you sure you want to clear the markers?" }, boxes);
                Assert.Empty(hole.otherMarkers);
                Assert.Equal("All non-green related markers were cleared", app.Panels.panelAlert.alertLabel.Text);
                Assert.NotNull(hole.frontOfGreen);

                app.Menu("Edit");
                receiver.Send(app.Gps, lat + 0.0015, lon - 0.001);
                Ui.Press(edit.markDogLegBitmapButton);
                Ui.Press(mark);
                Ui.Press(edit.saveCourseBitmapButton);
                string saved = File.ReadAllText(App.Dir + "Courses/OR.Springfield.Pine_Valley.fcf");
                Assert.DoesNotContain("<course", saved);
                Assert.Contains("<dogleg latitude=", Encoder.Decrypt(saved));

                // This fairway start is never saved, and answering No at close must discard it.
                // The reload below expects only the saved dogleg.
                receiver.Send(app.Gps, lat, lon);
                Ui.Press(edit.markFairwayStartBitmapButton);
                Ui.Press(mark);
                boxes = Modal.Answer(() => app.Form.CleanUp(), "No");
                Assert.Equal(new[] { "Course Changes Made: You have made changes to the course file.\nDo you want to save your changes?" }, boxes);
            }
            using (App app = new App(false))
            {
                Hole hole = app.Get<Course>("course").holes[0];
                Assert.Equal(CourseFiles.Latitude + 0.001, hole.frontOfGreen.latitude, 9);
                Assert.Equal("dogleg", hole.otherMarkers.Single().description);
                Assert.Equal(CourseFiles.Longitude - 0.001, hole.otherMarkers[0].longitude, 9);
            }
        }

        [Fact]
        public void ScoresAreKeptPerHoleAndSavedForToday()
        {
            using (App app = new App())
            {
                CourseFiles.LoadPineValley(app);
                app.MakePro();
                PanelScore score = app.Panels.panelScore;
                app.Menu("Enter Score");
                Assert.Equal("Par 4", score.scorePanelParLabel.Text);
                Ui.Plus(score.scoreScoreControl, 5);
                Ui.Plus(score.puttsScoreControl, 2);
                Ui.Plus(score.penaltiesScoreControl, 1);
                Ui.Click(score.fairwayCheckBox);
                Ui.Click(score.sandCheckBox);

                // Hole 2 is par 3, so the fairway box is disabled and sand starts unticked. The
                // bracketed caption figure is the running total, 5 + 3 = 8.
                Ui.Plus(score.holeScoreControl, 1);
                Assert.Equal("Par 3", score.scorePanelParLabel.Text);
                Assert.False(score.fairwayCheckBox.Enabled);
                Assert.False(score.sandCheckBox.Checked);
                Ui.Plus(score.scoreScoreControl, 3);
                Assert.Equal("Score: 3 (8)", Ui.Caption(score.scoreScoreControl));

                // Stepping back to hole 1 must bring back its entries, which shows each hole keeps
                // its own values.
                Ui.Plus(score.holeScoreControl, 1, "decreaseBitmapButton");
                Assert.Equal(5, score.scoreScoreControl.Value);
                Assert.True(score.fairwayCheckBox.Checked);
                app.Menu("Distance");
            }
            // The round is read after the App is disposed, from a file whose name carries today's
            // date as MMddyy.
            Round round = Round.GetRound(MainForm.scoresDirectory);
            Assert.True(File.Exists(App.Dir + "Scores/Stats" + DateTime.Now.ToString("MMddyy") + ".xml"));
            Assert.Equal("Pine Valley", round.courseName);
            HoleStatistics first = round.holes[0];
            Assert.Equal(new object[] { 1, 4, 5, 2, 1, true, false, false, true },
                new object[] { first.index, first.par, first.score, first.putts, first.penalties, first.fairwayHit, first.greenInRegulation, first.chip, first.sand });
            Assert.Equal(3, round.holes[1].score);
        }

        [Fact]
        public void TheEncoderGivesBackAnyCourseText()
        {
            // The accented and Nordic letters check that non-ASCII text survives encryption and
            // decryption exactly, and does not appear readable in the encrypted text.
            string xml = CourseFiles.Xml("Bégles Château Golf, Ærøskøbing", 9);
            string encrypted = Encoder.Encrypt(xml);
            Assert.DoesNotContain("Château", encrypted);
            Assert.Equal(xml, Encoder.Decrypt(encrypted));
        }
    }
}
