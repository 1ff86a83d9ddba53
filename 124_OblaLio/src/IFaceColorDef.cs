/*
 * Face color definition with a settable Color and tracked references, which returns an IFaceColor
 * for a context.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;
namespace OblaLio{
    public partial interface IFaceColorDef : IWrapperDef, IDefinitionWithTrackedReferences, IColor {
        
        new IFaceColor GetEvaluation(IEvalContext context);
        Color Color { get; set; }
    }
}
