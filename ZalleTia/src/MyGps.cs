/*
 * OnSettingsChanged picks the port, opens it and starts a background thread that splits the bytes
 * into lines at CR or LF and parses each one. A sentence with a good checksum and a fix updates
 * currentPosition and resets ticksSinceFix. Tick ages that counter, so IsDataValid turns false
 * after FIX_LIFETIME ticks with no fix, and Tick also flushes the log list. A reader thread stops
 * once keepRunning is false or once the stream field no longer holds the stream it was given. That
 * is how CloseAllPorts retires it. The log list is locked by both threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace ZalleTia
{
    /// <summary>
    /// Reads NMEA 0183 sentences from the GPS receiver in a background thread and keeps
    /// currentPosition where the receiver says it is. The receiver is the serial port of the
    /// settings, or, with setByWindows, the port that Windows' GPS Intermediate Driver shares with
    /// programs, opened as a file.
    /// </summary>
    public class MyGps
    {
        /// <summary>
        /// Ticks (seconds) a fix stays valid without a newer one.
        /// </summary>
        private const int FIX_LIFETIME = 5;
        /// <summary>
        /// Its DriverInterface value names the port when settings.setByWindows is on.
        /// </summary>
        private const string WINDOWS_GPS_KEY = @"System\CurrentControlSet\GPS Intermediate Driver\Multiplexer";

        public GpsPoint currentPosition = new GpsPoint();
        /// <summary>
        /// Written by both the UI thread and the reader thread.
        /// </summary>
        public string status = "No GPS port selected.";
        public bool keepRunning = true;

        private TextWriter debugFile;
        /// <summary>
        /// When true, Number swaps '.' for ',' before converting.
        /// </summary>
        private bool commaDecimalPoint;
        private SerialPort serialPort;
        private Stream stream;
        private Thread reader;
        private string portName;
        /// <summary>
        /// Starts at FIX_LIFETIME so IsDataValid is false until the first fix arrives.
        /// </summary>
        private int ticksSinceFix = FIX_LIFETIME;
        private List<string> log = new List<string>();

        public MyGps(TextWriter debugFile, bool commaDecimalPoint, Settings settings)
        {
            this.debugFile = debugFile;
            this.commaDecimalPoint = commaDecimalPoint;
        }

        /// <summary>
        /// Closes the open port and opens the one the settings now choose.
        /// </summary>
        public void OnSettingsChanged(Settings settings)
        {
            // Closing first makes any old reader see a changed stream and stop before a new one
            // starts.
            CloseAllPorts();
            portName = settings.setByWindows ? WindowsGpsPort() : settings.gpsPort;
            // WindowsGpsPort returns null when the key is missing or the value is not a string.
            if (portName == null || portName.Length == 0)
            {
                status = settings.setByWindows ? "Windows names no GPS port." : "No GPS port selected.";
                return;
            }
            try
            {
                if (settings.setByWindows)
                {
                    // FileShare.ReadWrite lets this open succeed while other programs hold the
                    // shared port too.
                    stream = new FileStream(portName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                else
                {
                    serialPort = new SerialPort(portName, settings.baudRate);
                    // A 500 ms timeout makes Read throw TimeoutException when no data arrives; the
                    // reader catches it and loops, so it rechecks its stop conditions twice a
                    // second. CloseAllPorts relies on this when it joins.
                    serialPort.ReadTimeout = 500;
                    serialPort.Open();
                    stream = serialPort.BaseStream;
                }
            }
            catch (Exception ex)
            {
                CloseAllPorts();
                status = "Could not open " + portName + ": " + ex.Message;
                Log(status);
                return;
            }
            status = "Waiting for a GPS fix on " + portName + ".";
            Log("opened " + portName);
            // The thread compares against this exact stream even after the field changes.
            Stream opened = stream;
            reader = new Thread(delegate() { ReadSentences(opened); });
            // A background thread does not keep the process alive at exit.
            reader.IsBackground = true;
            reader.Start();
        }

        public void CloseAllPorts()
        {
            Stream open = stream;
            // Clearing the field first is the stop signal that both of the reader's loops test.
            stream = null;
            // Mono's serial port reads by descriptor number: close it only once the reader has
            // stopped (within ReadTimeout), or the reader reads the next file to take that number.
            if (serialPort != null && reader != null) reader.Join();
            reader = null;
            try
            {
                // For a file stream the reader is not joined: after Close its Read throws, and the
                // catch returns without touching status because stream no longer matches.
                if (serialPort != null) serialPort.Close();
                else if (open != null) open.Close();
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
            serialPort = null;
        }

        /// <summary>
        /// Called every second: ages the fix and writes what was read to the debug file.
        /// </summary>
        public void Tick()
        {
            // The counter only rises while below the lifetime, so it stops at 5 and the status
            // resets once. For example, after a fix at count 0, the fifth tick reaches 5. With no
            // port open, stream is null and status is left alone.
            if (ticksSinceFix < FIX_LIFETIME && ++ticksSinceFix == FIX_LIFETIME && stream != null)
            {
                status = "Waiting for a GPS fix on " + portName + ".";
            }
            lock (log)
            {
                if (debugFile != null)
                {
                    foreach (string line in log) debugFile.WriteLine(line);
                    debugFile.Flush();
                }
                // Cleared even without a debug file, so the list does not grow.
                log.Clear();
            }
        }

        public bool IsDataValid()
        {
            return ticksSinceFix < FIX_LIFETIME;
        }

        private static string WindowsGpsPort()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(WINDOWS_GPS_KEY);
            if (key == null) return null;
            string port = key.GetValue("DriverInterface") as string;
            key.Close();
            return port;
        }

        private void ReadSentences(Stream source)
        {
            byte[] buffer = new byte[256];
            StringBuilder line = new StringBuilder();
            while (keepRunning && stream == source)
            {
                int count;
                try
                {
                    count = source.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    if (stream == source) status = "Lost " + portName + ": " + ex.Message;
                    return;
                }
                // A count of 0 means nothing was read; the 100 ms sleep keeps the loop from
                // spinning.
                if (count == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }
                for (int i = 0; i < count && stream == source; i++)
                {
                    char c = (char)buffer[i];
                    // A CR LF pair yields an empty line at the LF, which Length > 0 skips.
                    if (c == '\n' || c == '\r')
                    {
                        if (line.Length > 0) ParseSentence(line.ToString());
                        // A line cut at the end of the buffer carries over to the next Read,
                        // because line lives outside the loop.
                        line.Length = 0;
                    }
                    else
                    {
                        line.Append(c);
                    }
                }
            }
        }

        /// <summary>
        /// Takes $GPGGA and $GPRMC sentences whose checksum is right and that report a fix.
        /// </summary>
        private void ParseSentence(string sentence)
        {
            Log(sentence);
            int star = sentence.LastIndexOf('*');
            if (!sentence.StartsWith("$") || star < 0 || star + 3 > sentence.Length) return;
            int checksum = 0;
            // XOR of every character between '$' and '*'. A result of 10 formats as "0A"; ToUpper
            // also accepts "0a".
            for (int i = 1; i < star; i++) checksum ^= sentence[i];
            if (sentence.Substring(star + 1, 2).ToUpper() != checksum.ToString("X2"))
            {
                Log("bad checksum");
                return;
            }
            string[] fields = sentence.Substring(1, star - 1).Split(',');
            try
            {
                // Field 6 is the fix quality, and empty or 0 means no fix. Latitude is in fields
                // 2–3, longitude in 4–5, satellites in 7, and altitude in 9, with an empty
                // altitude giving 0.
                if (fields[0] == "GPGGA" && fields.Length > 9 && fields[6] != "" && fields[6] != "0")
                {
                    Fix(Degrees(fields[2], fields[3]), Degrees(fields[4], fields[5]), fields[9].Length > 0 ? Number(fields[9]) : 0,
                        Convert.ToInt32(fields[7]));
                }
                else if (fields[0] == "GPRMC" && fields.Length > 6 && fields[2] == "A")
                {
                    // RMC carries no altitude or satellite count, so the current values are kept.
                    Fix(Degrees(fields[3], fields[4]), Degrees(fields[5], fields[6]), currentPosition.altitude,
                        currentPosition.satellites);
                }
            }
            catch (Exception ex)
            {
                // An empty or malformed number makes the conversion throw; the sentence is logged
                // and dropped.
                Log(ex.Message);
            }
        }

        private void Fix(double latitude, double longitude, double altitude, int satellites)
        {
            // The same GpsPoint object is updated; the field is never reassigned.
            currentPosition.UpdateCoordinates(latitude, longitude, altitude);
            currentPosition.satellites = satellites;
            ticksSinceFix = 0;
            status = "GPS fix with " + satellites + " satellites on " + portName + ".";
        }

        /// <summary>
        /// ddmm.mmmm (or dddmm.mmmm) with N, S, E or W to signed degrees.
        /// </summary>
        private double Degrees(string value, string hemisphere)
        {
            double raw = Number(value);
            // For "4807.038", degrees is floor(48.07038) = 48 and the minutes 7.038 add 7.038/60 ≈
            // 0.1173, giving 48.1173. S or W negates the result.
            double degrees = Math.Floor(raw / 100);
            degrees += (raw - degrees * 100) / 60;
            return (hemisphere == "S" || hemisphere == "W") ? -degrees : degrees;
        }

        /// <summary>
        /// NMEA writes '.', converted as ParseXmlCourseData converts course files.
        /// </summary>
        private double Number(string value)
        {
            if (commaDecimalPoint) return Convert.ToDouble(value.Replace('.', ','));
            return Convert.ToDouble(value);
        }

        private void Log(string text)
        {
            lock (log)
            {
                log.Add("GPS: " + text);
            }
        }
    }
}
