/*
 * Handles pulls of cylinder, cone, sphere and torus faces in the pull tool. The constructor
 * classifies the first selected face, and that kind sets both the action label and the reported
 * PullAction. SetupHandles places one cylinder pull handle on the first selected or preselected
 * face. StartPull fixes whether the drag copies, and Pull turns the dragged distance into an
 * OffsetFacesCommand. TryPullUpTo instead measures each face's distance to the preselected target
 * and builds one offset or thicken command per face.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.AddInLibrary;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ICone = OblaLio.Geometry.ICone;
using Cylinder = OblaLio.Geometry.Cylinder;
using ITorus = OblaLio.Geometry.ITorus;
using Line = OblaLio.Geometry.Line;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.UserInterface
{
    internal class OffsetFacePuller : BasePuller
    {
        /// <summary>
        /// Assigned by SetupHandles; stays null when PullCylinderHandle.Create returns no handle,
        /// in which case Handles gets nothing and SelectedHandle returns null.
        /// </summary>
        private PullCylinderHandle pullHandle;
        private readonly PullToolOptions options;
        /// <summary>
        /// The constructor leaves this unassigned when the first face is none of the four kinds, so
        /// it keeps the enum's default value.
        /// </summary>
        private readonly SurfaceType surfaceType;
        /// <summary>
        /// Optional anchor for the handle, used in place of the point where the first face was
        /// picked.
        /// </summary>
        private readonly Point3D? hintPoint;
        /// <summary>
        /// Set once per drag in StartPull, so the command built in Pull keeps that copy decision
        /// even if Ctrl changes during the drag.
        /// </summary>
        private bool copy;

        public OffsetFacePuller(PullTool tool, PullToolOptions options, Point3D? hintPoint = null)
            : base(tool)
        {
            this.options = options;
            this.hintPoint = hintPoint;
            // The kind of the first selected face names the action and the hint texts.
            INominalFace face = tool.SelectionCache.FirstSelectedFace;
            // The checks run in order and the first match wins, so a face matching several tests
            // is classed by the earliest one.
            if (ToolHelper.IsCylinder(face))
                surfaceType = SurfaceType.Cylinder;
            else if (ToolHelper.IsCone(face))
                surfaceType = SurfaceType.Cone;
            else if (ToolHelper.IsSphere(face))
                surfaceType = SurfaceType.Sphere;
            else if (ToolHelper.IsTorus(face))
                surfaceType = SurfaceType.Torus;
        }

        /// <summary>
        /// Counting, handle placement and command building in this class all go through this
        /// collection, so preselected faces count as well as explicitly selected ones.
        /// </summary>
        private ICollection<INominalFace> Faces
        {
            get { return SelectionCache.SelectedOrPreselectedFaces; }
        }

        public override string Text
        {
            get
            {
                // The count picks the singular or plural resource and is also the format argument,
                // e.g. 3 faces uses the plural text with 3.
                var faceCount = this.Faces.Count;
                // Ctrl is read live on every call, so the label switches to the copy wording while
                // the key is held, independently of the copy flag fixed in StartPull.
                var isCopy = ModifierKeyHelper.IsPressed( Keys.Control );
                switch ( surfaceType )
                {
                    case SurfaceType.Cylinder:
                        if ( isCopy )
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCopyCylinder
                                : Resources.PullActionCopyCylinders, faceCount );
                        else
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCylinder
                                : Resources.PullActionCylinders, faceCount );
                    case SurfaceType.Cone:
                        if ( isCopy )
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCopyCone
                                : Resources.PullActionCopyCones, faceCount );
                        else
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCone
                                : Resources.PullActionCones, faceCount );
                    case SurfaceType.Sphere:
                        if ( isCopy )
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCopySphere
                                : Resources.PullActionCopySpheres, faceCount );
                        else
                            return string.Format( faceCount == 1
                                ? Resources.PullActionSphere
                                : Resources.PullActionSpheres, faceCount );
                    case SurfaceType.Torus:
                        if ( isCopy )
                            return string.Format( faceCount == 1
                                ? Resources.PullActionCopyTorus
                                : Resources.PullActionCopyTori, faceCount );
                        else
                            return string.Format( faceCount == 1
                                ? Resources.PullActionTorus
                                : Resources.PullActionTori, faceCount );
                    // Any other surface kind shows no action text.
                    default:
                        return string.Empty;
                }
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            // Only the first member gets a handle; wasSelected tells the handle whether that face
            // is in the explicit selection rather than only preselected.
            var firstFace = CollectionHelper.GetFirstMember( Faces );
            var wasSelected = this.SelectionCache.SelectedFaces.Contains( firstFace );
            if( hintPoint == null )
            {
                // Without a hint point, the handle is anchored at the approximate point where the
                // face was picked in the current context.
                var firstSelection = OblaLio.UserInterface.SelectionCache.GetSelectionPoint( this.CurrentContext, firstFace );
                pullHandle = PullCylinderHandle.Create( Window, firstFace, firstSelection.ApproximatePoint, wasSelected );
            }
            else
            {
                pullHandle = PullCylinderHandle.Create( Window, firstFace, hintPoint, wasSelected );
            }

            // Create can return null, so the handle is added only when one was made.
            if( pullHandle != null )
                Handles.Add( pullHandle );

            // Thin baselines are drawn only when the incubator option, the tool's maintain-thin
            // option and a thin face selection all hold.
            if( IncubatorOptions.ShowOffsetBaselinesInPullTool
                && this.Tool.Options.MaintainThin && SelectionCache.IsThinFaceSelected )
                SetupThinRendering( SelectionCache.FirstSelectedFace );
        }

        public override IInteractionHandler SelectedHandle
        {
            get { return pullHandle; }
        }

        public override void StartPull( IInteractionHandler handle )
        {
            // Copy is decided at the start of the drag from the current modifier state and this
            // puller's handle.
            this.copy = IsCopyFaces( this.Tool, this.pullHandle );
        }

        /// <summary>
        /// Independent extrusion always means copy. Otherwise Ctrl must be down and the legacy
        /// check must pass, and when a handle is given it must also not be driven. Example: Ctrl
        /// held, handle driven, extrude type not Independent gives false.
        /// </summary>
        public static bool IsCopyFaces( PullTool tool, TrackTransformHandle handle )
        {
            bool ctrlPressed = ModifierKeyHelper.IsPressed( Keys.Control );
            bool copyOnControlPressed = LegacyBehavior.IsCurrent( 1.148 )
                && ctrlPressed;

            return ( handle != null ? (copyOnControlPressed && !handle.IsDriven) : copyOnControlPressed )
                   || tool.Options.ExtrudeType == ExtrudeType.Independent;
        }

        public override ICommand Pull( IInteractionHandler handle, double offset, PullResults pullResults )
        {
            var commands = new List<ICommand>();
            string script = null;
            // One face lets GetOffsetMode pick the mode, several faces always offset
            // independently, and zero faces give no command, so Pull returns null.
            if( SelectionCache.SelectedOrPreselectedFaces.Count == 1 )
            {
                // If the handle is not a TrackTransformHandle the helper returns null, and that
                // null ends up as Pull's result.
                commands.Add( OffsetSingleFace( handle, offset, ref script ) );
            }
            else
            {
                if( SelectionCache.SelectedOrPreselectedFaces.Count > 1 )
                {
                    commands.Add( Offset( handle, offset, ref script ) );
                }
            }

            // The recording buffer is overwritten on every pull with whatever the helpers left in
            // script.
            Session.Current.ScriptingContext.ScriptRecordManager.Buffer = script;

            // At most one command is added above, so in practice the single-command or null return
            // is taken.
            if( commands.Count > 1 )
                return new CommandArrayCommand( commands, commands[ 0 ].Name );
            if( commands.Count == 1 )
                return commands[ 0 ];
            return null;
        }

        public override PullAction Action
        {
            get
            {
                switch( surfaceType )
                {
                    case SurfaceType.Cylinder:
                        return PullAction.Cylinder;
                    case SurfaceType.Cone:
                        return PullAction.Cone;
                    case SurfaceType.Sphere:
                        return PullAction.Sphere;
                    case SurfaceType.Torus:
                        return PullAction.Torus;
                    default:
                        return PullAction.None;
                }
            }
        }

        /// <summary>
        /// The result starts as Free when thin is disabled or not maintained. With both on and a
        /// live cached relationship, PullHelper derives the mode from the first selected face and
        /// that relationship. Otherwise a first face that is a pattern member forces Independent,
        /// overriding Free. Null is left only when thin is enabled and maintained, with no live
        /// relationship and no pattern member. Example: thin enabled, maintain off, face in a
        /// pattern gives Independent.
        /// </summary>
        public static OffsetMode? GetOffsetMode( bool isThinEnabled, bool maintainThin, PullSelectionCache selectionCache )
        {
            OffsetMode? offsetMode = null;
            if( !isThinEnabled || !maintainThin )
                offsetMode = OffsetMode.Free;

            IOffsetRelationship firstCachedRelationship = selectionCache.FirstOffsetRelationship;
            if( isThinEnabled && maintainThin && firstCachedRelationship != null && !firstCachedRelationship.IsDeleted)
            {
                offsetMode = PullHelper.GetOffsetMode( selectionCache.FirstSelectedFace, firstCachedRelationship );
            }
            else
            {
                // The pattern test uses the first selected or preselected face, while the
                // relationship branch uses the first selected face.
                INominalFace firstFace = selectionCache.SelectedOrPreselectedFaces.GetFirstMember();
                IPatternMember patternMember;
                int patternLevel;
                if( firstFace != null && !firstFace.IsDeleted &&
                    Pattern.TryGetMember( firstFace.GetParent<IPart>(), firstFace, out patternMember,
                        out patternLevel ) )
                    offsetMode = OffsetMode.Independent;
            }

            return offsetMode;
        }

        private ICommand OffsetSingleFace( IInteractionHandler handle, double distance, ref string script )
        {
            var trackHandle = handle as TrackTransformHandle;
            if( trackHandle == null )
                return null;

            // Thin is always passed as enabled here, so the outcome depends only on the
            // MaintainThin option and the selection.
            var offsetMode = GetOffsetMode( true, options.MaintainThin, SelectionCache );

            // No mode means the thin body is maintained with neither a relationship nor a pattern
            // choosing, so the offset keeps the body thin.
            var command = new OffsetFacesCommand( this.Tool.Window, distance, trackHandle.Direction, offsetMode ?? OffsetMode.MaintainThinBody,
                SelectionCache.SelectedOrPreselectedFaces, copy, this.Tool.Options.ExtrudeType );
            return command;
        }

        private ICommand Offset( IInteractionHandler handle, double distance, ref string script )
        {
            // The drag direction comes from the track handle; any other handle type yields no
            // command.
            var trackHandle = handle as TrackTransformHandle;
            if( trackHandle == null )
                return null;

            if( SelectionCache.SelectedOrPreselectedFaces.Count > 0 )
            {
                // Several faces are always offset independently of each other, whatever the thin
                // options say.
                var command = new OffsetFacesCommand( this.Tool.Window, distance, trackHandle.Direction,
                    OffsetMode.Independent, SelectionCache.SelectedOrPreselectedFaces, copy, this.Tool.Options.ExtrudeType );

                return command;
            }

            return null;
        }

        public override bool AllowRulerDimensions
        {
            get { return true; }
        }

        public override bool TryPullUpTo( IInteractionHandler handle, IEvaluation target, PullResults pullResults,
            out ICommand command )
        {
            command = null;
            // With no handles there is nothing to pull, and the method reports success with a null
            // command.
            if( Handles.Count == 0 )
                return true;

            var commands = new List<ICommand>();
            PullFacesHaveRadiusUpto( SelectionCache.SelectedOrPreselectedFaces, commands,
                pullResults );
            if( commands.Count > 0 )
                command = CommandArrayCommand.MakeCommandFromCommands( commands, commands.GetFirstMember().Name );

            // True only when at least one command was produced and combined.
            return command != null;
        }

        /// <summary>
        /// Works out one radius, line, plane, surface or point from the target and converts it into
        /// a signed offset for each face. Fillet faces and successful commands make it return true;
        /// it returns false early when the target gives none of surface, radius, point or line.
        /// </summary>
        private bool PullFacesHaveRadiusUpto( ICollection<INominalFace> selectedFaces,
            ICollection<ICommand> commands, PullResults pullResults )
        {
            bool returnValue = false;
            double? upToRadius = null;
            // The measurements come from the context's current preselection.
            var target = CurrentContext.Preselection;
            var threadOffsets = new List<Pair<INominalFace, double>>();
            var thickenOffsets = new List<Pair<INominalFace, double>>();
            // When the target yields a point, the cylinder and sphere branches below are skipped
            // and the point branch for radius-bearing surfaces is used instead.
            var pullPoint = PlaneFactory.GetPointFromObject( target );

            var segment = target as ISegment;
            if( segment != null )
            {
                var curves = PullHelper.GetCurvesFromSelection( new List<ISegment> { segment } );
                if( curves.Count > 0 )
                {
                    // Only a circular curve gives a radius; other curves leave upToRadius unset.
                    var circle = curves.GetFirstMember().GetGeometry<ICircle>();
                    if( circle != null )
                        upToRadius = circle.Radius;
                }
            }

            ISurface upToSurface = null;
            INominalFace upTo;
            // A sketch section curve stands for the face it lies on, taken in the same occurrence
            // as the target.
            var upToSketchCurve = target.GetMaster() as ISectionCurve;
            if( upToSketchCurve != null )
            {
                upTo = Occurrence.GetEquivalentOccurrence( target, upToSketchCurve.Face );
            }
            else
            {
                upTo = target as INominalFace;
            }

            upTo = upTo.GetMaster();
            if( upTo != null )
            {
                upToSurface = upTo.ModelerFace.Surface;
            }

            if( upToSurface != null )
            {
                // A cylinder or sphere target surface overrides any radius taken from a circle.
                if( upToSurface is ICylinder )
                    upToRadius = ( upToSurface as ICylinder ).Radius;
                else if( upToSurface is ISphere )
                    upToRadius = ( upToSurface as ISphere ).Radius;
            }

            var things = new[] { target };
            var upToLine = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects( things, true );
            var upToPlane = PlaneFactory.CreatePlaneFromObjects( things );

            // A hole target overrides both the radius and the line, e.g. diameter 10 gives radius
            // 5 about the hole axis.
            var upToNominalHole = target.GetMaster() as INominalHole;
            if( upToNominalHole != null )
            {
                upToRadius = upToNominalHole.HoleDiameter / 2;
                upToLine = upToNominalHole.Axis;
            }

            if( upToSurface == null && !upToRadius.HasValue && !pullPoint.HasValue && upToLine == null )
            {
                return false;
            }

            foreach( INominalFace toPull in selectedFaces )
            {
                // Faces whose edges are also selected are skipped.
                if( toPull == null || toPull.IsDeleted ||
                    toPull.Edges.ContainsAny( this.SelectionCache.SelectedOrPreselectedEdges ) )
                    continue;
                bool bornAssociativeToTarget = false;
                double offset = 0;
                var body = toPull.Parent as IDesignBody;
                // Faces on solid bodies are always offset; faces on other bodies are offset only
                // when the thicken option is off and are thickened otherwise.
                bool canOffset = body.Type == DesignBodyType.Solid || !this.Tool.Options.ThickenSurfaces;

                var master = toPull.GetMaster() as INominalFace;

                var surface = master.ModelerFace.Surface;
                // A face without a surface stops the loop, but offsets already collected still
                // produce commands below.
                if( surface == null )
                    break;

                // Fillet faces get no command but still make the method report true.
                if( Fillet3DHelper.IsFilletFace( toPull ) )
                {
                    returnValue = true;
                    continue;
                }

                if( ( surface is ICylinder ) && !pullPoint.HasValue )
                {
                    var cylinder = surface as ICylinder;
                    if( upToRadius.HasValue )
                    {
                        bornAssociativeToTarget = true;
                        // Example: target radius 12 on a cylinder of radius 10 gives offset 2,
                        // growing the face to match.
                        offset = upToRadius.Value - cylinder.Radius;
                    }
                    else if( upToLine != null )
                    {
                        bornAssociativeToTarget = true;

                        // project target's line onto cylinder ( plane :( ) direction along cylinder's axis.
                        // and project tsrting point
                        // then calcualte distance
                        var plane = new Plane( cylinder.Axis.Origin, cylinder.Axis.Direction );
                        // A target line parallel to the axis projects to a single point, giving a
                        // zero direction, so the unprojected line is used instead.
                        var start = plane.ProjectPoint( upToLine.Origin ).Point;
                        var dir = ( plane.ProjectPoint( upToLine.Origin + upToLine.Direction.UnitVector ).Point - start ).Direction;
                        ILine line = upToLine;
                        if( !dir.IsZero )
                            line = new Line( start, dir );
                        offset = cylinder.Axis.Origin.GetDistanceToLine( line ) - cylinder.Radius;

                    }
                    else if( upToPlane != null && upToPlane.Direction.IsPerpendicularTo( cylinder.Axis.Direction ) )
                    {
                        bornAssociativeToTarget = true;
                        offset = Point3D.GetDistanceOfTwoPoints(
                                     upToPlane.ProjectPoint( cylinder.Axis.Origin ).Point, cylinder.Axis.Origin ) -
                                 cylinder.Radius;
                    }
                }
                else if( ( surface is ISphere ) && !pullPoint.HasValue )
                {
                    var sphere = surface as ISphere;
                    if( upToRadius.HasValue )
                    {
                        bornAssociativeToTarget = true;
                        offset = upToRadius.Value - sphere.Radius;
                    }
                    else if( upToLine != null )
                    {
                        bornAssociativeToTarget = true;
                        // The offset makes the sphere touch the line: centre-to-line distance
                        // minus the radius.
                        offset = sphere.Origin.GetDistanceToLine( upToLine ) - sphere.Radius;
                    }
                    else if( upToPlane != null )
                    {
                        // Any plane orientation works for a sphere, since the centre's distance to
                        // the plane is well defined.
                        bornAssociativeToTarget = true;
                        offset = Point3D.GetDistanceOfTwoPoints(
                                     upToPlane.ProjectPoint( sphere.Origin ).Point, sphere.Origin ) -
                                 sphere.Radius;
                    }
                }
                else if( ( surface is ITorus ) && ( upToSurface is ITorus ) )
                {
                    bornAssociativeToTarget = true;
                    // nothing more can be calculated
                }
                else if( ( surface is ICone ) && ( upToSurface is ICone ) )
                {
                    bornAssociativeToTarget = true;
                    // nothing more can be calculated
                }
                else if( ( surface is IHasRadius ) && pullPoint.HasValue )
                {
                    bornAssociativeToTarget = true;
                    // The offset is the distance from the point to its projection on the surface,
                    // negative when the point lies against the surface normal, e.g. 3 behind the
                    // surface gives -3.
                    var project = surface.ProjectPoint( pullPoint.Value );
                    var distance = pullPoint.Value - project.Point;
                    offset = distance.Magnitude;
                    if( Vector.Dot( distance, project.Normal ) < 0 )
                        offset = -offset;
                }

                // Zero-length offsets are dropped, which includes the torus and cone cases, where
                // offset stays 0.
                if( bornAssociativeToTarget && !Accuracy.LengthIsZero( offset ) )
                {
                    // The sign is flipped for a reversed master face so the offset follows that
                    // face's orientation.
                    if( master.IsReversed )
                        offset = -offset;

                    if( canOffset )
                    {
                        threadOffsets.Add( new Pair<INominalFace, double>( toPull, offset ) );
                    }
                    else
                        thickenOffsets.Add( new Pair<INominalFace, double>( toPull, offset ) );
                }
            }

            // Commands are built only after every face is measured; faces deleted by then are
            // skipped.
            foreach( var toThreadInfo in threadOffsets )
            {
                var toThread = toThreadInfo.First;
                var offset = toThreadInfo.Second;

                if( toThread.IsDeleted )
                    continue;
                // Each face gets its own independent, non-copying offset command.
                commands.Add( new OffsetFacesCommand( Window, offset, OffsetMode.Independent, toThread, false, this.Tool.Options.ExtrudeType ) );
                returnValue = true;
            }

            foreach( var toThickenInfo in thickenOffsets )
            {
                var toThicken = toThickenInfo.First;
                var offset = toThickenInfo.Second;

                if( toThicken.IsDeleted )
                    continue;
                // Each non-solid face gets its own thicken command along the Z direction, using
                // the tool's symmetric-pull and geometry options.
                commands.Add( new ThickenFacesCommand( this.Window.RootContext,
                    CollectionHelper.Create( toThicken ),
                    offset, Direction.DirZ, false, this.Tool.Options.PullSymetric, this.Tool.DefaultGeometryCommandOptions, this.Tool.Options.ExtrudeType,
                    pullResults, true ) );
                returnValue = true;
            }

            return returnValue;
        }
    }
}
