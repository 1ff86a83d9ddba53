/*
 * Wraps modeler curves and topology behind interface types. A deserialization proxy rebuilds a
 * cubic interpolated spline from stored points and options, building it once on first request. A
 * helix wrapper hands a native helix pointer to the curve base class. Edge and face geometry
 * objects report the curve or surface, tolerance and orientation of a wrapped Edge or Face, plus
 * caller-set flags. Read-only collections list a face's edges and loops through face-specific
 * enumerators and answer membership by asking the element about its face.
 */
namespace OblaLio.Modeler
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Serialization;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    // Declared inside the entry class Acis, as Body is (see Body.cs).
    public static partial class Acis
    {
    /// <summary>
    /// Deserialize must run before GetRealObject, because the spline is built only from the
    /// m_points and m_splineOptions values it fills in.
    /// </summary>
    internal class Spline_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Holds the built spline, so every GetRealObject call after the first returns the same
        /// instance and later field changes are ignored.
        /// </summary>
        private ISpline realObject;
        public IList<Point3D> m_points;
        public SplineOptions m_splineOptions;

        public virtual void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "m_points", out this.m_points);
            GetValue(info, "m_splineOptions", out this.m_splineOptions);
        }

        public virtual void SetObjectData(object obj)
        {
        }

        public virtual object GetRealObject()
        {
            if (realObject == null)
            {
                // A tangent is passed only for an end whose tangency mode is Tangency, and any
                // other mode passes null for that end. For example, a start set to Tangency and an
                // end set to another mode gives (StartTangent, null).
                var startTangent = m_splineOptions.StartTangency == SplineTangency.Tangency
                    ? (Vector?) m_splineOptions.StartTangent
                    : null;
                var endTangent = m_splineOptions.EndTangency == SplineTangency.Tangency
                    ? (Vector?) m_splineOptions.EndTangent
                    : null;
                // The Periodic option goes straight through to the interpolation along with the
                // chosen end tangents.
                realObject = SplineCurve.InterpolateCubic(m_points, startTangent, endTangent,
                    m_splineOptions.Periodic);
            }
            return realObject;
        }
    }

    internal class ModelerHelixCurve : ModelerCurve, IModelerHelixCurve
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create. The helix pointer is
        /// cast to a curve pointer and passed to the base class with needToCopy unchanged.
        /// </summary>
        private unsafe ModelerHelixCurve(helix* h, [MarshalAs(UnmanagedType.U1)] bool needToCopy)
            : base((curve*) h, needToCopy)
        {
        }

        public static unsafe ModelerHelixCurve Create(helix* h, [MarshalAs(UnmanagedType.U1)] bool needToCopy)
        {
            return new ModelerHelixCurve(h, needToCopy);
        }
    
    Interval IModelerHelixCurve.GetInterval()
    {
        return GetInterval();
    }

    bool IModelerHelixCurve.GetHelixData(out Point3D axisStart, out Point3D axisEnd, out Point3D startPos, out double helixRadius, out double helixPitch, out double taperAngle, out bool rightHanded, out double startParam, out double endParam)
    {
        axisStart = default;
        axisEnd = default;
        startPos = default;
        helixRadius = default;
        helixPitch = default;
        taperAngle = default;
        rightHanded = false;
        startParam = default;
        endParam = default;
        return false;
    }

    IModelerHelixCurve IModelerHelixCurve.Extend(Interval desiredInterval)
    {
        return default;
    }

}

    internal sealed class EdgeGeometry : IEdgeGeometry
    {
        private Edge m_edge;
        /// <summary>
        /// Starts false and changes only through the EdgeFixed setter. No other member here reads
        /// it.
        /// </summary>
        private bool m_edgeFixed;

        public EdgeGeometry(Edge edge)
        {
            this.m_edge = edge;
            this.m_edgeFixed = false;
        }

        public IEdge Edge
        {
            get { return this.m_edge; }
        }

        public bool IsReversed
        {
            // U1 marshals the bool as a single byte for interop callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_edge.IsReversed; }
        }

        public bool EdgeFixed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_edgeFixed; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.m_edgeFixed = value; }
        }

        public double Tolerance
        {
            get
            {
                // Returns 0.0 when the edge has no stored precision, so an edge with a stored
                // precision of exactly 0 gives the same value.
                if (this.m_edge.HasPrecision) return this.m_edge.Precision;
                return 0.0;
            }
        }
    
    ICurve IEdgeGeometry.Curve
    {
        get { return m_edge.Curve; }
    }

}

    internal sealed class FaceEdges : ReadOnlyCollection<IEdge>, ICollection<IEdge>
    {
        private Face m_face;

        public FaceEdges(Face face)
        {
            this.m_face = face;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(IEdge edge)
        {
            // A null edge is rejected here, before its Faces list is read.
            if (edge == null)
                throw new ArgumentNullException("ICollection<IEdge>.Contains", "IEdge edge");
            // Membership is decided from the edge's side: the edge counts when its own face list
            // includes this face, and the enumerator is not consulted.
            return edge.Faces.Contains((IFace) this.m_face);
        }

        public override IEnumerator<IEdge> GetEnumerator()
        {
            return new FaceEdgesEnumerator(this.m_face);
        }

        public IEnumerator IEnumerable_GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration is routed through the generic enumerator, so both kinds of
        /// enumeration yield the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }
    }

    internal sealed class FaceLoops : ReadOnlyCollection<ILoop>, ICollection<ILoop>
    {
        private Face m_face;

        public FaceLoops(Face face)
        {
            this.m_face = face;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(ILoop loop)
        {
            if (loop == null)
                throw new ArgumentNullException("ICollection<ILoop>.Contains", "ILoop loop");
            // The casts to object force a reference comparison that bypasses any overloaded
            // equality. A loop whose Face is a different instance is not contained, even if that
            // instance is equal to this face.
            return (object) loop.Face == (object) this.m_face;
        }

        public override IEnumerator<ILoop> GetEnumerator()
        {
            return new FaceLoopsEnumerator(this.m_face);
        }

        public IEnumerator IEnumerable_GetEnumerator()
        {
            return this.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }
    }

    internal sealed class FaceGeometry : IFaceGeometry
    {
        private Face m_face;
        private bool m_extendFlag;
        private bool m_fixEdgesVertices;

        public FaceGeometry(Face face)
        {
            this.m_face = face;
            // ExtendFlag has no setter, so it stays true for the whole life of the object.
            this.m_extendFlag = true;
            this.m_fixEdgesVertices = false;
        }

        public IFace Face
        {
            get { return this.m_face; }
        }

        public bool ExtendFlag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_extendFlag; }
        }

        public bool FixEdgesVertices
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_fixEdgesVertices; }
            // Starts false and changes only when a caller sets it.
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.m_fixEdgesVertices = value; }
        }
    
    ISurface IFaceGeometry.Surface
    {
        get { return m_face.Surface; }
    }

    bool IFaceGeometry.IsReversed
    {
        // Orientation is read through Face's IFace implementation, not through a member of the
        // geometry object itself.
        get { return ((IFace)m_face).IsReversed; }
    }

}
}
}
