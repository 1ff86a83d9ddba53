using OblaLio.Geometry;

namespace OblaLio.Display
{
    class MeshEdge
    {
        public Point3D StartPosition { get; set; }
        public Point3D EndPosition { get; set; }
        public Direction StartNormal { get; set; }
        public Direction EndNormal { get; set; }
        public LineSegment Segment { get { return new LineSegment(StartPosition, EndPosition); } }

        /// <summary>
        /// True when the other edge runs over the same ends with matching normals at each end, in
        /// either direction.
        /// </summary>
        public bool IsSmoothMatch(MeshEdge other)
        {
            if (other.StartPosition == other.EndPosition) // don't match degenerates
                return false;
            // Same ends in order means same direction; the same ends swapped mean the edge is
            // reversed, so the normals are swapped.
            if (other.StartPosition == StartPosition && other.EndPosition == EndPosition)
                return (other.StartNormal == StartNormal && other.EndNormal == EndNormal);
            if (other.StartPosition == EndPosition && other.EndPosition == StartPosition)
                return (other.StartNormal == EndNormal && other.EndNormal == StartNormal);
            return false;
        }
    }
}
