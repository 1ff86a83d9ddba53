/*
 * The expander's stored definition, holding the minimum size and producing the evaluation for a
 * context.
 */
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    public interface IDrawingViewExpanderDef : IDefinition
    {
        IDrawingViewExpander GetEvaluation(IEvalContext context);
        Vector MinimumSize { get; set; }
    }
}
