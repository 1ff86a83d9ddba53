/*
 * Evaluated edge treatment. It attaches a settable blend radius to one nominal edge subject, lists
 * the edges recorded as surviving that subject, and sits under a part parent. It is reached
 * through a typed moniker, and GetTargetMoniker takes a source evaluation context.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IEdgeTreatment : IWrapper, IHasMoniker<IEdgeTreatment> {
        IMoniker<IEdgeTreatment> Moniker { get; }
        /// <summary>
        /// Returns a moniker for this treatment that is computed from the given source evaluation
        /// context instead of taken from this object alone.
        /// </summary>
        IMoniker<IEdgeTreatment> GetTargetMoniker(IEvalContext sourceContext);
        IEdgeTreatmentDef Definition { get; }
        new IPart Parent { get; set; }
        INominalEdge Subject { get; }
        System.Collections.Generic.ICollection<INominalEdge> SurvivingSubjects { get; }
        double BlendRadius { get; set; }
    }
}
