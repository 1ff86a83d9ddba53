/// <summary>
/// The queue of gap faces that the native gap-filling code works through. Its managed side is the data that the
/// native queue keeps through a GCHandle (Module1.GetManagedData/SetManagedData); the queue's work is native and not
/// here, and no managed code reads the data.
/// </summary>
internal class GapFaceQueue
{
    internal class ManagedData
    {
    }
}
