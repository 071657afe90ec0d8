// Stand-in for the course web service and its licence server (FCWebService.asmx), which can't be
// reached from here. It answers SOAP 1.1 on http://127.0.0.1:PORT/ as the program's proxy
// (com/zalletia/Reference.cs) sends and reads it, for the operations the program calls, from the
// course files in courses/ beside it.
//
//   mono CourseService.exe PORT [UPLOAD_FOLDER]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace CourseService
{
    public static class Program
    {
        private const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SERVICE = "http://zalletia.com/";
        private const double NEARBY_METRES = 5000;

        private static string coursesFolder;
        private static string uploadFolder;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CourseService.exe PORT [UPLOAD_FOLDER]");
                return 2;
            }
            coursesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "courses");
            uploadFolder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "CourseService-uploads");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Course service on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SOAP);
            XmlElement operation = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            string result;
            try
            {
                result = Call(operation.LocalName, operation);
            }
            catch (Exception ex)
            {
                Console.WriteLine(operation.LocalName + " failed: " + ex.Message);
                Reply(context, 500, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                    + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>");
                return;
            }
            Console.WriteLine(operation.LocalName + " answered");
            Reply(context, 200, "<" + operation.LocalName + "Response xmlns=\"" + SERVICE + "\"><"
                + operation.LocalName + "Result>" + result + "</" + operation.LocalName + "Result></"
                + operation.LocalName + "Response>");
        }

        /// <summary>
        /// The operation's result as the XML inside its Result element.
        /// </summary>
        private static string Call(string name, XmlElement operation)
        {
            switch (name)
            {
                case "GetCourseNamesWithId":
                    return Strings(FindByText(Parameter(operation, "location")));
                case "GetCourseNamesByLatLong":
                    return Strings(FindNear(Number(Parameter(operation, "latitude")), Number(Parameter(operation, "longitude"))));
                case "GetCourseFileByID":
                    return SecurityElement.Escape(CourseFile(Parameter(operation, "courseID")));
                case "UploadScore":
                    return SecurityElement.Escape(Upload(Parameter(operation, "username"), Parameter(operation, "xml")));
                case "IsPro":
                    // The licence server stand-in refuses every check.
                    return "No ZalleTia Pro licence was found for this account.";
                default:
                    throw new InvalidOperationException("Unknown operation " + name);
            }
        }

        private static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\""
                + SOAP + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Parameter(XmlElement operation, string name)
        {
            foreach (XmlNode child in operation.ChildNodes)
            {
                if (child.LocalName == name) return child.InnerText;
            }
            return "";
        }

        private static string Strings(List<string> values)
        {
            StringBuilder xml = new StringBuilder();
            foreach (string value in values) xml.Append("<string>" + SecurityElement.Escape(value) + "</string>");
            return xml.ToString();
        }

        private static IEnumerable<XmlDocument> Courses(out List<string> ids)
        {
            ids = new List<string>();
            List<XmlDocument> courses = new List<XmlDocument>();
            string[] files = Directory.GetFiles(coursesFolder, "*.xml");
            Array.Sort(files);
            foreach (string file in files)
            {
                XmlDocument course = new XmlDocument();
                course.Load(file);
                courses.Add(course);
                ids.Add(Path.GetFileNameWithoutExtension(file));
            }
            return courses;
        }

        /// <summary>
        /// "id|name" of the courses whose name, city, state or country contain the text, in any case.
        /// </summary>
        private static List<string> FindByText(string text)
        {
            List<string> ids;
            List<string> found = new List<string>();
            int i = 0;
            foreach (XmlDocument course in Courses(out ids))
            {
                foreach (string attribute in new string[] { "name", "city", "state", "country" })
                {
                    if (course.DocumentElement.GetAttribute(attribute).ToLowerInvariant().Contains(text.Trim().ToLowerInvariant()))
                    {
                        found.Add(ids[i] + "|" + course.DocumentElement.GetAttribute("name"));
                        break;
                    }
                }
                i++;
            }
            return found;
        }

        /// <summary>
        /// "id|name" of the courses within a few kilometres of the position, nearest first, a course
        /// lying where its first green is.
        /// </summary>
        private static List<string> FindNear(double latitude, double longitude)
        {
            List<string> ids;
            List<KeyValuePair<double, string>> near = new List<KeyValuePair<double, string>>();
            int i = 0;
            foreach (XmlDocument course in Courses(out ids))
            {
                XmlElement green = (XmlElement)course.SelectSingleNode("/course/hole/greenCenter");
                double metres = Metres(latitude, longitude, Number(green.GetAttribute("latitude")), Number(green.GetAttribute("longitude")));
                if (metres <= NEARBY_METRES)
                {
                    near.Add(new KeyValuePair<double, string>(metres, ids[i] + "|" + course.DocumentElement.GetAttribute("name")));
                }
                i++;
            }
            near.Sort(delegate(KeyValuePair<double, string> a, KeyValuePair<double, string> b) { return a.Key.CompareTo(b.Key); });
            List<string> found = new List<string>();
            foreach (KeyValuePair<double, string> course in near) found.Add(course.Value);
            return found;
        }

        /// <summary>
        /// The course file, encrypted as the program's course files are.
        /// </summary>
        private static string CourseFile(string id)
        {
            string file = Path.Combine(coursesFolder, Path.GetFileName(id) + ".xml");
            if (id.Length == 0 || !File.Exists(file)) throw new ArgumentException("No course has the id '" + id + "'.");
            return ZalleTia.Encoder.Encrypt(File.ReadAllText(file));
        }

        /// <summary>
        /// Keeps the round and tells what was received: course, date, holes scored, total strokes.
        /// </summary>
        private static string Upload(string username, string xml)
        {
            XmlDocument round = new XmlDocument();
            round.LoadXml(xml);
            int holes = 0;
            int strokes = 0;
            foreach (XmlNode score in round.SelectNodes("/Round/holes/HoleStatistics/score"))
            {
                int value = Int32.Parse(score.InnerText, CultureInfo.InvariantCulture);
                if (value > 0) holes++;
                strokes += value;
            }
            string course = round.SelectSingleNode("/Round/courseName").InnerText;
            DateTime date = XmlConvert.ToDateTime(round.SelectSingleNode("/Round/dateTime").InnerText, XmlDateTimeSerializationMode.Local);
            Directory.CreateDirectory(uploadFolder);
            File.WriteAllText(Path.Combine(uploadFolder, username + "-" + DateTime.Now.Ticks + ".xml"), xml);
            return String.Format(CultureInfo.InvariantCulture, "Received {0} on {1:yyyy-MM-dd}: {2} holes scored, {3} strokes.",
                course, date, holes, strokes);
        }

        private static double Number(string text)
        {
            return Double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static double Metres(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double toRadians = Math.PI / 180;
            double north = (latitude2 - latitude1) * toRadians;
            double east = (longitude2 - longitude1) * toRadians * Math.Cos((latitude1 + latitude2) / 2 * toRadians);
            return 6367000 * Math.Sqrt(north * north + east * east);
        }
    }
}
