using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GpsReceiver;
using Microsoft.Win32;
using Xunit;
using ZalleTia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleTia.Tests
{
    /// <summary>
    /// MainForm created as Program.Main creates it, in the folder beside ZalleTia.exe, and shown so
    /// that MainForm_Load runs. Its timer is stopped so the tests tick it themselves.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location) + "/";
        public readonly MainForm Form;
        public readonly PanelManager Panels;
        public readonly bool TimerStarted;

        public App(bool clean = true)
        {
            if (clean) Clean();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
            Panels = Get<PanelManager>("panelManager");
            TimerStarted = Get<System.Windows.Forms.Timer>("timer1").Enabled;
            Get<System.Windows.Forms.Timer>("timer1").Enabled = false;
        }

        public static void Clean()
        {
            foreach (string file in new[] { "settings.xml", "debug.txt", "crash.txt" }) File.Delete(Dir + file);
            foreach (string folder in new[] { "Courses", "Scores" })
            {
                if (Directory.Exists(Dir + folder)) Directory.Delete(Dir + folder, true);
            }
        }

        public T Get<T>(string field)
        {
            return Ui.Field<T>(Form, field);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public MyGps Gps { get { return Get<MyGps>("gps"); } }

        /// <summary>
        /// Behind the licence check, as a bought key would do.
        /// </summary>
        public void MakePro()
        {
            Call("MakePro", true);
        }

        /// <summary>
        /// Chooses "Set by Windows" on the GPS panel, so the GPS reads Windows' GPS port.
        /// </summary>
        public void UseWindowsGps()
        {
            Menu("GPS");
            Ui.Click(Panels.panelGps.setByWindowsCheckBox);
        }

        public void Tick()
        {
            Call("timer_Tick", Form, EventArgs.Empty);
        }

        public string Title { get { return Get<Label>("panelLabel").Text; } }

        public string LeftSoftKey { get { return Form.Menu.MenuItems[0].Text; } }

        public void Menu(string text)
        {
            foreach (MenuItem item in Form.Menu.MenuItems[1].MenuItems)
            {
                if (item.Text == text) { item.PerformClick(); return; }
            }
            Assert.Equal(text, Form.Menu.MenuItems[0].Text);
            Form.Menu.MenuItems[0].PerformClick();
        }

        public static string Settings()
        {
            return File.ReadAllText(Dir + "settings.xml");
        }

        public void Dispose()
        {
            Gps.CloseAllPorts();
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Acts on controls through their own event methods, as a tap or a key would.
    /// </summary>
    public static class Ui
    {
        public static void Press(Control control)
        {
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        public static void Tap(Control control, int x, int y)
        {
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Click(Control control)
        {
            Invoke(control, "OnClick", EventArgs.Empty);
        }

        public static void Key(Control control, Keys key)
        {
            Invoke(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Moves the scroller's selection down to the line with that text.
        /// </summary>
        public static void Select(Scroller.Scroller scroller, string text)
        {
            string selected = null, data;
            for (int i = 0; i < 50 && selected != text; i++)
            {
                Key(scroller, Keys.Down);
                scroller.GetSelected(out selected, out data);
            }
            Assert.Equal(text, selected);
        }

        /// <summary>
        /// The lines the scroller shows.
        /// </summary>
        public static List<string> Lines(Scroller.Scroller scroller)
        {
            List<string> lines = new List<string>();
            System.Collections.IEnumerable items = Field<System.Collections.IEnumerable>(scroller, "items");
            foreach (object item in items) lines.Add((string)item.GetType().GetField("text").GetValue(item));
            return lines;
        }

        public static string Caption(ScoreControl.ScoreControl control)
        {
            return Field<Label>(control, "infoLabel").Text;
        }

        public static void Plus(ScoreControl.ScoreControl control, int times, string button = "increaseBitmapButton")
        {
            Control plus = Field<Control>(control, button);
            for (int i = 0; i < times; i++) Press(plus);
        }

        /// <summary>
        /// A private field of the object.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Invoke(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Wait(Func<bool> done, int seconds = 10)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        public static bool SameImage(Image a, Image b)
        {
            Bitmap x = (Bitmap)a, y = (Bitmap)b;
            if (x.Size != y.Size) return false;
            for (int i = 0; i < x.Width; i++)
                for (int j = 0; j < x.Height; j++)
                    if (x.GetPixel(i, j) != y.GetPixel(i, j)) return false;
            return true;
        }
    }

    /// <summary>
    /// Answers the message boxes that an action shows, in order, with the given buttons, and
    /// returns their texts.
    /// </summary>
    public static class Modal
    {
        public static List<string> Answer(Action action, params string[] buttons)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "MessageBoxForm" || !form.Visible) continue;
                    texts.Add(form.Text + ": " + Ui.Field<string>(form, "msgbox_text"));
                    string wanted = texts.Count <= buttons.Length ? buttons[texts.Count - 1] : "OK";
                    foreach (Button button in Ui.Field<Button[]>(form, "buttons"))
                    {
                        if (button != null && button.Text.Replace("&", "") == wanted) { button.PerformClick(); break; }
                    }
                    break;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }

    /// <summary>
    /// A GPS receiver the test drives: a pseudo-terminal named as Windows' GPS port, or linked as a
    /// serial port name.
    /// </summary>
    public sealed class Receiver : IDisposable
    {
        public readonly Pty Pty = new Pty();
        private string link;

        public Receiver(string serialName = null)
        {
            if (serialName != null)
            {
                link = serialName;
                Pty.Link(serialName);
            }
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\GPS Intermediate Driver\Multiplexer");
            key.SetValue("DriverInterface", Pty.SlavePath);
            key.Close();
        }

        /// <summary>
        /// Sends a fix and waits until the program's GPS has it.
        /// </summary>
        public void Send(MyGps gps, double latitude, double longitude)
        {
            Pty.Write(Nmea.Fix(latitude, longitude, 8, DateTime.UtcNow));
            Ui.Wait(() => gps.IsDataValid() && Math.Abs(gps.currentPosition.latitude - latitude) < 1e-6
                && Math.Abs(gps.currentPosition.longitude - longitude) < 1e-6);
        }

        public void Dispose()
        {
            Pty.Dispose();
            if (link != null) File.Delete(link);
        }
    }

    /// <summary>
    /// Course files as the program reads them: plain course XML, encrypted for .fcf.
    /// </summary>
    public static class CourseFiles
    {
        public const double Latitude = 44.0;
        public const double Longitude = -123.0;
        /// <summary>About a metre in latitude.</summary>
        public const double Metre = 1 / 111000.0;

        /// <summary>
        /// Hole i's green lies 300 m north of the origin, 1 km east for each hole; hole 1 has a
        /// bunker and a hazard (front, back) and a dogleg on the way. Hole 2 is a par 3.
        /// </summary>
        public static string Xml(string name, int holes, string badLatitude = null)
        {
            StringBuilder xml = new StringBuilder("<course name=\"" + name + "\" city=\"Springfield\" state=\"Oregon\" country=\"USA\" creator=\"test\">");
            for (int i = 1; i <= holes; i++)
            {
                xml.AppendFormat("<hole index=\"{0}\" par=\"{1}\">", i, i == 2 ? 3 : 4);
                double east = Longitude + (i - 1) * 1000 * Metre * 1.39;
                if (i == 1)
                {
                    xml.Append(Point("bunkersFront", 100, east)).Append(Point("bunkersBack", 120, east))
                       .Append(Point("dogleg", 150, east))
                       .Append(Point("hazardFront", 200, east)).Append(Point("hazardBack", 220, east));
                }
                xml.Append(Point("greenFront", 290, east)).Append(Point("greenCenter", 300, east)).Append(Point("greenBack", 310, east));
                xml.Append("</hole>");
            }
            xml.Append("</course>");
            if (badLatitude != null) xml.Replace("latitude=\"" + Number(Latitude + 300 * Metre) + "\"", "latitude=\"" + badLatitude + "\"");
            return xml.ToString();
        }

        public static string Point(string element, double metresNorth, double longitude)
        {
            return "<" + element + " latitude=\"" + Number(Latitude + metresNorth * Metre) + "\" longitude=\"" + Number(longitude) + "\" />";
        }

        public static string Number(double value)
        {
            return value.ToString("0.000000", CultureInfo.InvariantCulture);
        }

        public static string Write(string fileName, string name, int holes = 18)
        {
            Directory.CreateDirectory(App.Dir + "Courses");
            string path = App.Dir + "Courses/" + fileName;
            string xml = Xml(name, holes);
            File.WriteAllText(path, fileName.EndsWith(".fcf") ? ZalleTia.Encoder.Encrypt(xml) : xml);
            return path;
        }

        /// <summary>
        /// Writes the 18-hole course "Pine Valley" and loads it.
        /// </summary>
        public static void LoadPineValley(App app)
        {
            Write("OR.Springfield.Pine_Valley.fcf", "Pine Valley");
            Load(app, "Pine Valley");
        }

        /// <summary>
        /// Loads the file through the Courses panel's Load button.
        /// </summary>
        public static void Load(App app, string courseName)
        {
            if (app.Panels.currentPanel == app.Panels.panelLoad) app.Call("UpdateLoadPanel");
            else app.Menu("Select Course");
            Ui.Select(app.Panels.panelLoad.loadScroller, courseName);
            Ui.Press(app.Panels.panelLoad.loadBitmapButton);
        }
    }
}
