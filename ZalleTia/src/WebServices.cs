using System;
using System.Collections.Generic;
using ZalleTia.com.zalletia;

namespace ZalleTia
{
    /// <summary>
    /// The calls MainForm makes to the course web service, over the generated proxy. The course
    /// lists come back as one "id|name" string for each course.
    /// </summary>
    public static class WebServices
    {
        /// <summary>
        /// Courses matching the location text. Null on success, else the message to show.
        /// </summary>
        public static string GetCourseNames(string location, out List<string> ids, out List<string> names)
        {
            string[] courses;
            try
            {
                courses = new WebService().GetCourseNamesWithId(location);
            }
            catch (Exception ex)
            {
                return Unreachable(ex, out ids, out names);
            }
            return Split(courses, "'" + location + "'", out ids, out names);
        }

        /// <summary>
        /// Courses near the position. Null on success, else the message to show.
        /// </summary>
        public static string GetCourseNames(double latitude, double longitude, out List<string> ids, out List<string> names)
        {
            string[] courses;
            try
            {
                courses = new WebService().GetCourseNamesByLatLong(latitude, longitude);
            }
            catch (Exception ex)
            {
                return Unreachable(ex, out ids, out names);
            }
            return Split(courses, "your current location", out ids, out names);
        }

        public static bool GetCourseFileByID(string id, out string statusText, out string fileContents)
        {
            fileContents = null;
            try
            {
                fileContents = new WebService().GetCourseFileByID(id);
            }
            catch (Exception ex)
            {
                statusText = "Download failed: " + ex.Message;
                return false;
            }
            if (fileContents == null || fileContents.Length == 0)
            {
                statusText = "The course service sent no course file.";
                return false;
            }
            statusText = "Download complete";
            return true;
        }

        /// <summary>
        /// Asks the licence server about the account; "ok" means licensed. A failed connection
        /// throws.
        /// </summary>
        public static string IsPro(string username, string password, string deviceID, string key, string platform, string deviceName)
        {
            WebService ws = new WebService();
            ws.ServiceAuthHeaderValue = new ServiceAuthHeader();
            ws.ServiceAuthHeaderValue.Username = username;
            ws.ServiceAuthHeaderValue.Password = password;
            return ws.IsPro(String.Join("|", new string[] { deviceID, key, platform, deviceName }));
        }

        private static string Unreachable(Exception ex, out List<string> ids, out List<string> names)
        {
            ids = null;
            names = null;
            return "The course service could not be reached: " + ex.Message;
        }

        private static string Split(string[] courses, string where, out List<string> ids, out List<string> names)
        {
            ids = new List<string>();
            names = new List<string>();
            if (courses != null)
            {
                foreach (string course in courses)
                {
                    int bar = course.IndexOf('|');
                    if (bar <= 0) continue;
                    ids.Add(course.Substring(0, bar));
                    names.Add(course.Substring(bar + 1));
                }
            }
            if (names.Count == 0)
            {
                return "No course was found for " + where + ".";
            }
            return null;
        }
    }
}
