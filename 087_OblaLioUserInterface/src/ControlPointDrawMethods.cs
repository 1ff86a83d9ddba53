/*
 * Draws control points of sketch curves and faces and hit-tests them against the cursor. Draw
 * paints one point as a screen-facing textured quad, coloured by selection state or by its owning
 * curve or face. Unless its parent is preselected or the style is Visibility, Draw then redraws
 * the spline's control polygon and the other points of a curve point. GetSelectionHit and the two
 * GetSelectionHits overloads test points against a cursor ray and optional plane, moving between
 * occurrence and master space. SelectCurveControlPoints gathers splines from the current selection
 * and feeds them to the spline overload; each drawing method puts back the device states it
 * replaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(IControlPoint))]
    class ControlPointDrawMethods : IDrawMethods
    {
        ControlPointDrawMethods() { }

        /// <summary>
        /// Static access point; SelectCurveControlPoints goes through it to reach the spline
        /// hit-testing overload.
        /// </summary>
        public static ControlPointDrawMethods Instance
        {
            get { return Singleton<ControlPointDrawMethods>.Instance; }
        }

        /// <summary>
        /// Draws the marker first, then restores device state, and only after that may hand off to
        /// the spline polygon drawer, which sets its own depth state.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            // The cast throws if data.Master is not an IControlPoint, so this method must only be
            // reached for control points.
            IControlPoint controlPoint = (IControlPoint)subject;

            // A deleted point draws nothing at all, neither its marker nor the curve's control
            // polygon.
            if (controlPoint.IsDeleted)
                return;

            ICurveControlPoint origCurvePntRef = subject as ICurveControlPoint;
            // For a curve point this prefers data.Occurrence, cast to ICurveControlPoint, and
            // falls back to the master when the occurrence is null; for any other point it stays
            // null.
            ICurveControlPoint curvePoint = origCurvePntRef == null ? null : (ICurveControlPoint)data.Occurrence ?? origCurvePntRef;

            Color color;
            // While the next pick is a secondary (Alt) one, such as a revolve axis, control points
            // take the secondary selection colour whatever their own style.
            if (((scene.HostWindow.NextSelectionType & SelectionType.Secondary) != 0) || selectionStyle.IsSecondary)
                color = GraphicsScene.SecondarySelectionColor;
            else if (origCurvePntRef != null)
                color = AppearanceHelper.GetColor((IHasColor)curvePoint.Parent, data.Scene.VisualOverrides);
            else
            {
                // A point whose parent is neither a curve point's curve nor a nominal face falls
                // through to plain green.
                var nominalFace = subject.Parent as INominalFace;
                if (nominalFace != null)
                    color = GraphicsHelper.GetFaceColor(nominalFace, scene.VisualOverrides);
                else
                    color = Color.Green;
            }

            // Blending is switched on and depth state 0 selected; the previous values are kept so
            // they can be put back once the quad is drawn.
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState0);

            var cols = GraphicsScene.GetColorQuadColors(color);
            Vector2 size;
            Texture oldTexture;
            // A primary or secondary selection without highlight gets the plain circle at 4.5; a
            // highlighted selection and an unselected point both get the larger circle with a dot
            // at 5.5.
            if (selectionStyle.IsPrimary || selectionStyle.IsSecondary)
                if (!selectionStyle.IsHighlight)
                {
                    size = new Vector2(4.5f, 4.5f);
                    oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.Circle16);
                }
                else
                {
                    size = new Vector2(5.5f, 5.5f);
                    oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.CircleWithDot16);
                }
            else
            {
                size = new Vector2(5.5f, 5.5f);
                oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.CircleWithDot16);
            }
            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderColorQuad);

            Gx.Device.SetQuadSize(size);
            Gx.Device.SetQuadColors(cols);
            Gx.Device.BeginProgram();

            // Coordinates are narrowed from double to float because the vertex format holds
            // floats.
            float x = (float)controlPoint.Point.X;
            float y = (float)controlPoint.Point.Y;
            float z = (float)controlPoint.Point.Z;
            GraphicsBufferPositionIndexed vb = Gx.Device.DynamicPositionIndexed;
            // The six vertices share one position and differ only in the fourth component, a
            // corner index 0,1,2 then 2,3,0, which forms two triangles sharing corners 0 and 2;
            // the quad's extent therefore comes from SetQuadSize and the shader rather than the
            // positions.
            Gx.Device.DynamicSmall.Lock(6, vb);
            vb[0]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0.0f);
            vb[1]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 1.0f);
            vb[2]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2.0f);
            vb[3]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2.0f);
            vb[4]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 3.0f);
            vb[5]
                = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0.0f);
            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.PositionIndexed.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);

            Gx.Device.EndProgram();

            // Texture, program, depth and blend are restored in the reverse order of setting.
            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);
            
            // The point counts as preselected when the preselection is its parent, either directly
            // or as an occurrence whose master is the parent.
            bool isPreselected = false;
            // Both casts throw if the host window or its root context lacks these interfaces.
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Preselection;
            if (preselection != null)
            {
                var preselectedOcc = preselection as IOccurrence;
                if (preselectedOcc != null)
                {
                    if (preselectedOcc.Master == controlPoint.Parent)
                    {
                        isPreselected = true;
                    }
                }
                else
                {
                    if (preselection == controlPoint.Parent)
                    {
                        isPreselected = true;
                    }
                }
            }
            // The polygon is redrawn only for curve points; this point's own index is passed as
            // the exception so no sprite is painted over the marker just drawn.
            if (selectionStyle.Type != SelectionType.Visibility && !isPreselected)
            {
                if (origCurvePntRef != null)
                {
                    // The spline is taken from the master point's parent curve, not from the
                    // occurrence chosen for colouring.
                    var theSpline = ((IHasCurve)origCurvePntRef.Parent.TrimmedCurve).Curve.GetGeometry<ISpline>();

                    DrawControlPointPolylineAndPointsWithExceptions(scene, theSpline, color, new[] { origCurvePntRef.Index });
                }
            }
        }

        /// <summary>
        /// For an occurrence the master point is carried into occurrence space by
        /// TransformFromMaster; otherwise the identity is used. The hit carries the subject itself,
        /// the transformed position and the ray parameter of that position, or SelectionHit.Empty
        /// when the point is outside the pick.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IControlPoint controlPoint = (IControlPoint)subject;
            // Throws if the ray is some other ICursorRay implementation.
            CursorRay ray = (CursorRay)cursorRay;
            ITransformOcc occ = subject as ITransformOcc;
            IControlPoint controlPointMaster;
            Matrix trans;
            if (occ != null)
            {
                trans = occ.TransformFromMaster;
                controlPointMaster = (IControlPoint)((IOccurrence)occ).Master;
            }
            else
            {
                trans = Matrix.Identity;
                controlPointMaster = controlPoint;
            }

            Point3D pos0 = controlPointMaster.Point;
            Point3D pos = trans * pos0;

            if (!CursorRay.IsSelectPoint(ray, pos))
                return SelectionHit.Empty;

            double param = ray.Ray.ProjectPoint(pos).Param;
            return new SelectionHit(controlPoint, pos, param);
        }

        /// <summary>
        /// Rather than transforming every control point, the ray and plane are moved into master
        /// space with the inverse transform, master points are tested there, and each hit is mapped
        /// back to the occurrence's equivalent point. Being an iterator, none of this runs until
        /// the result is enumerated.
        /// </summary>
        public IEnumerable<SelectionHit> GetSelectionHits(INominalFace face, ICursorRay cursorRay, IPlane plane)
        {
            INominalFaceOcc faceOcc = face as INominalFaceOcc;
            INominalFace nominalFace = faceOcc == null ? face : faceOcc.Master;
            if (faceOcc != null)
            {
                cursorRay = cursorRay.CreateTransformedCopy(faceOcc.TransformFromMaster.Inverse);
                // A null plane means no plane constraint, here and in the test below.
                if (plane != null)
                    plane = plane.CreateTransformedCopy(faceOcc.TransformFromMaster.Inverse);
            }

            foreach (var controlPoint in FaceControlPoint.GetFaceControlPoints(nominalFace))
            {
                if (CursorRay.IsSelectPoint(cursorRay, controlPoint.Point)
                    && (plane == null || plane.ContainsPoint(controlPoint.Point)))
                {
                    IFaceControlPoint controlPointOcc =
                        faceOcc == null
                            ? controlPoint
                            : Occurrence.GetEquivalentOccurrence(face, controlPoint);
                    yield return new SelectionHit(
                        controlPointOcc, 
                        controlPointOcc.Point, 
                        cursorRay.Ray.ProjectPoint(controlPoint.Point).Param);
                }
            }
        }

        /// <summary>
        /// All control points are first gathered into a bounding box so one QuickReject can skip
        /// the whole spline; index i of the surviving hits maps to the curve's control point
        /// through subject.GetControlPoint(i).
        /// </summary>
        public IEnumerable<SelectionHit> GetSelectionHits(
            ISketchCurve subject, ISpline spline, ICursorRay cursorRay, IPlane plane)
        {
            spline.GetNurbsData(out _, out IList<ControlPoint> controlPoints);

            var boundingBox = Box.Empty;
            foreach (var controlPoint in controlPoints)
            {
                boundingBox += controlPoint.Position;
            }
            if (cursorRay.QuickReject(boundingBox))
            {
                yield break;
            }
            for (var i = 0; i < controlPoints.Count; i++)
            {
                var controlPoint = controlPoints[i];
                if (CursorRay.IsSelectPoint(cursorRay, controlPoint.Position)
                    && (plane == null || plane.ContainsPoint(controlPoint.Position)))
                {
                    double param = cursorRay.Ray.ProjectPoint(controlPoint.Position).Param;
                    yield return new SelectionHit(subject.GetControlPoint(i), controlPoint.Position, param);
                }
            }
        }

        /// <summary>
        /// Draws the u-by-v control net of a face, transformed by trans, as grid lines in two
        /// passes, faint first with offset -4, then stronger with offset 0. It then draws every net
        /// point as a small quad, in batches of at most 600 vertices. It returns at once, touching
        /// no device state, when the face's control point locations cannot be obtained.
        /// </summary>
        public void DrawControlPointPolylineAndPointsWithExceptions(
            GraphicsScene scene, INominalFace master, Color color, Matrix trans)
        {
            Point3D[,] controlPoints;
            bool gotControlPoints = FaceControlPoint.TryGetFaceControlPointLocations(master, out controlPoints);
            if (!gotControlPoints)
            {
                return;
            }

            int nU = controlPoints.GetLength(0);
            int nV = controlPoints.GetLength(1);

            Point3D[] pntArr = new Point3D[nU * nV];
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState0);

            SplinePeriodicity uPeriodicity;
            SplinePeriodicity vPeriodicity;

            FaceControlPoint.GetFacePeriodicity(master, out uPeriodicity, out vPeriodicity);
            // With HideFaceSeams on, a tangent-periodic direction gets one extra slot per
            // polyline, filled with its first point to close the loop; for example nU = 4 gives
            // five points, the last repeating the first.
            bool hideUGridLine =
                FaceControlPoint.HideFaceSeams
                && uPeriodicity == SplinePeriodicity.Tangent;
            bool hideVGridLine =
                FaceControlPoint.HideFaceSeams
                && vPeriodicity == SplinePeriodicity.Tangent;

            // pt_V is reused for every i: it holds row i across all j and is drawn after the inner
            // loop. Each pt_U[j] collects column j across all i and is complete only at i = nU -
            // 1, which is when it is drawn.
            Point3D[] pt_V = hideVGridLine
                ? new Point3D[nV + 1]
                : new Point3D[nV];
            Point3D[][] pt_U = new Point3D[nV][];

            float offset = -4f;
            Color prevColorU = Color.FromArgb(40, Color.LightBlue);
            Color prevColorV = Color.FromArgb(40, Color.LightPink);
            Gx.Device.BeginThickLine(false, false, false);
            for (int path = 0; path < 2; )
            {
                // loop through control pts, 2 paths:
                // 1) low visibility
                // 2) high visibility
                for (int i = 0; i < nU; i++)
                {
                    for (int j = 0; j < nV; j++)
                    {
                        if (i == 0)
                        {
                            // Each column array is allocated anew at i = 0, so the second pass
                            // starts from fresh arrays.
                            pt_U[j] = hideUGridLine ? new Point3D[nU + 1] : new Point3D[nU];
                        }
                        Point3D pt = trans * controlPoints[i, j];
                        pt_V[j] = pt;
                        pt_U[j][i] = pt;
                        if (i == 0 && hideUGridLine)
                        {
                            pt_U[j][nU] = pt;
                        }
                        if (j == 0 && hideVGridLine)
                        {
                            pt_V[nV] = pt;
                        }

                        // Both passes write the same transformed points here, so pntArr ends up
                        // holding the full net in row-major order.
                        pntArr[i * nV + j] = pt;

                        // draw vertical gridlines at end of loop
                        if (i == nU - 1)
                            Gx.Device.DrawThickPolyLine(pt_U[j], offset, prevColorV);
                    }
                    // draw horizontal gridlines
                    Gx.Device.DrawThickPolyLine(pt_V, offset, prevColorU);
                }
                // The pass counter is advanced inside the body, so the colours and offset switch
                // only between the two passes and the loop ends after the second.
                if ((++path) >= 2) 
                    break;
                // setup for high visibility path
                prevColorU = Color.FromArgb(80, Color.Blue);
                prevColorV = Color.FromArgb(80, Color.Red);
                offset = 0f;
            }
            Gx.Device.EndThickLine();
            
            Vector2 size = new Vector2(2.75f, 2.75f);
            float[] cols = GraphicsScene.GetColorQuadColors(color);
            var program = Gx.Device.SetProgram(Device.ShaderColorQuad);
            Texture oldTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.Circle16);

            Gx.Device.SetQuadSize(size);
            Gx.Device.SetQuadColors(cols);
            Gx.Device.BeginProgram();
            int localColor = color.ToArgb();

            GraphicsBufferPositionIndexed vb = Gx.Device.DynamicPositionIndexed;
            // 600 vertices is 100 points at six vertices each; because 600 is a multiple of six,
            // the buffer fills exactly at a point boundary, and is then unlocked, drawn, relocked
            // and restarted. For 150 points, one batch of 600 is drawn inside the loop and 300
            // remain for the end.
            Gx.Device.Dynamic.Lock(600, vb);
            int ctr = 0;
            for (int i = 0; i < pntArr.Length; i++)
            {
                float x = (float)pntArr[i].X;
                float y = (float)pntArr[i].Y;
                float z = (float)pntArr[i].Z;
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0.0f);
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 1.0f);
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2.0f);
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 2.0f);
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 3.0f);
                vb[ctr++]
                    = new DxWrapper.CustomVertex.PositionIndexed(x, y, z, 0.0f);
                if (ctr >= 600)
                {
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, ctr);
                    Gx.Device.Dynamic.Lock(600, vb);
                    ctr = 0;
                }
            }
            // The buffer is always unlocked, but drawn again only for leftovers, so a point count
            // that is an exact multiple of 100 draws nothing more here.
            Gx.Device.Dynamic.Unlock();
            if (ctr > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionIndexed.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, ctr);
            }

            Gx.Device.EndProgram();

            Gx.Device.SetTexture(0, oldTexture);
            // program holds the program in place before SetProgram above, so this puts it back.
            Gx.Device.SetProgram(program);
            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);
        }

        /// <summary>
        /// Draws a gray polyline through a spline's control points with depth state 2, then sprites
        /// at every point whose index is not in exceptions. A null spline or one with no control
        /// points draws nothing and leaves the depth state alone.
        /// </summary>
        public void DrawControlPointPolylineAndPointsWithExceptions(
            GraphicsScene scene,
            ISpline spline, Color color, IList<int> exceptions)
        {
            if (spline == null)
                return;
            spline.GetNurbsData(out _, out IList<ControlPoint> controlPoints);
            Point3D[] pntArr = new Point3D[controlPoints.Count];
            for (int i = 0; i < controlPoints.Count; i++)
            {
                pntArr[i] = controlPoints[i].Position;
            }
            if (pntArr.Length == 0)
                return;
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState2);

            Gx.Device.BeginThickLine(false, false, false);
            Gx.Device.DrawThickPolyLine(pntArr, 0, Color.Gray);
            Gx.Device.EndThickLine();
            Gx.Device.SetDepthState(oldDepth);

            if (exceptions.Count == 0)
            {
                SnapAnnotation.RenderSprites(scene, PointSpriteName, pntArr, Vector.Zero, color);
                return;
            }

            // The size relies on exceptions holding distinct indices inside the point range, as
            // Draw's single index does; for five points and exceptions {2}, pQ holds points 0, 1,
            // 3 and 4.
            var pQ = new Point3D[pntArr.Length - exceptions.Count];
            int newPos = 0;
            for (int z = 0; z < pntArr.Length; z++)
            {
                if (!exceptions.Contains(z))
                    pQ[newPos++] = pntArr[z];
            }
            SnapAnnotation.RenderSprites(scene, PointSpriteName, pQ, Vector.Zero, color);
        }

        private const string SelectedHighlitPointSpriteName = "OblaLio.Resources.DiamondMediumColoredHighlit.png";
        private const string SelectedPointSpriteName = "OblaLio.Resources.DiamondMediumColored.png";
        private const string HighlitPointSpriteName = "OblaLio.Resources.DiamondSmallColoredHighlit.png";
        /// <summary>
        /// Sprite resource passed to SnapAnnotation.RenderSprites for the control polygon's points.
        /// </summary>
        private const string PointSpriteName = "OblaLio.Resources.DiamondSmallColored.png";

        /// <summary>
        /// Answers true whatever the subject or ray, without consulting either.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return true;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        /// <summary>
        /// Collects each distinct curve in the selection, whether it is selected itself or is the
        /// parent of a selected curve control point, and skips curves without spline geometry. Each
        /// spline is then hit-tested once against the ray, constrained to the context's sketching
        /// plane, and the hits are appended to hitList.
        /// </summary>
        public static void SelectCurveControlPoints(
            SelectionHitList hitList, ICursorRay ray, IInteractionContext context)
        {
            var plane = context.SketchingPlane;
            var curves = new Dictionary<ISketchCurve, ISpline>();
            foreach (var obj in ((IHasSelection)context).Selection)
            {
                var cpObj = obj as ICurveControlPoint;
                var curveObj = cpObj == null ? obj as ISketchCurve : cpObj.Parent;
                // The dictionary check means a curve reached through several of its points, or
                // through both itself and a point, is tested only once.
                if (curveObj == null || curves.ContainsKey(curveObj))
                    continue;
                var spline = curveObj.GetGeometry<ISpline>();
                if (spline == null)
                    continue;
                curves[curveObj] = spline;
            }

            // Hits are appended in the dictionary's enumeration order, one curve's hits after
            // another's.
            foreach (var curveSpline in curves)
            {
                hitList.AddRange(Instance.GetSelectionHits(curveSpline.Key, curveSpline.Value, ray, plane));
            }
        }
    }
}
