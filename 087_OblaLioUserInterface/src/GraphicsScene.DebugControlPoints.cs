/*
 * Draws debug overlays for the current selection: the control polygons and control points of
 * selected faces' NURBS surfaces, edge splines and sketch curve splines, plus seam lines of
 * periodic faces and their sweep path and profile curves. The dictionary overload of
 * DebugDrawControlPoints splits the selection by evaluated type, gathers control points per curve,
 * and hands each face's surface to the static overload. DebugDrawFaceCurves reads the same
 * dictionary on its own. Every pass keeps the previous device states returned by the setters and
 * puts them back afterwards, and both entry points do nothing unless their debug options are
 * switched on.
 */
namespace OblaLio.UserInterface
{
    using DxWrapper;
    using OblaLio;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Interop;

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Looks up three groups in the selection by exact type key (NominalFace, NominalEdge and
        /// SketchCurve) and handles each group that is present. A missing group is skipped, and
        /// because SketchCurve comes last its absence can end the method with a plain return.
        /// </summary>
        private void DebugDrawControlPoints(IDictionary<Type, SelectedByEvalType> selected)
        {
            if (!Options.Default.DebugShowControlPoints)
                return;

            SelectedByEvalType selectedFaces;
            if(selected.TryGetValue(typeof(NominalFace), out selectedFaces))
            {
                // Each face's surface is drawn in its own pass by the static overload, with blue
                // and red net lines, while edges below get gray control polygons.
                foreach (INominalFace eval in selectedFaces.Keys)
                {
                    var surface = eval.ModelerFace.GetSurface<IModelerSurface>();
                    if (surface is null)
                        continue;

                    DebugDrawControlPoints(surface);
                }
            }

            SelectedByEvalType selectedEdges;
            if (selected.TryGetValue(typeof(NominalEdge), out selectedEdges))
            {
                // beziersList keeps one array per spline so each control polygon is drawn as a
                // separate polyline. splinesPoints flattens them for the marker pass, so a point
                // shared by two splines is listed twice.
                var beziersList = new List<Point3D[]>();
                var splinesPoints = new List<Point3D>();
                foreach (INominalEdge eval in selectedEdges.Keys)
                {
                    var spline = eval.TrimmedCurve.GetGeometry<ISpline>();
                    if (spline is null)
                        continue;

                    var bsData = spline.GetBSplineData();
                    var vDim = bsData.VertexDimension;
                    var nurbsPointsArray = bsData.VertexArray;
                    // VertexArray is flat, with VertexDimension numbers per control vertex. Only
                    // the first three are read as x, y and z, so any further component is ignored,
                    // and integer division drops a partial vertex. Example: 12 numbers with
                    // dimension 4 give 3 points read at offsets 0, 4 and 8.
                    var pointsCount = nurbsPointsArray.Length / vDim;
                    var bezierPoints = new Point3D[pointsCount];

                    for (var i = 0; i < pointsCount; i++)
                    {
                        var offset = vDim * i;
                        var x = nurbsPointsArray[offset];
                        var y = nurbsPointsArray[offset + 1];
                        var z = nurbsPointsArray[offset + 2];
                        var point = new Point3D(x, y, z);
                        bezierPoints[i] = point;
                    }

                    beziersList.Add(bezierPoints);
                    splinesPoints.AddRange(bezierPoints);
                }

                // When no selected edge had a spline, nothing is drawn and no device state is
                // changed.
                if (splinesPoints.Count > 0)
                {
                    // Each setter returns the state it replaced. These are kept so they can be
                    // restored in reverse order once the markers are drawn.
                    var state = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    var depthState = Gx.Device.SetDepthState(Device.DepthState0);
                    // Draws each spline's control polygon as a gray thick polyline before the
                    // point markers.
                    Gx.Device.BeginThickLine(false, false, false);
                    for (var i = 0; i < beziersList.Count; i++)
                        Gx.Device.DrawThickPolyLine(beziersList[i], 0, Color.Gray);
                    Gx.Device.EndThickLine();

                    var program = Gx.Device.SetProgram(Device.ShaderQuadColored);
                    // Despite its name, quads counts vertices. Each control point needs six, which
                    // form two triangles for one marker quad.
                    var quads = splinesPoints.Count * 6;
                    // Rounds the dynamic buffer size down to a multiple of six. Because j grows by
                    // six and both quads and this limit are multiples of six, j reaches maxQuads
                    // exactly and a batch always ends on a whole marker.
                    var maxBufferQuads = Gx.Device.DynamicSize / 6 * 6;
                    var maxQuads = quads;
                    if (maxQuads > maxBufferQuads)
                        maxQuads = maxBufferQuads;
                    var buffer = Gx.Device.DynamicPositionColoredIndexed;
                    Gx.Device.Dynamic.Lock(maxQuads, buffer);
                    Gx.Device.SetQuadSize(new Vector2(2.5f, 2.5f));
                    var texture = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
                    Gx.Device.BeginProgram();
                    var color = Color.DarkMagenta.ToArgb();
                    // Example: 10 points give 60 vertices. With DynamicSize 40 the limit is 36, so
                    // the first flush draws 36 vertices after 6 points. That leaves 24, the buffer
                    // is relocked for 24, and the second flush after the last 4 points brings
                    // quads to 0.
                    for (int i = 0, j = 0; i < splinesPoints.Count; i++)
                    {
                        // All six vertices share the point's position and differ only in the
                        // corner index 0 to 3. The order 0, 1, 2 then 2, 3, 0 makes two triangles
                        // that share the 0–2 diagonal.
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 0);
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 1);
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 2);
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 2);
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 3);
                        buffer[j++] = new CustomVertex.PositionColoredIndexed(splinesPoints[i], color, 0);
                        // Keeps filling until the locked range is full.
                        if (j < maxQuads)
                            continue;

