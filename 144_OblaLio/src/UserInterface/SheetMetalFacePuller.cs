/*
 * Drives the pull tool when only faces are selected or preselected, with no sketch curves or
 * edges, and changes them by extrusion or, in offset mode, by a sheet-metal offset. SetupHandles
 * places a single 3D pull handle and latches the copy choice. Pull then builds one command for all
 * faces along the handle direction. TryPullUpTo builds one command per face from the distance
 * between that face's plane and the picked target, and wraps them in a single command array. Text
 * labels the action from the same face count and mode.
 */
using OblaLio;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Extrude is the default action; the second constructor lets the caller choose Offset instead.
    /// </summary>
    internal class SheetMetalFacePuller : BasePuller
    {
        private PullHandle pullHandle;
        private PullAction pullAction = PullAction.Extrude;
        /// <summary>
        /// Set in SetupHandles and read later by Text, Pull and TryPullUpTo, so they all agree on
        /// the mode chosen when the handles were made.
        /// </summary>
        private bool copyFaces = false;
        public SheetMetalFacePuller( PullTool tool )
            : base( tool )
        {
        }
        public SheetMetalFacePuller( PullTool tool, PullAction pullAction )
            : base( tool )
        {
            this.pullAction = pullAction;
        }

        public override string Text
        {
            get
            {
                // The count picks the singular or plural resource and is also passed as the format
                // argument; a count of 0 takes the plural text.
                int count = SelectionCache.SelectedOrPreselectedFaces.Count;
                if ( pullAction == PullAction.Offset )
                {
                    if ( copyFaces )
                    {
                        return string.Format( count == 1 ? Resources.PullActionCopyOffsetFace : Resources.PullActionCopyOffsetFaces, count );
                    }

                    return string.Format( count == 1 ? Resources.PullActionOffsetFace : Resources.PullActionOffsetFaces, count );
                }

                return string.Format( count == 1 ? Resources.PullActionExtrudeFace : Resources.PullActionExtrudeFaces, count );
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            // Copy mode needs both the legacy behavior check and the Control key held at setup
            // time. Pressing Control later does not change the mode until the handles are set up
            // again.
            copyFaces = LegacyBehavior.IsCurrent( 1.148 ) && ModifierKeyHelper.IsPressed( Keys.Control );

            // When the selection shares a common line, axis or interpolated line, its direction
            // orients the handle. Otherwise a null direction is passed and the handle falls back
            // to the face and the box frame.
            ILine cylLine = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects( SelectionCache.SelectionOrPreselection, true );
            OrientedBox box = SelectionCache.SelectedOrPreselectedOrientedBox;
            pullHandle = PullHandle.CreateFor3D( Tool, box.Center, SelectionCache.FirstSelectedFace, cylLine != null ? cylLine.Direction : ( Direction? )null, box.Frame );

            Handles.Add( pullHandle );
        }

        public override IInteractionHandler SelectedHandle
        {
            get { return pullHandle; }
        }

        public override void StartPull( IInteractionHandler handle )
        {
            base.StartPull( handle );
            // Keeps the linear ruler in step with the handle being dragged; a handle that is not a
            // TrackTransformHandle is passed on as null.
            Tool.UpdateLinearRulerDimensioningSchemeWhenHandleChanged( handle as TrackTransformHandle );
        }

        public override ICommand Pull( IInteractionHandler handle, double distance, PullResults pullResults )
        {
            TrackTransformHandle trackTransformHandle = handle as TrackTransformHandle;

            // Both commands act on every selected or preselected face at once, moving them by the
            // same distance along the handle's direction.
            if ( pullAction == PullAction.Offset )
            {
                return new UnfoldedSheetMetalOffsetFacesCommand( Window, distance, trackTransformHandle.Direction, OffsetMode.Smart, SelectionCache.SelectedOrPreselectedFaces, copyFaces, Tool.Options.ExtrudeType );
            }

            return new UnfoldedSheetMetalExtrudeFacesCommand( Window.RootContext, SelectionCache.SelectedOrPreselectedFaces, trackTransformHandle.Direction, distance, Tool.DefaultGeometryCommandOptions, pullResults );
        }

        public override PullAction Action
        {
            get { return pullAction; }
        }
        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

        /// <summary>
        /// Always returns true; when no face yields a target distance, command stays null. With no
        /// handles set up it returns at once without a command.
        /// </summary>
        public override bool TryPullUpTo( IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command )
        {
            command = null;

            if ( Handles.Count == 0 )
                return true;

            Point3D? point = PlaneFactory.GetPointFromObject( target );
            ILine line = LineFactory.GetLineFromObject( target );
            IPlane plane = PlaneFactory.GetPlaneFromObject( target );
            ICollection<ICommand> commands = new List<ICommand>();
            foreach ( INominalFace face in SelectionCache.SelectedOrPreselectedFaces )
            {
                IPlane facePlane = PlaneFactory.GetPlaneFromObject( face );
                Matrix matrix;
                // Faces lacking a plane, or with no folded counterpart, are skipped; the matrix
                // output is not used.
                if ( facePlane != null && face.GetFoldedFace( out matrix ) != null )
                {
                    Point3D? facePoint = point;
                    // A target line perpendicular to the face normal, or a target plane parallel
                    // to it, supplies its own origin as the reference point, replacing the target
                    // point.
                    if ( line != null && line.Direction.IsPerpendicularTo( facePlane.Direction ) )
                    {
                        facePoint = line.Origin;
                    }
                    else if ( plane != null && plane.Direction.IsParallelTo( facePlane.Direction ) )
                    {
                        facePoint = plane.Origin;
                    }
                    if ( facePoint != null )
                    {
                        // Signed distance along the face normal. Example: face origin (0,0,0) with
                        // normal +Z and target point (3,4,10) gives (3,4,10)·(0,0,1) = 10; a point
                        // below the face gives a negative distance.
                        double distance = Vector.Dot( facePoint.Value - facePlane.Origin, facePlane.Direction );
                        Direction direction = facePlane.Direction;
                        ICollection<INominalFace> faces = Collections.CollectionHelper.Create( face );
                        if ( pullAction == PullAction.Offset )
                        {
                            commands.Add( new UnfoldedSheetMetalOffsetFacesCommand( Window, distance, direction, OffsetMode.Smart, faces, copyFaces, Tool.Options.ExtrudeType ) );
                        }
                        else
                        {
                            commands.Add( new UnfoldedSheetMetalExtrudeFacesCommand( Window.RootContext, faces, direction, distance, Tool.DefaultGeometryCommandOptions, pullResults ) );
                        }
                    }
                }
            }
            if ( !commands.IsEmpty() )
            {
                // Several per-face commands are merged into one, named after the first, so the
                // pull acts as a single step.
                command = CommandArrayCommand.MakeCommandFromCommands( commands, commands.GetFirstMember().Name );
            }
            return true;
        }

        /// <summary>
        /// Any selected sketch curve, or any selected or preselected edge, turns this puller off;
        /// otherwise it is active when at least one face is selected or preselected.
        /// </summary>
        public static bool IsActive( PullSelectionCache selectionCache )
        {
            if ( selectionCache.SelectedSketchCurves.Count > 0 )
                return false;
            if ( selectionCache.SelectedOrPreselectedEdges.Count > 0 )
                return false;

            return ( selectionCache.SelectedOrPreselectedFaces.Count > 0 );
        }
    }
}
