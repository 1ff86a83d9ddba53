/*
 * Drawn form of a dimension under an IDimensionPresentation parent. It holds curve chains,
 * rendered line items, arrow heads, optional break line data, a zig-zag handle and the start and
 * end extension lines. Extension curve, extension line, jog, leader point and zig-zag handles all
 * refer back to it through their Parent property.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IDimensionGraphics: IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IDimensionPresentation Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
        IMoniker<IDimensionGraphics> GetTargetMoniker(IEvalContext sourceContext);
        ICollection<Point3D[]> DimensionCurveChains { get; }
        ILineStyleRenderItem RenderedLineChains { get; }
        ILineStyleRenderItem RenderedDimensionCurveChains { get; }
        IList<ArrowHeadDisplay> ArrowHeads { get; }
        IList<ArrowHeadDisplay> CommonDimensionCurveArrowHeads { get; }
        DimensionBreakZigZagHandle ZigZagHandle { get; }
        /// <summary>
        /// Nullable, so break line data may be absent.
        /// </summary>
        DimensionBreakLine? DimensionBreakLineData { get; }
        bool TryGetStartExtensionLine(out Point3D[] startExtLine);
        bool TryGetEndExtensionLine(out Point3D[] endExtLine);
        LeaderTerminatorPosition CurrentLeaderTerminatorPosition { get; }
        /// <summary>
        /// Paired with CurrentLeaderTerminatorPosition, which reports the state it moves through;
        /// the bool carries the call's outcome.
        /// </summary>
        bool MoveToNextLeaderTerminatorState();
        void MakeGraphics();
        IEnumerable<IDimensionExtensionCurveHandle> GetDimensionExtensionCurveHandles();
        IEnumerable<IDimensionExtensionLineHandle> GetDimensionExtensionLineHandles();
    }
}
