using System;

using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Describes a snap point for use by snapping tools.
    /// </summary>
    public abstract class SnapInstance
    {
        /// <summary>
        /// Location of the snap; the category-only constructor leaves it at the default Point3D
        /// value until TrySetSnapPoint or a subclass sets it.
        /// </summary>
        private Point3D snapPoint;
        private double snapValue;
        private IBounded snapObject;
        private double hitDistance;
        private SnapCandidate candidate;
        /// <summary>
        /// When set, CheckWithinHitDistance measures from this point instead of the cursor passed
        /// in.
        /// </summary>
        private Point3D? adjustCursoPoint;

        #region Constructors

        /// <summary>
        /// Creates a snap instance that is a clone of another snap instance.
        /// </summary>
        /// <param name="other">Instance to clone.</param>
        protected SnapInstance(SnapInstance other)
        {
            // Member-wise copy: the snap object and candidate are shared by reference, not cloned,
            // so Equals still treats the copy as equal.
            snapPoint = other.snapPoint;
            snapValue = other.snapValue;
            snapObject = other.snapObject;
            hitDistance = other.hitDistance;
            candidate = other.candidate;
            this.Category = other.Category;
            this.adjustCursoPoint = other.adjustCursoPoint;
        }

        /// <summary>
        /// Creates a snap instance that is a clone of another snap instance
        /// and converted to the context or window.
        /// </summary>
        /// <param name="other">Instance to clone.</param>
        /// <param name="context">Context in which the instance applies.</param>
        /// <param name="toWindow">Whether to convert to a window (true) or context (false).</param>
        protected SnapInstance(SnapInstance other, IInteractionContext context, bool toWindow)
        {
            // One matrix serves both the point and any trimmed-curve or face/edge snap object, so
            // they all land in the same space.
            Matrix transform = toWindow ? context.TransformToWindow : context.TransformToContext;
            snapPoint = transform * other.snapPoint;
            snapValue = other.snapValue;
            // Evaluations are converted through the context rather than transformed by the matrix.
            IEvaluation evalObject = other.snapObject as IEvaluation;
            if (evalObject != null) //conversion will fail for evalCurves
            {
                snapObject = (toWindow ? context.ConvertToWindow(evalObject) : context.ConvertToContext(evalObject)) as IBounded;
            }
            else
            {
                // Snap objects of any other type fall through every branch and leave snapObject
                // null in the converted instance.
                ITrimmedCurve curve = other.snapObject as ITrimmedCurve;
                if (curve != null)
                {
                    snapObject = (TrimmedCurve.Create(curve, transform));
                }
                else
                {
                    SnapFaceCandidate fc = other.snapObject as SnapFaceCandidate;
                    if (fc != null)
                    {
                        snapObject = fc.CreateTransformedCopy(transform);
                    }
                    else
                    {
                        SnapEdgeCandidate ec = other.snapObject as SnapEdgeCandidate;
                        if (ec != null)
                        {
                            snapObject = ec.CreateTransformedCopy(transform);
                        }
                    }
                }
            }
            hitDistance = other.hitDistance;
            // A null candidate stays null; only a present candidate is converted with the same
            // direction as the point.
            if (other.candidate != null)
            {
                candidate = toWindow ? other.candidate.ConvertToWindow(context) : other.candidate.ConvertToContext(context);
            }
            this.Category = other.Category;
            // The adjust cursor point is copied untransformed, so it stays in the space of the
            // source instance.
            this.adjustCursoPoint = other.adjustCursoPoint;
        }

        /// <summary>
        /// Creates a snap instance with empty snap point defaulting to the given category.
        /// </summary>
        /// <param name="category">Snap category</param>
        protected SnapInstance(SnapCategory category)
        {
            // Defaults the hit distance to the length tolerance, so only a cursor that is nearly
            // on the point counts as a hit unless a subclass raises it.
            this.hitDistance = Accuracy.LengthAccuracy;
            this.Category = category;
        }

        /// <summary>
        /// Creates a snap instance defaulting to the given category.
        /// </summary>
        /// <param name="snapPoint">The snap point.</param>
        /// <param name="category">Snap category</param>
        protected SnapInstance(Point3D snapPoint, SnapCategory category)
            : this(category)
        {
            this.snapPoint = snapPoint;
        }

        #endregion

        // mostly abstract methods

        /// <summary>
        /// Renders a visual indication of this snap instance.
        /// </summary>
        /// <param name="render">Graphics object.</param>
        /// <param name="renderMode">Render mode.</param>
        public abstract void Render(IGraphics render, RenderMode renderMode);

        /// <summary>
        /// Converts this snap instance to a context in which it applies.
        /// </summary>
        /// <param name="context">Target context.</param>
        /// <returns>Converted snap instance.</returns>
        public abstract SnapInstance ConvertToContext(IInteractionContext context);

        /// <summary>
        /// Converts this snap instance to a window from a context in which it applies.
        /// </summary>
        /// <param name="context">Target window.</param>
        /// <returns>Converted snap instance.</returns>
        public abstract SnapInstance ConvertToWindow(IInteractionContext context);

        /// <summary>
        /// Gets the name of this snap instance.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Returns a clone of this snap instance.
        /// </summary>
        /// <returns>The clone.</returns>
        public abstract SnapInstance Clone();

        // non-abstract interface

        /// <summary>
        /// Gets the track along which the snap point may have been computed.
        /// </summary>
        public virtual IHasCurve IntersectionTrack
        {
            // Default track is a degenerate point curve at the snap point, which makes IsPoint
            // true unless a subclass overrides it.
            get { return new PointGeometryCurve(this.SnapPoint); }
        }

        /// <summary>
        /// Gets the location of this snap instance.
        /// </summary>
        public Point3D SnapPoint
        {
            get { return this.snapPoint; }
        }

        /// <summary>
        /// Sets the snap point to the given value.
        /// </summary>
        /// <param name="newValue">New snap point.</param>
        /// <returns>True if the snap point was moved, false otherwise.</returns>
        public virtual bool TrySetSnapPoint(Point3D newValue)
        {
            // The base always accepts the new point; overrides can return false to refuse a move.
            this.snapPoint = newValue;
            return true;
        }

        /// <summary>
        /// Gets the numerical value of this snap instance (e.g. midpoint=0.5).
        /// </summary>
        public double SnapValue
        {
            get { return this.snapValue; }
            protected set { this.snapValue = value; }
        }

        /// <summary>
        /// Gets the object in/on which this snap instance was found.
        /// </summary>
        public IBounded SnapObject
        {
            get { return this.snapObject; }
            set { this.snapObject = value; }
        }

        /// <summary>
        /// Gets or sets the snap candidate from which this snap instance is derived.
        /// </summary>
        public SnapCandidate Candidate
        {
            get { return this.candidate; }
            set { this.candidate = value; }
        }

        /// <summary>
        /// Gets the distance from the cursor needed to hit this snap instance.
        /// </summary>
        public double HitDistance
        {
            get { return this.hitDistance; }
            protected set { this.hitDistance = value; }
        }

        /// <summary>
        /// Gets or sets AdjustCursorPoint that is used to calculate whether cursor is near the
        /// snap point.
        /// </summary>
        public Point3D? AdjustCursoPoint
        {
            get { return this.adjustCursoPoint; }
            set { this.adjustCursoPoint = value; }
        }

        /// <summary>
        /// Gets whether the snap instance is optional or mandatory.
        /// </summary>
        public virtual bool IsOptional
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the DCM snap constraint corresponding to this snap point instance.
        /// </summary>
        public virtual DCMSnapConstraint DcmConstraint
        {
            get { return DCMSnapConstraint.Unsupported; }
        }

        /// <summary>
        /// Checks whether the snap point is within the hit distance of the cursor point.
        /// </summary>
        /// <param name="cursorPoint">Cursor point location.</param>
        /// <returns>True if within the hit distance, false otherwise.</returns>
        public virtual bool CheckWithinHitDistance(Point3D cursorPoint, double defaultHitDistance)
        {
            // The adjust point, when present, replaces the cursor entirely; the passed cursor
            // point is then ignored.
            cursorPoint = adjustCursoPoint.HasValue ? adjustCursoPoint.Value : cursorPoint;
            // Within range when distance minus hit distance is not a positive length, so a point
            // exactly at the hit distance, or within the length tolerance beyond it, still counts.
            return !Accuracy.LengthIsPositive((this.SnapPoint - cursorPoint).Magnitude - defaultHitDistance);
        }

        /// <summary>
        /// Gets the category of this snap instance.
        /// </summary>
        public virtual SnapCategory Category { get; protected set; }

        /// <summary>
        /// Gets whether this snap instance lies along a point geometry.
        /// </summary>
        public bool IsPoint
        {
            get
            {
                // A null track is treated as a point as well.
                if (IntersectionTrack == null || ((IHasGeometry)IntersectionTrack).IsGeometry<IPointCurve>())
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Checks whether this instance is equal to another snap instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if they are equal, false otherwise.</returns>
        public bool Equals(SnapInstance other)
        {
            if (other == null)
                return false;
            
            if (object.ReferenceEquals(this, other))
                return true;

            // Exact runtime types must match, so a subclass instance is never equal to a base-type
            // instance with the same data.
            if (other.GetType() != this.GetType())
                return false;

            // Snap object and candidate compare by reference, while the snap value compares within
            // the double tolerance.
            if (other.SnapPoint != this.SnapPoint ||
                !object.ReferenceEquals(other.SnapObject, this.SnapObject) ||
                !object.ReferenceEquals(other.Candidate, this.Candidate) ||
                !Accuracy.EqualDoubles(other.SnapValue, this.SnapValue))
            {
                return false;
            }

            // Two null tracks end the comparison as equal before the adjust cursor points are
            // checked.
            if (other.IntersectionTrack == null && this.IntersectionTrack == null)
                return true;
            
            if ((other.IntersectionTrack == null) != (this.IntersectionTrack == null))
                return false;
            
            if (this.adjustCursoPoint.HasValue != other.adjustCursoPoint.HasValue)
                return false;

            if (this.adjustCursoPoint.HasValue && this.adjustCursoPoint.Value != other.adjustCursoPoint.Value)
                return false;

            // The last test is geometric: the two tracks must have coincident forms, not be the
            // same object.
            return GeometryComparisonHelper.CoincidentForms(other.IntersectionTrack, this.IntersectionTrack);
        }

        /// <summary>
        /// Check if this snap instance equals another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if they are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            
            return Equals(obj as SnapInstance);
        }

        /// <summary>
        /// Gets the hash code for this snap instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Snap instances must not be used as hash keys; any hashing call throws.
            throw new InvalidOperationException();
        }
    }
}
