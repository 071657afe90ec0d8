/*
 * Holds user preferences as public fields with default values, so other code reads and writes them
 * directly.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZalleTia
{
    public class Settings
    {
        public bool autoAdvanceHole = false;
        public int baudRate = 4800;
        public string gpsPort = "";
        public string lastCourseFile = "";
        /// <summary>
        /// Stored as text that defaults to off, not as a bool.
        /// </summary>
        public string debug = "off";
        /// <summary>
        /// Defaults to yards, the same text the measure panel's units label starts with.
        /// </summary>
        public string units = "yards";
        public string background = "black";
        public string leftMenuItem = "";

        // site account info
        public string key = "";
        public string username = "";
        public string password = "";

        // default location
        public string location = "";

        public bool setByWindows = false;

        // whether or not we allow the screen to sleep when the GPS is on
        public bool allowHibernation = true;

        public bool useMenu = false;
        public bool useLocation = false;

        /// <summary>
        /// Reassigns the declared default of every field except password, which keeps only its
        /// initializer, so a changed default must be edited in both places to stay consistent.
        /// </summary>
        public Settings()
        {
            gpsPort = "";
            baudRate = 4800;
            lastCourseFile = "";
            debug = "off";
            units = "yards";
            background = "black";
            autoAdvanceHole = false;
            leftMenuItem = "";
            username = "";
            key = "";
            location = "";
            setByWindows = false;
            allowHibernation = true;
            useMenu = false;
            useLocation = false;            
        }
    }
}
