using System;

namespace ZalleTia
{
    /// <summary>
    /// A point on the earth defined by its longitude, latitude, and proposed Altitude
    /// </summary>
    public class GpsPoint
    {
        /// <summary>
        /// Equals π/180.
        /// </summary>
        private const Double DEG_TO_RAD = 0.017453292522222223;

        public Double latitude; //NS
        public Double longitude; //WE, from the Greenwich meridian
        public Double altitude; //Estimated meters from sea level to the golf hole. Used in yard calc.
        public int satellites;

        // Helper numbers for Cartesian coordinate system
        public Double x, y, z;

        public String description;

        /// <summary>
        /// x, y and z are recomputed only here and in UpdateCoordinates. Assigning latitude or
        /// longitude directly leaves them stale.
        /// </summary>
        public GpsPoint(Double latitude, Double longitude, Double altitude, String description)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
            this.UpdateXYZ(latitude, longitude, altitude);
            this.satellites = 0;
            this.description = description;
        }

        public GpsPoint():
            this(0, 0, 0, "")
        {
        }

        /// <summary>
        /// The copy does not carry satellites; it restarts at 0.
        /// </summary>
        public GpsPoint(GpsPoint p):
            this(p.latitude, p.longitude, p.altitude, p.description)
        {
        }

        public GpsPoint(Double latitude, Double longitude, Double altitude):
            this(latitude, longitude, altitude, "")
        {
        }

        public void UpdateCoordinates(Double latitude, Double longitude, Double altitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
            this.UpdateXYZ(latitude, longitude, altitude);
        }

        public String GetDescription()
        {

            return "sat:" + this.satellites;
        }

        /// <summary>
        /// x, y and z always lie on a sphere of radius 6,367,000 m, and altitude never changes
        /// them. Latitude 0 with longitude 0 gives x = 6367000, y = 0, z ≈ 0.
        /// </summary>
        private void UpdateXYZ(Double latitude, Double longitude, Double altitude)
        {
            altitude = altitude + 6367000;
            altitude = 6367000; // make it like sitting on top of the course.
            // Theta is the colatitude: latitude 90 gives theta 0, so z equals the full radius.
            Double theta = (90 - latitude) * DEG_TO_RAD;
            Double phi = longitude * DEG_TO_RAD;
            this.x = altitude * Math.Cos(phi) * Math.Sin(theta);
            this.y = altitude * Math.Sin(phi) * Math.Sin(theta);
            this.z = altitude * Math.Cos(theta);
        }

        public String GetStatus()
        {
            return "lat:" + this.latitude + " lng:" + this.longitude + " sat:" + this.satellites;
        }
    }
}
