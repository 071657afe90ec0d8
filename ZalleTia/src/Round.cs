using System;
using System.IO;
using System.Text;		// for Encoding
using System.Windows.Forms;		// for MessageBox
using System.Xml.Serialization;
using Microsoft.Win32;


namespace ZalleTia
{
    /// <summary>
    /// Round statistics saved as XML with XmlSerializer. The serializer needs the public fields and
    /// the public parameterless constructor.
    /// </summary>
    public class Round
    {
        /// <summary>
        /// The private constructor reads course.holes[0] through course.holes[17], so a course with
        /// fewer holes throws IndexOutOfRangeException.
        /// </summary>
        private static int holeCount = 18;

        public int courseId;
        public String courseName = "unknown";
        public Double latitude;
        public Double longitude;
        public HoleStatistics[] holes;
        public DateTime dateTime = DateTime.Now;

        public Round()
        {
        }

        private Round(Course course)
        {
            this.courseName = course.name;
            // A round built from a Course always has courseId 0.
            this.courseId = 0;
            // Latitude and longitude stay 0 when the first hole has no center of green.
            if (course.holes[0].centerOfGreen != null)
            {
                this.latitude = course.holes[0].centerOfGreen.latitude;
                this.longitude = course.holes[0].centerOfGreen.longitude;
            }
            this.dateTime = DateTime.Now;
            this.holes = new HoleStatistics[Round.holeCount];
            for (int i = 0; i < Round.holeCount; i++)
            {
                this.holes[i] = new HoleStatistics(course.holes[i].index, course.holes[i].par);
            }
        }


        /// <summary>
        /// Parse the round from an XML String
        /// </summary>
        public static Round ParseXml(String xmlString)
        {
            // UTF-8, the encoding the parser reads when the XML declares none or declares UTF-8.
            byte[] xmlStringAsBytes = Encoding.UTF8.GetBytes(xmlString);

            // Read the XML String into a memory area using the byte array.
            MemoryStream memoryStream = new MemoryStream(xmlStringAsBytes);

            // Create an XML serializer.
            XmlSerializer serializer = new XmlSerializer(typeof(Round));

            // Deserialize a Round from the memory area.
            Round round = (Round)serializer.Deserialize(memoryStream);

            // Close the stream.
            memoryStream.Close();

            return round;
        }

        public static Round GetRound(Course course)
        {
            if (course != null)
            {
                return new Round(course);
            }
            return null;
        }


        /// <summary>
        /// Returns the round retrieved from permanent memory
        ///     If round does NOT exist just returns NULL with no error
        /// </summary>
        public static Round GetRound(String directory)
        {
            Round round = null;
            // The name depends only on today's date. A round saved before midnight is not found
            // after midnight.
            String filename = directory + getFilename();
            try
            {
                if (File.Exists(filename))
                {
                    using (TextReader reader = new StreamReader(filename))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Round));
                        round = (Round)serializer.Deserialize(reader);
                        reader.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse failure is shown to the user and then treated as no round.
                MessageBox.Show(e.ToString());
                round = null;
            }
 
            return round;
        }


        public bool Save(String directory)
        {
            // Use an xml serializer to write to file.
            XmlSerializer serializer = new XmlSerializer(typeof(Round));
            // StreamWriter replaces today's file if it exists. Serializer or IO failures
            // propagate, after the file is closed, so the method never returns false.
            using (TextWriter writer = new StreamWriter(directory + getFilename()))
            {
                serializer.Serialize(writer, this);
                writer.Close();
            }
            return true;
        }


        public static void RemoveExisting(String directory)
        {
            String filename = directory + getFilename();
            // File.Delete does nothing when the file does not exist.
            File.Delete(filename);
        }


        /// <summary>
        /// Return a file name based on todays's date
        /// </summary>
        /// <returns>"Stats" followed by month-day-year and .xml</returns>
        private static String getFilename()
        {
            // Month, day and year take two digits each, so the name is always 15 characters: 5 for
            // "Stats", 6 for the date and 4 for ".xml".
            return "Stats" + DateTime.Now.ToString("MMddyy") + ".xml";
        }

    }
}
