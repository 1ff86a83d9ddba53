/*
 * Builds a mutable foreign topology graph: body, lump, shell, face, loop and fin, down to edge and
 * vertex. Each level stores its own children and a parent link. Constructors that take a parent
 * only record that link, so the caller must also add the new object to the parent's collection.
 * Derived views such as a body's faces or a face's edges are rebuilt from the stored children on
 * every access. All of these classes compare by reference identity.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// This helper needs to get topological levels directly, for example
    /// face and not from shell like shell.Faces[faceIndex]
    /// </summary>
    public class ForeignBody : ForeignTopology, IForeignBody, System.IEquatable<IForeignBody>
    {
        private ICollection<IForeignLump> lumps;

        #region IForeignBody Members

        public ForeignBody()
        {
            lumps = new List<IForeignLump>();
        }

        public ICollection<IForeignLump> Lumps
        {
            get { return lumps; }
            set { lumps = value; }
        }

        /// <summary>
        /// Walks every lump and shell on each access and returns a new Set. It is null only when
        /// lumps is null, and shells whose Faces is null are skipped.
        /// </summary>
        public ICollection<IForeignFace> Faces
        {
            get
            {
                if (this.lumps == null)
                {
                    return null;
                }

                var faces = new Set<IForeignFace>();

                foreach (var foreignLump in this.lumps)
                {
                    foreach (var foreignShell in foreignLump.Shells)
                    {
                        if (foreignShell.Faces != null)
                        {
                            faces.AddRange(foreignShell.Faces);
                        }
                    }
                }

                return faces;
            }
        }

        /// <summary>
        /// Reads Faces twice, once for the null check and once to iterate, so each access rebuilds
        /// the face set twice before collecting every face's edges.
        /// </summary>
        public ICollection<IForeignEdge> Edges
        {
            get
            {
                if (this.Faces == null)
                {
                    return null;
                }

                var edges = new Set<IForeignEdge>();

                foreach (var foreignFace in this.Faces)
                {
                    if (foreignFace.Edges != null)
                    {
                        edges.AddRange(foreignFace.Edges);
                    }
                }

                return edges;
            }
        }

        /// <summary>
        /// Adds both end vertices of every edge, reading Edges twice just as Edges reads Faces.
        /// </summary>
        public ICollection<IForeignVertex> Vertices
        {
            get
            {
                if (this.Edges == null)
                {
                    return null;
                }

                var vertices = new Set<IForeignVertex>();

                foreach (var foreignEdge in this.Edges)
                {
                    vertices.Add(foreignEdge.Start);
                    vertices.Add(foreignEdge.End);
                }

                return vertices;
            }
        }

        #endregion

        #region IEquatable<IForeignBody> Members

        public bool Equals(IForeignBody other)
        {
            return this == other;
        }

        #endregion
    }

    public class ForeignTopology : IForeignTopology
    {
        #region IForeignTopology Members

        /// <summary>
        /// Always null for every class that derives from this one.
        /// </summary>
        public string Id
        {
            get { return null; }
        }

        #endregion
    }

    public class ForeignEdge : ForeignTopology, IForeignEdge, System.IEquatable<IForeignEdge>
    {
        private ICollection<IForeignFin> fins;
        private ITrimmedCurve trimmedCurve;
        private IForeignVertex start;
        private IForeignVertex end;

        public ForeignEdge()
        {
            fins = new List<IForeignFin>();
            trimmedCurve = null;
            start = null;
            end = null;
        }

        /// <summary>
        /// Always false; orientation in this graph is carried by fins and faces instead.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
        }

        public ICollection<IForeignFin> Fins
        {
            get
            {
                return fins;
            }
        }

        public ITrimmedCurve TrimmedCurve
        {
            get { return trimmedCurve; }
            set { trimmedCurve = value; }
        }

        public IForeignVertex Start
        {
            get { return start; }
            set { start = value; }
        }

        public IForeignVertex End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Reads the vertex position directly, so Start (and End for EndPoint) must be set before
        /// these are read.
        /// </summary>
        public Point3D StartPoint
        {
            get { return start.Position; }
        }

        public Point3D EndPoint
        {
            get { return end.Position; }
        }

        /// <summary>
        /// A null fin is ignored, and the list is recreated when missing. The fin's own Edge link
        /// is not set here.
        /// </summary>
        public void AddFin(IForeignFin fin)
        {
            if (fin == null)
            {
                return;
            }

            if (fins == null)
            {
                fins = new List<IForeignFin>();
            }

            fins.Add(fin);
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsSoft
        {
            get { return false; }
        }

        #region IEquatable<IForeignEdge> Members

        public bool Equals(IForeignEdge other)
        {
            return this == other;
        }

        #endregion
    }

    public class ForeignFace : ForeignTopology, IForeignFace, System.IEquatable<IForeignFace>
    {
        private IForeignShell shell;
        private ISurface surface;
        private ICollection<IForeignLoop> loops;
        private bool isReversed;

        #region IForeignFace Members

        public ForeignFace()
        {
            this.shell = null;
            this.surface = null;
            loops = new List<IForeignLoop>();
            isReversed = false;
        }

        public ForeignFace(IForeignShell foreignShell)
        {
            shell = foreignShell;
            surface = null;
            loops = new List<IForeignLoop>();
            isReversed = false;
        }

        /// <summary>
        /// Follows shell, then lump, then body, and returns null as soon as a link in that chain is
        /// missing.
        /// </summary>
        public IForeignBody Body
        {
            get
            {
                if (this.shell == null)
                {
                    return null;
                }
                if (this.shell.Lump == null)
                {
                    return null;
                }

                return this.shell.Lump.Body;
            }
        }

        public IForeignShell Shell
        {
            get { return shell; }
            set { shell = value; }
        }

        public ISurface Surface
        {
            get { return surface; }
            set { surface = value; }
        }

        public ICollection<IForeignLoop> Loops
        {
            get { return loops; }
            set { loops = value; }
        }

        /// <summary>
        /// Unites the edges of all loops into a new Set on each access; loops with null Edges are
        /// skipped.
        /// </summary>
        public ICollection<IForeignEdge> Edges
        {
            get
            {
                if (this.loops == null)
                {
                    return null;
                }

                var edges = new Set<IForeignEdge>();

                foreach (var foreignLoop in this.loops)
                {
                    if (foreignLoop.Edges != null)
                    {
                        edges.AddRange(foreignLoop.Edges);
                    }
                }

                return edges;
            }
        }

        public bool IsReversed
        {
            get { return this.isReversed; }
            set { this.isReversed = value; }
        }

        /// <summary>
        /// Always -1.
        /// </summary>
        public int RGB
        {
            get { return -1; }
        }

        #endregion

        #region IEquatable<IForeignFace> Members

        public bool Equals(IForeignFace other)
        {
            return this == other;
        }

        #endregion
    }

    /// <summary>
    /// One use of an edge within a loop. Its links to the edge, to the neighbouring fins and to its
    /// partner are plain fields set by the caller, and no setter updates the fin on the other side.
    /// </summary>
    public class ForeignFin : IForeignFin, System.IEquatable<IForeignFin>
    {
        private IForeignLoop loop;
        private IForeignEdge edge;
        private IForeignFin previous;
        private IForeignFin next;
        private IForeignFin partner;
        private bool isReversed;
        private ITrimmedCurve trimmed2dCurve;

        /// <summary>
        /// A fin of the loop; the caller adds it to the loop's fins.
        /// </summary>
        public ForeignFin(IForeignLoop foreignLoop)
        {
            loop = foreignLoop;
        }

        /// <summary>
        /// Body and Face delegate to the owning loop and are null when it is unset.
        /// </summary>
        public IForeignBody Body
        {
            get
            {
                if (this.loop == null)
                {
                    return null;
                }

                return this.loop.Body;
            }
        }

        public IForeignLoop Loop
        {
            get { return this.loop; }
            set { this.loop = value; }
        }

        public IForeignFace Face
        {
            get
            {
                if (this.loop == null)
                {
                    return null;
                }

                return this.loop.Face;
            }
        }

        public IForeignEdge Edge
        {
            get { return this.edge; }
            set { this.edge = value; }
        }

        public IForeignFin Previous
        {
            get { return this.previous; }
            set { this.previous = value; }
        }

        public IForeignFin Next
        {
            get { return this.next; }
            set { this.next = value; }
        }

        public IForeignFin Partner
        {
            get { return this.partner; }
            set { this.partner = value; }
        }

        public bool IsReversed
        {
            get { return this.isReversed; }
            set { this.isReversed = value; }
        }

        public ITrimmedCurve Trimmed2dCurve
        {
            get { return this.trimmed2dCurve; }
            set { this.trimmed2dCurve = value; }
        }

        #region IEquatable<IForeignFin> Members

        public bool Equals(IForeignFin other)
        {
            return this == other;
        }

        #endregion
    }

    public class ForeignLoop : IForeignLoop, System.IEquatable<IForeignLoop>
    {
        private IForeignFace face;
        private ICollection<IForeignFin> fins;

        #region IForeignLoop Members

        public ForeignLoop()
        {
            this.face = null;
            this.fins = new List<IForeignFin>();
        }

        public ForeignLoop(IForeignFace foreignFace)
        {
            face = foreignFace;
            fins = new List<IForeignFin>();
        }

        public ICollection<IForeignFin> Fins
        {
            get { return fins; }
            set { fins = value; }
        }

        /// <summary>
        /// A new List in fin order with one entry per fin, so an edge used by two fins of the loop
        /// appears twice. An unset fin edge appears as null.
        /// </summary>
        public ICollection<IForeignEdge> Edges
        {
            get
            {
                if (fins == null)
                {
                    return null;
                }

                var edges = new List<IForeignEdge>();

                foreach (var foreignFin in this.fins)
                {
                    edges.Add(foreignFin.Edge);
                }

                return edges;
            }
        }

        public IForeignFace Face
        {
            get { return face; }
            set { face = value; }
        }

        /// <summary>
        /// Delegates through the face, so it is null when either the face or the face's body chain
        /// is unset.
        /// </summary>
        public IForeignBody Body
        {
            get
            {
                if (this.face == null)
                {
                    return null;
                }

                return this.face.Body;
            }
        }

        #endregion

        #region IEquatable<IForeignLoop> Members

        public bool Equals(IForeignLoop other)
        {
            return this == other;
        }

        #endregion
    }

    /// <summary>
    /// Holds a shell's faces and its owning lump. Passing a lump to the constructor does not
    /// register the shell in that lump's Shells.
    /// </summary>
    public class ForeignShell : IForeignShell, System.IEquatable<IForeignShell>
    {
        private ICollection<IForeignFace> faces;
        private IForeignLump lump;

        #region IForeignShell Members

        public ForeignShell()
        {
            faces = new List<IForeignFace>();
            lump = null;
        }
        public ForeignShell(IForeignLump foreignLump)
        {
            faces = new List<IForeignFace>();
            lump = foreignLump;
        }

        public ICollection<IForeignFace> Faces
        {
            get { return faces; }
            set { faces = value; }
        }

        public IForeignLump Lump
        {
            get { return lump; }
            set { lump = value; }
        }

        #endregion

        #region IEquatable<IForeignShell> Members

        public bool Equals(IForeignShell other)
        {
            return this == other;
        }

        #endregion
    }
}
