/*
 * Checks choosing and saving a GPS port, measuring a shot from two fixes, and how MyGps accepts,
 * ages and rejects NMEA input. A Receiver provides a pseudo-terminal registered as Windows' GPS
 * port, and optionally linked under a serial name. Its Send writes a fix and waits until MyGps
 * reports it, while timer ticks happen only when a test calls Tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GpsReceiver;
using Xunit;

namespace ZalleTia.Tests
{
    public class GpsTests
    {
        [Fact]
        public void TheGpsPanelOpensTheChosenPortAndShowsTheFix()
        {
            // Linking the pseudo-terminal as /dev/ttyUSB7 lets the panel open it as an ordinary
            // serial port.
            using (Receiver receiver = new Receiver("/dev/ttyUSB7"))
            {
                using (App app = new App())
                {
                    PanelGps panel = app.Panels.panelGps;
                    app.Menu("GPS");
                    panel.comPortComboBox.SelectedItem = "/dev/ttyUSB7";
                    panel.baudRateComboBox.SelectedItem = "9600";
                    // The fix then reports 8 satellites because Receiver.Send always passes 8 to
                    // Nmea.Fix.
                    app.Tick();
                    Assert.Equal("Waiting for a GPS fix on /dev/ttyUSB7.", panel.gpsLabel.Text);
                    receiver.Send(app.Gps, 44.5, -123.25);
                    app.Tick();
                    Assert.Equal("GPS fix with 8 satellites on /dev/ttyUSB7.", panel.gpsLabel.Text);
                    Ui.Press(app.Panels.panelExit.exitBitmapButton);
                }
                Assert.Contains("<gpsPort>/dev/ttyUSB7</gpsPort>", App.Settings());
                Assert.Contains("<baudRate>9600</baudRate>", App.Settings());

                // Built without cleaning, so the saved port loads. Switching to Set by Windows
                // makes the status name the pseudo-terminal's own path, which comes from the
                // registry.
                using (App app = new App(false))
                {
                    PanelGps panel = app.Panels.panelGps;
                    app.Menu("GPS");
                    Ui.Click(panel.setByWindowsCheckBox);
                    Assert.False(panel.comPortComboBox.Enabled);
                    receiver.Send(app.Gps, -33.5, 151.25);
                    Assert.Equal(8, app.Gps.currentPosition.satellites);
                    Assert.Equal("GPS fix with 8 satellites on " + receiver.Pty.SlavePath + ".", app.Gps.status);
                    Ui.Press(app.Panels.panelExit.exitBitmapButton);
                }
                Assert.Contains("<setByWindows>true</setByWindows>", App.Settings());
            }
        }

        [Fact]
        public void MeasureShotShowsTheDistanceWalked()
        {
            // This is 100 m in degrees of latitude on a sphere of radius 6,367,000 m. The label
            // reads 109 yards, then 100 once the yards box is unticked.
            double hundredMetres = 100.0 / 6367000 * 180 / Math.PI;
            using (Receiver receiver = new Receiver())
            using (App app = new App())
            {
                app.MakePro();
                app.UseWindowsGps();
                receiver.Send(app.Gps, 44.0, -123.0);
                app.Menu("Measure Shot");
                Ui.Press(app.Panels.panelMeasure.measureShotBitmapButton);
                receiver.Send(app.Gps, 44.0 + hundredMetres, -123.0);
                app.Tick();
                Assert.Equal("109", app.Panels.panelMeasure.lastShotDistanceLabel.Text);
                Assert.Equal("yards", app.Panels.panelMeasure.lastShotUnitsLabel.Text);
                app.Menu("Settings");
                Ui.Click(app.Panels.panelSettings.useYardsCheckBox);
                app.Tick();
                Assert.Equal("100", app.Panels.panelMeasure.lastShotDistanceLabel.Text);
            }
        }

        [Fact]
        public void OnlyAFreshValidFixCounts()
        {
            StringWriter log = new StringWriter();
            using (Receiver receiver = new Receiver())
            {
                Settings settings = new Settings();
                settings.setByWindows = true;
                MyGps gps = new MyGps(log, false, settings);
                gps.OnSettingsChanged(settings);
                try
                {
                    receiver.Send(gps, -33.5, -70.25);
                    List<string> read = Ui.Field<List<string>>(gps, "log");
                    // Waiting for the RMC line as well as the position makes the tick count below
                    // start from the last renewal.
                    Ui.Wait(() => { lock (read) return read.Exists(line => line.StartsWith("GPS: $GPRMC")); }); // the fix's RMC renews it too
                    Assert.Equal(-33.5, gps.currentPosition.latitude, 9);
                    Assert.Equal(-70.25, gps.currentPosition.longitude, 9);
                    // The fix still counts after four ticks and is stale after the fifth.
                    for (int i = 0; i < 4; i++) gps.Tick();
                    Assert.True(gps.IsDataValid());
                    gps.Tick();
                    Assert.False(gps.IsDataValid());

                    string fix = Nmea.Fix(10.5, 20.5, 8, DateTime.UtcNow);
                    string gga = fix.Substring(0, fix.IndexOf('\n') + 1);
                    // These three sentences must not count: the GGA line with an extra digit
                    // before its checksum, the GGA body resent through Nmea.Sentence with quality
                    // 0, and an RMC with status V, which NMEA uses for no valid fix.
                    receiver.Pty.Write(gga.Replace("*", "0*"));                   // wrong checksum
                    receiver.Pty.Write(Nmea.Sentence(gga.Substring(1, gga.IndexOf('*') - 1).Replace(",1,08,", ",0,08,"))); // quality 0
                    receiver.Pty.Write(Nmea.Sentence("GPRMC,120000.00,V,1030.000000,N,02030.000000,E,0.0,0.0,141226,,,N"));
                    // Once the V sentence reaches the log, all three have been read, and none may
                    // have revived the fix or moved the latitude from -33.5.
                    Ui.Wait(() => { gps.Tick(); return log.ToString().Contains(",V,1030.000000"); });
                    Assert.Contains("bad checksum", log.ToString());
                    Assert.False(gps.IsDataValid());
                    Assert.Equal(-33.5, gps.currentPosition.latitude, 9);
                }
                finally
                {
                    gps.CloseAllPorts();
                }
            }
        }

        [Fact]
        public void APortThatCannotBeOpenedSaysSo()
        {
            Settings settings = new Settings();
            settings.gpsPort = "/dev/ttyUSB_none";
            MyGps gps = new MyGps(null, false, settings);
            gps.OnSettingsChanged(settings);
            // A port that cannot be opened gives a status naming it, followed by the error text.
            // An empty port name gives its own message.
            Assert.StartsWith("Could not open /dev/ttyUSB_none: ", gps.status);
            settings.gpsPort = "";
            gps.OnSettingsChanged(settings);
            Assert.Equal("No GPS port selected.", gps.status);
        }
    }
}
