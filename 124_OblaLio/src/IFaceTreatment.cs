/*
 * Evaluated treatment applied to one nominal face of a part. It holds a settable machined flag,
 * lists the faces recorded as surviving the subject, and is addressed through a typed moniker.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IFaceTreatment : IWrapper, IHasMoniker<IFaceTreatment> {
        IMoniker<IFaceTreatment> Moniker { get; }
        IMoniker<IFaceTreatment> GetTargetMoniker(IEvalContext sourceContext);
        IFaceTreatmentDef Definition { get; }
        new IPart Parent { get; set; }
        INominalFace Subject { get; }
        System.Collections.Generic.ICollection<INominalFace> SurvivingSubjects { get; }
        /// <summary>
        /// Settable on the evaluation. The definition also declares its own IsMachined.
        /// </summary>
        bool IsMachined { get; set; }
    }
}
