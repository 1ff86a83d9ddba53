namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// Interface to implement a edge for the Wireframe translator 
    /// </summary>
    public interface IPolyFaceMeshEdge
    {
        /// <summary>
        /// Vertex 0 To Vertex 1
        /// </summary>
        int V0 { get; set; }
        /// <summary>
        /// Vertex 0 To Vertex 1
        /// </summary>
        int V1 { get; set; }
        /// <summary>
        /// Flips the V0 and V1 index
        /// </summary>
        void Flip();
    }

    /// <summary>
    /// An edge of a poly face mesh.
    /// </summary>
    public class PolyFaceMeshEdge : IPolyFaceMeshEdge
    {
        /// <summary>
        ///  Constructor that initializes the V0 and V1 value to (-1,-1)
        /// </summary>
        public PolyFaceMeshEdge()
        {
            // -1 marks an edge with no vertices assigned yet.
            this.V0 = -1;
            this.V1 = -1;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="v0">Vertex 0 index</param>
        /// <param name="v1">Vertex 1 index</param>
        public PolyFaceMeshEdge(int v0, int v1)
        {
            this.V0 = v0;
            this.V1 = v1;
        }

        /// <summary>
        /// Flips the V0 and V1 index
        /// </summary>
        public void Flip()
        {
            int temp = this.V0;
            this.V0 = this.V1;
            this.V1 = temp;
        }

        /// <summary>
        /// Vertex 0 to vertex 1
        /// </summary>
        public int V0 { get; set; }

        /// <summary>
        /// Vertex 0 to vertex 1
        /// </summary>
        public int V1 { get; set; }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns>Integer hash code of the edge</returns>
        public override int GetHashCode()
        {
            int v0 = this.V0;
            int v1 = this.V1;
            if (this.V0 > this.V1)
            {
                v0 = this.V1;
                v1 = this.V0;
            }

            // The lower index goes first so that (3,7) and (7,3) give the same string "3-7" and
            // therefore the same hash, which keeps this consistent with Equals.
            return string.Format("{0}-{1}", v0, v1).GetHashCode();
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">Input object to be compared with current</param>
        /// <returns>True if edge pair is similar</returns>
        public override bool Equals(object obj)
        {
            // Edges are undirected: they are equal when the indices match in either order, so a
            // flipped edge still matches in a dictionary or set.
            PolyFaceMeshEdge other = obj as PolyFaceMeshEdge;
            if (other == null) return false;
            if ((other.V0 == this.V0) && (other.V1 == this.V1)) return true;
            if ((other.V0 == this.V1) && (other.V1 == this.V0)) return true;

            return false;
        }
    }
}
