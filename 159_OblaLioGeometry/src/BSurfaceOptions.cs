/*
 * Holds the settings of a B-spline surface as a mutable, serializable bag of fields. It covers
 * degrees and vertex counts in U and V, a flat vertex array with its dimension and rational flag,
 * and knot counts, multiplicities, values and types per direction. It also holds periodic and
 * closed flags and two integer classifications. Objects are built empty or copied from another
 * instance, then filled through plain property setters. Nothing in the class checks that the
 * counts agree with the array lengths.
 */
using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The Serializable attribute lets the runtime serialize these private fields, so renaming or
    /// retyping a field changes the serialized shape.
    /// </summary>
    [Serializable]
    public class BSurfaceOptions
    {
        /// <summary>
        /// Per-direction fields come in U/V pairs, and the caller must keep each pair in step
        /// because nothing here derives one from another.
        /// </summary>
        private int uDegree;
        private int vDegree;
        private int nUVertices;
        private int nVVertices;
        private int vertexDim;
        private bool isRational;
        /// <summary>
        /// The flat vertex array is stored and handed out by reference and never copied, so
        /// changing its elements changes every object that shares it.
        /// </summary>
        private double[] vertex;
        private int form;

        private int nUKnots;
        private int nVKnots;
        /// <summary>
        /// The knot counts nUKnots and nVKnots are kept apart from these arrays, and nothing ties
        /// them to the array lengths.
        /// </summary>
        private int[] uKnotMult;
        private int[] vKnotMult;
        private double[] uKnot;
        private double[] vKnot;
        private int uKnotType;
        private int vKnotType;

        private bool isUPeriodic;
        private bool isVPeriodic;
        private bool isUClosed;
        private bool isVClosed;

        private int selfIntersecting;
        private int convexity;

        /// <summary>
        /// Sets every field to its zero, false or null default; the arrays stay null until a setter
        /// assigns them, so readers must allow for null.
        /// </summary>
        public BSurfaceOptions()
        {
            this.uDegree = 0;
            this.vDegree = 0;
            this.nUVertices = 0;
            this.nVVertices = 0;
            this.vertexDim = 0;
            this.isRational = false;
            this.vertex = null;
            this.form = 0;
            this.nUKnots = 0;
            this.nVKnots = 0;
            this.uKnotMult = null;
            this.vKnotMult = null;
            this.uKnot = null;
            this.vKnot = null;
            this.uKnotType = 0;
            this.vKnotType = 0;
            this.isUPeriodic = false;
            this.isVPeriodic = false;
            this.isUClosed = false;
            this.isVClosed = false;
            this.selfIntersecting = 0;
            this.convexity = 0;
        }

        /// <summary>
        /// Copies every field from other, but the five arrays are shared rather than cloned, so the
        /// copy is shallow; a null other throws NullReferenceException at the first read.
        /// </summary>
        public BSurfaceOptions(BSurfaceOptions other)
        {
            this.uDegree = other.uDegree;
            this.vDegree = other.vDegree;
            this.nUVertices = other.nUVertices;
            this.nVVertices = other.nVVertices;
            this.vertexDim = other.vertexDim;
            this.isRational = other.isRational;
            this.vertex = other.vertex;
            this.form = other.form;
            this.nUKnots = other.nUKnots;
            this.nVKnots = other.nVKnots;
            this.uKnotMult = other.uKnotMult;
            this.vKnotMult = other.vKnotMult;
            this.uKnot = other.uKnot;
            this.vKnot = other.vKnot;
            this.uKnotType = other.uKnotType;
            this.vKnotType = other.vKnotType;
            this.isUPeriodic = other.isUPeriodic;
            this.isVPeriodic = other.isVPeriodic;
            this.isUClosed = other.isUClosed;
            this.isVClosed = other.isVClosed;
            this.selfIntersecting = other.selfIntersecting;
            this.convexity = other.convexity;
        }

        /// <summary>
        /// Each property reads or writes its field without checks, so a negative degree or count is
        /// stored as given.
        /// </summary>
        public int UDegree
        {
            get { return this.uDegree; }
            set { this.uDegree = value; }
        }
        public int VDegree
        {
            get { return this.vDegree; }
            set { this.vDegree = value; }
        }
        public int NUVertices
        {
            get { return this.nUVertices; }
            set { this.nUVertices = value; }
        }
        public int NVVertices
        {
            get { return this.nVVertices; }
            set { this.nVVertices = value; }
        }
        public int VertexDim
        {
            get { return this.vertexDim; }
            set { this.vertexDim = value; }
        }
        public bool IsRational
        {
            get { return this.isRational; }
            set { this.isRational = value; }
        }
        public double[] Vertex
        {
            get { return this.vertex; }
            set { this.vertex = value; }
        }
        public int Form
        {
            get { return this.form; }
            set { this.form = value; }
        }

        public int NUKnots
        {
            get { return this.nUKnots; }
            set { this.nUKnots = value; }
        }
        public int NVKnots
        {
            get { return this.nVKnots; }
            set { this.nVKnots = value; }
        }
        public int[] UKnotMult
        {
            get { return this.uKnotMult; }
            set { this.uKnotMult = value; }
        }
        public int[] VKnotMult
        {
            get { return this.vKnotMult; }
            set { this.vKnotMult = value; }
        }
        public double[] UKnot
        {
            get { return this.uKnot; }
            set { this.uKnot = value; }
        }
        public double[] VKnot
        {
            get { return this.vKnot; }
            set { this.vKnot = value; }
        }
        public int UKnotType
        {
            get { return this.uKnotType; }
            set { this.uKnotType = value; }
        }
        public int VKnotType
        {
            get { return this.vKnotType; }
            set { this.vKnotType = value; }
        }
        public bool IsUPeriodic
        {
            get { return this.isUPeriodic; }
            set { this.isUPeriodic = value; }
        }
        public bool IsVPeriodic
        {
            get { return this.isVPeriodic; }
            set { this.isVPeriodic = value; }
        }
        public bool IsUClosed
        {
            get { return this.isUClosed; }
            set { this.isUClosed = value; }
        }
        public bool IsVClosed
        {
            get { return this.isVClosed; }
            set { this.isVClosed = value; }
        }
        public int SelfIntersecting
        {
            get { return this.selfIntersecting; }
            set { this.selfIntersecting = value; }
        }
        public int Convexity
        {
            get { return this.convexity; }
            set { this.convexity = value; }
        }

        /// <summary>
        /// No == operator is declared on this class, so the comparison is by reference and Equals
        /// is true only for the same instance, even when every field matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BSurfaceOptions && this == ((BSurfaceOptions)obj);
        }
        /// <summary>
        /// Throws on every call, so using an instance as a Dictionary key or HashSet element fails
        /// with InvalidOperationException.
        /// </summary>
        public override int GetHashCode()
        {
            throw new System.InvalidOperationException();
        }
    }
}
