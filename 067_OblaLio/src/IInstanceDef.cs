/*
 * The definition side of instances: it stores its source as a moniker, yields an IInstance for
 * each context and is an IUsageCountUser. IInstanceOcc and IInterDocRelationshipDefiningDef add
 * occurrence and relationship variants.
 */
namespace OblaLio
{
    public interface IInstanceDef : IDefinition, System.ICloneable, IUsageCountUser
    {
        /// <summary>
        /// Declared next to IDefinition's IEvaluation-returning GetEvaluation with the same
        /// parameters, so an implementer supplies both, at least one of them explicitly.
        /// </summary>
        IInstance GetEvaluation(IEvalContext context);

        IMoniker<IEvalSpace> Source { get; set; }

        ObjectId SourceChangeUpdateState { get; }
    }


    public interface IInstanceOcc : IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IOccurrence<IInstance>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IInstance Original { get; }
        IInstance Master { get; }
    }

    public interface IInterDocRelationshipDefiningDef : IDefinition, System.ICloneable
    {
        IMoniker<IEvaluation> RelationshipSource { get; }
        string RelationshipType { get; }
    }
}
