using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Orders points by X, then by Y, with the length tolerance.
    /// </summary>
    public class PointComparerByX : IComparer<Point>
    {
        public static readonly PointComparerByX Default = new PointComparerByX();

        public int Compare(Point a, Point b)
        {
            int result = Length.Compare(a.X, b.X);
            return result != 0 ? result : Length.Compare(a.Y, b.Y);
        }
    }
}
