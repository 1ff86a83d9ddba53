/*
 * Face treatment definition holding a settable machined flag and returning an IFaceTreatment for a
 * context.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IFaceTreatmentDef : IWrapperDef {
        new IFaceTreatment GetEvaluation(IEvalContext context);
        bool IsMachined { get; set; }
    }
}
