/*
 * Answers questions about datums for the user interface: whether a datum's master holds content or
 * curves, which datums in a part lie on a given plane, how a selected datum's interior is tinted,
 * whether a datum is drawn, and whether it may be transformed. Plane searches walk part.Datums and
 * compare each planar datum's plane with the target, and the layout variant first descends into
 * sub-components. Visibility checks funnel through IsVisibleNoCheck, which dispatches on the
 * datum's interface and defers to AppearanceHelper with the caller's visual overrides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public static class DatumHelper
    {
        /// <summary>
        /// Looks at the master occurrence, so an instance and its master give the same answer.
        /// Returns true when the master has at least one IEvaluation child, and false for null.
        /// </summary>
        public static bool HasContent(this IDatum datum)
        {
            if (datum == null)
                return false;

            return Occurrence.GetMaster(datum).GetChildren<IEvaluation>().Count > 0;
        }

        /// <summary>
        /// Only the first ISketch child of the master is consulted and any further sketches are
        /// ignored; a master with no sketches gives false.
        /// </summary>
        public static bool HasCurves(this IDatum datum)
        {
            if (datum == null)
                return false;

            IList<ISketch> sketches = Occurrence.GetMaster(datum).GetChildren<ISketch>();
            return sketches.Any() && sketches.First().HasAnySketchCurves;
        }

        // DatumPlanar and DatumFace 
        public static void AddLayoutSketchesOnAPlane(IPart part, IPlane plane, ICollection<ISketchCurveContainer> sketches)
        {
            // Collects depth-first, so each sub-component's sketches are added before this part's
            // own. Recursion stops wherever SourceOccurrence is not an IPart, because the cast
            // then yields null and the null check returns.
            while (true)
            {
                if (part == null)
                    return;

                foreach (IComponent subPart in part.Components)
                    AddLayoutSketchesOnAPlane(subPart.SourceOccurrence as IPart, plane, sketches);

                foreach (IDatum datum in part.Datums)
                {
                    if (datum.Type == DatumType.Reference || datum.Type == DatumType.Face)
                    {
                        // A null plane matches every Reference or Face datum; otherwise the
                        // datum's plane must be coincident with the target.
                        if (plane == null || Plane.Coincident(((IPlanarEvaluation)datum).Plane, plane))
                        {
                            // Datums with no sketch are skipped, so the collection only ever
                            // receives non-null sketches.
                            ISketch sketch = SketchHelper.GetSketch(datum);
                            if (sketch != null)
                                sketches.Add(sketch);
                        }
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Filter used by TryGetFirstReferenceDatumOnAPlane; null candidates are rejected.
        /// </summary>
        static bool IsReferenceDatum(IDatum candidate)
        {
            return candidate != null && candidate.Type == DatumType.Reference;
        }

        /// <summary>
        /// Same as IsReferenceDatum, but it also rejects reference datums that already own an
        /// IDCMSketchCurveContainer child.
        /// </summary>
        static bool IsReferenceDatumNoSS(IDatum candidate)
        {
            return candidate != null && candidate.Type == DatumType.Reference && !((IEvaluation)candidate).GetChildren<IDCMSketchCurveContainer>().Any();
        }

        public static bool TryGetFirstReferenceDatumOnAPlane(IPart part, IPlane plane, IHasVisualOverride overrider, out IDatum datum)
        {
            return TryGetFirstDatumOnAPlane(part, plane, IsReferenceDatum, overrider, out datum);
        }

        public static bool TryGetFirstNonSSReferenceDatumOnAPlane(IPart part, IPlane plane, IHasVisualOverride overrider, out IDatum datum)
        {
            return TryGetFirstDatumOnAPlane(part, plane, IsReferenceDatumNoSS, overrider, out datum);
        }

        /// <summary>
        /// Picks one datum among the filtered datums whose plane compares in a coincident form to
        /// the target. It returns false with null when part or plane is null or nothing matches.
        /// Visible beats hidden, then the smaller GeometryComparison value wins, then the smaller
        /// master ObjectId, so the result does not depend on the order of part.Datums. Example:
        /// hidden A, then visible B with a larger comparison value, then visible C with B's value
        /// but a smaller id gives C.
        /// </summary>
        public static bool TryGetFirstDatumOnAPlane(IPart part, IPlane plane, Predicate<IDatum> filter, IHasVisualOverride overrider, out IDatum datum)
        {
            datum = null;
            if ((part == null) || (plane == null))
                return false;

            GeometryComparison minimumComparison = GeometryComparison.Incoincident;
            // Despite its name, this holds whether the currently chosen datum is visible.
            bool hasMinimum = false;
            foreach (IDatum candidate in part.Datums)
            {
                if (!filter(candidate))
                    continue;

                // The candidate is cast to IPlanarEvaluation, so the filter must pass only planar
                // datums.
                GeometryComparison currentComparison = ((IGeometry)((IPlanarEvaluation)candidate).Plane).CompareTo(plane);
                if (GeometryComparisonHelper.CoincidentForms(currentComparison))
                {
                    bool candidateVisible = AppearanceHelper.IsVisible(candidate, overrider);
                    // The first coincident candidate is always taken, visible or not, to seed the
                    // comparisons.
                    if (datum == null)
                    {
                        datum = candidate;
                        minimumComparison = currentComparison;
                        hasMinimum = candidateVisible;

                        continue;
                    }

                    if (candidateVisible && !hasMinimum)
                    {
                        datum = candidate;
                        minimumComparison = currentComparison;
                        hasMinimum = candidateVisible;

                        continue;
                    }

                    // A hidden candidate never displaces a visible choice.
                    if (!candidateVisible && hasMinimum)
                        continue;

                    if (minimumComparison != currentComparison)
                    {
                        if (currentComparison < minimumComparison)
                        {
                            datum = candidate;
                            minimumComparison = currentComparison;
                            hasMinimum = candidateVisible;
                        }
                        continue;
                    }

                    // When comparison and visibility are equal, the tie is broken by master
                    // ObjectId and the lowest id wins.
                    ObjectId existingId = Occurrence.GetMaster(datum).Id;
                    ObjectId candidateId = Occurrence.GetMaster(candidate).Id;
                    if (existingId.CompareTo(candidateId) > 0)
                    {
                        datum = candidate;
                        minimumComparison = currentComparison;
                        hasMinimum = candidateVisible;
                    }
                }
            }
            return datum != null;
        }

        /// <summary>
        /// Keeps the style's type and RGB and replaces only alpha. Alpha is 20 whenever
        /// highlighted; otherwise it is 15, except Face at 5. Example: a non-highlighted Face with
        /// style color red gives ARGB (5, red). Types not listed get 20 either way.
        /// </summary>
        public static SelectionStyle GetDatumInteriorSelectionStyle(IDatumPlanarBase datum, SelectionStyle style)
        {
            while (true)
            {
                int alpha;
                switch (datum.Type)
                {
                    case DatumType.UnboundedPlane:
                        alpha = style.IsHighlight ? 20 : 15;
                        break;
                    case DatumType.Reference:
                        alpha = style.IsHighlight ? 20 : 15;
                        break;
                    case DatumType.Face:
                        alpha = style.IsHighlight ? 20 : 5;
                        break;
                    case DatumType.Boundary:
                        alpha = style.IsHighlight ? 20 : 15;
                        break;
                    case DatumType.Split:
                        alpha = style.IsHighlight ? 20 : 15;
                        break;
                    default:
                        alpha = 20;
                        break;
                }
                return new SelectionStyle(style.Type, Color.FromArgb(alpha, style.Color));
            }
        }

        /// <summary>
        /// A style color whose packed ARGB is nonzero is returned untouched. Otherwise a base color
        /// is chosen per datum type, with the same alpha scheme as GetDatumInteriorSelectionStyle,
        /// and unlisted types get red at alpha 20.
        /// </summary>
        internal static Color GetSelectedDatumInteriorColor(IDatumPlanarBase datum, SelectionStyle selectionStyle)
        {
            if (selectionStyle.Color.ToArgb() != 0)
                return selectionStyle.Color;

            Color color;
            Color baseColor;
            switch (datum.Type)
            {
                case DatumType.UnboundedPlane:
                    baseColor = Color.Blue;
                    color = selectionStyle.IsHighlight ? Color.FromArgb(20, baseColor) : Color.FromArgb(15, baseColor);
                    break;
                case DatumType.Reference:
                    baseColor = Color.Cyan;
                    color = selectionStyle.IsHighlight ? Color.FromArgb(20, baseColor) : Color.FromArgb(15, baseColor);
                    break;
                case DatumType.Face:
                    baseColor = Color.Cyan;
                    color = selectionStyle.IsHighlight ? Color.FromArgb(20, baseColor) : Color.FromArgb(5, baseColor);
                    break;
                case DatumType.Boundary:
                    baseColor = Color.Azure;
                    color = selectionStyle.IsHighlight ? Color.FromArgb(20, baseColor) : Color.FromArgb(15, baseColor);
                    break;
                case DatumType.Split:
                    baseColor = Color.Gray;
                    color = selectionStyle.IsHighlight ? Color.FromArgb(20, baseColor) : Color.FromArgb(15, baseColor);
                    break;
                default:
                    color = Color.FromArgb(20, Color.Red);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Only Reference, Face and Boundary datums can ever be visible; for those,
        /// AppearanceHelper decides with the given overrides.
        /// </summary>
        public static bool IsVisible(IDatum datum, IHasVisualOverride overrides)
        {
            return (datum.Type == DatumType.Reference || datum.Type == DatumType.Face || datum.Type == DatumType.Boundary) &&
                   AppearanceHelper.IsVisible(datum, overrides);
        }

        /// <summary>
        /// Uses the scene's own VisualOverrides.
        /// </summary>
        public static bool IsVisible(IDatumBase datumBase, GraphicsScene view)
        {
            return IsVisible(datumBase, view, view.VisualOverrides);
        }

        public static bool IsVisible(IDatumBase datum, GraphicsScene view, IHasVisualOverride overrides)
        {
            while (true)
            {
                // Special casing for the SectionPlane which will not show up in its visual overrides
                IDatumAxis axis = datum as IDatumAxis;
                // An axis over a nominal face is hidden whenever the host window shows a section.
                // Otherwise it is shown only while the axis or its face is the preselection or
                // part of the current selection, compared through master occurrences.
                if (axis != null && axis.Evaluation is INominalFace)
                {
                    INominalFace plane = axis.Evaluation as INominalFace;
                    if (((IHasSectionSiteReadOnly)view.HostWindow).ShowSection)
                        return false;

                    IEvaluation possibleSelection = Occurrence.GetMaster(((IHasSelection)((IHasRootContext)view.HostWindow).RootContext).Preselection);
                    if (axis.Equals(possibleSelection) || plane.Equals(possibleSelection))
                        return true;

                    foreach (SelectedByEvalType selectionHolder in view.HostWindow.Selected.Values)
                    {
                        foreach (IEvaluation selected in selectionHolder.Keys)
                        {
                            IEvaluation selectionEval = Occurrence.GetMaster(selected);
                            if (axis.Equals(selectionEval) || plane.Equals(selectionEval))
                                return true;
                        }
                    }
                    return false;
                }
                // All other datum kinds skip the scene checks.
                return IsVisibleNoCheck(datum, overrides);
            }
        }
        /// <summary>
        /// Skips the section-plane special case, which needs a scene.
        /// </summary>
        internal static bool IsVisible(IDatumBase datum, IHasVisualOverride overrides)
        {
            return IsVisibleNoCheck(datum, overrides);
        }


        /// <summary>
        /// Dispatches on the first interface that matches, in this order: IDatum, IDatumLine,
        /// IDatumPoint, IDatumPlanarBase. An object that is an IDatum therefore uses the IDatum
        /// rule even if it also matches a later interface, and anything unmatched is hidden.
        /// </summary>
        static bool IsVisibleNoCheck(IDatumBase datumBase, IHasVisualOverride overrides)
        {
            while (true)
            {
                IDatum datum = datumBase as IDatum;
                if (datum != null)
                    return IsVisible(datum, overrides);

                // Doing this will exclude the hide by type.
                IDatumLine datumLine = datumBase as IDatumLine;
                if (datumLine != null)
                {
                    // Lines owned by a sketch curve container are always visible, whatever the
                    // overrides.
                    if (datumLine.Parent is IDCMSketchCurveContainer)
                        return true;

                    return AppearanceHelper.IsVisible(datumLine, overrides);
                }

                IDatumPoint datumPoint = datumBase as IDatumPoint;
                if (datumPoint != null)
                {
                    if (datumPoint.Parent is IDCMSketchCurveContainer)
                        return true;

                    return AppearanceHelper.IsVisible(datumPoint, overrides);
                }

                IDatumPlanarBase datumPlanarBase = datumBase as IDatumPlanarBase;
                if (datumPlanarBase != null)
                {
                    // Planar bases other than Reference and Face fall through to false.
                    if (datumPlanarBase.Type == DatumType.Reference || datumPlanarBase.Type == DatumType.Face)
                        return AppearanceHelper.IsVisible(datumPlanarBase, overrides);
                }
                return false;
            }
        }

        /// <summary>
        /// Axes are never transformable, and that check comes first so an axis that also matches
        /// another interface is excluded. Lines always are; points only when not pinned; planar
        /// datums only for UnboundedPlane, Reference, Face and Boundary, so Split is excluded.
        /// </summary>
        public static bool CanTransformDatum(IDatumBase datum)
        {
            return !(datum is IDatumAxis) && (datum is IDatumLine ||
            ((datum is IDatumPoint) && !((IDatumPoint)datum).Pinned) ||
            ((datum is IDatumPlanarBase) &&
            (((IDatumPlanarBase)datum).Type == DatumType.UnboundedPlane ||
            ((IDatumPlanarBase)datum).Type == DatumType.Reference ||
            ((IDatumPlanarBase)datum).Type == DatumType.Face ||
            ((IDatumPlanarBase)datum).Type == DatumType.Boundary)));

        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct MasterProxy
    {
        [FieldOffset(0)] internal IEvaluation eval;
        [FieldOffset(0)] internal IDesignBody designBody;
        [FieldOffset(0)] internal INominalBody nominalBody;
        [FieldOffset(0)] internal IMesh mesh;

        public INominalBody NominalBody
        {
            get { return nominalBody; }
        }
    }
}
