/*
 * Both Display overloads work the same way: they make a fresh bitmap the size of the box, clear it
 * to black and draw white centred text into horizontal bands. They then draw the GPS position text
 * small in the top-left corner and hand the bitmap to the box. Each call replaces the whole
 * picture and disposes the previous one, so nothing is drawn into the box directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
    /// <summary>
    /// Draws the big distance view into a bitmap the size of the picture box, white on black, with
    /// the satellites in the corner.
    /// </summary>
    public class DistanceDisplay
    {
        /// <summary>
        /// The lines one under another, large and centred.
        /// </summary>
        public void Display(PictureBox box, List<string> lines, MyGps gps)
        {
            Bitmap bitmap = NewBitmap(box);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font("Tahoma", 20F, FontStyle.Bold))
            {
                g.Clear(Color.Black);
                // Math.Max keeps an empty list from dividing by zero. For example, a height of 240
                // with 3 lines gives 80-pixel bands at 0, 80 and 160; any remainder of the integer
                // division stays black at the bottom.
                int lineHeight = bitmap.Height / Math.Max(1, lines.Count);
                for (int i = 0; i < lines.Count; i++)
                {
                    DrawCentred(g, lines[i], font, new Rectangle(0, i * lineHeight, bitmap.Width, lineHeight));
                }
                DrawSatellites(g, gps);
            }
            Show(box, bitmap);
        }

        /// <summary>
        /// The green as it lies ahead: back at the top, centre largest in the middle, front at the
        /// bottom.
        /// </summary>
        public void Display(PictureBox box, string front, string center, string back, MyGps gps)
        {
            Bitmap bitmap = NewBitmap(box);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font small = new Font("Tahoma", 20F, FontStyle.Bold))
            using (Font large = new Font("Tahoma", 40F, FontStyle.Bold))
            {
                g.Clear(Color.Black);
                // With a height of 241, quarter is 60: back gets 0–60, centre gets 60–180, and
                // front starts at 180 and takes the last 61 pixels, remainder included.
                int quarter = bitmap.Height / 4;
                DrawCentred(g, back, small, new Rectangle(0, 0, bitmap.Width, quarter));
                DrawCentred(g, center, large, new Rectangle(0, quarter, bitmap.Width, 2 * quarter));
                DrawCentred(g, front, small, new Rectangle(0, 3 * quarter, bitmap.Width, bitmap.Height - 3 * quarter));
                DrawSatellites(g, gps);
            }
            Show(box, bitmap);
        }

        private static Bitmap NewBitmap(PictureBox box)
        {
            // A Bitmap cannot be zero-sized, so a box that is not yet laid out still gets a 1×1
            // bitmap.
            return new Bitmap(Math.Max(1, box.Width), Math.Max(1, box.Height));
        }

        private static void DrawCentred(Graphics g, string text, Font font, Rectangle area)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(text, font, Brushes.White, area, format);
        }

        private static void DrawSatellites(Graphics g, MyGps gps)
        {
            using (Font font = new Font("Tahoma", 7F, FontStyle.Regular))
            {
                // Drawn after the text, so the position description lies on top of any line that
                // reaches the corner.
                g.DrawString(gps.currentPosition.GetDescription(), font, Brushes.White, 2, 2);
            }
        }

        private static void Show(PictureBox box, Bitmap bitmap)
        {
            // The old image is disposed only after the box holds the new one, so the box never
            // shows a disposed image.
            Image old = box.Image;
            box.Image = bitmap;
            if (old != null) old.Dispose();
        }
    }
}
