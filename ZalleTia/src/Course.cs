using System;

namespace ZalleTia
{
    /// <summary>
    /// A golf course: its name and always 18 holes, hole i carrying index i+1. A 9-hole course
    /// leaves holes 10 to 18 with par 0.
    /// </summary>
    public class Course
    {
        public String name;
        public Hole[] holes;

        public Course(String name)
        {
            this.name = name;
            this.holes = new Hole[18];
            for (int i = 0; i < this.holes.Length; i++)
            {
                this.holes[i] = new Hole(i + 1);
            }
        }
    }
}
