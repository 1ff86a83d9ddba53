using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using IGeometry = OblaLio.Geometry.IGeometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the intersection of two <see cref="IDerivedProjectedTrimmedCurve"/>
    /// </summary>
    /// <QualityBand>Experimental</QualityBand>
    [Serializable]
    public class IntersectionReference : DerivedGeometryBase, IDerivedProjectedTrimmedCurve
        , ICopyReversible<IDerivedObject>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IDerivedCompositeGeometry, IHasExtremes
    {
        /// <summary>
        /// The parents
        /// </summary>
        private IDerivedGeometry[] items;

        #region ICopyReversible<IDerivedGeometry> Members

        public IDerivedGeometry GetReversedCopy()
        {
            // MemberwiseClone is shallow, so the copy shares the items array with this instance.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        #endregion

        #region ICopyReversible<IDerivedObject> Members

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        #endregion

        #region ICopyFreezeable<IDerivedGeometry> Members

        /// <summary>
        /// Gets a copy of the evaluation that is frozen.
        /// </summary>
        /// <param name="context">The context in which to freeze.</param>
        /// <param name="freezePredicate">Indicates what to freeze with what data.
        /// <para>Passed in a member of this evaluation and it returns <see langword="true"/> if should get the copy
        /// with the <see cref="IEvaluation.RuntimeData"/> of the member else return <see langword="false"/> if should get the
        /// copy with the <see cref="IEvaluation.StrictData"/> of the member.</para></param>
        /// <returns>A frozen copy.</returns>
        /// <remarks>A frozen copy is one that no longer has dependence on updates to original
        /// item (that haven't been sent through resync) or component context. This is accomplished by
        /// replacing monikers with different monikers that are safe for the copy (like <see cref="AbsoluteMoniker"/>s
        /// for doc items, etc.) and removing monikers which can't be made safe (like referent monikers for resync, etc.).</remarks>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // The context and predicate are not used. The result is a shallow clone sharing the
            // items array.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        #endregion

        #region ICopyFreezeable<IDerivedObject> Members

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionReference" /> class.
        /// </summary>
        /// <param name="itemOne">The first item.</param>
        /// <param name="itemTwo">The second item.</param>
        public IntersectionReference(IDerivedGeometry itemOne, IDerivedGeometry itemTwo)
        {
            // Order matters. items[0] alone supplies GetDerivedGeometry and the extreme point, and
            // EqualData compares position by position.
            this.items = new IDerivedGeometry[] { itemOne, itemTwo };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionReference" /> class.
        /// </summary>
        /// <remarks>This constructor is used by deserialization code.</remarks>
        protected IntersectionReference()
        {
        }
        #region IDerivedObject Members
        /// <summary>
        /// Gets the resulting object of the evaluation.
        /// </summary>
        /// <param name="context">The context in which to produce the object.</param>
        /// <param name="forcePaperSpace"><c>true</c> paper space space objects should be resolved, otherwise <c>false</c>.</param>
        /// <returns>The resulting object of the evaluation.</returns>
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region IHasDeterminants Members

        /// <summary>
        /// Returns the Evaluations that determine the value of this evaluation in the given context. Determinants are evaluations that, when
        /// changed, might cause this evaluation to change.
        /// </summary>
        /// <param name="context">Context defines the particular <see cref="IDocument" />/<see cref="IDefinition" /> the evaluation is going to be
        /// performed in, used to navigate relationships between parent and child <see cref="IDocument" />s.</param>
        /// <returns>The dependencies of this evaluation in the given context.</returns>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The determinants of both items are concatenated without removing duplicates. When
            // both are empty, the shared empty collection is returned.
            ICollection<IEvaluation> item1Determinants = this.items[0].Determinants(context);
            ICollection<IEvaluation> item2Determinants = this.items[1].Determinants(context);

            List<IEvaluation> result = new List<IEvaluation>();

            if (item1Determinants.Count > 0)
            {
                result.AddRange(item1Determinants);
            }
            if (item2Determinants.Count > 0)
            {
                result.AddRange(item2Determinants);
            }

            if (result.Count > 0)
            {
                return result;
            }

            return EmptyCollection<IEvaluation>.Default;
        }

        #endregion
        #region ICheckIsValid Members

        /// <summary>
        /// Checks the validity of this object.
        /// </summary>
        /// <param name="doc">The document to use for this check.</param>
        /// <returns>True if this object is valid; otherwise, false.</returns>
        public bool IsValid(IDocument doc)
        {
            // Any null item makes the reference invalid. An empty items array would pass as valid.
            for (int i = 0; i < this.items.Length; i++)
            {
                if (this.items[i] != null)
                {
                    if (!this.items[i].IsValid(doc))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }

            return true;

        }

        #endregion

        #region IDependsOn Members

        /// <summary>
        /// Returns true if this object depends on the specified object.
        /// </summary>
        /// <param name="eval">The eval to test.</param>
        /// <returns>
        /// 	<c>true</c> if this object depends on the specified object; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDependentOn(IEvaluation eval)
        {
            for (int i = 0; i < this.items.Length; i++)
            {
                // Null items are skipped, so a partly null reference depends only on its remaining
                // items.
                if (this.items[i] != null && this.items[i].IsDependentOn(eval))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region DerivedGeometryBase Members

        /// <summary>
        /// Gets the result of the evaluation.
        /// </summary>
        /// <param name="context">The context in which to produce the object.</param>
        /// <param name="forcePaperSpace"><c>true</c> paper space space objects should be resolved, otherwise <c>false</c>.</param>
        /// <returns>The resulting geometry of the evaluation.</returns>
        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // This returns the first item's geometry, not the intersection point. The intersection
            // is produced only by GetProjectedGeometry.
            return this.items[0].GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region IEquatable<IDerivedObject> Members

        /// <summary>
        /// Returns true if this evaluation is data-equal to the specified evaluation.
        /// </summary>
        /// <param name="other">The other evaluation to compare with.</param>
        /// <returns>
        /// 	<c>true</c> if the other evaluation is data-equal to this one; otherwise, <c>false</c>.
        /// </returns>
        protected override bool EqualData(IDerivedGeometry other)
        {
            IntersectionReference that = other as IntersectionReference;
            if (that == null)
            {
                return false;
            }

            // The comparison is order-sensitive: (a, b) and (b, a) are not data-equal.
            if (this.items.Length != that.items.Length)
            {
                return false;
            }

            for (int i = 0; i < this.items.Length; i++)
            {
                if (!this.items[i].Equals(that.items[i]))
                {
                    return false;
                }
            }

            return true;

        }

        #endregion

        #region IDerivedBoundedGeometry Members

        /// <summary>
        /// Returns a projected <see cref="IBoundedSpatial"/> on the given plane as part of evaluating this Bearing evaluation.
        /// </summary>
        /// <param name="context">The context in which to render the <see cref="IBoundedSpatial"/>.</param>
        /// <param name="plane">The plane for which the evaluation should be bound and projected.</param>
        /// <param name="implicitSplineProjections">True to use implicit spline projections.</param>
        /// <returns>The evaluated <see cref="IBoundedSpatial"/>.</returns>
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// Returns an projected <see cref="ITrimmedCurve"/> on the given plane as part of evaluating this Bearing evaluation.
        /// </summary>
        /// <param name="context">The context in which to render the <see cref="IBoundedSpatial"/>.</param>
        /// <param name="plane">The plane for which the evaluation should be bound and projected.</param>
        /// <param name="implicitSplineProjections">True to use implicit spline projections.</param>
        /// <returns>The evaluated <see cref="ITrimmedCurve"/>.</returns>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {

            // The intersection is computed inside the delegate passed to the base helper.
            // implicitSplineProjections is not passed on.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, delegate()
            {
                if (this.items == null)
                {
                    return null;
                }
                if (this.items.Length < 2)
                {
                    return null;
                }

                // Both items must be projected trimmed curves, otherwise no geometry is produced.
                IDerivedProjectedTrimmedCurve firstLine = this.items[0] as IDerivedProjectedTrimmedCurve;
                IDerivedProjectedTrimmedCurve secondLine = this.items[1] as IDerivedProjectedTrimmedCurve;
                if (firstLine == null || secondLine == null)
                {
                    return null;
                }
                Point3D pointOfIntersection;
                // The two curves are intersected in the given plane. The result is wrapped as a
                // degenerate trimmed curve at that single point.
                bool intersectionFound = VirtualSharpHelper.TryGetIntersection(firstLine, secondLine, plane, context, forcePaperSpace, out pointOfIntersection);
                if (intersectionFound)
                {
                    return OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(pointOfIntersection));
                }
                return null;
            });
        }



        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>The items.</value>
        public IDerivedGeometry[] Items
        { get { return this.items; } }

        #endregion

        #region IDerivedGeometry Members

        /// <summary>
        /// Attempts to get the height range used to project this reference onto the given plane.
        /// </summary>
        /// <param name="context">The context in which to locate the objects.</param>
        /// <param name="plane">The plane for which the evaluation should be bound and projected.</param>
        /// <param name="forcePaperSpace"><c>true</c> paper space space objects should be resolved, otherwise <c>false</c>.</param>
        /// <param name="heightRange">Returns the height range.</param>
        /// <param name="defaultHeight">Returns the default height.</param>
        /// <returns>
        /// true if a height can be returned by the evaluation.
        /// </returns>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// Gets an extreme point of this object. For example, (Direction.X, Direction.Z, Direction.Positive) would return the point with the largest x coordinate, and tie break with the largest z and proceed with smallest y.
        /// </summary>
        /// <param name="context">The context to resolve and project this reference in.</param>
        /// <param name="dir1">The primary direction for the extreme point.</param>
        /// <param name="dir2">The secondary direction for the extreme point.</param>
        /// <param name="dir3">The ternary direction for the extreme point.</param>
        /// <returns>The extreme point</returns>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // The origin is assigned up front so the out value is defined on every false return.
            extremePoint = Point3D.Origin;

            if (this.items == null || this.items.Length == 0)
            {
                return false;
            }

            // Extremes come from the first item only. A first item without extremes gives false.
            IHasExtremes derivedGeometryBase = this.items[0] as IHasExtremes;
            if (derivedGeometryBase == null)
            {
                return false;
            }

            return derivedGeometryBase.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Attempts to create a remapped copy of this evaluation. A remapped copy is a copy of the evaluation with all
        /// internal monikers remapped to other monikers.
        /// </summary>
        /// <param name="myOldContext">The current context for this evaluation, which was its context when it was first created.</param>
        /// <param name="myNewContext">The new context to translate into, which should reflect as much as possible the conditions
        /// in <paramref name="myOldContext"/>.</param>
        /// <param name="remapDelegate">A delegate to define how internal monikers map to which external monikers.</param>
        /// <param name="copy">Receives the remapped copy if the evaluation was successfully remapped.</param>
        /// <returns>
        /// true if the copy was successfully remapped; otherwise, false.
        /// </returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry newCopy;
            bool succeeded = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newCopy);
            copy = newCopy;
            return succeeded;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry newCopy;
            bool succeeded = this.TryCreateRemappedCopy(remapDelegate, out newCopy);
            copy = newCopy;
            return succeeded;
        }
        #endregion

        #region ICopyRemappable<IDerivedGeometry> Members

        /// <summary>
        /// Attempts to create a remapped copy of this evaluation. A remapped copy is a copy of the evaluation with all
        /// internal monikers remapped to other monikers.
        /// </summary>
        /// <param name="myOldContext">The current context for this evaluation, which was its context when it was first created.</param>
        /// <param name="myNewContext">The new context to translate into, which should reflect as much as possible the conditions
        /// in <paramref name="myOldContext"/>.</param>
        /// <param name="remapDelegate">A delegate to define how internal monikers map to which external monikers.</param>
        /// <param name="copy">Receives the remapped copy if the evaluation was successfully remapped.</param>
        /// <returns>
        /// true if the copy was successfully remapped; otherwise, false.
        /// </returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // Both items are remapped in order, and the first failure stops the process with a
            // null copy.
            if (this.items == null || this.items.Length < 2)
            {
                return false;
            }
            IDerivedGeometry item1Copy;
            bool succeeded = (this.items[0]).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out item1Copy);
            if (!succeeded)
            {
                return false;
            }

            IDerivedGeometry item2Copy;
            succeeded = (this.items[1]).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out item2Copy);
            if (!succeeded)
            {
                return false;
            }

            // Each remapped item must still be a projected trimmed curve before a new reference is
            // built.
            IDerivedProjectedTrimmedCurve curveOne = item1Copy as IDerivedProjectedTrimmedCurve;
            if (curveOne == null)
            {
                return false;
            }

            IDerivedProjectedTrimmedCurve curveTwo = item2Copy as IDerivedProjectedTrimmedCurve;
            if (curveTwo == null)
            {
                return false;
            }

            copy = new IntersectionReference(curveOne, curveTwo);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (this.items == null || this.items.Length < 2)
            {
                return false;
            }
            IDerivedGeometry item1Copy;
            bool succeeded = (this.items[0]).TryCreateRemappedCopy(remapDelegate, out item1Copy);
            if (!succeeded)
            {
                return false;
            }

            IDerivedGeometry item2Copy;
            succeeded = (this.items[1]).TryCreateRemappedCopy(remapDelegate, out item2Copy);
            if (!succeeded)
            {
                return false;
            }

            // This overload builds the copy from any remapped geometry types, without the
            // projected-curve check of the context-based overload.
            copy = new IntersectionReference(item1Copy, item2Copy);
            return true;

        }

        #endregion
    }
}
