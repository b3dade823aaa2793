/*
 * Serializable sort spec: the name of the property sorted on and an integer direction.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public sealed class Sorting
    {
        public Sorting() { }
        public string PropertyName { get; set; }
        public int Direction { get; set; }
    }
}
