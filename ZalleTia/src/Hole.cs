using System;
using System.Collections.Generic;

namespace ZalleTia
{
    /// <summary>
    /// One hole of a course: its par, the three green points (null until known) and the other
    /// markers in the order they were added.
    /// </summary>
    public class Hole
    {
        public int index;
        public int par;
        public GpsPoint frontOfGreen;
        public GpsPoint centerOfGreen;
        public GpsPoint backOfGreen;
        public List<GpsPoint> otherMarkers = new List<GpsPoint>();

        public Hole(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// Adds a copy of the position, so the marker stays put while the live position moves.
        /// </summary>
        public void AddMarker(GpsPoint position, String description)
        {
            GpsPoint marker = new GpsPoint(position);
            marker.description = description;
            this.otherMarkers.Add(marker);
        }

        /// <summary>
        /// Removes every marker except the green.
        /// </summary>
        public void ClearAllExtraMarkers()
        {
            this.otherMarkers.Clear();
        }
    }
}
