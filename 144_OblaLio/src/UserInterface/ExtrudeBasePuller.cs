/*
 * Builds the pull handles for an extrude from the current selection. An oriented box of the
 * selection, without datums, gives the center and frame. A pull direction is then inferred from
 * point-sized selections, an inferred common line, selected axes and secondary block edges. One
 * PullHandle is added, either a section handle or a 3D handle, plus an offset-curve handle when
 * one can be created. The direction steps run in sequence and each assignment overwrites the last,
 * so later steps win: block edges over axis rules, axis rules over the line inference, and all of
 * them over a direction passed in by the caller. Center and Frame expose the values from the last
 * SetupHandles call.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;

#endregion

namespace OblaLio.UserInterface
{
    using OblaLio.Core;

    using Math = System.Math;

    /// <summary>
    /// Logic for Solid Extrude Tool
    /// </summary>
    internal abstract class ExtrudeBasePuller : BasePuller, IHasMoveHandle, IDefinedDirectionPuller
    {
        /// <summary>
        /// The first handle in Handles is treated as the selected one; null when no handle exists.
        /// </summary>
        public override IInteractionHandler SelectedHandle
        {
            get
            {
                if (Handles.Count == 0)
                {
                    return null;
                }

                return Handles[0];
            }
        }

        protected ExtrudeBasePuller(PullTool tool)
            : base(tool)
        {
        }

        /// <summary>
        /// Frame of the secondary-selection box when that box is non-empty, otherwise of the
        /// primary selection box.
        /// </summary>
        Geometry.IFrame frame;

        /// <summary>
        /// Where the 3D handle is placed; recomputed on each SetupHandles call and replaced by a
        /// section handle's location or a user location.
        /// </summary>
        Geometry.Point3D center;

        /// <summary>
        /// Find faces and datums for pull handles and create findsModes and cancelModes
        /// </summary>
        public override void SetupHandles()
        {
            // With no user direction or location, both are inferred from the selection.
            SetupHandles(null, null);
        }

        /// <summary>
        /// Find faces and datums for pull handles and create findsModes and cancelModes
        /// </summary>
        public void SetupHandles(Geometry.Direction? userDefinedDirection, Geometry.Point3D? userDefinedLocation)
        {
            base.SetupHandles();

            var selection = new List<IEvaluation>(this.SelectionCache.SelectionOrPreselection.Count);

            // Remove datums as they don't have real locations needed to calculate the box properly
            foreach (IEvaluation x in this.SelectionCache.SelectionOrPreselection)
                if (!(x is IDatum))
                    selection.Add(x);

            // The datum-free primary box; if it is empty, setup stops below once the frame is set.
            OrientedBox selBox = Commands.OrientationHelper.GetSelectionBox(selection, true);

            OrientedBox selBoxPreview = Commands.OrientationHelper.GetSelectionBox(this.SelectionCache.SecondarySelection);
            OrientedBox selBoxMouse = Commands.OrientationHelper.GetSelectionBox(this.SelectionCache.SecondarySelectionOrPreselection);

            ICollection<IEvaluation> evalsDirection;
            Geometry.ILine directionInference = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects(this.SelectionCache.SecondarySelectionOrPreselection, out evalsDirection, true);
            INominalFace secondaryFace = Commands.CommandHelper.GetFirstNominalFace(this.SelectionCache.SelectionOrPreselection);
            Geometry.IFrame sketchFrameOfInference = null;

            // A non-empty secondary box takes priority for the frame and is also the only source
            // of the sketch frame passed to section handles.
            if (!selBoxPreview.IsEmpty)
            {
                this.frame = selBoxPreview.Frame;
                sketchFrameOfInference = selBoxPreview.Frame;
            }
            else
            {
                this.frame = selBox.Frame;
            }

            // With an empty primary box no handle is added, although the frame field has already
            // been updated.
            if (selBox.IsEmpty)
                return;

            // if we don't have a user-specified direction...
            if (!userDefinedDirection.HasValue)
            {
                // A zero-size primary box means the selection is a point. The direction then runs
                // from it to a point-sized secondary box, or else to a point-sized
                // secondary-or-preselection box. Example: selection at the origin and secondary
                // point at (0,0,5) give +Z.
                if (Geometry.Accuracy.LengthSquaredIsZero(selBox.Box.Size.MagnitudeSquared))
                {
                    // check for secondary inference box
                    Geometry.Direction? dir = null;

                    if (!selBoxPreview.IsEmpty && Geometry.Accuracy.LengthSquaredIsZero(selBoxPreview.Box.Size.MagnitudeSquared))
                    {
                        // we're set now!
                        dir = (selBoxPreview.Center - selBox.Center).Direction;
                    }
                    else if (!selBoxMouse.IsEmpty)
                    {
                        if (Geometry.Accuracy.LengthSquaredIsZero(selBoxMouse.Box.Size.MagnitudeSquared))
                        {
                            dir = (selBoxMouse.Center - selBox.Center).Direction;
                        }
                    }

                    // it's all backwards, but it works.  I'm not proud, OK?
                    if (dir.HasValue)
                    {
                        // Coincident points give a zero direction, which is dropped, and the frame
                        // falls back to the primary box's frame.
                        if (dir.Value.IsZero)
                        {
                            dir = null;
                            this.frame = selBox.Frame;
                        }
                    }

                    if (dir.HasValue)
                        userDefinedDirection = dir.Value;
                }
            }

            Geometry.Box box = selBox.Box;
            // The box center is mapped through the transform built from the selection frame to
            // give the handle center.
            this.center = Geometry.Matrix.CreateTransformToFrame(selBox.Frame) * box.Center;

            // SPCR-14161, we need to disable any possibility of auto-exposure in the case that the user is pulling
            // a secondary / bonus selection area without actually selecting anything, so we evaluate whether the
            // handles are being added for bonus areas only
            bool handlesFromBonusAreasOnly = (this.SelectionCache.SelectedFaces.Count == 0
                                              && this.SelectionCache.SelectedEdges.Count == 0
                                              && this.SelectionCache.SelectedSketchCurves.Count > 0);

            // If there is an offset curve on a selected face, set up a handle to follow its location.
            // This handle does what could be done by dragging the ends of the handle in SetupThinRendering()
            // There doesn't seem to be any reason not to do it here as well.
            OffsetFaceCurveHandle offsetHandle = OffsetFaceCurveHandle.Create(this.Tool);
            // A found offset handle's location overrides any caller location and, in the 3D
            // branch, replaces the center.
            if (offsetHandle != null)
            {
                userDefinedLocation = offsetHandle.Location;
            }

            if (((IHasSectionSite)base.Window).ShowSection)
            {
                // In section view a single section handle is created and its location becomes the
                // center; none of the direction inference below runs.
                PullHandle h = PullHandle.CreateForSection(Tool, this.CurrentContext, secondaryFace, sketchFrameOfInference, this.frame, handlesFromBonusAreasOnly);
                if (h != null)
                {
                    this.center = h.Location;
                    this.Handles.Add(h);
                }
            }
            else
            {
                // Faces among the objects that produced the inferred line; used to decide whether
                // the axis rules or the line inference apply.
                var nominalFaces = new List<INominalFace>(Walk.Filter<INominalFace>(evalsDirection));

                if (directionInference != null)
                {
                    // The line inference runs unless axes are selected and faces contributed to
                    // the line.
                    if (CollectionHelper.IsEmpty<IDatumAxis>(this.SelectionCache.SelectedAxes) ||
                        CollectionHelper.IsEmpty<INominalFace>(nominalFaces))
                    {
                        Geometry.Direction dir = directionInference.Direction;

                        if (secondaryFace != null && !secondaryFace.IsDeleted)
                        {
                            // The inferred direction is oriented against the secondary face's
                            // normal. A clearly negative dot flips it. A dot within tolerance of
                            // zero checks the other selected faces in order: the loop stops at the
                            // first with a dot above tolerance, and each other face flips the
                            // direction and continues. Example: normal (0,0,1) and direction
                            // (0,0,-1) give dot -1, so the result is +Z.
                            double dot = Geometry.Vector.Dot(Modeler.FaceGeometry.Normal(secondaryFace.ModelerFace), dir);
                            if (dot < -Geometry.Accuracy.AngleAccuracy)
                                dir = -dir;
                            else if (dot < Geometry.Accuracy.AngleAccuracy)
                            {
                                foreach (INominalFace f in this.SelectionCache.SelectedOrPreselectedFaces)
                                {
                                    if (f != secondaryFace)
                                    {
                                        dot = Geometry.Vector.Dot(Modeler.FaceGeometry.Normal(f.ModelerFace), dir);
                                        if (dot > Geometry.Accuracy.AngleAccuracy)
                                            break;
                                        if (dot < Geometry.Accuracy.AngleAccuracy)
                                            dir = -dir;
                                    }
                                }
                            }
                        }

                        userDefinedDirection = dir;
                    }
                }

                // Applies only when every primary selected object is an axis and a secondary
                // selection exists; the direction then points radially away from the axis.
                if (!CollectionHelper.IsEmpty<IDatumAxis>(this.SelectionCache.SelectedAxes) && this.SelectionCache.SelectedAxes.Count == this.SelectionCache.Selection.Count && !CollectionHelper.IsEmpty<IEvaluation>(this.SelectionCache.SecondarySelectionOrPreselection))
                {
                    Geometry.Point3D? point = null;
                    // The point comes from the first secondary object that yields one; if a second
                    // object also yields a point, the result is cleared.
                    foreach (IEvaluation evaluation in this.SelectionCache.SecondarySelectionOrPreselection)
                    {
                        Geometry.Point3D? pointFromObject = PlaneFactory.GetPointFromObject(evaluation);
                        if (!point.HasValue)
                        {
                            point = pointFromObject;
                        }
                        else if (pointFromObject.HasValue)
                        {
                            point = null;
                            break;
                        }
                    }
                    IDatumAxis axis = CollectionHelper.GetFirstMember<IDatumAxis>(this.SelectionCache.SelectedAxes);
                    // If there are no faces and the inferred line is parallel to the axis, the
                    // line's origin is used as the point.
                    if ((directionInference != null) && CollectionHelper.IsEmpty<INominalFace>(nominalFaces))
                    {
                        if (axis.Line.Direction.IsParallelTo(directionInference.Direction))
                        {
                            point = directionInference.Origin;
                        }
                    }
                    if (point.HasValue)
                    {
                        // Perpendicular direction from the axis to the point; a point on the axis
                        // gives zero, and the previous direction is kept.
                        Geometry.Point3D pointOnAxis = axis.Line.ProjectPoint(point.Value).Point;
                        Geometry.Direction dir = (point.Value - pointOnAxis).Direction;
                        if (!dir.IsZero)
                        {
                            userDefinedDirection = dir;
                        }
                    }
                    else
                    {
                        // Without a point, the direction comes from the secondary face closest to
                        // the axis origin. For a surface with an axis it runs perpendicular from
                        // the selected axis to that surface axis's origin; otherwise, or if that
                        // direction is zero, the face normal at the projected point is used.
                        INominalFace face = FindClosestFace(new List<INominalFace>(Walk.Filter<INominalFace>(this.SelectionCache.SecondarySelectionOrPreselection)), axis.Line.Origin, out Geometry.ISurfaceEvaluation foundPoint);
                        if (face != null)
                        {
                            Geometry.IHasAxis axisFace = face.ModelerFace.Surface as Geometry.IHasAxis;
                            if (axisFace != null)
                            {
                                userDefinedDirection = (axisFace.Origin - axis.Line.ProjectPoint(axisFace.Origin).Point).Direction;
                            }
                            if (!(userDefinedDirection.HasValue) || userDefinedDirection.Value.IsZero)
                            {
                                userDefinedDirection = Modeler.FaceGeometry.Normal(face.ModelerFace, foundPoint);
                            }
                        }
                    }
                }

                if (!CollectionHelper.IsEmpty<IBlockEdge>(this.SelectionCache.SecondarySelectedOrPreselectedBlockEdges))
                {
                    IBlockEdge edge = CollectionHelper.GetFirstMember<IBlockEdge>(this.SelectionCache.SecondarySelectedOrPreselectedBlockEdges);
                    if (edge != null)
                    {
                        // A block edge's direction runs from start to end. It is reversed when the
                        // end is nearer the center, so it points from the nearer vertex to the
                        // farther one. Example: start 1 from the center and end 5 away keeps the
                        // direction.
                        userDefinedDirection = new Geometry.Direction(edge.StartVertex.Position, edge.EndVertex.Position);
                        if (Geometry.Point3D.GetDistanceOfTwoPoints(edge.EndVertex.Position, this.center) <
                            Geometry.Point3D.GetDistanceOfTwoPoints(edge.StartVertex.Position, this.center))
                        {
                            userDefinedDirection = -userDefinedDirection;
                        }
                    }
                }

                if (userDefinedLocation.HasValue)
                    this.center = userDefinedLocation.Value;

                // The 3D handle is added first, so SelectedHandle returns it rather than the
                // offset handle appended below.
                this.Handles.Add(PullHandle.CreateFor3D(this.Tool, this.center, secondaryFace, this.frame, userDefinedDirection, handlesFromBonusAreasOnly));
            }

            // Thin-face baselines are set up only when the incubator option and the MaintainThin
            // option are both on and a thin face is selected.
            if (IncubatorOptions.ShowOffsetBaselinesInPullTool && this.Tool.Options.MaintainThin)
            {
                if (this.SelectionCache.IsThinFaceSelected)
                    SetupThinRendering(secondaryFace);
            }

            if (offsetHandle != null)
            {
                this.Handles.Add(offsetHandle);
            }
        }

        /// <summary>
        /// Returns the non-deleted face whose projection of origin lies nearest, with that
        /// projection. A strictly-smaller test keeps the earlier face on ties. An empty collection,
        /// or one where every face is deleted, gives null for both.
        /// </summary>
        private INominalFace FindClosestFace(ICollection<INominalFace> nomFaces, Geometry.Point3D origin, out Geometry.ISurfaceEvaluation minProjection)
        {
            double minDistance = 0.0;
            INominalFace minNomFace = null;
            Geometry.ISurfaceEvaluation localProjection = null;
            minProjection = null;

            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                {
                    if (nomFaces.Count == 1)
                        localProjection = nomFace.ModelerFace.ProjectPoint(origin);
                    else localProjection = nomFace.ModelerFace.ProjectPoint(origin);

                    double distance = Geometry.Point3D.GetDistanceOfTwoPoints(localProjection.Point, origin);

                    if (minNomFace == null || Geometry.Accuracy.LengthIsNegative(distance - minDistance))
                    {
                        minNomFace = nomFace;
                        minDistance = distance;
                        minProjection = localProjection;
                    }
                }
            }

            return minNomFace;
        }

        public Geometry.Point3D Center
        {
            get { return center; }
        }

        public Geometry.IFrame Frame
        {
            get { return frame; }
        }
    }
}
