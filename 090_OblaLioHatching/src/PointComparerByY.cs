using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Orders points by Y, then by X, with the length tolerance.
    /// </summary>
    public class PointComparerByY : IComparer<Point>
    {
        public static readonly PointComparerByY Default = new PointComparerByY();

        public int Compare(Point a, Point b)
        {
            int result = Length.Compare(a.Y, b.Y);
            return result != 0 ? result : Length.Compare(a.X, b.X);
        }
    }
}
