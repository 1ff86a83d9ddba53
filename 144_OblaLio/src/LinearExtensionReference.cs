/*
 * Wraps two derived geometries and chooses one of them by index as the reference for a linear
 * dimension's extension line, with an alignment direction that steers the projection. Evaluation,
 * validity and extreme-point queries go to the chosen item alone, while determinants, dependency
 * checks, equality and remapping involve both items in order. Projection returns the chosen item's
 * own line when it has length, and otherwise builds a planar main linear dimension from both items
 * and takes the extension line at the index. How that line is trimmed depends on the version the
 * instance was created in. Copies come from shallow cloning, from reorienting each item, or from
 * remapping both items.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class LinearExtensionReference : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IHasExtremes, ICopyReorientable<IDerivedGeometry>
    {
        /// <summary>
        /// Version stamped on instances made through the public constructor; remapped copies pass
        /// their own CreatedInVersion to the private constructor instead.
        /// </summary>
        const BuildVersion.MajorReleaseVersions CurrentVersion = (BuildVersion.MajorReleaseVersions)600;
        /// <summary>
        /// Instances whose CreatedInVersion is at or above this value get zero-length extension
        /// lines in GetProjectedGeometry; older ones get the gap-based default length or the
        /// dimension's reference interval.
        /// </summary>
        const int ExactExtensionLineVersion = 82;

        /// <summary>
        /// Holds two entries when built by the constructors that take items; the parameterless
        /// constructor leaves it null, which the moniker remap checks before indexing.
        /// </summary>
        IDerivedGeometry[] items;
        ExtensibleEnum<AlignmentDirection> alignmentDirection;
        /// <summary>
        /// Selects the item that drives evaluation and projection; IsValid reports false unless it
        /// is 0 or 1.
        /// </summary>
        int index;

        public LinearExtensionReference(IDerivedGeometry itemOne, IDerivedGeometry itemTwo, AlignmentDirection alignmentDirection, int index)
            : this(itemOne, itemTwo, alignmentDirection, index, CurrentVersion)
        {
        }

        LinearExtensionReference(IDerivedGeometry itemOne, IDerivedGeometry itemTwo, AlignmentDirection alignmentDirection, int index, BuildVersion.MajorReleaseVersions createdInVersion)
            : base(createdInVersion)
        {
            items = new[] { itemOne, itemTwo };
            this.index = index;
            this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>)alignmentDirection;
        }

        /// <summary>
        /// Used by GetOppositeCopy: keeps the base state and index of other but takes the given
        /// items and direction.
        /// </summary>
        protected LinearExtensionReference(LinearExtensionReference other, IDerivedGeometry[] items, AlignmentDirection alignmentDirection)
            : base(other)
        {
            index = other.index;
            this.items = items;
            this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>)alignmentDirection;
        }

        protected LinearExtensionReference()
        {
        }

        public IDerivedGeometry GetOppositeCopy()
        {
            // Items that can be reoriented are replaced by their opposite copies, others are
            // shared as they are; the direction is passed through ReverseAlignmentDirection.
            var oppositeItems = new List<IDerivedGeometry>();
            foreach (IDerivedGeometry item in items)
            {
                var reorientable = item as ICopyReorientable<IDerivedGeometry>;
                oppositeItems.Add(reorientable != null ? reorientable.GetOppositeCopy() : item);
            }
            return new LinearExtensionReference(this, oppositeItems.ToArray(), ReverseAlignmentDirection((AlignmentDirection)alignmentDirection));
        }

        public IDerivedGeometry GetReversedCopy()
        {
            // MemberwiseClone is shallow, so the result shares this instance's items array and
            // compares equal to it.
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Also a shallow clone; context and freezePredicate are not used, so the items are not
            // frozen.
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Determinants of the first item come before those of the second and duplicates are
            // kept; when both are empty the shared empty collection is returned rather than a new
            // list.
            ICollection<IEvaluation> firstDeterminants = ((IHasDeterminants)items[0]).Determinants(context);
            ICollection<IEvaluation> secondDeterminants = ((IHasDeterminants)items[1]).Determinants(context);

            var determinants = new List<IEvaluation>();
            if (firstDeterminants.Count > 0)
                determinants.AddRange(firstDeterminants);
            if (secondDeterminants.Count > 0)
                determinants.AddRange(secondDeterminants);

            if (determinants.Count > 0)
                return determinants;
            return EmptyCollection<IEvaluation>.Default;
        }

        public bool IsValid(IDocument doc)
        {
            // An alignment value outside the known enum makes the reference invalid here and
            // yields null from both evaluation paths.
            if (alignmentDirection.HasUnknownValue)
                return false;
            // Only the selected item is checked; the other item's validity does not affect the
            // result.
            return (index == 1 || index == 0) && ((ICheckIsValid)items[index]).IsValid(doc);
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return ((IHasDeterminants)items[0]).IsDependentOn(eval) || ((IHasDeterminants)items[1]).IsDependentOn(eval);
        }

        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (alignmentDirection.HasUnknownValue)
                return null;
            // The alignment direction does not change this result: the chosen item's geometry is
            // returned as it is.
            return items[index].GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            var otherReference = other as LinearExtensionReference;
            if (otherReference == null)
                return false;

            // Items are compared by position, so a reference with the two items swapped is not
            // equal even with the same index.
            return ((IEquatable<IDerivedGeometry>)items[0]).Equals(otherReference.items[0]) &&
                   ((IEquatable<IDerivedGeometry>)items[1]).Equals(otherReference.items[1]) &&
                   alignmentDirection == otherReference.alignmentDirection &&
                   index == otherReference.index;
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The implicitSplineProjections argument is not used; the chosen item is always
            // projected with true.
            return base.GetProjectedGeometry(context, plane, forcePaperSpace, () =>
            {
                bool? alignsVertically = null;
                if (alignmentDirection.HasUnknownValue)
                    return null;
                // Horizontal maps to true and Vertical to false; any other known direction leaves
                // null, which skips the degenerate-point case and lets the dimension helper choose
                // the orientation.
                if (alignmentDirection == (ExtensibleEnum<AlignmentDirection>)AlignmentDirection.Horizontal)
                    alignsVertically = true;
                if (alignmentDirection == (ExtensibleEnum<AlignmentDirection>)AlignmentDirection.Vertical)
                    alignsVertically = false;

                // For example, an ExtensionLineGap of 2 gives a default length of 0.2.
                double defaultLength = ((IUserDetailSettings)DetailSettingsHelper.GetSettings(context)).ExtensionLineGap / 10d;

                var projectedItem = items[index] as IDerivedProjectedTrimmedCurve;
                if (projectedItem == null)
                    return null;

                bool exactExtensionLine = (int)CreatedInVersion >= ExactExtensionLineVersion;

                ITrimmedCurve itemCurve = projectedItem.GetProjectedGeometry(context, plane, true, forcePaperSpace);
                if (itemCurve != null && (itemCurve.IsGeometry<ILine>() || itemCurve.IsGeometry<IPointCurve>()))
                {
                    // A line or point curve with distinct ends is already usable and is returned
                    // unchanged.
                    if (itemCurve.StartPoint != itemCurve.EndPoint)
                        return itemCurve;
                    // A degenerate curve (start equals end) becomes a line from that point along
                    // the plane's DirY for Horizontal or DirX for Vertical, of length 0 in exact
                    // versions or defaultLength otherwise; with no known direction it falls
                    // through to the dimension path.
                    if (alignsVertically.HasValue)
                    {
                        var lineDirection = alignsVertically.Value ? plane.DirY : plane.DirX;
                        var pointLength = exactExtensionLine ? 0d : defaultLength;
                        return new TrimmedCurve(new Line(itemCurve.StartPoint, lineDirection), new Interval(0d, pointLength));
                    }
                }

                ITrimmedCurve[] extensionCurves;
                // Builds the main dimension from both items with identity transforms so that the
                // extension line at index can be read from it; extensionCurves is not used
                // afterwards.
                ILinearDimensionGeometry dimensionGeometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(
                    (IDerivedBoundedGeometry)(items[0] as IDerivedProjectedTrimmedCurve),
                    (IDerivedBoundedGeometry)(items[1] as IDerivedProjectedTrimmedCurve),
                    Matrix.Identity, Matrix.Identity, null, null, false, false, plane, alignsVertically, null,
                    context, CreatedInVersion, forcePaperSpace, false, false, out extensionCurves);
                if (dimensionGeometry == null || !((IDimensionGeometryData)dimensionGeometry).IsValid)
                    return null;

                // Exact versions return the extension line trimmed to a zero-length interval at
                // its parameter start.
                if (exactExtensionLine)
                {
                    ICurve extensionLine = ((IHasExtensionGeometry)dimensionGeometry).GetExtensionLine(index);
                    if (extensionLine == null)
                        return null;
                    return new TrimmedCurve(extensionLine, new Interval(0d, 0d));
                }

                Interval referenceInterval = ((IHasExtensionGeometry)dimensionGeometry).GetExtensionReferenceInterval(index);
                ICurve line = ((IHasExtensionGeometry)dimensionGeometry).GetExtensionLine(index);
                if (line == null)
                    return null;
                // A zero reference interval falls back to the default length; with a gap of 2 the
                // result spans the line from 0 to 0.2.
                if (referenceInterval.IsZero)
                    return new TrimmedCurve(line, new Interval(0d, defaultLength));
                return new TrimmedCurve(line, referenceInterval);
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // extremePoint is set before the type check so it holds the origin whenever the chosen
            // item has no extremes and false is returned.
            extremePoint = Point3D.Origin;
            var hasExtremes = items[index] as IHasExtremes;
            if (hasExtremes == null)
                return false;
            return hasExtremes.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geometryCopy;
            // Forwards to the IDerivedGeometry overload and hands its copy back through the
            // broader interface.
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geometryCopy);
            copy = geometryCopy;
            return result;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IDerivedGeometry firstCopy;
            // items[0] is remapped before items[1], and the first failure returns false with copy
            // left null.
            if (!((ICopyRemappable<IDerivedGeometry>)items[0]).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out firstCopy))
                return false;
            IDerivedGeometry secondCopy;
            if (!((ICopyRemappable<IDerivedGeometry>)items[1]).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out secondCopy))
                return false;

            // Both remapped copies must still be projected trimmed curves, or no copy is made.
            var firstCurve = firstCopy as IDerivedProjectedTrimmedCurve;
            if (firstCurve == null)
                return false;
            var secondCurve = secondCopy as IDerivedProjectedTrimmedCurve;
            if (secondCurve == null)
                return false;

            // The private constructor keeps CreatedInVersion, so the copy keeps the same
            // extension-line trimming rules as this instance.
            copy = new LinearExtensionReference(firstCurve, secondCurve, (AlignmentDirection)alignmentDirection, index, CreatedInVersion);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geometryCopy;
            bool result = TryCreateRemappedCopy(remapDelegate, out geometryCopy);
            copy = geometryCopy;
            return result;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // Guards an instance whose items array was never set or holds fewer than two entries.
            if (items == null || items.Length < 2)
                return false;

            IDerivedGeometry firstCopy;
            if (!((ICopyRemappable<IDerivedGeometry>)items[0]).TryCreateRemappedCopy(remapDelegate, out firstCopy))
                return false;
            IDerivedGeometry secondCopy;
            if (!((ICopyRemappable<IDerivedGeometry>)items[1]).TryCreateRemappedCopy(remapDelegate, out secondCopy))
                return false;

            var firstCurve = firstCopy as IDerivedProjectedTrimmedCurve;
            if (firstCurve == null)
                return false;
            var secondCurve = secondCopy as IDerivedProjectedTrimmedCurve;
            if (secondCurve == null)
                return false;

            copy = new LinearExtensionReference(firstCurve, secondCurve, (AlignmentDirection)alignmentDirection, index, CreatedInVersion);
            return true;
        }
    }
}
