/*
 * Implements a draggable translate handle that moves along a track, either a straight line or the
 * full curve of a CurvedPatternGenerator. The constructor used decides the mode, and that mode
 * switches LinearTrack, ClippedCurvedPatternGenerator, DraggingTransformation and Snap between
 * linear and curved behavior. Drawing, hit testing and clicking each take one of two paths. When
 * GraphicsSceneContext.MinimalMoveWidget is set and a TransformTool is active, the GraphicsScene
 * draws and hit-tests a compact move gizmo. Otherwise the handle draws its own arrow, guide lines
 * and axis label, and hit testing falls back to the base class. Both paths read the shared
 * Transformation, Location and Track tangent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface;

internal class TranslateHandle : TransformBaseHandle, IMinimalMoveGizmo
{
    /// <summary>
    /// Set only by the curved constructor. When it is present, LinearTrack returns null and the
    /// drag transform comes from retrimming this generator.
    /// </summary>
    private readonly CurvedPatternGenerator curvedPatternGenerator;
    /// <summary>
    /// Model-space length that GetLineLength scales to the view. It sizes the arrow, the guide line
    /// and the label padding.
    /// </summary>
    private readonly double length;
    /// <summary>
    /// Snap plane used for linear snapping. When it is null, the perpendicular test in Snap is
    /// skipped.
    /// </summary>
    private readonly IPlane snapPlane;
    /// <summary>
    /// Passed negated as the last argument of Retrim in ClippedCurvedPatternGenerator.
    /// </summary>
    public bool MaintainOrientation;

    /// <summary>
    /// Backs SpecificHitRadius. GetLineChain hands it out as the hit radius.
    /// </summary>
    private double? specificHitRadius;

    public TranslateHandle(IInteractionWindow window, IPlane snapPlane, Point3D location, ILine linearTrack, double length, HandleAxis handleAxis)
        : base("TranslateHandle" + handleAxis, window, location, handleAxis)
    {
        this.snapPlane = snapPlane;
        this.length = length;
        SetTrack(TrimmedCurve.Create(linearTrack), true);
        Snapped = false;
    }

    public TranslateHandle(IInteractionWindow window, IPlane snapPlane, Point3D location, CurvedPatternGenerator curvedPatternGenerator, double length, HandleAxis handleAxis)
        : base("TranslateHandle" + handleAxis, window, location, handleAxis)
    {
        this.snapPlane = snapPlane;
        this.length = length;
        this.curvedPatternGenerator = curvedPatternGenerator;
        SetTrack(curvedPatternGenerator.FullCurve, true);
        Snapped = false;
    }

    public ILine LinearTrack
    {
        get
        {
            if (curvedPatternGenerator is not null)
                return null;

            return Track.GetGeometry<ILine>();
        }
    }

    /// <summary>
    /// Uses the tangent where StartLocation projects onto the track. On a curved track this stays
    /// the start tangent while dragging, whereas Render uses the tangent at the current Location.
    /// </summary>
    public override Direction Direction
    {
        get { return Track.ProjectPoint(StartLocation).Tangent; }
    }

    public double? SpecificHitRadius
    {
        get => specificHitRadius;
        set => specificHitRadius = value;
    }

    /// <summary>
    /// Outside the 1.121 legacy behavior, the drag relative to StartValue (AbsoluteDragValue minus
    /// StartValue) is snapped as a length through ToolHelper.
    /// </summary>
    public override double DragValue
    {
        get
        {
            if (LegacyBehavior.IsLegacy(1.121))
                return base.DragValue;

            return ToolHelper.Snap(CurrentContext, AbsoluteDragValue - StartValue, DimensionValueType.Length);
        }
    }

    public double Length => length;

    public override void SetLocationFromValue(double value)
    {
        if (LegacyBehavior.IsLegacy(1.121))
        {
            base.SetLocationFromValue(value);
            return;
        }

        // Converts a distance along the curve, measured from StartValue, into a curve parameter,
        // so value means arc length rather than raw parameter. When no parameter is found the
        // handle stays where it is.
        if (!Track.Curve.TryGetLengthParam(StartValue, value, out var param))
            return;
        // Stores the curve parameter found, not the distance, as the absolute drag value.
        AbsoluteDragValue = Track.Evaluate(param).Param;
    }

    /// <summary>
    /// Only meaningful on curved tracks. unsnapped works out to Location + (DragLocation −
    /// StartLocation), so it equals the snapped Location exactly when DragLocation equals
    /// StartLocation. In that case there is no movement and the result is null. Otherwise the
    /// generator is retrimmed between the two points.
    /// </summary>
    public CurvedPatternGenerator ClippedCurvedPatternGenerator
    {
        get
        {
            if (LinearTrack is not null)
                return null;

            var snapped = Location;
            var unsnapped = DragLocation - (StartLocation - Location);

            if (snapped == unsnapped)
                return null;

            return curvedPatternGenerator.Retrim(snapped, unsnapped, !MaintainOrientation);
        }
    }

    public bool IsAlongTrajectory
    {
        get
        {
            if (curvedPatternGenerator is null)
                return false;

            return curvedPatternGenerator.TransformsAlongCurve is not null;
        }
    }

    /// <summary>
    /// Linear tracks use the base transform. Curved tracks use the second transform (index 1) of
    /// the retrimmed generator, and the identity matrix while nothing has moved.
    /// </summary>
    public override Matrix DraggingTransformation
    {
        get
        {
            if (LinearTrack is not null)
                return base.DraggingTransformation;

            var curved = ClippedCurvedPatternGenerator;
            if (curved is not null)
                return curved.Transforms[1];

            return Matrix.Identity;
        }
    }

    protected override bool IsHandleEnabled
    {
        // Enabled when no handle is selected or when this handle is the selected one.
        get { return SelectedHandle is null || SelectedHandle == this; }
    }

    /// <summary>
    /// Snapped is reset on every call. No snap is offered when the snap plane's normal is
    /// perpendicular to Direction, that is, when the handle runs parallel to the plane. Only linear
    /// tracks snap, and ComputeLinearSnap may adjust dragValue through the ref parameter. Curved
    /// tracks fall through and return null.
    /// </summary>
    protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
    {
        Snapped = false;

        if (snapPlane is not null && Track is not null)
            if (snapPlane.DirZ.IsPerpendicularTo(Direction))
                return null;

        SnapInstance snap = null;

        if (LinearTrack is not null)
        {
            snap = HandleHelper.ComputeLinearSnap(this, UnSnappedDragValue, snapPlane,
                LinearTrack, cursorRay, ref dragValue);
            if (snap is not null)
                Snapped = true;

            return snap;
        }

        return snap;
    }

    /// <summary>
    /// The arrow runs from currentLocation half the scaled length along currentDir. It stays
    /// highlightable when a TranslateHandleOnPlane on another axis is selected, but never while Alt
    /// is held. The disabled colour overrides the ghost colour. Width is 2% of the length when
    /// highlighted or selected and enabled, otherwise 1.8%; for example, a length of 100 gives 2 or
    /// 1.8.
    /// </summary>
    public void RenderArrow(IGraphics render, double pixelSize, bool highLight,
        Point3D currentLocation, Direction currentDir, bool ghost)
    {
        var alt = ModifierKeyHelper.IsPressed(Keys.Alt);
        var otherSelected = SelectedHandle as TranslateHandleOnPlane;
        var selected = IsHandleSelected;
        var highlightable = IsHandleEnabled ||
                            (otherSelected is not null && HandleAxis != otherSelected.HandleAxis);
        var l = GetLineLength(length, render, pixelSize, DefaultLineChainScale);
        var end = currentLocation + 0.5 * l * currentDir;
        var color = TransformToolHelper.GetColor(HandleAxis, IsDragging,
            highLight || selected, highlightable && !alt, IsEffectivelyLocked);

        if (ghost)
            color = TransformToolHelper.GetGhostColor(color);

        if (IsEnabled == false)
            color = TransformToolHelper.GetDisableColor();

        var width = (highLight || IsHandleSelected) && IsHandleEnabled ? l * 0.02 : l * 0.018;

        render.DrawArrow(currentLocation, end, width, color, ghost);
    }

    public override bool ShowInGraphics(IGraphics graphics)
    {
        if (graphics.FlyThrough)
        {
            //This makes the handle not show up in flythrough
            if (CurrentContext.SingleSelection is ICameraProxy)
                return false;

            //Checks to see if handle is on screen
            var vector = Transformation * Location;
            if (!graphics.TryGetScreenPoint(ref vector))
                return false;
        }

        return base.ShowInGraphics(graphics);
    }

    /// <summary>
    /// Draws the snap manager while a snapped drag is in progress. Render returns false on both
    /// paths.
    /// </summary>
    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
        if (IsDragging && Snapped)
            render.DrawSnapManager();

        var alt = ModifierKeyHelper.IsPressed(Keys.Alt);
        var matrix = Transformation;
        var currentLocation = matrix * Location;
        var currentDir = matrix * Track.ProjectPoint(Location).Tangent;
        pixelSize = render.GetPixelSize(currentLocation);
        var selected = IsHandleSelected;

        if (GraphicsSceneContext.MinimalMoveWidget && Window.ActiveTool is TransformTool)
        {
            // Set up properties for the indicator display
            var transformTool = Window.ActiveTool as TransformTool;
            // Axis Z and axis Y use the frame's DirX as the face normal, and axis X uses DirY.
            // GetFirstHit and Click repeat this mapping, so the three must stay alike.
            Direction faceNormal;
            if (HandleAxis == HandleAxis.Z)
                faceNormal = matrix * transformTool.HandleFrame.DirX;
            else if (HandleAxis == HandleAxis.X)
                faceNormal = matrix * transformTool.HandleFrame.DirY;
            else
                faceNormal = matrix * transformTool.HandleFrame.DirX;

            var hitTester = Window.HandleHit as HandleSelectionHitWithPath;
            var hitTest = hitTester is null ? HandleHitTest.None : hitTester.HitTest;

            (render.OriginalScene as GraphicsScene).DrawMoveGizmo(MinimalMoveGizmoMode.Translate, highLight,
                selected, hitTest, currentLocation, currentDir, faceNormal, 1, false);
        }
        else
        {
            // The guide line runs from half a chain length behind the chain start to its end. For
            // example, a chain from 0 to 10 gives a line from −5 to 10. It is drawn twice over the
            // same points: a light, wide dashed pass at alpha 60, then a dark, narrow solid pass
            // at alpha 30.
            if (IsDragging || highLight || selected)
            {
                var highlightable = IsHandleEnabled;
                double? hitRadius;
                var c = GetLineChain(render, pixelSize, 3 * 1, out hitRadius);
                var line = c.EndPoint - c.StartPoint;
                var points = new[] { c.StartPoint - line.Direction * line.Magnitude / 2, c.EndPoint };
                var color = (ColorHls)TransformToolHelper.GetColor(HandleAxis, IsDragging,
                    highLight || selected, highlightable && !alt, IsEffectivelyLocked);
                color.Light = 0.85f;
                render.DrawLine(points, new(Color.FromArgb(60, (Color)color), 4.0F, -1, 1.0F, DisplayStyle.DASHEDLINE));
                color.Light = 0.15f;
                render.DrawLine(points, new(Color.FromArgb(30, (Color)color), 2.0F, -1, 1.0F, DisplayStyle.SOLIDLINE));
            }

            RenderArrow(render, pixelSize, highLight, currentLocation, currentDir, false);

            // The axis label is drawn only when the active TransformTool reports an XYZ dimension.
            var twt = Window.ActiveTool as TransformTool;
            if (twt != null && twt.HasXYZDimension())
                DrawLabel(render, pixelSize);
        }

        return false;
    }

    /// <summary>
    /// Any axis other than X, Y or Z throws. Padding is half the drawn arrow length, divided by
    /// pixelSize to convert it to pixels.
    /// </summary>
    private void DrawLabel(IGraphics render, double pixelSize)
    {
        var matrix = Transformation;
        var currentLocation = matrix * Location;
        var currentDir = matrix * Track.ProjectPoint(Location).Tangent;

        CoordinateSystemDrawMethods.TextLabel label;
        switch (HandleAxis)
        {
            case HandleAxis.X:
                label = CoordinateSystemDrawMethods.TextLabel.X;
                break;
            case HandleAxis.Y:
                label = CoordinateSystemDrawMethods.TextLabel.Y;
                break;
            case HandleAxis.Z:
                label = CoordinateSystemDrawMethods.TextLabel.Z;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        var padding = GetLineLength(length, render, pixelSize, DefaultLineChainScale) / (2 * pixelSize);
        CoordinateSystemDrawMethods.DrawLabel(render, label, currentLocation, currentDir, padding,
            0, Matrix.Identity);
    }

    /// <summary>
    /// Matches the 1.85 constant in the three-argument GetLineLength, so ghosts and live handles
    /// have the same length.
    /// </summary>
    protected override double DefaultLineChainScale => 1.85f;

    /// <summary>
    /// Returns a segment of half the scaled length, starting at the transformed location and
    /// running along the current tangent. When that vector has zero length, it falls back to a
    /// point curve. Render builds its guide line from this chain using scale 3.
    /// </summary>
    protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
    {
        var matrix = Transformation;
        var currentLocation = matrix * Location;
        var currentDir = matrix * Track.ProjectPoint(Location).Tangent;
        pixelSize = render.GetPixelSize(currentLocation);
        var previewVec = GetLineLength(length, render, pixelSize, scale) / 2 * currentDir;

        hitRadius = SpecificHitRadius;
        if (!previewVec.IsLength(0))
        {
            ITrimmedCurve segment = new LineSegment(currentLocation, currentLocation + previewVec);
            return segment;
        }

        // The arrow is zero length, only return the end point
        return TrimmedCurve.Create(new PointGeometryCurve(currentLocation));
    }

    /// <summary>
    /// The length at the translate handle's own chain scale (DefaultLineChainScale, 1.85), so a
    /// ghost of the handle is as long as the handle.
    /// </summary>
    public static double GetLineLength(double length, IGraphics view, double pixelSize)
    {
        return GetLineLength(length, view, pixelSize, 1.85f);
    }

    /// <summary>
    /// The view-dependent maximum length from TransformToolHelper, multiplied by scale.
    /// </summary>
    public static double GetLineLength(double length, IGraphics view, double pixelSize, double scale)
    {
        return scale * TransformToolHelper.GetMaxLength(view, pixelSize, length);
    }

    protected override bool AllowEdit
    {
        get { return IsDragging || IsHighlighted || IsHandleSelected; }
    }

    /// <summary>
    /// Suppressed handles return an empty hit. On the gizmo path, a miss returns empty instead of
    /// falling back to base hit testing. A hit carries the gizmo region so Click can act on it
    /// later.
    /// </summary>
    public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
    {
        if (SuppressHandleSelection(renderer.IsPrimaryView))
            return SelectionHit.Empty;

        if (GraphicsSceneContext.MinimalMoveWidget && Window.ActiveTool is TransformTool)
        {
            // Get all variables for HitTestMoveGizmo()
            var transformTool = Window.ActiveTool as TransformTool;
            var matrix = Transformation;
            Direction faceNormal;
            if (HandleAxis == HandleAxis.Z)
                faceNormal = matrix * transformTool.HandleFrame.DirX;
            else if (HandleAxis == HandleAxis.X)
                faceNormal = matrix * transformTool.HandleFrame.DirY;
            else
                faceNormal = matrix * transformTool.HandleFrame.DirX;

            var currentLocation = matrix * Location;
            var currentDir = matrix * Track.ProjectPoint(Location).Tangent;
            var selected = IsHandleSelected;

            // Check the hit test of the gizmo itself and return a proper hit for further handling
            var hitTest = (renderer.OriginalScene as GraphicsScene).HitTestMoveGizmo(cursorRay.CursorPoint,
                MinimalMoveGizmoMode.Translate, selected, currentLocation, currentDir, faceNormal,
                out var hitLocation);
            if (hitTest != HandleHitTest.None)
                return new HandleSelectionHit(this, hitLocation, hitTest, cursorRay.Ray);

            return SelectionHit.Empty;
        }

        return base.GetFirstHit(renderer, cursorRay);
    }

    /// <summary>
    /// Acts only on the gizmo path. An Arrow hit runs the ruler-dimension command, a Symmetry hit
    /// runs symmetric move, and an Axis hit runs the up-to tool guide. Any other result does
    /// nothing.
    /// </summary>
    public void Click(ICursorRay cursorRay, IGraphics renderer)
    {
        if (GraphicsSceneContext.MinimalMoveWidget && Window.ActiveTool is TransformTool)
        {
            var matrix = Transformation;
            var currentLocation = matrix * Location;
            var currentDir = matrix * Track.ProjectPoint(Location).Tangent;

            // Determine axis face normal for HitTestMoveGizmo()
            Direction faceNormal;
            var transformTool = Window.ActiveTool as TransformTool;
            if (HandleAxis == HandleAxis.Z)
                faceNormal = matrix * transformTool.HandleFrame.DirX;
            else if (HandleAxis == HandleAxis.X)
                faceNormal = matrix * transformTool.HandleFrame.DirY;
            else
                faceNormal = matrix * transformTool.HandleFrame.DirX;
            
            var selected = IsHandleSelected;
            var hitTest = (renderer.OriginalScene as GraphicsScene).HitTestMoveGizmo(cursorRay.CursorPoint,
                MinimalMoveGizmoMode.Translate, selected, currentLocation, currentDir, faceNormal,
                out var hitLocation);

            if (hitTest is HandleHitTest.Arrow)
                UICommandManager.Instance.ExecuteUICommand("CreateRulerDimension");
            else if (hitTest is HandleHitTest.Symmetry)
                UICommandManager.Instance.ExecuteUICommand("MoveToolMoveSymmetric");
            else if (hitTest is HandleHitTest.Axis)
                UICommandManager.Instance.ExecuteUICommand("ToolGuideUpTo");
        }
    }
}
