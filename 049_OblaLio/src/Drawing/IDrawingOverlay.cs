/*
 * Is a transformed instance in a drawing whose Source is a drawing sheet, with its own typed
 * moniker and a Definition typed as IDrawingOverlayDef, paired through GetEvaluation on that
 * definition.
 */
using OblaLio.Annotations;
using OblaLio.Numeric;

namespace OblaLio.Drawing
{
    public interface IDrawingOverlay : ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IDrawingOverlay>
    {
        // These are all required for XML Serialization interactions
        new IDrawingOverlayDef Definition { get; }
        
        IMoniker<IDrawingOverlay> Moniker { get; }
        IMoniker<IDrawingOverlay> GetTargetMoniker(IEvalContext sourceContext);

        IDrawingSheet Source { get; set; }
    }
}
