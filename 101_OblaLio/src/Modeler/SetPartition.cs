using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Makes a partition the default modeler's current one until disposed, then restores the partition
    /// that was current before: <c>using (new SetPartition(Partition.NotUndoable)) { ... }</c>.
    /// </summary>
    public class SetPartition : IDisposable
    {
        private readonly IModeler modeler;
        private readonly Partition previous;

        public SetPartition(Partition partition)
        {
            modeler = DefaultModeler.Modeler;
            previous = modeler.Partition;
            modeler.Partition = partition;
        }

        public void Dispose()
        {
            modeler.Partition = previous;
        }
    }
}
