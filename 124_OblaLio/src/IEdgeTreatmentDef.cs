/*
 * Definition side of an edge treatment: it holds a settable blend radius and returns an
 * IEdgeTreatment evaluation for a given context.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IEdgeTreatmentDef : IWrapperDef {
        new IEdgeTreatment GetEvaluation(IEvalContext context);
        double BlendRadius { get; set; }
    }
}
