// Part of the GPS receiver stand-in: the NMEA 0183 sentences a receiver sends.
using System;
using System.Globalization;

namespace GpsReceiver
{
    public static class Nmea
    {
        /// <summary>
        /// "$" + body + "*" + checksum (XOR of the body's characters) + CR LF.
        /// </summary>
        public static string Sentence(string body)
        {
            int checksum = 0;
            foreach (char c in body) checksum ^= c;
            return "$" + body + "*" + checksum.ToString("X2") + "\r\n";
        }

        /// <summary>
        /// A GPGGA fix (quality 1) and a GPRMC with status A for that position.
        /// </summary>
        public static string Fix(double latitude, double longitude, int satellites, DateTime time)
        {
            string hhmmss = time.ToString("HHmmss.00", CultureInfo.InvariantCulture);
            string lat = Coordinate(latitude, 2) + (latitude < 0 ? ",S" : ",N");
            string lon = Coordinate(longitude, 3) + (longitude < 0 ? ",W" : ",E");
            return Sentence("GPGGA," + hhmmss + "," + lat + "," + lon + ",1," + satellites.ToString("00") + ",0.9,10.0,M,0.0,M,,")
                + Sentence("GPRMC," + hhmmss + ",A," + lat + "," + lon + ",0.0,0.0," + time.ToString("ddMMyy") + ",,,A");
        }

        /// <summary>
        /// Degrees as NMEA writes them: ddmm.mmmmmm (dddmm.mmmmmm for longitude), unsigned.
        /// </summary>
        public static string Coordinate(double degrees, int degreeDigits)
        {
            degrees = Math.Abs(degrees);
            int whole = (int)degrees;
            double minutes = (degrees - whole) * 60;
            return whole.ToString(new string('0', degreeDigits)) + minutes.ToString("00.000000", CultureInfo.InvariantCulture);
        }
    }
}
