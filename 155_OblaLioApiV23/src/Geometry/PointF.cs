using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A point of single-precision coordinates (a mesh vertex given to DesignMesh.Create).
    /// </summary>
    [Serializable]
    public struct PointF
    {
        readonly float x;
        readonly float y;
        readonly float z;

        public float X
        {
            get { return this.x; }
        }

        public float Y
        {
            get { return this.y; }
        }

        public float Z
        {
            get { return z; }
        }
    }
}
