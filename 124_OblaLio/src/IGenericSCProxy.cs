/*
 * Evaluation exposing a DCM helper and a generic DCM proxy definition.
 */
namespace OblaLio{
    public partial interface IGenericSCProxy : IEvaluation {
        IGenericDCMProxy DCMHelper { get; }
        IGenericDCMProxyDef Definition { get; }
    }
}
