/*
 * Face relationship definition naming its two faces by nominal-face moniker and returning an
 * IFaceRelationship for a context.
 */
namespace OblaLio{
    public partial interface IFaceRelationshipDef : IDefinition {
        new IFaceRelationship GetEvaluation(IEvalContext context);
        IMoniker<INominalFace> FirstFace { get; }
        IMoniker<INominalFace> SecondFace { get; }
    }
}
