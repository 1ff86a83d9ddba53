/*
 * Draws the curves of body section cuts and hatch lines, on the DirectX device or, when the scene
 * has printer graphics, through GDI+. The cached polylines for a section curve come from a
 * CurveRenderingDictionary and are drawn either with a custom line pen or as thick polylines.
 * Hatch lines go to annotation drawing when a selection style applies; otherwise they are drawn as
 * weighted segments, thin device lines or projected printer lines. Whenever round caps are
 * switched on for the device, the earlier setting is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Section;
using Vector3 = DxWrapper.Vector3;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Read-only view over a collection of section cuts that yields each cut's Geometry curve
    /// instead of the cut itself.
    /// </summary>
    internal sealed class SectionCutToTrimmedCurveConvertingCollection : ReadOnlyCollection<ITrimmedCurve>
    {
        private readonly ICollection<SectionCut> cuts;

        public SectionCutToTrimmedCurveConvertingCollection(ICollection<SectionCut> cuts)
        {
            // A null input becomes an empty collection, so Count and enumeration never meet a null
            // reference.
            this.cuts = cuts ?? EmptyCollection<SectionCut>.Default;
        }

        /// <summary>
        /// Enumeration is lazy and walks the wrapped collection each time, so it sees whatever that
        /// collection holds when it is iterated.
        /// </summary>
        public sealed override IEnumerator<ITrimmedCurve> GetEnumerator()
        {
            foreach (SectionCut cut in cuts)
            {
                yield return cut.Geometry;
            }
        }

        public sealed override int Count => cuts.Count;
    }

    public static class BodySectionDisplayHelper
    {

        /// <summary>
        /// Fetches the cached, transformed rendering of the curve for this line style and weight
        /// and draws every polyline in it. Nothing is drawn when the fetch throws, returns null or
        /// returns no groups. With a custom line, each polyline is converted to DirectX vectors and
        /// drawn while a pen built from lineWeight is active. Otherwise each polyline goes to
        /// DrawThickPolyLine.
        /// </summary>
        public static void DrawSectionCurveWithLineWeight(ICustomLine customLine, CurveRenderingDictionary renderingDict, ITrimmedCurve masterTrimCurve, LineStyleId lineStyleId, bool useLineWeight, double lineWeight, double currentThinWeight, double currentThickWeight, Color color, SelectionStyle selectionStyle)
        {
            ICollection<ICollection<Point3D[]>> polyLines = null;
            // Any exception from building the rendering is swallowed and treated like a null
            // result, so a curve that fails to render is simply skipped.
            try
            {
                polyLines = renderingDict.GetPolylineRendering(Direction.DirZ, lineStyleId, masterTrimCurve, useLineWeight, lineWeight);
            }
            catch (Exception)
            {
                polyLines = null;
            }
            if (polyLines == null)
            {
                return;
            }
            // A jagged array is walked with array types and Length; any other collection takes the
            // interface branch below, which draws in the same way.
            if (polyLines is Point3D[][][] anArrayPolyline)
            {
                if (anArrayPolyline.Length < 1)
                {
                    return;
                }
                if (customLine != null)
                {
                    using (var pen = new CustomLine.Pen(customLine, (float)lineWeight, -1, 1f, false))
                    {
                        foreach (Point3D[][] anPolyline in anArrayPolyline)
                        {
                            foreach (Point3D[] aPoint3DArray in anPolyline)
                            {
                                customLine.Draw(ConvertPosition.ArrayToDirectX(aPoint3DArray), color);
                            }
                        }
                    }
                }
                else
                {
                    double lineWeight2 = 0.0;
                    bool useRoundCap = false;
                    // Without line weight the device receives thickness 0.0 whatever lineWeight
                    // holds; for example, useLineWeight false with lineWeight 0.5 still draws at
                    // 0.0.
                    if (useLineWeight)
                    {
                        lineWeight2 = lineWeight;
                        // The value returned when round caps are enabled is handed back in the
                        // finally block, so the device setting is restored even if drawing throws.
                        useRoundCap = DxWrapper.Gx.Device.SetThickLineRoundCap(true);
                    }
                    try
                    {
                        foreach (Point3D[][] aPoint3DArrayArray in anArrayPolyline)
                        {
                            foreach (Point3D[] aPoint3DArray2 in aPoint3DArrayArray)
                            {
                                DxWrapper.Gx.Device.DrawThickPolyLine(aPoint3DArray2, lineWeight2, color);
                            }
                        }
                    }
                    finally
                    {
                        if (useLineWeight)
                        {
                            DxWrapper.Gx.Device.SetThickLineRoundCap(useRoundCap);
                        }
                    }
                }
            }
            else
            {
                if (polyLines.Count < 1)
                {
                    return;
                }
                if (customLine != null)
                {
                    using (var pen = new CustomLine.Pen(customLine, (float)lineWeight, -1, 1f, false))
                    {
                        foreach (ICollection<Point3D[]> aList3dArray in polyLines)
                        {
                            foreach (Point3D[] aPoint3DArray3 in aList3dArray)
                            {
                                customLine.Draw(ConvertPosition.ArrayToDirectX(aPoint3DArray3), color);
                            }
                        }
                        // Returning here keeps the device drawing below from running a second time
                        // after the custom line has drawn everything.
                        return;
                    }
                }
                double lineWeight3 = 0.0;
                bool useRoundCap2 = false;
                if (useLineWeight)
                {
                    lineWeight3 = lineWeight;
                    useRoundCap2 = DxWrapper.Gx.Device.SetThickLineRoundCap(true);
                }
                try
                {
                    foreach (ICollection<Point3D[]> aList3dArray2 in polyLines)
                    {
                        foreach (Point3D[] aPoint3DArray4 in aList3dArray2)
                        {
                            DxWrapper.Gx.Device.DrawThickPolyLine(aPoint3DArray4, lineWeight3, color);
                        }
                    }
                }
                finally
                {
                    if (useLineWeight)
                    {
                        DxWrapper.Gx.Device.SetThickLineRoundCap(useRoundCap2);
                    }
                }
            }
        }

        /// <summary>
        /// Packs every hatch line into a two-point segment inside a single group. For example,
        /// three hatch lines give one group of three start/end arrays, and an empty input gives one
        /// empty group.
        /// </summary>
        private static IEnumerable<ICollection<Point3D[]>> GetLineChainEnumerator(ICollection<HatchLine> hatchLines)
        {
            List<Point3D[]> temp = new List<Point3D[]>();
            foreach (var aHatchLine in hatchLines)
            {
                temp.Add(new Point3D[] {aHatchLine.Start, aHatchLine.End});
            }

            return new Point3D[][][] {temp.ToArray()};
        }

        public static void DrawHatchLines(GraphicsScene view, ICollection<HatchLine> hatchLines, Direction? dirZPtr,
            ColorHls colorHls, SelectionStyle style, bool enableLineWeight, double lineWeightInViewSpace, double modelToViewScale, double defaultThinLineWeight, double defaultThickLineWeight, LineStyleId id)
        {
            // Without a style, or with an empty one, the plain overload draws the lines in the
            // colour converted from HLS.
            if (style == null || style.IsEmpty)
            {
                DrawHatchLines(view, hatchLines, (Color)colorHls, enableLineWeight, lineWeightInViewSpace, modelToViewScale);
            }
            else
            {
                // The thin and thick weights passed here are the same value: the view-space weight
                // divided by the model-to-view scale.
                view.DrawAnnotationLines(
                    id,
                    GetLineChainEnumerator(hatchLines),
                    false,
                    enableLineWeight,
                    lineWeightInViewSpace / modelToViewScale,
                    lineWeightInViewSpace / modelToViewScale,
                    colorHls.Color,
                    style);
            }
        }

        /// <summary>
        /// Draws each hatch line as a single segment. Nothing happens when the scene or the lines
        /// are null, or when there are no lines.
        /// </summary>
        public static void DrawHatchLines(GraphicsScene scene, ICollection<HatchLine> hatchLines, Color color, bool enableLineWeight, double lineWeightInViewSpace, double modelToViewScale)
        {
            if (scene == null || hatchLines == null)
            {
                return;
            }

            if (hatchLines.Count == 0)
            {
                return;
            }

            // Converts the weight into model units. For example, a view weight of 2.0 at scale 4
            // gives 0.5; a scale equal to zero within Accuracy keeps 2.0 and avoids dividing by
            // zero.
            double thickness = (Accuracy.EqualDoubles(modelToViewScale, 0.0) ? lineWeightInViewSpace : (lineWeightInViewSpace / modelToViewScale));
            // With no printer graphics the lines are drawn on the device; the GDI+ path below is
            // used only when printing.
            if (scene.PrinterGraphics == null)
            {
                // Weighted lines are sent together as one group of start/end pairs to
                // DrawLinesWithWeight, using the same thickness for both weights.
                if (enableLineWeight)
                {
                    var pointPair = new List<Point3D[]>();
                    foreach (var aHatchLine in hatchLines)
                    {
                        pointPair.Add(new Point3D[] { aHatchLine.Start, aHatchLine.End });
                    }

                    var lines = new List<ICollection<Point3D[]>>();
                    lines.Add(pointPair);
                    scene.DrawLinesWithWeight(lines, false, false, (float)thickness, (float)thickness, 1f, color, true);
                    return;
                }

                // Without line weight, each line is drawn with thickness 0.0.
                foreach (var aHatchLine in hatchLines)
                {
                    Gx.Device.DrawThickLine(aHatchLine.Start, aHatchLine.End, 0.0, color);
                }

                return;
            }

            // The scene turns the model-unit thickness into the pen width.
            float penWidth = scene.GetPenWidth(thickness);
            // FromArgb(255, color) forces full opacity whatever alpha the colour carries.
            using (Pen pen = new Pen(System.Drawing.Color.FromArgb(255, color), penWidth))
            {
                // Round caps are set on both ends of the pen before any line is drawn.
                pen.StartCap = pen.EndCap = LineCap.Round;
                PointF[] array = new PointF[2];
                foreach (var aHatchLine in hatchLines)
                {
                    Point3D start = aHatchLine.Start;
                    Point3D end = aHatchLine.End;
                    // Project is applied to the local start and end points, and their X and Y then
                    // serve as printer coordinates; the two-element PointF array is refilled for
                    // every line.
                    scene.Project(ref start);
                    scene.Project(ref end);
                    array[0] = new PointF((float)start.X, (float)start.Y);
                    array[1] = new PointF((float)end.X, (float)end.Y);
                    scene.PrinterGraphics.DrawLines(pen, array);
                }
            }
        }

        /// <summary>
        /// Returns the supplied direction if there is one; otherwise it takes the Z direction of
        /// the scene's inverse world transform.
        /// </summary>
        private static Direction GetDirZ(Direction? dirZPtr, GraphicsScene scene)
        {
            if (dirZPtr.HasValue)
            {
                return dirZPtr.Value;
            }

            return scene.TransformWorldInverse.DirZ;
        }
    }

}
