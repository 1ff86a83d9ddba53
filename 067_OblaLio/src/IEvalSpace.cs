/*
 * An evaluation space whose parent is an IRootEvaluation and whose IEvalSpaceDef yields it for
 * each IEvalContext; IEvalSpaceOcc is an occurrence of a space, with original and master spaces.
 */
namespace OblaLio
{
    public interface IEvalSpace : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IEvalSpace>
    {
        IMoniker<IEvalSpace> Moniker { get; }
        IMoniker<IEvalSpace> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Because of new, callers going through IEvalSpace reach this IRootEvaluation-typed
        /// Parent, while IEvaluation.Parent stays a separate member; an implementer supplies both.
        /// </summary>
        new IRootEvaluation Parent { get; set; }

        IEvalSpaceDef Definition { get; }
    }

    public interface IEvalSpaceDef : IDefinition, System.ICloneable
    {
        IEvalSpace GetEvaluation(IEvalContext context);
    }

    public interface IEvalSpaceOcc : IEvalSpace, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IEvalSpace>, IOccurrence<IEvalSpace>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IEvalSpace Original { get; }
        IEvalSpace Master { get; }
    }
}
