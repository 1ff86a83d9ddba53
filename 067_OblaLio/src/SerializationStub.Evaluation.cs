/*
 * An evaluation stub for serialization that never produces occurrences and gives monikers to
 * itself, either relative to a supplied context or to its own context.
 */
using OblaLio.Serialization;

namespace OblaLio
{
  public class SerializationStub : Evaluation, ISerializationStub
  {
    protected internal SerializationStub(IEvalContext context, ISerializationStubDef def) : base(context, def) { }
    /// <summary>
    /// Always null, so no occurrence is ever built from a stub.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) => null;

    public IMoniker<ISerializationStub> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<ISerializationStub>(sourceContext);
    }

    public IMoniker<ISerializationStub> Moniker => this.GetMoniker<ISerializationStub>(Context);
    public new ISerializationStubDef Definition => (ISerializationStubDef) base.Definition;
  }
}
