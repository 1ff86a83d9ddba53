/*
 * Extends the lockable undo interfaces with abort signalling, an active target index, redo marks
 * from a given mark, and lookup of topology and partitions. GetTopology and GetByKey both take an
 * integer key plus a modeler implementation and return a reference type constrained to ITopology.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio.Modeler
{
  public interface IModelerBase : ILockableUndoable, IUndoable
  {
    void SignalAbort();

    bool IsAborted();

    int ActiveTarget { get; set; }

    IUndoMark RedoMark(IUndoMark fromMark);

    TTopology GetTopology<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology;

		TTopology GetByKey<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology;

		Partition GetPartition(ITopology modelerObject);
  }
}
