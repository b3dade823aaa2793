/*
 * Serializable integer boundaries for excellent, good, weak and poor bands, each given as a start
 * and, for some, an end value.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class Threshold
    {
        public Threshold(){  }
        public int Excellent_Start { get; set; }
        public int Good_Start { get; set; }
        public int Good_End { get; set; }
        public int Weak_Start { get; set; }
        public int Weak_End { get; set; }
        public int Poor_Start { get; set; }
    }
}
