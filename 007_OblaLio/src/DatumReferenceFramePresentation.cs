/*
 * Builds the on-screen axis triad for a datum reference frame: a line from the frame origin along
 * each axis, a filled arrow head at each tip, and X, Y and Z text labels. The static setup method
 * assigns the private factory and the default-font lookup to DatumReferenceFrame's delegates. The
 * factory sizes the axes from the bounding box of the bodies behind the frame's alive datum
 * features. It takes arrow size, colour and font from detail settings when the frame is an
 * evaluation, and passes the results to the constructor. An instance only holds those results and
 * exposes them through read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DatumReferenceFramePresentation : IDatumReferenceFramePresentationExt
    {
        private readonly IDatumReferenceFrame datumReferenceFrame;
        private readonly double axisLength;
        private readonly Point3D[] arrowHeadsPoints;
        private readonly Point3D[][][] lineChains;
        private readonly List<ArrowHeadDisplay> arrowHeads;
        private readonly List<IText> labels;
        /// <summary>
        /// Placeholder with a zero axis length and null point, line, arrow and label collections;
        /// only the frame argument is checked, so these nulls are accepted.
        /// </summary>
        public static DatumReferenceFramePresentation Empty = new DatumReferenceFramePresentation(
            EmptyDatumReferenceFrame.DatumReferenceFrame, 
            0, 
            null, 
            null, 
            null, 
            null);

        /// <summary>
        /// Points the two static hooks on DatumReferenceFrame at this class's private factory and
        /// default-font lookup; until this runs, those hooks don't refer to these methods.
        /// </summary>
        public static void SetDatumReferenceFramePresentationDelegates()
        {
            DatumReferenceFrame.MakeDatumReferenceFramePresentation = MakeDatumReferenceFramePresentation;
            DatumReferenceFrame.GetDefaultFontName = GetDefaultFontName;
        }

        /// <summary>
        /// Stores the prebuilt pieces as given: only the frame is checked for null, and the arrays
        /// and lists are kept as the same references the caller passed.
        /// </summary>
        public DatumReferenceFramePresentation(IDatumReferenceFrame datumReferenceFrame, double axisLength, Point3D[] arrowHeadsPoints, Point3D[][][] lineChains, List<ArrowHeadDisplay> arrowHeads, List<IText> labels)
        {
            Argument.IsNotNull(nameof(datumReferenceFrame), datumReferenceFrame);

            this.datumReferenceFrame = datumReferenceFrame;

            this.axisLength = axisLength;
            this.arrowHeadsPoints = arrowHeadsPoints;
            this.lineChains = lineChains;
            this.arrowHeads = arrowHeads;
            this.labels = labels;
        }

        public double AxisLength { get { return this.axisLength; } }
        public Point3D[] ArrowHeadsPoints { get { return this.arrowHeadsPoints; } }
        public Point3D[][][] LineChains { get { return this.lineChains; } }
        public List<ArrowHeadDisplay> ArrowHeads { get { return this.arrowHeads; } }
        public List<IText> Labels { get { return this.labels; } }

        /// <summary>
        /// Returns null when the frame origin is unset. Otherwise it lays out one two-point line
        /// per axis, from the origin to origin plus axisLength times that axis direction, all
        /// inside a single outer group of lineChains.
        /// </summary>
        private static IDatumReferenceFramePresentation MakeDatumReferenceFramePresentation(IDatumReferenceFrame datumReferenceFrame)
        {
            if (!datumReferenceFrame.Origin.IsSet)
                return null;

            // The box is united over the Primary, Secondary and Tertiary sets, each body's box
            // taken under the identity matrix. A whole set is skipped when it is empty or its
            // first feature is not alive, and dead features inside a kept set are skipped one by
            // one.
            Box b = Box.Empty;
            int featureControlFrameSymbolFrameworksIndex = -1;
            foreach (var datumFeatures in new[] { datumReferenceFrame.Primary, datumReferenceFrame.Secondary, datumReferenceFrame.Tertiary })
            {
                featureControlFrameSymbolFrameworksIndex++;
                if (datumFeatures.Count() == 0 || !datumFeatures.First().IsAlive())
                    continue;

                foreach (IDatumFeature df in datumFeatures)
                {
                    if (!df.IsAlive())
                        continue;

                    foreach (INominalBody nb in df.Parent.Bodies)
                    {
                        b = Box.Unite(b, nb.GetBoundingBox(Matrix.Identity));
                    }
                }
            }
            IDatumReferenceFrameEval eval = datumReferenceFrame as IDatumReferenceFrameEval;
            // Fallback arrow size and font when the frame is not an IDatumReferenceFrameEval; in
            // that case colour stays null.
            double length = 0.0025; // 0.0025m
            double width = 0.0006; // 0.0006m
            Color? color = null;
            String fontName = DatumReferenceFrame.GetDefaultFontName();
            if (eval != null)
            {
                var detailSettings = DetailSettingsHelper.GetSettings(eval);
                // Settings are divided by the parent's SettingsScale, e.g. LeaderArrowLength 0.005
                // with SettingsScale 2 gives a length of 0.0025.
                double scale = 1.0 / ((IHasScaledDetailSettings)eval.Parent).SettingsScale;
                length = detailSettings.LeaderArrowLength * scale;
                width = detailSettings.LeaderArrowWidth * scale;
                color = ((IHasMasterColor)eval).MasterOverrideColor;
                fontName = ((IHasFontName)eval).FontName;
            }
            Vector size = b.Size;
            double min = Math.Min(Math.Min(size.X, size.Y), size.Z);
            double max = b.MaxEdgeLength;
            double axisLength = datumReferenceFrame.AxisLength;
            // A zero axis length means the length is sized from the box. It starts at 1.5 times
            // the smallest side and shrinks when the box is not much longer than it is thin. With
            // min 10: max 15 gives 5 (max/3), max 25 gives 5 (min*.5), max 35 gives 7.5 (min*.75),
            // and max 50 keeps 15.
            if (Accuracy.LengthIsZero(axisLength))
            {
                axisLength = 1.5 * min;
                if (2 * min > max)
                    axisLength = max / 3;
                else if (3 * min > max)
                    axisLength = min * .5;
                else if (4 * min > max)
                    axisLength = min * .75;
            }

            Direction dirX = datumReferenceFrame.DirX;
            Direction dirY = datumReferenceFrame.DirY;
            Direction dirZ = datumReferenceFrame.DirZ;
            // Fills missing axes in order: Z defaults to world Z, X is taken perpendicular to Z,
            // and Y is Z cross X, so Y depends on both being set first.
            if (dirZ.IsZero)
                dirZ = Direction.DirZ;
            if (dirX.IsZero && dirZ.IsZero == false)
                dirX = dirZ.ArbitraryPerpendicular;
            if (dirY.IsZero && dirX.IsZero == false && dirZ.IsZero == false)
                dirY = Vector.Cross(dirZ, dirX).Direction;
            Point3D[] arrowHeadsPoints = new Point3D[] { datumReferenceFrame.Origin + axisLength * dirX, datumReferenceFrame.Origin + axisLength * dirY, datumReferenceFrame.Origin + axisLength * dirZ };
            Point3D[][][] lineChains = new Point3D[][][]{
                new Point3D[][]
                {
                    new Point3D[]{datumReferenceFrame.Origin, arrowHeadsPoints[0]},
                    new Point3D[]{datumReferenceFrame.Origin, arrowHeadsPoints[1]},
                    new Point3D[]{datumReferenceFrame.Origin, arrowHeadsPoints[2]}
                }
            };
            List<ArrowHeadDisplay> arrowHeads = new List<ArrowHeadDisplay>();
            // Each arrow head is placed at an axis tip and given the negated axis direction,
            // together with the length and width chosen above.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowHeadsPoints[0], -dirX, length, width, 0, LeaderTerminatorFillStyle.Filled, LeaderTerminatorShape.Arrow);
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowHeadsPoints[1], -dirY, length, width, 0, LeaderTerminatorFillStyle.Filled, LeaderTerminatorShape.Arrow);
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arrowHeadsPoints[2], -dirZ, length, width, 0, LeaderTerminatorFillStyle.Filled, LeaderTerminatorShape.Arrow);
            // The three labels are in X, Y, Z order, matching arrowHeadsPoints. Every label uses
            // the first arrow head's length as its font size, so the text follows the arrow size.
            List<IText> labels = new List<IText>();
            labels.Add(Text.MakeText());
            labels.Add(Text.MakeText());
            labels.Add(Text.MakeText());
            labels[0].InsertText(1, "X");
            labels[0].SetFontProperties(new FontProperties() { FontName = fontName, FontSize = arrowHeads[0].Length, Color = color });
            labels[1].InsertText(1, "Y");
            labels[1].SetFontProperties(new FontProperties() { FontName = fontName, FontSize = arrowHeads[0].Length, Color = color });
            labels[2].InsertText(1, "Z");
            labels[2].SetFontProperties(new FontProperties() { FontName = fontName, FontSize = arrowHeads[0].Length, Color = color });
            return new DatumReferenceFramePresentation(datumReferenceFrame, axisLength, arrowHeadsPoints, lineChains, arrowHeads, labels);
        }

        private static String GetDefaultFontName()
        {
            // The default font comes from the library-wide default paragraph text properties.
            return TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontName;
        }
    }
}
