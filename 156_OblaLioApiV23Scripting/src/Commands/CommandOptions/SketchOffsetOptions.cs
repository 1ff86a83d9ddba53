using OblaLio.Modeler;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Translates the gap shape between the script enum and the modeler enum. Each value is matched
    /// by name, so the two enums may number their members differently.
    /// </summary>
    internal static class OffsetCurveGapTypeHelper
    {
        //enum Eq values should match, but are not identical in scripting
        internal static OblaLio.Modeler.OffsetCurveGapType GetInternalGapType(this OffsetCurveGapType type)
        {
            // Arc, Corner and Natural map one to one; adding a member to either enum needs a new
            // case here.
            switch (type)
            {
                case OffsetCurveGapType.Arc:
                    return OblaLio.Modeler.OffsetCurveGapType.Arc;
                case OffsetCurveGapType.Corner:
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
                case OffsetCurveGapType.Natural:
                    return OblaLio.Modeler.OffsetCurveGapType.Natural;
                // An unmatched value becomes Corner, the same shape the options class uses by
                // default, instead of raising an error.
                default:
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
            }
        }

        //enum Eq values should match, but are not identical in native part
        public static OffsetCurveGapType GetExternalGapType(this OblaLio.Modeler.OffsetCurveGapType type)
        {
            // Reverse direction of the mapping above, from the modeler enum back to the script
            // enum.
            switch (type)
            {
                case OblaLio.Modeler.OffsetCurveGapType.Arc:
                    return OffsetCurveGapType.Arc;
                case OblaLio.Modeler.OffsetCurveGapType.Corner:
                    return OffsetCurveGapType.Corner;
                case OblaLio.Modeler.OffsetCurveGapType.Natural:
                    return OffsetCurveGapType.Natural;
                // Here too an unmatched value falls back to Corner rather than throwing.
                default:
                    return OffsetCurveGapType.Corner;
            }
        }
    }
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchOffset(OblaLio.Api.V23.Scripting.Selection.ISelection, double, OblaLio.Api.V23.Geometry.DirectionUV, SketchOffsetOptions)">Sketch Offset</see>
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Offset(OblaLio.Api.V23.Scripting.Selection.ISelection, double, OblaLio.Api.V23.Geometry.DirectionUV, SketchOffsetOptions)">Miscellaneous Offset</see>
    /// commands.
    /// </summary>
    public class SketchOffsetOptions
    {
        /// <summary>
        /// Provides a value indicating whether to offset each edge in the selection in two directions, away from its geometric normal and then towards it.
        /// </summary>
        [LocalizedParameter("OffsetBothWays", "ScriptOffsetBothWays")]
        public bool OffsetBothWays { get; set; }
        /// <summary>
        /// Provides an <see cref="OffsetCurveGapType"/> indicating what shape to use for gaps between the offset curves.
        /// </summary>
        [LocalizedParameter("OffsetGapMode", "ScriptOffsetGapMode")]
        public OffsetCurveGapType OffsetGapMode { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchOffset(OblaLio.Api.V23.Scripting.Selection.ISelection, double, OblaLio.Api.V23.Geometry.DirectionUV, SketchOffsetOptions)">Sketch Offset</see> 
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Offset(OblaLio.Api.V23.Scripting.Selection.ISelection, double, OblaLio.Api.V23.Geometry.DirectionUV, SketchOffsetOptions)">Miscellaneous Offset</see> commands.
        /// </summary>
        public SketchOffsetOptions()
        {
            // By default each edge is offset in one direction only, and gaps between the offset
            // curves are closed with corners.
            OffsetBothWays = false;
            OffsetGapMode = OffsetCurveGapType.Corner;
        }
    }
}
