// Stand-in for the GPS receiver, a device that can't be had here. It makes a pseudo-terminal,
// links it as a serial port name (/dev/ttyUSB9 unless given), records that name as Windows' GPS
// port (the GPS Intermediate Driver's DriverInterface value, which Mono keeps in files), and
// sends $GPGGA and $GPRMC once a second for one position, or walking along a route at a steady pace.
//
//   mono GpsReceiver.exe [--port NAME] [--speed METRES_PER_SECOND] (--route FILE | LATITUDE LONGITUDE)
//
// A route file holds a latitude and a longitude a line; the walk stops at its last point.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace GpsReceiver
{
    public static class Program
    {
        private const double EARTH_RADIUS = 6367000;
        private const int SATELLITES = 8;

        public static int Main(string[] args)
        {
            string port = "/dev/ttyUSB9";
            double speed = 1.5;
            List<double[]> route = new List<double[]>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = args[++i];
                else if (args[i] == "--speed") speed = Number(args[++i]);
                else if (args[i] == "--route") route = ReadRoute(args[++i]);
                else route.Add(new double[] { Number(args[i]), Number(args[++i]) });
            }
            if (route.Count == 0)
            {
                Console.Error.WriteLine("usage: GpsReceiver.exe [--port NAME] [--speed M/S] (--route FILE | LATITUDE LONGITUDE)");
                return 2;
            }

            using (Pty pty = new Pty())
            {
                pty.Link(port);
                RegistryKey key = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\GPS Intermediate Driver\Multiplexer");
                key.SetValue("DriverInterface", port);
                key.Close();
                Console.WriteLine("GPS receiver on " + port + " (" + pty.SlavePath + ")");

                DateTime start = DateTime.UtcNow;
                while (true)
                {
                    double[] position = Walk(route, speed * (DateTime.UtcNow - start).TotalSeconds);
                    pty.Write(Nmea.Fix(position[0], position[1], SATELLITES, DateTime.UtcNow));
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// The point reached after walking that many metres along the route.
        /// </summary>
        public static double[] Walk(List<double[]> route, double metres)
        {
            for (int i = 0; i + 1 < route.Count; i++)
            {
                double leg = Metres(route[i], route[i + 1]);
                if (metres < leg)
                {
                    double f = metres / leg;
                    return new double[] {
                        route[i][0] + f * (route[i + 1][0] - route[i][0]),
                        route[i][1] + f * (route[i + 1][1] - route[i][1]) };
                }
                metres -= leg;
            }
            return route[route.Count - 1];
        }

        private static double Metres(double[] a, double[] b)
        {
            double toRadians = Math.PI / 180;
            double north = (b[0] - a[0]) * toRadians;
            double east = (b[1] - a[1]) * toRadians * Math.Cos((a[0] + b[0]) / 2 * toRadians);
            return EARTH_RADIUS * Math.Sqrt(north * north + east * east);
        }

        private static List<double[]> ReadRoute(string file)
        {
            List<double[]> route = new List<double[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new char[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2) route.Add(new double[] { Number(parts[0]), Number(parts[1]) });
            }
            return route;
        }

        private static double Number(string text)
        {
            return Double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