                        // The buffer is unlocked before it is bound and drawn. Here j is the
                        // number of vertices written in this batch.
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                        const PrimitiveType t = PrimitiveType.TriangleList;
                        Gx.Device.DrawPrimitives(t, 0, j);
                        quads -= j;
                        // After the final batch nothing is relocked, so the buffer stays unlocked.
                        // Otherwise the next lock takes the remaining count capped at the buffer
                        // limit, and j restarts at zero.
                        if (quads <= 0)
                            continue;

                        maxQuads = quads;
                        if (maxQuads > maxBufferQuads)
                            maxQuads = maxBufferQuads;
                        Gx.Device.Dynamic.Lock(maxQuads, buffer);
                        j = 0;
                    }

                    // Ends the quad program, then restores texture, program, depth and blend
                    // states in the reverse order of setting them.
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(program);
                    Gx.Device.SetDepthState(depthState);
                    Gx.Device.SetBlendState(state);
                }
            }

            // Sketch curves repeat the edge procedure with their own locals: gray control polygons
            // through the spline vertices, then magenta markers batched through the dynamic
            // buffer.
            SelectedByEvalType selectedSketchCurve;
            if (!selected.TryGetValue(typeof(SketchCurve), out selectedSketchCurve))
                return;

            var sketchCurvesList = new List<Point3D[]>();
            var sketchCurvePoints = new List<Point3D>();
            foreach (ISketchCurve eval in selectedSketchCurve.Keys)
            {
                var spline = eval.TrimmedCurve.GetGeometry<ISpline>();
                if (spline is null)
                    continue;

                var bsData = spline.GetBSplineData();
                var vDim = bsData.VertexDimension;
                var nurbsPointsArray = bsData.VertexArray;
                // Same layout as for edges: VertexDimension numbers per vertex, with x, y and z
                // taken from the first three.
                var pointsCount = nurbsPointsArray.Length / vDim;
                var bezierPoints = new Point3D[pointsCount];

                for (var i = 0; i < pointsCount; i++)
                {
                    var offset = vDim * i;
                    var x = nurbsPointsArray[offset];
                    var y = nurbsPointsArray[offset + 1];
                    var z = nurbsPointsArray[offset + 2];
                    var point = new Point3D(x, y, z);
                    bezierPoints[i] = point;
                }

                sketchCurvesList.Add(bezierPoints);
                sketchCurvePoints.AddRange(bezierPoints);
            }

            // Returns before touching any device state when no sketch curve had a spline.
            if (sketchCurvePoints.Count <= 0)
                return;

            var state1 = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            var depthState1 = Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.BeginThickLine(false, false, false);
            for (var i = 0; i < sketchCurvesList.Count; i++)
                Gx.Device.DrawThickPolyLine(sketchCurvesList[i], 0, Color.Gray);
            Gx.Device.EndThickLine();

            var program1 = Gx.Device.SetProgram(Device.ShaderQuadColored);
            var quads1 = sketchCurvePoints.Count * 6;
            var maxBufferQuads1 = Gx.Device.DynamicSize / 6 * 6;
            var maxQuads1 = quads1;
            if (maxQuads1 > maxBufferQuads1)
                maxQuads1 = maxBufferQuads1;
            var buffer1 = Gx.Device.DynamicPositionColoredIndexed;
            // The batching matches the edge pass: six vertices per point, batches capped at a
            // multiple of six, flushed whenever the locked range fills.
            Gx.Device.Dynamic.Lock(maxQuads1, buffer1);
            Gx.Device.SetQuadSize(new Vector2(2.5f, 2.5f));
            var texture1 = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
            Gx.Device.BeginProgram();
            var color1 = Color.DarkMagenta.ToArgb();
            for (int i = 0, j = 0; i < sketchCurvePoints.Count; i++)
            {
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 0);
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 1);
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 2);
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 2);
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 3);
                buffer1[j++] = new CustomVertex.PositionColoredIndexed(sketchCurvePoints[i], color1, 0);
                if (j < maxQuads1)
                    continue;

                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                const PrimitiveType t1 = PrimitiveType.TriangleList;
                Gx.Device.DrawPrimitives(t1, 0, j);
                quads1 -= j;
                if (quads1 <= 0)
                    continue;

                maxQuads1 = quads1;
                if (maxQuads1 > maxBufferQuads1)
                    maxQuads1 = maxBufferQuads1;
                Gx.Device.Dynamic.Lock(maxQuads1, buffer1);
                j = 0;
            }

            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, texture1);
            Gx.Device.SetProgram(program1);
            Gx.Device.SetDepthState(depthState1);
            Gx.Device.SetBlendState(state1);
        }

        /// <summary>
        /// Draws one surface's control net: rows in translucent blue, columns in translucent red,
        /// then a marker at every control point using the same batched quad pass as the edge code.
        /// Nothing is drawn when the surface is null, it has no NURBS data, or the data holds no
        /// control points.
        /// </summary>
        private static void DebugDrawControlPoints(IModelerSurface surface)
        {
            var vCurvesList = new List<Point3D[]>();
            var bezierPoints = new List<Point3D[]>();
            var surfacePoints = new List<Point3D>();

            if (surface is null)
                return;

            // A null result leaves all lists empty, which the count check below turns into an
            // early return.
            var data = surface.GetNurbsData(false);

            if (!(data is null))
            {
                var uSize = data.uN;
                var vSize = data.vN;
                var controlsList = data.controlsList;

                for (var u = 0; u < uSize; u++)
                {
                    var uPoints = new Point3D[vSize];
                    for (var v = 0; v < vSize; v++)
                    {
                        // controlsList is read u-major, with three numbers per point, so point (u,
                        // v) begins at 3*(u*vN + v). Example: with vN 4, point (1, 2) has offset 6
                        // and starts at index 18.
                        var offset = u * vSize + v;
                        var start = 3 * offset;
                        var x = controlsList[start];
                        var y = controlsList[start + 1];
                        var z = controlsList[start + 2];
                        var point = new Point3D(x, y, z);
                        uPoints[v] = point;
                    }

                    // bezierPoints gets one row of vN points for each u, and each row is drawn as
                    // one polyline.
                    bezierPoints.Add(uPoints);
                    surfacePoints.AddRange(uPoints);
                }

                // Transposes the rows into columns, so each v gives a polyline of uN points
                // crossing all rows. This relies on every row holding vN entries.
                for (var v = 0; v < vSize; v++)
                {
                    var vPoints = new Point3D[uSize];
                    for (var u = 0; u < uSize; u++)
                        vPoints[u] = bezierPoints[u][v];
                    vCurvesList.Add(vPoints);
                }
            }

            if (surfacePoints.Count <= 0)
                return;

            var state = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            var depthState = Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.BeginThickLine(false, false, false);
            // Rows use blue and columns use red, both at alpha 100, so the two directions of the
            // net can be told apart.
            for (var i = 0; i < bezierPoints.Count; i++)
                Gx.Device.DrawThickPolyLine(bezierPoints[i], 0, Color.FromArgb(100, Color.Blue));
            for (var i = 0; i < vCurvesList.Count; i++)
                Gx.Device.DrawThickPolyLine(vCurvesList[i], 0, Color.FromArgb(100, Color.Red));
            Gx.Device.EndThickLine();

            var program = Gx.Device.SetProgram(Device.ShaderQuadColored);
            var quads = surfacePoints.Count * 6;
            var maxBufferQuads = Gx.Device.DynamicSize / 6 * 6;
            var maxQuads = quads;
            if (maxQuads > maxBufferQuads)
                maxQuads = maxBufferQuads;
            var buffer = Gx.Device.DynamicPositionColoredIndexed;
            Gx.Device.Dynamic.Lock(maxQuads, buffer);
            Gx.Device.SetQuadSize(new Vector2(2.5f, 2.5f));
            var texture = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
            Gx.Device.BeginProgram();
            var color = Color.DarkMagenta.ToArgb();
            // Each control point becomes six vertices with corner indices 0, 1, 2, 2, 3, 0. When
            // the locked range fills, it is drawn and the buffer is relocked for the remainder.
            for (int i = 0, j = 0; i < surfacePoints.Count; i++)
            {
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 0);
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 1);
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 2);
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 2);
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 3);
                buffer[j++] = new CustomVertex.PositionColoredIndexed(surfacePoints[i], color, 0);
                if (j < maxQuads)
                    continue;

                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                const PrimitiveType t = PrimitiveType.TriangleList;
                Gx.Device.DrawPrimitives(t, 0, j);
                quads -= j;
                if (quads <= 0)
                    continue;

                maxQuads = quads;
                if (maxQuads > maxBufferQuads)
                    maxQuads = maxBufferQuads;
                Gx.Device.Dynamic.Lock(maxQuads, buffer);
                j = 0;
            }

            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, texture);
            Gx.Device.SetProgram(program);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(state);
        }

        /// <summary>
        /// Draws seam lines of periodic faces and the sweep path and profile of each selected face,
        /// each controlled by its own option. Returns at once when both options are off or no face
        /// is selected.
        /// </summary>
        private void DebugDrawFaceCurves(IDictionary<Type, SelectedByEvalType> selected)
        {
            var showSeams = Options.Default.DebugShowFaceSeam;
            var showSweepCurves = IncubatorOptions.ShowFaceSweepCurves;
            if (!showSeams && !showSweepCurves)
                return;

            SelectedByEvalType selectedFaces;
            if (!selected.TryGetValue(typeof(NominalFace), out selectedFaces))
                return;

            // Depth and blend states are saved before the try, so the finally block restores them
            // even if drawing throws. This method changes no program or texture.
            var depthState = Gx.Device.SetDepthState(Device.DepthState0);
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            try
            {
                var debugDrawLine = this.CustomLine;
                // The using block disposes the pen after all faces are drawn, including when an
                // exception leaves the loop.
                using (new CustomLine.Pen(debugDrawLine, -2.0f, -1, 1.0f, false))
                {
                    foreach (INominalFace eval in selectedFaces.Keys)
                    {
                        var face = eval.ModelerFace;
                        if (showSeams)
                        {
                            // For a face periodic in u, the seam is drawn at the low end of the
                            // surface's u range and spans the face's v interval from BoxUV. It is
                            // built as a UV spline on the surface, tessellated at the scene
                            // quality, converted with ArrayToDirectX and drawn in translucent red.
                            if (face.ParameterizationU.IsPeriodic)
                            {
                                var surface = face.Surface;
                                var boxUV = face.BoxUV;
                                var low = surface.ParameterizationU.Range.Low;
                                var paramUV1 = new ParamUV(low, boxUV.IntervalV.Low);
                                var paramUV2 = new ParamUV(low, boxUV.IntervalV.High);
                                debugDrawLine.Draw(ConvertPosition.ArrayToDirectX(Modeler.DefaultModeler.Modeler.CreateSplineUV(paramUV1, paramUV2, surface).GetPolyline(GraphicsSceneContext.TessellationQuality)), Color.FromArgb(180, Color.Red));
                            }

                            // The v case mirrors the u case: v is fixed at the low end of the
                            // surface's v range, and u spans the face's u interval.
                            if (face.ParameterizationV.IsPeriodic)
                            {
                                var surface = face.Surface;
                                var boxUV = face.BoxUV;
                                var low = surface.ParameterizationV.Range.Low;
                                var paramUV1 = new ParamUV(boxUV.IntervalU.Low, low);
                                var paramUV2 = new ParamUV(boxUV.IntervalU.High, low);
                                debugDrawLine.Draw(ConvertPosition.ArrayToDirectX(Modeler.DefaultModeler.Modeler.CreateSplineUV(paramUV1, paramUV2, surface).GetPolyline(GraphicsSceneContext.TessellationQuality)), Color.FromArgb(180, Color.Red));
                            }
                        }

                        if (showSweepCurves)
                        {
                            // Any exception from reading or drawing the sweep curves is discarded.
                            // That face's remaining curve is skipped, and the loop goes on to the
                            // next face.
                            try
                            {
                                // The path and the profile are each drawn only when non-null, in
                                // maroon at alpha 200.
                                var sweepPath = face.SweepPath;
                                if (!(sweepPath is null))
                                    debugDrawLine.Draw(ConvertPosition.ArrayToDirectX(sweepPath.GetPolyline(GraphicsSceneContext.TessellationQuality)), Color.FromArgb(200, Color.Maroon));
                                sweepPath = face.SweepProfile;
                                if (!(sweepPath is null))
                                    debugDrawLine.Draw(ConvertPosition.ArrayToDirectX(sweepPath.GetPolyline(GraphicsSceneContext.TessellationQuality)), Color.FromArgb(200, Color.Maroon));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            finally
            {
                // Restores depth, then blend, the same order in which they were set at the start.
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);
            }
        }
    }
}
