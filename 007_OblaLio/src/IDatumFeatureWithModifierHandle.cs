/*
 * Handle for one datum feature with modifier inside a feature control frame, exposing its text and
 * its positions in the datum system and datum reference.
 */
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IDatumFeatureWithModifierHandle : IFeatureControlFrameSymbolElementHandle, OblaLio.Annotations.IEvaluationProvider<IEvaluation>
    {
        IDatumFeatureWithModifier DatumFeatureWithModifier { get; set; }
        OblaLio.Annotations.IText Text { get; }
        int IndexInDatumSystem { get; }
        int IndexInDatumReference { get; }
    }
}
