/*
 * Works out which dimension types a pick can take, rebinds existing dimensions to newly picked
 * geometry, and builds new diameter, radial, angular and arc-length dimensions from plain points.
 * ChangeDimensionReferences and ChangeAlignedDimensionReferences turn each picked geometric into a
 * derived curve, then pick a per-type routine from the interfaces the dimension implements. Each
 * routine saves the computed geometry and the text position, writes the new items, calls Update,
 * recomputes and compares. It then either keeps the change and rewrites the "<>" placeholders in
 * the dimension's notes, or writes the old items back. The create methods check their input
 * points, build free geometry on the plane of the parent's frame and pass it to the planar
 * creation helpers.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Returns the types a single pick could carry. Closed or periodic curves get Diameter and
        /// Radial. Projected geometry that is not a trimmed curve, or is a NURBS curve, gets
        /// Length. A curve derived from a circular-pattern line segment gets an empty collection,
        /// and so does any other trimmed curve. The geometry is judged after projection onto the
        /// presentation plane, so forcePaperSpace can change the outcome.
        /// </summary>
        public static ICollection<DimType> DetermineDimensionTypeCandidates(DerivedGeometryPickResult first, IPlane presentationSpacePlane, bool forcePaperSpace)
        {
            IBoundedSpatial geometry = first.GetPresentationProjectedGeometry(presentationSpacePlane, forcePaperSpace);
            // Checked on the dimension-space curve, not on the projection, so a pattern line is
            // rejected whatever its projected shape.
            if (first.DimensionSpaceDerivedCurve is LineSegmentOfCircularPattern)
            {
                return EmptyCollection<DimType>.Default;
            }
            // Projected geometry that is not a trimmed curve can only be measured as a length.
            ITrimmedCurve geomTc = geometry as ITrimmedCurve;
            if (geomTc == null)
            {
                return OblaLio.Collections.CollectionHelper.Create<DimType>(DimType.Length);
            }
            // This test runs before the closed check, so a NURBS curve is offered only Length even
            // when it is closed.
            if (geomTc.Parameterization.Type == ParamType.NURBS)
            {
                return OblaLio.Collections.CollectionHelper.Create<DimType>(DimType.Length);
            }
            // A curve counts as closed only when its start and end points coincide and its midpoint lies elsewhere.
            bool isClosedCurve = (geomTc.EndPoint == geomTc.StartPoint) && (geomTc.StartPoint != geomTc.MidPoint);
            // Example: a full circle has its start equal to its end and a distinct midpoint, so it
            // is closed. A periodic parameterization trimmed to an arc is not closed but still
            // passes this test. Both branches return the same pair, so in effect any periodic or
            // closed curve yields Diameter and Radial.
            if (geomTc.Parameterization.IsPeriodic && !isClosedCurve)
            {
                return OblaLio.Collections.CollectionHelper.Create<DimType>(DimType.Diameter, DimType.Radial);
            }
            if (isClosedCurve)
            {
                return OblaLio.Collections.CollectionHelper.Create<DimType>(DimType.Diameter, DimType.Radial);
            }
            // Open, non-periodic, non-NURBS trimmed curves reach here and get no candidates.
            return EmptyCollection<DimType>.Default;
        }

        /// <summary>
        /// Builds the cross product of both pick sets. For every first pick and every second pick
        /// it asks DetermineDimensionTypeCandidates for the types that fit that pair, and adds one
        /// entry per type. Example: 2 first picks, 3 second picks and 2 types per pair give 12
        /// entries, ordered by first pick, then second pick, then type. A pair with no candidate
        /// types adds nothing, and an empty input set gives an empty result.
        /// </summary>
        public static ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> DetermineAllDimensionTypesFromPickSets(ICollection<DerivedGeometryPickResult> firstPickCollection, ICollection<DerivedGeometryPickResult> secondPickCollection, IPlane plane)
        {
            LazyList<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> dimensionTypes = new LazyList<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>();
            foreach (DerivedGeometryPickResult first in firstPickCollection)
            {
                foreach (DerivedGeometryPickResult second in secondPickCollection)
                {
                    ICollection<DimType> dimTypesForPair = DetermineDimensionTypeCandidates(first, second, plane);
                    // One pair object is shared by all entries for the same two picks.
                    Pair<DerivedGeometryPickResult, DerivedGeometryPickResult> pickPair = new Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>(first, second);
                    foreach (DimType type in dimTypesForPair)
                    {
                        dimensionTypes.Add(new Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>(type, pickPair));
                    }
                }
            }
            return dimensionTypes.List;
        }
        #region Change References
        /// <summary>
        /// Turns a picked geometric into the derived curve kind that suits the dimension's type. It
        /// tries candidates in order and keeps the first one that TryCreate builds and
        /// CanProjectDerivedGeometry accepts for the presentation plane. Arc-length dimensions
        /// accept only a curve of a segment. Diameter/radial dimensions try a circle, then a curve
        /// point. All other types try an axis first, then a circle, then a curve point. Null means
        /// no candidate fit.
        /// </summary>
        private static IDerivedProjectedTrimmedCurve CreateDerivedProjectedTrimmedCurveFromGeometric(IGeometric geometric, IDimensionPresentation dimPresentation, bool forcePaperSpace)
        {
            IDerivedProjectedTrimmedCurve derivedGeom = null;
            IDimension dimension = dimPresentation.Dimension;
            // Arc-length returns inside this branch on both outcomes, so it never reaches the
            // circle or point candidates.
            if (dimension is IArcLengthDimension)
            {
                derivedGeom = CurveOfSegment.TryCreate(geometric);
                if ((derivedGeom != null) && CanProjectDerivedGeometry(derivedGeom, geometric.Context, dimPresentation.Plane, forcePaperSpace))
                {
                    return derivedGeom;
                }
                return null;
            }
            else if (!(dimension is IDiaRadDimension))
            {
                derivedGeom = AxisOfGeometric.TryCreate(geometric);
                if ((derivedGeom != null) && CanProjectDerivedGeometry(derivedGeom, geometric.Context, dimPresentation.Plane, forcePaperSpace))
                {
                    return derivedGeom;
                }
            }

            derivedGeom = CircleOfCircle.TryCreate(geometric);
            if ((derivedGeom != null) && CanProjectDerivedGeometry(derivedGeom, geometric.Context, dimPresentation.Plane, forcePaperSpace))
            {
                return derivedGeom;
            }

            // Last fallback, reached by every non-arc-length type when the earlier candidates fail
            // or cannot be projected.
            derivedGeom = SketchCurvePoint.TryCreate(geometric);
            if ((derivedGeom != null) && CanProjectDerivedGeometry(derivedGeom, geometric.Context, dimPresentation.Plane, forcePaperSpace))
            {
                return derivedGeom;
            }

            return null;
        }

        /// <summary>
        /// Replaces ItemA of an arc-length dimension. The change is kept only if the recomputed
        /// geometry is still valid and its comparison with the original ranks at or below
        /// InVicinity; otherwise the old ItemA is written back. Returns false when the current
        /// geometry is missing or invalid (nothing is touched) or when the change was reverted.
        /// Returns true when the change was kept, and also when derivedGeomA is null, since nothing
        /// was then assigned.
        /// </summary>
        private static bool TryChangeArcLengthDimensionReferences(IArcLengthDimension arcLengthDim, IDerivedProjectedTrimmedCurve derivedGeomA, IDimensionPresentation dimPresentation)
        {
            // Saved before any change; it is the baseline for the comparison below.
            IArcLengthDimensionGeometry original = dimPresentation.CalculateGeometry() as IArcLengthDimensionGeometry;
            if (original == null) return false;
            if (original.IsValid == false) return false;
            // Saved so the text can be put back if Update moves it.
            Point3D origTextPosition = dimPresentation.TextPosition;
            bool isValid = false;
            IDerivedGeometry oldItemA = null;
            if (derivedGeomA != null)
            {
                oldItemA = arcLengthDim.ItemA;
                arcLengthDim.ItemA = derivedGeomA;
                isValid = true;
            }
            // Set to true when the new reference has to be rolled back because the geometry became
            // invalid or changed too much. It drives both the restore below and the inverted
            // return value.
            bool tryReplacedDimensionSuccessful = false;
            if (isValid)
            {
                // Update runs before recomputing so the comparison sees the new reference.
                dimPresentation.Update();
                IArcLengthDimensionGeometry current = dimPresentation.CalculateGeometry() as IArcLengthDimensionGeometry;

                // A reference that yields no geometry or invalid geometry is rejected at once; in
                // that case the text position is not reset.
                if (current == null ||
                    (current != null && current.IsValid == false))
                {
                    if (isValid)
                    {
                        tryReplacedDimensionSuccessful = true;
                    }
                }
                else
                {
                    // Update can move the text. It is put back at the saved spot and refreshed, so
                    // a kept change leaves the text where it was.
                    if (dimPresentation.TextPosition != origTextPosition)
                    {
                        dimPresentation.TextPosition = origTextPosition;
                        dimPresentation.Update();
                    }

                    // current was computed before the text was restored, so the comparison
                    // reflects only the reference change. Any result ranked above InVicinity
                    // triggers rollback.
                    if (current.CompareTo(original) > GeometryComparison.InVicinity)
                    {
                        if (isValid)
                        {
                            tryReplacedDimensionSuccessful = true;
                        }
                    }
                }
                // Only a kept change rewrites the notes: each note's "<>" placeholder is swapped
                // for an embedded reference to this dimension.
                if (!tryReplacedDimensionSuccessful)
                {
                    foreach (INote noteToUpdate in dimPresentation.Notes)
                    {
                        TryReplaceAutoCADValueRefWithOblaLioValueRef(noteToUpdate, arcLengthDim);
                    }
                }
            }

            // Rollback restores only the item; the presentation is not updated again after this
            // write.
            if (tryReplacedDimensionSuccessful)
            {
                arcLengthDim.ItemA = oldItemA;
            }

            // True means the new reference stayed in place.
            return !tryReplacedDimensionSuccessful;
        }

        /// <summary>
        /// Same flow as the arc-length routine, applied to ItemA of a diameter or radial dimension:
        /// save, assign, Update, recompute, restore the text, compare against the InVicinity
        /// threshold, then either rewrite the notes or put the old ItemA back. The return value
        /// follows the same rules, including true when derivedGeomA is null.
        /// </summary>
        private static bool TryChangeDiaRadDimensionReferences(IDiaRadDimension diaRadDimension, IDerivedProjectedTrimmedCurve derivedGeomA, IDimensionPresentation dimPresentation)
        {
            IDiaRadDimensionGeometry original = dimPresentation.CalculateGeometry() as IDiaRadDimensionGeometry;
            if (original == null) return false;
            if (original.IsValid == false) return false;
            Point3D origTextPosition = dimPresentation.TextPosition;
            bool isValid = false;
            IDerivedGeometry oldItemA = null;
            if (derivedGeomA != null)
            {
                oldItemA = diaRadDimension.ItemA;
                diaRadDimension.ItemA = derivedGeomA;
                isValid = true;
            }
            bool tryReplacedDimensionSuccessful = false;
            if (isValid)
            {
                dimPresentation.Update();
                IDiaRadDimensionGeometry current = dimPresentation.CalculateGeometry() as IDiaRadDimensionGeometry;

                if (current == null ||
                    (current != null && current.IsValid == false))
                {
                    if (isValid)
                    {
                        tryReplacedDimensionSuccessful = true;
                    }
                }
                else
                {
                    if (dimPresentation.TextPosition != origTextPosition)
                    {
                        dimPresentation.TextPosition = origTextPosition;
                        dimPresentation.Update();
                    }

                    // Same InVicinity threshold as for arc length. The length, two-pick and
                    // angular routines instead roll back on any result other than None.
                    if (current.CompareTo(original) > GeometryComparison.InVicinity)
                    {
                        if (isValid)
                        {
                            tryReplacedDimensionSuccessful = true;
                        }
                    }
                }
                if (!tryReplacedDimensionSuccessful)
                {
                    foreach (INote noteToUpdate in dimPresentation.Notes)
                    {
                        TryReplaceAutoCADValueRefWithOblaLioValueRef(noteToUpdate, diaRadDimension);
                    }
                }
            }

            if (tryReplacedDimensionSuccessful)
            {
                diaRadDimension.ItemA = oldItemA;
            }

            return !tryReplacedDimensionSuccessful;
        }

        /// <summary>
        /// Captures the current linear geometry and text position, then runs the shared overload.
        /// If that geometry is missing or invalid, the overload returns false before any change.
        /// </summary>
        private static bool TryChangeLengthDimensionReferences(ILengthDimension lengthDim, IDerivedProjectedTrimmedCurve derivedGeomA, IDimensionPresentation dimPresentation)
        {
            ILinearDimensionGeometry original = dimPresentation.CalculateGeometry() as ILinearDimensionGeometry;
            Point3D origTextPosition = dimPresentation.TextPosition;
            return TryChangeLengthDimensionReferences(lengthDim, original, origTextPosition, derivedGeomA, dimPresentation);
        }

        /// <summary>
        /// Core of the length change. It takes the baseline as arguments so that a caller can
        /// capture it earlier, before the dimension's definition is replaced. It assigns ItemOne,
        /// updates, restores the text position if it moved, and keeps the change only when the
        /// recomputed geometry compares as None against originalLinGeom. Otherwise ItemOne is
        /// written back and false is returned. A null derivedGeomA leaves the dimension untouched
        /// and returns true.
        /// </summary>
        private static bool TryChangeLengthDimensionReferences(ILengthDimension lengthDim, ILinearDimensionGeometry originalLinGeom, Point3D originalPosition, IDerivedProjectedTrimmedCurve derivedGeomA, IDimensionPresentation dimPresentation)
        {
            if (originalLinGeom == null) return false;
            if (originalLinGeom.IsValid == false) return false;
            bool isValid = false;
            IDerivedGeometry oldItemOne = null;
            if (derivedGeomA != null)
            {
                oldItemOne = lengthDim.ItemOne;
                lengthDim.ItemOne = derivedGeomA;
                isValid = true;
            }
            bool tryReplacedDimensionSuccessful = false;
            if (isValid)
            {
                dimPresentation.Update();
                ILinearDimensionGeometry current = dimPresentation.CalculateGeometry() as ILinearDimensionGeometry;

                if (current == null ||
                    (current != null && current.IsValid == false))
                {
                    if (isValid)
                    {
                        tryReplacedDimensionSuccessful = true;
                    }
                }
                else
                {
                    if (dimPresentation.TextPosition != originalPosition)
                    {
                        dimPresentation.TextPosition = originalPosition;
                        dimPresentation.Update();
                    }

                    // Unlike arc length and dia/rad, any comparison result other than None rolls
                    // the change back.
                    if (current.CompareTo(originalLinGeom) != GeometryComparison.None)
                    {
                        if (isValid)
                        {
                            tryReplacedDimensionSuccessful = true;
                        }
                    }
                }
                if (!tryReplacedDimensionSuccessful)
                {
                    foreach (INote noteToUpdate in dimPresentation.Notes)
                    {
                        TryReplaceAutoCADValueRefWithOblaLioValueRef(noteToUpdate, lengthDim);
                    }
                }
            }

            if (tryReplacedDimensionSuccessful)
            {
                lengthDim.ItemOne = oldItemOne;
            }

            return !tryReplacedDimensionSuccessful;
        }

        /// <summary>
        /// Replaces ItemA, ItemB or both of an angular dimension, together with the BitA/BitB
        /// flags. Everything is kept only if the recomputed geometry is valid and compares as None
        /// against the original. When both references are given, DetermineAngularDimensionData
        /// decides their order and the bit values from the projected curves. On rollback, the
        /// assigned items and both original bits are written back.
        /// </summary>
        private static bool TryChangeAngularReferences(IAngularDimension angDim, IDerivedProjectedTrimmedCurve derivedGeomA, IDerivedProjectedTrimmedCurve derivedGeomB, IDimensionPresentation dimPresentation)
        {
            IAngularDimensionGeometry original = dimPresentation.CalculateGeometry() as IAngularDimensionGeometry;
            if (original == null) return false;
            if (original.IsValid == false) return false;
            Point3D origTextPosition = dimPresentation.TextPosition;
            bool isValidA = false;
            bool isValidB = false;
            IDerivedGeometry oldItemA = null;
            IDerivedGeometry oldItemB = null;
            // on construct we need to allow for unconstrained newly pasted to have use BitA/B for calculations
            bool useBitA = angDim.BitA;
            bool useBitB = angDim.BitB;
            // These copies stay fixed for rollback, while useBitA/useBitB may be overwritten by
            // the order check below.
            bool origBitA = angDim.BitA;
            bool origBitB = angDim.BitB;

            // if both are to be set we need to check for a pasted on construct
            // A pasted construct A/B order may be opposite of original
            if (derivedGeomA != null && derivedGeomB != null)
            {
                IDerivedProjectedTrimmedCurve modA = derivedGeomA;
                IDerivedProjectedTrimmedCurve modB = derivedGeomB;

                // Both curves are projected onto the presentation plane, so the order test works
                // in the plane the dimension is drawn in.
                OblaLio.Geometry.ITrimmedCurve modAGeom = modA.GetProjectedGeometry(angDim.Context, dimPresentation.Plane, true, false);
                OblaLio.Geometry.ITrimmedCurve modBGeom = modB.GetProjectedGeometry(angDim.Context, dimPresentation.Plane, true, false);

                bool isReversed;
                Point3D pt;
                // The saved text position is an input here. A false result returns before any item
                // is assigned, so the dimension stays unchanged.
                if (!DetermineAngularDimensionData(dimPresentation.Plane, Point3D.Origin, Point3D.Origin, modAGeom, modBGeom, false, origTextPosition, out isReversed, out useBitA, out useBitB, out pt))
                    return false;

                if (isReversed)
                {
                    // Switch eval references
                    derivedGeomA = modB;
                    derivedGeomB = modA;
                }
                else
                {
                    derivedGeomA = modA;
                    derivedGeomB = modB;
                }
            }

            // From here on, a null reference keeps its current item and only the non-null ones are
            // assigned.
            if (derivedGeomA != null)
            {
                oldItemA = angDim.ItemA;
                angDim.ItemA = derivedGeomA;
                isValidA = true;
            }
            if (derivedGeomB != null)
            {
                oldItemB = angDim.ItemB;
                angDim.ItemB = derivedGeomB;
                isValidB = true;
            }
            bool tryReplacedAEvaluationSuccessful = false;
            bool tryReplacedBEvaluationSuccessful = false;
            // With only one reference given, useBitA/useBitB still equal the current bits, so the
            // writes below leave them as they are.
            if (isValidA || isValidB)
            {
                // The bits are written before Update so the recomputed geometry uses the quadrant
                // chosen above. They are restored on rollback.
                angDim.BitA = useBitA;
                angDim.BitB = useBitB;
                dimPresentation.Update();
                IAngularDimensionGeometry current = dimPresentation.CalculateGeometry() as IAngularDimensionGeometry;

                if (current == null ||
                    (current != null && current.IsValid == false))
                {
                    if (isValidA)
                    {
                        tryReplacedAEvaluationSuccessful = true;
                    }
                    if (isValidB)
                    {
                        tryReplacedBEvaluationSuccessful = true;
                    }
                }
                else
                {
                    if (dimPresentation.TextPosition != origTextPosition)
                    {
                        dimPresentation.TextPosition = origTextPosition;
                        dimPresentation.Update();
                    }

                    // Any result other than None rolls back every assigned item.
                    if (current.CompareTo(original) != GeometryComparison.None)
                    {
                        if (isValidA)
                        {
                            tryReplacedAEvaluationSuccessful = true;
                        }
                        if (isValidB)
                        {
                            tryReplacedBEvaluationSuccessful = true;
                        }
                    }
                }
                // Each flag is set exactly when its item was assigned and a rollback is needed, so
                // this condition holds only when the change was kept.
                if ((isValidA && !tryReplacedAEvaluationSuccessful) || (isValidB && !tryReplacedBEvaluationSuccessful))
                {
                    foreach (INote noteToUpdate in dimPresentation.Notes)
                    {
                        TryReplaceAutoCADValueRefWithOblaLioValueRef(noteToUpdate, angDim);
                    }
                }
            }

            if (tryReplacedAEvaluationSuccessful)
            {
                angDim.ItemA = oldItemA;
            }
            if (tryReplacedBEvaluationSuccessful)
            {
                angDim.ItemB = oldItemB;
            }
            // The bits are restored whenever any item is, because they were written together
            // before Update.
            if (tryReplacedAEvaluationSuccessful || tryReplacedBEvaluationSuccessful)
            {
                angDim.BitA = origBitA;
                angDim.BitB = origBitB;
            }

            // True means the new references and bits stayed in place. It is also true when neither
            // reference was given.
            return !(tryReplacedAEvaluationSuccessful || tryReplacedBEvaluationSuccessful);
        }

        /// <summary>
        /// Two-reference version of the length change, for dimensions measured between two picks.
        /// ItemOne takes derivedGeomA and ItemTwo takes derivedGeomB; either may be null to keep
        /// its current item. There is no reordering step as in the angular routine. The change is
        /// kept only if the recomputed linear geometry is valid and compares as None against the
        /// original; otherwise each assigned item is written back and false is returned.
        /// </summary>
        private static bool TryChangeTwoPickLinearReferences(ITwoPickLinearDimension twoPickDim, IDerivedProjectedTrimmedCurve derivedGeomA, IDerivedProjectedTrimmedCurve derivedGeomB, IDimensionPresentation dimPresentation)
        {
            ILinearDimensionGeometry original = dimPresentation.CalculateGeometry() as ILinearDimensionGeometry;
            if (original == null) return false;
            if (original.IsValid == false) return false;
            Point3D origTextPosition = dimPresentation.TextPosition;
            bool isValidA = false;
            bool isValidB = false;
            IDerivedGeometry oldItemOne = null;
            IDerivedGeometry oldItemTwo = null;
            if (derivedGeomA != null)
            {
                oldItemOne = twoPickDim.ItemOne;
                twoPickDim.ItemOne = derivedGeomA;
                isValidA = true;
            }
            if (derivedGeomB != null)
            {
                oldItemTwo = twoPickDim.ItemTwo;
                twoPickDim.ItemTwo = derivedGeomB;
                isValidB = true;
            }
            bool tryReplacedAEvaluationSuccessful = false;
            bool tryReplacedBEvaluationSuccessful = false;
            if (isValidA || isValidB)
            {
                dimPresentation.Update();
                ILinearDimensionGeometry current = dimPresentation.CalculateGeometry() as ILinearDimensionGeometry;

                if (current == null ||
                    (current != null && current.IsValid == false))
                {
                    if (isValidA)
                    {
                        tryReplacedAEvaluationSuccessful = true;
                    }
                    if (isValidB)
                    {
                        tryReplacedBEvaluationSuccessful = true;
                    }
                }
                else
                {
                    if (dimPresentation.TextPosition != origTextPosition)
                    {
                        dimPresentation.TextPosition = origTextPosition;
                        dimPresentation.Update();
                    }

                    if (current.CompareTo(original) != GeometryComparison.None)
                    {
                        if (isValidA)
                        {
                            tryReplacedAEvaluationSuccessful = true;
                        }
                        if (isValidB)
                        {
                            tryReplacedBEvaluationSuccessful = true;
                        }
                    }
                }
                if ((isValidA && !tryReplacedAEvaluationSuccessful) || (isValidB && !tryReplacedBEvaluationSuccessful))
                {
                    foreach (INote noteToUpdate in dimPresentation.Notes)
                    {
                        TryReplaceAutoCADValueRefWithOblaLioValueRef(noteToUpdate, twoPickDim);
                    }
                }
            }

            if (tryReplacedAEvaluationSuccessful)
            {
                twoPickDim.ItemOne = oldItemOne;
            }
            // Each item is restored only if it was assigned, because its flag can be set only
            // alongside the matching isValid flag.
            if (tryReplacedBEvaluationSuccessful)
            {
                twoPickDim.ItemTwo = oldItemTwo;
            }

            return !(tryReplacedAEvaluationSuccessful || tryReplacedBEvaluationSuccessful);
        }

        /// <summary>
        /// Swaps the first "&lt;&gt;" placeholder in a note's text for an embedded reference to the
        /// dimension, inserted at the placeholder's index. A non-empty note without the placeholder
        /// is left unchanged. An empty note is cleared with DeleteAll, and the reference is created
        /// with index -1.
        /// </summary>
        private static void TryReplaceAutoCADValueRefWithOblaLioValueRef(INote note, IDimension dimension)
        {
            IText noteText = note.NoteText;
            int noteTextLength = noteText.TextLength;
            int indexOfAutoTextRef = -1;
            if (noteTextLength > 0)
            {
                int autoTextRefLength;
                // Find returns the match index and length. The match is then selected and deleted
                // so the reference can take its place.
                if (!noteText.Find("<>", out indexOfAutoTextRef, out autoTextRefLength))
                    return;

                noteText.SetSelection(indexOfAutoTextRef, autoTextRefLength);
                noteText.DeleteSelected();
            }
            else
            {
                noteText.DeleteAll();
            }
            EmbeddedDimensionTextReference.CreateDimensionTextReference(dimension, note, indexOfAutoTextRef);
        }
        #endregion
        #region Change associations
        /// <summary>
        /// Maps an association snap mode to a derived object on the sketch curve. Mode 1 gives a
        /// point at the curve's end point, 2 a point at the midpoint of its trimmed curve, 3 the
        /// curve as a circle, and 13 a point at its start point. Any other mode, or a TryCreate
        /// that fails, returns null.
        /// </summary>
        private static IDerivedProjectedTrimmedCurve GetDerivedObjectByDimAssoc(int osnapMode, ISketchCurve sketchCurve)
        {
            IDerivedProjectedTrimmedCurve derivedObject = null;
            switch (osnapMode)
            {
                case 1:
                    derivedObject = SketchCurvePoint.TryCreate(sketchCurve.GetCurvePoint(sketchCurve.EndPoint));
                    break;
                case 2:
                    derivedObject = SketchCurvePoint.TryCreate(sketchCurve.GetCurvePoint(sketchCurve.TrimmedCurve.MidPoint));
                    break;
                case 3:
                    CircleOfCircle circle = CircleOfCircle.TryCreate(sketchCurve);
                    if (circle != null)
                    {
                        // Only the circle case sets a resolution instruction; the point cases keep
                        // whatever TryCreate gives them.
                        circle.ResolutionInstruction = ResolutionInstruction.AlwaysComputeGeometry;
                        derivedObject = circle;
                    }
                    break;
                case 13:
                    derivedObject = SketchCurvePoint.TryCreate(sketchCurve.GetCurvePoint(sketchCurve.StartPoint));
                    break;
            }
            return derivedObject;
        }

        /// <summary>
        /// Rebinds a dimension from association data, where the snap modes in dimAssoc pick which
        /// derived object each sketch curve yields. With only geometricA, mode 0 is taken from
        /// curve A, and so is mode 1 when OsnapRefCount is 2. With both geometrics, mode 0 comes
        /// from A and mode 1 from B, and both must resolve. Only ITwoPickLinearDimension is
        /// handled. Any other dimension type, a null geometricA or an unresolved object returns
        /// false.
        /// </summary>
        public static bool ChangeAlignedDimensionReferences(IGeometric geometricA, IGeometric geometricB, IDimensionPresentation dimPresentation, DimAssoc dimAssoc)
        {
            ISketchCurve sketchCurveA = geometricA as ISketchCurve;
            ISketchCurve sketchCurveB = geometricB as ISketchCurve;
            IDerivedProjectedTrimmedCurve derivedObjectA = null;
            IDerivedProjectedTrimmedCurve derivedObjectB = null;
            if (geometricA != null && geometricB == null)
            {
                derivedObjectA = GetDerivedObjectByDimAssoc(dimAssoc.OsnapModes[0], sketchCurveA);
                // If OsnapRefCount is not 2, derivedObjectB stays null and only ItemOne will
                // change.
                if (dimAssoc.OsnapRefCount == 2)
                {
                    derivedObjectB = GetDerivedObjectByDimAssoc(dimAssoc.OsnapModes[1], sketchCurveA);
                }

                if (derivedObjectA != null)
                {
                    IDimension dim = dimPresentation.Dimension;
                    if (dim is ITwoPickLinearDimension)
                    {
                        return TryChangeTwoPickLinearReferences(dim as ITwoPickLinearDimension, derivedObjectA, derivedObjectB, dimPresentation);
                    }
                }
            }
            else if (geometricA != null && geometricB != null)
            {
                derivedObjectA = GetDerivedObjectByDimAssoc(dimAssoc.OsnapModes[0], sketchCurveA);
                derivedObjectB = GetDerivedObjectByDimAssoc(dimAssoc.OsnapModes[1], sketchCurveB);
                if (derivedObjectA != null && derivedObjectB != null)
                {
                    IDimension dim = dimPresentation.Dimension;
                    if (dim is ITwoPickLinearDimension)
                    {
                        return TryChangeTwoPickLinearReferences(dim as ITwoPickLinearDimension, derivedObjectA, derivedObjectB, dimPresentation);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Main entry for rebinding an existing dimension to newly picked geometry. Each non-null
        /// geometric becomes a derived curve fitted to the dimension's type; if neither converts,
        /// the method returns false. The dimension is then tested as two-pick linear, angular,
        /// length, dia/rad and arc-length in that order, and the first match picks the routine. The
        /// result is that routine's return value.
        /// </summary>
        public static bool ChangeDimensionReferences(IGeometric geometricA, IGeometric geometricB, IDimensionPresentation dimPresentation, bool forcePaperSpace)
        {
            IDerivedProjectedTrimmedCurve derivedGeomA = null;
            IDerivedProjectedTrimmedCurve derivedGeomB = null;

            if (geometricA != null)
            {
                derivedGeomA = CreateDerivedProjectedTrimmedCurveFromGeometric(geometricA, dimPresentation, forcePaperSpace);
            }
            if (geometricB != null)
            {
                derivedGeomB = CreateDerivedProjectedTrimmedCurveFromGeometric(geometricB, dimPresentation, forcePaperSpace);
            }

            if (derivedGeomA != null || derivedGeomB != null)
            {
                IDimension dim = dimPresentation.Dimension;

                // A two-pick linear dimension given only one reference is first tried as a
                // single-reference length dimension.
                if (dim is ITwoPickLinearDimension)
                {
                    if (derivedGeomB == null)
                    {
                        // The transaction is committed only when the length change is kept.
                        // Otherwise the block exits without Commit and the two-pick routine runs
                        // next.
                        using (Transaction trans = new Transaction())
                        {
                            // The baseline geometry and text position are read before
                            // ReplaceDefinition, because the Update below recomputes the
                            // presentation for the new definition.
                            ILinearDimensionGeometry original = dimPresentation.CalculateGeometry() as ILinearDimensionGeometry;
                            Point3D origTextPosition = dimPresentation.TextPosition;
                            // The tolerance is read from the old evaluation and copied onto the
                            // new one after the swap.
                            DimensionTolerance dimTolerance = dim.Tolerance;
                            // The new length definition is built from the existing two-pick
                            // definition under the same parent, and then replaces it in the
                            // document.
                            IDefinition lenDim = new LengthDimensionDef(dim.Definition.Parent, dim.Definition as ITwoPickLinearDimensionDef);
                            dim.Definition.Document.ReplaceDefinition(dim.Definition, lenDim);
                            dimPresentation.Update();
                            // The length routine edits this evaluation of the new definition,
                            // taken in the presentation's context.
                            IDimension lenDimEval = lenDim.GetEvaluation(dimPresentation.Context) as IDimension;
                            lenDimEval.Tolerance = dimTolerance;
                            if (TryChangeLengthDimensionReferences(lenDimEval as ILengthDimension, original, origTextPosition, derivedGeomA, dimPresentation))
                            {
                                trans.Commit();
                                return true;
                            }
                        }
                    }
                    // Reached when both references exist, or when the length attempt was not kept.
                    return TryChangeTwoPickLinearReferences(dim as ITwoPickLinearDimension, derivedGeomA, derivedGeomB, dimPresentation);
                }

                if (dim is IAngularDimension)
                {
                    return TryChangeAngularReferences(dim as IAngularDimension, derivedGeomA, derivedGeomB, dimPresentation);
                }

                if (dim is ILengthDimension)
                {
                    return TryChangeLengthDimensionReferences(dim as ILengthDimension, derivedGeomA, dimPresentation);
                }

                if (dim is IDiaRadDimension)
                {
                    return TryChangeDiaRadDimensionReferences(dim as IDiaRadDimension, derivedGeomA, dimPresentation);
                }

                if (dim is IArcLengthDimension)
                {
                    return TryChangeArcLengthDimensionReferences(dim as IArcLengthDimension, derivedGeomA, dimPresentation);
                }
            }

            return false;
        }
        #endregion
        #region Create Dimensions
        /// <summary>
        /// Builds a diameter dimension from two opposite points on a circle: the center is their
        /// midpoint and the radius is half their distance. Example: points (0,0,0) and (10,0,0)
        /// give center (5,0,0) and radius 5. It returns false with null outputs when the radius is
        /// not positive by Accuracy, or when the computed dimension geometry is null or invalid.
        /// Otherwise it creates the dimension and its text at textCenterPosition.
        /// </summary>
        public static bool CreateDiameterDimension(IFramedEvaluation dimensionParent, Point3D textCenterPosition, Point3D firstPointOnCircle, Point3D secondPointOnCircle, bool forcePaperSpace, out IDiaRadDimension dim, out IDimensionPresentation dimPresentation)
        {
            dim = null;
            dimPresentation = null;

            Point3D center = Point3D.GetMidPoint(firstPointOnCircle, secondPointOnCircle);
            double radius = ((firstPointOnCircle - secondPointOnCircle).Magnitude / 2);
            if (!Accuracy.LengthIsPositive(radius))
            {
                return false;
            }
            // The create methods that build a plane take it from the parent frame's origin and X/Y
            // directions.
            IPlane dimPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);
            FreeCircle asChord = new FreeCircle(center, radius, dimPlane, null);
            IDiaRadDimensionGeometry dimGeom = CreatePlanarDiameterDimensionGeometry(asChord, Matrix.Identity, Matrix.Identity, dimPlane, dimensionParent.Context, forcePaperSpace);
            if (dimGeom == null || dimGeom.IsValid == false)
            {
                return false;
            }

            CreatePlanarDiameterDimension(dimensionParent, asChord, null, dimensionParent, dimGeom, textCenterPosition, out dim, out dimPresentation);
            // Text is added only after the dimension and its presentation exist, at the caller's
            // text position.
            CreateDiameterDimensionText(dim, textCenterPosition, dimPresentation);
            return true;
        }

        /// <summary>
        /// Builds a radial dimension whose radius is the distance from centerPoint to
        /// pointOnCircle. Example: center (0,0,0) and point (3,4,0) give radius 5. It returns false
        /// with null outputs only when that distance is not positive. pointOnCircle goes to the
        /// planar creation helper, while textCenterPosition is used for the text.
        /// </summary>
        public static bool CreateRadialDimension(IFramedEvaluation dimensionParent, Point3D textCenterPosition, Point3D pointOnCircle, Point3D centerPoint, bool forcePaperSpace, out IDiaRadDimension dim, out IDimensionPresentation dimPresentation)
        {
            dim = null;
            dimPresentation = null;

            double radius = ((pointOnCircle - centerPoint).Magnitude);
            if (!Accuracy.LengthIsPositive(radius))
            {
                return false;
            }
            IPlane dimPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);
            FreeCircle asChord = new FreeCircle(centerPoint, radius, dimPlane, null);
            IDiaRadDimensionGeometry dimGeom = CreatePlanarRadialDimensionGeometry(asChord, Matrix.Identity, Matrix.Identity, dimPlane, dimensionParent.Context, forcePaperSpace);

            CreatePlanarRadialDimension(dimensionParent, asChord, null, dimensionParent, dimGeom, pointOnCircle, out dim, out dimPresentation);

            // The diameter text helper is also used for radial dimensions.
            CreateDiameterDimensionText(dim, textCenterPosition, dimPresentation);

            return true;
        }

        /// <summary>
        /// Builds an angular dimension between two reference lines given by their end points. Both
        /// lines must pass LineSegment.IsValidLine or the method returns false. Otherwise it wraps
        /// them as free segments, takes the plane from the parent frame and returns the static
        /// datum creator's result, with the arc location and text point passed through.
        /// </summary>
        public static bool CreateAngularDimension(IFramedEvaluation dimensionParent, Point3D firstReferenceLineStartPoint, Point3D firstReferenceLineEndPoint, Point3D secondReferenceLineStartPoint, Point3D secondReferenceLineEndPoint, Point3D textCenterPoint, Point3D dimensionArcLocation, out IAngularDimension dim, out IDimensionPresentation dimPresentation)
        {
            dim = null;
            dimPresentation = null;

            if (!LineSegment.IsValidLine(firstReferenceLineStartPoint, firstReferenceLineEndPoint) ||
                !LineSegment.IsValidLine(secondReferenceLineStartPoint, secondReferenceLineEndPoint))
            {
                return false;
            }

            FreeLineSegment frstRefLine = new FreeLineSegment(firstReferenceLineStartPoint, firstReferenceLineEndPoint);
            FreeLineSegment secondRefLine = new FreeLineSegment(secondReferenceLineStartPoint, secondReferenceLineEndPoint);

            IPlane dimPlane = new Plane(dimensionParent.Frame.Origin, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY);

            return CreateStaticDatumAngularDimension(dimensionParent, dimensionArcLocation, textCenterPoint, frstRefLine, secondRefLine, dimPlane, out dim, out dimPresentation);
        }

        /// <summary>
        /// Builds an arc-length dimension on a circle around centerPoint whose radius is the
        /// distance to xLine1Point. Both extension-line points are pushed onto that circle along
        /// their directions from the center, and ArcFactory joins them into an arc about the
        /// frame's Z direction. Returns false if the radius is not positive, a direction is zero or
        /// no arc is made. Otherwise it returns true, even if no presentation comes back.
        /// </summary>
        public static bool CreateArcDimension(IFramedEvaluation dimensionParent, Point3D xLine1Point, Point3D xLine2Point, Point3D centerPoint, Point3D arcPoint, Point3D textPosition, bool isPartial, double arcStartParam, double arcEndParam, bool hasLeader, Point3D leaderStartPoint, Point3D leaderEndPoint, int symbolType, out IArcLengthDimension dim, out IDimensionPresentation dimPresentation)
        {
            dim = null;
            dimPresentation = null;

            double rad = (xLine1Point - centerPoint).Magnitude;
            if (!Accuracy.LengthIsPositive(rad))
            {
                return false;
            }
            Circle circle = new Circle(centerPoint, dimensionParent.Frame.DirX, dimensionParent.Frame.DirY, rad);
            Direction dir1 = (xLine1Point - centerPoint).Direction;
            Direction dir2 = (xLine2Point - centerPoint).Direction;
            if (dir1.IsZero || dir2.IsZero)
            {
                return false;
            }
            // Example: center (0,0,0), xLine1Point (3,0,0) and xLine2Point (0,6,0) give radius 3,
            // start (3,0,0) and end (0,3,0); xLine2Point only sets a direction.
            Point3D start = centerPoint + (dir1 * rad);
            Point3D end = centerPoint + (dir2 * rad);

            OblaLio.Geometry.ITrimmedCurve arc = ArcFactory.CreateArc(centerPoint, start, end, dimensionParent.Frame.DirZ, false);
            if (arc == null)
            {
                return false;
            }
            // The arc is wrapped as free geometry so it can serve as the dimension's reference.
            FreeCurve fc = new FreeCurve(arc, null);

            CreatePlanarArcLengthDimension(dimensionParent, fc, null, dimensionParent, null, textPosition, out dim, out dimPresentation);

            // Text is created only when a presentation was produced.
            if (dimPresentation != null)
            {
                CreateAngularDimensionText(textPosition, dimPresentation);
            }

            return true;
        }
        #endregion
    }
}
