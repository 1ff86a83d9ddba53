/*
 * QIF geometry is presented as a B-rep through the IForeign interfaces. A body holds lumps, a lump
 * holds shells, a shell holds faces, a face holds loops and a loop holds fins, and each fin points
 * at an edge whose ends are vertices. The upward links from fin to loop, loop to face, face to
 * shell, shell to lump and lump to body are null unless supplied, and the Body and Face getters
 * walk them and return null at a missing link. Edge, face and vertex collections are rebuilt from
 * the downward lists on each read, and every Equals compares object identity.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.QIF
{
    #region Foreign Topology Classes

    /// <summary>
    /// A wrapper class to represent the topology of a QIF geometry.
    /// </summary>
    internal class QIFTopology : IForeignTopology
    {
        #region IForeignTopology Implementation

        /// <summary>
        /// Always null. Vertex, edge, face and body hide this with their own Id, so the value read
        /// depends on the static type of the reference used.
        /// </summary>
        public string Id
        {
            get { return null; }
        }

        #endregion

        #region Constructors

        public QIFTopology()
        {
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignVertex.
    /// </summary>
    internal class QIFVertex : QIFTopology, IForeignVertex
    {
        #region Fields

        /// <summary>
        /// The int id is exposed only as text through Id.
        /// </summary>
        int id;
        Point3D position;
        double tolerance;

        #endregion

        #region Properties

        public Point3D Position
        {
            get { return position; }
            set { position = value; }
        }
        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        /// <summary>
        /// Declared new, so it hides QIFTopology.Id rather than overriding it. Read through a
        /// QIFTopology reference the result is null; read through QIFVertex it is the id formatted
        /// by XmlConvert, so 42 becomes "42" regardless of culture.
        /// </summary>
        public new string Id
        {
            get { return XmlConvert.ToString( id ); }
        }

        #endregion

        #region Constructors

        public QIFVertex(
            int id,
            Point3D position,
            double tolerance)
        {
            this.id = id;
            this.position = position;
            this.tolerance = tolerance;
        }

        #endregion

        #region IEquatable<IForeignVertex> Members

        public bool Equals(IForeignVertex other)
        {
            // Casting both sides to object forces a reference comparison, so two vertices with the
            // same id and position are still unequal, and any overloaded == is bypassed.
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignEdge.
    /// </summary>
    internal class QIFEdge : QIFTopology, IForeignEdge
    {
        #region Fields
        
        int id;
        ITrimmedCurve trCurve;
        IForeignVertex start;
        IForeignVertex end;
        double tolerance;

        IList<IForeignFin> fins;
        #endregion

        #region Properties 

        /// <summary>
        /// Edges always report not reversed and not soft; orientation along a face is carried by
        /// QIFFin.IsReversed instead.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
        }

        public bool IsSoft
        {
            get { return false; }
        }

        public ITrimmedCurve TrimmedCurve
        {
            get { return trCurve; }
            set { trCurve = value; }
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
        /// Has no access modifier and is therefore private, so tolerance is set only through the
        /// constructor.
        /// </summary>
        double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Takes QIFVertex but stores IForeignVertex, so the Start and End setters can later accept
        /// any IForeignVertex.
        /// </summary>
        public QIFEdge(int id, ITrimmedCurve trCurve, QIFVertex start, 
                    QIFVertex end, double tolerance)
        {
            this.id = id;
            this.trCurve = trCurve;
            this.start = start;
            this.end = end;
            this.tolerance = tolerance;

            // The fin list starts empty; fins are appended through AddFin, and Fins returns this
            // same list.
            fins = new List<IForeignFin>();
        }

        #endregion

        #region IForeignEdge Members

        public new string Id
        {
            get { return XmlConvert.ToString( id ); }
        }

        public ICollection<IForeignFin> Fins
        {
            get { return fins; }
        }

        public void AddFin(IForeignFin fin)
        {
            // A null fin is ignored rather than added, and the list is recreated if it is ever
            // null.
            if ((object)fin == null)
                return;

            if (fins == null)
                fins = new List<IForeignFin>();
            fins.Add(fin);
        }

        #endregion

        #region IEquatable<IForeignEdge> Members

        public bool Equals(IForeignEdge other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignFin.
    /// </summary>
    internal class QIFFin : IForeignFin
    {
        #region Fields

        /// <summary>
        /// Unlike vertex, edge, face and body, a fin has no id and does not derive from
        /// QIFTopology.
        /// </summary>
        IForeignEdge edge;
        bool isReversed;
        ITrimmedCurve tr2dCurve;
        XmlElement curveElement;
        IForeignLoop loop;
        IForeignFin previous;
        IForeignFin next;
        IForeignFin partner;

        #endregion

        #region Constructors
        /// <summary>
        /// Takes the edge, its orientation on this fin, the raw XmlElement for its curve and an
        /// optional loop. The 2D trimmed curve and the previous, next and partner links all start
        /// null and are filled in through setters.
        /// </summary>
        public QIFFin(IForeignEdge edge, bool isReversed, 
                        XmlElement curveElement, IForeignLoop loop)
        {
            this.edge = edge;
            this.isReversed = isReversed;
            this.curveElement = curveElement;
            this.tr2dCurve = null;
            this.loop = loop;
            this.previous = null;
            this.next = null;
            this.partner = null;
        }
        #endregion

        #region Properties
        public IForeignBody Body
        {
            get 
            {
                // Body and Face are both read through the loop. Both are null until Loop is set,
                // and after that they return whatever the loop reports.
                if ((object)loop == null)
                    return null;
                else
                    return loop.Body;
            }
        }

        public IForeignFace Face
        {
            get
            {
                if ((object)loop == null)
                    return null;
                else
                    return loop.Face;
            }
        }

        /// <summary>
        /// This is not part of the QIF 1.0 schema.  We add this so we can return the
        /// body from the Body property.  Note that a driver does not have to set this
        /// property; this fin can be added to a loop.
        /// </summary>
        public IForeignLoop Loop
        {
            get { return loop; }
            set { loop = value; }
        }

        public IForeignFin Previous
        {
            get { return previous; }
            set { previous = value; }
        }
        public IForeignFin Next
        {
            get { return next; }
            set { next = value; }
        }
        public IForeignFin Partner
        {
            get { return partner; }
            set { partner = value; }
        }
        public IForeignEdge Edge
        {
            get { return edge; }
            set { edge = value; }
        }
        public bool IsReversed
        {
            get { return isReversed; }
            set { isReversed = value; }
        }
        public ITrimmedCurve Trimmed2dCurve
        {
            get { return tr2dCurve; }
            set { tr2dCurve = value; }
        }
        public XmlElement CurveElement
        {
          get { return curveElement; }
        }
        #endregion

        #region IEquatable<IForeignFin> Members
        
        public bool Equals(IForeignFin other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignLoop.
    /// </summary>
    internal class QIFLoop : IForeignLoop
    {
        #region Fields 

        int id;
        IForeignFace face;
        ICollection<IForeignFin> fins;
        #endregion

        #region Constructors 

        /// <summary>
        /// A new loop has no face and an empty fin list; Face must be assigned before Body can
        /// resolve.
        /// </summary>
        public QIFLoop(int id)
        {
            this.id = id;
            this.face = null;
            this.fins = new List<IForeignFin>();
        }
        #endregion

        #region IForeignLoop Members

        /// <summary>
        /// The setter allows the list made in the constructor to be replaced, including by null.
        /// </summary>
        public ICollection<IForeignFin> Fins
        {
            set { fins = value; }
            get { return fins; }
        }

        public ICollection<IForeignEdge> Edges
        {
            get
            {
                // Builds a new list on each read, with one entry per fin in fin order, so an edge
                // used by two fins of this loop appears twice. Returns null when Fins was set to
                // null.
                if (fins == null)
                    return null;

                ICollection<IForeignEdge> edges = new List<IForeignEdge>();
                foreach (IForeignFin fin in fins)
                    edges.Add(fin.Edge);

                return edges;
            }
        }

        public IForeignFace Face
        {
            get { return face; }
            set { face = value; }
        }

        public IForeignBody Body
        {
            get
            {
                if ((object)face == null)
                    return null;
                else
                    return face.Body;
            }
        }
        #endregion


        #region IEquatable<IForeignLoop> Members

        public bool Equals(IForeignLoop other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }
    
    /// <summary>
    /// A QIF ForeignFace.
    /// </summary>
    internal class QIFFace : QIFTopology, IForeignFace
    {
        #region Fields 

        int id;
        ISurface surface;
        bool isReversed;
        ICollection<IForeignLoop> loops;

        /// <summary>
        /// Set once in the constructor and read-only through RGB.
        /// </summary>
        int rgb;

        IForeignShell shell;
        #endregion

        #region Constructors

        /// <summary>
        /// The loops collection is kept as passed and may be null, in which case Edges returns
        /// null. The shell starts null until it is assigned.
        /// </summary>
        public QIFFace(int id, ISurface surface, bool isReversed, ICollection<IForeignLoop> loops, int rgb)
        {
            this.id = id;
            this.surface = surface;
            this.isReversed = isReversed;
            this.loops = loops;
            this.rgb = rgb;
            shell = null;
        }
        #endregion

        #region IForeignFace Members

        public IForeignBody Body
        {
            get
            {
                // Walks from shell to lump to body, returning null at the first missing link.
                if ((object)shell == null)
                    return null;
                if ((object)shell.Lump == null)
                    return null;

                return shell.Lump.Body;
            }
        }

        /// <summary>
        /// This is not part of the QIF 1.0 schema.  We add this so we can return the
        /// body from the Body property.  Note that a driver does not have to set this
        /// property; this face can be added to a shell.
        /// </summary>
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
            set { loops = value; }
            get { return loops; }
        }

        public ICollection<IForeignEdge> Edges
        {
            get
            {
                // Gathers the edges of every loop into a Set, rather than the List that QIFLoop
                // uses, and skips loops that report null edges. loop.Edges is evaluated twice per
                // loop, and on a QIFLoop each evaluation builds a new list.
                if (loops == null)
                    return null;

                Set<IForeignEdge> edges = new Set<IForeignEdge>();
                foreach (IForeignLoop loop in loops)
                    if (loop.Edges != null)
                        edges.AddRange(loop.Edges);
                return edges;
            }
        }

        public bool IsReversed
        {
            get { return isReversed; }
            set { isReversed = value; }
        }

        public int RGB
        {
          get { return rgb; }
        }

        #endregion

        #region IForeignTopology Members

        public new string Id
        {
            get { return XmlConvert.ToString( id ); }
        }

        #endregion

        #region IEquatable<IForeignFace> Members

        public bool Equals(IForeignFace other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignShell.
    /// </summary>
    internal class QIFShell : IForeignShell
    {
        #region Fields 

        int id;
        ICollection<IForeignFace> faces;
        IForeignLump lump;
        #endregion

        #region Constructors

        /// <summary>
        /// The faces collection is stored as given. Lump starts null and must be set before the
        /// faces below can find their body.
        /// </summary>
        public QIFShell(int id, ICollection<IForeignFace> faces)
        {
            this.id = id;
            this.faces = faces;
            lump = null;
        }
        #endregion

        #region IForeignShell Members

        public ICollection<IForeignFace> Faces
        {
            set { faces = value; }
            get { return faces; }
        }

        /// <summary>
        /// This is not part of the QIF 1.0 schema.  We add this so we can return the
        /// body from the Body property.  Note that a driver does not have to set this
        /// property; this shell can be added to a lump.
        /// </summary>
        public IForeignLump Lump
        {
            get { return lump; }
            set { lump = value; }
        }
        #endregion

        #region IEquatable<IForeignShell> Members

        public bool Equals(IForeignShell other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignLump.
    /// </summary>
    internal class QIFLump : IForeignLump
    {
        #region Fields 

        ICollection<IForeignShell> shells;
        IForeignBody body;
        #endregion

        #region Constructors

        /// <summary>
        /// Body starts null and is set later through its setter; faces and fins reach the body only
        /// through this link.
        /// </summary>
        public QIFLump(ICollection<IForeignShell> shells)
        {
            this.shells = shells;
            body = null;
        }
        #endregion

        #region IForeignLump Members

        public ICollection<IForeignShell> Shells
        {
            set { shells = value; }
            get { return shells; }
        }

        public IForeignBody Body
        {
            set { body = value; }
            get { return body; }
        }
        #endregion

        #region IEquatable<IForeignLump> Members

        public bool Equals(IForeignLump other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }

    /// <summary>
    /// A QIF ForeignBody.
    /// </summary>
    internal class QIFBody : QIFTopology, IForeignBody
    {
        #region Fields 

        int id;
        ICollection<IForeignLump> lumps;
        ICollection<IForeignEdge> edges;
        #endregion

        #region Constructors

        /// <summary>
        /// Built from lumps for a solid. Edges then comes from the faces, and the stored edges
        /// field stays null.
        /// </summary>
        public QIFBody(int id, ICollection<IForeignLump> lumps)
        {
            this.id = id;
            this.lumps = lumps;
            this.edges = null;
        }

        /// <summary>
        /// Built from edges alone. Faces then returns null, so Edges falls back to this stored
        /// collection.
        /// </summary>
        public QIFBody(int id, ICollection<IForeignEdge> edges)
        {
            this.id = id;
            this.lumps = null;
            this.edges = edges;
        }
        #endregion

        #region IForeignBody Members

        public ICollection<IForeignLump> Lumps
        {
            get { return lumps; }
            set { lumps = value; }
        }

        public ICollection<IForeignFace> Faces
        {
            get
            {
                if (lumps == null)
                    return null;

                Set<IForeignFace> faces = new Set<IForeignFace>();
                // Every lump must have a non-null Shells collection; shells whose Faces is null
                // are skipped.
                foreach (IForeignLump lump in lumps)
                    foreach (IForeignShell shell in lump.Shells)
                        if (shell.Faces != null)
                            faces.AddRange(shell.Faces);
                return faces;
            }
        }

        public ICollection<IForeignEdge> Edges
        {
            get
            {
                // Face-derived edges take priority, so when Faces is non-null the stored edges
                // field is ignored. For example, a body built from lumps whose only face has null
                // loops gives an empty set here, not null.
                if (this.Faces != null)
                {
                    Set<IForeignEdge> edges = new Set<IForeignEdge>();
                    foreach (IForeignFace face in this.Faces)
                        if (face.Edges != null)
                            edges.AddRange(face.Edges);
                    return edges;
                }

                // Without faces the stored edges are returned, except that null is returned when
                // CollectionHelper.IsEmpty reports them empty.
                if (CollectionHelper.IsEmpty(this.edges))
                    return null;

                return edges;
            }
        }

        public ICollection<IForeignVertex> Vertices
        {
            get
            {
                // Evaluates Edges twice, once for the test and once for the loop, and each call
                // rebuilds the collection; every edge contributes both its Start and its End.
                if (this.Edges != null)
                {
                    Set<IForeignVertex> vertices = new Set<IForeignVertex>();
                    foreach (IForeignEdge edge in this.Edges)
                    {
                        vertices.Add(edge.Start);
                        vertices.Add(edge.End);
                    }
                    return vertices;
                }
                else
                    return null;
            }
        }
        #endregion

        #region IForeignTopology Members

        /// <summary>
        /// Hides QIFTopology.Id in the same way as the vertex, edge and face versions, formatting
        /// the int id with XmlConvert.
        /// </summary>
        public new string Id
        {
            get { return XmlConvert.ToString( id ); }
        }

        #endregion

        #region IEquatable<IForeignBody> Members

        public bool Equals(IForeignBody other)
        {
            return ((object)this == (object)other);
        }

        #endregion
    }
    #endregion
}
