using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TabBar;

namespace ZalleTia
{
    // manages creating the panels and the tabbar buttons for it.  Also is a higher level wrapper around panel functions
    // The panels each handle their own events and logic.  This is just a collection of functions that does visibility
    // and manages setting the tab panel in focus
    public class PanelManager
    {
        public PanelAlert panelAlert;
        public PanelDistance panelDistance;
        public PanelDownload panelDownload;
        public PanelEdit panelEdit;
        public PanelEnterLocation panelEnterLocation;
        public PanelExit panelExit;
        public PanelGps panelGps;
        public PanelLoad panelLoad;
        public PanelMark panelMark;
        public PanelMeasure panelMeasure;
        public PanelRound panelRound;
        public PanelScore panelScore;
        public PanelSettings panelSettings;
        /// <summary>
        /// Null until the first ChangePanel call, then the panel currently docked in panelMain.
        /// </summary>
        public UserControl currentPanel;

        private Panel panelMain;
        private Label panelLabel;

        /// <summary>
        /// Every panel is created up front. None is shown until ChangePanel adds it to panelMain.
        /// </summary>
        public PanelManager(Panel panelMain, Label panelLabel)
        {
            this.panelMain = panelMain;
            this.panelLabel = panelLabel;

            // initialize all the panels
            panelAlert = new PanelAlert();
            panelDistance = new PanelDistance();
            panelDownload = new PanelDownload();
            panelEdit = new PanelEdit();
            panelEnterLocation = new PanelEnterLocation();
            panelExit = new PanelExit();
            panelGps = new PanelGps();
            panelLoad = new PanelLoad();
            panelMark = new PanelMark();
            panelMeasure = new PanelMeasure();
            panelRound = new PanelRound();
            panelScore = new PanelScore();
            panelSettings = new PanelSettings();
        }

        // adds all the buttons to the tabbar with their default button images
        public void InitializeTabBar(TabBar.TabBar tabBar, int formHeight)
        {
            // The bar is at least a tenth of the form height, e.g. a 320 px form gives a 32 px
            // bar. A taller bar is left as it is.
            int buttonHeight = formHeight / 10;
            if (tabBar.Height < buttonHeight)
            {
                tabBar.Height = buttonHeight;
            }

            // Tabs appear in this order. The alert, download, location, mark and round panels get
            // no tab here.
            AddTabBarButton(tabBar, panelDistance, LoadBitmapFromResource("Distance.png"), "Distance");
            AddTabBarButton(tabBar, panelMeasure, LoadBitmapFromResource("Measure.png"), "Measure");
            AddTabBarButton(tabBar, panelScore, LoadBitmapFromResource("Score.png"), "Score");
            AddTabBarButton(tabBar, panelGps, LoadBitmapFromResource("GPS.png"), "Gps");
            AddTabBarButton(tabBar, panelLoad, LoadBitmapFromResource("Load.png"), "Courses");
            AddTabBarButton(tabBar, panelEdit, LoadBitmapFromResource("Edit.png"), "Edit");
            AddTabBarButton(tabBar, panelSettings, LoadBitmapFromResource("Settings.png"), "Settings");
            AddTabBarButton(tabBar, panelExit, LoadBitmapFromResource("Exit.png"), "Exit");
        }
        
        // changes the currently active panel to the one we pass to it, then puts focus on the first widget 
        // on that panel so if you press ok, it will activate an event on the panel
        public void ChangePanel(UserControl panel)
        {
            // clear the current panel
            if (currentPanel != null)
            {
                // Only the previous panel is removed, so panelMain holds one panel while every
                // change goes through here.
                panelMain.Controls.Remove(currentPanel);
            }

            currentPanel = panel;

            // set the new panel to visible
            panelMain.BringToFront();
            // AddTabBarButton left the panel hidden and undocked, so both are restored before it
            // is added.
            panel.Visible = true;
            panel.Dock = DockStyle.Fill;
            panel.BringToFront();

            panelMain.Controls.Add(panel);

            // Focus goes to panelMain first, then to the panel's first control below, so pressing
            // OK acts on that panel.
            panelMain.Focus();

            // The distance, alert and mark panels have no title here and keep whatever panelLabel
            // already shows.
            if (panel == panelDistance)
            {
                panelDistance.nextHoleBitmapButton.Focus();
            }
            else if (panel == panelLoad)
            {
                panelLabel.Text = "Courses";
                panelLoad.loadBitmapButton.Focus();
            }
            else if (panel == panelEnterLocation)
            {
                panelLabel.Text = "Enter a Location";
                panelEnterLocation.locationTextBox.Focus();
            }
            else if (panel == panelDownload)
            {
                panelLabel.Text = "Download";
                panelDownload.downloadScroller.Focus();
            }
            else if (panel == panelScore)
            {
                panelLabel.Text = "Score/Statistics";
                panelScore.scoreScoreControl.Focus();
            }
            else if (panel == panelGps)
            {
                panelLabel.Text = "GPS";
                panelGps.setByWindowsCheckBox.Focus();
            }
            else if (panel == panelMeasure)
            {
                panelLabel.Text = "Measure Shot";
                panelMeasure.measureShotBitmapButton.Focus();
            }
            else if (panel == panelSettings)
            {
                panelLabel.Text = "Settings";
                panelSettings.useYardsCheckBox.Focus();
            }
            else if (panel == panelEdit)
            {
                panelLabel.Text = "Course Editor";
                panelEdit.markGreenBitmapButton.Focus();
            }
            else if (panel == panelRound)
            {
                panelLabel.Text = "Upload Round";
                panelRound.roundScroller.Focus();
            }
            else if (panel == panelExit)
            {
                panelLabel.Text = "Exit";
                panelExit.exitBitmapButton.Focus();
            }
        }

        // calls the base class of the tabbar to add the button for this panel with the passed in image (using resources) and string label
        public void AddTabBarButton(TabBar.TabBar tabBar, UserControl panel, Image buttonImage, string label)
        {
            // Left undocked and hidden until ChangePanel shows it.
            panel.Dock = DockStyle.None;            
            tabBar.AddButton(panel, buttonImage, label);
            panel.Visible = false; // hide it
        }

        // passed in a title and a message, shows the alert panel with that information
        public void Alert(string caption, string message)
        {
            panelLabel.Text = caption;
            panelAlert.alertLabel.Text = message;
            // The caption is set before the change because ChangePanel never retitles the alert
            // panel.
            this.ChangePanel(panelAlert);
        }

        /// <summary>
        /// Reuses the alert panel to show the upgrade notice.
        /// </summary>
        public void Nag()
        {
            string message = "This is a ZalleTia Pro feature. Upgrade today at zalletia.example!";
            this.Alert("Go Pro!", message);
        }

        // loads a bitmap from the resources
        public static Bitmap LoadBitmapFromResource(string filename)
        {
            Bitmap bitmap = null;

            // get the main assembly            
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Resource names carry a namespace prefix, so the file name is matched as a substring.
            string[] lstAssemblyResourceNames = assembly.GetManifestResourceNames();

            // loop through the resource names and find the matching file
            foreach (string resourceName in lstAssemblyResourceNames)
            {
                // Using > 0 skips a name that starts with the file name. If several names match,
                // the last one wins, and null is returned when none match.
                if (resourceName.IndexOf(filename) > 0)
                {
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(resourceName));
                }
            }

            return bitmap;
        }
    }
}
