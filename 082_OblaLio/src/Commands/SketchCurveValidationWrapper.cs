using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.DCMSketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Contains the wrapper data for SketchCurves. This can be serialized for storage in a file
    /// and can be compared to live objects. An ISketchCurve can be passed into the constructor
    /// to represent that object.
    /// </summary>
    [Serializable]
    public class SketchCurveValidationWrapper : ValidationWrapper
    {
        #region Model Values

        /// <summary>
        /// Primary fields are always filled by the live-object constructor; the optional ones below
        /// may stay null when read from older files, and Compare skips a check whenever either side
        /// lacks the value.
        /// </summary>
        private CurveType curveType;
        private Point3D startPoint;
        private Point3D endPoint;
        private Color color;
        private bool isConstruction;
        private string layerName;
        private SketchType sketchType;
        private bool? isLayout;   // optional, was not there in V100
        private string lineWeight; // optional, not there in later versions
        private SystemLineStyleId.SystemLineStyleType? lineStyle; // optional, not there in later versions
        private BeamNestedValidationWrapper beamWrapper;
        private HashSet<ConstraintType> constraintTypes; // optional, old files may not have this
        private DCMNodeStatus? nodeStatus;

        #endregion

        #region Validation Properties

        /// <summary>
        /// Returns or sets the CurveType for the start curve
        /// </summary>
        [ValidationProperty]
        public CurveType CurveType
        {
            get { return curveType; }
            set { curveType = value; }
        }

        /// <summary>
        /// Returns or sets the start position in serialized invariant form
        /// </summary>
        [ValidationProperty]
        public string StartPoint
        {
            // Points go through the invariant string form so a saved file reads back the same
            // under any culture setting.
            get { return StringHelper.ConvertToInvariantString(startPoint); }
            set { startPoint = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
        }

        /// <summary>
        /// Returns or sets the end position in serialized invariant form
        /// </summary>
        [ValidationProperty]
        public string EndPoint
        {
            get { return StringHelper.ConvertToInvariantString(endPoint); }
            set { endPoint = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
        }

        /// <summary>
        /// Returns or sets the color in serialized invariant form
        /// </summary>
        [ValidationProperty]
        public string Color
        {
            get { return StringHelper.ConvertToInvariantString(color); }
            set { color = StringHelper.ConvertFromInvariantStringTo<Color>(value); }
        }

        /// <summary>
        /// Returns or sets the state of being construction
        /// </summary>
        [ValidationProperty]
        public bool IsConstruction
        {
            get { return isConstruction; }
            set { isConstruction = value; }
        }

        /// <summary>
        /// Returns or sets the layer this curve exists on
        /// </summary>
        [ValidationProperty]
        public string LayerName
        {
            get { return layerName; }
            set { layerName = value; }
        }

        /// <summary>
        /// Returns or sets the type of sketch this curve belongs to
        /// </summary>
        [ValidationProperty]
        public SketchType SketchType
        {
            get { return sketchType; }
            set { sketchType = value; }
        }

        /// <summary>
        /// Returns or sets the layout state of the sketch containing the curve
        /// </summary>
        [ValidationProperty]
        public bool? IsLayout
        {
            get { return isLayout; }
            set { isLayout = value; }
        }

        /// <summary>
        /// Returns or sets the line weight (invariant string)
        /// </summary>
        [ValidationProperty]
        public string LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        /// <summary>
        /// Returns or sets the line style
        /// </summary>
        [ValidationProperty]
        public SystemLineStyleId.SystemLineStyleType? LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        /// <summary>
        /// A null Beam means the curve had no beam; Compare reports a difference when only one side
        /// has a beam.
        /// </summary>
        [ValidationProperty]
        public BeamNestedValidationWrapper Beam
        {
            get { return beamWrapper; }
            set { beamWrapper = value; }
        }

        /// <summary>
        /// A comma separated list of constraint types on this curve.
        /// if there is no beam, this is the set of beam constraints that would apply to this curve
        /// if it were added to beam structure.
        /// </summary>
        [ValidationProperty]
        public string ConstraintTypes
        {
            // An empty string stands for "no data" rather than "no constraints", so an old file
            // and a live curve without constraint data both round-trip to null.
            get
            {
                if (constraintTypes == null)
                    return string.Empty;

                StringBuilder s = new StringBuilder();
                bool first = true;
                // Set order is not defined, so the string order can vary between runs; Compare
                // uses SetEquals, so order never causes a difference.
                foreach (ConstraintType t in constraintTypes)
                {
                    if (!first)
                        s.Append(",");
                    first = false;
                    s.Append(t.ToString());
                }
                return s.ToString();
            }
            set
            {
                // Null or empty resets to null, which Compare treats as "not recorded" and skips.
                if (string.IsNullOrEmpty(value))
                {
                    constraintTypes = null;
                }
                else
                {
                    constraintTypes = new HashSet<ConstraintType>();
                    // Enum.Parse throws on a name that is not a ConstraintType member, so a file
                    // with an unknown or space-padded entry fails to load. "A,B" gives two
                    // entries, and a duplicate name adds nothing.
                    foreach (string sub in value.Split(','))
                        constraintTypes.Add((ConstraintType)Enum.Parse(typeof(ConstraintType), sub));
                }
            }
        }

        /// <summary>
        /// The node status of the sketch curve
        /// </summary>
        [ValidationProperty]
        public string NodeStatus
        {
            // This checks constraintTypes, not nodeStatus, so status is written only when
            // constraint data was gathered; both are set together in the constructor.
            get
            {
                if (constraintTypes == null)
                    return string.Empty;
                return nodeStatus.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    nodeStatus = null;
                }
                else
                {
                    nodeStatus = (DCMNodeStatus)Enum.Parse(typeof(DCMNodeStatus), value);
                }
            }
        }

        #endregion

        public SketchCurveValidationWrapper()
        {

        }

        /// <summary>
        /// Constructor, creates a serialized version of an ISketchCurve.
        /// </summary>
        public SketchCurveValidationWrapper(ISketchCurve sketchCurve, IBeam beam)
            : base(sketchCurve)
        {
            // The beam is captured first so the later optional, exception-swallowing section
            // cannot leave it unset.
            beamWrapper = beam == null ? null : new BeamNestedValidationWrapper(beam);
            startPoint = sketchCurve.StartPoint;
            endPoint = sketchCurve.EndPoint;
            curveType = TrimmedCurve.GetCurveType(sketchCurve.TrimmedCurve);
            color = AppearanceHelper.GetColor(sketchCurve, null);
            IsConstruction = sketchCurve.IsConstruction;
            layerName = sketchCurve.Layer.Name;
            lineWeight = OblaLio.LineWeight.GetLineWeightInvariantString(sketchCurve.LineWeight);
            if (sketchCurve.LineStyle != null)
            {
                SystemLineStyleId sysLineStyle = sketchCurve.LineStyle.StyleId as SystemLineStyleId;
                if (sysLineStyle != null)
                    lineStyle = sysLineStyle.Type;
            }
            ISketchCurveContainer sketch = sketchCurve.Parent;
            // isLayout is recorded for any container, while sketchType below only becomes
            // non-Normal when the container is also an ISketch.
            isLayout = sketch.IsDraftingSketch;
            sketchType = SketchType.Normal;
            if (sketch is ISketch && sketch.IsDraftingSketch)
            {
                if (sketch is IEvalSpace)
                    sketchType = SketchType.DrawingSheet;
                else
                    sketchType = SketchType.Layout;
            }

            // this data was added in 135
            try
            {
                if (SketchHelper.IsDCubed(sketchCurve))
                {
                    IDatum datum = sketchCurve.Parent.Parent as IDatum;
                    if (datum != null)
                    {
                        IList<ConstraintType> tList = DCMConstraintHelper.GetAssociatedConstraintTypes(datum, sketchCurve);
                        constraintTypes = new HashSet<ConstraintType>(tList);
                        // Each ?. step can yield null, so nodeStatus may stay null even when
                        // constraintTypes was set.
                        nodeStatus = ((ISketchCurveProxy)sketchCurve.CurveProxy(datum))?.DCMHelper?.GetCurveProxy?.GetStatus();
                    }
                }
            }
            catch
            {
                // swallow, optional data wont be there.
            }

        }

        /// <summary>
        /// Returns a nice label for this sketch curve
        /// </summary>
        public override string Label { get { return Resources.ValidationSketchCurveLabel; } }

        /// <summary>
        /// Returns a nice plural label for this sketch curve
        /// </summary>
        public override string LabelPlural { get { return Resources.ValidationSketchCurvesLabel; } }

        /// <summary>
        /// Compares this sketch curve with another for matching
        /// </summary>
        public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
        {
            SketchCurveValidationWrapper otherCurve = otherWrapper as SketchCurveValidationWrapper;
            if (otherCurve == null)
                throw new NotPossibleException();

            MatchResult result = new MatchResult();
            // Start point, end point and curve type are always compared and count as primary
            // differences; every other property is secondary.
            if (!EqualPoints(startPoint, otherCurve.startPoint))
                result.AddDifference("StartPoint", PropertyDifference.Type.Primary);
            if (!EqualPoints(endPoint, otherCurve.endPoint))
                result.AddDifference("EndPoint", PropertyDifference.Type.Primary);
            if (curveType != otherCurve.curveType)
                result.AddDifference("CurveType", PropertyDifference.Type.Primary);

            // Color, construction, layer and sketch type are only checked when
            // LegacyBehavior.IsCurrent(1.192) is true, so files compared under other behavior skip
            // these four.
            if(LegacyBehavior.IsCurrent(1.192))
            { 
                if (!EqualColors(color, otherCurve.color))
                            result.AddDifference("Color", PropertyDifference.Type.Secondary);
                if (isConstruction != otherCurve.isConstruction)
                    result.AddDifference("IsConstruction", PropertyDifference.Type.Secondary);
                if (layerName != otherCurve.layerName)
                    result.AddDifference("LayerName", PropertyDifference.Type.Secondary);
                if (sketchType != otherCurve.sketchType)
                    result.AddDifference("SketchType", PropertyDifference.Type.Secondary);
            }
            // Each optional property is compared only when both sides have it, so a file missing
            // the value matches anything.
            if (isLayout.HasValue && otherCurve.isLayout.HasValue)
            {
                if (isLayout != otherCurve.isLayout)
                    result.AddDifference("IsLayout", PropertyDifference.Type.Secondary);
            }
            if (lineWeight != null && otherCurve.lineWeight != null)
            {
                if (lineWeight != otherCurve.lineWeight)
                    result.AddDifference("LineWeight", PropertyDifference.Type.Secondary);
            }
            if (lineStyle.HasValue && otherCurve.lineStyle.HasValue)
            {
                if (lineStyle != otherCurve.lineStyle)
                    result.AddDifference("LineStyle", PropertyDifference.Type.Secondary);
            }
            if (beamWrapper != null && otherCurve.beamWrapper != null)
            {
                // Nested beam differences go into the same result under the "Beam" prefix with
                // Normal tolerance, whatever tolerance was passed in.
                beamWrapper.CompareNested(result, "Beam", otherCurve.beamWrapper, ValidationWrapper.CompareTolerance.Normal);
            }
            else if (beamWrapper != otherCurve.beamWrapper)
            {
                result.AddDifference("Beam", PropertyDifference.Type.Secondary);
            }
            if (constraintTypes != null && otherCurve.constraintTypes != null)
            {
                if (!constraintTypes.SetEquals(otherCurve.constraintTypes))
                    result.AddDifference("ConstraintTypes", PropertyDifference.Type.Secondary);
            }
            if (nodeStatus != null && otherCurve.nodeStatus != null)
            {
                if (nodeStatus.Value != otherCurve.nodeStatus.Value)
                    result.AddDifference("NodeStatus", PropertyDifference.Type.Secondary);
            }

            return result;
        }
    }
}
