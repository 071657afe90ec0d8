namespace ZalleTia
{
    /// <summary>
    /// What was played on one hole. Saved inside Round by XmlSerializer, hence the public fields
    /// and the public parameterless constructor.
    /// </summary>
    public class HoleStatistics
    {
        public int index;
        public int par;
        public int score;
        public int putts;
        public int penalties;
        public bool fairwayHit;
        public bool greenInRegulation;
        public bool chip;
        public bool sand;

        public HoleStatistics()
        {
        }

        public HoleStatistics(int index, int par)
        {
            this.index = index;
            this.par = par;
        }
    }
}
