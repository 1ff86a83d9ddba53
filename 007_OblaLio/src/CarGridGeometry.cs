/*
 * Holds a precomputed, read-only grid geometry: label runs with placement matrices, ellipses,
 * arrows, contour points and extents, all passed in once through the constructor. Queries pick
 * parts by side of the UV box. MinU and MaxU map to the horizontal arrays and MinV and MaxV map to
 * the vertical ones. The nullable suspendHorizontal decides whether the horizontal parts, the
 * vertical parts or both are offered. Every Try method first needs a display plane and reports
 * false without one. Null or empty arrays are skipped when the enumerators run.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public class CarGridGeometry : ExtensibleBase, ICarGridGeometry
    {
        private double interval;
        private IFrame presentationFrame;
        private IPlane displayPlane;
        /// <summary>
        /// Four label arrays, one per side; TryGetTextForSide returns the smaller horizontal one
        /// for MinU, the bigger horizontal one for MaxU, and the vertical pair likewise for MinV
        /// and MaxV.
        /// </summary>
        private Pair<IRegularTextRun, Matrix>[] smallerHorizontalGridText;
        private Pair<IRegularTextRun, Matrix>[] biggerHorizontalGridText;
        private Pair<IRegularTextRun, Matrix>[] smallerVerticalGridText;
        private Pair<IRegularTextRun, Matrix>[] biggerVerticalGridText;
        /// <summary>
        /// Corner points in order; TryGetSideLines joins consecutive corners, 0-1 for MaxU, 1-2 for
        /// MaxV, 2-3 for MinU and 3-0 for MinV, so at least four are needed.
        /// </summary>
        private Point3D[] fullContour;
        /// <summary>
        /// One point list per side, indexed 0 for MaxU, 1 for MaxV, 2 for MinU and 3 for MinV by
        /// TryGetSidePoints, which rejects fewer than four lists.
        /// </summary>
        private Point3D[][] pointsAlongContour;
        private BoxUV gridExtents;
        private Box boundingBox;
        private Point3D lowerLeftMostCrossingPoint;
        private IEllipse[] smallerHorizontalEllipses;
        private IEllipse[] biggerHorizontalEllipses;
        private IEllipse[] smallerVerticalEllipses;
        private IEllipse[] biggerVerticalEllipses;
        private LineSegment[] arrows;
        private Pair<IRegularTextRun, Matrix>[] arrowAxisNames;
        private int[] baselineIndexes;
        /// <summary>
        /// Null offers both directions; true suppresses the horizontal (MinU/MaxU) parts and false
        /// suppresses the vertical (MinV/MaxV) parts, as AllEllipses and TryGetSidePoints read it.
        /// </summary>
        private bool? suspendHorizontal;

        public int[] BaselineIndexes
        {
            get { return this.baselineIndexes; }
        }

        public bool IsUniDirectional
        {
            // Any set value, true or false, makes the grid uni-directional; only null means both
            // directions.
            get { return this.suspendHorizontal.HasValue; }
        }

        public Pair<IRegularTextRun, Matrix>[] ArrowWidgetText
        {
            get
            {
                // A null field is replaced by the shared empty array, whereas Arrows returns its
                // field as given, possibly null.
                if (this.arrowAxisNames == null)
                    return EmptyArray<Pair<IRegularTextRun, Matrix>>.Default;
                return this.arrowAxisNames;
            }
        }

        public LineSegment[] Arrows
        {
            get { return this.arrows; }
        }

        public IEnumerable<IEllipse> AllEllipses
        {
            get
            {
                // Example: with suspendHorizontal true this block is skipped and only vertical
                // ellipses follow; with null, the horizontal ellipses come first and the vertical
                // ones after them.
                if (!this.suspendHorizontal.HasValue || !this.suspendHorizontal.Value)
                {
                    if (this.smallerHorizontalEllipses != null && this.smallerHorizontalEllipses.Length != 0)
                    {
                        foreach (IEllipse seHe in this.smallerHorizontalEllipses)
                            yield return seHe;
                    }
                    if (this.biggerHorizontalEllipses != null && this.biggerHorizontalEllipses.Length != 0)
                    {
                        foreach (IEllipse beHe in this.biggerHorizontalEllipses)
                            yield return beHe;
                    }
                }
                if (!this.suspendHorizontal.HasValue || this.suspendHorizontal.Value)
                {
                    if (this.smallerVerticalEllipses != null && this.smallerVerticalEllipses.Length != 0)
                    {
                        foreach (IEllipse seVe in this.smallerVerticalEllipses)
                            yield return seVe;
                    }
                    if (this.biggerVerticalEllipses != null && this.biggerVerticalEllipses.Length != 0)
                    {
                        foreach (IEllipse beVe in this.biggerVerticalEllipses)
                            yield return beVe;
                    }
                }
            }
        }

        public CarGridGeometry(BoxUV gridExtents, double interval, IFrame presentationFrame, IPlane displayPlane, Pair<IRegularTextRun, Matrix>[] smallerHorizontalGridText, Pair<IRegularTextRun, Matrix>[] biggerHorizontalGridText, Pair<IRegularTextRun, Matrix>[] smallerVerticalGridText, Pair<IRegularTextRun, Matrix>[] biggerVerticalGridText, IEllipse[] smallerHorizontalEllipses, IEllipse[] biggerHorizontalEllipses, IEllipse[] smallerVerticalEllipses, IEllipse[] biggerVerticalEllipses, Point3D[] fullContour, Point3D[][] pointsAlongContour, Box boundingBox, Point3D lowerLeftMostCrossingPoint, LineSegment[] arrows, Pair<IRegularTextRun, Matrix>[] arrowAxisNames, bool? suspendHorizontal, int[] baselineIndexes)
        {
            // The caller's arrays are kept by reference, not copied, so later changes to them show
            // through every getter.
            this.baselineIndexes = baselineIndexes;
            this.arrows = arrows;
            this.interval = interval;
            this.presentationFrame = presentationFrame;
            this.displayPlane = displayPlane;
            this.smallerHorizontalGridText = smallerHorizontalGridText;
            this.biggerHorizontalGridText = biggerHorizontalGridText;
            this.smallerVerticalGridText = smallerVerticalGridText;
            this.biggerVerticalGridText = biggerVerticalGridText;
            this.fullContour = fullContour;
            this.pointsAlongContour = pointsAlongContour;
            this.gridExtents = gridExtents;
            this.boundingBox = boundingBox;
            this.lowerLeftMostCrossingPoint = lowerLeftMostCrossingPoint;
            this.smallerHorizontalEllipses = smallerHorizontalEllipses;
            this.biggerHorizontalEllipses = biggerHorizontalEllipses;
            this.smallerVerticalEllipses = smallerVerticalEllipses;
            this.biggerVerticalEllipses = biggerVerticalEllipses;
            this.arrowAxisNames = arrowAxisNames;
            this.suspendHorizontal = suspendHorizontal;
        }

        /// <summary>
        /// All fields keep their defaults, so presentationFrame is null and IsValid is false for an
        /// object built this way.
        /// </summary>
        protected CarGridGeometry(IHasXmlUnknownData other)
          : base(other)
        {
        }

        public Box BoundingBox
        {
            get { return this.boundingBox; }
        }

        public Point3D LowerLeftMostCrossingPoint
        {
            get { return this.lowerLeftMostCrossingPoint; }
        }

        public BoxUV GridExtents
        {
            get { return this.gridExtents; }
        }

        public IEnumerable<Pair<IRegularTextRun, Matrix>> GridLabelText
        {
            get
            {
                // Yields smaller then bigger horizontal labels, then smaller then bigger vertical
                // ones; unlike AllEllipses, this ignores suspendHorizontal.
                if (this.smallerHorizontalGridText != null && this.smallerHorizontalGridText.Length != 0)
                {
                    foreach (Pair<IRegularTextRun, Matrix> Shgt in this.smallerHorizontalGridText)
                        yield return Shgt;
                }
                if (this.biggerHorizontalGridText != null && this.biggerHorizontalGridText.Length != 0)
                {
                    foreach (Pair<IRegularTextRun, Matrix> Bhgt in this.biggerHorizontalGridText)
                        yield return Bhgt;
                }
                if (this.smallerVerticalGridText != null && this.smallerVerticalGridText.Length != 0)
                {
                    foreach (Pair<IRegularTextRun, Matrix> Sgvt in this.smallerVerticalGridText)
                        yield return Sgvt;
                }
                if (this.biggerVerticalGridText != null && this.biggerVerticalGridText.Length != 0)
                {
                    foreach (Pair<IRegularTextRun, Matrix> bgvt in this.biggerVerticalGridText)
                        yield return bgvt;
                }
            }
        }

        public bool TryGetTextForSide(LocationUV location, out Pair<IRegularTextRun, Matrix>[] text)
        {
            text = null;
            // Without a display plane no side has text, even when the label arrays are filled.
            if (this.displayPlane == null)
                return false;
            switch (location)
            {
                case LocationUV.MaxU:
                    text = this.biggerHorizontalGridText;
                    break;
                case LocationUV.MinU:
                    text = this.smallerHorizontalGridText;
                    break;
                case LocationUV.MinV:
                    text = this.smallerVerticalGridText;
                    break;
                case LocationUV.MaxV:
                    text = this.biggerVerticalGridText;
                    break;
            }
            // An empty array is still placed in text but gives false; a location outside the four
            // cases leaves text null.
            return text != null && text.Length != 0;
        }

        public bool TryGetSidePoints(bool ignoreUniDirection, LocationUV location, out Point3D[] sideLines)
        {
            sideLines = EmptyArray<Point3D>.Default;
            // On this early exit the out value keeps the empty default array rather than null.
            if (this.displayPlane == null || this.pointsAlongContour == null || this.pointsAlongContour.Length < 4)
                return false;
            switch (location)
            {
                case LocationUV.MaxU:
                    // ignoreUniDirection bypasses suppression; otherwise, suspendHorizontal true
                    // leaves the empty default array in place for MaxU and MinU.
                    if (ignoreUniDirection || !this.suspendHorizontal.HasValue || !this.suspendHorizontal.Value)
                    {
                        sideLines = this.pointsAlongContour[0];
                        break;
                    }
                    break;
                case LocationUV.MinU:
                    if (ignoreUniDirection || !this.suspendHorizontal.HasValue || !this.suspendHorizontal.Value)
                    {
                        sideLines = this.pointsAlongContour[2];
                        break;
                    }
                    break;
                case LocationUV.MinV:
                    // The V sides are suppressed instead, only when suspendHorizontal is false.
                    if (ignoreUniDirection || !this.suspendHorizontal.HasValue || this.suspendHorizontal.Value)
                    {
                        sideLines = this.pointsAlongContour[3];
                        break;
                    }
                    break;
                case LocationUV.MaxV:
                    if (ignoreUniDirection || !this.suspendHorizontal.HasValue || this.suspendHorizontal.Value)
                    {
                        sideLines = this.pointsAlongContour[1];
                        break;
                    }
                    break;
            }
            // The result tests only for null, so a null entry inside pointsAlongContour also
            // yields false.
            return sideLines != null;
        }

        public bool TryGetSideLines(LocationUV location, out Point3D[] sideLines)
        {
            sideLines = null;
            if (this.displayPlane == null || this.fullContour == null || this.fullContour.Length < 4)
                return false;
            // Each case builds a fresh two-point array, so callers may change it without touching
            // fullContour.
            switch (location)
            {
                case LocationUV.MaxU:
                    sideLines = new Point3D[2]
                    {
            this.fullContour[0],
            this.fullContour[1]
                    };
                    break;
                case LocationUV.MinU:
                    sideLines = new Point3D[2]
          {
            this.fullContour[2],
            this.fullContour[3]
          };
                    break;
                case LocationUV.MinV:
                    sideLines = new Point3D[2]
                    {
            this.fullContour[0],
            this.fullContour[3]
                    };
                    break;
                case LocationUV.MaxV:
                    sideLines = new Point3D[2]
                    {
            this.fullContour[1],
            this.fullContour[2]
                    };
                    break;
            }
            // A location outside the four cases leaves sideLines null and returns false.
            return sideLines != null;
        }

        public Point3D[] FullContour
        {
            get { return this.fullContour; }
        }

        public bool IsValid
        {
            get
            {
                // Interval, ellipses and labels are not checked, so a geometry with zero interval
                // and no labels still counts as valid.
                return this.presentationFrame != null && this.displayPlane != null && this.fullContour != null && !this.gridExtents.IsEmpty;
            }
        }

        public double Interval
        {
            get { return this.interval; }
        }

        public IFrame PresentationFrame
        {
            get { return this.presentationFrame; }
        }

        public IPlane DisplayPlane
        {
            get { return this.displayPlane; }
        }

        public bool Equals(ICarGridGeometry other)
        {
            if (this.IsValid)
                return false;
            if (other is InvalidCarGridGeometry)
                return true;
            if (other == null)
                return false;
            if (other.IsValid)
                return false;
            return true;
        }
    }
}
