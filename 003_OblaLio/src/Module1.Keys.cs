/// <summary>
/// The wrappers' (Face, Edge, Vertex) key lookups: a key names a kernel entity by its tag in its history stream
/// (AcisModeler.GetEntityKeyFromTag), ykr reads it from an entity and ykt finds the entity again. The plain lookups
/// take the kernel lock (the global Lock); the NoLock ones are for callers that already hold it.
/// </summary>
internal unsafe partial class Module1
{
    internal static ENTITY* GetAcisPtrFromKey(int key)
    {
        Lock.Enter();
        try
        {
            return ykt(key);
        }
        finally
        {
            Lock.Exit();
        }
    }

    internal static int GetKeyFromEntity(ENTITY* entity)
    {
        Lock.Enter();
        try
        {
            return ykr(entity);
        }
        finally
        {
            Lock.Exit();
        }
    }

    internal static int GetKeyFromEntityNoLock(ENTITY* entity)
    {
        return ykr(entity);
    }
}
