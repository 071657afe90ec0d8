/*
 * Checks what the panels show by building the expected output separately and comparing it with the
 * screen. Shows renders the expected lines with a new DistanceDisplay into a PictureBox the size
 * of the yardage image and compares the two through Ui.SameImage. To gets an expected distance
 * from the form's own Distance method, so the marker lists are checked against the program's own
 * rounding. A Receiver feeds positions into app.Gps, and a Tick or a tap then refreshes the panel.
 * The last test exercises a Scroller on its own, without an App.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleTia.Tests
{
    public class ScreenTests
    {
        private static bool Shows(App app, params string[] lines)
        {
            PictureBox expected = new PictureBox();
            expected.Size = app.Panels.panelDistance.yardagePictureBox.Image.Size;
            // Three lines whose second starts with a digit, such as 317/328/339, are treated as
            // distances and go through the three-string overload; text such as No/GPS/Fix goes
            // through the list overload.
            if (lines.Length == 3 && Char.IsDigit(lines[1][0]))
                new DistanceDisplay().Display(expected, lines[0], lines[1], lines[2], app.Gps);
            else
                new DistanceDisplay().Display(expected, lines.ToList(), app.Gps);
            return Ui.SameImage(expected.Image, app.Panels.panelDistance.yardagePictureBox.Image);
        }

        /// <summary>
        /// The distance from where the GPS is to a point that many metres north of the course origin,
        /// as the program rounds it.
        /// </summary>
        private static string To(App app, double metresNorth, double longitude = CourseFiles.Longitude)
        {
            GpsPoint point = new GpsPoint(CourseFiles.Latitude + metresNorth * CourseFiles.Metre, longitude, 0);
            // Convert.ToInt32 rounds to the nearest whole number and sends halves to the even one,
            // so 290.5 becomes 290.
            return Convert.ToInt32(app.Form.Distance(point)).ToString();
        }

        [Fact]
        public void TheDistancePanelShowsTheGreenOfTheHoleInYardsOrMeters()
        {
            using (Receiver receiver = new Receiver())
            using (App app = new App())
            {
                // With no course loaded the panel reads No Course Loaded; once a course is loaded
                // but before any fix it reads No GPS Fix.
                Assert.True(Shows(app, "No", "Course", "Loaded"));
                CourseFiles.LoadPineValley(app);
                Assert.True(Shows(app, "No", "GPS", "Fix"));

                app.UseWindowsGps();
                app.Menu("Distance");
                receiver.Send(app.Gps, CourseFiles.Latitude, CourseFiles.Longitude);
                app.Tick();
                // At the origin the green's front, middle and back are 290, 300 and 310 metres
                // away, shown in yards as 317, 328 and 339 (for example 300 × 1.0936 ≈ 328).
                Assert.True(Shows(app, "317", "328", "339"));

                app.Menu("Settings");
                Ui.Click(app.Panels.panelSettings.useYardsCheckBox);
                app.Menu("Distance");
                // A new position and a Tick come after the units change, so the panel is redrawn
                // in meters before the check.
                receiver.Send(app.Gps, CourseFiles.Latitude, CourseFiles.Longitude);
                app.Tick();
                Assert.True(Shows(app, "290", "300", "310"));

                // Pressing previous on hole 1 stays on hole 1 and twenty presses of next stop at
                // hole 18, so hole changes are held at both ends and do not wrap.
                Ui.Press(app.Panels.panelDistance.previousHoleBitmapButton);
                Assert.Equal("Hole 1\nPar 4", app.Panels.panelDistance.holeLabel.Text);
                for (int i = 0; i < 20; i++) Ui.Press(app.Panels.panelDistance.nextHoleBitmapButton);
                Assert.Equal("Hole 18\nPar 4", app.Panels.panelDistance.holeLabel.Text);
                Ui.Press(app.Panels.panelDistance.previousHoleBitmapButton);
                Assert.Equal("Hole 17\nPar 4", app.Panels.panelDistance.holeLabel.Text);
            }
        }

        [Fact]
        public void ATapOnTheDistancesListsTheMarkersAheadNearestLast()
        {
            using (Receiver receiver = new Receiver())
            using (App app = new App())
            {
                CourseFiles.LoadPineValley(app);
                app.MakePro();
                app.UseWindowsGps();
                app.Menu("Distance");
                PanelDistance panel = app.Panels.panelDistance;
                // At 90 metres north, every marker from 100 to 310 metres lies ahead, and the list
                // runs from the farthest to the nearest: green, hazard, dogleg, bunker.
                receiver.Send(app.Gps, CourseFiles.Latitude + 90 * CourseFiles.Metre, CourseFiles.Longitude);
                Ui.Tap(panel.yardagePictureBox, 10, 10);
                Assert.True(panel.distanceScroller.Visible);
                Assert.False(panel.yardagePictureBox.Visible);
                Assert.Equal(new[] {
                    "Green: " + To(app, 290) + "/" + To(app, 300) + "/" + To(app, 310),
                    "Hazard " + To(app, 200) + "/" + To(app, 220),
                    "Dogleg " + To(app, 150),
                    "Bunker: " + To(app, 100) + "/" + To(app, 120) }, Ui.Lines(panel.distanceScroller));

                // At 130 metres north, both bunker points at 100 and 120 are behind, so after the
                // Tick the bunker line is gone and the other lines remain.
                receiver.Send(app.Gps, CourseFiles.Latitude + 130 * CourseFiles.Metre, CourseFiles.Longitude);
                app.Tick();
                Assert.Equal(new[] { "Green: " + To(app, 290) + "/" + To(app, 300) + "/" + To(app, 310),
                    "Hazard " + To(app, 200) + "/" + To(app, 220), "Dogleg " + To(app, 150) }, Ui.Lines(panel.distanceScroller));

                // Tapping the list brings back the picture and hides the list.
                Ui.Tap(panel.distanceScroller, 10, 10);
                Assert.True(panel.yardagePictureBox.Visible);
                Assert.False(panel.distanceScroller.Visible);
            }
        }

        [Fact]
        public void WithoutMenusTheTabBarShowsEveryPanelForProOnly()
        {
            using (App app = new App())
            {
                app.Menu("Settings");
                Ui.Click(app.Panels.panelSettings.useMenusCheckBox);
                // Without pro, unchecking the box only changes the title to Go Pro!; the menu
                // stays and the tab bar stays hidden.
                Assert.Equal("Go Pro!", app.Title);
                Assert.NotNull(app.Form.Menu);
                Assert.False(app.Get<TabBar.TabBar>("tabBar").Visible);
            }
            using (App app = new App())
            {
                app.MakePro();
                app.Menu("Settings");
                Ui.Click(app.Panels.panelSettings.useMenusCheckBox);
                TabBar.TabBar tabBar = app.Get<TabBar.TabBar>("tabBar");
                Assert.Null(app.Form.Menu);
                Assert.True(tabBar.Visible);
                List<BitmapButton.BitmapButton> tabs = tabBar.Controls.Cast<BitmapButton.BitmapButton>().ToList();
                Assert.Equal(new[] { "Distance", "Measure", "Score", "Gps", "Courses", "Edit", "Settings", "Exit" }, tabs.Select(tab => tab.Label));
                // Tabs keep the order listed above, so index 4 is Courses, which opens panelLoad,
                // and index 3 is Gps.
                Ui.Press(tabs[4]);
                Assert.Same(app.Panels.panelLoad, app.Panels.currentPanel);
                Ui.Press(tabs[3]);
                Assert.Same(app.Panels.panelGps, app.Panels.currentPanel);
            }
        }

        [Fact]
        public void ScrollerSelectionSkipsDialogLinesAndSurvivesARefill()
        {
            Scroller.Scroller scroller = new Scroller.Scroller();
            scroller.Size = new System.Drawing.Size(200, 200);
            string text, data;
            scroller.AddDialogItem("help");
            scroller.AddItem("a", "1");
            scroller.AddDialogItem("--");
            scroller.AddItem("b", null);
            // A list that starts with a dialog line has nothing selected, so GetSelected returns
            // false with null text.
            Assert.False(scroller.GetSelected(out text, out data));
            Assert.Null(text);

            // The first Down skips the help line and selects a; two more Downs end on b past the
            // dash line, and two Ups lead back to a.
            Ui.Key(scroller, Keys.Down);
            Assert.True(scroller.GetSelected(out text, out data));
            Assert.Equal("1", data);
            Ui.Key(scroller, Keys.Down);
            Ui.Key(scroller, Keys.Down);
            scroller.GetSelected(out text, out data);
            Assert.Equal("b", text);
            Ui.Key(scroller, Keys.Up);
            Ui.Key(scroller, Keys.Up);
            scroller.GetSelected(out text, out data);
            Assert.Equal("a", text);

            // After ClearAllItems(false), the refilled list has c selected at once; after
            // ClearAllItems(true), the same refill has no selection.
            scroller.ClearAllItems(false);
            scroller.AddDialogItem("help");
            scroller.AddItem("c", "3");
            Assert.True(scroller.GetSelected(out text, out data));
            Assert.Equal("c", text);
            scroller.ClearAllItems(true);
            scroller.AddDialogItem("help");
            scroller.AddItem("c", "3");
            Assert.False(scroller.GetSelected(out text, out data));
        }
    }
}
