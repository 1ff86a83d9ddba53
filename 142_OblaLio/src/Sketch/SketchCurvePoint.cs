using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A point along a curve
    /// </summary>
    [Serializable]
    public class SketchCurvePoint : DerivedGeometryBase, IDerivedPointOnSegmentGeometry, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IHasTangent
    {
        //Returns null if the input curve is not a PointInCurve
        public static new IDerivedPointOnSegmentGeometry TryCreate(IEvaluation eval)
        {
            // Any evaluation that is not an ICurvePoint yields null, so callers can try this
            // factory before others.
            ICurvePoint curvePoint = eval as ICurvePoint;
            if (curvePoint == null) return null;

            // A segment-node point is better served by PointOnSegment; only when that declines
            // does a SketchCurvePoint wrap the point.
            var pointOnSegment = PointOnSegment.TryCreateForSegmentNode(curvePoint);
            if (pointOnSegment != null)
            {
                return pointOnSegment;
            }

            return new SketchCurvePoint(curvePoint);
        }


        #region IDerivedPointOnSegmentGeometry
        /// <summary>
        /// Returns a copy of the object with flipped direction, when the object supports this
        /// If the object does not support this, the object may return itself unchanged
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            //SketchCurvePoint does not have any frame so it can return a shallow copy
            IDerivedGeometry copy = (IDerivedGeometry)MemberwiseClone();
            // The copy shares the same moniker instance, so there is no direction to flip and the
            // result matches the original.
            return copy;
        }
        #endregion IDerivedPointOnSegmentGeometry

        #region ICopyMonikerSource
        /// <summary>
        /// Copies the IDerivedObject the same way as <see cref="M:ICopyReversible.GetReversedCopy"/> but preserving the original direction
        /// </summary>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }


        /// <summary>
        /// Returns a copy of the IDerivedObject with all monkier dependencies frozen, unless specified dependencies should unfreeze as determined by
        /// the predicate
        /// </summary>
        /// <param name="context">The context used to resolve monikers</param>
        /// <param name="freezePredicate">The predicate that determines whether specific evaluations should unfreeze</param>
        /// <returns>A new IDerivedObject with all monkier depencies frozen</returns>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            //SketchCurvePoint does not have any frame so it can return a shallow copy
            IDerivedGeometry copy = (IDerivedGeometry)MemberwiseClone();
            // The predicate and context are unused; the shallow copy keeps the same moniker as the
            // original.
            return copy;
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
        
        #endregion

        /// <summary>
        /// Constructs an IDerivedPointGeometry from an ICurvePoint
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// is thrown if <c>point == null</c>
        /// or <c>point.Moniker == null</c>
        /// </exception>
        public SketchCurvePoint( ICurvePoint point )
        {
            // Both checks are needed because every later member dereferences the moniker without a
            // null test of its own.
            Argument.IsNotNull("point", point);
            Argument.IsNotNull("point.Moniker", point.Moniker);
            this.curvePointMoniker = point.Moniker;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        SketchCurvePoint(IMoniker<ICurvePoint> curvePointMoniker)
        {
            // Used by the remapping paths, which already hold a moniker rather than an evaluation.
            Argument.IsNotNull("curvePointMoniker", curvePointMoniker);
            this.curvePointMoniker = curvePointMoniker;
        }

        /// <summary>
        /// used by XML serializer.  Call Update to initialize.
        /// </summary>
        protected SketchCurvePoint()
        {
        }

        #region IDerivedObject Members

        /// <summary>
        /// Returns an "IGeometry" for the object, registering evaluation dependencies as required.
        /// IDerivedGeometry implies the type IGeometry
        /// </summary>
        /// <param name="context">A context for registering object dependencies and for resolving monikers</param>
        /// <param name="forcePaperSpace">returns whether part or model space geometry, unless part space is needed (for example to list face extremes)</param>
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Compute the list of evaluations that this object depends on.  Used for change detection
        /// and for exact transactions.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The only determinant is the resolved curve point, so change detection follows that
            // single evaluation.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(curvePointMoniker.Resolve(context));
        }

        /// <summary>
        /// Determines whether the IDerivedObject's monikers are still resolvable. Monikers may no longer be
        /// resolvable if for example the underlying document has changed.
        /// </summary>
        /// <param name="doc">The document to resolve the monikers with</param>
        /// <returns>
        /// Returns true if the moniker still resolves.
        /// Returns false if the moniker is missing or no longer resolves
        /// </returns>
        public bool IsValid(IDocument doc)
        {
            // The parameterless constructor leaves the moniker null until deserialization fills
            // it, hence the null test.
            return curvePointMoniker != null && this.curvePointMoniker.IsResolvable(doc);
        }

        /// <summary>
        /// Determines whether the IDerivedObject's monikers are still directly resolvable. Monikers may no longer be
        /// resolvable if for example the underlying document has changed.
        /// If the object is not valid, the derived object may return a collection of survivors of the monikers in
        /// the document by calling .GetSurvivors(moniker).
        /// </summary>
        /// <param name="doc">The document to resolve the monikers with</param>
        /// <returns>
        /// Returns true if all of its monkier dependencies do resolve (strongly) or
        /// if all of its monikers do have survivors
        /// Derived objects will become invalid if some or all of its monkier dependencies do not resolve.
        /// Returns false if any of its underlyingmonikers do not resolve (alone or though survivors)
        /// </returns>
        public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors)
        {
            // we are invalid if
            // - one of our monikers is null
            // - one of the monikers was weakly resolved, and the curve did not have a surivor
            if (this.curvePointMoniker == null)
                return TryGetHelper.FailedCollection(out survivors);

            // A direct resolve means the curve point itself still exists, so no survivors are
            // needed and the survivors list is empty.
            if (curvePointMoniker.IsDirectlyResolvable(doc))
            {
                // the internal SketchCurve has been directly resolved
                // therefore this object should destroy and rebuild
                survivors = EmptyCollection<T>.Default;
                return true;
            }
            
            // try to get the survivors of the monikers
            survivors = doc.GetSurvivors(curvePointMoniker).Select(survivor => new SketchCurvePoint(survivor.ConvertToTypedMoniker<ICurvePoint>())).Cast<T>().ToArray();
            return false;
        }

        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            return IsValidOrGetSurvivors<IDerivedPointGeometry>(doc, out survivors);
        }

        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            return IsValidOrGetSurvivors<IDerivedTrimmedCurveGeometry>(doc, out survivors);
        }

        /// <summary>
        /// Return whether the object has a dependency on a given evaluation
        /// </summary>
        /// <param name="eval">The evaluation being considered to create or destroy dependencies for</param>
        /// <returns>Returns true if the item has a dependency on 'eval' or returns false if the item does not have a dependency on 'eval'</returns>
        public bool IsDependentOn(IEvaluation eval)
        {
            // Evaluations of any other type can never be a dependency.
            ICurvePoint curvePoint = eval as ICurvePoint;
            if (curvePoint == null) return false;
            return this.curvePointMoniker.ResolvesTo(curvePoint);
        }

        #endregion

        #region IDerivedGeometry Members

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Returns true, if the object has equal data relative to some other object
        /// This function can assume that 'other' is of the same type as 'this'
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            SketchCurvePoint otherSketchCurvePoint = other as SketchCurvePoint;
            if (otherSketchCurvePoint == null)
                return false;
            // Two points are equal exactly when their monikers are equal, since the moniker is the
            // only state.
            return object.Equals(this.curvePointMoniker, otherSketchCurvePoint.curvePointMoniker);
        }

        /// <summary>
        /// Computes a non-parametric "actual" geometry for a given context
        /// </summary>
        /// <param name="context">a context which determines how to resolve any object dependencies</param>
        /// <param name="forcePaperSpace">True if Paper Space should be forced.</param>
        /// <returns>The derived geometry if successful, otherwise null</returns>
        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetPointGeometryCurve(context);
        }

        /// <summary>
        /// Return a copy of this, using the new point, if this type supports it
        /// </summary>
        /// <param name="context">a context which determines how to resolve any object dependencies</param>
        /// <param name="newPoint">a point to use as the point of the point-type object</param>
        /// <returns>A copy of this using <paramref name="newPoint"/> as it's point geometry</returns>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            // A point tied to a curve cannot take an arbitrary location, so the request is ignored
            // and this instance is returned.
            return this;
        }

        /// <summary>
        /// Gets the tangent of the curve at the point if it is a curve, and (0,0,0) if the object represents a point.
        /// </summary>
        /// <param name="context">Context used to resolve for the tangent.</param>
        /// <param name="forcePaperSpace">Whether Paper Space should be forced.</param>
        /// <param name="tangent">Tangent object.</param>
        /// <returns>Returns true if tangent is nonzero, false otherwise.</returns>
        /// <exception cref="ZeroTangentDirectionException">Thrown if the underlying arc has zero radius.</exception>
        public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
        {
            ICurvePoint curvePoint = curvePointMoniker.Resolve(context);
            if (curvePoint == null)
            {
                // An unresolvable moniker reports a zero tangent and false rather than throwing.
                tangent = Direction.Zero;
                return false;
            }

            tangent = curvePoint.Tangent;
            return !tangent.IsZero;
        }
        /// <summary>
        /// Gets the projected tangent of the curve at the point if it is a curve, and (0,0,0) if the object represents a point.
        /// </summary>
        /// <param name="context">Context used to resolve for the tangent.</param>
        /// <param name="forcePaperSpace">Whether Paper Space should be forced.</param>
        /// <param name="plane">Plane used to project geometry.</param>
        /// <param name="projectedTangent">Tangent object.</param>
        /// <returns>Returns true if tangent can be computed and is nonzero, false otherwise.</returns>
        /// <exception cref="ZeroTangentDirectionException">Thrown if the underlying arc has zero radius.</exception>
        public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
        {
            projectedTangent = Direction.Zero;
            if (plane == null)
                return false;

            Direction tan = Direction.Zero;
            if (TryGetTangent(context, forcePaperSpace, out tan) && !tan.IsZero)
            {
                // Removing the plane-normal component gives the tangent as seen in the plane; a
                // tangent parallel to the normal leaves zero.
                projectedTangent = tan.RemoveComponent(plane.DirZ);
                if (projectedTangent.IsZero) //Can be zero if the curve is perpendicular to the sketch plane and hence its projected tangent is zero
                {
                    // Fallback: the parent curve projected onto the plane is used instead, but
                    // only when the projection is a line, whose direction stands in for the
                    // tangent.
                    ICurvePoint curvePoint = curvePointMoniker.Resolve(context);
                    if (curvePoint == null)
                        return false;
                    //Return the direction of the line drawn between the ends of the sketch curve.
                    ISketchCurve sketchCurve = curvePoint.Parent;
                    if (sketchCurve == null)
                        return false;
                    //Get the trimmed curve on the sketch plane and its endpoints
                    var trimmedCurve = sketchCurve.TrimmedCurve;
                    if (trimmedCurve == null)
                        return false;
                    var projectedTrimmedCurve = DerivedGeometryHelper.ProjectTrimmedCurve(trimmedCurve, plane, forcePaperSpace);
                    if (projectedTrimmedCurve == null)
                        return false;
                    // Any non-line projection makes the fallback fail.
                    ILine lineCurve = projectedTrimmedCurve.GetCurve<ILine>();
                    if (lineCurve == null)
                        return false;
                    projectedTangent = lineCurve.Direction;
                    return !projectedTangent.IsZero;
                }
                else
                    return !projectedTangent.IsZero;
            }
            else
            {
                return false;
            }
        }

        private bool TryGetPoint(IEvalContext context, out Point3D point)
        {
            ICurvePoint curveEval = curvePointMoniker.Resolve(context);
            if (curveEval == null)
            {
                // The origin is only a placeholder; callers must check the return value.
                point = Point3D.Origin;
                return false;
            }
            
            point = curveEval.Point;
            return true;
        }

        private PointGeometryCurve GetPointGeometryCurve(IEvalContext context)
        {
            Point3D point;
            if (TryGetPoint(context, out point))
            {
                return new PointGeometryCurve(point);
            }
            // Null signals an unresolved moniker to every geometry accessor that builds on this.
            return null;
        }

        /// <summary>
        /// Computes a non-parametric "actual" geometry for a given context being restricted to some arbitray plane
        /// </summary>
        /// <param name="context">a context which determines how to resolve any object dependencies</param>
        /// <param name="plane">the plane onto which to restrict the geometry</param>
        /// <param name="implicitSplineProjections">
        /// How to handle projections of implicit splines (such as arcs).
        /// If true, they're converted to splines when they would project to one.
        /// If false, rebuild is triggered (possibly preventing the projection to succeed).
        /// </param>
        /// <param name="forcePaperSpace">Ignored</param>
        /// <returns>
        /// The derived geometry projected onto the plane
        /// </returns>
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // The point is wrapped as a degenerate trimmed curve so it can be used where curve
            // geometry is expected.
            return TrimmedCurve.Create(GetPointGeometryCurve(context));
        }

        /// <summary>
        /// Computes a non-parametric "actual" geometry for a given context being restricted to some arbitrary plane
        /// </summary>
        /// <param name="context">A context which determines how to resolve any object dependencies</param>
        /// <param name="plane">A plane onto which to restrict the geometry</param>
        /// <param name="implicitSplineProjections">
        /// How to handle projections of implicit splines (such as arcs)
        /// If true, they're converted to splines when they would project to one
        /// If false, rebuild is triggered (possibly preventing the projection to succeed)
        /// </param>
        /// <param name="forcePaperSpace">
        /// True to always project onto the paper space of the part (if modal editing), otherwise projects onto the original plane
        /// (Ignored for everything but <see cref="IDerivedProjectedTrimmedCurve"/>)
        /// </param>
        /// <returns>The trimmed curve projected onto the plane</returns>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The local function runs only if the base class needs to compute the projection
            // itself.
            return base.GetProjectedGeometry(context, plane, forcePaperSpace, ProjectTransientDerivedGeometry);

            ITrimmedCurve ProjectTransientDerivedGeometry()
            {
                var curveGeometry = GetPointGeometryCurve(context);
                if (curveGeometry == null)
                    return null;

                // The point is projected orthogonally onto the plane and wrapped again as a point
                // curve.
                var pointGeometry = plane.ProjectPoint(curveGeometry.Origin).Point;
                return TrimmedCurve.Create(new PointGeometryCurve(pointGeometry));
            }
        }

        /// <summary>
        /// Determines whether the evaluation is a valid input to the derived object
        /// </summary>
        /// <param name="evaluation">the evaluation to use as a prospective input</param>
        /// <returns>True if the input is compatible with the derived object type</returns>
        public static bool IsValid(IEvaluation evaluation)
        {
            return evaluation is ICurvePoint;
        }
        #endregion

        #region Remapping
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry commonCopy;
            bool success = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out commonCopy);
            copy = commonCopy;
            return success;
        }

        //Common overload for when usage cannot be inferred between IDerivedObject and IDerivedGeometry
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The cast to object forces a reference null test, bypassing any equality operator the
            // moniker type may define.
            if ((object)curvePointMoniker == null)
                return false;

            // Backwards compatibility will just ignore the context of the remap and resolve/moniker using the "myOldContext"
            ICurvePoint oldMeOldContext = curvePointMoniker.Resolve(myOldContext);

            if (oldMeOldContext == null)
                return false;

            // Prefer a direct remap of the point; if that fails, remap the parent curve and
            // rebuild the point on it.
            var newMeNewContext = remapDelegate(oldMeOldContext) as ICurvePoint;
            if (newMeNewContext == null)
            {
                ISketchCurve oldMyCurve = oldMeOldContext.Parent;
                ISketchCurve newMyCurve = remapDelegate(oldMyCurve) as ISketchCurve;
                if (newMyCurve != null)
                {
                    //Ask the new curve to create a new point with the same evaluation
                    newMeNewContext = newMyCurve.GetCurvePoint(((ISegmentPoint)oldMeOldContext).Evaluation);
                }
            }
            if (newMeNewContext == null)
                return false;

            // The new moniker is taken against the new context so the copy resolves in the target
            // document.
            copy = new SketchCurvePoint(newMeNewContext.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry commonCopy;
            bool success = TryCreateRemappedCopy(remapDelegate, out commonCopy);
            copy = commonCopy;
            return success;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // A remapped moniker of another type is treated as failure.
            var newCurvePointMoniker = remapDelegate(curvePointMoniker) as IMoniker<ICurvePoint>;
            if (newCurvePointMoniker == null)
                return false;

            copy = new SketchCurvePoint(newCurvePointMoniker);
            return true;
        }
        #endregion


        #region IDerivedProjectedTrimmedCurve Members

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // A point is its own extreme in every direction, so the direction arguments are
            // unused.
            return TryGetPoint(context, out extremePoint);
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            Point3D point;
            if (!TryGetPoint(context, out point))
            {
                // Empty range and zero height mark the failure; they are not usable values.
                heightRange = Interval.Empty;
                defaultHeight = 0;
                return false;
            }

            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point, plane, out heightRange, out defaultHeight);
        }

        #endregion IDerivedProjectedTrimmedCurve Members

        #region Fields

        IMoniker<ICurvePoint> curvePointMoniker;

        #endregion Fields
    }
}
