/*
 * Holds sketch offset options, which default to a one-way offset with Corner gaps. It also
 * converts the gap mode between OblaLio.Modeler.OffsetCurveGapType and the unqualified
 * OffsetCurveGapType used by OffsetGapMode. The two extension methods map Arc, Corner and Natural
 * by name.
 */
using OblaLio.Modeler;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options defining sketch offset.
    /// </summary>
    public class SketchOffsetOptions
    {
        /// <summary>
        /// SketchOffset options object.
        /// </summary>
        public SketchOffsetOptions()
        {
            OffsetBothWays = false;
            // Corner is also the value both converters fall back to, so the default mode and the
            // fallback agree.
            OffsetGapMode = OffsetCurveGapType.Corner;
        }

        /// <summary>
        /// Offset both ways.
        /// </summary>
        public bool OffsetBothWays { get; set; }
        
        /// <summary>
        /// Offset gap mode.
        /// </summary>
        public OffsetCurveGapType OffsetGapMode { get; set; }
    }

    /// <summary>
    /// Helper class to convert between OffsetCurveGapType enums.
    /// </summary>
    internal static class OffsetCurveGapTypeHelper
    {
        public static OffsetCurveGapType GetExternalGapType(this OblaLio.Modeler.OffsetCurveGapType type)
        {
            switch (type)
            {
                case OblaLio.Modeler.OffsetCurveGapType.Arc:
                    return OffsetCurveGapType.Arc;
                case OblaLio.Modeler.OffsetCurveGapType.Corner:
                    return OffsetCurveGapType.Corner;
                case OblaLio.Modeler.OffsetCurveGapType.Natural:
                    return OffsetCurveGapType.Natural;
                default:
                    // Any value other than the three listed becomes Corner without an exception,
                    // so an unexpected gap type turns into the default mode.
                    return OffsetCurveGapType.Corner;
            }
        }

        internal static OblaLio.Modeler.OffsetCurveGapType GetInternalGapType(this OffsetCurveGapType type)
        {
            switch (type)
            {
                case OffsetCurveGapType.Arc:
                    return OblaLio.Modeler.OffsetCurveGapType.Arc;
                case OffsetCurveGapType.Corner:
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
                case OffsetCurveGapType.Natural:
                    return OblaLio.Modeler.OffsetCurveGapType.Natural;
                default:
                    // The same fallback applies in the internal direction; for example, an integer
                    // cast that matches no member yields
                    // OblaLio.Modeler.OffsetCurveGapType.Corner.
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
            }
        }

    }
}
