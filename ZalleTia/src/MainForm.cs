/*
 * Main window of a Windows Mobile golf GPS range finder. It wires the PanelManager's panel
 * controls to handlers, keeps settings in settings.xml through XmlSerializer, and holds the loaded
 * course twice: as courseXmlDoc, the XML that gets saved and merged, and as the Course object that
 * display and editing read. A one-second timer, enabled in MainForm_Load, polls MyGps and redraws
 * distances from the current position to the green and the markers of currentHoleIndex. SetPanel
 * is the single route between panels, and it saves the score round or the configuration when
 * leaving those panels. The isPro flag gates the score, measure and edit panels and is set either
 * by a local key match or by the web-service check. The constructor's order matters, because the
 * device ID and the generated key must exist before ReadConfiguration runs KeyCheck.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ZalleTia
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resets the system idle timer. timer_Tick calls it every 30th tick unless
		/// settings.allowHibernation is set, so the device does not go idle while the app is
		/// running.
		/// </summary>
		[DllImport("coredll.dll", SetLastError = true)]
		static extern void SystemIdleTimerReset();

		[DllImport("coredll.dll", SetLastError = true)]
		static extern int SetSystemPowerState(string psState, UInt32 StateFlags, int Options);

		/// <summary>
		/// Native call used by GetDeviceID. It fills deviceIDOuput with an identifier derived from
		/// the device and the given application bytes, and reports the written length in
		/// pcbDeviceIDOutput.
		/// </summary>
		[DllImport("coredll.dll")]
		private extern static int GetDeviceUniqueID ([In, Out] byte[] appdata, int cbApplictionData, int dwDeviceIDVersion, [In, Out] byte[] deviceIDOuput, out uint pcbDeviceIDOutput);
		

		/// <summary>
		/// These prompt texts double as the state of the marking flow. markBitmapButton_MouseDown
		/// puts one into markLabel and later switches on markLabel.Text, so each text must stay
		/// unique and must match its case label exactly.
		/// </summary>
		private const string MARK_FRONT_OF_GREEN_TEXT = "Mark the front of the green.";
		private const string MARK_CENTER_OF_GREEN_TEXT = "Mark the center of the green.";
		private const string MARK_BACK_OF_GREEN_TEXT = "Mark the back of the green.";
		private const string MARK_FRONT_OF_HAZARD_TEXT = "Mark the front of the hazard.";
		private const string MARK_BACK_OF_HAZARD_TEXT = "Mark the back of the hazard.";
		private const string MARK_FRONT_OF_BUNKER_TEXT = "Mark the front of the fairway bunker.";
		private const string MARK_BACK_OF_BUNKER_TEXT = "Mark the back of the fairway bunker.";
		private const string MARK_DOGLEG = "Mark dogleg";
		private const string MARK_START_OF_FAIRWAY = "Mark the start of the fairway.";
		private const string MARK_END_OF_FAIRWAY = "Mark the end of the fairway";

		private const int CRACK_UNKNOWN = 0;
		private const int CRACK_CLEAN = 1;
		private const int CRACK_CRACKED = 2;
		
		/// <summary>
		/// Shown on the exit panel, and written to the debug log when debugging starts.
		/// </summary>
		string versionInfo = "Version 1.5.2\n" +
			"Copyright (C) 2008-10\n" +
			"Example Apps Co."; 

		/// <summary>
		/// Title that SetPanel puts in panelLabel whenever the distance panel becomes current.
		/// ParseXmlCourseData sets it to the course name, the load button sets it to the list text,
		/// and a failed load resets it.
		/// </summary>
		string panelDistanceText = "No Course Selected";

		/// <summary>
		/// Filled in by the constructor with the executable's folder plus a trailing backslash, so
		/// the Courses and Scores subfolder paths are formed by plain concatenation. The download
		/// handler reads coursesDirectory through the class name.
		/// </summary>
		static public string appDirectory = "";
		static public string coursesDirectory = "";
		static public string scoresDirectory = "";

		/// <summary>
		/// Stored in settings.units and shown as the unit label. Distance converts only when units
		/// equals UNITS_YARDS, so any other value is treated as meters.
		/// </summary>
		private const string	UNITS_YARDS = "yards";
		private const string	UNITS_METERS = "meters";

		public const string BACKGROUND_WHITE = "white";
		public const string BACKGROUND_BLACK = "black";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem notDefinedMenuItem;
		private System.Windows.Forms.MenuItem rightMenuItem;
		private System.Windows.Forms.MenuItem selectCourseMenuItem;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem selectGpsPortMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem settingsMenuItem;
		private System.Windows.Forms.MenuItem setLeftMenuMenuItem;
		private System.Windows.Forms.MenuItem markShotMenuItem;
		private System.Windows.Forms.MenuItem downloadCourseMenuItem;
		private System.Windows.Forms.MenuItem enterScoreMenuItem;
		private TabBar.TabBar tabBar;
		private System.Windows.Forms.MenuItem useTabBarMenuItem;
		private Label panelLabel;

		/// <summary>
		/// Replaced as a whole when ReadConfiguration deserializes settings.xml. Most fields are
		/// also mirrored in panel controls, and WriteConfiguration copies them back from those
		/// controls.
		/// </summary>
		Settings settings;
		/// <summary>
		/// course is what distances and edits read, while courseXmlDoc is the document that
		/// SaveCourse rewrites and MergeNines extends. ReadCourse keeps the two in step.
		/// </summary>
		Course course;
		XmlDocument courseXmlDoc;

		/// <summary>
		/// Start point of a measured shot. SelectHole clears it, and DisplayYardages shows the
		/// distance from it when it is set.
		/// </summary>
		GpsPoint lastShot;

		TextWriter debugFile;
		private PictureBox logoPictureBox;
		private MainMenu mainMenu2;
		private MenuItem okMenuItem;
		private MenuItem cancelMenuItem;
		/// <summary>
		/// True when the current culture writes 1.2 with a comma. Course files always use '.', so
		/// parsing and writing swap the separator when this is set.
		/// </summary>
		private bool commaDecimalPoint;
		private MyGps gps;
		/// <summary>
		/// Derived from deviceID by CreateGeneratedKey and compared by KeyCheck.
		/// </summary>
		string generatedKey;
		string deviceID;
		/// <summary>
		/// Set by any edit-panel button press on an existing hole and cleared by SaveCourse.
		/// CleanUp offers to save while it is set, and GetAllDistances lists every marker while it
		/// is set.
		/// </summary>
		bool saveCourseNeeded;
		private MenuManager menuManager;
		/// <summary>
		/// Zero-based index into course.holes. SelectHole clamps it to 0..17.
		/// </summary>
		int currentHoleIndex;
		bool isPro;
		private MenuItem distanceMenuItem;
		private PanelManager panelManager;
		/// <summary>
		/// Counts timer ticks, so that the idle timer is reset only on every 30th tick.
		/// </summary>
		int tick = 0;
		DistanceDisplay distanceDisplay;
		private MenuItem exitMenuItem;
		private MenuItem menuItem1;
		private Panel panelMain;
		private MenuItem editMenuItem;
		/// <summary>
		/// Non-null only while the score panel is in use. SetPanel obtains the round on entering
		/// that panel, and saves and clears it on leaving.
		/// </summary>
		private Round round;
		/// <summary>
		/// Zero-based hole shown on the score panel. SaveScorePanel writes to this index, so the
		/// index must not change until the current inputs are saved.
		/// </summary>
		int scorePanelHoleIndex;
		
		/// <summary>
		/// Results of OnlineProCheck. INVALID also covers missing credentials and any server reply
		/// other than "ok". CONNECTION_FAILED is returned only when the web call throws.
		/// </summary>
		enum PRO_CHECK {OK, INVALID, CONNECTION_FAILED};

		/// <summary>
		/// Reaches into the PanelManager's panels, so it must run after panelManager has been
		/// created.
		/// </summary>
		private void AddEventHandlers()
		{
			// main panel handlers
			this.panelManager.panelDistance.nextHoleBitmapButton.MouseDown +=
				new MouseEventHandler(this.nextHoleBitmapButton_MouseDown);
			this.panelManager.panelDistance.nextHoleBitmapButton.KeyDown += new KeyEventHandler(holeBitmapButton_KeyDown);
			this.panelManager.panelDistance.previousHoleBitmapButton.MouseDown +=
				new MouseEventHandler(this.previousHoleBitmapButton_MouseDown);
			this.panelManager.panelDistance.previousHoleBitmapButton.KeyDown += new KeyEventHandler(holeBitmapButton_KeyDown);
			this.panelManager.panelDistance.yardagePictureBox.MouseDown +=
				new MouseEventHandler(this.yardagePictureBox_MouseDown);
			this.panelManager.panelDistance.distanceScroller.ClickEventHandler +=
				new System.EventHandler(this.distanceScroller_ClickEventHandler);
			this.panelManager.panelMeasure.measureShotBitmapButton.MouseDown +=
				new MouseEventHandler(this.measureShotBitmapButton_MouseDown);
			// score panel handlers
			this.panelManager.panelScore.holeScoreControl.ValueChangedEvent +=
				new ScoreControl.ScoreControl.ValueChangedHandler(OnScorePanelHoleChanged);
			// All four score controls share OnScoreControlUpDownEvent, so arrow keys move focus
			// between them in tab order. Only the hole and score controls also report value
			// changes.
			this.panelManager.panelScore.holeScoreControl.UpDownEvent +=
				new ScoreControl.ScoreControl.UpDownHandler(OnScoreControlUpDownEvent);
			this.panelManager.panelScore.scoreScoreControl.ValueChangedEvent +=
				new ScoreControl.ScoreControl.ValueChangedHandler(OnScorePanelScoreChanged);
			this.panelManager.panelScore.scoreScoreControl.UpDownEvent +=
				new ScoreControl.ScoreControl.UpDownHandler(OnScoreControlUpDownEvent);
			this.panelManager.panelScore.puttsScoreControl.UpDownEvent +=
				new ScoreControl.ScoreControl.UpDownHandler(OnScoreControlUpDownEvent);
			this.panelManager.panelScore.penaltiesScoreControl.UpDownEvent +=
				new ScoreControl.ScoreControl.UpDownHandler(OnScoreControlUpDownEvent);
			this.panelManager.panelScore.uploadButton.MouseDown += new MouseEventHandler(uploadButton_MouseDown);
			//round panel
			this.panelManager.panelRound.uploadRoundBitmapButton.MouseDown +=
				new MouseEventHandler(this.uploadRoundBitmapButton_MouseDown);
			this.panelManager.panelRound.deleteRoundBitmapButton.MouseDown +=
				new MouseEventHandler(this.deleteRoundBitmapButton_MouseDown);
			// Load panel
			this.panelManager.panelLoad.loadBitmapButton.MouseDown +=
				new MouseEventHandler(this.loadBitmapButton_MouseDown);
			this.panelManager.panelLoad.deleteBitmapButton.MouseDown +=
				new MouseEventHandler(this.deleteBitmapButton_MouseDown);
			this.panelManager.panelLoad.downloadBitmapButton.MouseDown +=
				new MouseEventHandler(this.downloadBitmapButton_MouseDown);
			// download panel
			this.panelManager.panelEnterLocation.locationTextBox.KeyDown +=
				new KeyEventHandler(locationTextBox_KeyDown);
			this.panelManager.panelEnterLocation.getCourseListBitmapButton.MouseDown +=
				new MouseEventHandler(this.getCourseListBitmapButton_MouseDown);
			this.panelManager.panelDownload.downloadScroller.ClickEventHandler +=
				new System.EventHandler(this.downloadScroller_ClickEventHandler);
			// edit panel
			this.panelManager.panelEdit.markGreenBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			// Every edit-panel button, and the mark panel's button, go to
			// markBitmapButton_MouseDown, which tells them apart by comparing the sender.
			this.panelManager.panelEdit.markDogLegBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.markFairwayStartBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.markFairwayEndBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.markFairwayBunkerBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.markHazardBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.clearAllExtraMarkersBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			this.panelManager.panelEdit.saveCourseBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			// Mark panel
			this.panelManager.panelMark.markBitmapButton.MouseDown +=
				new MouseEventHandler(markBitmapButton_MouseDown);
			// GPS panel
			this.panelManager.panelGps.setByWindowsCheckBox.Click +=
				new System.EventHandler(this.setByWindowsCheckBox_Click);
			this.panelManager.panelGps.baudRateComboBox.SelectedIndexChanged +=
				new System.EventHandler(this.baudRateComboBox_SelectedIndexChanged);
			this.panelManager.panelGps.comPortComboBox.SelectedIndexChanged +=
				new System.EventHandler(this.comPortComboBox_SelectedIndexChanged);
			this.panelManager.panelGps.baudRateComboBox.KeyDown += new KeyEventHandler(comboBox_KeyDown);
			this.panelManager.panelGps.comPortComboBox.KeyDown += new KeyEventHandler(comboBox_KeyDown);
			// settings panel
			this.panelManager.panelSettings.keyTextBox.KeyDown += new KeyEventHandler(keyTextBox_KeyDown);
			this.panelManager.panelSettings.usernameTextBox.KeyDown += new KeyEventHandler(usernameTextBox_KeyDown);
			this.panelManager.panelSettings.passwordTextBox.KeyDown += new KeyEventHandler(passwordTextBox_KeyDown);
			this.panelManager.panelSettings.useYardsCheckBox.Click += new EventHandler(useYardsCheckBox_Click);
			this.panelManager.panelSettings.useMenusCheckBox.Click += new EventHandler(useMenusCheckBox_Click);
			this.panelManager.panelSettings.allowHibernationCheckBox.Click += new EventHandler(allowHibernationCheckBox_Click);
			this.panelManager.panelSettings.upgradeBitmapButton.MouseDown +=
				new MouseEventHandler(upgradeBitmapButton_MouseDown);
            // focus events used when the device does not have a mouse, we need to manually position the virtual keyboard
            this.panelManager.panelEnterLocation.locationTextBox.GotFocus += new EventHandler(TextBoxGotFocus);
            this.panelManager.panelEnterLocation.locationTextBox.LostFocus += new EventHandler(TextBoxLostFocus);
            this.panelManager.panelSettings.usernameTextBox.GotFocus += new EventHandler(TextBoxGotFocus);
            this.panelManager.panelSettings.usernameTextBox.LostFocus += new EventHandler(TextBoxLostFocus);
            this.panelManager.panelSettings.passwordTextBox.GotFocus += new EventHandler(TextBoxGotFocus);
            this.panelManager.panelSettings.passwordTextBox.LostFocus += new EventHandler(TextBoxLostFocus);
            this.panelManager.panelSettings.keyTextBox.GotFocus += new EventHandler(TextBoxGotFocus);
            this.panelManager.panelSettings.keyTextBox.LostFocus += new EventHandler(TextBoxLostFocus);
			// exit panel
			this.panelManager.panelExit.exitBitmapButton.MouseDown +=
				new MouseEventHandler(this.exitBitmapButton_MouseDown);
		}
		
		public MainForm()
		{
			// Must come first, because PanelManager is built on panelMain and panelLabel, which
			// are created here.
			InitializeComponent();
			panelManager = new PanelManager(panelMain, panelLabel);
			AddEventHandlers();

			// Uses the folder of the assembly's first module. The trailing backslash lets the
			// subfolder names be appended directly.
			appDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\"; 
			coursesDirectory = appDirectory + @"Courses\";
			scoresDirectory = appDirectory + @"Scores\";

			// Must run before any course parsing or configuration work that converts numbers.
			DetermineDecimalPoint();
			// deviceID must be set before CreateGeneratedKey hashes it, and generatedKey must
			// exist before ReadConfiguration calls KeyCheck.
			deviceID = GetUniqueID();
			CreateGeneratedKey();

			settings = new Settings();
			// If settings.xml is missing or unreadable, the default Settings created above stays
			// in place.
			ReadConfiguration();
			if (settings.password.Length < 1)
			{
				settings.key = "";
				WriteConfiguration();
			}
			// StreamWriter on a path replaces any existing debug.txt, so each debug run starts a
			// fresh log.
			if (settings.debug == "on") 
			{
				debugFile = new StreamWriter(appDirectory+"debug.txt");
				Debug("started " + versionInfo);
			}

			currentHoleIndex = 0;

			// configure menus
			menuManager = new MenuManager(mainMenu1, setLeftMenuMenuItem);
			// If the saved left menu item cannot be set, the Distance item becomes the left soft
			// key instead.
			if (!menuManager.SetNewLeftMenuButton(settings.leftMenuItem))
			{
				menuManager.SetNewLeftMenuButton(distanceMenuItem.Text);
			}
			
			gps = new MyGps(debugFile, commaDecimalPoint, settings);
			gps.OnSettingsChanged(settings);

			// CreateDirectory does nothing when the folder already exists, so these calls are safe
			// to repeat on every start.
			Directory.CreateDirectory(coursesDirectory);
			Directory.CreateDirectory(scoresDirectory);

			this.panelManager.panelSettings.deviceIdLabel.Text = deviceID;
		}

		private void DetermineDecimalPoint()
		{
			// Formats 1.2 in the current culture. For "1,2", IndexOf returns 1, which is greater
			// than 0, so the flag is true. For "1.2", IndexOf returns -1, so the flag is false.
			commaDecimalPoint = Convert.ToString(1.2).IndexOf(',') > 0;
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			if (settings.debug == "on")
			{
				// No is the default button. Answering No saves debug as off, but debugFile was
				// already opened by the constructor, so logging continues until exit.
				if (MessageBox.Show("Do you want to stay in debug mode?", "Debug mode is on",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					settings.debug = "off";
					WriteConfiguration();
				}
			}

			// The tab bar is laid out from the form height, which is only final at load time.
			this.panelManager.InitializeTabBar(tabBar, this.Height);
			
			this.panelManager.panelSettings.useYardsCheckBox.Checked = settings.units == UNITS_YARDS;

			// ReadCourse returns at once when no last course is recorded, so a first run shows "No
			// Course Selected".
			ReadCourse(settings.lastCourseFile);
			this.panelManager.panelExit.versionLabel.Text = versionInfo;
			// Ticks begin only after the course load, so the first redraw already sees the loaded
			// course.
			timer1.Enabled = true;

			UseMenus();
			ShowAllDistances(false);
			SetPanel(panelManager.panelDistance);
		}

		/// <summary>
		/// Compares the present time with a fixed expiration date. Once past it, the method shows a
		/// message and disables course selection. Within seven days of it, the method only warns.
		/// </summary>
		private void IsExpired()
		{
			DateTime expiration = new DateTime(2008,9,30);
			DateTime current = DateTime.Now;
			if (current.ToFileTimeUtc() > expiration.ToFileTimeUtc())
			{
				MessageBox.Show("This version of software has expired."+
					"\n\nDon't worry, you can get the new free improved version just by going to ZalleTia.com.",
				"Time to Upgrade");
				selectCourseMenuItem.Enabled = false;
			}
			else
			{
				DateTime tmp = DateTime.Now;
				tmp = tmp.AddDays(7);
				if (tmp.ToFileTimeUtc() > expiration.ToFileTimeUtc())
				{
					MessageBox.Show(String.Format("This version of ZalleTia will expire on {0:D}." +
						"\n\nDon't worry, you can get the new free improved version just by going to ZalleTia.com.",
						expiration), "Time to Upgrade");
				}
			}
		}

		/// <summary>
		/// Does nothing when debugging is off. Each line gets a month/day/year hour:minute:second
		/// prefix and is flushed, so it reaches the file at once.
		/// </summary>
		private void Debug(string info)
		{
			if (debugFile != null)
			{
				String logLabel = String.Format("{0:MM}/{0:dd}/{0:yy} {0:HH}:{0:mm}:{0:ss}: ", DateTime.Now);
				debugFile.WriteLine(logLabel + info.Trim());
				debugFile.Flush();
			}
		}

		/// <summary>
		/// Shutdown sequence. It offers to save pending course edits first, then records the
		/// current left soft-key text so the next start can restore it, writes settings, closes the
		/// GPS ports and finally closes the log.
		/// </summary>
		public void CleanUp()
		{
			if (this.saveCourseNeeded)
			{
				if (MessageBox.Show("You have made changes to the course file.\nDo you want to save your changes?",
					"Course Changes Made", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
					== DialogResult.Yes)
				{
					this.SaveCourse();
				}
			}
			settings.leftMenuItem = mainMenu1.MenuItems[0].Text;
			WriteConfiguration();
			gps.CloseAllPorts();
			if (debugFile != null) {debugFile.Close(); debugFile = null;}
		}

		public double Angle(GpsPoint p1, GpsPoint p2)
		{
			
			// Direction from p1 to p2 in degrees from the x axis. For example, dx = 1 and dy = 1
			// gives Atan2 = π/4, which is 45.
			double angle = Math.Atan2((p2.y - p1.y) , (p2.x - p1.x)) * 180 / Math.PI;
			return angle;
		}

		public double Distance(GpsPoint p1, GpsPoint p2)
		{
			
			// Straight-line distance over x, y and z, taken as meters. In yards mode it is scaled
			// by 1.093613298, so 100 m becomes about 109.4 yards.
			double distance = Math.Sqrt(Math.Pow(p1.x-p2.x, 2) + Math.Pow(p1.y-p2.y,2) + Math.Pow(p1.z-p2.z,2));
			if (settings.units == UNITS_YARDS)
			{
				return distance * 1.093613298;
			}
			else
			{
				return distance;
			}
		}

		public double Distance(GpsPoint p)
		{
			// -9 means that no distance is known. CapDistance shows any negative value as "?", and
			// GetAllDistances returns "No distances" for it.
			if (gps.currentPosition == null || p == null) return -9;
			return Distance(gps.currentPosition, p);
		}

		/// <summary>
		/// Runs once a second. It refreshes the GPS status text, lets MyGps process input, redraws
		/// every distance, and writes the position status to the debug log.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			panelManager.panelGps.gpsLabel.Text = gps.status;
			gps.Tick();
			DisplayYardages();
			// tick++ is evaluated before the && test, so the counter advances even when
			// hibernation is allowed. The reset fires on ticks 0, 30, 60 and so on.
			if (tick++ % 30 == 0 && !settings.allowHibernation)
				SystemIdleTimerReset();
			Debug(gps.currentPosition.GetStatus());
		}

		private void SetPanel(UserControl panel)
		{
			// Choosing the panel that is already shown does not switch panels. For pro users it
			// flips the distance panel between the big summary and the full list. Either way, the
			// method returns here.
			if (panelManager.currentPanel == panel)
			{
				// user pressed a menu button that is already selected
				if (isPro)
				{
					if (panelManager.panelDistance.yardagePictureBox.Visible)
					{
						panelManager.panelDistance.distanceScroller.ClearAllItems(true);
						this.ShowAllDistances(true);
					}
					else
					{
						ShowAllDistances(false);
					}
					
				}
				return;
			}

			// Score, measure and edit are pro-only. Non-pro users get the nag and stay on the
			// current panel.
			if (!isPro)
			{
				if (panel == panelManager.panelScore ||
					panel == panelManager.panelMeasure ||
					panel == panelManager.panelEdit)
				{
					panelManager.Nag();
					return;
				}
			}
			
			// what do we need to do prepare to leave the panel we are currently on?
			if (panelManager.currentPanel != null)
			{
				// Leaving the score panel first pushes the on-screen values into round through
				// OnScorePanelHoleChanged, then writes the round to the Scores folder and drops
				// it. Save failures are reported but do not block the switch.
				if (panelManager.currentPanel == panelManager.panelScore)
				{
					OnScorePanelHoleChanged(panelManager.panelScore.holeScoreControl);
					try
					{
						if (!round.Save(scoresDirectory))
						{
							throw new Exception("Could not save statistics file.");
						}
					}
					catch (Exception ex)
					{
						panelManager.Alert("Error", ex.ToString());
					}
					round = null;
				}
				else if (panelManager.currentPanel == panelManager.panelSettings)
				{
					// Writes settings so that text typed on the settings panel is kept even when
					// no handler saved it.
					WriteConfiguration();
				}
			}

			// put in the new panel
			panelManager.ChangePanel(panel);

			if (panel == panelManager.panelDistance)
			{
				panelLabel.Text = panelDistanceText;
				panelLabel.Refresh();
			}
			else if (panel == panelManager.panelLoad)
			{
				panelLabel.Text = "Courses";
				panelManager.panelLoad.loadBitmapButton.Focus();
				UpdateLoadPanel();
			}
			else if (panel == panelManager.panelScore)
			{
				// Opens the score panel on the hole being played. The control is one-based, so
				// index 4 shows hole 5.
				panelManager.panelScore.holeScoreControl.Value = currentHoleIndex+1;
				// Reuses a round already stored in the Scores folder. Otherwise it builds a new
				// round from the loaded course and saves it at once, and it stops with an alert
				// when no course is loaded.
				round = Round.GetRound(scoresDirectory);
				if (round == null)
				{
					if (this.course == null)
					{
						panelManager.Alert("No Courses", "Load a course file first.");
						return;
					}
					round = Round.GetRound(this.course);
					if (round != null)
					{
						round.Save(scoresDirectory);
					}
				}
				scorePanelHoleIndex = panelManager.panelScore.holeScoreControl.Value - 1;
				this.LoadScorePanel();
			}
			else if (panel == panelManager.panelRound)
			{
				this.UpdateRoundPanel();
			}
		}

		/// <summary>
		/// Builds the course picker from the Courses folder, with display names sorted
		/// alphabetically while the file paths stay aligned with their names.
		/// </summary>
		private void UpdateLoadPanel()
		{
			string[] filenames = System.IO.Directory.GetFiles(coursesDirectory);
			List<string> files = new List<string>();
			List<string> courses = new List<string>();
			foreach (string filename in filenames)
			{
				string course = filename;
				// Strips known extensions, repeating while one remains. The first pass also drops
				// the folder. The name then becomes the text after its last dot, with underscores
				// turned into spaces. For example, "…\Courses\US.CA.Pine_Hill.fcf" becomes
				// "US.CA.Pine_Hill" and then "Pine Hill".
				while (course.IndexOf(".mcc") > 0 || course.IndexOf(".fcf") > 0 ||
					course.IndexOf(".txt") > 0 || course.IndexOf(".zip") > 0)
				{
					course = Path.GetFileNameWithoutExtension(course);
				}
				int i = course.LastIndexOf('.');
				if (i > 0) course = course.Substring(i+1).Replace('_', ' ');
				if (courses.Count == 0)
				{
					courses.Add(course);
					files.Add(filename);
				}
				else
				{
					// insert sort by course name
					bool inserted = false;
					// Insertion sort. The new name goes before the first name it sorts below.
					// Equal names go after the existing ones, because the test is strictly less
					// than zero.
					for (int j=0; j<courses.Count; j++)
					{
						if (course.CompareTo(courses[j]) < 0)
						{
							courses.Insert(j, course);
							files.Insert(j, filename);
							inserted = true;
							break;
						}
					}
					if (!inserted)
					{
						courses.Add(course);
						files.Add(filename);
					}
				}
			}
			this.panelManager.panelLoad.loadScroller.ClearAllItems(true);
			for (int i=0; i<courses.Count; i++)
			{
				this.panelManager.panelLoad.loadScroller.AddItem(courses[i], files[i]);
			}
			// With nothing found, the list shows instructions instead of courses.
			if (courses.Count == 0)
			{
				this.panelManager.panelLoad.loadScroller.AddDialogItem("***No courses found ***");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("ZalleTia Pro users");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("can use the download");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("button to get courses.");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("Otherwise use a PC to");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("download course files from");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("zalletia.com then copy them to");
				this.panelManager.panelLoad.loadScroller.AddDialogItem(@"\Program Files\ZalleTia\Courses");
				this.panelManager.panelLoad.loadScroller.AddDialogItem("using ActiveSync.");
			}
			this.panelManager.panelLoad.loadScroller.Refresh();
		}

		# region Menu Event Handlers ##########################################
		private void distanceMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelDistance);
			// Gives keyboard focus to the next-hole button, so the hardware keys step through
			// holes.
			this.panelManager.panelDistance.nextHoleBitmapButton.Focus();
		}

		private void otherYardageMenuItem_Click(object sender, System.EventArgs e)
		{
			// Pro users are switched to the distance panel if needed and then shown the full list.
			// Others get the nag.
			if (isPro)
			{
				if (panelManager.currentPanel != panelManager.panelDistance)
				{
					this.SetPanel(panelManager.panelDistance);
				}
				this.ShowAllDistances(true);
			}
			else
			{
				panelManager.Nag();
			}
		}

		private void enterScoreMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(this.panelManager.panelScore);
		}

		private void markShotMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelMeasure);
		}

		private void selectCourseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelLoad);
		}

		private void downloadCourseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelEnterLocation);
		}

		private void selectGpsPortMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelGps);
		}

		private void settingsMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelSettings);
		}

		private void editMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetPanel(panelManager.panelEdit);
		}

		private void useTabBarMenuItem_Click(object sender, System.EventArgs e)
		{
			// UseMenus forces menus back on for non-pro users, so for them this turns into a nag.
			settings.useMenu = false;
			this.panelManager.panelSettings.useMenusCheckBox.Checked = false;
			UseMenus();
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{			
			this.SetPanel(panelManager.panelExit);
		}
		#endregion Menu Event Handlers

		#region Panel Event Handlers #################################################################
		private void nextHoleBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			SelectHole(1);
		}

		private void previousHoleBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			SelectHole(-1);
		}

		private void yardagePictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Pro users open the full list. For others, the call only redraws the summary view.
			if (this.isPro)
			{
				this.ShowAllDistances(true);
			}
			else
			{
				this.ShowAllDistances(false);
			}
		}

		void distanceScroller_ClickEventHandler(object sender, System.EventArgs e)
		{
			this.ShowAllDistances(false);
		}

		private void measureShotBitmapButton_MouseDown(object sender, System.EventArgs e)
		{
			// Records the current position as the start of the shot. DisplayYardages then shows
			// the distance walked from it on the measure panel.
			lastShot = new GpsPoint(gps.currentPosition);
		}

		private void OnScorePanelHoleChanged(ScoreControl.ScoreControl sender)
		{
			// The current inputs must be saved to the old index before scorePanelHoleIndex moves.
			// Moving from hole 3 to hole 4 saves index 2, then loads index 3.
			if (this.round != null)
			{
				this.SaveScorePanel();
				scorePanelHoleIndex = this.panelManager.panelScore.holeScoreControl.Value-1;
				this.LoadScorePanel();
			}
		}

		/// <summary>
		/// Running total equals the stored scores of every other hole plus the score shown now.
		/// With holes 1 and 2 stored as 4 and 5 and hole 3 showing 6, the result is "(15)". Hole
		/// 3's stored score is excluded, so it is not counted twice.
		/// </summary>
		private void OnScorePanelScoreChanged(ScoreControl.ScoreControl sender)
		{
			int total = 0;
			int currentHole = this.panelManager.panelScore.holeScoreControl.Value;
			if (this.round != null)
			{
				foreach (HoleStatistics hs in this.round.holes)
				{
					if (currentHole != hs.index)
					{
						total += hs.score;
					}
				}
			}
			total += this.panelManager.panelScore.scoreScoreControl.Value;
			this.panelManager.panelScore.scoreScoreControl.extraInformation = String.Format("({0})", total);
			this.panelManager.panelScore.scoreScoreControl.UpdateLabelText();
		}

		private void OnScoreControlUpDownEvent(ScoreControl.ScoreControl scoreControl, KeyEventArgs e)
		{
			bool tabForward = false;
			// Down and Right move forward through the tab order, and every other key moves
			// backward. Focus wraps at either end and includes nested controls.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
			{
				tabForward = true;
			}
			this.SelectNextControl(scoreControl, tabForward, true, true, true);
		}

		private void uploadButton_MouseDown(object sender, MouseEventArgs e)
		{
			this.SetPanel(panelManager.panelRound);
		}
		#endregion

		#region Round panel event handlers ##############################################
		private void uploadRoundBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			string name, filename;
			if (this.panelManager.panelRound.roundScroller.GetSelected(out name, out filename))
			{
				string result = null;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					// Sends the whole score file, with the stored username and key, to the upload
					// web method. Both the reply text and any exception text are shown to the user
					// in the same alert.
					TextReader tr = new StreamReader(filename);
					string stats = tr.ReadToEnd();
					tr.Close();
                    com.zalletia.WebService ws = new com.zalletia.WebService();
                    com.zalletia.ServiceAuthHeader sah = new com.zalletia.ServiceAuthHeader();
					result = ws.UploadScore(settings.username, settings.key, stats);
				}
				catch (Exception ex)
				{
					result = ex.ToString();
				}
				Cursor.Current = Cursors.Default;
				this.panelManager.Alert("Result of Score Posting", result);
			}
			else
			{
				this.panelManager.Alert("Oops", "Select a round first.");
			}
		}

		private void deleteRoundBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			string name, filename;
			if (this.panelManager.panelRound.roundScroller.GetSelected(out name, out filename))
			{
				// Deletes the selected file without asking, then rebuilds the list from the
				// folder.
				File.Delete(filename);
				this.UpdateRoundPanel();
			}
		}
		#endregion Round panel event hanlders

		#region Load Panel Event Handlers #####################################################
		private void loadBitmapButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string text, filename;
			panelManager.panelLoad.loadScroller.GetSelected(out text, out filename);
			// Empty text means that nothing is selected.
			if (text != null && text.Length > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				// Called before every course load attempt, whether or not the load succeeds.
				Round.RemoveExisting(scoresDirectory);
				// Non-pro users load directly. A pro user loads unless the online check returns
				// INVALID, so a connection failure still allows loading. INVALID also demotes the
				// user to non-pro.
				if (!isPro || (OnlineProCheck() != PRO_CHECK.INVALID))
				{
					this.ReadCourse(filename);
					// Replaces the title ReadCourse set with the picker's display name.
					panelDistanceText = text;
					this.SetPanel(this.panelManager.panelDistance);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		private void deleteBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			string text, filename;
			panelManager.panelLoad.loadScroller.GetSelected(out text, out filename);
			if (text != null && text.Length > 0)
			{
				// Deletes the selected course file without confirmation, then rebuilds the picker.
				File.Delete(filename);
				UpdateLoadPanel();
			}
		}

		private void downloadBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			this.SetPanel(panelManager.panelEnterLocation);
		}
		#endregion Load Panel Event Handlers

		#region Download Panel Event Handlers ##############################################
		private void locationTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				this.panelManager.panelEnterLocation.getCourseListBitmapButton.Focus();
			}
			if (e.KeyCode == Keys.Down)
			{
				this.panelManager.panelEnterLocation.useLocationCheckBox.Focus();
			}
		}
		
		private void getCourseListBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			if (this.isPro)
			{
				// The check refreshes the pro state, but its result does not stop the search.
				this.OnlineProCheck();
			}
			// Saves the search text and mode first, so they come back on the next start even if
			// the search fails.
			settings.location = panelManager.panelEnterLocation.locationTextBox.Text;
			settings.useLocation = panelManager.panelEnterLocation.useLocationCheckBox.Checked;
			WriteConfiguration();
			panelManager.panelDownload.downloadScroller.ClearAllItems(true);
			panelManager.panelDownload.downloadStatusLabel.Text = "Select a course to download";
			List<string> ids = null;
			List<string> names = null;
			string status = null;
			if (settings.useLocation)
			{
				double latitude = gps.currentPosition.latitude;
				double longitude = gps.currentPosition.longitude;
				// A position whose latitude equals its longitude, such as 0/0, is treated as
				// having no GPS fix.
				if (latitude == longitude)
				{
					status = "A GPS fix is needed to retrieve courses by location.";
				}
				else
				{
					status = WebServices.GetCourseNames(latitude, longitude, out ids, out names);
				}
			}
			else // use name
			{
				status = WebServices.GetCourseNames(
					panelManager.panelEnterLocation.locationTextBox.Text, out ids, out names);
			}
				
			// Each GetCourseNames overload returns null on success and a message otherwise. On
			// success, ids and names are parallel lists.
			if (status != null)
			{
				this.panelManager.Alert("Attention", status);
				Cursor.Current = Cursors.Default;
				return;
			}
			for (int i=0; i < names.Count; i++)
			{
				this.panelManager.panelDownload.downloadScroller.AddItem(names[i], ids[i]);
			}
			this.SetPanel(this.panelManager.panelDownload);

			Cursor.Current = Cursors.Default;
		}

		void downloadScroller_ClickEventHandler(object sender, System.EventArgs e)
		{
			string text, id;
			if (this.panelManager.panelDownload.downloadScroller.GetSelected(out text, out id))
			{
				Cursor.Current = Cursors.WaitCursor;
				String statusText;
				string fileContents;
				// Returns true with the file text in fileContents on success. statusText is shown
				// in either case.
				bool downloadStatus = WebServices.GetCourseFileByID(id, out statusText, out fileContents);
				// the last "statusText" contains useful information
				this.panelManager.panelDownload.downloadStatusLabel.Text = statusText;
				Cursor.Current = Cursors.Default;
				if (downloadStatus)
				{
					// the course name becomes the file name inside the courses folder
					string filename = MainForm.coursesDirectory + CourseFileName(text) + ".fcf";
					TextWriter tw = new StreamWriter(filename);
					tw.Write(fileContents);
					tw.Close();
					this.panelManager.panelDownload.downloadStatusLabel.Text = text + " downloaded";
				}
			}
			panelManager.panelDownload.Refresh();
		}

		#endregion

		#region Edit Panel Event Handlers #####################################
		private void markBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			// test for existance of this hole, and short circuit if recommended course is 9 holes
			Hole hole = null;
			try
			{
				// Indexing fails when no course is loaded or the index is out of range, and then
				// the button press is ignored.
				hole = course.holes[currentHoleIndex];
			}
			catch (Exception ex)
			{
				return;
			}
			// Set for every button, including Save. SaveCourse clears it again.
			this.saveCourseNeeded = true;
			BitmapButton.BitmapButton bb = (BitmapButton.BitmapButton)(sender);
			if (bb.Equals(this.panelManager.panelEdit.markGreenBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_FRONT_OF_GREEN_TEXT;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.markHazardBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_FRONT_OF_HAZARD_TEXT;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.markFairwayBunkerBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_FRONT_OF_BUNKER_TEXT;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.markDogLegBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_DOGLEG;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.markFairwayStartBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_START_OF_FAIRWAY;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.markFairwayEndBitmapButton))
			{
				panelManager.panelMark.markLabel.Text = MARK_END_OF_FAIRWAY;
				SetPanel(panelManager.panelMark);
			}
			else if (bb.Equals(this.panelManager.panelEdit.clearAllExtraMarkersBitmapButton))
			{
				if (MessageBox.Show("Are you sure you want to clear the markers?",
					"Clear Markers", MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					hole.ClearAllExtraMarkers();
					this.panelManager.Alert("Cleared", "All non-green related markers were cleared");
				}
			}
			else if (bb.Equals(this.panelManager.panelEdit.saveCourseBitmapButton))
			{
				SaveCourse();
			}
			else if (bb.Equals(this.panelManager.panelMark.markBitmapButton))
			{
				switch (panelManager.panelMark.markLabel.Text)
				{
					// Green marking takes three presses in a row, front then center then back,
					// before returning to the edit panel. Hazards and bunkers take two, front then
					// back. Dogleg and fairway marks take one.
					case MARK_FRONT_OF_GREEN_TEXT:
						hole.frontOfGreen = new GpsPoint(this.gps.currentPosition);
						panelManager.panelMark.markLabel.Text = MARK_CENTER_OF_GREEN_TEXT;
						break;
					case MARK_CENTER_OF_GREEN_TEXT:
						hole.centerOfGreen = new GpsPoint(this.gps.currentPosition);
						panelManager.panelMark.markLabel.Text = MARK_BACK_OF_GREEN_TEXT;
						break;
					case MARK_BACK_OF_GREEN_TEXT:
						hole.backOfGreen = new GpsPoint(this.gps.currentPosition);
						this.SetPanel(panelManager.panelEdit);
						break;
					case MARK_FRONT_OF_HAZARD_TEXT:
						// Front and back markers are added one right after the other.
						// GetAllDistances relies on the back marker directly following its front
						// marker in otherMarkers.
						hole.AddMarker(this.gps.currentPosition, "hazardFront");
						panelManager.panelMark.markLabel.Text = MARK_BACK_OF_HAZARD_TEXT;
						break;
					case MARK_BACK_OF_HAZARD_TEXT:
						hole.AddMarker(this.gps.currentPosition, "hazardBack");
						this.SetPanel(panelManager.panelEdit);
						break;
					case MARK_FRONT_OF_BUNKER_TEXT:
						hole.AddMarker(this.gps.currentPosition, "bunkersFront");
						panelManager.panelMark.markLabel.Text = MARK_BACK_OF_BUNKER_TEXT;
						break;
					case MARK_BACK_OF_BUNKER_TEXT:
						hole.AddMarker(this.gps.currentPosition, "bunkersBack");
						this.SetPanel(panelManager.panelEdit);
						break;
					case MARK_DOGLEG:
						hole.AddMarker(this.gps.currentPosition, "dogleg");
						this.SetPanel(panelManager.panelEdit);
						break;
					case MARK_START_OF_FAIRWAY:
						hole.AddMarker(this.gps.currentPosition, "fairwayStart");
						this.SetPanel(panelManager.panelEdit);
						break;
					case MARK_END_OF_FAIRWAY:
						hole.AddMarker(this.gps.currentPosition, "fairwayEnd");
						this.SetPanel(panelManager.panelEdit);
						break;
				}
			}
		}
		#endregion Edit Panel Event Handlers

		#region GPS Panel Event Handlers #######################################
		private void setByWindowsCheckBox_Click(object sender, System.EventArgs e)
		{
			// Reads the checkbox into settings and enables or disables the port and baud combos to
			// match.
			EnableGpsControls();
			if (gps != null) gps.OnSettingsChanged(settings);
		}

		private void comPortComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			settings.gpsPort = (string)panelManager.panelGps.comPortComboBox.SelectedItem;
			// gps is still null while ReadConfiguration sets the combo indexes during
			// construction, and setting SelectedIndex raises this event. The null check covers
			// that.
			if (gps != null) gps.OnSettingsChanged(settings);
		}

		private void baudRateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 returns 0 when nothing is selected.
			settings.baudRate = Convert.ToInt32(panelManager.panelGps.baudRateComboBox.SelectedItem);
			if (gps != null) gps.OnSettingsChanged(settings);
		}
		#endregion GPS Panel Event Handlers

		#region Text Box Focus Eventhandlers - used on touch screens ########################
		private void TextBoxGotFocus(object sender, EventArgs e)
		{
		}
		private void TextBoxLostFocus(object sender, EventArgs e)
		{
		}
		#endregion Text Box Focus Eventhandlers

		#region Settings Panel Event Handlers #######################################
		private void upgradeBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Already pro, so there is nothing to upgrade.
			if (isPro) return;
			Cursor.Current = Cursors.WaitCursor;
			string username = panelManager.panelSettings.usernameTextBox.Text.Trim();
			string password = panelManager.panelSettings.passwordTextBox.Text.Trim();
			// The key is trimmed and uppercased. The cleaned values are written back to the boxes
			// as well, because WriteConfiguration later reads them from there.
			string key = panelManager.panelSettings.keyTextBox.Text.ToUpper().Trim();
			panelManager.panelSettings.usernameTextBox.Text = username;
			panelManager.panelSettings.passwordTextBox.Text = password;
			panelManager.panelSettings.keyTextBox.Text = key;
			settings.username = username;
			settings.password = password;
			settings.key = key;
			PRO_CHECK result = OnlineProCheck();
			if (result == PRO_CHECK.OK)
			{
				// After a successful online check, the locally derived key is put in the key box
				// and saved, so KeyCheck passes at the next start without going online.
				this.CreateGeneratedKey();
				panelManager.panelSettings.keyTextBox.Text = generatedKey;
				WriteConfiguration();
				this.panelManager.Alert("Congratulations!", "Thank you for purchasing ZalleTia PRO!");
			}
			else if (result == PRO_CHECK.CONNECTION_FAILED)
			{
				// The first connection failure only reveals the manual key fields. A later press
				// checks the typed key locally.
				if  (!panelManager.panelSettings.idLabel.Visible)
				{
					panelManager.panelSettings.idLabel.Visible = true;
					panelManager.panelSettings.deviceIdLabel.Visible = true;
					panelManager.panelSettings.keyLabel.Visible = true;
					panelManager.panelSettings.keyTextBox.Visible = true;
					this.panelManager.Alert("Connection Failure", "Unable to connect to zalletia.com.\n\n" +
						"You may manually enter your key on the settings page.");
				}
				else
				{
					if (KeyCheck(key))
					{
						MakePro(true);
						WriteConfiguration();
						this.panelManager.Alert("Congratulations!", "Thank you for purchasing ZalleTia PRO!");
					}
					else
					{
						System.Threading.Thread.Sleep(5000); // frustrate a brute force attack
						this.panelManager.Alert("Invalid Key", "The key you entered is invalid.");
					}
				}
			}

			Cursor.Current = Cursors.Default;
		}

		private void usernameTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Up and Down arrows walk the settings fields in a fixed order.
			if (e.KeyCode == Keys.Up)
			{
				panelManager.panelSettings.allowHibernationCheckBox.Focus();
			}
			if (e.KeyCode == Keys.Down)
			{
				this.panelManager.panelSettings.passwordTextBox.Focus();
			}
		}

		private void passwordTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				this.panelManager.panelSettings.usernameTextBox.Focus();
			}
			if (e.KeyCode == Keys.Down)
			{
				this.panelManager.panelSettings.keyTextBox.Focus();
			}
		}

		private void holeBitmapButton_KeyDown(object sender, KeyEventArgs e)
		{
			// Down toggles focus between the two hole buttons.
			if (e.KeyCode == Keys.Down)
			{
				if (sender.Equals(this.panelManager.panelDistance.nextHoleBitmapButton))
				{
					this.panelManager.panelDistance.previousHoleBitmapButton.Focus();
				}
				if (sender.Equals(this.panelManager.panelDistance.previousHoleBitmapButton))
				{
					this.panelManager.panelDistance.nextHoleBitmapButton.Focus();
				}
			}
		}

		private void keyTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up)
			{
				this.panelManager.panelSettings.passwordTextBox.Focus();
			}
			if (e.KeyCode == Keys.Down)
			{
				this.panelManager.panelSettings.upgradeBitmapButton.Focus();
			}
		}

		private void useYardsCheckBox_Click(object sender, EventArgs e)
		{
			// Only the unit preference is saved here. Displays pick up the change on the next
			// redraw.
			if (this.panelManager.panelSettings.useYardsCheckBox.Checked)
			{
				settings.units = UNITS_YARDS;
			}
			else
			{
				settings.units = UNITS_METERS;
			}
			WriteConfiguration();
		}

		private void useMenusCheckBox_Click(object sender, EventArgs e)
		{
			// UseMenus may turn this back on for non-pro users.
			settings.useMenu = panelManager.panelSettings.useMenusCheckBox.Checked;
			UseMenus();
		}

		private void allowHibernationCheckBox_Click(object sender, EventArgs e)
		{
			// Saved at once. timer_Tick stops resetting the idle timer while this is set.
			settings.allowHibernation = panelManager.panelSettings.allowHibernationCheckBox.Checked;
			WriteConfiguration();
		}
		#endregion Settings Panel Event Handlers

		#region Exit Panel Event Handlers
		private void exitBitmapButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Clears gps.keepRunning before CleanUp closes the ports.
			gps.keepRunning = false;
			CleanUp();
			Close();
		}
		#endregion

		#region Tab Bar Event Handlers ##################################################
		private void tabBar_ClickEventHandler(object sender, System.EventArgs e)
		{
			// Each tab maps to a panel, and that panel goes through the same SetPanel checks as
			// the menu.
			this.SetPanel(tabBar.GetSelectedPanel());
		}
		#endregion Tab Bar Event Handlers

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// In tab-bar mode there is no soft-key menu, so F2 is the keyboard way back to menus.
			if (!settings.useMenu && e.KeyCode == Keys.F2)
			{
				panelManager.panelSettings.useMenusCheckBox.Checked = true;
				this.useMenusCheckBox_Click(sender, e);
			}
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			// The tab bar is redrawn on every resize.
			this.tabBar.Refresh();
		}

		private void comboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Left and Right cycle focus through the Windows-managed checkbox, the port combo and
			// the baud combo. The key is marked handled so the combo box does not also act on it.
			if (e.KeyCode == Keys.Left)
			{
				if (sender.Equals(this.panelManager.panelGps.comPortComboBox))
				{
					this.panelManager.panelGps.setByWindowsCheckBox.Focus();
				}
				if (sender.Equals(this.panelManager.panelGps.baudRateComboBox))
				{
					this.panelManager.panelGps.comPortComboBox.Focus();
				}
				e.Handled = true;
			}
			if (e.KeyCode == Keys.Right)
			{
				if (sender.Equals(this.panelManager.panelGps.comPortComboBox))
				{
					this.panelManager.panelGps.baudRateComboBox.Focus();
				}
				if (sender.Equals(this.panelManager.panelGps.baudRateComboBox))
				{
					this.panelManager.panelGps.setByWindowsCheckBox.Focus();
				}
				e.Handled = true;
			}
		}
		
		/**
		 * read configuration from a file
		 */
		public void ReadConfiguration()
		{
			// Any failure to open or parse settings.xml is ignored, and the current settings
			// object stays in use.
			try
			{
				using (TextReader tr = new StreamReader(appDirectory + "settings.xml"))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Settings));
					settings = (Settings)serializer.Deserialize(tr);
					tr.Close();
				}
			}
			catch (Exception ex)
			{}
			// A stored key that matches the generated key restores pro status without going
			// online.
			if (KeyCheck(settings.key))
			{
				MakePro(true);
			}
			panelManager.panelSettings.allowHibernationCheckBox.Checked = settings.allowHibernation;
			// IndexOf returns -1 when the saved value is not in the list, which leaves the combo
			// with no selection. A later WriteConfiguration then stores baud 0 and a null port.
			panelManager.panelGps.baudRateComboBox.SelectedIndex =
				panelManager.panelGps.baudRateComboBox.Items.IndexOf(Convert.ToString(settings.baudRate));
			panelManager.panelGps.comPortComboBox.SelectedIndex =
				panelManager.panelGps.comPortComboBox.Items.IndexOf(settings.gpsPort);
			panelManager.panelSettings.keyTextBox.Text = settings.key;
			panelManager.panelEnterLocation.locationTextBox.Text = settings.location;
			panelManager.panelGps.setByWindowsCheckBox.Checked = settings.setByWindows;
			panelManager.panelSettings.usernameTextBox.Text = settings.username;
			panelManager.panelSettings.passwordTextBox.Text = settings.password;
			panelManager.panelSettings.useMenusCheckBox.Checked = settings.useMenu;
			panelManager.panelEnterLocation.useLocationCheckBox.Checked = settings.useLocation;
			// Re-derives setByWindows from the checkbox and sets the combos' enabled state.
			EnableGpsControls();
		}
		
		public string GetConfiguration()
		{
			// Serializes the current settings to an XML string without touching the file.
			XmlSerializer serializer = new XmlSerializer(typeof(Settings));
			StringWriter output = new StringWriter();
			serializer.Serialize(output, settings);
			return output.ToString();
		}

		private void WriteConfiguration()
		{
			// The controls are the source of truth for these fields and overwrite whatever
			// settings holds. That is why code that changes settings.key also sets keyTextBox.
			// Fields with no control, such as units and lastCourseFile, pass through unchanged.
			settings.allowHibernation = panelManager.panelSettings.allowHibernationCheckBox.Checked;
			settings.baudRate = Convert.ToInt32(panelManager.panelGps.baudRateComboBox.SelectedItem);
			settings.gpsPort = (string)panelManager.panelGps.comPortComboBox.SelectedItem;
			settings.key = this.panelManager.panelSettings.keyTextBox.Text;
			settings.location = panelManager.panelEnterLocation.locationTextBox.Text;
			settings.setByWindows = panelManager.panelGps.setByWindowsCheckBox.Checked;
			settings.username = this.panelManager.panelSettings.usernameTextBox.Text;
			settings.password = this.panelManager.panelSettings.passwordTextBox.Text;
			settings.useMenu = panelManager.panelSettings.useMenusCheckBox.Checked;
			settings.useLocation = panelManager.panelEnterLocation.useLocationCheckBox.Checked;
			
			XmlSerializer serializer = new XmlSerializer(typeof(Settings));
			// Overwrites settings.xml on every call.
			TextWriter tw = new StreamWriter(appDirectory + "settings.xml");
			serializer.Serialize(tw, settings);
			tw.Close();
		}

		private void ReadCourse(string filename)
		{
			if (filename == null || filename.Length <= 0) return;
			// Only the file name is kept, and it is always looked up in the Courses folder. A
			// missing file clears lastCourseFile, which is not saved until the next write.
			filename = coursesDirectory + Path.GetFileName(filename);
			if (!File.Exists(filename))
			{
				settings.lastCourseFile = "";
				return;
			}
			// read course file
			XmlDocument tmpCourseXmlDoc = new XmlDocument();
			bool success = false;
			string extension = Path.GetExtension(filename);
			// .fcf and .txt files hold text that Encoder.Decrypt turns into XML. .mcc files are
			// plain XML. Any other extension, or any parse exception, leaves success false.
			if (extension == ".fcf" || extension == ".txt")
			{
				try
				{
					TextReader tr = new StreamReader(filename);
					String encrypted = tr.ReadToEnd();
					tr.Close();
					tmpCourseXmlDoc.LoadXml(Encoder.Decrypt(encrypted));
					success = ParseXmlCourseData(tmpCourseXmlDoc, filename);
				}
				catch (Exception ex)
				{}
			}
			else if (extension == ".mcc") // legacy file format
			{
				// check for xml data in mcc file
				try
				{
					tmpCourseXmlDoc.Load(filename);
					success = ParseXmlCourseData(tmpCourseXmlDoc, filename);
				}
				catch (Exception ex)
				{}
			}

			if (success)
			{
				// When both the loaded course and the new file have exactly nine holes with a par,
				// the new nine becomes holes 10-18 of the loaded course. No course loaded counts
				// as zero holes, so the new course simply replaces the old one.
				if (HoleCount(this.courseXmlDoc) == 9 && HoleCount(tmpCourseXmlDoc) == 9)
				{
					this.MergeNines(tmpCourseXmlDoc); // merge 9 holes into 18 holes
					// For example, "Lakes - North" and "Lakes - South" give "North and South",
					// which is then saved as "North and South.fcf".
					String mergedCourseName = MergeCourseNames(
						courseXmlDoc.FirstChild.Attributes["name"].Value,
						tmpCourseXmlDoc.FirstChild.Attributes["name"].Value);
					
					courseXmlDoc.FirstChild.Attributes["name"].Value = mergedCourseName;
					success = ParseXmlCourseData(courseXmlDoc, filename);
					if (success)
					{
						settings.lastCourseFile = mergedCourseName + ".fcf";
						this.SaveCourse();
					}					
				}
				else
				{
					courseXmlDoc = tmpCourseXmlDoc;
				}
			}

			// On failure, everything is cleared, so the display falls back to "No Course
			// Selected".
			if (!success)
			{
				MessageBox.Show(String.Format("The selected course file\n'{0}'\nis not a valid ZalleTia course file.", filename));
				panelDistanceText = "No Course Selected";
				courseXmlDoc = null;
				course = null;
			}

		}

		private void MergeNines(XmlDocument newCourseXmlDoc)
		{
			// remove holes 10-18 from the 9 hole courseXmlDoc
			XmlNode oldCourseNode = courseXmlDoc.SelectNodes("/course")[0];
			// ToList takes a snapshot first, so removing nodes does not disturb the loop. Holes
			// numbered above 9 are removed.
			foreach (XmlNode oldNode in courseXmlDoc.SelectNodes("/course/hole").Cast<XmlNode>().ToList())
			{
				if (Convert.ToInt32(oldNode.Attributes.GetNamedItem("index").Value) > 9)
				{
					oldCourseNode.RemoveChild(oldNode);
				}
			}
			
			// copy holes 1-9 from the newCourseXmlDoc to 9-18 on the courseXmlDoc
			foreach (XmlNode newNode in newCourseXmlDoc.SelectNodes("/course/hole"))
			{
				int holeIndex = Convert.ToInt32(newNode.Attributes.GetNamedItem("index").Value);
				if (holeIndex <= 9)
				{
					// Imports the node into this document, then renumbers it. New hole 3 becomes
					// hole 12.
					XmlNode tmpNode = courseXmlDoc.ImportNode(newNode, true);
					tmpNode.Attributes.GetNamedItem("index").Value = (holeIndex + 9).ToString();
					oldCourseNode.AppendChild(tmpNode);
				}
			}
		}

		private string MergeCourseNames(string name1, string name2)
		{
			char[] delimiters = new char[] {' ', ',', '-', '/'};
			foreach (char del in delimiters)
			{
				// Each delimiter is turned into a space, then the name is split, and the last word
				// of each name is kept. A trailing delimiter leaves an empty last word: "North-"
				// gives "".
				name1 = name1.Replace(del, ' ');
				name2 = name2.Replace(del, ' ');
			}
			string[] words1 = name1.Split(delimiters);
			string[] words2 = name2.Split(delimiters);
			return words1[words1.Length-1] + " and " + words2[words2.Length-1];
		}

		private int HoleCount(XmlDocument xmlDoc)
		{
			int count = 0;
			if (xmlDoc != null)
			{
				foreach (XmlNode courseNode in xmlDoc.SelectNodes("/course/hole"))
				{
					// Only holes with a positive par count. Holes with a missing or non-numeric
					// par are skipped.
					try {if (Convert.ToInt32(courseNode.Attributes.GetNamedItem("par").Value) > 0) ++count;}
					catch (Exception ex) {}
				}
			}
			return count;
		}

		private bool ParseXmlCourseData(XmlDocument xmlDoc, string filename)
		{
			// Throws on bad structure, and ReadCourse treats that as an invalid file. A missing
			// root attribute makes GetNamedItem return null, and the resulting exception is
			// handled the same way.
			if (xmlDoc.DocumentElement.Name != "course")
			{
				throw new Exception("top tag should be 'course'");
			}

			String state = xmlDoc.DocumentElement.Attributes.GetNamedItem("state").Value;
			String city = xmlDoc.DocumentElement.Attributes.GetNamedItem("city").Value;
			String country = xmlDoc.DocumentElement.Attributes.GetNamedItem("country").Value;
			String name = xmlDoc.DocumentElement.Attributes.GetNamedItem("name").Value;
			String creator = xmlDoc.DocumentElement.Attributes.GetNamedItem("creator").Value;

			// course is replaced here even if errors are found later. ReadCourse then clears it on
			// failure.
			course = new Course(name);
			panelDistanceText = name;
			
			bool dataError = false;
			foreach (XmlNode holeNode in xmlDoc.SelectNodes("/course/hole"))
			{
				// Hole indexes in the file are one-based, so hole 1 maps to course.holes[0]. A
				// missing par becomes 0.
				int holeIndex = Convert.ToInt32(holeNode.Attributes.GetNamedItem("index").Value);
				try {course.holes[holeIndex-1].par = Convert.ToInt32(holeNode.Attributes.GetNamedItem("par").Value);}
				catch (Exception ex) {course.holes[holeIndex-1].par = 0;}
				// We've found a hole, now read the marked features on the hole
				foreach (XmlNode featureNode in holeNode.ChildNodes)
				{
					double latitude = 0.0;
					double longitude = 0.0;
					try
					{
						if (commaDecimalPoint)
						{
							latitude = Convert.ToDouble(featureNode.Attributes.GetNamedItem("latitude").Value.Replace('.', ','));
							longitude = Convert.ToDouble(featureNode.Attributes.GetNamedItem("longitude").Value.Replace('.', ','));
						}
						else
						{
							latitude = Convert.ToDouble(featureNode.Attributes.GetNamedItem("latitude").Value);
							longitude = Convert.ToDouble(featureNode.Attributes.GetNamedItem("longitude").Value);
						}
					}
					catch (Exception ex)
					{
						// A bad coordinate is logged and stored as 0/0, and parsing continues. The
						// whole file is then rejected after the loop.
						this.Debug(ex.ToString());
						latitude = 0.0;
						longitude = 0.0;
						dataError = true;
					}
					double altitude = 0.0;
					try
					{
						string value = featureNode.Attributes.GetNamedItem("altitude").Value;
						altitude = Convert.ToDouble(commaDecimalPoint ? value.Replace('.', ',') : value);
					}
					catch (Exception ex)
					{
						// altitude is optional
					}

					// The three green element names fill fixed fields. Any other element becomes a
					// marker whose description is the element name, kept in file order.
					if (featureNode.Name == "greenFront")
						course.holes[holeIndex-1].frontOfGreen = new GpsPoint(latitude, longitude, altitude);
					else if (featureNode.Name == "greenCenter")
						course.holes[holeIndex-1].centerOfGreen = new GpsPoint(latitude, longitude, altitude);
					else if (featureNode.Name == "greenBack")
						course.holes[holeIndex-1].backOfGreen = new GpsPoint(latitude, longitude, altitude);
					else
						course.holes[holeIndex-1].otherMarkers.Add(new GpsPoint(latitude, longitude, altitude, featureNode.Name));
				}
			}
			if (dataError)
			{
				MessageBox.Show("Errors were found in this course file.\nOne or more holes may have incorrect data.",
					"Invalid Course File");
				return false;
			}
			else
			{
				// Any offset of -18 or less clamps to 0, so a new course always starts at hole 1.
				// For example, 7 - 18 = -11, which clamps to 0.
				SelectHole(-18);
				settings.lastCourseFile = Path.GetFileName(filename);
				WriteConfiguration();
				return true;
			}

		}

		private void SelectHole(int offset)
		{
			if (this.course == null)
			{
				panelManager.Alert("No Courses", "Load a course file first.");
				return;
			}
			// Clamped to 0..17 even for nine-hole courses. Stepping forward from 17 gives 18,
			// which clamps back to 17.
			currentHoleIndex = Math.Max(0, Math.Min(currentHoleIndex + offset, 17));
			// A shot measured on the previous hole is dropped.
			lastShot = null;
			
			panelManager.panelDistance.distanceScroller.ClearAllItems(true);
			DisplayYardages();
		}

		private void SaveCourse()
		{
			// Cleared even if no course is loaded, so CleanUp will not ask again.
			saveCourseNeeded = false;
			if (this.courseXmlDoc == null)
			{
				MessageBox.Show("No course is loaded.");
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			foreach (XmlElement hole in courseXmlDoc.SelectNodes("/course/hole"))
			{
				int holeIndex = Convert.ToInt32(hole.Attributes.GetNamedItem("index").Value);
				hole.Attributes.GetNamedItem("par").Value = course.holes[holeIndex-1].par.ToString();
				// RemoveAll removes attributes as well as children, so index and par are set
				// again. Each hole element is then rebuilt from the Course data. Only holes that
				// already have an element in the document are saved.
				hole.RemoveAll();
				hole.SetAttribute("index", holeIndex.ToString());
				hole.SetAttribute("par", course.holes[holeIndex-1].par.ToString());
				AddNode(hole, "greenFront", course.holes[holeIndex-1].frontOfGreen);
				AddNode(hole, "greenCenter", course.holes[holeIndex-1].centerOfGreen);
				AddNode(hole, "greenBack", course.holes[holeIndex-1].backOfGreen);
				foreach (GpsPoint gp in course.holes[holeIndex-1].otherMarkers)
				{
					AddNode(hole, gp.description, gp);
				}
			}
			// Older .zip or .mcc names are saved as .fcf. After a successful write, the old-format
			// siblings are deleted.
			string filename = settings.lastCourseFile.Replace(".zip", ".fcf");
			filename = filename.Replace(".mcc", ".fcf");
			filename = coursesDirectory + Path.GetFileName(filename);
			TextWriter tw;

			// Encrypted the same way ReadCourse decrypts .fcf files.
			string encrypted = Encoder.Encrypt(courseXmlDoc.InnerXml);
			try
			{
				using (tw = new StreamWriter(filename))
				{
					tw.Write(encrypted);
					tw.Close();
				}
				this.RemoveOldFileFormat(filename, ".zip");
				this.RemoveOldFileFormat(filename, ".mcc");
			}
			catch (Exception ex)
			{
				// On failure, lastCourseFile and the settings file are left as they were.
				Debug(ex.ToString());
				MessageBox.Show("Failed to save file '" + filename + "'.", "Error");
				Cursor.Current = Cursors.Default;
				return;
			}

			Cursor.Current = Cursors.Default;
			settings.lastCourseFile = Path.GetFileName(filename);
			WriteConfiguration();
			panelManager.Alert("Course Saved",
				String.Format("Course saved as '{0}'.", filename));
		}

		private void AddNode(XmlNode node, string nodeName, GpsPoint gpsPoint)
		{
			if (gpsPoint != null)
			{
				// Numbers are formatted in the current culture, and commas are then turned into
				// dots, so every file uses '.'. The nodeName becomes an element name, so a marker
				// description must be a valid XML name.
				string lat = gpsPoint.latitude.ToString();
				string lon = gpsPoint.longitude.ToString();
				string alt = gpsPoint.altitude.ToString();
				if (commaDecimalPoint)
				{
					lat = lat.Replace(',', '.');
					lon = lon.Replace(',', '.');
					alt = alt.Replace(',', '.');
				}
				XmlElement tmp = courseXmlDoc.CreateElement(nodeName);
				tmp.SetAttribute("latitude", lat);
				tmp.SetAttribute("longitude", lon);
				tmp.SetAttribute("altitude", alt);
				node.AppendChild(tmp);
			}
		}

		private string CourseFileName(string courseName)
		{
			// Replaces the path separators and the volume separator with '_'. On Windows,
			// "Pine/Oak: East" becomes "Pine_Oak_ East".
			return courseName.Replace(Path.DirectorySeparatorChar, '_')
				.Replace(Path.AltDirectorySeparatorChar, '_')
				.Replace(Path.VolumeSeparatorChar, '_');
		}

		private void RemoveOldFileFormat(string fcfFilename, string oldExtension)
		{
			try
			{
				// Swaps ".fcf" for the old extension and deletes that file. File.Delete does not
				// fail for a missing file, and other errors are ignored.
				File.Delete(fcfFilename.Replace(".fcf", oldExtension));
			}
			catch (Exception ex)
			{
				// ignore
			}
		}

		# region Windows Form Designer generated code #####################################
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.notDefinedMenuItem = new System.Windows.Forms.MenuItem();
			this.rightMenuItem = new System.Windows.Forms.MenuItem();
			this.distanceMenuItem = new System.Windows.Forms.MenuItem();
			this.enterScoreMenuItem = new System.Windows.Forms.MenuItem();
			this.markShotMenuItem = new System.Windows.Forms.MenuItem();
			this.selectCourseMenuItem = new System.Windows.Forms.MenuItem();
			this.downloadCourseMenuItem = new System.Windows.Forms.MenuItem();
			this.selectGpsPortMenuItem = new System.Windows.Forms.MenuItem();
			this.editMenuItem = new System.Windows.Forms.MenuItem();
			this.settingsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.setLeftMenuMenuItem = new System.Windows.Forms.MenuItem();
			this.useTabBarMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer();
			this.panelLabel = new System.Windows.Forms.Label();
			this.mainMenu2 = new System.Windows.Forms.MainMenu();
			this.okMenuItem = new System.Windows.Forms.MenuItem();
			this.cancelMenuItem = new System.Windows.Forms.MenuItem();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.panelMain = new System.Windows.Forms.Panel();
			this.tabBar = new TabBar.TabBar();
			((System.ComponentModel.ISupportInitialize)(this.tabBar)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.notDefinedMenuItem);
			this.mainMenu1.MenuItems.Add(this.rightMenuItem);
			// 
			// notDefinedMenuItem
			// 
			this.notDefinedMenuItem.Text = "Not Defined";
			this.notDefinedMenuItem.Click += new System.EventHandler(this.markShotMenuItem_Click);
			// 
			// rightMenuItem
			// 
			this.rightMenuItem.MenuItems.Add(this.distanceMenuItem);
			this.rightMenuItem.MenuItems.Add(this.enterScoreMenuItem);
			this.rightMenuItem.MenuItems.Add(this.markShotMenuItem);
			this.rightMenuItem.MenuItems.Add(this.selectCourseMenuItem);
			this.rightMenuItem.MenuItems.Add(this.downloadCourseMenuItem);
			this.rightMenuItem.MenuItems.Add(this.selectGpsPortMenuItem);
			this.rightMenuItem.MenuItems.Add(this.editMenuItem);
			this.rightMenuItem.MenuItems.Add(this.settingsMenuItem);
			this.rightMenuItem.MenuItems.Add(this.menuItem2);
			this.rightMenuItem.MenuItems.Add(this.setLeftMenuMenuItem);
			this.rightMenuItem.MenuItems.Add(this.useTabBarMenuItem);
			this.rightMenuItem.MenuItems.Add(this.menuItem1);
			this.rightMenuItem.MenuItems.Add(this.exitMenuItem);
			this.rightMenuItem.Text = "Menu";
			// 
			// distanceMenuItem
			// 
			this.distanceMenuItem.Text = "Distance";
			this.distanceMenuItem.Click += new System.EventHandler(this.distanceMenuItem_Click);
			// 
			// enterScoreMenuItem
			// 
			this.enterScoreMenuItem.Text = "Enter Score";
			this.enterScoreMenuItem.Click += new System.EventHandler(this.enterScoreMenuItem_Click);
			// 
			// markShotMenuItem
			// 
			this.markShotMenuItem.Text = "Measure Shot";
			this.markShotMenuItem.Click += new System.EventHandler(this.markShotMenuItem_Click);
			// 
			// selectCourseMenuItem
			// 
			this.selectCourseMenuItem.Text = "Select Course";
			this.selectCourseMenuItem.Click += new System.EventHandler(this.selectCourseMenuItem_Click);
			// 
			// downloadCourseMenuItem
			// 
			this.downloadCourseMenuItem.Text = "Download Course";
			this.downloadCourseMenuItem.Click += new System.EventHandler(this.downloadCourseMenuItem_Click);
			// 
			// selectGpsPortMenuItem
			// 
			this.selectGpsPortMenuItem.Text = "GPS";
			this.selectGpsPortMenuItem.Click += new System.EventHandler(this.selectGpsPortMenuItem_Click);
			// 
			// editMenuItem
			// 
			this.editMenuItem.Text = "Edit";
			this.editMenuItem.Click += new System.EventHandler(this.editMenuItem_Click);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Text = "Settings";
			this.settingsMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// setLeftMenuMenuItem
			// 
			this.setLeftMenuMenuItem.Text = "Set Left Menu Item";
			// 
			// useTabBarMenuItem
			// 
			this.useTabBarMenuItem.Text = "Use Tab Bar";
			this.useTabBarMenuItem.Click += new System.EventHandler(this.useTabBarMenuItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// panelLabel
			// 
			this.panelLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.panelLabel.ForeColor = System.Drawing.Color.White;
			this.panelLabel.Location = new System.Drawing.Point(0, 0);
			this.panelLabel.Name = "panelLabel";
			this.panelLabel.Size = new System.Drawing.Size(240, 25);
			this.panelLabel.Text = "No Course Selected";
			this.panelLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu2
			// 
			this.mainMenu2.MenuItems.Add(this.okMenuItem);
			this.mainMenu2.MenuItems.Add(this.cancelMenuItem);
			// 
			// okMenuItem
			// 
			this.okMenuItem.Text = "Ok";
			// 
			// cancelMenuItem
			// 
			this.cancelMenuItem.Text = "Cancel";
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
			this.logoPictureBox.Location = new System.Drawing.Point(0, 225);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(240, 21);
			// 
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.Color.Black;
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 25);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 200);
			// 
			// tabBar
			// 
			this.tabBar.BackColor = System.Drawing.Color.Black;
			this.tabBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabBar.Location = new System.Drawing.Point(0, 246);
			this.tabBar.Name = "tabBar";
			this.tabBar.Size = new System.Drawing.Size(240, 48);
			this.tabBar.ClickEventHandler += new System.EventHandler(this.tabBar_ClickEventHandler);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelLabel);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.tabBar);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "ZalleTia";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.tabBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion Windows Form Designer generated code

		#region Gui support functions ###################################################
		private void UseMenus()
		{
			// Reads the checkbox, not settings.useMenu, so callers set the checkbox first. A
			// non-pro user asking for the tab bar is forced back to menus and nagged.
			if (!isPro && !panelManager.panelSettings.useMenusCheckBox.Checked)
			{
				settings.useMenu = true;
				panelManager.Nag();
			}
			this.WindowState = FormWindowState.Maximized;
			panelManager.panelSettings.useMenusCheckBox.Checked = settings.useMenu;
			// Menus and the tab bar are exclusive: either the soft-key menu is attached or the tab
			// bar is shown.
			if (settings.useMenu)
			{
				this.Menu = mainMenu1;
				tabBar.Visible = false;
			}
			else
			{
				this.Menu = null;
				tabBar.Visible = true;
			}
		}

		private void EnableGpsControls()
		{
			// The checkbox drives the setting. While Windows manages the GPS, manual port and baud
			// choices are disabled.
			settings.setByWindows = panelManager.panelGps.setByWindowsCheckBox.Checked;
			panelManager.panelGps.comPortComboBox.Enabled = !settings.setByWindows;
			panelManager.panelGps.baudRateComboBox.Enabled = !settings.setByWindows;
		}

        private string CapDistance(double distance)
        {
            // Without valid GPS data, every value reads "?".
            if (!gps.IsDataValid())
            {
                return "?";
            }
            else if (distance > 100000.0) // off the green board
            {
                return "Far";
            }
            else if (distance < 0)
            {
                // Negative values come from the -9 no-distance sentinel or the -1 defaults in
                // DisplayYardages.
                return "?";
            }
            else
            {
                // Convert.ToInt32 rounds halves to even, so 150.5 shows 150 and 151.5 shows 152.
                return Convert.ToInt32(distance).ToString();
            }
        }

		// purpose: list all yardages to markers for this.currentHoleIndex
		//
		// ordering
		// descending from tee distance

		private List<string> GetAllDistances()
		{
			GpsPoint cog = course.holes[currentHoleIndex].centerOfGreen;
			double distance = Distance(cog);
			List<string> output = new List<string>();
			List<double> unSortedOutput = new List<double>();
			if (distance < 0)
			{
				output.Add("No distances");
				return output;
			}

			// row 1: green
			double gof = Distance(course.holes[currentHoleIndex].frontOfGreen);
			double bog = Distance(course.holes[currentHoleIndex].backOfGreen);
			string oneRow = String.Format("Green: {0}/{1}/{2}",
				CapDistance(gof), CapDistance(distance), CapDistance(bog));
			output.Add(oneRow);
			// Each row's distance is kept in unSortedOutput at the same index. The green row is
			// keyed by the back-of-green distance.
			unSortedOutput.Add(bog);
			
			for (int i = 0; i < course.holes[currentHoleIndex].otherMarkers.Count; i++)
			{
				GpsPoint marker = course.holes[currentHoleIndex].otherMarkers[i];
				double markerToHole = Distance(marker, cog);
				// A marker is listed only while the player is farther from the green center than
				// the marker is, that is, while it is still ahead. While editing, all markers are
				// listed.
				if (distance > markerToHole || this.saveCourseNeeded) // only display if we're past, always show when editing
				{
					double dis = Distance(marker);
					string dis1 = CapDistance(dis);
					string dis2 = "";
					// A front marker takes the next marker as its back. The index is then
					// advanced, so that back marker is not listed again.
					if (i+1 < course.holes[currentHoleIndex].otherMarkers.Count)
					{
						dis2 = CapDistance(Distance(course.holes[currentHoleIndex].otherMarkers[i+1]));
					}
					string text = "";
					if (marker.description.Equals("bunkersFront"))
					{
						text = string.Format("Bunker: {0}/{1}", dis1, dis2);
						++i; // skip end marker
					}
					else if (marker.description.Equals("hazardFront"))
					{
						text = string.Format("Hazard {0}/{1}", dis1, dis2);
						++i; // skip end marker
					}
					else if (marker.description.Equals("dogleg"))
					{
						text = string.Format("Dogleg {0}", dis1);
					}
					else if (marker.description.Equals("fairwayStart"))
					{
						text = string.Format("Start of Fairway {0}", dis1);
					}
					else if (marker.description.Equals("fairwayEnd"))
					{
						text = string.Format("End of Fairway {0}", dis1);
					}
					// Walks back from the end and stops after the first row whose distance is
					// larger, which keeps the rows in descending distance. With a green key of
					// 150, a bunker at 200 goes to index 0, and then a dogleg at 180 goes to index
					// 1.
					int unSortedOutputIndex = unSortedOutput.Count;
					for (; unSortedOutputIndex > 0; --unSortedOutputIndex)
					{
						if (unSortedOutput[unSortedOutputIndex-1] > dis) break;
					}
					output.Insert(unSortedOutputIndex, text);
					unSortedOutput.Insert(unSortedOutputIndex, dis);
				}
			}
			return output;
		}
		
		private void UpdateTopOfPanelDistance()
		{
			if (course != null)
			{
				// Hole numbers are shown one-based.
				panelManager.panelDistance.holeLabel.Text = String.Format("Hole {0}\nPar {1}",
					currentHoleIndex+1, course.holes[currentHoleIndex].par);
			}
			else
			{
				panelManager.panelDistance.holeLabel.Text = "Hole -\nPar: -";
			}
		}

		// purpose: select between big distances and complete list of distances
		private void ShowAllDistances(bool showAll)
		{
			// Only one of the two views is visible at a time. DisplayYardages decides what to draw
			// from which view is visible.
			if (showAll)
			{
				panelManager.panelDistance.yardagePictureBox.Visible = false;
				panelManager.panelDistance.distanceScroller.Visible = true;
				panelManager.panelDistance.distanceScroller.BringToFront();
			}
			else
			{
				panelManager.panelDistance.distanceScroller.Visible = false;
				panelManager.panelDistance.yardagePictureBox.Visible = true;
				panelManager.panelDistance.yardagePictureBox.BringToFront();
			}
			this.DisplayYardages();
		}

		private void DisplayYardages()
		{
			this.UpdateTopOfPanelDistance();

			if (lastShot == null || gps == null || !gps.IsDataValid())
			{
				panelManager.panelMeasure.lastShotDistanceLabel.Text = "-";
			}
			else
			{
				// Adding 0.5 and truncating rounds to the nearest unit, so 152.6 gives 153.
				// Anything over 1000 is shown as ">1000".
				int dis = (int)(0.5 + Distance(lastShot));
				if (dis > 1000)
				{
					panelManager.panelMeasure.lastShotDistanceLabel.Text = ">1000";
				}
				else
				{
					panelManager.panelMeasure.lastShotDistanceLabel.Text = Convert.ToString(dis);
				}
			}
			if (settings.units == UNITS_YARDS)
			{
				panelManager.panelMeasure.lastShotUnitsLabel.Text = UNITS_YARDS;
			}
			else
			{
				panelManager.panelMeasure.lastShotUnitsLabel.Text = UNITS_METERS;
			}

			// Created on the first redraw and reused after that.
			if (this.distanceDisplay == null) this.distanceDisplay = new DistanceDisplay();

			// sanity checks
			if (course == null)
			{
				List<string> output = new List<string>();
				output.Add("No");
				output.Add("Course");
				output.Add("Loaded");
				distanceDisplay.Display(panelManager.panelDistance.yardagePictureBox, output, gps);
				return;
			}
			if (!gps.IsDataValid())
			{
				List<string> output = new List<string>();
				output.Add("No");
				output.Add("GPS");
				output.Add("Fix");
				if (panelManager.panelDistance.yardagePictureBox.Visible)
				{
					distanceDisplay.Display(panelManager.panelDistance.yardagePictureBox, output, gps);
				}
				else
				{
					panelManager.panelDistance.distanceScroller.ClearAllItems(true);
					foreach (string s in output)
					{
						panelManager.panelDistance.distanceScroller.AddItem(s, null);
					}
					panelManager.panelDistance.distanceScroller.Refresh();
				}
				return;
			}
			
			// display
			if (panelManager.panelDistance.distanceScroller.Visible)
			{
				// The full list is rebuilt on every tick.
				List<string> output = GetAllDistances();
				if (output != null && output.Count > 0)
				{
					panelManager.panelDistance.distanceScroller.ClearAllItems(false);
					foreach (string s in output)
					{
						panelManager.panelDistance.distanceScroller.AddItem(s, null);
					}
					panelManager.panelDistance.distanceScroller.Refresh();
				}
			}
			else // display summary view
			{
				// A missing green point keeps its -1, which CapDistance shows as "?". The (int)
				// casts truncate, so 152.9 shows 152 here, while the list view rounds.
				int frontOfGreen = -1;
				int centerOfGreen = -1;
				int backOfGreen = -1;
				GpsPoint gofPoint = course.holes[currentHoleIndex].frontOfGreen;
				if (gofPoint != null) frontOfGreen = (int)Distance(gofPoint);
				GpsPoint cogPoint = course.holes[currentHoleIndex].centerOfGreen;
				if (cogPoint != null) centerOfGreen = (int)Distance(cogPoint);
				GpsPoint bogPoint = course.holes[currentHoleIndex].backOfGreen;
				if (bogPoint != null) backOfGreen = (int)Distance(bogPoint);
				distanceDisplay.Display(panelManager.panelDistance.yardagePictureBox,
					CapDistance(frontOfGreen), CapDistance(centerOfGreen), CapDistance(backOfGreen), gps);
			}
		}

		private void LoadScorePanel()
		{
			this.panelManager.panelScore.scorePanelParLabel.Text = "Par " + round.holes[scorePanelHoleIndex].par;
			// The fairway checkbox is only enabled on holes longer than par 3.
			this.panelManager.panelScore.fairwayCheckBox.Enabled = round.holes[scorePanelHoleIndex].par > 3;
			this.panelManager.panelScore.fairwayCheckBox.Checked = round.holes[scorePanelHoleIndex].fairwayHit;
			this.panelManager.panelScore.girCheckBox.Checked = round.holes[scorePanelHoleIndex].greenInRegulation;
			this.panelManager.panelScore.chipCheckBox.Checked = round.holes[scorePanelHoleIndex].chip;
			this.panelManager.panelScore.sandCheckBox.Checked = round.holes[scorePanelHoleIndex].sand;
			this.panelManager.panelScore.scoreScoreControl.Value = round.holes[scorePanelHoleIndex].score;
			this.panelManager.panelScore.puttsScoreControl.Value = round.holes[scorePanelHoleIndex].putts;
			this.panelManager.panelScore.penaltiesScoreControl.Value = round.holes[scorePanelHoleIndex].penalties;
		}

		private void SaveScorePanel()
		{
			if (this.round != null)
			{
				// Copies every score-panel input into the round at scorePanelHoleIndex. This is
				// the only place those inputs reach the round.
				round.holes[scorePanelHoleIndex].fairwayHit = this.panelManager.panelScore.fairwayCheckBox.Checked;
				round.holes[scorePanelHoleIndex].greenInRegulation = this.panelManager.panelScore.girCheckBox.Checked;
				round.holes[scorePanelHoleIndex].chip = this.panelManager.panelScore.chipCheckBox.Checked;
				round.holes[scorePanelHoleIndex].sand = this.panelManager.panelScore.sandCheckBox.Checked;
				round.holes[scorePanelHoleIndex].score = this.panelManager.panelScore.scoreScoreControl.Value;
				round.holes[scorePanelHoleIndex].putts = this.panelManager.panelScore.puttsScoreControl.Value;
				round.holes[scorePanelHoleIndex].penalties = this.panelManager.panelScore.penaltiesScoreControl.Value;
			}
		}

		private void UpdateRoundPanel()
		{
			// Lists every file in the Scores folder, named without its extension.
			string[] filenames = System.IO.Directory.GetFiles(scoresDirectory);
			this.panelManager.panelRound.roundScroller.ClearAllItems(true);
			foreach (string filename in filenames)
			{
				this.panelManager.panelRound.roundScroller.AddItem(Path.GetFileNameWithoutExtension(filename), filename);
			}
			this.panelManager.panelRound.roundScroller.Refresh();
		}

		#endregion

		#region Miscellaneous ########################################
		private byte[] GetDeviceID(string AppString)
		{
			//Convert Application String to Byte Array
			byte[] Data = new byte[AppString.Length];
			for (int iCount = 0; iCount < AppString.Length; iCount++)
			{
				Data[iCount] = (byte)AppString[iCount];
			}
			int cbApp = (int)Data.Length;

			// Ouput of GetDeviceUniqueID will be stored into this buffer
			byte[] rgDeviceID = new byte[20];
			uint cbDeviceID = 20;

			// If the native call throws, bytes 12 to 15 are filled from the creation time of
			// rundll32.exe, or from the runtime version's hash code, and the remaining bytes stay
			// as allocated. GetUniqueID reads from byte 12 onward.
			try
			{
				// Call GetDeviceUniqueID
				GetDeviceUniqueID(Data, cbApp, 1, rgDeviceID, out cbDeviceID);
			}
			catch (Exception ex)
			{
				// generate something based on creation date
				string runtimePath = "\\Windows\\rundll32.exe";
				if (File.Exists(runtimePath))
				{
					DateTime dt = File.GetCreationTime(runtimePath);
					rgDeviceID[12] = (byte)dt.Day;
					rgDeviceID[13] = (byte)dt.Month;
					rgDeviceID[14] = (byte)dt.Minute;
					rgDeviceID[15] = (byte)dt.Year;
				}
				else // generate something based on the the assembly version
				{
					int hashCode = Environment.Version.GetHashCode();
					rgDeviceID[12] = (byte)(hashCode >> 24);
					rgDeviceID[13] = (byte)(hashCode >> 16);
					rgDeviceID[14] = (byte)(hashCode >> 8);
					rgDeviceID[15] = (byte)hashCode;
				}
			}
			return rgDeviceID;
		}

		private string GetUniqueID()
		{
			byte[] rgDeviceID = GetDeviceID("GetDeviceID");
			string id = "";
			foreach (byte b in rgDeviceID)
			{
				// The "x" format does not pad, so byte 0x05 adds "5" and 0xAB adds "ab". The six
				// characters taken at offset 12 therefore depend on the byte values before them.
				id += b.ToString("x");
			}
			id = id.Substring(12,6).ToUpper();

			const string pool = "ABCDEF0123456789";
			int ascii = 0;
			// Replaces the third character with a pool character picked by the sum of the other
			// five character codes modulo 16. For "12AB34", 333 - 65 = 268, and 268 % 16 = 12,
			// which selects '6', giving "126B34".
			foreach (char c in id) ascii += Convert.ToInt32(c);
			ascii -= Convert.ToInt32(id[2]);
			int poolIndex = ascii % pool.Length;
			char c2 = pool[poolIndex];

			string id2 = id.Substring(0,2) + c2 + id.Substring(3);

			return id2;
		}

		private void CreateGeneratedKey ()
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5 =
				new System.Security.Cryptography.MD5CryptoServiceProvider();
			// Hashes the UTF-8 bytes of deviceID with MD5, writes the hash as uppercase two-digit
			// hex, and keeps six characters starting at offset 4.
			byte [] result = System.Text.Encoding.UTF8.GetBytes(deviceID);
			result = md5.ComputeHash(result);
			this.generatedKey = "";
			foreach (byte b in result)
			{
				generatedKey += b.ToString("x2").ToUpper();
			}
			this.generatedKey = this.generatedKey.Substring(4,6);
		}

		private bool KeyCheck(string candidateKey)
		{
			// The comparison ignores case and surrounding whitespace.
			return (this.generatedKey.ToUpper().Trim() == candidateKey.ToUpper().Trim());
		}

		private void MakePro(bool pro)
		{
			// Besides setting isPro, switches the title, logo and settings-panel text. The key
			// entry and upgrade controls are shown only to non-pro users.
			this.isPro = pro;
			if (pro)
			{
				this.Text = "ZalleTia Pro";
				this.logoPictureBox.Image = PanelManager.LoadBitmapFromResource("ProLogo.jpg");
			}
			else
			{
				this.Text = "ZalleTia";
                this.logoPictureBox.Image = PanelManager.LoadBitmapFromResource("FreeLogo.jpg");
			}
			panelManager.panelSettings.keyTextBox.ReadOnly = isPro;
			if (isPro)
			{
				panelManager.panelSettings.instructionsLabel.Text =
					"Enter your zalletia.com username and password in the boxes below:";
			}
			else
			{
				panelManager.panelSettings.instructionsLabel.Text =
					"To activate ZalleTia Pro enter your zalletia.com username and password in the boxes below:";
			}
			panelManager.panelSettings.upgradeBitmapButton.Visible = !isPro;
			panelManager.panelSettings.idLabel.Visible = !isPro;
			panelManager.panelSettings.deviceIdLabel.Visible = !isPro;
			panelManager.panelSettings.keyLabel.Visible = !isPro;
			panelManager.panelSettings.keyTextBox.Visible = !isPro;
		}

		private PRO_CHECK OnlineProCheck()
		{
			// Credentials shorter than three characters produce an alert and fall through to the
			// demotion at the end without a network call.
			if (settings.username.Length < 3 && settings.password.Length < 3)
			{
				panelManager.Alert("Missing information",
					"On the settings page please enter your zalletia.com username and password.");
			}
			else if (settings.username.Length < 3)
			{
				panelManager.Alert("Missing information",
					"On the settings page please enter your zalletia.com username.");
			}
			else if (settings.password.Length < 3)
			{
				panelManager.Alert("Missing information",
					"On the settings page please enter your zalletia.com password.");
			}
			else
			{
				string proStatus = "error";
				string okMessage = "ok";
				try
				{
					proStatus = WebServices.IsPro(settings.username, settings.password, this.deviceID, settings.key,
						"windowsmobile", PlatformDetector.GetDeviceName());
				}
				catch (Exception ex)
				{
					// Only a thrown exception counts as a connection failure, and the pro state is
					// left unchanged in that case.
					return PRO_CHECK.CONNECTION_FAILED;
				}
				if (proStatus.Equals(okMessage))
				{
					this.MakePro(true);
					WriteConfiguration();
					return PRO_CHECK.OK;
				}
				// A "crack" reply clears the key in both settings and the key box, makes the box
				// editable, and saves. WriteConfiguration reads the box, so both must be cleared.
				if (proStatus.Equals("crack"))
				{
					settings.key = "";
					panelManager.panelSettings.keyTextBox.Text = "";
					panelManager.panelSettings.keyTextBox.ReadOnly = false;
					WriteConfiguration();
					string msg = "This version of zalletia does not appear to be licensed properly. ";
					msg += "Each purchase entitles usage on one device. ";
					msg += "If you have have any questions please email support@zalletia.com.";
					panelManager.Alert("There is a problem", msg);
				}
				else
				{
					panelManager.Alert("Attention", proStatus);
				}
			}
			// Every path that does not return above ends here, demoting the user to non-pro.
			MakePro(false);
			return PRO_CHECK.INVALID;
		}
		#endregion
	}
}
