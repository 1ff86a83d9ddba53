/*
 * Records one candidate the cursor touched: the picked object, an approximate point, its distance
 * along the cursor ray and its distance away from the ray, plus flags, child hits and the
 * evaluations it was found under. Constructors build hits from a ray or from raw distances, copy
 * them to new points or targets, or carry them through a matrix and an occurrence path. Most of
 * the code orders hits. CompareTo puts empty hits last, then lets target-supplied comparers, the
 * static PreCompareHits hook, super-sketch rules and type priority decide. After that,
 * DistanceAndDefaultCompareTo combines family-specific comparers, distance along the ray, and the
 * long type-and-id tie-break chain in CompareTypesAndIds. Equality follows the target and distance
 * along, while hashing follows identity, and the cached type priority is cleared whenever the
 * target is replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using GeometryAccuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A record of a selection that the mouse is touching.
    /// </summary>
    public class SelectionHit : IComparable<SelectionHit>
    {
        /// <summary>
        /// The picked object, which may be any type. IsEmpty is true only when it is null, and
        /// TargetEvaluation casts it, so a non-null target that is not an IEvaluation makes a
        /// non-empty hit with a null evaluation.
        /// </summary>
        object target;
        /// <summary>
        /// Approximate hit point on whatever was near the cursor; RefinedPoint and
        /// TryGetRefinedPoint project it onto the target's own geometry on demand.
        /// </summary>
        readonly OblaLio.Geometry.Point3D point;
        /// <summary>
        /// Ray parameter of the hit; it is the main sort key in DistanceAndDefaultCompareTo and is
        /// compared with tolerance in Equals and EqualHitsAndLocations.
        /// </summary>
        readonly double distanceAlong;
        /// <summary>
        /// Distance of the hit from the cursor ray. The empty constructor and the
        /// target/point/distanceAlong constructor never set it, so it stays 0 for those hits.
        /// </summary>
        readonly double distanceAway;
        /// <summary>
        /// Set true only by the two constructors that take explicit distances; the ray-projection
        /// constructor leaves it false, and the copy constructors carry over the source value.
        /// </summary>
        bool firstHit = false;
        /// <summary>
        /// Cached priority for the hit's own target only. GetTypePriority fills it on first use,
        /// and UpdateTarget resets it to null because the priority depends on the target.
        /// </summary>
        SelectionHitTypePriority? typePriority = null;
        /// <summary>
        /// Read by the sketch-curve rule in DistanceAndDefaultCompareTo when either curve has no
        /// ISketch parent; both hits must carry it for the curves to be treated as coplanar.
        /// </summary>
        bool inPlaneSelection = false;
        /// <summary>
        /// Child hits collected through AddChild and cleared by ClearChildren; SelfAndChildren and
        /// ToString read them, and the copy constructors do not carry them over.
        /// </summary>
        LazyList<SelectionHit> children;
        /// <summary>
        /// Evaluations the hit was found under, appended by AddParents; nothing in this class
        /// removes them, and the copy constructors do not carry them over.
        /// </summary>
        LazyList<IEvaluation> parents;

        /// <summary> This callback is called before the default comparison between SelectionHits </summary>
        public static PreCompareHitsHandler PreCompareHits;

        /// <summary>
        /// Get a hash code for the current object.
        /// </summary>
        public override int GetHashCode()
        {
            // By identity: SelectionHitList.PreSort retires one of two equal duplicate hits
            // through a set, and a hash by target would make PostSort remove both.
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the parent of this hit
        /// </summary>
        internal object Parent
        {
            get
            {
                // Mid-points of curves and of edges report the curve or edge they sit on, and a
                // note shoulder handle box reports its note; every other target, and a box with no
                // note, gives null. ToString uses this.
                ICurvePoint curvePoint = target as ICurvePoint;
                if (curvePoint != null && curvePoint.IsType<MidPoint>())
                {
                    return curvePoint.Parent;
                }

                IEdgePoint edgePoint = target as IEdgePoint;
                if (edgePoint != null && edgePoint.IsType<MidPoint>())
                {
                    return edgePoint.Parent;
                }

                // The shoulder box case is checked last, so a target that is also a mid-point
                // curve or edge point returns that parent first.
                IGeneralNoteShoulderHandleBox noteShoulderHandleBox = target as IGeneralNoteShoulderHandleBox;
                if (noteShoulderHandleBox != null)
                {
                    var note = noteShoulderHandleBox.Note;
                    if (note != null)
                    {
                        return note;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the list of child selections
        /// </summary>
        internal IList<SelectionHit> Children
        {
            get
            {
                return children.List;
            }
        }

        /// <summary>
        /// Gets the child count
        /// </summary>
        internal int ChildCount
        {
            get
            {
                return children.Count;
            }
        }

        /// <summary>
        /// Builds a new array each call with this hit at index 0 and the children after it in list
        /// order; with two children the array has length 3, and with none it holds only this hit.
        /// </summary>
        internal SelectionHit[] SelfAndChildren
        {
            get
            {
                int count = children.Count + 1;
                SelectionHit[] selectionHits = new SelectionHit[count];
                selectionHits[0] = this;
                for (int i = 1; i < count; i++)
                {
                    selectionHits[i] = children[i - 1];
                }
                return selectionHits;
            }
        }

        /// <summary>
        /// A null child is ignored silently; duplicates are not checked, so the same hit can be
        /// added twice.
        /// </summary>
        internal void AddChild(SelectionHit child)
        {
            if (child != null)
            {
                children.Add(child);
            }
        }


        /// <summary>
        /// Records the evaluations the hit was found under (a display's parents, such as the face
        /// of a face control point).
        /// </summary>
        internal void AddParents(IEnumerable<IEvaluation> parents)
        {
            // Appends in enumeration order without checking for duplicates; the argument is passed
            // straight to AddRange with no null check here.
            this.parents.AddRange(parents);
        }

        /// <summary>
        /// Empties only the child list; the parent evaluations recorded through AddParents stay.
        /// </summary>
        internal void ClearChildren()
        {
            children.Clear();
        }

        /// <summary>
        /// Simple implementation of value semantics:
        /// any hits that point to the same element compare as equal
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not a SelectionHit, including null, is unequal.
            SelectionHit other = obj as SelectionHit;
            if (other == null)
                return false;

            /// If the selection hits are different 2D transforms, we want to treat them as the same hit
            /// when both hits are 2D transforms for the same occurrence
            IRefImage2DTransformHelper thisIRef2D = this.target as IRefImage2DTransformHelper;
            // Each proxy kind below is matched only when both targets are that kind; a proxy
            // against a plain target falls through to the reference comparison at the end.
            IRefImage2DTransformHelper otherIRef2D = other.target as IRefImage2DTransformHelper;
            if (thisIRef2D != null && otherIRef2D != null)
            {
                return thisIRef2D.Type == otherIRef2D.Type && thisIRef2D.Parent == otherIRef2D.Parent;
            }

            /// Similarly, if the selection hits are different loop edges proxies, treat them as the same
            /// if they are from the same parent and same side
            ILoopEdgesProxy thisLoopProxy = this.target as ILoopEdgesProxy;
            ILoopEdgesProxy otherLoopProxy = other.target as ILoopEdgesProxy;
            // Two loop-edge proxies are equal when they share Side and Parent, whatever their
            // distances along the ray.
            if (thisLoopProxy != null && otherLoopProxy != null)
            {
                return thisLoopProxy.Side == otherLoopProxy.Side && thisLoopProxy.Parent == otherLoopProxy.Parent;
            }

            // Sketch curve group proxies follow the same rule as loop proxies: same Side and same
            // Parent means equal, without looking at distance.
            ISketchCurveGroupProxy thisSketchProxy = this.target as ISketchCurveGroupProxy;
            ISketchCurveGroupProxy otherSketchProxy = other.target as ISketchCurveGroupProxy;
            if (thisSketchProxy != null && otherSketchProxy != null)
            {
                return thisSketchProxy.Side == otherSketchProxy.Side && thisSketchProxy.Parent == otherSketchProxy.Parent;
            }



            if (thisIRef2D != null && otherIRef2D != null)
            {
                return thisIRef2D.Type == otherIRef2D.Type && thisIRef2D.Parent == otherIRef2D.Parent;
            }

            // In all other cases the targets must be the same reference and the distances along
            // must agree within Accuracy.EqualLengths. The point, distance away and in-plane flag
            // are ignored here, unlike in EqualHitsAndLocations.
            return
                other.target == this.target
                && Accuracy.EqualLengths(this.DistanceAlong, other.DistanceAlong);
        }

        /// <summary>
        /// Checks equality between two hits and their locations
        /// </summary>
        public static bool EqualHitsAndLocations(SelectionHit first, SelectionHit second)
        {
            // With no operator overload in this class, == compares references, so two nulls or the
            // same instance give true here.
            if (first == second)
                return true;
            // A null first against a non-null second is unequal. A non-null first delegates to the
            // virtual instance method, which handles a null second.
            if (first == null)
                return false;
            return first.EqualHitsAndLocations(second);
        }

        /// <summary>
        /// Checks if two selection hits point to the same logic element and is at the same location on the element
        /// </summary>
        public virtual bool EqualHitsAndLocations(SelectionHit other)
        {
            // This check is stricter than Equals: it also needs the same runtime type, the same
            // distance away and the same in-plane flag, and it has no special cases for proxies.
            if (object.ReferenceEquals(this, other)) return true;
            if (other == null) return false;

            // Two empty hits match whatever their distances, and an empty hit never matches a
            // non-empty one.
            if (other.IsEmpty && this.IsEmpty)
                return true;
            if (other.IsEmpty)
                return false;
            if (this.IsEmpty)
                return false;

            // The runtime types must match exactly, so a subclass hit never equals a base
            // SelectionHit with the same data.
            if (GetType() != other.GetType())
                return false;

            // The targets are compared by reference, so two different wrapper objects for the same
            // element do not match.
            if (target != other.target)
                return false;

            // Both distances use Accuracy.EqualDoubles, where Equals uses EqualLengths for
            // distance along.
            if (!Accuracy.EqualDoubles(DistanceAlong, other.DistanceAlong))
                return false;

            if (!Accuracy.EqualDoubles(DistanceAway, other.DistanceAway))
                return false;

            if (InPlaneSelection != other.InPlaneSelection)
                return false;

            return true;
        }

        /// <summary>
        /// Multiply a matrix by a hit to make a new hit
        /// </summary>
        public static SelectionHit operator *(Matrix A, SelectionHit x)
        {
            // Delegates to the matrix copy constructor, which transforms the point and the
            // distance along and keeps the original target.
            return new SelectionHit(x, A);
        }

        /// <summary>
        /// Converts this SelectionHit into one that points to an Occurrence (or series of them)
        /// and adjusts (i.e. translates) the point(s) to be in the coordinate system of the
        /// deepest (last) occurrence.
        /// </summary>
        /// <param name="path">The nested occurrences, starting from the one that is a child of
        /// the current root (not of the DOCUMENT ROOT).</param>
        /// <param name="transform">A matrix that transforms points in the original coordinate
        /// system (of the master or original nested component) to the coordinate system of the last
        /// occurrence of the path being passed.</param>
        /// <returns>A SelectionHit referring to one or more occurrences</returns>
        public SelectionHit ConvertToOccurrenceHit(IList<IInstance> path, Matrix transform)
        {
            // The private constructor first transforms the point and distance with the matrix,
            // then replaces the target with its equivalent occurrence along the given path.
            return new SelectionHit(this, transform, path);
        }

        /// <summary>
        /// Finds the id used to order evaluations. A null evaluation gives ObjectId.Empty, so
        /// CompareSortingIds can accept missing masters or parents.
        /// </summary>
        private static ObjectId GetSortingId(IEvaluation eval)
        {
            if (eval == null)
                return ObjectId.Empty;

            // A datum section curve takes the id of the body of its section sketch. The cast
            // throws if the curve's parent is not an ISectionSketch.
            IDatumSectionCurve sectionCurve = eval as IDatumSectionCurve;
            if (sectionCurve != null)
            {
                return GetSortingId(((ISectionSketch)sectionCurve.Parent).Body);
            }

            // Implicit evaluations have no id of their own to sort by, so the walk climbs parents
            // until it reaches one that is not implicit or reaches null.
            if (eval.IsImplicit)
            {
                return GetSortingId(eval.Parent);
            }

            // Explicit evaluations sort by their own Id.
            return eval.Id;
        }

        /// <summary>
        /// Orders two evaluations by sorting id, with one fixed exception: a sheet metal junction
        /// always sorts after a nominal edge, whatever their ids.
        /// </summary>
        private static int CompareSortingIds(IEvaluation thisEval, IEvaluation otherEval)
        {
            if (thisEval is ISheetMetalJunction && otherEval is INominalEdge)
            {
                return 1;
            }

            if (thisEval is INominalEdge && otherEval is ISheetMetalJunction)
            {
                return -1;
            }

            // The ids come from GetSortingId, so implicit items and datum section curves compare
            // by an ancestor's id; two children of the same ancestor tie here.
            ObjectId id = GetSortingId(thisEval);
            ObjectId otherId = GetSortingId(otherEval);

            return id.CompareTo(otherId);
        }

        /// <summary>
        /// Compares selection hits and sorts them in a way that seems
        /// more intuitive
        /// </summary>
        /// <returns>1, -1 or 0 dependent on the sort order of the item</returns>
        public static int CompareTypesAndIds(IEvaluation thisTarget, IEvaluation otherTarget)
        {
            // A chain of ordering rules: the first rule that decides returns, -1 puts thisTarget
            // first and 1 puts it second, and 0 at the end means a full tie. thisTarget must be
            // non-null, since Equals is called on it directly. The method recurses on parents,
            // masters, faces and bodies for many families, so those values must be non-null as
            // well.
            if (thisTarget.Equals(otherTarget))
            {
                return 0;
            }

            // Drawing elements for images (sketches) are below those elements
            if ((thisTarget is IRefImage2DTransformHelper) && !(otherTarget is IRefImage2DTransformHelper))
            {
                // Reference image transform helpers come ahead of every target that is not such a
                // helper.
                return -1;
            }
            if ((otherTarget is IRefImage2DTransformHelper) && !(thisTarget is IRefImage2DTransformHelper))
            {
                return 1;
            }

            // Only INominalBody targets can be lightweight; any other type counts as not
            // lightweight here.
            var adjustedOtherTarget = otherTarget as INominalBody;
            bool otherIsLightweight = adjustedOtherTarget != null && adjustedOtherTarget.IsLightweight;
            var adjustedThisTarget = thisTarget as INominalBody;
            bool thisIsLightweight = adjustedThisTarget != null && adjustedThisTarget.IsLightweight;

            // Lightweight sheet and mesh selects the body first
            if (thisIsLightweight && otherTarget is INominalFace && ((INominalFace)otherTarget).Parent.IsLightweight)
            {
                // A lightweight body against a face of a lightweight body returns 1, so the face
                // sorts ahead of the body, and the mirrored case returns -1. The face's Parent
                // must be non-null.
                return 1;
            }
            if (otherIsLightweight && thisTarget is INominalFace && ((INominalFace)thisTarget).Parent.IsLightweight)
            {
                return -1;
            }

            // Design bodies sort ahead of any target that is not a design body, before edge, face
            // or beam rules are tried.
            if (thisTarget is IDesignBody && !(otherTarget is IDesignBody))
                return -1;
            if (otherTarget is IDesignBody && !(thisTarget is IDesignBody))
                return 1;

            // From here on, edges sort ahead of faces, beams sit between edges and faces, and beam
            // points sort ahead of edges, beams and faces. These variables are reused by many
            // later rules.
            IDesignEdge thisEdge = thisTarget as IDesignEdge;
            bool thisFace = thisTarget is IDesignFace;
            IDesignEdge otherEdge = otherTarget as IDesignEdge;
            bool otherFace = otherTarget is IDesignFace;
            if (thisEdge != null && otherFace)
                return -1;
            if (otherEdge != null && thisFace)
                return 1;

            IBeam thisBeam = thisTarget as IBeam;
            IBeam otherBeam = otherTarget as IBeam;
            if (thisEdge != null && otherBeam != null)
                return -1;
            if (otherEdge != null && thisBeam != null)
                return 1;
            if (thisBeam != null && otherFace)
                return -1;
            if (otherBeam != null && thisFace)
                return 1;

            // Beam points win over edges, beams and faces alike, so a beam point is the first of
            // these four kinds.
            IBeamPoint thisPoint = thisTarget as IBeamPoint;
            IBeamPoint otherPoint = otherTarget as IBeamPoint;
            if (thisPoint != null && otherEdge != null)
                return -1;
            if (otherPoint != null && thisEdge != null)
                return 1;
            if (thisPoint != null && otherBeam != null)
                return -1;
            if (otherPoint != null && thisBeam != null)
                return 1;
            if (thisPoint != null && otherFace)
                return -1;
            if (otherPoint != null && thisFace)
                return 1;


            // Bolts sort ahead of datum axes; no other pairing involving bolts is decided here.
            if (thisTarget is IBolt && otherTarget is IDatumAxis)
                return -1;
            if (otherTarget is IBolt && thisTarget is IDatumAxis)
                return 1;

            // The edge-point rules only run when the LegacyBehavior.IsCurrent check passes. Two
            // edge points, or two non-edge-points, skip this block entirely.
            IEdgePoint thisEdgePoint = thisTarget as IEdgePoint;
            IEdgePoint otherEdgePoint = otherTarget as IEdgePoint;
            IDesignEdge thisParentDesignEdge;
            IDesignEdge otherParentEdge;

            if (LegacyBehavior.IsCurrent(1.142))
            {
                if (thisEdgePoint != null)
                {
                    if (otherEdgePoint == null)
                    {
                        // When the other target is this point's own edge, mid-points go after the
                        // edge and other edge points go before it. Against any other target, the
                        // point is compared as if it were its parent edge, by recursion.
                        thisParentDesignEdge = thisEdgePoint.Parent;
                        if (otherEdge != null && otherEdge == thisParentDesignEdge)
                        {
                            // Put mid edge points over edges, but leave end points under
                            if (thisEdgePoint.IsType<MidPoint>())
                            {
                                return 1;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            // Compare a design edge mid point and an edge
                            return CompareTypesAndIds(thisParentDesignEdge, otherTarget);
                        }
                    }
                }
                else if (otherEdgePoint != null)
                {
                    // This mirrors the branch above with the roles swapped: the other edge point
                    // is judged against this edge, or replaced by its parent edge in a recursive
                    // comparison.
                    otherParentEdge = otherEdgePoint.Parent;
                    if (thisEdge != null && thisEdge == otherParentEdge)
                    {
                        // Put mid edge points over edges, but leave end points under
                        if (otherEdgePoint.IsType<MidPoint>())
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        // Compare an edge and a design edge mid point
                        return CompareTypesAndIds(thisTarget, otherParentEdge);
                    }
                }
            }

            // Makes sure that loops are always last
            bool thisIsLoop = thisTarget is ILoopEdgesProxy;
            // Edges sort ahead of loop proxies, and loop proxies sort ahead of faces.
            bool otherIsLoop = otherTarget is ILoopEdgesProxy;
            if (thisEdge != null && otherIsLoop)
                return -1;
            if (otherEdge != null && thisIsLoop)
                return +1;
            if (thisIsLoop && otherFace)
                return -1;
            if (otherIsLoop && thisFace)
                return +1;

            // Makes sure that sketch curves that are maybe pieces of groups are last
            ISketchCurve thisCurve = thisTarget as ISketchCurve;
            // A sketch curve sorts ahead of a sketch curve group proxy, so a single curve wins
            // over the group that may contain it.
            ISketchCurve otherCurve = otherTarget as ISketchCurve;
            bool thisIsGroup = thisTarget is ISketchCurveGroupProxy;
            bool otherIsGroup = otherTarget is ISketchCurveGroupProxy;
            if (thisCurve != null && otherIsGroup)
                return -1;
            if (otherCurve != null && thisIsGroup)
                return +1;

            // Loops go after mesh edges
            bool thisIsIAnalysisMeshEdgeControl = thisTarget is IAnalysisMeshEdgeControl;
            // A loop proxy sorts after a mesh edge control in both argument orders.
            bool otherIsIAnalysisMeshEdgeControl = otherTarget is IAnalysisMeshEdgeControl;
            if (thisIsLoop && otherIsIAnalysisMeshEdgeControl)
                return +1;
            if (otherIsLoop && thisIsIAnalysisMeshEdgeControl)
                return -1;

            // A reference image sorts ahead of a non-image only when the other is a face or an
            // edge; against any other type this rule does not decide.
            bool thisIsRefImage = thisTarget is IRefImage;
            bool otherIsRefImage = otherTarget is IRefImage;

            // Reference images sort before faces and edges
            if (thisIsRefImage && !otherIsRefImage)
            {
                if (otherFace || otherEdge != null)
                    return -1;
            }
            else if (otherIsRefImage && !thisIsRefImage)
            {
                if (thisFace || thisEdge != null)
                    return +1;
            }

            // Masters resolve occurrences to the evaluation they come from. The sketch-curve,
            // mesh-curve and sorting-id steps use them, while the selection bias just below still
            // receives the raw targets.
            IEvaluation thisMaster = Occurrence.GetMaster<IEvaluation>(thisTarget);
            IEvaluation otherMaster = Occurrence.GetMaster<IEvaluation>(otherTarget);

            // Body-type bias goes before the sketch-curve rules, so a lightweight body's edge or
            // face beats any hit on a solid body at this point.
            int biasResult = DoSelectionBias(thisTarget, otherTarget);
            if (biasResult != 0)
            {
                return biasResult;
            }

            // Section, sweep and UV sketch curves are settled on their masters here; if neither
            // master is a sketch curve the result is 0 and the chain continues.
            int sketchCurveResult = CompareSketchCurves(thisMaster, otherMaster);
            if (sketchCurveResult != 0)
            {
                return sketchCurveResult;
            }

            // Mesh section curves are ordered against sketch curves only while the
            // ReverseEngineeringFeatures flag is on.
            if (LegacyHelper.ReverseEngineeringFeatures)
            {
                int meshCurveResult = CompareMeshCurvesAndSketchCurves(thisMaster, otherMaster);
                if (meshCurveResult != 0)
                {
                    return meshCurveResult;
                }
            }

            // Two shoulder handle boxes are ordered by parent, then by PositionSide, then by the
            // note's runtime type name. A full tie falls through to the later rules.
            var thisShoulderBox = thisTarget as IGeneralNoteShoulderHandleBox;
            var otherShoulderBox = otherTarget as IGeneralNoteShoulderHandleBox;

            if (thisShoulderBox != null && otherShoulderBox != null)
            {
                int result = CompareTypesAndIds(thisShoulderBox.Parent, otherShoulderBox.Parent);
                if (result != 0)
                {
                    return result;
                }

                // PositionSide is compared with its own CompareTo, so the order follows that
                // type's natural ordering.
                result = thisShoulderBox.PositionSide.CompareTo(otherShoulderBox.PositionSide);
                if (result != 0)
                {
                    return result;
                }

                // The type name comparison only separates notes of different classes; notes of the
                // same class keep tying here.
                result = thisShoulderBox.Note.GetType().Name.CompareTo(otherShoulderBox.Note.GetType().Name);
                if (result != 0)
                {
                    return result;
                }
            }

            // Extents handles compare their Location first and their parent second. Line handles
            // below use the same two keys in the same order.
            var thisExtentsHandle = thisTarget as ICarGridPresentationExtentsHandle;
            var otherExtentsHandle = otherTarget as ICarGridPresentationExtentsHandle;

            if (thisExtentsHandle != null && otherExtentsHandle != null)
            {
                int result = thisExtentsHandle.Location.CompareTo(otherExtentsHandle.Location);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisExtentsHandle.Parent, otherExtentsHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Line handles use the same Location-then-parent rule as extents handles; a handle of
            // one kind against the other kind is not decided here.
            var thisLineHandle = thisTarget as ICarGridPresentationLineHandle;
            var otherLineHandle = otherTarget as ICarGridPresentationLineHandle;

            if (thisLineHandle != null && otherLineHandle != null)
            {
                int result = thisLineHandle.Location.CompareTo(otherLineHandle.Location);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisLineHandle.Parent, otherLineHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Dimension curve handles are ordered only by their parents; handles on the same
            // parent tie and fall through.
            var thisCurveHandle = thisTarget as IDimensionCurveHandle;
            var otherCurveHandle = otherTarget as IDimensionCurveHandle;

            if (thisCurveHandle != null && otherCurveHandle != null)
            {
                int result = CompareTypesAndIds(thisCurveHandle.Parent, otherCurveHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // bool.CompareTo puts false before true, so the handle with IsLeft false sorts first,
            // and the parent decides only when both sides agree.
            var thisSharpHandle = thisTarget as IVirtualSharpExtensionHandle;
            var otherSharpHandle = otherTarget as IVirtualSharpExtensionHandle;

            if (thisSharpHandle != null && otherSharpHandle != null)
            {
                int result = thisSharpHandle.IsLeft.CompareTo(otherSharpHandle.IsLeft);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisSharpHandle.Parent, otherSharpHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Sharp extension point handles use the same IsLeft-then-parent rule as sharp
            // extension handles above.
            var thisSharpPointHandle = thisTarget as IVirtualSharpExtensionPointHandle;
            var otherSharpPointHandle = otherTarget as IVirtualSharpExtensionPointHandle;

            if (thisSharpPointHandle != null && otherSharpPointHandle != null)
            {
                int result = thisSharpPointHandle.IsLeft.CompareTo(otherSharpPointHandle.IsLeft);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisSharpPointHandle.Parent, otherSharpPointHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Extension line handles with IsStartExtension false come first, since false sorts
            // before true; the parent breaks ties.
            var thisExtensionLineHandle = thisTarget as IDimensionExtensionLineHandle;
            var otherExtensionLineHandle = otherTarget as IDimensionExtensionLineHandle;

            if (thisExtensionLineHandle != null && otherExtensionLineHandle != null)
            {
                int result = thisExtensionLineHandle.IsStartExtension.CompareTo(otherExtensionLineHandle.IsStartExtension);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisExtensionLineHandle.Parent, otherExtensionLineHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Extension curve handles follow the same start-flag-then-parent order as extension
            // line handles.
            var thisExtensionCurveHandle = thisTarget as IDimensionExtensionCurveHandle;
            var otherExtensionCurveHandle = otherTarget as IDimensionExtensionCurveHandle;

            if (thisExtensionCurveHandle != null && otherExtensionCurveHandle != null)
            {
                int result = thisExtensionCurveHandle.IsStartExtension.CompareTo(otherExtensionCurveHandle.IsStartExtension);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisExtensionCurveHandle.Parent, otherExtensionCurveHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Jog handles order by IsStart (false first), then by Index, then by parent. For
            // example, two start jogs with indexes 2 and 0 put index 0 first.
            var thisJogHandle = thisTarget as IDimensionExtensionLineJogHandle;
            var otherJogHandle = otherTarget as IDimensionExtensionLineJogHandle;

            if (thisJogHandle != null && otherJogHandle != null)
            {
                int result = thisJogHandle.IsStart.CompareTo(otherJogHandle.IsStart);
                if (result != 0)
                {
                    return result;
                }

                result = thisJogHandle.Index.CompareTo(otherJogHandle.Index);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisJogHandle.Parent, otherJogHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Break zig-zag handles are ordered only by parent.
            var thisZigZagHandle = thisTarget as IDimensionBreakZigZagHandle;
            var otherZigZagHandle = otherTarget as IDimensionBreakZigZagHandle;

            if (thisZigZagHandle != null && otherZigZagHandle != null)
            {
                int result = CompareTypesAndIds(thisZigZagHandle.Parent, otherZigZagHandle.Parent);
                if (result != 0)
                {
                    return result;
                }
            }

            // Dimensions count as annotations for the rules below.
            bool thisIsAnnotation = thisTarget is IAnnotation || thisTarget is IDimension;
            bool otherIsAnnotation = otherTarget is IAnnotation || otherTarget is IDimension;

            // A non-annotation whose parent is an annotation is treated as that annotation, and
            // its master is replaced by the annotation's master. If the other target is that same
            // annotation and this target is a selection handle, the handle sorts after it.
            if (!thisIsAnnotation && thisTarget != null && thisTarget.Parent is IAnnotation)
            {
                thisMaster = Occurrence.GetMaster<IEvaluation>(thisTarget.Parent);
                thisIsAnnotation = true;
                if (otherIsAnnotation && thisMaster == otherMaster && thisTarget is AnnotationSelectionHandle)
                {
                    return 1;
                }
            }

            // This block sees the annotation flag for this target as already updated above, so two
            // children of one annotation are both treated as annotations. A handle on the other
            // side then sorts after its annotation.
            if (!otherIsAnnotation && otherTarget != null && otherTarget.Parent is IAnnotation)
            {
                otherMaster = Occurrence.GetMaster<IEvaluation>(otherTarget.Parent);
                otherIsAnnotation = true;
                if (thisIsAnnotation && thisMaster == otherMaster && otherTarget is AnnotationSelectionHandle)
                {
                    return -1;
                }
            }

            // Annotations and dimensions go before edges, faces, datums and geometry
            if (thisIsAnnotation && !otherIsAnnotation)
            {
                // An annotation sorts ahead of a non-annotation only when the other is an edge,
                // face, datum, geometric item or leader point; against other types the rule does
                // not decide.
                if (otherEdge != null || otherFace || otherTarget is IDatum || otherTarget is IGeometric || otherTarget is IDimensionLeaderPoint)
                    return -1;
            }
            else if (otherIsAnnotation && !thisIsAnnotation)
            {
                if (thisEdge != null || thisFace || thisTarget is IDatum || thisTarget is IGeometric || thisTarget is IDimensionLeaderPoint)
                    return 1;
            }

            // Masters are compared by sorting id first, so elements of different masters separate
            // here even when their occurrence targets differ.
            if (CompareSortingIds(thisMaster, otherMaster) != 0)
            {
                return CompareSortingIds(thisMaster, otherMaster);
            }

            // When either target is an occurrence, so that it differs from its master, and the
            // masters tie, the targets' own sorting ids are compared next.
            if ((thisTarget != thisMaster || otherTarget != otherMaster) && CompareSortingIds(thisTarget, otherTarget) != 0)
            {
                return CompareSortingIds(thisTarget, otherTarget);
            }

            // Two datum axes compare by their own sorting ids and then by those of the evaluations
            // they are based on.
            IDatumAxis thisAxis = thisTarget as IDatumAxis;
            if (thisAxis != null)
            {
                IDatumAxis otherAxis = otherTarget as IDatumAxis;
                if (otherAxis != null)
                {
                    int result = CompareSortingIds(thisAxis, otherAxis);
                    if ((result) != 0)
                    {
                        return result;
                    }

                    result = CompareSortingIds(thisAxis.Evaluation, otherAxis.Evaluation);
                    if ((result) != 0)
                    {
                        return result;
                    }
                }
            }

            // Implicit custom objects are arbitrary and need to be sorted deterministically
            if (thisTarget is IImplicitCustomObject && otherTarget is IImplicitCustomObject)
            {
                // Implicit custom objects compare by sorting id first. When the ids tie,
                // GetHashCode is the fallback, so the order is only as stable as those hash codes.
                int result = CompareSortingIds(thisTarget, otherTarget);
                if (result != 0)
                {
                    return result;
                }
                result = thisTarget.GetHashCode().CompareTo(otherTarget.GetHashCode());
                if (result != 0)
                {
                    return result;
                }
            }

            // Implicit coordinate system axes of one system are ordered by AxisId, read through
            // the ICoordinateSystemAxis interface.
            var icsaThis = thisTarget as ImplicitCoordinateSystemAxis;
            var icsaOther = otherTarget as ImplicitCoordinateSystemAxis;

            if (icsaThis != null && icsaOther != null)
            {
                var result = ((ICoordinateSystemAxis)icsaThis).AxisId.CompareTo(((ICoordinateSystemAxis)icsaOther).AxisId);
                if (result != 0)
                {
                    return result;
                }
            }

            // Two segment points compare by their parent segments, then by their trimmed-curve
            // evaluations, then by whether each sits at an end of its owner's interval.
            var thisSegmentPoint = thisTarget as ISegmentPoint;
            var otherSegmentPoint = otherTarget as ISegmentPoint;

            if (thisSegmentPoint != null && otherSegmentPoint != null)
            {
                var thisSegment = thisSegmentPoint.Parent;
                var otherSegment = otherSegmentPoint.Parent;

                var result = CompareTypesAndIds(thisSegment, otherSegment);

                if (result != 0)
                {
                    return result;
                }

                // The parameters are read here for the end test below, which compares them against
                // the owner's interval start and end.
                var thisTrimmedCurveEvaluation = thisSegmentPoint.Evaluation;
                var thisParam = thisTrimmedCurveEvaluation.Param;
                var otherTrimmedCurveEvaluation = otherSegmentPoint.Evaluation;
                var otherParam = otherTrimmedCurveEvaluation.Param;

                result = TrimmedCurveEvaluationHelper.Compare(thisTrimmedCurveEvaluation, otherTrimmedCurveEvaluation);

                if (result != 0)
                {
                    return result;
                }

                var thisTrimmedCurveOwner = thisTrimmedCurveEvaluation.TrimmedCurveOwner;
                var otherTrimmedCurveOwner = otherTrimmedCurveEvaluation.TrimmedCurveOwner;

                // Despite its name, this flag is true at either end of the interval. With interval
                // [0,10], parameter 10 gives true and parameter 4 gives false, and because false
                // sorts first, the interior point at 4 sorts ahead.
                var thisIsStart = Accuracy.EqualDoubles(thisTrimmedCurveOwner.Interval.Start, thisParam) ||
                                  Accuracy.EqualDoubles(thisTrimmedCurveOwner.Interval.End, thisParam);

                var otherIsStart = Accuracy.EqualDoubles(otherTrimmedCurveOwner.Interval.Start, otherParam) ||
                                  Accuracy.EqualDoubles(otherTrimmedCurveOwner.Interval.End, otherParam);

                result = thisIsStart.CompareTo(otherIsStart);

                if (result != 0)
                {
                    return result;
                }
            }

            // Curve control points compare by parent, then by Index, so points on one curve come
            // in index order.
            var thisControlPoint = thisTarget as ICurveControlPoint;
            var otherControlPoint = otherTarget as ICurveControlPoint;

            if (thisControlPoint != null && otherControlPoint != null)
            {
                var result = CompareTypesAndIds(thisControlPoint.Parent, otherControlPoint.Parent);
                if (result != 0)
                {
                    return result;
                }

                result = thisControlPoint.Index.CompareTo(otherControlPoint.Index);
                if (result != 0)
                {
                    return result;
                }
            }

            // Face control points compare by parent, then by RelativeIndex.
            var thisFaceControlPoint = thisTarget as IFaceControlPoint;
            var otherFaceControlPoint = otherTarget as IFaceControlPoint;

            if (thisFaceControlPoint != null && otherFaceControlPoint != null)
            {
                var result = CompareTypesAndIds(thisFaceControlPoint.Parent, otherFaceControlPoint.Parent);

                if (result != 0)
                {
                    return result;
                }

                result = thisFaceControlPoint.RelativeIndex.CompareTo(otherFaceControlPoint.RelativeIndex);

                if (result != 0)
                {
                    return result;
                }
            }

            // Leader points order by parent dimension, then by Index.
            var thisLeaderPoint = thisTarget as IDimensionLeaderPoint;
            var otherLeaderPoint = otherTarget as IDimensionLeaderPoint;

            if (thisLeaderPoint != null && otherLeaderPoint != null)
            {
                var result = CompareTypesAndIds(thisLeaderPoint.Parent, otherLeaderPoint.Parent);
                if (result != 0)
                {
                    return result;
                }

                result = thisLeaderPoint.Index.CompareTo(otherLeaderPoint.Index);
                if (result != 0)
                {
                    return result;
                }
            }

            // Parent terminal leader points of one parent differ only by runtime class, so the
            // type name is the last key; two of the same class tie and fall through.
            var thisParentTerminalLeaderPoint = thisTarget as IParentTerminalLeaderPoint;
            var otherParentTerminalLeaderPoint = otherTarget as IParentTerminalLeaderPoint;

            if (thisParentTerminalLeaderPoint != null && otherParentTerminalLeaderPoint != null)
            {
                var result = CompareTypesAndIds(thisParentTerminalLeaderPoint.Parent, otherParentTerminalLeaderPoint.Parent);

                if (result != 0)
                {
                    return result;
                }

                result = thisParentTerminalLeaderPoint.GetType().Name.CompareTo(otherParentTerminalLeaderPoint.GetType().Name);

                if (result != 0)
                {
                    return result;
                }
            }

            var thisTerminalLeaderPoint = thisTarget as ITerminalLeaderPoint;
            var otherTerminalLeaderPoint = otherTarget as ITerminalLeaderPoint;

            if (thisTerminalLeaderPoint != null && otherTerminalLeaderPoint != null)
            {
                var result = CompareTypesAndIds(thisTerminalLeaderPoint.Parent, otherTerminalLeaderPoint.Parent);

                if (result != 0)
                {
                    return result;
                }

                result = thisTerminalLeaderPoint.GetType().Name.CompareTo(otherTerminalLeaderPoint.GetType().Name);

                if (result != 0)
                {
                    return result;
                }
            }

            // Note handle boxes on tied parents fall back to the parents' hash codes.
            var thisNoteHandle = thisTarget as INoteHandleBox;
            var otherNoteHandle = otherTarget as INoteHandleBox;

            if (thisNoteHandle != null && otherNoteHandle != null)
            {
                var result = CompareTypesAndIds(thisNoteHandle.Parent, otherNoteHandle.Parent);
                if (result != 0)
                {
                    return result;
                }

                // This second key only separates parents that CompareTypesAndIds ranked equal, and
                // its result depends on GetHashCode.
                result = thisNoteHandle.Parent.GetHashCode().CompareTo(otherNoteHandle.Parent.GetHashCode());
                if (result != 0)
                {
                    return result;
                }
            }

            var thisJogLeaderPoint = thisTarget as IAbstractJogLeaderPoint;
            var otherJogLeaderPoint = otherTarget as IAbstractJogLeaderPoint;

            if (thisJogLeaderPoint != null && otherJogLeaderPoint != null)
            {
                var result = CompareTypesAndIds(thisJogLeaderPoint.Parent, otherJogLeaderPoint.Parent);
                if (result != 0)
                {
                    return result;
                }

                result = thisJogLeaderPoint.GetType().Name.CompareTo(otherJogLeaderPoint.GetType().Name);
                if (result != 0)
                {
                    return result;
                }
            }

            // Two surface finish notes are always decided by this block: ImplicitEvalIndex first,
            // then the parent result, even when that result is 0. Later rules never see this pair.
            var thisSurfaceFinishNote = thisTarget as ISurfaceFinishNote;
            var otherSurfaceFinishNote = otherTarget as ISurfaceFinishNote;

            if (thisSurfaceFinishNote != null && otherSurfaceFinishNote != null)
            {
                var result = thisSurfaceFinishNote.ImplicitEvalIndex.CompareTo(otherSurfaceFinishNote.ImplicitEvalIndex);
                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisSurfaceFinishNote.Parent, otherSurfaceFinishNote.Parent);
                return result;
            }

            // Two block instance notes are also fully decided here. They order by the position of
            // their original note in the block occurrence's VariableNoteOriginals, then by parent.
            var thisBlockInstanceNote = thisTarget as IBlockInstanceNote;
            var otherBlockInstanceNote = otherTarget as IBlockInstanceNote;

            if (thisBlockInstanceNote != null && otherBlockInstanceNote != null)
            {
                int result = 0;
                // A note with no original keeps -1, so it sorts ahead of any note whose original
                // is found at index 0 or later.
                int thisIndex = -1;
                int otherIndex = -1;

                if (thisBlockInstanceNote.OriginalNoteOccurrence != null)
                {
                    thisIndex = thisBlockInstanceNote.Parent.BlockOccurrence.VariableNoteOriginals.IndexOf(thisBlockInstanceNote.OriginalNoteOccurrence);
                }

                if (otherBlockInstanceNote.OriginalNoteOccurrence != null)
                {
                    otherIndex = otherBlockInstanceNote.Parent.BlockOccurrence.VariableNoteOriginals.IndexOf(otherBlockInstanceNote.OriginalNoteOccurrence);
                }

                result = thisIndex.CompareTo(otherIndex);

                if (result != 0)
                {
                    return result;
                }

                result = CompareTypesAndIds(thisBlockInstanceNote.Parent, otherBlockInstanceNote.Parent);
                return result;
            }

            // Occurrences sort ahead of non-occurrences. Two occurrences compare by their
            // originals, then by their immediate instances, with both reached through recursion.
            var thisOccurrence = thisTarget as IOccurrence;
            var otherOccurrence = otherTarget as IOccurrence;

            if (thisOccurrence != null && otherOccurrence == null)
            {
                return -1;
            }

            if (otherOccurrence != null && thisOccurrence == null)
            {
                return 1;
            }

            // Both targets are occurrences here, because the two checks above return whenever only
            // one of them is.
            if (thisOccurrence != null)
            {
                var result = CompareTypesAndIds(thisOccurrence.Original, otherOccurrence.Original);
                if (result != 0)
                {
                    return result;
                }
                result = CompareTypesAndIds(thisOccurrence.ImmediateInstance, otherOccurrence.ImmediateInstance);
                if (result != 0)
                {
                    return result;
                }
            }

            // Implicit notes sort ahead of every non-implicit note. Two implicit notes compare by
            // size and then by their original notes.
            var otherImplicitNote = otherTarget as IImplicitNoteBase;
            var thisImplicitNote = thisTarget as IImplicitNoteBase;

            if (thisImplicitNote != null && otherImplicitNote != null)
            {
                // Width is compared before height. For example, widths 10 and 12 give -1 whatever
                // the heights are.
                int result = CompareWidthAndHeight(thisImplicitNote, otherImplicitNote);
                if (result != 0)
                {
                    return result;
                }
                result = CompareTypesAndIds(thisImplicitNote.OriginalNote, otherImplicitNote.OriginalNote);
                if (result != 0)
                {
                    return result;
                }
            }
            else if (thisImplicitNote != null)
            {
                return -1;
            }
            else if (otherImplicitNote != null)
            {
                return 1;
            }

            // Two transient geometry objects are ordered by TransientGeometryIndex.
            var thisTransient = thisTarget as TransientGeometryBase;
            var otherTransient = otherTarget as TransientGeometryBase;
            if (thisTransient != null)
            {
                var otherIndex = otherTransient as TransientGeometryBase;
                if (otherIndex != null)
                {
                    var result = thisTransient.TransientGeometryIndex.CompareTo(otherIndex.TransientGeometryIndex);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            // A tolerance value handle sorts ahead of a tolerance value element handle.
            if (thisTarget is IToleranceValueHandle && otherTarget is IToleranceValueElementHandle)
                return -1;
            if (thisTarget is IToleranceValueElementHandle && otherTarget is IToleranceValueHandle)
                return 1;

            // Camera target and position handles go before cameras
            if (thisTarget is ICameraTargetProxy || thisTarget is ICameraPositionProxy)
            {
                if (otherTarget is ICameraProxy)
                    return -1;
            }
            if (thisTarget is ICameraProxy)
            {
                if (otherTarget is ICameraPositionProxy || otherTarget is ICameraTargetProxy)
                    return +1;
            }

            {
                // This is the generic fallback for unrelated types: the runtime type name,
                // compared with string.CompareTo, which is culture-sensitive. Targets of the same
                // class continue to the last rule.
                int result = thisTarget.GetType().Name.CompareTo(otherTarget.GetType().Name);
                if (result != 0)
                    return result;
            }

            // Implicit eval indexes are compared only when both indexes have the same runtime
            // type; otherwise the method reports a tie.
            if (thisTarget is IHasImplicitEvalIndex thisEvalIndex
                && otherTarget is IHasImplicitEvalIndex otherEvalIndex
                && thisEvalIndex.ImplicitEvalIndex.GetType() == otherEvalIndex.ImplicitEvalIndex.GetType())
            {
                return thisEvalIndex.ImplicitEvalIndex.CompareTo(otherEvalIndex.ImplicitEvalIndex);
            }

            // A 0 here means no rule could separate the two targets; callers then fall back to
            // distance or treat them as tied.
            return 0;
        }

        /// <summary>
        /// A loop proxy sorts after any face listed in its parent's Faces, in either argument
        /// order. Every other pair gives 0. The caller runs this only when its LegacyBehavior check
        /// passes.
        /// </summary>
        private static int CompareLoopObjects(IEvaluation a, IEvaluation b)
        {
            ILoopEdgesProxy thisLoop = a as ILoopEdgesProxy;
            INominalFace otherFace = b as INominalFace;
            // The loop's Parent must be non-null, since its Faces collection is read directly.
            if (thisLoop != null && otherFace != null && thisLoop.Parent.Faces.Contains(otherFace))
            {
                return 1;
            }

            thisLoop = b as ILoopEdgesProxy;
            otherFace = a as INominalFace;
            if (thisLoop != null && otherFace != null && thisLoop.Parent.Faces.Contains(otherFace))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Compares sheet metal objects with the faces, edges, loops, edge points and pattern members they contain.
        /// </summary>
        public static int CompareSheetMetalObjects(IEvaluation a, double d1, IEvaluation b, double d2)
        {
            // Give the root SMT faces another chance to win even if they're farther
            // away from the camera than the SMT features they contain
            if (d1.CompareTo(d2) == 0)
            {
                // Exact equality of the distances (CompareTo, not a tolerance) lets a sheet metal
                // object beat any non-sheet-metal hit at the same depth, before the containment
                // rules run.
                ISheetMetalObject sheetMetalObjectA = a as ISheetMetalObject;
                ISheetMetalObject sheetMetalObjectB = b as ISheetMetalObject;
                if (sheetMetalObjectA != null && sheetMetalObjectB == null)
                    return -1;

                if (sheetMetalObjectA == null && sheetMetalObjectB != null)
                    return 1;
            }

            // Each pair below returns as soon as its types match, giving -1 or 1 when the face is
            // contained and 0 otherwise. A contained face puts the sheet metal feature first, and
            // a 0 stops this method, so later generic rules are skipped for that pair.
            if (a is ISheetMetalJunction && b is INominalFace)
            {
                ISheetMetalJunction thisSmtFeature = (ISheetMetalJunction)a;
                INominalFace otherFace = (INominalFace)b;
                if (thisSmtFeature.Faces.Contains(otherFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is ISheetMetalJunction)
            {
                ISheetMetalJunction otherSmtFeature = (ISheetMetalJunction)b;
                INominalFace thisFace = (INominalFace)a;
                if (otherSmtFeature.Faces.Contains(thisFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            if (a is ISheetMetalBendRelief && b is INominalFace)
            {
                ISheetMetalBendRelief thisSmtReliefRelief = (ISheetMetalBendRelief)a;
                INominalFace otherFace = (INominalFace)b;
                if (thisSmtReliefRelief.Faces.Contains(otherFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is ISheetMetalBendRelief)
            {
                ISheetMetalBendRelief otherSmtReliefRelief = (ISheetMetalBendRelief)b;
                INominalFace thisFace = (INominalFace)a;
                if (otherSmtReliefRelief.Faces.Contains(thisFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            if (a is ISheetMetalCornerRelief && b is INominalFace)
            {
                ISheetMetalCornerRelief thisSmtCornerRelief = (ISheetMetalCornerRelief)a;
                INominalFace otherFace = (INominalFace)b;
                if (thisSmtCornerRelief.Faces.Contains(otherFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is ISheetMetalCornerRelief)
            {
                ISheetMetalCornerRelief otherSmtCornerRelief = (ISheetMetalCornerRelief)b;
                INominalFace thisFace = (INominalFace)a;
                if (otherSmtCornerRelief.Faces.Contains(thisFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // This generic rule is reached only by sheet metal objects that none of the junction,
            // bend relief or corner relief branches above matched against a face.
            if (a is ISheetMetalObject && b is INominalFace)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)a;
                INominalFace nominalFace = (INominalFace)b;
                if (DoesSmtObjectGoBeforeFace(sheetMetalObject, nominalFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is ISheetMetalObject)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)b;
                INominalFace otherFace = (INominalFace)a;
                if (DoesSmtObjectGoBeforeFace(sheetMetalObject, otherFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // An edge counts as contained when any face of the sheet metal object lists it;
            // otherwise the pair gives 0.
            if (a is ISheetMetalObject && b is INominalEdge)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)a;
                INominalEdge nominalEdge = (INominalEdge)b;
                if (SmtObjectContainsEdge(sheetMetalObject, nominalEdge))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalEdge && b is ISheetMetalObject)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)b;
                INominalEdge otherEdge = (INominalEdge)a;
                if (SmtObjectContainsEdge(sheetMetalObject, otherEdge))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // A loop proxy is contained when at least one edge of its Loop lies on the sheet metal
            // object's faces.
            if (a is ISheetMetalObject && b is ILoopEdgesProxy)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)a;
                ILoopEdgesProxy loop = (ILoopEdgesProxy)b;
                if (SmtObjectContainsAnyEdge(sheetMetalObject, loop.Loop))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is ILoopEdgesProxy && b is ISheetMetalObject)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)b;
                ILoopEdgesProxy loop = (ILoopEdgesProxy)a;
                if (SmtObjectContainsAnyEdge(sheetMetalObject, loop.Loop))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // An edge point is contained when any of its adjacent nominal edges is on the object's
            // faces.
            if (a is ISheetMetalObject && b is IEdgePoint)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)a;
                IEdgePoint edgePoint = (IEdgePoint)b;
                if (SmtObjectContainsEdgePoint(sheetMetalObject, edgePoint))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is IEdgePoint && b is ISheetMetalObject)
            {
                ISheetMetalObject sheetMetalObject = (ISheetMetalObject)b;
                IEdgePoint edgePoint = (IEdgePoint)a;
                if (SmtObjectContainsEdgePoint(sheetMetalObject, edgePoint))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // Pattern members join the containment rules only while the UpselectPatternMembers
            // flag is on; they are contained when the two face sets share any face.
            if (LegacyHelper.UpselectPatternMembers)
            {
                if (a is ISheetMetalObject && b is IPatternMember)
                {
                    ISheetMetalObject sheetMetalObject = (ISheetMetalObject)a;
                    IPatternMember patternMember = (IPatternMember)b;
                    if (sheetMetalObject.Faces.ContainsAny(patternMember.Faces))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (a is IPatternMember && b is ISheetMetalObject)
                {
                    ISheetMetalObject sheetMetalObject = (ISheetMetalObject)b;
                    IPatternMember patternMember = (IPatternMember)a;
                    if (sheetMetalObject.Faces.ContainsAny(patternMember.Faces))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks if the nominal face is contained within the Sheet Metal object
        /// </summary>
        private static bool DoesSmtObjectGoBeforeFace(ISheetMetalObject smtObj, INominalFace nomFace)
        {
            // Miters claim more faces than other objects: a face adjacent to any of the miter's
            // faces also counts. For any other object, only a face in its own Faces counts.
            var miter = smtObj as ISheetMetalMiter;
            if (miter != null)
            {
                if (miter.Faces.Contains(nomFace))
                {
                    return true;
                }
                else
                {
                    // The adjacent-face test is reached only when the face itself is not a miter
                    // face.
                    return miter.Faces.ContainsAny(nomFace.AdjacentFaces);
                }
            }

            return smtObj.Faces.Contains(nomFace);
        }

        /// <summary>
        /// Checks if the nominal edge is contained within the sheet metal object
        /// </summary>
        private static bool SmtObjectContainsEdge(ISheetMetalObject smtObj, INominalEdge nomEdge)
        {
            // Scans each face's edge collection in turn, so the cost grows with faces times edges;
            // an object with no faces never contains an edge.
            return smtObj.Faces.Any(nomFace => nomFace.Edges.Contains(nomEdge));
        }

        /// <summary>
        /// Checks if any of the nominal edges are contained in the sheet metal object
        /// </summary>
        private static bool SmtObjectContainsAnyEdge(ISheetMetalObject smtObj, ICollection<INominalEdge> nomEdges)
        {
            // Stops at the first contained edge. An empty collection gives false.
            foreach (var edge in nomEdges)
            {
                if (SmtObjectContainsEdge(smtObj, edge))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if and of the edges contained within the edge point are within the sheet metal object
        /// </summary>
        private static bool SmtObjectContainsEdgePoint(ISheetMetalObject smtObj, IEdgePoint edgePoint)
        {
            // Adjacent edges that are not INominalEdge are skipped by OfType, so only nominal
            // edges can make the point count as contained.
            foreach (var edge in edgePoint.AdjacentEdges.OfType<INominalEdge>())
            {
                if (SmtObjectContainsEdge(smtObj, edge))
                    return true;
            }

            return false;
        }

        // Sorts holes before the faces and pattern members they contain
        private static int CompareHoleObjects(IEvaluation a, double d1, IEvaluation b, double d2)
        {
            // Give the root holes another chance to win even if they're farther
            // away from the camera than the faces/members/sketches they contain
            if (d1.CompareTo(d2) == 0)
            {
                // The hole rule mirrors the sheet metal one: with exactly equal distances, any
                // hole beats a non-hole before the face containment test runs.
                INominalHole holeA = a as INominalHole;
                INominalHole holeB = b as INominalHole;
                if (holeA != null && holeB == null)
                    return -1;

                if (holeA == null && holeB != null)
                    return 1;
            }

            // A hole sorts ahead of a face it lists, and a face not in the hole gives 0.
            if (a is INominalHole && b is INominalFace)
            {
                INominalHole hole = (INominalHole)a;
                INominalFace otherFace = (INominalFace)b;
                if (hole.Faces.Contains(otherFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is INominalHole)
            {
                INominalHole hole = (INominalHole)b;
                INominalFace thisFace = (INominalFace)a;
                if (hole.Faces.Contains(thisFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // Holes against pattern members are compared only under the UpselectPatternMembers
            // flag, with any shared face counting as containment.
            if (LegacyHelper.UpselectPatternMembers)
            {
                if (a is INominalHole && b is IPatternMember)
                {
                    INominalHole hole = (INominalHole)a;
                    IPatternMember patternMember = (IPatternMember)b;
                    if (hole.Faces.ContainsAny(patternMember.Faces))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (a is IPatternMember && b is INominalHole)
                {
                    INominalHole hole = (INominalHole)b;
                    IPatternMember patternMember = (IPatternMember)a;
                    if (hole.Faces.ContainsAny(patternMember.Faces))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            return 0;
        }

        // Sorts pattern members after the faces they contain
        private static int ComparePatternMemberObjects(IEvaluation a, IEvaluation b)
        {
            // This is the opposite of the hole and sheet metal rules: a pattern member sorts after
            // a face it contains. Every other pair gives 0.
            if (a is IPatternMember && b is INominalFace)
            {
                IPatternMember member = (IPatternMember)a;
                INominalFace otherFace = (INominalFace)b;
                if (member.Faces.Contains(otherFace))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else if (a is INominalFace && b is IPatternMember)
            {
                IPatternMember pattern = (IPatternMember)b;
                INominalFace thisFace = (INominalFace)a;
                if (pattern.Faces.Contains(thisFace))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Sorts the IWeldObjects of a model based on their distance along element and their hash codes.
        /// Every IWeldObject will be sorted before anything else in the model if their distances are equal to the other element checked
        /// </summary>
        /// <param name="a">A model element</param>
        /// <param name="d1">Distance between IWeldObject and visual camera</param>
        /// <param name="b">A model element</param>
        /// <param name="d2">Distance of another model element from visual camera</param>
        private static int CompareFilletWeldObjects(object a, double d1, object b, double d2)
        {
            // Give IWeldObjects a chance to win even if they're farther away from camera than
            // other geometries
            if (d1.CompareTo(d2) == 0)
            {
                // With exactly equal distances, weld objects beat non-weld objects first, and weld
                // points beat non-weld-points second.
                IWeldObject thisWeldObject = a as IWeldObject;
                IWeldObject otherWeldObject = b as IWeldObject;
                if (thisWeldObject != null && otherWeldObject == null)
                    return -1;

                if (thisWeldObject == null && otherWeldObject != null)
                    return 1;

                IWeldPoint thisWeldPoint = a as IWeldPoint;
                IWeldPoint otherWeldPoint = b as IWeldPoint;
                if (thisWeldPoint != null && otherWeldPoint == null)
                    return -1;

                if (thisWeldPoint == null && otherWeldPoint != null)
                    return 1;
            }

            // Compare never returns 0 for a non-null weld object, so once either side is a weld
            // object, the result is decided here whatever the distances.
            if (a is IWeldObject)
            {
                int k = Compare(a as IWeldObject, b);
                if (k != 0)
                    return k;
            }

            // The helper always judges from the weld's side, so the result is negated to keep a's
            // point of view. For example, Compare(b, a) = -1 (b first) becomes 1.
            if (b is IWeldObject)
            {
                int k = -Compare(b as IWeldObject, a);
                if (k != 0)
                    return k;
            }

            // Weld points are handled only after both weld object checks, so a weld object against
            // a weld point is settled above.
            if (a is IWeldPoint)
            {
                int k = Compare(a as IWeldPoint, b);
                if (k != 0)
                    return k;
            }

            if (b is IWeldPoint)
            {
                int k = -Compare(b as IWeldPoint, a);
                if (k != 0)
                    return k;
            }

            return 0;


        }

        /// <summary>
        /// Overloaded comparison method that takes in IWeldPoints as one of the objects being compared
        /// </summary>
        private static int Compare(IWeldPoint weldP, object o)
        {
            // Against a non-weld-point, the weld point always returns -1 and goes first. Two weld
            // points are ordered by GetHashCode: with hashes 7 and 3, the first gives 1 and sorts
            // after.
            if (weldP == null)
                return 0;
            if (o is IWeldPoint)
            {
                // Equal hash codes also return 1 from this branch.
                if (weldP.GetHashCode() >= o.GetHashCode())
                    return 1;
                return -1;
            }
            else
            {
                return -1;
            }


        }

        /// <summary>
        /// Overloaded comparison method that takes in IWeldObjects as one of the objects being compared
        /// </summary>
        private static int Compare(IWeldObject weld, object o)
        {
            // The weld object helper has the same shape: -1 against any non-weld-object, and
            // hash-code order between two weld objects.
            if (weld == null)
                return 0;
            if (o is IWeldObject)
            {
                if (weld.GetHashCode() >= o.GetHashCode())
                    return 1;
                return -1;
            }
            else
            {
                return -1;
            }


        }

        /// <summary>
        /// Check edge and face master design bodies for same body type comparison. If they have the same body type, then
        /// leave the decision to later comparisons, if not then sort by body type, lightweight, then single body type.
        /// </summary>
        private static int DoSelectionBias(IEvaluation thisMaster, IEvaluation otherMaster)
        {
            // The parameters are named masters, but CompareTypesAndIds passes the raw targets.
            // Edges and faces take their Parent as the body, and edge points take their
            // grandparent.
            IDesignBody this_body = null;
            if (thisMaster is IDesignEdge || thisMaster is IDesignFace)
            {
                this_body = (IDesignBody)thisMaster.Parent;
            }
            else if (thisMaster is IEdgePoint)
            {
                // The casts throw if those parents are not design bodies, so callers must only
                // pass edges, faces and edge points that belong to design bodies.
                this_body = (IDesignBody)thisMaster.Parent.Parent;
            }

            IDesignBody other_body = null;
            if (otherMaster is IDesignEdge || otherMaster is IDesignFace)
            {
                other_body = (IDesignBody)otherMaster.Parent;
            }
            else if (otherMaster is IEdgePoint)
            {
                other_body = (IDesignBody)otherMaster.Parent.Parent;
            }

            // A target that is none of these kinds counts as Solid. For example, a
            // lightweight-body face against a datum gives Lightweight against Solid, so -1 is
            // returned.
            DesignBodyType this_type = this_body == null ? DesignBodyType.Solid : this_body.Type;
            DesignBodyType other_type = other_body == null ? DesignBodyType.Solid : other_body.Type;

            // Lightweight beats every other type, and SingleVariableThickness beats everything
            // except Lightweight. Any other pair of different types gives 0.
            if (this_type == other_type)
            {
                return 0;
            }
            else if (this_type == DesignBodyType.Lightweight)
            {
                //send lightweight to front
                return -1;
            }
            else if (other_type == DesignBodyType.Lightweight)
            {
                //send lightweight to front
                return 1;
            }
            else if (this_type == DesignBodyType.SingleVariableThickness)
            {
                //send single body to front
                return -1;
            }
            else if (other_type == DesignBodyType.SingleVariableThickness)
            {
                //send single body to front
                return 1;
            }

            return 0;

        }

        /// <summary>
        /// Compares section, sweep and UV sketch curves with each other and with other sketch curves.
        /// </summary>
        private static int CompareSketchCurves(IEvaluation thisMaster, IEvaluation otherMaster)
        {
            // Returns 0 unless at least one master is a sketch curve. Two curves of the same
            // special kind compare within their kind, and a special curve against a plain sketch
            // curve sorts after it but ahead of any non-sketch-curve.
            ISketchCurve thisSketchCurve = thisMaster as ISketchCurve;
            ISketchCurve otherSketchCurve = otherMaster as ISketchCurve;
            if (thisSketchCurve == null && otherSketchCurve == null) { return 0; }
            ISectionCurve thisSectionCurve = thisMaster as ISectionCurve;
            ISectionCurve otherSectionCurve = otherMaster as ISectionCurve;
            ISweepSketchCurve thisSweepSketchCurve = thisMaster as ISweepSketchCurve;
            ISweepSketchCurve otherSweepSketchCurve = otherMaster as ISweepSketchCurve;
            IUVSketchCurve thisUVSketchCurve = thisMaster as IUVSketchCurve;
            IUVSketchCurve otherUVSketchCurve = otherMaster as IUVSketchCurve;
            int returnValue = 0;
            // Two section curves order by their faces, then by CompareFaceAndIndexToOther. A full
            // tie leaves returnValue 0, and the final return is then reached because the branches
            // form an else-if chain.
            if (thisSectionCurve != null && otherSectionCurve != null)
            {
                // Two sketch curves: section curves must pick first according to face
                INominalFace thisFace = thisSectionCurve.Face;
                INominalFace otherFace = otherSectionCurve.Face;
                returnValue = CompareTypesAndIds(thisFace, otherFace);
                if (returnValue == 0)
                {
                    // This runs only when the faces tie, so curves on different faces never reach
                    // the face-and-index comparison.
                    returnValue = thisSectionCurve.CompareFaceAndIndexToOther(otherSectionCurve);
                }
                if (returnValue != 0) { return returnValue; }
            }
            else if (thisSweepSketchCurve != null && otherSweepSketchCurve != null)
            {
                // Two sketch curves: sweep curves must pick first according to the body
                INominalBody thisBody = thisSweepSketchCurve.Parent.Parent;
                // For a sweep curve, the body is its parent's parent. Ties between bodies fall to
                // ImplicitEvalIndex.
                INominalBody otherBody = otherSweepSketchCurve.Parent.Parent;
                returnValue = CompareTypesAndIds(thisBody, otherBody);
                if (returnValue == 0)
                {
                    returnValue = thisSweepSketchCurve.ImplicitEvalIndex.CompareTo(otherSweepSketchCurve.ImplicitEvalIndex);
                }
                if (returnValue != 0) { return returnValue; }
            }
            else if (thisUVSketchCurve != null && otherUVSketchCurve != null)
            {
                // Two sketch curves: UV curves must pick first according to face
                INominalFace thisFace = thisUVSketchCurve.Parent.Face;
                INominalFace otherFace = otherUVSketchCurve.Parent.Face;
                returnValue = CompareTypesAndIds(thisFace, otherFace);
                if (returnValue == 0)
                {
                    returnValue = thisUVSketchCurve.ImplicitEvalIndex.CompareTo(otherUVSketchCurve.ImplicitEvalIndex);
                }
                if (returnValue != 0) { return returnValue; }
            }
            else if (thisSectionCurve != null)
            {
                // A special curve paired with a curve of another kind, or with a non-special one,
                // lands in these one-sided branches. Against any ISketchCurve it returns 1, and
                // against a non-sketch-curve it returns -1.
                if (otherSketchCurve != null) { return 1; }
                return -1;
            }
            else if (otherSectionCurve != null)
            {
                if (thisSketchCurve != null) { return -1; }
                return 1;
            }
            else if (thisSweepSketchCurve != null)
            {
                if (otherSketchCurve != null) { return 1; }
                return -1;
            }
            else if (otherSweepSketchCurve != null)
            {
                if (thisSketchCurve != null) { return -1; }
                return 1;
            }
            else if (thisUVSketchCurve != null)
            {
                if (otherSketchCurve != null) { return 1; }
                return -1;
            }
            else if (otherUVSketchCurve != null)
            {
                if (thisSketchCurve != null) { return -1; }
                return 1;
            }
            return 0;
        }

        private static int CompareMeshCurvesAndSketchCurves(IEvaluation thisMaster, IEvaluation otherMaster)
        {
            // Mesh section curves sort after sketch curves, two mesh curves tie, and pairs with no
            // sketch curve give 0.
            ISketchCurve thisSketchCurve = thisMaster as ISketchCurve;
            ISketchCurve otherSketchCurve = otherMaster as ISketchCurve;
            if (thisSketchCurve == null && otherSketchCurve == null) { return 0; }
            IMeshSectionCurve thisMeshCurve = thisMaster as IMeshSectionCurve;
            IMeshSectionCurve otherMeshCurve = otherMaster as IMeshSectionCurve;
            // This pair check comes first, so two mesh curves never reach the one-sided rules
            // below.
            if (thisMeshCurve != null && otherMeshCurve != null)
            {
                return 0;
            }
            else if (thisMeshCurve != null && otherSketchCurve != null)
            {
                return 1;
            }
            else if (otherMeshCurve != null && thisSketchCurve != null)
            {
                return -1;
            }
            return 0;

        }

        /// <summary>
        /// Block entities are ordered by kind: vertices first, then edge points, then edges, then
        /// faces, then volumes. Block edges also beat mesh edge controls. Entities of the same kind
        /// use numbering keys, and distance along settles the remaining ties.
        /// </summary>
        private static int CompareBlockEntities(IEvaluation blkEnt1, double distanceAlong, IEvaluation blkEnt2, double otherDistanceAlong)
        {
            // If the first object is a Block vertex
            if (blkEnt1 is IBlockVertex vertex1 && blkEnt2 is IBlockVertex vertex2)
            {
                // Sort first on vertex number
                if (vertex1.HexaNumber < vertex2.HexaNumber)
                {
                    return -1;
                }
                else if (vertex1.HexaNumber > vertex2.HexaNumber)
                {
                    return 1;
                }
                else
                {
                    // Sort next on distance along
                    if (!GeometryAccuracy.EqualDoubles(distanceAlong, otherDistanceAlong))
                    {
                        return distanceAlong.CompareTo(otherDistanceAlong);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            // Only the bool results of these type tests are used.
            bool thisIsIAnalysisMeshEdgeControl = blkEnt1 is IAnalysisMeshEdgeControl thisIAnalysisMeshEdgeControl;
            bool otherIsIAnalysisMeshEdgeControl = blkEnt2 is IAnalysisMeshEdgeControl otherIAnalysisMeshEdgeControl;

            // A block edge beats a mesh edge control whatever their distances along the ray.
            IBlockEdge thisBlockEdge = blkEnt1 as IBlockEdge;
            IBlockEdge otherBlockEdge = blkEnt2 as IBlockEdge;

            // Always select Blockmesh edges before Mesh edges, even if Mesh edges are closer.
            if (thisBlockEdge != null && otherIsIAnalysisMeshEdgeControl)
            {
                return -1;
            }
            else if (otherBlockEdge != null && thisIsIAnalysisMeshEdgeControl == true)
            {
                return 1;
            }

            // If the first object is a Block Corner
            if (blkEnt1 is IBlockVertex && blkEnt2 is IBlockEdge)
            {
                return -1;
            }
            else if (blkEnt1 is IBlockEdge && blkEnt2 is IBlockVertex)
            {
                return 1;
            }
            // If the first object is a Block Edge
            else if (blkEnt1 is IBlockEdge && blkEnt2 is IBlockEdge)
            {
                // Two edges compare by a Cantor pairing of their start and end vertex numbers. The
                // long cast keeps the product from overflowing int.
                IBlockEdge edge1 = (IBlockEdge)blkEnt1;
                IBlockEdge edge2 = (IBlockEdge)blkEnt2;

                // Sort first on a pairing of the vertex numbers
                int sumDivisorA = edge1.StartVertex.HexaNumber + edge1.EndVertex.HexaNumber;
                int sumDivisorB = edge2.StartVertex.HexaNumber + edge2.EndVertex.HexaNumber;

                // Worked example: start 2, end 3 gives sum 5, then 5*6/2 + 3 = 18, while start 3,
                // end 2 gives 15 + 2 = 17. For non-negative numbers, equal values mean equal start
                // and end.
                long vertexCheckValueA = (long)(sumDivisorA) * (sumDivisorA + 1) / 2 + edge1.EndVertex.HexaNumber;
                long vertexCheckValueB = (long)(sumDivisorB) * (sumDivisorB + 1) / 2 + edge2.EndVertex.HexaNumber;

                if (vertexCheckValueA < vertexCheckValueB)
                {
                    return -1;
                }
                else if (vertexCheckValueA > vertexCheckValueB)
                {
                    return 1;
                }

                // Sort next on distance along
                if (!GeometryAccuracy.EqualDoubles(distanceAlong, otherDistanceAlong))
                {
                    return distanceAlong.CompareTo(otherDistanceAlong);
                }
            }

            // If the first object is a Block Edge Point
            if (blkEnt1 is IBlockVertex && blkEnt2 is IBlockEdgePoint)
            {
                // An edge point sorts after a vertex and ahead of an edge. Two edge points use the
                // same pairing on their parent edges, then their Index.
                return -1;
            }
            else if (blkEnt1 is IBlockEdgePoint && blkEnt2 is IBlockVertex)
            {
                return 1;
            }
            else if (blkEnt1 is IBlockEdgePoint && blkEnt2 is IBlockEdge)
            {
                return -1;
            }
            else if (blkEnt1 is IBlockEdge && blkEnt2 is IBlockEdgePoint)
            {
                return 1;
            }
            // If the first object is a Block Edge Point
            else if (blkEnt1 is IBlockEdgePoint && blkEnt2 is IBlockEdgePoint)
            {
                IBlockEdgePoint thisPoint = (IBlockEdgePoint)blkEnt1;
                IBlockEdgePoint otherPoint = (IBlockEdgePoint)blkEnt2;
                IBlockEdge thisEdge = thisPoint.Parent;
                IBlockEdge otherEdge = otherPoint.Parent;

                int sumDivisorA = thisEdge.StartVertex.HexaNumber + thisEdge.EndVertex.HexaNumber;
                int sumDivisorB = otherEdge.StartVertex.HexaNumber + otherEdge.EndVertex.HexaNumber;

                long vertexCheckValueA = (long)(sumDivisorA) * (sumDivisorA + 1) / 2 + thisEdge.EndVertex.HexaNumber;
                long vertexCheckValueB = (long)(sumDivisorB) * (sumDivisorB + 1) / 2 + otherEdge.EndVertex.HexaNumber;

                if (vertexCheckValueA < vertexCheckValueB)
                {
                    return -1;
                }
                else if (vertexCheckValueA > vertexCheckValueB)
                {
                    return 1;
                }
                else
                {
                    if (thisPoint.Index < otherPoint.Index)
                    {
                        return -1;
                    }
                    else if (otherPoint.Index < thisPoint.Index)
                    {
                        return 1;
                    }
                }
            }

            // If the first object is a Block Face
            IBlockFace thisFace = blkEnt1 as IBlockFace;
            // Vertices, edges and edge points each sort ahead of a block face. Two faces then
            // order by distance, vertex count, vertex numbers position by position, neighbour
            // superblock, superblock and finally moniker text.
            IBlockFace otherFace = blkEnt2 as IBlockFace;

            if (blkEnt1 is IBlockVertex && otherFace != null)
            {
                return -1;
            }
            else if (thisFace != null && blkEnt2 is IBlockVertex)
            {
                return 1;
            }
            else if (thisBlockEdge != null && otherFace != null)
            {
                return -1;
            }
            else if (thisFace != null && otherBlockEdge != null)
            {
                return 1;
            }
            else if (blkEnt1 is IBlockEdgePoint && otherFace != null)
            {
                return -1;
            }
            else if (thisFace != null && blkEnt2 is IBlockEdgePoint)
            {
                return 1;
            }
            // If the first object is Block Face
            else if (thisFace != null && otherFace != null)
            {
                // Sort first on distance along
                if (!GeometryAccuracy.EqualDoubles(distanceAlong, otherDistanceAlong))
                {
                    return distanceAlong.CompareTo(otherDistanceAlong);
                }

                // Sort next on the number of vertices
                int a = thisFace.BlockVertices.Length;
                // When the vertex counts are equal, the loop below can index both arrays safely.
                // The first differing vertex number decides, for example [1,4,7] before [1,5,2].
                int b = otherFace.BlockVertices.Length;

                if (a < b)
                {
                    return -1;
                }
                else if (a > b)
                {
                    return 1;
                }
                else
                {
                    // Sort for each present vertex
                    for (int i = 0; i < thisFace.BlockVertices.Length; i++)
                    {
                        int aHexaNumber = thisFace.BlockVertices[i].HexaNumber;
                        int bHexaNumber = otherFace.BlockVertices[i].HexaNumber;

                        if (aHexaNumber != bHexaNumber)
                        {
                            if (aHexaNumber < bHexaNumber)
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }

                    // Sort next on neighbor superblock
                    if (thisFace.NeighborSuperBlock < otherFace.NeighborSuperBlock)
                    {
                        // Neighbour superblock and then own superblock are compared as plain
                        // integers, smaller first.
                        return -1;
                    }
                    else if (thisFace.NeighborSuperBlock > otherFace.NeighborSuperBlock)
                    {
                        return 1;
                    }

                    // Sort next on superblock the face belongs to
                    if (thisFace.SuperBlock < otherFace.SuperBlock)
                    {
                        return -1;
                    }
                    else if (thisFace.SuperBlock > otherFace.SuperBlock)
                    {
                        return 1;
                    }

                    // Sort next on moniker if the above fail to sort
                    if (((IEvaluation)thisFace.Parent).Moniker != ((IEvaluation)otherFace.Parent).Moniker)
                    {
                        // Monikers are compared as strings: the parents' monikers when they
                        // differ, otherwise the faces' own. Two faces are therefore always
                        // separated here unless those strings are equal.
                        return ((IEvaluation)thisFace.Parent).Moniker.ToString().CompareTo(((IEvaluation)otherFace.Parent).Moniker.ToString());
                    }
                    else
                    {
                        return thisFace.Moniker.ToString().CompareTo(otherFace.Moniker.ToString());
                    }
                }
            }

            // Block volumes sort after every other block kind. Two volumes order by SuperBlock,
            // then by moniker text.
            IBlockVolume thisBSB = blkEnt1 as IBlockVolume;
            IBlockVolume otherBSB = blkEnt2 as IBlockVolume;
            if (blkEnt1 is IBlockVertex && otherBSB != null)
            {
                return -1;
            }
            else if (thisBSB != null && blkEnt2 is IBlockVertex)
            {
                return 1;
            }
            else if (thisBlockEdge != null && otherBSB != null)
            {
                return -1;
            }
            else if (thisBSB != null && otherBlockEdge != null)
            {
                return 1;
            }
            else if (blkEnt1 is IBlockEdgePoint && otherBSB != null)
            {
                return -1;
            }
            else if (thisBSB != null && blkEnt2 is IBlockEdgePoint)
            {
                return 1;
            }
            else if (thisFace != null && otherBSB != null)
            {
                return -1;
            }
            else if (thisBSB != null && otherFace != null)
            {
                return 1;
            }
            // If the first object is a Block Superblock
            else if (thisBSB != null && otherBSB != null)
            {
                int thisSB = thisBSB.SuperBlock;
                int otherSB = otherBSB.SuperBlock;

                if (thisSB < otherSB)
                {
                    return -1;
                }
                else if (thisSB != otherSB)
                {
                    return 1;
                }
                else
                {
                    return thisBSB.Moniker.ToString().CompareTo(otherBSB.Moniker.ToString());
                }
            }
            return 0;
        }

        /// <summary>
        /// The last stage of CompareTo. Welds, sketch-plane and overlapping-line rules run first,
        /// then the family comparers for loops, proxies, mesh points, sheet metal, holes, patterns
        /// and blocks. Only after those do distance along and CompareTypesAndIds decide.
        /// </summary>
        private int DistanceAndDefaultCompareTo(IEvaluation ourTarget, SelectionHit other, IEvaluation otherTarget)
        {
            //Compare fillet welds, as the welds must visually be pick first when there is conflict between the objects

            int k = CompareFilletWeldObjects(ourTarget, DistanceAlong, otherTarget, other.DistanceAlong);

            if (k != 0)
            {
                return k;
            }

            // When this becomes true, the plain distance-along comparison further down is skipped,
            // so coplanar sketch curves are ordered by type and id instead.
            bool inSamePlaneSkip = false;

            // sketch bias prior to distances
            if (ourTarget is ISketchCurve && otherTarget is ISketchCurve)
            {
                // Curves in sketches count as coplanar when their sketch planes coincide. Curves
                // without an ISketch parent count as coplanar only when both hits were made by
                // in-plane selection.
                ISketch localSketch = ourTarget.Parent as ISketch;
                ISketch otherSketch = otherTarget.Parent as ISketch;


                if (localSketch != null && otherSketch != null)
                {
                    inSamePlaneSkip = Plane.Coincident(localSketch.Plane, otherSketch.Plane);
                }
                else
                {
                    inSamePlaneSkip = this.inPlaneSelection && other.inPlaneSelection;
                }


                // Coplanar curves in the same parent are ordered first by distance from the ray,
                // compared with tolerance.
                if (inSamePlaneSkip && ourTarget.Parent == otherTarget.Parent)
                {
                    var result = Accuracy.CompareDoubles(this.DistanceAway, other.DistanceAway);
                    if (result != 0)
                    {
                        return result;
                    }
                }

            }

            // for constrained lines lying on top of each other, compare by distance away
            if (ourTarget is TransientLine && otherTarget is TransientLine
                && !Accuracy.EqualDoubles(this.DistanceAway, other.DistanceAway))
            {
                // Overlapping transient lines order by distance away. This step runs only when the
                // distances differ beyond tolerance, so the result is never 0.
                int dAwayCompare = this.DistanceAway.CompareTo(other.DistanceAway);
                if (dAwayCompare != 0)
                {
                    return dAwayCompare;
                }
            }

            // For reference images, if they are the same distance away, sort by enum type
            // Drawing elements (like notes) appear over the images, so sort the images before them
            if (ourTarget is IRefImage2DTransformHelper && otherTarget is IRefImage2DTransformHelper
                && Accuracy.EqualDoubles(this.DistanceAway, other.DistanceAway))
            {
                // Two image helpers at the same distance away order by their Type value, lower
                // first. The value computed on the first line is replaced before it is used.
                int dAwayCompare = this.DistanceAway.CompareTo(other.DistanceAway);
                IRefImage2DTransformHelper thisHelper = ourTarget as IRefImage2DTransformHelper;
                IRefImage2DTransformHelper otherHelper = otherTarget as IRefImage2DTransformHelper;
                dAwayCompare = thisHelper.Type > otherHelper.Type ? 1
                    : thisHelper.Type < otherHelper.Type ? -1 : 0;

                if (dAwayCompare != 0)
                {
                    return dAwayCompare;
                }
            }

            // if both selections are for loops, order them by distance then by side index enumeration
            if (ourTarget is ILoopEdgesProxy && otherTarget is ILoopEdgesProxy)
            {
                // Two loop proxies are always decided in this block, by distance along with
                // tolerance and then by Side, so later rules never see such a pair.
                if (!Accuracy.EqualDoubles(DistanceAlong, other.DistanceAlong))
                {
                    return DistanceAlong.CompareTo(other.DistanceAlong);
                }

                ILoopEdgesProxy thisLoop = ourTarget as ILoopEdgesProxy;
                ILoopEdgesProxy otherLoop = otherTarget as ILoopEdgesProxy;

                if (thisLoop.Side < otherLoop.Side)
                {
                    return -1;
                }
                if (thisLoop.Side > otherLoop.Side)
                {
                    return 1;
                }
                return 0;
            }

            //if both are sketch proxies, sort by side
            if (ourTarget is ISketchCurveGroupProxy && otherTarget is ISketchCurveGroupProxy)
            {
                // Group proxies follow the loop rule: distance along first, then Side, always
                // returning.
                if (!Accuracy.EqualDoubles(DistanceAlong, other.DistanceAlong))
                {
                    return DistanceAlong.CompareTo(other.DistanceAlong);
                }

                ISketchCurveGroupProxy thisSketchProxy = ourTarget as ISketchCurveGroupProxy;
                ISketchCurveGroupProxy otherSketchProxy = otherTarget as ISketchCurveGroupProxy;

                if (thisSketchProxy.Side < otherSketchProxy.Side)
                {
                    return -1;
                }
                if (thisSketchProxy.Side > otherSketchProxy.Side)
                {
                    return 1;
                }
                return 0;
            }

            //if both are meshpoints sort by distance
            if (ourTarget is IMeshPoint && otherTarget is IMeshPoint)
            {
                // Mesh points and constraint tips use a raw CompareTo without tolerance and always
                // return, even on a tie.
                return this.DistanceAlong.CompareTo(other.DistanceAlong);
            }

            //Sort constraint tips by distance
            if (ourTarget is ISketchConstraintTip && otherTarget is ISketchConstraintTip)
            {
                return this.DistanceAlong.CompareTo(other.DistanceAlong);
            }

            // The loop-against-face rule applies only when the LegacyBehavior check passes.
            if (LegacyBehavior.IsCurrent(1.282))
            {
                int k2 = CompareLoopObjects(ourTarget, otherTarget);

                if (k2 != 0)
                {
                    return k2;
                }
            }

            // Sheet metal, hole and pattern rules run in this order, and the first nonzero result
            // wins. All three see the raw distances along the ray.
            int smtCompareResult = CompareSheetMetalObjects(ourTarget, DistanceAlong, otherTarget, other.DistanceAlong); //Compares smt child objects

            if (smtCompareResult != 0)
            {
                return smtCompareResult;
            }

            int holeCompareResult = CompareHoleObjects(ourTarget, DistanceAlong, otherTarget, other.DistanceAlong); //Compares hole child objects

            if (holeCompareResult != 0)
            {
                return holeCompareResult;
            }

            if (LegacyHelper.UpselectPatternMembers)
            {
                int pCompareResult = ComparePatternMemberObjects(ourTarget, otherTarget); //Compares pMember child objects

                if (pCompareResult != 0)
                {
                    return pCompareResult;
                }
            }

            // Block comparison runs when either side is any block kind, so a block entity against
            // a non-block target can still be decided there.
            if (ourTarget is IBlockVertex || ourTarget is IBlockEdge || ourTarget is IBlockFace || ourTarget is IBlockVolume
                || ourTarget is IBlockEdgePoint || otherTarget is IBlockVertex || otherTarget is IBlockEdge || otherTarget is IBlockFace
                || otherTarget is IBlockVolume || otherTarget is IBlockEdgePoint)
            {
                int blkCompareResult = CompareBlockEntities(ourTarget, DistanceAlong, otherTarget, other.DistanceAlong); //Compares block child objects

                if (blkCompareResult != 0)
                {
                    return blkCompareResult;
                }
            }

            // Implicit datum lines sort ahead of everything else that reaches this point. Two of
            // them compare by raw distance along, then by type and id.
            if (ourTarget is IImplicitDatumLine)
            {
                if (otherTarget is IImplicitDatumLine)
                {
                    int k3 = DistanceAlong.CompareTo(other.DistanceAlong);
                    if (k3 != 0)
                    {
                        return k3;
                    }

                    return CompareTypesAndIds(ourTarget, otherTarget);
                }
                else
                {
                    return -1;
                }
            }

            if (otherTarget is IImplicitDatumLine)
            {
                return +1;
            }

            // Different targets are compared by distance along first, unless the curves are
            // coplanar, the distances match within tolerance, or the pair is an edge with its own
            // mid-point. In those cases the type and id chain decides.
            if (ourTarget != null && !ourTarget.Equals(otherTarget))
            {
                if (!inSamePlaneSkip && !GeometryAccuracy.EqualLengths(DistanceAlong, other.DistanceAlong) &&
                    !SortEdgeAndRelatedMidEdgePoint(ourTarget, otherTarget))
                {
                    return DistanceAlong.CompareTo(other.DistanceAlong);
                }

                //next see what the types of selection are
                int j = CompareTypesAndIds(ourTarget, otherTarget);

                if (j != 0)
                {
                    return j;
                }


                // Two physics condition displays that tie on type and id order by distance away.
                if (ourTarget is IPhysicsConditionDisplay && otherTarget is IPhysicsConditionDisplay)
                    return DistanceAway.CompareTo(other.DistanceAway);

            }

            // This line is also reached for equal targets; the raw distance along is the final
            // key, so two hits on one target order by depth.
            return DistanceAlong.CompareTo(other.DistanceAlong);
        }

        /// <summary>
        /// Compares selection hits and sorts them in a way that seems
        /// more intuitive
        /// </summary>
        public int CompareTo(SelectionHit other)
        {
            // Comparing a hit with itself gives 0 before any rule runs. other must be non-null,
            // because DoCompareTo reads its properties directly.
            if (object.ReferenceEquals(this, other))
            {
                return 0;
            }

            return this.DoCompareTo(other);
        }

        private int DoCompareTo(SelectionHit other)
        {
            // Empty hits sort after every non-empty hit, and two empty hits tie.
            if (other.IsEmpty && this.IsEmpty)
                return 0;
            if (other.IsEmpty)
                return -1;
            if (this.IsEmpty)
                return 1;

            int returnValue;

            // A target that implements ISelectionHitComparable decides first, and it receives this
            // hit's raw distances and the other hit.
            if (this.target is ISelectionHitComparable)
            {
                returnValue = ((ISelectionHitComparable)this.target).CompareTo(this.distanceAway, this.distanceAlong, other);
                if (returnValue != 0)
                {
                    return returnValue;
                }
            }

            // The other target's comparer is asked from its own side, so its result is negated.
            // For example, its -1 (other first) becomes 1 here.
            if (other.target is ISelectionHitComparable)
            {
                returnValue = ((ISelectionHitComparable)other.target).CompareTo(other.DistanceAway, other.DistanceAlong, this);
                if (returnValue != 0)
                {
                    return -returnValue;
                }
            }

            // These are null for targets that are not IEvaluation. Such a non-empty hit sorts
            // ahead of one with an evaluation, and two such hits order by distance along.
            var thisTarget = this.TargetEvaluation;
            var otherTarget = other.TargetEvaluation;

            // One null
            if (thisTarget == null && otherTarget != null)
            {
                return -1;
            }

            if (thisTarget != null && otherTarget == null)
            {
                return +1;
            }

            if (thisTarget == null && otherTarget == null)
            {
                return this.DistanceAlong.CompareTo(other.DistanceAlong);
            }

            // Super-sketch rules run only while super-sketching is active, before the external
            // hook and before type priority.
            if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
            {
                returnValue = PreDistanceSpecialSuperSketchCompares(other, ref thisTarget, ref otherTarget);
                if (returnValue != 0)
                {
                    return returnValue;
                }
            }

            // The static hook can override every later rule. A 0 from it lets the built-in
            // comparison continue.
            if (PreCompareHits != null)
            {
                returnValue = PreCompareHits(thisTarget, otherTarget);
                if (returnValue != 0)
                {
                    return returnValue;
                }
            }

            // This step may replace either target through ref, swapping a shoulder box for its
            // note or a mid-point for its edge. The replaced targets are what the distance stage
            // compares.
            returnValue = PreDistanceCompareTo(other, ref thisTarget, ref otherTarget);
            if (returnValue != 0)
            {
                return returnValue;
            }

            return DistanceAndDefaultCompareTo(thisTarget, other, otherTarget);
        }

        private int PreDistanceSpecialSuperSketchCompares(SelectionHit other, ref IEvaluation ourTarget, ref IEvaluation otherTarget)
        {
            // this portion of distance compare checks if either target belongs to supersketching
            int retVal;
            // Datum section curves beat planar section curves. Two datum section curves order by
            // distance away, then by sorting id. The same rules are then applied to the targets'
            // parents.
            IPlanarSectionCurve ourCurve = ourTarget as IPlanarSectionCurve;
            IPlanarSectionCurve otherCurve = otherTarget as IPlanarSectionCurve;
            IDatumSectionCurve ourSSCurve = ourTarget as IDatumSectionCurve;
            IDatumSectionCurve otherSSCurve = otherTarget as IDatumSectionCurve;

            if ((ourSSCurve != null) && (otherSSCurve != null))
            {
                retVal = Accuracy.CompareDoubles(this.DistanceAway, other.DistanceAway);
                if (retVal != 0)
                {
                    return retVal;
                }
                else
                {
                    // The sorting id of a datum section curve is its section body's id, so curves
                    // from the same section tie here.
                    return CompareSortingIds(ourSSCurve, otherSSCurve);
                }
            }
            else if (ourCurve != null && otherSSCurve != null)
            {
                return 1;
            }
            else if (ourSSCurve != null && otherCurve != null)
            {
                return -1;
            }

            // Parent checks let points and sub-elements of section curves follow the same
            // datum-over-planar rule as the curves themselves.
            IPlanarSectionCurve ourCurveParent = ourTarget.Parent as IPlanarSectionCurve;
            IPlanarSectionCurve otherCurveParent = otherTarget.Parent as IPlanarSectionCurve;

            IDatumSectionCurve ourSSCurveParent = ourTarget.Parent as IDatumSectionCurve;
            IDatumSectionCurve otherSSCurveParent = otherTarget.Parent as IDatumSectionCurve;

            if ((ourSSCurveParent != null) && (otherSSCurveParent != null))
            {
                // compare distance away
                retVal = Accuracy.CompareDoubles(this.DistanceAway, other.DistanceAway);
                if (retVal != 0)
                {
                    return retVal;
                }

                return CompareSortingIds(ourSSCurveParent, otherSSCurveParent);
            }
            // if target's parents are sscurve and curve
            else if ((ourCurveParent != null) && (otherSSCurveParent != null))
            {
                return 1;
            }
            else if ((ourSSCurveParent != null) && (otherCurveParent != null))
            {
                return -1;
            }
            else if (!Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchSelectionOrderNewFilter)
            {
                // When the new selection-order filter is off, super-sketch comparison stops here
                // with a tie.
                return 0;
            }

            // get the CurveProxy if it exists
            // so we can extract the SketchCurve from it
            SketchCurve ourCurveProxy = Occurrence.GetMaster<IEvaluation>(ourTarget) as SketchCurve;
            // These are the masters of the targets when those masters are SketchCurve, used to
            // compare section curves against plain sketch curves.
            SketchCurve otherCurveProxy = Occurrence.GetMaster<IEvaluation>(otherTarget) as SketchCurve;

            // now we try to see if one of the target is SectionCurve
            // and the other is a non sectioncurve with the aliased sketch.
            // this is to give more priority to the sectioncurve/ss curve

            if ((ourSSCurve != null) && (otherCurveProxy != null))
            {
                // A datum section curve, or a target whose parent is one, returns 1 against a
                // target whose master is a sketch curve, and the mirrored pair returns -1.
                return 1;
            }
            else if ((ourCurveProxy != null) && (otherSSCurve != null))
            {
                return -1;
            }

            // that checks if the curve is the SectionCurve and they belong
            // to sketch do the same as above
            else if ((ourSSCurveParent != null) && (otherCurveProxy != null))
            {
                return 1;
            }
            else if ((ourCurveProxy != null) && (otherSSCurveParent != null))
            {
                return -1;
            }

            // The same test is repeated on the targets' parents, so a point on a datum section
            // curve is judged against a point on a sketch curve.
            SketchCurve ourParentCurveProxy = Occurrence.GetMaster<IEvaluation>(ourTarget.Parent) as SketchCurve;
            SketchCurve otherParentCurveProxy = Occurrence.GetMaster<IEvaluation>(otherTarget.Parent) as SketchCurve;

            if ((ourSSCurveParent != null) && (otherParentCurveProxy != null))
            {
                return 1;
            }
            else if ((ourParentCurveProxy != null) && (otherSSCurveParent != null))
            {
                return -1;
            }

            // now if any of the targets belong to a Curve
            // we prefer the proxyified curves over the regular
            // this is because we dont have the sorting on curves on supersketch
            // we would sort the stuff in the proxy itself
            else if (!(ourTarget is IHasCurveProxy) && !(ourTarget.Parent is IHasCurveProxy) &&
                !(otherTarget is IHasCurveProxy) && !(otherTarget.Parent is IHasCurveProxy))
            {
                // If neither side involves IHasCurveProxy, the rule gives a tie. If only one side
                // does, the side without a curve proxy gets 1, or the other side gets -1.
                return 0;
            }
            else if (!(ourTarget is IHasCurveProxy) && !(ourTarget.Parent is IHasCurveProxy))
            {
                return 1;
            }
            else if (!(otherTarget is IHasCurveProxy) && !(otherTarget.Parent is IHasCurveProxy))
            {
                return -1;
            }


            // With an active sketch container, two datum lines order by whether their parent is
            // that container, active first, and this pair always returns. Without one, an implicit
            // datum line sorts after an implicit datum point.
            IEvaluation activeSketch = Session.ApplicationContext.SuperSketchContext.GetActiveSketchContainer();
            if (activeSketch != null)
            {
                // Special supersketching prioritization with respect to the active sketch:
                // if datums are on the active sketch container, sort them first.
                if (ourTarget is IDatumLine && otherTarget is IDatumLine)
                {
                    var ourIsActive = ourTarget.Parent.Equals(activeSketch);
                    var otherIsActive = otherTarget.Parent.Equals(activeSketch);
                    if (ourIsActive && !otherIsActive) return -1;
                    if (!ourIsActive && otherIsActive) return 1;

                    return 0;
                }
            }
            else
            {
                // Special supersketching prioritization with respect to implicit entities:
                // if a line and a point are both non-active and from non-sketch containers.
                if (ourTarget is IImplicitDatumLine &&
                    otherTarget is IImplicitDatumPoint)
                {
                    return 1;
                }
                else if (ourTarget is IImplicitDatumPoint &&
                    otherTarget is IImplicitDatumLine)
                    return -1;
            }

            // if both targets belong to a supersketch and one 
            // of them is an edge (or part of one) and the other is not
            // lets give priority to the non edge.
            if (ourTarget.GetParent<IDCMSketchCurveContainer>() != null &&
                otherTarget.GetParent<IDCMSketchCurveContainer>() != null)
            {
                // Both targets belong to a DCM sketch curve container here. Datum points sort
                // ahead of datum lines and ahead of anything on a sketch curve.
                if (ourTarget is IDatumPoint &&
                    otherTarget is IDatumLine)
                {
                    return -1;
                }
                else if (ourTarget is IDatumLine &&
                    otherTarget is IDatumPoint)
                {
                    return 1;
                }
                else if (ourTarget is IDatumPoint
                    && otherTarget.GetParentOrSelf<ISketchCurve>() != null)
                {
                    return -1;
                }
                else if (ourTarget.GetParentOrSelf<ISketchCurve>() != null
                    && otherTarget is IDatumPoint)
                {
                    return 1;
                }
            }
            // Membership in a DCM sketch curve container outranks the implicit-datum rule below: a
            // member sorts ahead of a non-member.
            if (ourTarget.GetParent<IDCMSketchCurveContainer>() != null &&
                otherTarget.GetParent<IDCMSketchCurveContainer>() == null)
            {
                // our being a supersketching element should redirect the selected
                // in our favour
                return -1;
            }
            else if (ourTarget.GetParent<IDCMSketchCurveContainer>() == null &&
                otherTarget.GetParent<IDCMSketchCurveContainer>() != null)
            {
                // the other being a supersketching element should redirect the selected
                // in its favour
                return 1;
            }
            // if one of them is implicit and other is not,
            // the non-implicit one goes first
            if (ourTarget is IImplicitDatumLine || ourTarget is IImplicitDatumPoint)
            {
                // An implicit datum line or point sorts after a non-implicit target, and two
                // implicit ones tie.
                if (!(otherTarget is IImplicitDatumLine || otherTarget is IImplicitDatumPoint))
                {
                    return 1;
                }
            }
            else if (otherTarget is IImplicitDatumLine || otherTarget is IImplicitDatumPoint)
            {
                return -1;
            }
            return 0;
        }

        private int PreDistanceCompareTo(SelectionHit other, ref IEvaluation ourTarget, ref IEvaluation otherTarget)
        {
            // if one target happens to be a shoulder box, then prioritize the box (over its parent)
            IGeneralNoteShoulderHandleBox ourShoulderBox = ourTarget as IGeneralNoteShoulderHandleBox;
            IGeneralNoteShoulderHandleBox otherShoulderBox = otherTarget as IGeneralNoteShoulderHandleBox;

            // A shoulder box beats its own parent. The comparison uses the parent reference, not
            // the note.
            if (ourShoulderBox != null && ourShoulderBox.Parent == otherTarget)
            {
                return -1;
            }
            if (otherShoulderBox != null && otherShoulderBox.Parent == ourTarget)
            {
                return 1;
            }

            // When only one side is a shoulder box, that side is replaced by the box's note
            // through ref, so later type and distance rules treat it as the note.
            if (ourShoulderBox != null && otherShoulderBox == null)
            {
                // swap out the box for the note so type comparisons behave properly
                ourTarget = ourShoulderBox.Note;
            }
            else if (otherShoulderBox != null && ourShoulderBox == null)
            {
                // swap out the box for the note so type comparisons behave properly
                otherTarget = otherShoulderBox.Note;
            }

            //This part adds some backwards compatibility for sorting midedgepoints sooner or later. 
            //In this way we are doing the distance away comparison for midpoints ourselves rather than letting the default distance away take control.
            ICurvePoint ourCurvePoint = ourTarget as ICurvePoint;
            ICurvePoint otherCurvePoint = otherTarget as ICurvePoint;
            IEvaluation thisParentEdge = null, otherParentEdge = null;
            // A mid-point on a curve sorts after that same curve. Otherwise the mid-point is
            // replaced by its curve below, so distance and type priority work on the curve.
            if (ourCurvePoint != null && ourCurvePoint.IsType<MidPoint>())
            {
                thisParentEdge = ourCurvePoint.Parent;
                if (thisParentEdge == otherTarget)
                {
                    return 1;
                }
            }

            if (otherCurvePoint != null && otherCurvePoint.IsType<MidPoint>())
            {
                otherParentEdge = otherCurvePoint.Parent;
                if (otherParentEdge == ourTarget)
                {
                    return -1;
                }
            }

            //change out mid edge points with the parent edges so that distances sorting works properly
            if (thisParentEdge != null)
            {
                // The replacement happens only after both mid-point checks have run against the
                // original targets.
                ourTarget = thisParentEdge;
                ourCurvePoint = null;
            }

            if (otherParentEdge != null)
            {
                otherTarget = otherParentEdge;
                otherCurvePoint = null;
            }

            // Each hit's cached priority is reused only when the target was not swapped above; a
            // swapped target triggers a fresh lookup.
            SelectionHitTypePriority thisType = GetTypePriority(ourTarget);
            SelectionHitTypePriority otherType = other.GetTypePriority(otherTarget);
            // Only the sign matters. For example, priorities 3 and 5 give -2, so this hit sorts
            // first.
            int returnValue = (short)thisType - (short)otherType;

            if (returnValue != 0)
            {
                return returnValue;
            }

            // The datum axis against its own evaluation applies only under the legacy check; the
            // axis then sorts first within one priority group.
            if (LegacyBehavior.IsLegacy(1.129))
            {
                IDatumAxis ourAxis = ourTarget as IDatumAxis;
                if (ourAxis != null && ourAxis.Evaluation == otherTarget)
                {
                    // this is evil. it happens because we want these two to be in the same type priority group (to get the
                    // distance away to be used)
                    return -1;
                }

                ourAxis = otherTarget as IDatumAxis;
                if (ourAxis != null && ourAxis.Evaluation == ourTarget)
                {
                    // this is evil. it happens because we want these two to be in the same type priority group (to get the
                    // distance away to be used)
                    return 1;
                }
            }

            // After type priority, a reference image transform helper beats any target that is not
            // one.
            IRefImage2DTransformHelper ourCurveTransformHelper = ourTarget as IRefImage2DTransformHelper;
            IRefImage2DTransformHelper otherCurveTransformHelper = otherTarget as IRefImage2DTransformHelper;

            if (ourCurveTransformHelper != null && otherCurveTransformHelper == null)
            {
                return -1;
            }
            else if (otherCurveTransformHelper != null && ourCurveTransformHelper == null)
            {
                return 1;
            }

            IFacePoint ourFacePoint = ourTarget as IFacePoint;
            IFacePoint otherFacePoint = otherTarget as IFacePoint;

            // A face point beats the face it belongs to. Both are kept as they are rather than
            // being replaced.
            if (ourFacePoint != null && otherFacePoint == null && otherTarget == ourFacePoint.Parent)
            {
                return -1;
            }
            else if (ourFacePoint == null && otherFacePoint != null && ourTarget == otherFacePoint.Parent)
            {
                return 1;
            }

            return 0;
        }

        private static int CompareWidthAndHeight(IAnnotation thisAnnotation, IAnnotation otherAnnotation)
        {
            // Width is tested with exact inequality, so even a tiny width difference decides
            // before height is read. For example, widths 10 and 12 give -1.
            var thisWidth = thisAnnotation.Width;
            var otherWidth = otherAnnotation.Width;
            var dWidth = thisWidth - otherWidth;
            if (dWidth != 0)
            {
                return Math.Sign(dWidth);
            }

            // Equal widths fall back to the sign of the height difference, and equal heights give
            // 0.
            var thisHeight = thisAnnotation.Height;
            var otherHeight = otherAnnotation.Height;
            double dHeight = thisHeight - otherHeight;
            return Math.Sign(dHeight);
        }

        /// <summary>Is the hit on the inward side of the supplied plane?</summary>
        /// <param name="planeOrigin">Plane center</param>
        /// <param name="planeInwardNormal">Inward direction to the plane</param>
        public bool InsidePlane(Point3D planeOrigin, Direction planeInwardNormal)
        {
            // The test uses the approximate point, not the refined one.
            return HitPointInsidePlane(this.ApproximatePoint, planeOrigin, planeInwardNormal);
        }

        public static bool HitPointInsidePlane(Point3D selPoint, Point3D planeOrigin, Direction planeInwardNormal)
        {
            // The signed distance of the point along the inward normal. For example, origin 0,
            // normal +Z and a point at z = -1 gives -1, which is outside.
            double normalDistance = Vector.Dot(selPoint - planeOrigin, planeInwardNormal);
            // Only a clearly negative distance counts as outside, so points on the plane within
            // tolerance count as inside.
            return !Accuracy.LengthIsNegative(normalDistance);
        }

        #region Constructors

        /// <summary>
        /// Used to construct the special empty hit
        /// </summary>
        public SelectionHit()
        {
            // This is the state of the shared Empty hit: null target, origin point, zero
            // distances, not a first hit, no children or parents.
            this.target = null;
            this.point = Point3D.Origin;
            this.distanceAlong = 0.0;
        }

        /// <summary>
        /// Used to create a selection hit of a single point
        /// </summary>
        public SelectionHit(object target, Point3D point, double distanceAlong)
        {
            // Distance away stays 0 and firstHit becomes true.
            this.target = target;
            this.point = point;
            this.distanceAlong = distanceAlong;
            this.firstHit = true;
        }

        /// <summary>
        /// Gets the target of the selection
        /// </summary>
        public object Target
        {
            get
            {
                return this.target;
            }
        }

        /// <summary>
        /// Used to create a selection hit of a single point
        /// </summary>
        public SelectionHit(object target, Point3D point, ILine cursorRay)
        {
            this.target = target;
            this.point = point;
            // The hit is projected onto the cursor ray. distanceAlong takes the ray parameter of
            // the foot point, and distanceAway takes the gap to it; for example, a point at
            // (5,2,0) over a ray along X has distanceAway 2.
            ICurveEvaluation projectedPoint = cursorRay.ProjectPoint(point);
            this.distanceAlong = projectedPoint.Param;
            // This constructor leaves firstHit false, unlike the constructors that take explicit
            // distances.
            this.distanceAway = (point - projectedPoint.Point).Magnitude;
        }

        /// <summary>
        /// Used to create a selection hit of a single point and add the
        /// distance away from camera
        /// </summary>
        public SelectionHit(object target, Point3D point, double distanceAlong, double distanceAway)
        {
            this.target = target;
            this.point = point;
            this.distanceAlong = distanceAlong;
            this.distanceAway = distanceAway;
            this.firstHit = true;
        }

        /// <summary>
        /// Used to copy a hit to a new point along the same
        /// selection ray
        /// </summary>
        public SelectionHit(SelectionHit hit, Point3D point, double distanceAlong)
        {
            // Only the target, distance away, first-hit flag and in-plane flag are copied.
            // Children, parents and the cached type priority start out empty.
            this.target = hit.target;
            this.point = point;
            this.distanceAlong = distanceAlong;
            this.distanceAway = hit.distanceAway;
            this.firstHit = hit.firstHit;
            this.inPlaneSelection = hit.inPlaneSelection;
        }

        /// <summary>
        /// Major constructor. Takes properties from the selection hit, and transforms and converts them as necessary into a new hit of the same type in a new document.
        /// </summary>
        /// <param name="hit"> provides the original hit for some parameters </param>
        /// <param name="transform"> this is a matrix that can transform an entity in the masters coordinate system to be in the last occurrence's coordinate system</param>
        /// <param name="path"> this is a list of occurrences that describes the path from the root component of the document to the last occurrence, provides the information needed to select an entity in the target document</param>
        private SelectionHit(SelectionHit hit, Matrix transform, IList<IInstance> path) : this(hit, transform)
        {
            // The matrix constructor has already transformed the point and distance with the
            // original target kept. The target is then swapped for its equivalent occurrence along
            // the path.
            this.target = Occurrence.GetEquivalentOccurrence<IEvaluation, IInstance>(path, this.TargetEvaluation);
        }

        /// <summary>
        /// Takes a selection, and transforms it from its current document into a new document. 
        /// </summary>
        /// <param name="other"> hit in the original document </param>
        /// <param name="transform"> matrix which maps entities in one document into another </param>
        public SelectionHit(SelectionHit other, Matrix transform) : this(other, transform * other.point, transform * other.distanceAlong)
        {
        }

        /// <summary>
        /// Copies a hit to a specific new target that is the result of evaluating another target in a new coordinate system
        /// </summary>
        /// <param name="other"> the hit in the original document </param>
        /// <param name="transform"> matrix that transforms from the original document coordinates to the new document coordinates</param>
        /// <param name="newEval"> the new target which matches to the original target, just in a new document</param>
        public SelectionHit(SelectionHit other, Matrix transform, IEvaluation newEval) : this(other, transform)
        {
            // The point and distance are transformed through the matrix constructor, and newEval
            // replaces the original target.
            this.target = newEval;
        }

        /// <summary>
        /// Copies a selection hit to a specific target in the same document
        /// </summary>
        /// <param name="other"> hit that has target in the same document </param>
        /// <param name="newEval"> new target that matches the original target, just in the same document</param>
        public SelectionHit(SelectionHit other, IEvaluation newEval)
        {
            // The point and distances are copied unchanged. As with the other copy constructors,
            // children, parents and the cached priority are not carried over.
            this.target = newEval;
            this.point = other.point;
            this.distanceAlong = other.distanceAlong;
            this.distanceAway = other.distanceAway;
            this.firstHit = other.firstHit;
            this.inPlaneSelection = other.inPlaneSelection;
        }

        /// <summary>
        /// This method handles mapping a hit between two different documents.
        /// </summary>
        /// <param name="hit"> this is the hit to be transformed</param>
        /// <param name="transform"> information about how to transform from the original into the new hit</param>
        public static SelectionHit TransformHit(SelectionHit hit, OccurrenceTransform transform)
        {
            // An identity transform returns the same instance rather than a copy, so changes to
            // the result also change the hit that was passed in.
            if (transform.IsIdentity)
                return hit;


            //create a new hit which uses the transform from the old hit to make a new version in the new document, then also
            //transforms the target into the same place
            return new SelectionHit(hit, ComponentHelper.GetMatrix(transform), transform.GetTransformedVersion(hit.TargetEvaluation));
        }
        #endregion Constructors

        /// <summary>
        /// Returns the current target as an evaluation
        /// </summary>
        public virtual IEvaluation TargetEvaluation
        {
            get
            {
                // This is null for empty hits and for targets that are not IEvaluation; subclasses
                // can override it.
                return target as IEvaluation;
            }
        }

        /// <summary>
        /// Returns the distance in the selection direction of the element on the cursor ray that is the best hit (IE closest)
        /// </summary>
        public double DistanceAlong
        {
            get
            {
                return distanceAlong;
            }
        }
        /// <summary>
        /// Returns the distance of the hit away from the cursor ray. (Used as a sort of selection priority method)
        /// </summary>
        public double DistanceAway
        {
            get
            {
                return distanceAway;
            }
        }

        /// <summary>
        /// Replaces the evaluation that was the selection hit.
        /// </summary>
        public void UpdateTarget(IEvaluation evaluation)
        {
            target = evaluation;
            // The cached priority belongs to the old target, so it is cleared for GetTypePriority
            // to recompute.
            typePriority = null;
        }

        /// <summary>
        /// Whether the hit was made by in-plane selection
        /// </summary>
        public bool InPlaneSelection
        {
            get { return inPlaneSelection; }
            set { inPlaneSelection = value; }
        }


        /// <summary>
        /// Gets the type priority of this selection
        /// </summary>
        public SelectionHitTypePriority GetTypePriority(IEvaluation thisTarget)
        {
            // The cache is used only when the argument is this hit's own target, by reference. A
            // target swapped by PreDistanceCompareTo is looked up fresh each time and is not
            // stored.
            if (thisTarget == this.target)
            {
                if (typePriority == null)
                {
                    typePriority = SelectionHitTypePriorityMethods.Manager.GetPriority(thisTarget);
                }

                return typePriority.Value;
            }

            return SelectionHitTypePriorityMethods.Manager.GetPriority(thisTarget);
        }

        /// <summary>
        /// Returns the approximate point of the hit (on any surface near the cursor)
        /// </summary>
        public Point3D ApproximatePoint
        {
            get
            {
                return point;
            }
        }

        /// <summary>
        /// Returns the point on the model that is most likely to have been selected by the user
        /// </summary>
        public Point3D RefinedPoint
        {
            get
            {
                // When projection fails or the target has no usable geometry, the approximate
                // point is returned unchanged.
                Point3D p = this.point;
                TryGetRefinedPoint(this.TargetEvaluation, ref p);
                return p;
            }
        }

        public bool TryGetRefinedPoint(out Point3D point)
        {
            // point starts as the approximate point, so after a false return it still holds that
            // value.
            point = this.point;
            return TryGetRefinedPoint(this.TargetEvaluation, ref point);
        }

        /// <summary>
        /// Returns true if this is the first hit along the selecion ray regardless of what it is
        /// </summary>
        public bool IsFirstHit
        {
            get
            {
                return this.firstHit;
            }
            set
            {
                this.firstHit = value;
            }
        }

        /// <summary>
        /// Is this the EmptyHit representation?
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Only a null target is empty; a non-IEvaluation target still makes a non-empty
                // hit.
                return target == null;
            }
        }

        /// <summary>
        /// Outputs a string representing this hit
        /// </summary>
        public override string ToString()
        {
            // Formatting the target or parent can throw; any exception is swallowed and only the
            // type name is returned.
            try
            {
                if (IsEmpty)
                {
                    // The base class prints just IsEmpty, while subclasses prefix their full type
                    // name so different empty kinds can be told apart.
                    if (GetType() == typeof(SelectionHit))
                        return "IsEmpty";
                    return GetType().FullName + ": IsEmpty";
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(GetType().Name);
                // dist shows only the distance along; distance away is not printed.
                sb.AppendFormat(": target={0}, dist={1}, point={2}", target, DistanceAlong, point);
                object parent = Parent;
                if (parent != null)
                    sb.AppendFormat(", parent=({0})", parent);
                if (this.ChildCount > 0)
                    sb.AppendFormat(", ChildCount={0}", this.ChildCount);
                return sb.ToString();
            }
            catch (Exception)
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Projects the point onto the geometry of the target, if possible.
        /// </summary>
        public static bool TryGetRefinedPoint(IEvaluation target, ref Point3D point)
        {
            try
            {
                // Faces are tried first, with a transient nominal face unwrapped to its nominal
                // face. Edges come next, then mesh points, then any geometric target. The point is
                // changed only on success.
                INominalFace face = target as INominalFace;
                if (face == null)
                {
                    TransientNominalFace tnf = target as TransientNominalFace;
                    if (tnf != null)
                    {
                        face = tnf.NominalFace;
                    }
                }

                if (face != null)
                {
                    // A null projection result returns false and leaves the point unchanged.
                    ISurfaceEvaluation eval = face.ModelerFace.ProjectPointToSurface(point);
                    if (eval == null)
                        return false;
                    point = eval.Point;
                    return true;
                }

                INominalEdge edge = target as INominalEdge;
                if (edge != null)
                {
                    ICurveEvaluation eval = edge.ModelerEdge.ProjectPoint(point);
                    if (eval == null)
                        return false;
                    point = eval.Point;
                    return true;
                }

                // Mesh points report success without moving the point.
                if (target is IMeshPoint)
                    return true;

                var spatial = target as IGeometric;
                if (spatial != null)
                {
                    IGeometry iGeometry;
                    if (spatial.TryGetGeometry(out iGeometry))
                    {
                        // The geometry is cast to ISpatial. If the cast throws, the handler below
                        // catches it and the method returns false.
                        point = ((ISpatial)iGeometry).ProjectPoint(point);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception during projection is traced and reported as false.
                Trace.WriteLine(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Checks if we are sorting a mid edge point and its related edge.
        /// </summary>
        private static bool SortEdgeAndRelatedMidEdgePoint(IEvaluation thisTarget, IEvaluation otherTarget)
        {
            // True only for a mid-point IEdgePoint paired with its own design edge, in either
            // order. DistanceAndDefaultCompareTo then skips the distance comparison and lets
            // CompareTypesAndIds order the pair.
            IEdgePoint thisEdgePoint = thisTarget as IEdgePoint;
            IDesignEdge thisEdge = thisTarget as IDesignEdge;

            IEdgePoint otherEdgePoint = otherTarget as IEdgePoint;
            IDesignEdge otherEdge = otherTarget as IDesignEdge;

            if (thisEdgePoint != null && otherEdge != null && thisEdgePoint.IsType<MidPoint>())
            {
                return thisEdgePoint.Parent == otherEdge;
            }
            else if (thisEdge != null && otherEdgePoint != null && otherEdgePoint.IsType<MidPoint>())
            {
                return otherEdgePoint.Parent == thisEdge;
            }

            return false;
        }

        /// <summary>Represents an empty hit</summary>
        public readonly static SelectionHit Empty = new SelectionHit();
    }
}
