using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Drawing, projection and hit-testing surface of a graphics view, as handed to handles,
    /// tools and render items. Implemented by GraphicsScene and by TransformedGraphics, which
    /// wraps a scene to draw in the space of an edited part.
    /// </summary>
    public interface IGraphics
    {
        /// <summary>
        /// The scene that finally draws; a scene returns itself, a wrapper the scene it wraps.
        /// </summary>
        IGraphics OriginalScene { get; }

        /// <summary>
        /// False when drawing another copy of the edited part.
        /// </summary>
        bool IsPrimaryView { get; }

        bool FlyThrough { get; }

        /// <summary>
        /// Visual overrides applied when drawing.
        /// </summary>
        IHasVisualOverride VisualOverrides { get; }

        float DpiScale { get; }

        /// <summary>
        /// Size of one screen pixel in model length.
        /// </summary>
        double PixelSize { get; }

        double Zoom { get; }

        bool IsTextScaleIndependent { get; }

        bool TryGetCenterLineEvalForGeometric(IGeometric geometric, out IEvaluation centerLine, out Matrix transform, out bool isCross);

        void DrawCenterLine(IEvaluation subject, SelectionStyle selectionStyle, Color color);

        void DrawSpotWeldGeometry(IEvalContext context, ISpotWeldGeometry geometry, bool ignoreVisibility, IDictionary<IEvaluation, bool> pointDictionary, SelectionStyle selectionStyle, double? optquadsize, bool useZBuffer, Matrix transform);

        void DrawSpecialResultsSprite(Point3D location, Color color, DxWrapper.Texture texture, float width = 8, float height = 8);

        void DrawDatumTarget(ILineStyleRenderItem contourRendering, double viewScale, IDatumTarget presentation, bool isDimmed, SelectionStyle selectionStyle, Color color, IPlane crossHairPlane, ICollection<Point3D[]> hatchLines, double lineWeight);

        void Draw2DRectangle(Color color, Rectangle rectangle, bool filled);

        void FillRectangle(Point3D[] rect, Color color, bool enableAlpha, bool useZBuffer);

        void DrawScreenText(string text, Point3D screenPt, Vector screenOffset, Color color);

        void DrawText(string text, Point3D modelPt, Vector screenOffset, Color color);

        void DrawLine(IList<Point3D> points, LineAppearance appear);

        void DrawLines(ICollection<Point3D[]> lineChains, LineAppearance appear);

        void DrawCursorCross(Point3D point, double endpoint, IPlane plane);

        void DrawGridSnapAxes(Point3D point, IPlane plane);

        void DrawLine(IList<Point3D> points, float width, int pattern, float patternScale, Color color);

        void DrawScreenLine(Point3D[] points, float width, int pattern, float patternScale, Color color);

        void DrawLine(IList<Point3D> points, float width, Color color, bool useZBuffer = false);

        void DrawLines(IList<Point3D> points, float width, Color color, bool useZBuffer = false);

        void DrawLines(IEnumerable<Point3D[]> lineChains, float width, Color color);

        void DrawAnnotationLines<TPoint3DArrayCollection>(LineStyleId lineStyleId, IEnumerable<TPoint3DArrayCollection> lineChains, bool isCurve, bool drawLineWeight, double lineWeight, double? secondaryLineWeight, Color curveColor, SelectionStyle selectionStyle)
            where TPoint3DArrayCollection : ICollection<Point3D[]>;

        void DrawLines(IEnumerable<Point3D[]> lineChains, float width, int pattern, float patternScale, Color color);

        void DrawPoints(IList<Point3D> points, double diameter, Color color);

        void HighLightLine(IList<Point3D> points, Color baseColor, RenderingType renderingType = RenderingType.Neutral);

        void DrawPlane(IPlane plane, BoxUV planeExtent, Color color);

        void HighLightPlane(IPlane plane, BoxUV extent, Color fillColor);

        void DrawPlane(IPlane plane, BoxUV planeExtent, Color color, bool zBufferEnable);

        void DrawGrid(IPlane plane, BoxUV extents, double minorGridSize, GridStyle gridStyle, bool drawExtraGrid);

        void DrawBox(Matrix trans, Point3D center, double width, double height, double depth, Color faceColor, Color edgeColor, DepthBuffer useDepthBuffer, bool enableZBuffer = true, bool enableZBufferWrite = true, bool enableAlpha = true);

        bool GetBoxIntersection(Point3D center, double width, double height, double depth, ILine ray, out double distance);

        // Defaults as GraphicsScene's short forms draw (main depth buffer, depth tested and written);
        // blending is on, which leaves an opaque colour as it is and blends a translucent one.
        void DrawSphere(Point3D center, double radius, Color color, DepthBuffer useDepthBuffer = DepthBuffer.Main, bool enableZBuffer = true, bool enableZBufferWrite = true, bool enableAlpha = true);

        bool GetSphereIntersection(Point3D center, double radius, ILine ray, out double distance);

        void DrawCylinder(Point3D start, Point3D end, double radius, Color color, DepthBuffer useDepthBuffer = DepthBuffer.Main, bool enableZBuffer = true, bool enableZBufferWrite = true, bool enableAlpha = true);

        bool GetCylinderIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance);

        void DrawCone(Point3D start, Point3D end, double startRadius, double endRadius, Color color, DepthBuffer useDepthBuffer = DepthBuffer.Main, bool enableZBuffer = true, bool enableZBufferWrite = true, bool enableAlpha = true);

        bool GetConeIntersection(Point3D start, Point3D end, double startRadius, double endRadius, ILine ray, out double distance);

        // Defaults as for DrawSphere.
        void DrawTorus(Point3D center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius, double startAngle, double spanAngle, Color color, DepthBuffer useDepthBuffer = DepthBuffer.Main, bool enableZBuffer = true, bool enableZBufferWrite = true, bool enableAlpha = true);

        void DrawHelix(Point3D center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius, double startAngle, double spanAngle, double height, bool rightHanded, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha);

        void DrawRectangle(IPlane plane, BoxUV rect, Color color);

        void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width = 1f);

        void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width, bool enableZBuffer);

        void DrawRegularTextRun(IRegularTextRun run, Point3D origin, Matrix transform, bool drawBox, bool? enableZBuffer = null);

        void DrawText(string text, Point3D origin, double size, Color color, Matrix transform);

        void DrawText(IText text, Color color, Point3D origin, Matrix transform);

        void DrawBarcode(IBarcode barcode, Color color, Matrix transform, bool? enableZBuffer = null);

        void DrawSpot(Point3D point, float radiusInPixels, Color color);

        void DrawArrow(Color color, Point3D point, Direction arrowDir, Direction arrowPerpendicularDir, double arrowLength, double arrowWidth, LeaderTerminatorFillStyle style, bool useLineWeight, double lineWeight = 0, Direction lineweightPlaneNormal = default(Direction));

        void DrawArrow(Point3D start, Point3D end, double radius, Color color, bool ghost = false, bool enableAlpha = false);

        bool GetArrowIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance);

        void DrawSharpArrow(Point3D start, Point3D end, double radius, Color color, bool ghost);

        bool GetSharpArrowIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance);

        void DrawDoubleArrow(Point3D center, double lineLength, double radius, Color color, Point3D[] points, bool ghost);

        void DrawPullDirection(Point3D location, Direction dir, double scale, CursorHintFlags flags, Color? color = null);

        void DrawRoundelPart(ICircle circle, double startInterval, double endInterval, Color color);

        void DrawBolt3D(Point3D head, Point3D tail, double diameter, double headDiameter, double headHeight, bool isBlind, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha);

        bool HitTestRoundelPart(ICircle circle, double startInterval, double endInterval, ICursorRay cursorRay, out Point3D hitPoint);

        void DrawModelerFace(IFace face, Color color, bool enableZBuffer, bool enableZBufferWrite = true);

        void DrawFaces(IDictionary<INominalFace, Color> facesAndColors, bool enableZBuffer);

        void DrawFace(INominalFace nomFace, SelectionStyle selectionStyle, bool zBufferEnable, bool suppressFaceColorOverride = true);

        void DrawFace(IBodyDisplayBase display, IFace face, Color color, SelectionStyle selectionStyle, bool enableZBuffer = true);

        void DrawBody(INominalBody nomBody, SelectionStyle selectionStyle, bool enableZBuffer);

        void DrawFaceSection(INominalFace nomFace, SelectionStyle selectionStyle);

        void DrawEdge(INominalEdge nomEdge, SelectionStyle selectionStyle);

        void DrawBodyDisplay(IBodyDisplayBase display, DxWrapper.Technique technique, Color color, SelectionStyle selectionStyle, bool enableZBuffer, bool drawEdges, Color edgeColor);

        void DrawObject(IEvaluation obj, SelectionStyle selectionStyle);

        ICollection<ITrimmedCurve> GetDatumSection(IDatumBase datum);

        Box GetComponentBoundBox(IComponent component, SelectionStyle selectionStyle);

        void DrawComponentBoundBox(IComponent component, SelectionStyle selectionStyle);

        void DrawDatum(IDatumPlanarBase datum, SelectionStyle selectionStyle);

        void DrawSnapManager();

        IEnumerable<IEvaluation> GetSelectionHitList(Point3D modelSpacePoint);

        bool ShowCrossSections { get; }

        int Width { get; }

        int Height { get; }

        Rectangle ClientRectangle { get; }

        /// <summary>
        /// Size of one screen pixel in model length at the given model point.
        /// </summary>
        double GetPixelSize(Point3D modelPt);

        /// <summary>
        /// World position of the point at screen pixel (x, y), (0,0) being the upper left corner of the window.
        /// </summary>
        Point3D GetScreenPoint(double screenX, double screenY);

        Point3D GetScreenPoint(Point3D modelPt);

        bool TryGetScreenPoint(ref Point3D point);

        Point3D GetModelPoint(Point3D screenPt);

        Point3D GetModelPoint(double screenX, double screenY);

        void WarpCursor(Point3D modelPt);

        void ZoomToFitModelPoint(Point3D modelPt);

        Matrix Projection { get; }

        Direction ScreenDirZ { get; }

        void Project(ref Point3D point);

        double Project(double length);

        void Unproject(ref Point3D point);

        IPlane ScreenPlane { get; }

        Box SceneBox { get; }

        bool IsPerspectiveView { get; }

        double GetCrossSize();

        double CalculateHitRadius(ILine cursorRay);

        double GetHitRadiusSquared(ILine ray);

        double MinorGridSizeInSceneSpace { get; }

        bool ShowOffGridSnapCursor { get; }

        bool IsPointOnVisibleGrid(Point3D snapPoint);

        BoxUV GetExtent(IDatumPlanarBase datum);

        BoxUV GetGridSceneExtents(IEvalSpace space, IPlane plane);

        /// <summary>
        /// Saves the current world transform; paired with PopTransform.
        /// </summary>
        void PushTransform();

        void PopTransform();

        /// <summary>
        /// Multiplies the current world transform by the given matrix.
        /// </summary>
        void AddTransform(Matrix matrix);

        DxWrapper.Matrix4 TransformWorld4 { get; }

        DxWrapper.Matrix4 TransformWorldInverse4 { get; }

        DxWrapper.Transform4 TransformWorld { get; }

        DxWrapper.Transform4 TransformWorldInverse { get; }

        ViewManipulation ViewManipulation { get; }

        Color RulerDimensionColor { get; }

        ICursorRay CursorRay { get; }

        ILine CursorLine { get; }

        Direction CursorDirection { get; }

        bool IsLineWeightEnabled { get; }

        bool IsMouseIn { get; }

        void RenderPreview(ICollection<IRefImage> refImages, Matrix transformation);

        bool CanHitTestDatumInterior { get; set; }

        bool IsFaceVisible(INominalFace nomFace, out FaceOcclusion visibility);

        Matrix Transform { get; }

        bool ShowPeriscope { get; }

        AxisColor GetAxisColor(AxisId id);
    }
}
