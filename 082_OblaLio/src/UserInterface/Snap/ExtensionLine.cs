/*
 * Holds a fixed pair of endpoints set only at construction, and recomputes the segment's direction
 * and length from their difference on each read, so both always match Start and End.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    internal class ExtensionLine
    {
        private Vector start;
        private Vector end;

        public ExtensionLine(Vector start, Vector end)
        {
            this.start = start;
            this.end = end;
        }

        public Vector Start
        {
            get { return start; }
        }

        public Vector End
        {
            get { return end; }
        }

        public Direction Direction
        {
            get { return (end - start).Direction; }
        }

        public double Magnitude
        {
            get { return (end - start).Magnitude; }
        }
    }
}
