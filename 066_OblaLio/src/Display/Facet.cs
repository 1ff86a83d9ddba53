using System;

namespace OblaLio.Display
{
    /// <summary>
    /// One triangle of a mesh primitive: the indices of its three vertices.
    /// </summary>
    [Serializable]
    public struct Facet
    {
        readonly int v0;
        readonly int v1;
        readonly int v2;

        public Facet(int v0, int v1, int v2)
        {
            this.v0 = v0;
            this.v1 = v1;
            this.v2 = v2;
        }

        public int V0 { get { return v0; } }

        public int V1 { get { return v1; } }

        public int V2 { get { return v2; } }
    }
}
