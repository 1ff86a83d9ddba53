/*
 * Builds the drawable frame geometry of a feature control frame symbol from handles created once
 * in the constructor. There is one handle for the geometric characteristic cell, one for the
 * tolerance value, one for each datum feature across all datum references, and one row handle per
 * feature-relating tolerance zone framework. Width, Height, GetBoundingBox and LinesCollection
 * compute lazily on first read and cache the result in a field that nothing resets, so this
 * instance never reflects later changes. LinesCollection combines the scaled Width and Height with
 * the handles' local origins and widths and maps every point through TransformToModel.
 */
#pragma warning disable 1591  // Ignore "Missing XML comment for publicly visible type or member"

using System.Collections.Generic;

using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public class FeatureControlFrameSymbolPresentation :
        IFeatureControlFrameSymbolPresentation
    {
        #region Fields

        private readonly IFeatureControlFrameSymbol featureControlFrameSymbol;

        private IGeometricCharacteristicSymbolHandle geometricCharacteristicSymbolHandle;
        private IToleranceValueHandle toleranceValueHandle;
        /// <summary>
        /// Flattened in datum-system order across all datum references. LinesCollection uses
        /// IndexInDatumReference 0 to detect where each reference's compartment begins.
        /// </summary>
        private IDatumFeatureWithModifierHandle[] datumFeatureWithModifierHandles;
        private List<IFeatureRelatingToleranceZoneFrameworkHandle> featureRelatingToleranceZoneFrameworkHandles;
        /// <summary>
        /// Stays null when the symbol has no feature control frame.
        /// </summary>
        private IFeatureControlFrameSymbolTextHandle text;

        /// <summary>
        /// A single-element array holding all line strips; null until LinesCollection first runs.
        /// </summary>
        private List<Point3D[]>[] frameLines;

        private Box? boundingBox;

        private double? width;
        private double? height;

        #endregion

        #region Constructors

        public FeatureControlFrameSymbolPresentation(IFeatureControlFrameSymbol featureControlFrameSymbol)
        {
            Argument.IsNotNull("featureControlFrameSymbol", featureControlFrameSymbol);
            this.featureControlFrameSymbol = featureControlFrameSymbol;
            this.geometricCharacteristicSymbolHandle = new GeometricCharacteristicSymbolHandle(featureControlFrameSymbol);
            // Without a frame, the symbol gets an invalid tolerance value, no datum handles, no
            // framework rows and no text handle.
            IFeatureControlFrame featureControlFrame = featureControlFrameSymbol.FeatureControlFrame;
            if (featureControlFrame == null)
            {
                this.toleranceValueHandle = new ToleranceValueHandle(featureControlFrameSymbol, ToleranceValue.Invalid);
                this.datumFeatureWithModifierHandles = new IDatumFeatureWithModifierHandle[] { };
                this.featureRelatingToleranceZoneFrameworkHandles = new List<IFeatureRelatingToleranceZoneFrameworkHandle>();
            }
            else
            {
                this.toleranceValueHandle = new ToleranceValueHandle(featureControlFrameSymbol, featureControlFrame.ToleranceValue);
                // DatumSystem is used without a null check whenever a frame exists.
                IDatumSystem datumSystem = featureControlFrame.DatumSystem;
                List<IDatumFeatureWithModifier> datumFeaturesWithModifiers = new List<IDatumFeatureWithModifier>();
                foreach (IDatumReference datumReference in datumSystem.DatumReferences)
                {
                    // Each datum reference is enumerated as its own sequence of datum features
                    // with modifiers, so AddRange appends them in order.
                    datumFeaturesWithModifiers.AddRange(datumReference);
                }
                this.datumFeatureWithModifierHandles = new IDatumFeatureWithModifierHandle[datumFeaturesWithModifiers.Count];
                for (int i = 0; i < datumFeaturesWithModifiers.Count; i++)
                {
                    this.datumFeatureWithModifierHandles[i] = new DatumFeatureWithModifierHandle(featureControlFrameSymbol, datumFeaturesWithModifiers[i]);
                }
                this.featureRelatingToleranceZoneFrameworkHandles = new List<IFeatureRelatingToleranceZoneFrameworkHandle>();
                foreach (IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework in featureControlFrame.FeatureRelatingToleranceZoneFrameworks)
                {
                    this.featureRelatingToleranceZoneFrameworkHandles.Add(new FeatureRelatingToleranceZoneFrameworkHandle(featureControlFrameSymbol, featureRelatingToleranceZoneFramework));
                }
                this.text = new FeatureControlFrameSymbolTextHandle(featureControlFrameSymbol);
            }
        }

        #endregion

        #region IFeatureControlFrameSymbolPresentation Members

        public IFeatureControlFrameSymbol FeatureControlFrameSymbol
        {
            get
            {
                return this.featureControlFrameSymbol;
            }
        }

        public ICollection<ICollection<Point3D[]>> LinesCollection
        {
            get
            {
                // Computed once; every point is built in the symbol's local coordinates and then
                // transformed to model space.
                if (this.frameLines == null)
                {
                    List<Point3D[]> lastLines = new List<Point3D[]>();

                    Matrix transform = this.featureControlFrameSymbol.TransformToModel;
                    double modelScale = this.featureControlFrameSymbol.TransformFromModelScale;

                    // Height and Width already include TransformToModelScale, so they are
                    // multiplied here by TransformFromModelScale before TransformToModel is
                    // applied. p0 is the top-left corner and p1 the top-right corner of the whole
                    // frame.
                    Point3D p0 = this.geometricCharacteristicSymbolHandle.Origin + modelScale * this.Height * Direction.DirY;
                    Point3D p1 = p0 + modelScale * this.Width * Direction.DirX;
                    Point3D[] line0 = new Point3D[] { transform * p0, transform * p1 };
                    lastLines.Add(line0);

                    Point3D p00 = this.geometricCharacteristicSymbolHandle.Origin;
                    Point3D p01 = p00 + this.geometricCharacteristicSymbolHandle.Width * Direction.DirX;

                    Point3D p10 = p0 + this.geometricCharacteristicSymbolHandle.Width * Direction.DirX;
                    // A polyline from the top-left down to the origin, along the bottom of the
                    // characteristic cell, then up its right side to the top edge.
                    Point3D[] line1 = new Point3D[] { transform * p0, transform * p00, transform * p01, transform * p10 };
                    lastLines.Add(line1);

                    // Every row, including the framework rows, uses the main tolerance cell's
                    // width for its tolerance compartment.
                    double toleranceZoneWidth = this.toleranceValueHandle.Width;
                    // Index -1 draws the main tolerance row, and indices 0 and up draw one row per
                    // framework handle. This assignment compiles because the framework handle
                    // interface derives from IToleranceValueHandle.
                    for (int i = -1; i < this.featureRelatingToleranceZoneFrameworkHandles.Count; i++)
                    {
                        IToleranceValueHandle handle = i < 0 ? this.toleranceValueHandle : this.featureRelatingToleranceZoneFrameworkHandles[i];

                        Point3D origin = handle.Origin;
                        Point3D t0t = origin + toleranceZoneWidth * Direction.DirX;
                        Point3D p2 = p10 + toleranceZoneWidth * Direction.DirX;
                        // Bottom of this row's tolerance compartment, then a vertical line up to
                        // the frame's top edge at p2, which is the same point for every row.
                        Point3D[] line2 = new Point3D[] { transform * origin, transform * t0t, transform * p2 };
                        lastLines.Add(line2);

                        Point3D prevP01 = t0t;
                        Point3D prevP10 = p2;
                        // -1 means no datum compartment has started yet in this row.
                        double prevWidth = -1;
                        foreach (IDatumFeatureWithModifierHandle datum in this.datumFeatureWithModifierHandles)
                        {
                            // A datum with IndexInDatumReference 0 starts a new compartment, and
                            // the pending one is drawn first. Features with other indices widen
                            // the pending compartment instead. For widths 2, 1 and 4 with indices
                            // 0, 1 and 0, the compartments drawn are 3 and 4 wide.
                            if (datum.IndexInDatumReference == 0)
                            {
                                if (i > -1)
                                {
                                    IFeatureRelatingToleranceZoneFrameworkHandle zoneFrameworkHandle = handle as IFeatureRelatingToleranceZoneFrameworkHandle;
                                    // Framework rows repeat only the first RepeatedDatumReferences
                                    // datum references. With a value of 1, the reference at system
                                    // index 1 stops the loop. With 0, nothing is drawn, because
                                    // the first reference already breaks while prevWidth is still
                                    // -1.
                                    if (datum.IndexInDatumSystem > (zoneFrameworkHandle.FeatureRelatingToleranceZoneFramework.RepeatedDatumReferences - 1))
                                    {
                                        break;
                                    }
                                }
                                if (prevWidth > -1)
                                {
                                    Point3D nextP01 = prevP01 + prevWidth * Direction.DirX;
                                    prevP10 = prevP10 + prevWidth * Direction.DirX;
                                    // Bottom of the compartment, then its right divider up to the
                                    // top edge; both end points advance by the compartment width.
                                    Point3D[] line = new Point3D[] { transform * prevP01, transform * nextP01, transform * prevP10 };
                                    lastLines.Add(line);
                                    prevP01 = nextP01;
                                }
                                prevWidth = datum.Width;
                            }
                            else
                            {
                                prevWidth = prevWidth + datum.Width;
                            }
                        }
                        // Draws the last pending compartment, which the loop leaves unflushed,
                        // including one cut short by the break.
                        if (prevWidth > -1)
                        {
                            Point3D nextP01 = prevP01 + prevWidth * Direction.DirX;
                            prevP10 = prevP10 + prevWidth * Direction.DirX;
                            Point3D[] line = { transform * prevP01, transform * nextP01, transform * prevP10 };
                            lastLines.Add(line);
                        }
                    }
                    // Copies the strips into a new list inside a one-element array and caches it;
                    // later reads return this same array.
                    this.frameLines = new List<Point3D[]>[] { new List<Point3D[]>(lastLines) };
                }
                return this.frameLines;
            }
        }

        public Box GetBoundingBox
        {
            get
            {
                if (!this.boundingBox.HasValue)
                {
                    Point3D p00 = this.geometricCharacteristicSymbolHandle.Origin;
                    // Sums the widths of the characteristic cell, the tolerance cell and every
                    // datum feature in local units. The box height is the characteristic cell's
                    // height only.
                    double width = this.geometricCharacteristicSymbolHandle.Width + this.toleranceValueHandle.Width;
                    foreach (IDatumFeatureWithModifierHandle datum in this.datumFeatureWithModifierHandles)
                    {
                        width = width + datum.Width;
                    }
                    double height = this.geometricCharacteristicSymbolHandle.Height;
                    Point3D p10 = p00 + width * Direction.DirX + height * Direction.DirY;
                    // The corners are built in local coordinates and the box is then transformed
                    // to model space as a whole.
                    this.boundingBox = this.featureControlFrameSymbol.TransformToModel * new Box(new Point3D[] { p00, p10 });
                }
                return this.boundingBox.Value;
            }
        }

        public double Width
        {
            get
            {
                if (!this.width.HasValue)
                {
                    // Uses the same width sum as the bounding box, scaled to model units. For
                    // example, widths of 5, 10, 3 and 4 at scale 2 give 44.
                    this.width = this.geometricCharacteristicSymbolHandle.Width + this.toleranceValueHandle.Width;
                    foreach (IDatumFeatureWithModifierHandle datum in this.datumFeatureWithModifierHandles)
                    {
                        this.width = this.width + datum.Width;
                    }

                    this.width = this.width * this.featureControlFrameSymbol.TransformToModelScale;
                }
                return this.width.Value;
            }
        }

        public double Height
        {
            get
            {
                if (!this.height.HasValue)
                {
                    // Uses only the characteristic cell's height, scaled by TransformToModelScale.
                    this.height = this.geometricCharacteristicSymbolHandle.Height;

                    this.height = this.height * this.featureControlFrameSymbol.TransformToModelScale;
                }
                return this.height.Value;
            }
        }
        public IGeometricCharacteristicSymbolHandle GeometricCharacteristicSymbolHandle
        {
            get { return this.geometricCharacteristicSymbolHandle; }
        }

        /// <summary>
        /// Zero or more feature relating by tolerance zone framework handles
        /// </summary>
        public IEnumerable<IFeatureRelatingToleranceZoneFrameworkHandle> FeatureRelatingToleranceZoneFrameworkHandles
        {
            get
            {
                // Yields the items one by one so callers get a sequence instead of the underlying
                // list, which they cannot change through it.
                foreach (IFeatureRelatingToleranceZoneFrameworkHandle frameworkHandle in featureRelatingToleranceZoneFrameworkHandles)
                {
                    yield return frameworkHandle;
                }
            }
        }

        public IToleranceValueHandle ToleranceValueHandle
        {
            get { return this.toleranceValueHandle; }
        }

        public IEnumerable<IDatumFeatureWithModifierHandle> DatumFeatureWithModifierHandles
        {
            get
            {
                foreach (IDatumFeatureWithModifierHandle datum in this.datumFeatureWithModifierHandles)
                {
                    yield return datum;
                }
            }
        }

        public IFeatureControlFrameSymbolTextHandle Text
        {
            // Null when the symbol was built without a feature control frame.
            get { return this.text; }
        }

        #endregion
    }
}
