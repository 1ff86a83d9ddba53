/// <summary>
/// The queue of faces that the native faceter works through. Its managed side is the data that the native queue keeps
/// through a GCHandle (Module1.DataAsManaged_8/SetDataAsManaged_8); the faceting is native and not here, and no managed
/// code reads the data.
/// </summary>
internal class FacetQueue
{
    internal class ManagedData
    {
    }
}
