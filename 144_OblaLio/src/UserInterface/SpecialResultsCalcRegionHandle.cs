/*
 * Lets the user resize a spherical calculation region by dragging a handle that sits on its
 * surface. The constructor captures the region's frame and starting radius as a fixed sphere.
 * Create, and each idle mouse move, place the handle on that sphere under the cursor and lay a
 * drag track along the outward radial direction. While dragging, the drag value is added to the
 * starting radius, Snap can pull it to nearby solids, and aborting writes the starting radius back
 * to the region definition.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface.Snap;
using DesignColor = System.Drawing.Color;
using Math = System.Math;

namespace OblaLio.UserInterface
{
    internal partial class SpecialResultsCalcRegionHandle : TrackTransformHandle
    {
        private readonly SpecialResultsCalcRegionPuller puller;
        /// <summary>
        /// Built once from the region at construction, so hit testing and tracking use the starting
        /// radius rather than the live radius during a drag.
        /// </summary>
        private readonly ISphere sphere;
        private readonly double startRadius;
        private readonly ISpecialResultsCalculation calc;

        private SpecialResultsCalcRegionHandle( IInteractionWindow window, SpecialResultsCalcRegionPuller puller, ISpecialResultsCalculation calc )
            : base( window, calc.Region.RegionFrame.Origin )
        {
            this.puller = puller;
            this.calc = calc;
            IFrame frame = calc.Region.RegionFrame;
            startRadius = calc.Region.Radius;
            // The region frame's DirX and DirY orient the sphere, and its radius is the one just
            // stored in startRadius.
            sphere = new Sphere( frame.Origin, frame.DirX, frame.DirY, startRadius );
        }

        protected override string JournalCommandName => "SpecialResultsCalcRegionSpherePullEDIT_CMD";

        public static SpecialResultsCalcRegionHandle Create( IInteractionWindow window,
                                                             SpecialResultsCalcRegionPuller puller,
                                                             ISpecialResultsCalculation calc )
        {
            SpecialResultsCalcRegionHandle handle = new SpecialResultsCalcRegionHandle( window, puller, calc );
            // Returns the handle only when the initial track can be set up from the current cursor
            // line; otherwise returns null.
            return ( handle.SetupTrack( handle.CurrentContext.ActiveGraphics.CursorLine ) ) ? handle : null;
        }

        public override HandleUIDimension RulerDimension => null;

        /// <summary>
        /// Circle snapping is excluded for this handle; the expression body builds a new collection
        /// on each read.
        /// </summary>
        public override global::System.Collections.Generic.ICollection<SnapType> SnapIgnoreList => CollectionHelper.Create<SnapType>( SnapType.SendToCircle );

        protected bool ShowDimension => false;

        public bool ShowRadiusDimension => false;

        public override void OnMouseMove( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
        {
            // Only hovering retracks: while a mouse operation is in progress or any button is
            // held, the track set at drag start stays fixed.
            if ( ( MouseOperation != MouseOperation.None ) || ( eventArgs.Button != global::System.Windows.Forms.MouseButtons.None ) )
                return;
            SetupTrack( cursorRay.Ray );
            Window.ActiveView.UpdateScene( UpdateSceneType.Overlay );
        }

        private double Radius
        {
            get
            {
                // Offsets the starting radius by the drag value and clamps the result to eight
                // pixels of the active view. For example, a pixel size of 0.5 gives a floor of 4,
                // so a drag of -9 on radius 10 yields 4 instead of 1.
                double radius = startRadius + DragValue;
                double min = Window.ActiveView.PixelSize * 8;
                if ( radius < min )
                    radius = min;
                return radius;
            }
        }

        protected override double DimensionReferenceOffset => startRadius;

        private bool SetupTrack( ILine cursorRay )
        {
            return SetupTrack3D( cursorRay );
        }

        private bool SetupTrack3D( ILine cursorRay )
        {
            Point3D point;
            Direction direction;
            // Prefers the near-side intersection of the cursor ray with the sphere. When the ray
            // misses, it falls back to the ray point nearest the center, projected onto the
            // sphere.
            if ( !HitTest( cursorRay, 0, out point ) )
            {
                // This dot product gives the closest-approach parameter when the ray direction has
                // unit length, because it is not divided by the squared length.
                double rayParameter = Vector.Dot( cursorRay.Direction, sphere.Origin - cursorRay.Origin );
                point = cursorRay.Origin + cursorRay.Direction * rayParameter;
                point = sphere.ProjectPoint( point ).Point;
            }
            Location = point;
            // The track runs along the line from the center through the handle, so dragging moves
            // the handle radially.
            direction = ( Location - sphere.Origin ).Direction;
            SetTrack( TrimmedCurve.Create( new Line( Location, direction ) ), true );
            return true;
        }

        private bool HitTest( ILine ray, double hitRadius, out Point3D hit )
        {
            double radius = sphere.Radius;
            double cx = sphere.Origin.X;
            double cy = sphere.Origin.Y;
            double cz = sphere.Origin.Z;

            double ox = ray.Origin.X;
            double oy = ray.Origin.Y;
            double oz = ray.Origin.Z;

            double dx = ray.Direction.X;
            double dy = ray.Direction.Y;
            double dz = ray.Direction.Z;

            // Solves |O + tD - C|² = r² as a t² + b t + c = 0, with c expanded as |C|² + |O|² -
            // 2C·O - r².
            double a = dx * dx + dy * dy + dz * dz;
            double b = 2 * ( dx * ( ox - cx ) + dy * ( oy - cy ) + dz * ( oz - cz ) );
            double c = cx * cx + cy * cy + cz * cz + ox * ox + oy * oy + oz * oz - 2 * ( cx * ox + cy * oy + cz * oz ) - radius * radius;

            double d = b * b - 4 * a * c;

            if ( d >= 0 )
            {
                d = Math.Sqrt( d );
                // The result is -t for the smaller root t = (-b - √d)/(2a), so subtracting it
                // along the direction gives the entry point. For example, origin (0,0,-5) and
                // direction (0,0,1) against a unit sphere at the origin give a=1, b=-10, c=24 and
                // d=4; the value is -4 and the hit is (0,0,-1).
                d = ( b + d ) / 2 / a;
                hit = new Point3D( ox - d * dx, oy - d * dy, oz - d * dz );
                return true;
            }

            hit = Point3D.Origin;
            return false;
        }


        /// <summary>
        /// ShowRadiusDimension is fixed at false, so this evaluates to 1.
        /// </summary>
        protected override int DraggingSensitivity => ShowRadiusDimension ? 3 : 1;

        protected override bool IsCurrentlyDraggingForward => true;

        protected override SnapInstance Snap( ILine cursorRay, ref double dragValue )
        {
            SnapInstance snap = null;
            if ( !CurrentContext.SnapManager.IsSnapLinearEnabled )
            {
                // When faces are selected, the first one becomes the snap reference face before
                // solid snapping.
                var faceSelection = CurrentContext.FilterSelection<INominalFace>();
                if ( faceSelection.Count > 0 )
                    CurrentContext.SnapManager.ReferenceFace = new SnapFaceCandidate( faceSelection.GetFirstMember().ModelerFace );

                // Converts the drag value to a candidate radius for the snap query, then converts
                // the snapped radius back. For example, startRadius 10, StartValue 2 and dragValue
                // 5 give radius 13; a snap value of 12 sets dragValue to 4.
                double radius = startRadius + ( dragValue - StartValue );
                snap = CurrentContext.SnapManager.SnapSolid( cursorRay, radius, SnapIgnoreList );
                // A snap value of zero or less leaves the drag value unchanged, but the snap
                // instance is still returned.
                if ( ( snap != null ) && ( snap.SnapValue > 0 ) )
                    dragValue = StartValue + ( snap.SnapValue - startRadius );
            }
            return snap;
        }

        #region Interaction

        public override bool Render( IGraphics render, double pixelSize, bool highLight )
        {
            DesignColor color = PullToolHelper.GetHandleColor( true, highLight );
            // Holding Control drops the InBrowser hint and keeps only CustomDim.
            CursorHintFlags hints = ModifierKeyHelper.IsPressed( global::System.Windows.Forms.Keys.Control )
                                            ? CursorHintFlags.CustomDim
                                            : CursorHintFlags.CustomDim
                                            | CursorHintFlags.InBrowser;
            // The arrow is drawn at the location moved by the current drag transformation, so it
            // follows the drag.
            PullToolHelper.DrawDoubleArrow( render, Window, DraggingTransformation * Location, Direction, color, hints, IsEffectivelyLocked );
            return true;
        }

        public override void GoToValueInDrag( double value )
        {
            // Negates a typed value once a drag direction exists and the current radius is below
            // the starting radius. It then moves relative to the start and warps the cursor to the
            // new drag location.
            if ( !InitialDragDirection.IsZero && ( Radius < startRadius ) )
                value = -value;
            GoToRelativeValue( value );
            CurrentContext.ActiveGraphics.WarpCursor( DragLocation );
        }

        public override bool AbortMouseOperation()
        {
            // Writes the starting radius back with the unchanged frame through ModifyCommand,
            // redraws, and only then runs the base abort.
            ModifyCommand.Execute( () => calc.Definition.SetRegion( calc.Region.RegionFrame, startRadius, false ), Resources.SrCalculatorToolAbortResizeCalcRegion );
            Window.UpdateScenes( UpdateSceneType.Standard );
            return base.AbortMouseOperation();
        }

        #endregion
    }
}
