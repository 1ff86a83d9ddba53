/*
 * Wraps another IGraphics so callers can draw and hit-test in the coordinate space of an
 * interaction context while the wrapped scene works in window space. Points, lengths, planes and
 * rays going in pass through transformToWindow, and positions, directions, boxes and sizes coming
 * back pass through transformToContext. Model objects are mapped with ConvertToWindow instead of a
 * matrix. A second constructor builds the wrapper for an alternate instance path; it then takes
 * the matrix from that path and fades colors so the copy reads as a secondary view. Calls that
 * hold no coordinates are passed straight to the scene.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Almost every member copies its arguments into window space, calls the same member on scene,
    /// and maps any geometric result back, so the caller never sees window coordinates.
    /// </summary>
    public class TransformedGraphics : IGraphics, IHasCursorRay
    {
      /// <summary>
      /// Currently scene holds the instance path context -> scene is used for convertion of the object to the context
      /// </summary>
        private readonly IGraphics scene; // scene holds the instance path context -> scene is used for convertion of the object to the context

        /// <summary>
        /// Maps points, lengths, directions and matrices from context space into the wrapped
        /// scene's space; it is applied to every input before it reaches scene.
        /// </summary>
        private readonly Matrix transformToWindow;
        /// <summary>
        /// Maps scene results back into context space; in the alternate-path constructor it is the
        /// inverse of transformToWindow.
        /// </summary>
        private readonly Matrix transformToContext;
        /// <summary>
        /// The chain of instances this view works in; element 0 is what GetRootInstance returns,
        /// and ConvertToWindow uses it to find occurrences in alternate views.
        /// </summary>
        private readonly IList<IInstance> instancePath;
        private readonly IInteractionContext context;
        /// <summary>
        /// Set only by the alternate-path constructor; when true, colors are faded, solids and
        /// arrows are drawn with alpha, and pull-direction hints are not drawn.
        /// </summary>
        private readonly bool usingAlternatePath;

        /// <summary>
        /// Returns a new array and leaves the caller's list as it was, so the input may be
        /// read-only or reused; an empty list gives an empty array.
        /// </summary>
        private Point3D[] TransformPointsToWindow(IList<Point3D> points)
        {
            Point3D[] transformPoints = new Point3D[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                transformPoints[i] = transformToWindow * points[i];
            }
            return transformPoints;
        }
        /// <summary>
        /// An empty or null path gives null, and so does a first instance that is not a TInstance,
        /// because of the "as" cast.
        /// </summary>
        public TInstance GetRootInstance<TInstance>() where TInstance : class, IInstance
        {
            if (instancePath == null || instancePath.Count < 1)
                return default(TInstance);

            return instancePath[0] as TInstance;
        }

        /// <summary>
        /// True for a wrapper built from the context alone, false for one built for an alternate
        /// instance path.
        /// </summary>
        public bool IsPrimaryView => !usingAlternatePath;
    
        /// <summary>
        /// Converts the graphical object to the window space
        /// </summary>
        private TEvaluation ConvertToWindow<TEvaluation>(TEvaluation eval)
            where TEvaluation : class, IEvaluation
        {
            // In the primary view the context does the whole mapping, and its result, which may be
            // null, is returned as is.
            if (!usingAlternatePath)
                return context.ConvertToWindow(eval);

            // In an alternate view the context conversion is used only as a check: an object the
            // context cannot map is dropped as null, not looked up on the alternate path.
            if (context.ConvertToWindow(eval) == null)
                return null;

            // Looks up the object's counterpart under the alternate instance path, so the scene
            // draws the copy that belongs to this view.
            return Occurrence.GetEquivalentOccurrence(instancePath, eval);
        }

        /// <summary>
        /// Marks secondary-view drawing as translucent: Color.FromArgb(100, color) keeps the RGB
        /// and sets alpha to 100, so opaque red (255,255,0,0) becomes (100,255,0,0); primary-view
        /// colors are returned unchanged.
        /// </summary>
        private Color FadeColor(Color color)
        {
            if (usingAlternatePath)
                return Color.FromArgb(100, color);

            return color;
        }

        /// <summary>
        /// Primary-view constructor: the instance path and both matrices come from the context, and
        /// usingAlternatePath stays false.
        /// </summary>
        public TransformedGraphics(IGraphics scene, IInteractionContext context)
        {
            this.scene = scene;
            this.context = context;
            // Only contexts that implement IHasInstancePathContext give a path; for any other
            // context the empty list is used, so GetRootInstance returns null.
            IHasInstancePathContext hasPath = context as IHasInstancePathContext;
            if (hasPath != null)
            {
                instancePath = hasPath.CurrentPartInstancePath;
            }
            else
            {
                instancePath = Collections.EmptyList<IInstance>.Default;
            }
            // Both directions are read once here, so a context whose transform changes later needs
            // a new wrapper.
            transformToWindow = context.TransformToWindow;
            transformToContext = context.TransformToContext;
        }

        /// <summary>
        /// Alternate-view constructor: the path is taken as given, and drawing through this wrapper
        /// is faded to set it apart from the primary view.
        /// </summary>
        public TransformedGraphics(IGraphics scene, IInteractionContext context, IList<IInstance> alternatePath)
        {
            this.scene = scene;
            this.context = context;
            this.instancePath = alternatePath;
            usingAlternatePath = true;
            // The window transform is built from the instance path itself, not from the context,
            // so geometry lands where that instance sits.
            transformToWindow = TransformInstance.GetInstancePathTransform(instancePath);
            // Kept as the exact inverse so that results mapped back by transformToContext match
            // the inputs mapped by transformToWindow.
            transformToContext = transformToWindow.Inverse;
        }

        /// <summary>
        /// This is kind of a sloppy back door in oder to access the scene outside this class.
        /// </summary>
        public IGraphics OriginalScene => scene;

        #region IGraphics Members

        /// <summary>
        /// Settings with no coordinates, like this one and the next few, are read straight from the
        /// scene.
        /// </summary>
        public bool FlyThrough
        {
            get { return scene.FlyThrough; }
        }

        IHasVisualOverride IGraphics.VisualOverrides
        {
            get { return scene.VisualOverrides; }
        }

        public float DpiScale
        {
            get { return scene.DpiScale; }
        }

        /// <summary>
        /// Returns the current size of a screen pixel
        /// </summary>
        /// <returns>the size of a pixel</returns>
        public double PixelSize
        {
            // The scene reports pixel size in its own units; mapping it back gives the size of one
            // pixel measured in context units.
            get { return transformToContext * scene.PixelSize; }
        }

        public double Zoom
        {
            get { return scene.Zoom; }
        }

        public bool IsTextScaleIndependent
        {
            get { return scene.IsTextScaleIndependent; }
        }

        /// <summary>
        /// Center-line and spot-weld calls are passed on without any transform, so their arguments
        /// and results stay in whatever space the caller uses.
        /// </summary>
        public bool TryGetCenterLineEvalForGeometric(IGeometric geometric, out IEvaluation centerLine, out Matrix transform, out bool isCross)
        {
            return scene.TryGetCenterLineEvalForGeometric(geometric, out centerLine, out transform, out isCross);
        }

        public void DrawCenterLine(IEvaluation subject, SelectionStyle selectionStyle, Color color)
        {
            scene.DrawCenterLine(subject, selectionStyle, color);
        }

        public void DrawSpotWeldGeometry(IEvalContext context, ISpotWeldGeometry geometry, bool ignoreVisibility, IDictionary<IEvaluation, bool> pointDictionary, SelectionStyle selectionStyle, double? optquadsize, bool useZBuffer, Matrix transform)
        {
            scene.DrawSpotWeldGeometry(context, geometry, ignoreVisibility, pointDictionary, selectionStyle, optquadsize, useZBuffer, transform);
        }

        /// <summary>
        /// The sprite location reaches the scene unchanged, unlike DrawSpot, which moves its point
        /// into window space.
        /// </summary>
        public void DrawSpecialResultsSprite(Point3D location, Color color, DxWrapper.Texture texture, float width = 8, float height = 8)
        {
            scene.DrawSpecialResultsSprite(location, color, texture, width, height);
        }

        public void DrawDatumTarget(ILineStyleRenderItem contourRendering, double viewScale, IDatumTarget presentation, bool isDimmed, SelectionStyle selectionStyle, Color color, IPlane crossHairPlane, ICollection<Point3D[]> hatchLines, double lineWeight)
        {
            scene.DrawDatumTarget(contourRendering, viewScale, presentation, isDimmed, selectionStyle, color, crossHairPlane, hatchLines, lineWeight);
        }

        /// <summary>
        /// The rectangle is in window pixels, so it is not transformed and not faded.
        /// </summary>
        public void Draw2DRectangle(Color color, Rectangle rectangle, bool filled)
        {
            scene.Draw2DRectangle(color, rectangle, filled);
        }

        /// <summary>
        /// The fill color is faded before the corners are mapped, so an alternate view gives a
        /// translucent rectangle.
        /// </summary>
        public void FillRectangle(Point3D[] rect, Color color, bool enableAlpha, bool useZBuffer)
        {
            color = FadeColor(color);
            scene.FillRectangle(TransformPointsToWindow(rect), color, enableAlpha, useZBuffer);
        }

        /// <summary>
        /// screenPt is already a screen position and is passed unchanged; compare the DrawText
        /// below, which maps its model point.
        /// </summary>
        public void DrawScreenText(string text, Point3D screenPt, Vector screenOffset, Color color)
        {
            scene.DrawScreenText(text, screenPt, screenOffset, color);
        }

        /// <summary>
        /// Only the anchor point is moved into window space; the screen offset and color are passed
        /// unchanged.
        /// </summary>
        public void DrawText(string text, Point3D modelPt, Vector screenOffset, Color color)
        {
            scene.DrawText(text, transformToWindow * modelPt, screenOffset, color);
        }

        public void DrawLine(IList<Point3D> points, LineAppearance appear)
        {
            scene.DrawLine(TransformPointsToWindow(points), appear);
        }

        /// <summary>
        /// Each chain is copied into a new array of arrays sized from the collection's Count, so
        /// the scene receives window-space chains in the same order.
        /// </summary>
        public void DrawLines(ICollection<Point3D[]> lineChains, LineAppearance appear)
        {
            Point3D[][] newChains = new Point3D[lineChains.Count][];
            int i = 0;
            foreach (Point3D[] chain in lineChains)
            {
                newChains[i++] = TransformPointsToWindow(chain);
            }
            scene.DrawLines(newChains, appear);
        }

        /// <summary>
        /// The point, the endpoint length and the plane all go through the same matrix, so the
        /// cross keeps its size relative to the geometry.
        /// </summary>
        public void DrawCursorCross(Point3D point, double endpoint, IPlane plane)
        {
            scene.DrawCursorCross(transformToWindow * point, transformToWindow * endpoint, plane.CreateTransformedCopy(transformToWindow));
        }

        public void DrawGridSnapAxes(Point3D point, IPlane plane)
        {
            scene.DrawGridSnapAxes(transformToWindow * point, plane.CreateTransformedCopy(transformToWindow));
        }

        /// <summary>
        /// Of the DrawLine overloads, this one and the next fade their color; the LineAppearance
        /// overload above passes its appearance unchanged.
        /// </summary>
        public void DrawLine(IList<Point3D> points, float width, int pattern, float patternScale, Color color)
        {
            color = FadeColor(color);
            scene.DrawLine(TransformPointsToWindow(points), width, pattern, patternScale, color);
        }

        /// <summary>
        /// Screen-space polyline: points and color reach the scene as given, with no transform and
        /// no fade.
        /// </summary>
        public void DrawScreenLine(Point3D[] points, float width, int pattern, float patternScale, Color color)
        {
            scene.DrawScreenLine(points, width, pattern, patternScale, color);
        }

        public void DrawLine(IList<Point3D> points, float width, Color color, bool useZBuffer)
        {
            color = FadeColor(color);
            scene.DrawLine(TransformPointsToWindow(points), width, color, useZBuffer);
        }

        public void DrawLines(IList<Point3D> points, float width, Color color, bool useZBuffer = false)
        {
            color = FadeColor(color);
            scene.DrawLines(TransformPointsToWindow(points), width, color, useZBuffer);
        }

        /// <summary>
        /// Lazy wrapper that transforms each chain only when the scene enumerates it, so no second
        /// full copy is built up front; each new enumeration transforms the chains again.
        /// </summary>
        private class TransformedLineChainEnumerator : IEnumerable<Point3D[]>
        {
            private IEnumerable<Point3D[]> lineChains;
            private TransformedGraphics graphics;
            public TransformedLineChainEnumerator(TransformedGraphics graphics, IEnumerable<Point3D[]> lineChains)
            {
                this.lineChains = lineChains;
                this.graphics = graphics;
            }

            /// <summary>
            /// The source sequence is read at enumeration time, so it must still be valid when the
            /// scene iterates, not only at the call to DrawLines.
            /// </summary>
            public IEnumerator<Point3D[]> GetEnumerator()
            {
                foreach (Point3D[] chain in lineChains)
                {
                    yield return graphics.TransformPointsToWindow(chain);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Passes a lazy view of the chains, so the transform happens inside the scene's own loop.
        /// </summary>
        public void DrawLines(IEnumerable<Point3D[]> lineChains, float width, Color color)
        {
            color = FadeColor(color);
            scene.DrawLines(new TransformedLineChainEnumerator(this, lineChains), width, color);
        }

        /// <summary>
        /// Same lazy approach for groups of chains: each group is turned into a new list of
        /// transformed chains as the scene asks for it.
        /// </summary>
        private class TransformedComplexLineChainEnumerator<TPoint3DArrayCollection> :
            IEnumerable<ICollection<Point3D[]>>
            where TPoint3DArrayCollection : ICollection<Point3D[]>
        {
            private IEnumerable<TPoint3DArrayCollection> lineChains;
            private TransformedGraphics graphics;
            public TransformedComplexLineChainEnumerator(TransformedGraphics graphics, IEnumerable<TPoint3DArrayCollection> lineChains)
            {
                this.lineChains = lineChains;
                this.graphics = graphics;
            }

            /// <summary>
            /// Each yielded group is a new List&lt;Point3D[]&gt;, so the caller's collections are
            /// never changed; an empty group yields an empty list.
            /// </summary>
            public IEnumerator<ICollection<Point3D[]>> GetEnumerator()
            {
                foreach (ICollection<Point3D[]> chainsCollection in lineChains)
                {
                    IEnumerable<Point3D[]> chains = chainsCollection;
                    List<Point3D[]> newCollection = new List<Point3D[]>();
                    foreach (Point3D[] chain in chains)
                    {
                        newCollection.Add(graphics.TransformPointsToWindow(chain));
                    }
                    yield return newCollection;
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// The generic argument changes to ICollection&lt;Point3D[]&gt; because the lazy wrapper
        /// yields Lists, not the caller's collection type; line style, weights and color are passed
        /// unchanged.
        /// </summary>
        public void DrawAnnotationLines<TPoint3DArrayCollection>(LineStyleId lineStyleId, IEnumerable<TPoint3DArrayCollection> lineChains, bool isCurve, bool drawLineWeight, double lineWeight, double? secondaryLineWeight, Color curveColor, SelectionStyle selectionStyle)
            where TPoint3DArrayCollection : ICollection<Point3D[]>
        {
            scene.DrawAnnotationLines<ICollection<Point3D[]>>(
                lineStyleId,
                new TransformedComplexLineChainEnumerator<TPoint3DArrayCollection>(this, lineChains),
                isCurve,
                drawLineWeight,
                lineWeight,
                secondaryLineWeight,
                curveColor,
                selectionStyle);
        }

        public void DrawLines(IEnumerable<Point3D[]> lineChains, float width, int pattern, float patternScale, Color color)
        {
            color = FadeColor(color);
            scene.DrawLines(new TransformedLineChainEnumerator(this, lineChains), width, pattern, patternScale, color);
        }

        /// <summary>
        /// The diameter goes through the same matrix as the points, so dots keep their size
        /// relative to the geometry.
        /// </summary>
        public void DrawPoints(IList<Point3D> points, double diameter, Color color)
        {
            scene.DrawPoints(TransformPointsToWindow(points), transformToWindow * diameter, color);
        }

        /// <summary>
        /// The highlight color is faded like the other line colors before the points are mapped.
        /// </summary>
        public void HighLightLine(IList<Point3D> points, Color baseColor, RenderingType renderingType)
        {
            baseColor = FadeColor(baseColor);
            scene.HighLightLine(TransformPointsToWindow(points), baseColor, renderingType);
        }

        /// <summary>
        /// Planes are handed over as transformed copies, so the caller's plane object keeps its
        /// context coordinates.
        /// </summary>
        public void DrawPlane(IPlane plane, BoxUV planeExtent, Color color)
        {
            color = FadeColor(color);
            scene.DrawPlane(plane.CreateTransformedCopy(transformToWindow), planeExtent, color);
        }

        public void HighLightPlane(IPlane plane, BoxUV extent, Color fillColor)
        {
            fillColor = FadeColor(fillColor);
            scene.HighLightPlane(plane.CreateTransformedCopy(transformToWindow), extent, fillColor);
        }

        public void DrawPlane(IPlane plane, BoxUV planeExtent, Color color, bool zBufferEnable)
        {
            color = FadeColor(color);
            scene.DrawPlane(plane.CreateTransformedCopy(transformToWindow), planeExtent, color, zBufferEnable);
        }

        /// <summary>
        /// The minor grid spacing is a length and is mapped with the same matrix as the plane, so
        /// grid lines stay on the transformed plane.
        /// </summary>
        public void DrawGrid(IPlane plane, BoxUV extents, double minorGridSize, GridStyle gridStyle, bool drawExtraGrid)
        {
            scene.DrawGrid(plane.CreateTransformedCopy(transformToWindow), extents, transformToWindow * minorGridSize, gridStyle, drawExtraGrid);
        }

        /// <summary>
        /// Only the face color is faded; edgeColor is passed unchanged.
        /// </summary>
        public void DrawBox(Matrix trans, Point3D center, double width, double height, double depth, Color faceColor, Color edgeColor, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            faceColor = FadeColor(faceColor);
            // The faded face color has alpha 100, and the call always asks for alpha blending in
            // an alternate view, whatever the caller passed.
            if (usingAlternatePath)
                enableAlpha = true;
            // The box matrix is composed with the window transform.
            scene.DrawBox(transformToWindow * trans, center, width, height, depth, faceColor, edgeColor, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        /// <summary>
        /// Hit tests move the whole query into window space, box size and ray alike; the returned
        /// distance is whatever the scene measures there and is not mapped back.
        /// </summary>
        public bool GetBoxIntersection(Point3D center, double width, double height, double depth, ILine ray, out double distance)
        {
            return scene.GetBoxIntersection(transformToWindow * center, transformToWindow * width, transformToWindow * height, transformToWindow * depth, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        /// <summary>
        /// Same pattern as DrawBox: fade the color, force alpha in an alternate view, then map the
        /// center and radius.
        /// </summary>
        public void DrawSphere(Point3D center, double radius, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            if (usingAlternatePath)
                enableAlpha = true;
            scene.DrawSphere(transformToWindow * center, transformToWindow * radius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        public bool GetSphereIntersection(Point3D center, double radius, ILine ray, out double distance)
        {
            return scene.GetSphereIntersection(transformToWindow * center, transformToWindow * radius, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        public void DrawCylinder(Point3D start, Point3D end, double radius, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            if (usingAlternatePath)
                enableAlpha = true;
            scene.DrawCylinder(transformToWindow * start, transformToWindow * end, transformToWindow * radius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        public bool GetCylinderIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance)
        {
            return scene.GetCylinderIntersection(transformToWindow * start, transformToWindow * end, transformToWindow * radius, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        public void DrawCone(Point3D start, Point3D end, double startRadius, double endRadius, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            if (usingAlternatePath)
                enableAlpha = true;
            scene.DrawCone(transformToWindow * start, transformToWindow * end, transformToWindow * startRadius, transformToWindow * endRadius, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        public bool GetConeIntersection(Point3D start, Point3D end, double startRadius, double endRadius, ILine ray, out double distance)
        {
            return scene.GetConeIntersection(transformToWindow * start, transformToWindow * end, transformToWindow * startRadius, transformToWindow * endRadius, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        /// <summary>
        /// The two directions and both radii are transformed, while the start and span angles are
        /// passed unchanged.
        /// </summary>
        public void DrawTorus(Point3D center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius, double startAngle, double spanAngle, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            if (usingAlternatePath)
                enableAlpha = true;
            scene.DrawTorus(transformToWindow * center, transformToWindow * dirX, transformToWindow * dirZ, transformToWindow * bigRadius, transformToWindow * smallRadius, startAngle, spanAngle, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        public void DrawHelix(Point3D center, Direction dirX, Direction dirZ, double bigRadius, double smallRadius, double startAngle, double spanAngle, double height, bool rightHanded, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            if (usingAlternatePath)
                enableAlpha = true;
            // The helix height is scaled like the radii.
            scene.DrawHelix(transformToWindow * center, transformToWindow * dirX, transformToWindow * dirZ, transformToWindow * bigRadius, transformToWindow * smallRadius, startAngle, spanAngle, transformToWindow * height, rightHanded, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        /// <summary>
        /// The rectangle's plane is transformed and its UV box is passed unchanged, so the box is
        /// read in the transformed plane's own coordinates.
        /// </summary>
        public void DrawRectangle(IPlane plane, BoxUV rect, Color color)
        {
            color = FadeColor(color);
            scene.DrawRectangle(plane.CreateTransformedCopy(transformToWindow), rect, color);
        }

        public void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width)
        {
            color = FadeColor(color);
            scene.DrawPolyline(TransformPointsToWindow(points), isConstruction, color, width);
        }

        public void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width, bool enableZBuffer)
        {
            color = FadeColor(color);
            scene.DrawPolyline(TransformPointsToWindow(points), isConstruction, color, width, enableZBuffer);
        }

        /// <summary>
        /// The text run's matrix is combined with the window transform, with transformToWindow on
        /// the left, and its origin point is mapped with the same matrix.
        /// </summary>
        public void DrawRegularTextRun(IRegularTextRun run, Point3D origin, Matrix transform, bool drawBox, bool? enableZBuffer = null)
        {
            scene.DrawRegularTextRun(run, transformToWindow * origin, transformToWindow * transform, drawBox, enableZBuffer);
        }

        public void DrawText(string text, Point3D origin, double size, Color color, Matrix transform)
        {
            scene.DrawText(text, transformToWindow * origin, transformToWindow * size, color, transformToWindow * transform);
        }

        public void DrawText(IText text, Color color, Point3D origin, Matrix transform)
        {
            scene.DrawText(text, color, transformToWindow * origin, transformToWindow * transform);
        }

        /// <summary>
        /// Only the barcode's matrix is composed with the window transform; the barcode object and
        /// color are passed unchanged.
        /// </summary>
        public void DrawBarcode(IBarcode barcode, Color color, Matrix transform, bool? enableZBuffer = null)
        {
            scene.DrawBarcode(barcode, color, transformToWindow * transform, enableZBuffer);
        }

        /// <summary>
        /// The radius is in pixels, so only the center point is transformed.
        /// </summary>
        public void DrawSpot(Point3D point, float radiusInPixels, Color color)
        {
            scene.DrawSpot(transformToWindow * point, radiusInPixels, color);
        }

        /// <summary>
        /// Arrow sizes and directions are mapped, but lineWeight and lineweightPlaneNormal are
        /// passed unchanged; color is not faded here.
        /// </summary>
        public void DrawArrow(Color color, Point3D point, Direction arrowDir, Direction arrowPerpendicularDir, double arrowLength, double arrowWidth, LeaderTerminatorFillStyle style, bool useLineWeight, double lineWeight, Direction lineweightPlaneNormal)
        {
            scene.DrawArrow(color, transformToWindow * point, transformToWindow * arrowDir, transformToWindow * arrowPerpendicularDir, transformToWindow * arrowLength, transformToWindow * arrowWidth, style, useLineWeight, lineWeight, lineweightPlaneNormal);
        }

        public void DrawArrow(Point3D start, Point3D end, double radius, Color color, bool ghost, bool enableAlpha = false)
        {
            // Alternate views always draw arrows as ghosts instead of calling FadeColor.
            if (usingAlternatePath)
                ghost = true;
            // A ghost arrow gets alpha 120 unless the caller asked for alpha itself; e.g. opaque
            // blue becomes (120,0,0,255) when ghost is true and enableAlpha is false.
            if (ghost && !enableAlpha)
                color = Color.FromArgb(120, color);
            // The scene's ghost argument is true when either flag is set, and its enableAlpha
            // argument is always false.
            scene.DrawArrow(transformToWindow * start, transformToWindow * end, transformToWindow * radius, color, ghost || enableAlpha, false);
        }

        public bool GetArrowIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance)
        {
            return scene.GetArrowIntersection(transformToWindow * start, transformToWindow * end, transformToWindow * radius, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        /// <summary>
        /// Like the arrow above, but the alpha drop to 120 applies to every ghost, since there is
        /// no enableAlpha parameter here.
        /// </summary>
        public void DrawSharpArrow(Point3D start, Point3D end, double radius, Color color, bool ghost)
        {
            if (usingAlternatePath)
                ghost = true;
            if (ghost)
                color = Color.FromArgb(120, color);
            scene.DrawSharpArrow(transformToWindow * start, transformToWindow * end, transformToWindow * radius, color, ghost);
        }

        public bool GetSharpArrowIntersection(Point3D start, Point3D end, double radius, ILine ray, out double distance)
        {
            return scene.GetSharpArrowIntersection(transformToWindow * start, transformToWindow * end, transformToWindow * radius, ray.CreateTransformedCopy(transformToWindow), out distance);
        }

        /// <summary>
        /// The color is faded, but ghost is passed as given; the extra points are transformed like
        /// the center.
        /// </summary>
        public void DrawDoubleArrow(Point3D center, double lineLength, double radius, Color color, Point3D[] points, bool ghost)
        {
            color = FadeColor(color);
            scene.DrawDoubleArrow(transformToWindow * center, transformToWindow * lineLength, transformToWindow * radius, color, TransformPointsToWindow(points), ghost);
        }

        /// <summary>
        /// Pull-direction hints are drawn only in the primary view; scale, flags and color are
        /// passed unchanged.
        /// </summary>
        public void DrawPullDirection(Point3D location, Direction dir, double scale, CursorHintFlags flags, Color? color)
        {
            if (!usingAlternatePath)
            {
                scene.DrawPullDirection(transformToWindow * location, transformToWindow * dir, scale, flags, color);
            }
        }

        /// <summary>
        /// The circle is a transformed copy, while the start and end intervals are passed unchanged
        /// as parameters along that circle.
        /// </summary>
        public void DrawRoundelPart(ICircle circle, double startInterval, double endInterval, Color color)
        {
            color = FadeColor(color);
            scene.DrawRoundelPart(circle.CreateTransformedCopy(transformToWindow), startInterval, endInterval, color);
        }

        public void DrawBolt3D(Point3D head, Point3D tail, double diameter, double headDiameter, double headHeight, bool isBlind, Color color, DepthBuffer useDepthBuffer, bool enableZBuffer, bool enableZBufferWrite, bool enableAlpha)
        {
            color = FadeColor(color);
            scene.DrawBolt3D(transformToWindow * head, transformToWindow * tail, transformToWindow * diameter, transformToWindow * headDiameter, transformToWindow * headHeight, isBlind, color, useDepthBuffer, enableZBuffer, enableZBufferWrite, enableAlpha);
        }

        /// <summary>
        /// Both the circle and the cursor ray are moved into window space, so hitPoint comes back
        /// in the scene's space and is not mapped back here.
        /// </summary>
        public bool HitTestRoundelPart(ICircle circle, double startInterval, double endInterval, ICursorRay cursorRay, out Point3D hitPoint)
        {
            return scene.HitTestRoundelPart(circle.CreateTransformedCopy(transformToWindow), startInterval, endInterval, cursorRay.CreateTransformedCopy(transformToWindow), out hitPoint);
        }

        /// <summary>
        /// Faces are drawn from their own geometry, so the scene's transform stack is used instead
        /// of copying points.
        /// </summary>
        public void DrawModelerFace(IFace face, Color color, bool enableZBuffer, bool enableZBufferWrite)
        {
            color = FadeColor(color);
            // With an identity window transform the stack is not touched at all, which saves a
            // push and pop per face.
            bool needsTransform = !transformToWindow.IsIdentity;
            if (needsTransform)
            {
                // Push comes before Add so that the matching Pop below restores the scene's
                // earlier transform; without the Pop the window transform would stay applied to
                // every later draw.
                scene.PushTransform();
                scene.AddTransform(transformToWindow);
            }
            scene.DrawModelerFace(face, color, enableZBuffer, enableZBufferWrite);
            if (needsTransform)
            {
                scene.PopTransform();
            }
        }

        /// <summary>
        /// Each face key is replaced by its window-space counterpart while its color is kept;
        /// Dictionary.Add needs each converted key to be non-null and distinct.
        /// </summary>
        public void DrawFaces(IDictionary<INominalFace, Color> facesAndColors, bool enableZBuffer)
        {
            IDictionary<INominalFace, Color> renderFaces = new Dictionary<INominalFace, Color>(facesAndColors.Count);
            foreach (KeyValuePair<INominalFace, Color> item in facesAndColors)
            {
                renderFaces.Add(ConvertToWindow(item.Key), item.Value);
            }
            scene.DrawFaces(renderFaces, enableZBuffer);
        }

        /// <summary>
        /// Nominal faces, bodies, edges and other evaluations are not moved by a matrix;
        /// ConvertToWindow swaps each for the object the scene draws.
        /// </summary>
        public void DrawFace(INominalFace nomFace, SelectionStyle selectionStyle, bool zBufferEnable, bool suppressFaceColorOverride = true)
        {
            scene.DrawFace(ConvertToWindow(nomFace), selectionStyle, zBufferEnable, suppressFaceColorOverride);
        }

        /// <summary>
        /// Same push/add/pop pattern as DrawModelerFace, but through this wrapper's own
        /// Push/Add/PopTransform, which forward to the scene.
        /// </summary>
        public void DrawFace(IBodyDisplayBase display, IFace face, Color color, SelectionStyle selectionStyle,
            bool enableZBuffer)
        {
            bool needsTransform = false;
            if (!transformToWindow.IsIdentity)
            {
                needsTransform = true;
                PushTransform();
                AddTransform(transformToWindow);
            }
            scene.DrawFace(display, face, color, selectionStyle, enableZBuffer);
            if (needsTransform)
            {
                PopTransform();
            }
        }

        public void DrawBody(INominalBody nomBody, SelectionStyle selectionStyle, bool enableZBuffer)
        {
            scene.DrawBody(ConvertToWindow(nomBody), selectionStyle, enableZBuffer);
        }

        public void DrawFaceSection(INominalFace nomFace, SelectionStyle selectionStyle)
        {
            scene.DrawFaceSection(ConvertToWindow(nomFace), selectionStyle);
        }

        public void DrawEdge(INominalEdge nomEdge, SelectionStyle selectionStyle)
        {
            scene.DrawEdge(ConvertToWindow(nomEdge), selectionStyle);
        }

        /// <summary>
        /// The body display is drawn under the window transform pushed on the scene's stack, and
        /// the stack is popped afterwards, like DrawFace above.
        /// </summary>
        public void DrawBodyDisplay(IBodyDisplayBase display, DxWrapper.Technique technique, Color color, SelectionStyle selectionStyle, bool enableZBuffer, bool drawEdges, Color edgeColor)
        {
            bool needsTransform = false;
            if (!transformToWindow.IsIdentity)
            {
                needsTransform = true;
                PushTransform();
                AddTransform(transformToWindow);
            }
            scene.DrawBodyDisplay(display, technique, color, selectionStyle, enableZBuffer, drawEdges, edgeColor);
            if (needsTransform)
            {
                PopTransform();
            }
        }

        /// <summary>
        /// Any evaluation that ConvertToWindow maps to null reaches the scene as null.
        /// </summary>
        public void DrawObject(IEvaluation obj, SelectionStyle selectionStyle)
        {
            scene.DrawObject(ConvertToWindow(obj), selectionStyle);
        }

        /// <summary>
        /// The datum is converted for the scene, and each section curve it returns is rebuilt in
        /// context space; ToArray runs this at once, so the result does not depend on later changes
        /// to the scene.
        /// </summary>
        public ICollection<ITrimmedCurve> GetDatumSection(IDatumBase datum)
        {
            return scene.GetDatumSection(ConvertToWindow(datum)).Select(t => TrimmedCurve.Create(t, transformToContext)).ToArray();
        }

        public Box GetComponentBoundBox(IComponent component, SelectionStyle selectionStyle)
        {
            // The window-space box is brought back into context space.
            return transformToContext * scene.GetComponentBoundBox(ConvertToWindow(component), selectionStyle);
        }

        public void DrawComponentBoundBox(IComponent component, SelectionStyle selectionStyle)
        {
            scene.DrawComponentBoundBox(ConvertToWindow(component), selectionStyle);
        }

        public void DrawDatum(IDatumPlanarBase datum, SelectionStyle selectionStyle)
        {
            scene.DrawDatum(ConvertToWindow(datum), selectionStyle);
        }

        public void DrawSnapManager()
        {
            scene.DrawSnapManager();
        }

        /// <summary>
        /// Lazy iterator: the query point is mapped to window space, and each hit is mapped back
        /// with the context, so nothing is computed until the caller enumerates.
        /// </summary>
        public IEnumerable<IEvaluation> GetSelectionHitList(Point3D modelSpacePoint)
        {
            foreach (IEvaluation hit in scene.GetSelectionHitList(transformToWindow * modelSpacePoint))
            {
                // Deleted hits are skipped before conversion.
                if (hit.IsDeleted)
                    continue;
                // Hits the context cannot map back give null and are left out, so the list holds
                // only objects that exist in this context.
                IEvaluation testEval = context.ConvertToContext(hit);
                if (testEval != null)
                    yield return testEval;
            }
        }

        public bool ShowCrossSections => scene.ShowCrossSections;

        public int Width => scene.Width;

        public int Height => scene.Height;

        public Rectangle ClientRectangle => scene.ClientRectangle;

        /// <summary>
        /// The probe point goes into window space, and the pixel size found there comes back in
        /// context units.
        /// </summary>
        public double GetPixelSize(Point3D modelPt)
        {
            return transformToContext * scene.GetPixelSize(transformToWindow * modelPt);
        }

        /// <summary>
        /// Returns the point position in world coordinates of the point at screen pixel location (x, y) and (0,0) being the upper left corner of the window
        /// </summary>
        /// <param name="screenX">pixel offset from the left edge of the control</param>
        /// <param name="screenY">pixel offset from the top edge of the control</param>
        /// <returns>world coordinate position for (x,y)</returns>
        public Point3D GetScreenPoint(double screenX, double screenY)
        {
            // Takes pixel coordinates and passes them on; the point returned is the scene's, and
            // is not mapped into context space.
            return scene.GetScreenPoint(screenX, screenY);
        }

        public Point3D GetScreenPoint(Point3D modelPt)
        {
            return scene.GetScreenPoint(transformToWindow * modelPt);
        }

        /// <summary>
        /// The caller's point is overwritten with its window-space value before the scene call, so
        /// after return it holds the scene's result, not the original model point.
        /// </summary>
        public bool TryGetScreenPoint(ref Point3D point)
        {
            point = transformToWindow * point;
            return scene.TryGetScreenPoint(ref point);
        }

        /// <summary>
        /// screenPt is already in screen terms and goes unchanged; only the returned model point is
        /// mapped back to context space.
        /// </summary>
        public Point3D GetModelPoint(Point3D screenPt)
        {
            return transformToContext * scene.GetModelPoint(screenPt);
        }

        public Point3D GetModelPoint(double screenX, double screenY)
        {
            return transformToContext * scene.GetModelPoint(screenX, screenY);
        }

        public void WarpCursor(Point3D modelPt)
        {
            scene.WarpCursor(transformToWindow * modelPt);
        }

        public void ZoomToFitModelPoint(Point3D modelPt)
        {
            scene.ZoomToFitModelPoint(transformToWindow * modelPt);
        }

        /// <summary>
        /// The scene's projection matrix is left-multiplied by transformToContext, so it reads from
        /// context space.
        /// </summary>
        public Matrix Projection
        {
            get
            {
                return transformToContext * scene.Projection;
            }
        }

        public Direction ScreenDirZ
        {
            get
            {
                return transformToContext * scene.ScreenDirZ;
            }
        }

        /// <summary>
        /// Project maps to window space first and then lets the scene project; Unproject below runs
        /// the same two steps in reverse order.
        /// </summary>
        public void Project(ref Point3D point)
        {
            point = transformToWindow * point;
            scene.Project(ref point);
        }

        /// <summary>
        /// A length is first scaled into window space so the scene projects it the same way as a
        /// window-space length.
        /// </summary>
        public double Project(double length)
        {
            length = transformToWindow * length;
            return scene.Project(length);
        }

        /// <summary>
        /// The scene unprojects first and the result is then taken back into context space;
        /// swapping these steps would apply the matrix on the wrong side.
        /// </summary>
        public void Unproject(ref Point3D point)
        {
            scene.Unproject(ref point);
            point = transformToContext * point;
        }

        /// <summary>
        /// Returned as a transformed copy, so the scene's own screen plane object is not changed.
        /// </summary>
        public IPlane ScreenPlane
        {
            get { return scene.ScreenPlane.CreateTransformedCopy(transformToContext); }
        }

        public Box SceneBox
        {
            get
            {
                return transformToContext * scene.SceneBox;
            }
        }

        public bool IsPerspectiveView
        {
            get
            {
                return scene.IsPerspectiveView;
            }
        }

        public double GetCrossSize()
        {
            return transformToContext * scene.GetCrossSize();
        }

        /// <summary>
        /// The ray is sent into window space and the radius found there is mapped back, so the hit
        /// radius is in context units.
        /// </summary>
        public double CalculateHitRadius(ILine cursorRay)
        {
            return transformToContext * scene.CalculateHitRadius(cursorRay.CreateTransformedCopy(transformToWindow));
        }

        public double GetHitRadiusSquared(ILine ray)
        {
            return transformToContext * scene.GetHitRadiusSquared(ray.CreateTransformedCopy(transformToWindow));
        }

        public double MinorGridSizeInSceneSpace
        {
            get
            {
                // Uses the matrix's Scale factor instead of the length overload used elsewhere,
                // turning the scene's grid size into context units.
                return scene.MinorGridSizeInSceneSpace * transformToContext.Scale;
            }
        }

        public bool ShowOffGridSnapCursor
        {
            get
            {
                return scene.ShowOffGridSnapCursor;
            }
        }

        public bool IsPointOnVisibleGrid(Point3D snapPoint)
        {
            return scene.IsPointOnVisibleGrid(transformToWindow * snapPoint);
        }

        /// <summary>
        /// The datum is passed without ConvertToWindow, unlike DrawDatum and GetDatumSection.
        /// </summary>
        public BoxUV GetExtent(IDatumPlanarBase datum)
        {
            return scene.GetExtent(datum);
        }

        /// <summary>
        /// Both the space object and the plane are moved into the scene's frame before the extents
        /// are computed; the BoxUV result is returned as is.
        /// </summary>
        public BoxUV GetGridSceneExtents(IEvalSpace space, IPlane plane)
        {
            return scene.GetGridSceneExtents(ConvertToWindow(space), plane.CreateTransformedCopy(transformToWindow));
        }

        /// <summary>
        /// The transform stack is the scene's own; this wrapper keeps no stack of its own and adds
        /// no matrix of its own here.
        /// </summary>
        public void PushTransform()
        {
            scene.PushTransform();
        }

        public void PopTransform()
        {
            scene.PopTransform();
        }

        public void AddTransform(Matrix matrix)
        {
            scene.AddTransform(matrix);
        }

        /// <summary>
        /// The scene's world matrices are exposed as they are and do not include transformToWindow,
        /// unlike the Transform property below.
        /// </summary>
        public DxWrapper.Matrix4 TransformWorld4 => scene.TransformWorld4;

        public DxWrapper.Matrix4 TransformWorldInverse4 => scene.TransformWorldInverse4;

        public DxWrapper.Transform4 TransformWorld => scene.TransformWorld;

        public DxWrapper.Transform4 TransformWorldInverse => scene.TransformWorldInverse;

        public ViewManipulation ViewManipulation => scene.ViewManipulation;

        public Color RulerDimensionColor => scene.RulerDimensionColor;

        #endregion

        #region IHasCursorRay Members

        /// <summary>
        /// The scene's cursor ray, line and direction are each mapped back with transformToContext,
        /// so hit tests written for context space can use them directly.
        /// </summary>
        public ICursorRay CursorRay
        {
            get { return scene.CursorRay.CreateTransformedCopy(transformToContext); }
        }

        public ILine CursorLine
        {
            get { return scene.CursorLine.CreateTransformedCopy(transformToContext); }
        }

        public Direction CursorDirection
        {
            get { return transformToContext * scene.CursorDirection; }
        }

        public bool IsLineWeightEnabled => scene.IsLineWeightEnabled;

        public bool IsMouseIn => scene.IsMouseIn;

        #endregion

        #region IGraphics Members

        /// <summary>
        /// Only a non-identity transformation is forwarded, composed with the window transform; an
        /// identity transformation renders nothing through this wrapper.
        /// </summary>
        public void RenderPreview(ICollection<IRefImage> refImages, Matrix transformation)
        {
            if (!transformation.IsIdentity)
            {
                scene.RenderPreview(refImages, transformToWindow * transformation);
            }
        }

        /// <summary>
        /// Both get and set go to the scene, so a value set through any wrapper is seen by every
        /// wrapper around the same scene.
        /// </summary>
        public bool CanHitTestDatumInterior
        {
            get { return scene.CanHitTestDatumInterior; }
            set { scene.CanHitTestDatumInterior = value; }
        }

        /// <summary>
        /// The face is converted for the scene, and the visibility comes back as the scene reports
        /// it.
        /// </summary>
        public bool IsFaceVisible(INominalFace nomFace, out FaceOcclusion visibility)
        {
            return scene.IsFaceVisible(ConvertToWindow(nomFace), out visibility);
        }

        /// <summary>
        /// Composes the window transform on the left of the scene's current transform, so the
        /// result maps context space through both.
        /// </summary>
        public Matrix Transform => transformToWindow * scene.Transform;

        public bool ShowPeriscope => scene.ShowPeriscope;

        /// <summary>
        /// Axis colors come from the scene unchanged and are not faded in an alternate view.
        /// </summary>
        public AxisColor GetAxisColor(AxisId id)
        {
            return scene.GetAxisColor(id);
        }

        #endregion
    }
}
