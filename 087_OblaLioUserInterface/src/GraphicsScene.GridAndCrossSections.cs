/*
 * Draws a construction grid on a plane, optional faint screen-space guide lines, and a tint over
 * the selected section plane, then renders body and mesh cross sections. DrawGrid sorts the plane
 * extent, clips it to the screen footprint in orthographic views, and emits thin lines in batches,
 * then thick lines coloured by major or minor index. Batched vertices go into a dynamic buffer
 * that must be unlocked before it is bound and drawn, and locked again before more writes. Each
 * drawing block saves the program, blend or depth state it changes and restores it before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;

using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using static DxWrapper.CustomVertex;
using Line = OblaLio.Geometry.Line;

namespace OblaLio.UserInterface
{
public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
{
    #region Grid rendering

    /// <summary>
    /// Works in up to four passes: batched thin lines when showGrid is set, thick major and minor
    /// lines plus an origin roundel when showHeavyGrid is set, faint pretransformed screen lines
    /// when drawExtraGrid is set, and finally the two coloured axis lines through the plane origin.
    /// </summary>
    private void DrawGrid(IPlane plane, GridStyle gridStyle, BoxUV extent, double adjustedSpacing, bool drawExtraGrid)
    {
      var baseColor = GridLineColor;
      int alpha0, alpha1, alpha2;
      // alpha0 colours the axis and major lines, alpha1 the minor thick lines, and alpha2 the thin
      // lines.
      GetGridLineAlpha(gridStyle, out alpha0, out alpha1, out alpha2);
      var color0 = Color.FromArgb(alpha0, baseColor);
      var color1 = Color.FromArgb(alpha1, baseColor);
      var color2 = Color.FromArgb(alpha2, baseColor);
      // In Lines style the minor thick lines take the thin-line alpha.
      if (gridStyle == GridStyle.Lines) color1 = color2;

      var origin = plane.Origin;
      // V holds DirX and U holds DirY, so offsets taken from IntervalU are laid along DirX and the
      // IntervalV range is scaled by U.
      var V = plane.DirX;
      var U = plane.DirY;
      double start0, end0;
      // Both intervals are put in ascending order, which the loops below need; a U interval from
      // 10 to -10 becomes start0 -10 and end0 10.
      if (extent.IntervalU.Start < extent.IntervalU.End)
      {
        start0 = extent.IntervalU.Start;
        end0 = extent.IntervalU.End;
      }
      else
      {
        start0 = extent.IntervalU.End;
        end0 = extent.IntervalU.Start;
      }
      double start1, end1;
      if (extent.IntervalV.Start < extent.IntervalV.End)
      {
        start1 = extent.IntervalV.Start;
        end1 = extent.IntervalV.End;
      }
      else
      {
        start1 = extent.IntervalV.End;
        end1 = extent.IntervalV.Start;
      }

      Vector p, q;

      // Grid drawing is skipped only when the projected plane normal lines up exactly with the Y
      // direction; the test is an exact compare with 1, so near alignment still draws.
      if (Math.Abs(Vector.Dot(this.Projection * plane.DirZ, Direction.DirY)) != 1)
      {
        // halfSpacing keeps every grid line at least half a spacing inside the extent edges, so no
        // line sits on the border.
        var halfSpacing = adjustedSpacing / 2;
        // screenBox stays default in perspective views, where the visible ranges keep the full
        // sorted extent.
        var screenBox = default(Box);
        double visibleStart0 = start0;
        double visibleEnd0 = end0;
        double visibleStart1 = start1;
        double visibleEnd1 = end1;

        // In orthographic views a ray through each of the four corner pixels is intersected with
        // the plane and the hits are bounded in plane coordinates; the visible ranges are then
        // only ever narrowed to that box, so with extent U -100..100 and a screen box of -30..40,
        // U becomes -30..40.
        if (!perspectiveView)
        {
          double inset = 0;
          // The inverse of the frame transform maps world points into the plane's local frame, so
          // components 0 and 1 compare directly with the U and V parameters.
          Matrix toPlane = Matrix.CreateTransformToFrame(plane.Frame).Inverse;
          Point3D corner;

          var cursorRay = new CursorRay(this, inset, inset, true);
          plane.TryGetPointInPlane(cursorRay.Ray, out corner);
          screenBox = screenBox.Include(toPlane * corner);

          cursorRay = new CursorRay(this, Width - inset - 1, inset, true);
          plane.TryGetPointInPlane(cursorRay.Ray, out corner);
          screenBox = screenBox.Include(toPlane * corner);

          cursorRay = new CursorRay(this, Width - inset - 1, Height - inset - 1, true);
          plane.TryGetPointInPlane(cursorRay.Ray, out corner);
          screenBox = screenBox.Include(toPlane * corner);

          cursorRay = new CursorRay(this, inset, Height - inset - 1, true);
          plane.TryGetPointInPlane(cursorRay.Ray, out corner);
          screenBox = screenBox.Include(toPlane * corner);

          if (visibleStart0 < screenBox.Minimum[0]) visibleStart0 = screenBox.Minimum[0];
          if (visibleEnd0 > screenBox.Maximum[0]) visibleEnd0 = screenBox.Maximum[0];
          if (visibleStart1 < screenBox.Minimum[1]) visibleStart1 = screenBox.Minimum[1];
          if (visibleEnd1 > screenBox.Maximum[1]) visibleEnd1 = screenBox.Maximum[1];
        }

        // count is the number of vertices written into the currently locked buffer, two per line.
        int count = 0;

        if (showGrid)
        {
          var vertexBuffer = Gx.Device.DynamicPositionColored;
          var savedProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
          Gx.Device.SetAlphaScale(1.0f);

          Gx.Device.BeginProgram();
          Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer);


          // Lines are only emitted when the visible V range overlaps the screen box; perspective
          // views skip this test because the box was never filled.
          if (perspectiveView ||
                (visibleStart1 < screenBox.Maximum[1] && visibleEnd1 > screenBox.Minimum[1]))
          {
            // Takes the first multiple of the spacing strictly above visibleStart0: with -25 and
            // spacing 10, floor(-2.5 + 1) is -2, giving -20.
            double screenBeginU = Math.Floor(visibleStart0 / adjustedSpacing + 1) * adjustedSpacing;
            // With start0 -21 and spacing 10 the first line would be -20, within half a spacing of
            // the edge, so it moves to -10.
            if (screenBeginU < start0 + halfSpacing) screenBeginU += adjustedSpacing;
            p = visibleStart1 * U;
            q = visibleEnd1 * U;

            // Stops at whichever is lower of end0 less half a spacing and the visible end, so no
            // line lands near the far edge or off screen.
            for (double VPos = screenBeginU;
              VPos < (end0 - halfSpacing < visibleEnd0
                ? end0 - halfSpacing : visibleEnd0);
              VPos += adjustedSpacing)
            {
              // Each line sits at VPos along DirX and runs across the visible V range; p and q are
              // offsets that are added to its base point.
              var pVOrigin = origin + VPos * plane.DirX;
              vertexBuffer[count++] = ConvertPosition.ToPositionColored(pVOrigin + p, color2);
              vertexBuffer[count++] = ConvertPosition.ToPositionColored(pVOrigin + q, color2);

              // Once the buffer is full it is unlocked, bound and drawn as a line list, then count
              // resets and the same buffer is locked again for the remaining lines.
              if (count >= Gx.Device.DynamicSize)
              {
                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
                count = 0;
                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer);
              }
            }
          }

          // Same scheme for the lines at DirY offsets that span the visible U range.
          if (perspectiveView || visibleStart0 < screenBox.Maximum[0] &&
                 visibleEnd0 > screenBox.Minimum[0])
          {
            double screenBeginV = Math.Floor(visibleStart1 / adjustedSpacing + 1) * adjustedSpacing;
            if (screenBeginV < start1 + halfSpacing) screenBeginV += adjustedSpacing;
            p = visibleStart0 * V;
            q = visibleEnd0 * V;

            for (double UPos = screenBeginV;
                 UPos < (end1 - halfSpacing < visibleEnd1
                       ? end1 - halfSpacing : visibleEnd1);
                 UPos += adjustedSpacing)
            {
              var pVoriginUPos = origin + UPos * plane.DirY;
              vertexBuffer[count++] = ConvertPosition.ToPositionColored(pVoriginUPos + p, color2);
              vertexBuffer[count++] = ConvertPosition.ToPositionColored(pVoriginUPos + q, color2);

              if (count >= Gx.Device.DynamicSize)
              {
                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
                count = 0;
                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer);
              }
            }
          }

          // The buffer is always unlocked, but a draw happens only if vertices are left over since
          // the last flush.
          Gx.Device.Dynamic.Unlock();
          if (count > 0)
          {
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, PositionColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
          }

          Gx.Device.EndProgram();
          Gx.Device.SetProgram(savedProgram);

          if (showHeavyGrid)
          {
            //draw big circle around heavy grid origin

            if (showGridOrigin)
            {
              // The roundel is a circle of half a spacing around the origin, normal to the plane,
              // rotated by the rotation taken from the section-site-to-scene transform.
              var savedOrigin = origin;
              double adjustedRoundelRadius = 0.5 * adjustedSpacing;

              ((IHasSectionSiteReadOnly)HostWindow).SectionSiteToSceneTransform.TryGetRotation(out Direction axis, out var angle);
              var matrix00 = Matrix.CreateRotationAboutAxis(new Line(savedOrigin, axis), angle);
              var circleOriginal = new Circle(savedOrigin, plane.DirZ, adjustedRoundelRadius);
              var circle0 = (ICircle)circleOriginal.CreateTransformedCopy(matrix00);
              var capollis = circle0.GetPolyline(new Interval(0, 2 * Math.PI),
                                  new PolylineAccuracy(Math.PI / 80, 10, 10));
              // The two opposite quarter arcs are passed to DrawRoundelPart before the thick-line
              // session starts, and the whole circle outline follows inside it.
              DrawRoundelPart(circle0, 0 * Math.PI, 0.5 * Math.PI, color1);
              DrawRoundelPart(circle0, 1 * Math.PI, 1.5 * Math.PI, color1);

              Gx.Device.BeginThickLine(false, false, false);
              Gx.Device.DrawThickPolyLine(capollis, -1, color1);
            }
            else
            {
              // Both branches open a thick-line session, since the major and minor lines below are
              // drawn in it and EndThickLine closes it.
              Gx.Device.BeginThickLine(false, false, false);
            }

            //the actual grid geometry is here
            int savedDepthState = Device.DepthState2;
            // SetDepthState returns the previous state, which replaces the local so it can be
            // restored once the thick lines end.
            savedDepthState = Gx.Device.SetDepthState(savedDepthState);
            int counter;
            if (perspectiveView ||
                (visibleStart1 < screenBox.Maximum[1] && visibleEnd1 > screenBox.Minimum[1]))
            {
              double u = Math.Floor(visibleStart0 / adjustedSpacing + 1);
              double screenBeginU = u * adjustedSpacing;
              // counter is the line's index as a multiple of the spacing and moves with the shift
              // below, so with MinorsInMajor 5 the line at index 5 takes color0 and the one at
              // index 4 takes color1.
              counter = (int)u;
              if (screenBeginU < start0 + halfSpacing) { screenBeginU += adjustedSpacing; counter++; }
              p = visibleStart1 * U;
              q = visibleEnd1 * U;

              for (double VPos = screenBeginU;
                   VPos < (end0 - halfSpacing < visibleEnd0
                   ? end0 - halfSpacing : visibleEnd0);
                   VPos += adjustedSpacing)
              {
                var pVOrigin = origin + VPos * plane.DirX;
                // The C# remainder keeps the sign, so index -5 gives 0 and is major while -3 gives
                // -3 and is minor; MinorsInMajor must be non-zero or the remainder throws.
                var color = counter % ((IHasSectionSiteReadOnly)HostWindow).MinorsInMajor == 0 ? color0 : color1;
                Gx.Device.DrawThickLine(pVOrigin + p, pVOrigin + q, color);
                counter++;
              }
            }

            if (perspectiveView ||
                (visibleStart0 < screenBox.Maximum[0] && visibleEnd0 > screenBox.Minimum[0]))
            {
              // Same indexing for the lines at DirY offsets.
              double u = Math.Floor(visibleStart1 / adjustedSpacing + 1);
              double screenBeginV = u * adjustedSpacing;
              counter = (int)u;
              if (screenBeginV < start1 + halfSpacing) { screenBeginV += adjustedSpacing; counter++; }
              p = visibleStart0 * V;
              q = visibleEnd0 * V;

              for (double UPos = screenBeginV;
                   UPos < (end1 - halfSpacing < visibleEnd1
                   ? end1 - halfSpacing : visibleEnd1);
                   UPos += adjustedSpacing)
              {
                var pVOriginUPos = origin + UPos * plane.DirY;
                var color = counter % ((IHasSectionSiteReadOnly)HostWindow).MinorsInMajor == 0 ? color0 : color1;
                Gx.Device.DrawThickLine(pVOriginUPos + p, pVOriginUPos + q, color);
                counter++;
              }
            }

            Gx.Device.EndThickLine();
            Gx.Device.SetDepthState(savedDepthState);
          }
        }

        if (drawExtraGrid)
        {
          // fireflies is used as the alpha of the faint lines; it stays 20 until the plane tilts
          // past sixty degrees from the screen and then fades.
          int fireflies = 20;
          Vector.TryGetAngleBetween(plane.DirZ, ScreenPlane.DirZ, out double angle);
          // Folds the angle between the plane normal and the screen normal into the range 0 to
          // π/2, so a plane facing away counts as facing.
          if (angle > Math.PI) angle = 2 * Math.PI - angle;
          if (angle > Math.PI / 2) angle = Math.PI - angle;
          if (angle > Math.PI / 3)
          {
            // Maps π/3..π/2 onto 1..0 and cubes it: at 75° the factor is 0.5, giving alpha 2; at
            // 80° it is one third, giving 0, so the pass is skipped.
            angle = (Math.PI / 2 - angle) / (Math.PI / 6);
            fireflies = (int)(angle * angle * angle * 20);
          }

          if (fireflies > 1)
          {
            count = 0;

            Point3D v0, v1;
            double uMajor;
            var vertexBuffer2 =
              Gx.Device.DynamicTransformedColored;
            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer2);
            int savedState0 = Gx.Device.SetDepthState(Device.DepthState0);

            var savedProgram = Gx.Device.SetProgram(Device.ShaderTransformedColored);
            Gx.Device.BeginProgram();
            // The line colour is the background hue made darker on a light background and lighter
            // on a dark one, so it contrasts.
            var hls = (ColorHls)BackgroundColor;
            if (hls.Light > 0.5)
              hls.Light = 0.25f;
            else
              hls.Light = 0.75f;
            var extraColor = Color.FromArgb(fireflies, (Color)hls);

            double screen0Start = screenBox.Minimum[0];
            double screen0End = screenBox.Maximum[0];
            double screen1Start = screenBox.Minimum[1];
            double screen1End = screenBox.Maximum[1];

            // deltaStep is the larger of the plane distance per 2.5 pixels across either screen
            // axis; a box 400 units wide on an 800 pixel view gives 1.25.
            double deltaStep = (screen0End - screen0Start) * 2.5 / Width;
            double deltaStep1 = (screen1End - screen1Start) * 2.5 / Height;
            if (deltaStep < deltaStep1) deltaStep = deltaStep1;

            deltaStep1 = adjustedSpacing;
            // When the spacing is finer than that it rises to a multiple above it: spacing 0.5 and
            // step 1.25 give floor(2.5 + 1) = 3, so 1.5, keeping lines at least 2.5 pixels apart.
            if (deltaStep1 < deltaStep)
              deltaStep1 = Math.Floor(deltaStep / deltaStep1 + 1) * deltaStep1;

            uMajor = Math.Floor(screen0Start / deltaStep1 + 1) * deltaStep1;
            if (uMajor < screen0Start - deltaStep1 / 2) uMajor += deltaStep1;

            p = screen1Start * U;
            q = screen1End * U;
            // A do-while always emits at least one line before testing the end of the screen
            // range.
            do
            {
              var origin2 = origin + uMajor * V;
              v0 = origin2 + p;
              v1 = origin2 + q;
              // Project turns each end into screen coordinates in place, and the vertices are
              // stored as pretransformed screen positions with z 0 and w 1.
              Project(ref v0);
              Project(ref v1);

              vertexBuffer2[count++] =
                new TransformedColored(
                  (float)v0.X, (float)v0.Y, 0f, 1f, extraColor);
              vertexBuffer2[count++] =
                new TransformedColored(
                  (float)v1.X, (float)v1.Y, 0f, 1f, extraColor);

              if (count >= Gx.Device.DynamicSize)
              {
                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
                count = 0;
                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer2);
              }
              uMajor += deltaStep1;
            }
            while (uMajor < screen0End);


            // p and q still hold the U-scaled range from the loop above, so this adds the line
            // through the origin along DirY in the Y colour at the same faint alpha.
            var savedColor = Color.FromArgb(fireflies, GridYLineColor);
            v0 = origin + p;
            v1 = origin + q;
            Project(ref v0);
            Project(ref v1);

            vertexBuffer2[count++] =
              new TransformedColored(
                (float)v0.X, (float)v0.Y, 0f, 1f, savedColor);
            vertexBuffer2[count++] =
              new TransformedColored(
                (float)v1.X, (float)v1.Y, 0f, 1f, savedColor);

            // The single axis line can fill the buffer, so it goes through the same flush check as
            // the loop.
            if (count >= Gx.Device.DynamicSize)
            {
              Gx.Device.Dynamic.Unlock();
              Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
              Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
              count = 0;
              Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer2);
            }

            uMajor = Math.Floor(screen1Start / deltaStep1 + 1) * deltaStep1;
            if (uMajor < screen1Start - deltaStep1 / 2) uMajor += deltaStep1;

            // Same stepping for lines at DirY offsets spanning the screen range along DirX.
            p = screen0Start * V;
            q = screen0End * V;
            do
            {
              var origin2 = origin + uMajor * U;
              v0 = origin2 + p;
              v1 = origin2 + q;
              Project(ref v0);
              Project(ref v1);

              vertexBuffer2[count++] =
                new TransformedColored(
                  (float)v0.X, (float)v0.Y, 0f, 1f, extraColor);
              vertexBuffer2[count++] =
                new TransformedColored(
                  (float)v1.X, (float)v1.Y, 0f, 1f, extraColor);

              if (count >= Gx.Device.DynamicSize)
              {
                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
                count = 0;
                Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer2);
              }
              uMajor += deltaStep1;
            }
            while (uMajor < screen1End);

            // p and q now hold the V-scaled range, so this adds the line through the origin along
            // DirX in the X colour.
            savedColor = Color.FromArgb(fireflies, GridXLineColor);
            v0 = origin + p;
            v1 = origin + q;
            Project(ref v0);
            Project(ref v1);

            vertexBuffer2[count++] =
              new TransformedColored(
                (float)v0.X, (float)v0.Y, 0f, 1f, savedColor);
            vertexBuffer2[count++] =
              new TransformedColored(
                (float)v1.X, (float)v1.Y, 0f, 1f, savedColor);

            if (count >= Gx.Device.DynamicSize)
            {
              Gx.Device.Dynamic.Unlock();
              Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
              Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
              count = 0;
              Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, vertexBuffer2);
            }

            // The last partial batch is drawn, then the program and the depth state saved for this
            // pass are restored.
            Gx.Device.Dynamic.Unlock();
            if (count > 0)
            {
              Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, TransformedColored.StrideSize);
              Gx.Device.DrawPrimitives(PrimitiveType.LineList, 0, count);
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(savedProgram);
            Gx.Device.SetDepthState(savedState0);
          }
        }

        if (showGrid)
        {
          Gx.Device.BeginThickLine(false, false, false);
          // The axis lines span the full sorted extent, not the visible range, and each is drawn
          // only when the origin's parameter lies strictly inside the visible range across it.
          ParamUV uv = plane.ProjectPoint(origin).Param;
          if (uv.V < visibleEnd1 && uv.V > visibleStart1)
          {
            Color UColor = Color.FromArgb(alpha0, GridXLineColor);
            p = start0 * V;
            q = end0 * V;

            Gx.Device.DrawThickLine(origin + p, origin + q, UColor);
          }
          if (uv.U < visibleEnd0 && uv.U > visibleStart0)
          {
            Color VColor = Color.FromArgb(alpha0, GridYLineColor);
            p = start1 * U;
            q = end1 * U;

            Gx.Device.DrawThickLine(origin + p, origin + q, VColor);
          }
          Gx.Device.EndThickLine();
        }
      }
    }
    /// <summary>
    /// Raises the spacing to a multiple of itself once it is under five pixels: PixelSize 0.1 sets
    /// a floor of 0.5, so spacing 0.2 becomes floor(2.5 + 1) × 0.2 = 0.6, while exactly 0.5 is
    /// kept.
    /// </summary>
    protected virtual void AdjustDrawGridSpacing(IPlane plane, double spacing, out double adjustedSpacing)
    {
      adjustedSpacing = spacing;
      if (adjustedSpacing < PixelSize * 5)
      {
        adjustedSpacing = Math.Floor((PixelSize * 5) / adjustedSpacing + 1) * adjustedSpacing;
      }
    }

    /// <summary>
    /// Only in Dots style, fills the extent, grown by two minor grid sizes on each side, with a
    /// faint rubber-band colour, using blend enabled and depth state 2, then restores program,
    /// blend and depth.
    /// </summary>
    private void DrawSelectedSectionPlane(IPlane plane, BoxUV extent)
    {
      if (HostWindow.GridStyle == GridStyle.Dots)
      {
        var pointColor = Color.FromArgb(20, RubberBandColor);
        extent = extent.Inflate(2 * ((IHasSectionSiteReadOnly)HostWindow).MinorGridSizeInUserUnits);

        var savedBlend =
          Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

        var savedState0 = Gx.Device.SetDepthState(Device.DepthState2);
        var savedProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
        Gx.Device.SetAlphaScale(1.0f);

        Gx.Device.BeginProgram();

        // The corner order start-start, start-end, end-start, end-end makes the triangle strip two
        // triangles covering the rectangle; swapping the middle two would make crossed triangles.
        var vertices = new PositionColored[]
        {
          ConvertPosition.ToPositionColored(plane.Evaluate(new ParamUV(extent.IntervalU.Start, extent.IntervalV.Start)).Point, pointColor),
          ConvertPosition.ToPositionColored(plane.Evaluate(new ParamUV(extent.IntervalU.Start, extent.IntervalV.End)).Point, pointColor),
          ConvertPosition.ToPositionColored(plane.Evaluate(new ParamUV(extent.IntervalU.End, extent.IntervalV.Start)).Point, pointColor),
          ConvertPosition.ToPositionColored(plane.Evaluate(new ParamUV(extent.IntervalU.End, extent.IntervalV.End)).Point, pointColor)
        };
        var vertexBuffer = Gx.Device.DynamicPositionColored;
        // The four vertices go through the small dynamic buffer, which is locked for exactly four
        // entries and unlocked before it is bound.
        Gx.Device.DynamicSmall.Lock(4, vertexBuffer);
        vertexBuffer.Write(vertices);
        Gx.Device.DynamicSmall.Unlock();
        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, PositionColored.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

        Gx.Device.EndProgram();
        Gx.Device.SetProgram(savedProgram);
        Gx.Device.SetBlendState(savedBlend);
        Gx.Device.SetDepthState(savedState0);
      }
    }
    #endregion
    #region Cross sections
    /// <summary>
    /// Draws the design section, using the window's hatching setting, then the mesh sections.
    /// </summary>
    private void DrawPartCrossSections(RenderList list)
    {
      DrawBodyCrossSections
        (HostWindow.DesignSection, list,
         ((IHasSectionSiteReadOnly)HostWindow).ShowHatching, null);
      DrawMeshCrossSections(list);
    }
    private void DrawPartExplicitCrossSections(RenderList list)
    {
      if (HostWindow.BodySections.Length < 2) return;
      // Starts at index 1, so the first body section is never drawn here, and always draws
      // hatching.
      for (int i = 1; i < HostWindow.BodySections.Length; i++)
      {
        DrawBodyCrossSections(HostWindow.BodySections[i], list,
                              true, null);
      }
    }
    /// <summary>
    /// Runs a hatching pass, when asked, and then an outline pass through section.Draw; both skip
    /// sections excluded from hatching, and a thick-line session is opened only when there is no
    /// printer graphics.
    /// </summary>
    private void DrawBodyCrossSectionsList(Collections.Pair<RenderBodyItem, IBodySection>[] visibleBodySectionItems, bool showHatching, IBodySectionRenderingCurveExplicitProvider renderingProvider)
    {
      if (visibleBodySectionItems != null)
      {
        if (PrinterGraphics == null)
        {
          Gx.Device.BeginThickLine(false, IsClipping, false);
        }
        if (showHatching)
        {
          RenderPartItem part = null;
          bool transformed = false;
          for (int i = 0; i < visibleBodySectionItems.Length; i++)
          {
            IBodySection section = visibleBodySectionItems[i].Second;
            if (section.ExcludeBodyFromHatching) continue;
            RenderBodyItem item = visibleBodySectionItems[i].First;
            // Parts are compared by reference, so consecutive items of one part share one pushed
            // transform, while alternating parts push and pop each time.
            if (part != item.item)
            {
              if (transformed)
              {
                // Pending thick lines are flushed before every push or pop, so lines queued under
                // one transform are emitted before it changes.
                Gx.Device.FlushThickLine();
                PopTransform();
              }
              part = item.item;
              transformed = part.TransformIsIdentity == false;
              if (transformed)
              {
                Gx.Device.FlushThickLine();
                PushTransform();
                SetTransform(part.Transform);
              }
            }
            Color color = item.wireColor.Color;
            DrawBodySections(section, color, SelectionStyle.None);
          }
          // Pops the last part's transform after the loop so the transform stack is back to its
          // starting depth.
          if (transformed)
          {
            Gx.Device.FlushThickLine();
            PopTransform();
          }
        }

        for (int i = 0; i < visibleBodySectionItems.Length; i++)
        {
          IBodySection section = visibleBodySectionItems[i].Second;
          if (section.ExcludeBodyFromHatching) continue;
          Color color = visibleBodySectionItems[i].First.wireColor.Color;
          section.Draw(this, color, renderingProvider);
        }
        if (PrinterGraphics == null)
        {
          Gx.Device.EndThickLine();
        }
      }
    }

    /// <summary>
    /// Tries the body first, and if that fails and the body is an occurrence, tries again with its
    /// Original cast to IDesignBody; display holds whatever the last attempt returned.
    /// </summary>
    internal static bool TryGetBodySection(IDesignSection section, IDesignBody body, out IBodySection display)
    {
      if (!section.TryGetBodySection(body, out display))
      {
        var occurrence = body as IOccurrence;
        if (occurrence != null)
        {
          body = occurrence.Original as IDesignBody;
          if (section.TryGetBodySection(body, out display))
            return true;
        }
        return false;
      }
      return true;
    }
    /// <summary>
    /// Draws hatching twice with different flags, first at the solid alpha and then at the surface
    /// alpha; Color.FromArgb replaces only the alpha and keeps the RGB, so the second alpha does
    /// not compound on the first, and each alpha must lie in 0..255 or FromArgb throws.
    /// </summary>
    public void DrawBodySections(IBodySection display, Color color, SelectionStyle selectionStyle)
    {
      color = Color.FromArgb(display.SolidHatchLinesAlpha, color);
      display.DrawHatching(this, true, false, color, selectionStyle);
      color = Color.FromArgb(display.SurfaceHatchLinesAlpha, color);
      display.DrawHatching(this, false, true, color, selectionStyle);
    }
    /// <summary>
    /// Returns without changing device state when the section or its root part is null or no
    /// visible items are found; otherwise it sets blending and depth state 0 around the list
    /// drawing and restores both.
    /// </summary>
    protected void DrawBodyCrossSections
      (IDesignSection bodySections, RenderList renderList,
       bool showHatching, IBodySectionRenderingCurveExplicitProvider renderingProvider)
    {
      if ((bodySections == null) ||
          (bodySections.RootPart == null))
        return;
      Collections.Pair<RenderBodyItem, IBodySection>[] list =
        renderList.GetVisibleBodySectionItems(bodySections, CurrentRenderPasses);
      if (list == null || list.Length < 1) return;
      var savedBlend =
        Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
      var savedState =
        Gx.Device.SetDepthState(Device.DepthState0);
      DrawBodyCrossSectionsList(list, showHatching, renderingProvider);
      Gx.Device.SetBlendState(savedBlend);
      Gx.Device.SetDepthState(savedState);
    }
    #endregion

    /// <summary>
    /// For a plane other than the manager's section plane, or when no section is set, builds a
    /// temporary display, keeps its FitCurves reference and disposes it; otherwise it reads the
    /// cached display. Returns true exactly when curves is non-null.
    /// </summary>
    public bool TryGetMeshSectionCurves(IMesh mesh, IPlane plane, out ICollection<ITrimmedCurve> curves)
    {
      MeshSectionManager manager = HostWindow.MeshSectionManager;
      curves = null;
      // IsSet is tested first, so SectionPlane is read only when a section is set.
      if (!manager.IsSet || plane.CompareTo(manager.SectionPlane.Plane) != GeometryComparison.Same)
      {
        RenderList renderList = this.GetRenderList();
        MeshSectionDisplay meshSectionDisplay;
        if (manager.TryBuildMeshSectionDisplay(mesh, plane.Plane, renderList, out meshSectionDisplay))
        {
          curves = meshSectionDisplay.FitCurves;
          meshSectionDisplay.Dispose();
        }
      }
      else
      {
        MeshSectionDisplay meshSectionDisplay2;
        if (manager.TryGetMeshSectionDisplay(mesh, out meshSectionDisplay2))
        {
          curves = meshSectionDisplay2.FitCurves;
        }
      }
      return curves != null;
    }
    /// <summary>
    /// Builds a fresh render list for the given view and hands it to the manager only when
    /// sectioning is not deferred and a section is set.
    /// </summary>
    protected void CheckUpdateMeshSections(IAbstractView view)
    {
      MeshSectionManager meshSectionManager = HostWindow.MeshSectionManager;
      if (!HostWindow.DeferSection && meshSectionManager.IsSet)
      {
        RenderList renderList = view.GetRenderList(new RenderListBuildData(view, HostWindow));
        meshSectionManager.CheckUpdate(renderList);
      }
    }
    /// <summary>
    /// Gives the current render list to CheckUpdate before the cache is read, then draws each
    /// cached mesh section with thick lines under blend and depth state 0, restoring both
    /// afterwards.
    /// </summary>
    private void DrawMeshCrossSections(RenderList list)
    {
      MeshSectionManager meshSectionManager = HostWindow.MeshSectionManager;
      if (!HostWindow.DeferSection && meshSectionManager.IsSet)
      {
        meshSectionManager.CheckUpdate(list);
        if (meshSectionManager.meshSectionsCache.Length != 0)
        {
          var savedBlend =
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
          var savedState =
            Gx.Device.SetDepthState(Device.DepthState0);
          Gx.Device.BeginThickLine(false, IsClipping, false);
          Gx.Device.SetThickLineWeight(-3.0);
          Collections.Pair<RenderBodyItem, MeshSectionDisplay>[] array = meshSectionManager.meshSectionsCache;
          for (int i = 0; i < array.Length; i++)
          {
            Collections.Pair<RenderBodyItem, MeshSectionDisplay> pair = array[i];
            // Each outline uses the body's hue at lightness 0.15; near-grey colours keep their
            // saturation and only get hue 120, while others are set to saturation 0.875.
            ColorHls colorHls = (ColorHls)pair.First.bodyColor.Color;
            colorHls.Light = 0.15f;
            if (colorHls.Saturation < 0.0001)
            {
              colorHls.Hue = 120.0f;
            }
            else
            {
              colorHls.Saturation = 0.875f;
            }
            // Alpha is 100 in Outline section mode and fully opaque otherwise.
            Color baseColor = Color.FromArgb((HostWindow.SectionMode == SectionMode.Outline) ? 100 : 255, (Color)colorHls);
            pair.Second.Draw(baseColor);
          }
          Gx.Device.EndThickLine();
          Gx.Device.SetBlendState(savedBlend);
          Gx.Device.SetDepthState(savedState);
        }
      }
    }
  }
}
