using System;
using OblaLio.UserInterface.Snap;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the current "Snap" state.
    /// </summary>
    public struct SnapInfo
    {
        readonly ITrimmedCurve trimmedCurve;
        readonly SnapCandidate candidate;
        readonly double hitDistance;
        readonly Point3D? sketchAnchorPoint;

        /// <summary>
        /// Current snap epsilon
        /// </summary>
        public static int SnapEpsilon { get { return UserSettings.Default.SnapSettings.SnapPixels; } }

        /// <summary>
        /// Constructor for SnapInfo
        /// </summary>
        public SnapInfo(ITrimmedCurve trimmedCurve, SnapCandidate candidate, Point3D? sketchAnchorPoint, double hitDistance, SnapSettings snapSettings)
        {
            this.trimmedCurve = trimmedCurve;
            this.candidate = candidate;
            this.hitDistance = hitDistance;
            this.sketchAnchorPoint = sketchAnchorPoint;

            this.snapSettings = snapSettings;

            // Following must be set by callers
            cursorRay = null;
            referenceObject = null;
            referenceValue = 0;
            referenceAxis = null;
            referenceFace = null;
            // Defaults to a default BoxUV, while the converting constructor uses BoxUV.Empty when
            // there is no plane.
            referencePlaneExtents = new BoxUV();
            referencePlane = null;
        }

        // construct a SnapInfo translated to the given context
        SnapInfo(SnapInfo other, IInteractionContext context, bool toWindow) : this()
        {
            // The same matrix is applied to every geometric member, so the copy is entirely in
            // window space or entirely in context space.
            Matrix m = toWindow ? context.TransformToWindow : context.TransformToContext;

            if (other.cursorRay != null)
                cursorRay = other.cursorRay.CreateTransformedCopy(m);
            if (other.referenceObject != null)
                referenceObject = toWindow ? context.ConvertToWindow(other.referenceObject) : context.ConvertToContext(other.referenceObject);
            // The scalar reference value and the hit distance are scaled by the matrix's scalar
            // product, not copied.
            referenceValue = m * other.referenceValue;
            if (other.referenceAxis != null)
                referenceAxis = other.referenceAxis.CreateTransformedCopy(m);
            if (other.referenceFace != null)
                referenceFace = other.referenceFace.CreateTransformedCopy(m);

            // the reference plane is being constrained to
            if (other.referencePlane != null)
            {
                referencePlane = other.referencePlane.CreateTransformedCopy(m);
                // The extents are carried by mapping two opposite UV corners to model points,
                // transforming them, and projecting them back onto the transformed plane. This
                // stays correct even when the plane's parameterization changes under the
                // transform.
                Point3D o = m * other.referencePlane.Evaluate(other.referencePlaneExtents[0, 0]).Point;
                Point3D p = m * other.referencePlane.Evaluate(other.referencePlaneExtents[1, 1]).Point;
                referencePlaneExtents = new BoxUV(referencePlane.ProjectPoint(o).Param, referencePlane.ProjectPoint(p).Param);
            }
            else
                referencePlaneExtents = BoxUV.Empty;

            hitDistance = m * other.hitDistance;
            // A null anchor stays null; otherwise only its value is transformed.
            sketchAnchorPoint = other.sketchAnchorPoint.HasValue ? m * other.sketchAnchorPoint.Value : default(Point3D?);
            candidate = other.candidate != null ? (toWindow ? other.candidate.ConvertToWindow(context) : other.candidate.ConvertToContext(context)) : null;

            if (other.trimmedCurve != null)
                trimmedCurve = Geometry.TrimmedCurve.Create(other.trimmedCurve, m);

            // The settings are shared unchanged, since they do not depend on coordinate space.
            snapSettings = other.snapSettings;
        }

        /// <summary>
        /// The snap settings used when calculating this SnapInfo object
        /// </summary>
        public SnapSettings SnapSettings { get { return snapSettings; } }
        readonly SnapSettings snapSettings;

        /// <summary>
        /// The ray from the screen point where the cursor is 
        /// </summary>
        public ILine CursorRay
        {
            set { cursorRay = value; }
            get { return cursorRay; }
        }
        ILine cursorRay;

        /// <summary>
        /// The candidate that this SnapInfo found, which may be null
        /// </summary>
        public SnapCandidate Candidate { get { return candidate; } }

        /// <summary>
        /// The plane being referenced for this snap, when constraining
        /// to original plane, or null otherwise
        /// </summary>
        public IPlane ReferencePlane
        {
            get { return referencePlane; }
            set { referencePlane = value; }
        }
        IPlane referencePlane;

        /// <summary>
        /// The extents in UV space for the reference plane when ReferencePlane != null
        /// </summary>
        public BoxUV ReferencePlaneExtents
        {
            get { return referencePlaneExtents; }
            set { referencePlaneExtents = value; }
        }
        BoxUV referencePlaneExtents;

        /// <summary>
        /// When not null, the reference face being referenced for the snap, otherwise null
        /// </summary>
        public SnapFaceCandidate ReferenceFace
        {
            get { return referenceFace; }
            set { referenceFace = value; }
        }
        SnapFaceCandidate referenceFace;

        /// <summary>
        /// When not null, the axis being referenced for the snap, otherwise null
        /// </summary>
        public ILine ReferenceAxis
        {
            get { return referenceAxis; }
            set { referenceAxis = value; }
        }
        ILine referenceAxis;

        /// <summary>
        /// Used to hold the X or Y value to work in when snapping to a planar object 
        /// not in the plane or when the snapping in one direction along an axis
        /// </summary>
        public double ReferenceValue
        {
            get { return referenceValue; }
            set { referenceValue = value; }
        }
        double referenceValue;

        /// <summary>
        /// Container thing we're snapping within
        /// </summary>
        public IEvaluation ReferenceObject
        {
            set { referenceObject = value; }
            get { return referenceObject; }
        }
        IEvaluation referenceObject;

        /// <summary>
        /// Trimmed curve we're snapping on
        /// </summary>
        public ITrimmedCurve TrimmedCurve { get { return trimmedCurve; } }

        /// <summary>
        /// The hit distance, valid for the Vertex snap candidate
        /// </summary>
        public double HitDistance { get { return hitDistance; } }

        /// <summary>
        /// Point to anchor on the active sketch--usually the current cursor position
        /// </summary>
        public Point3D? SketchAnchorPoint { get { return sketchAnchorPoint; } }

        /// <summary>
        /// Convert this SnapInfo into context space
        /// </summary>
        public SnapInfo ConvertToContext(IInteractionContext context)
        {
            // Returns a new value and leaves this struct unchanged. Converting to context and then
            // back to window should round-trip the geometry.
            return new SnapInfo(this, context, false);
        }

        /// <summary>
        /// Convert this SnapInfo into window space
        /// </summary>
        public SnapInfo ConvertToWindow(IInteractionContext context)
        {
            return new SnapInfo(this, context, true);
        }
    }
}
