namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The key lookups Body reaches its kernel entity through: the entity of a key and the key (record) of an
/// entity, over the glue's lookups in Module1 (GetAcisPtrFromKey, GetKeyFromEntity, GetKeyFromEntityNoLock).
/// </summary>
internal static class Runtime
{
    public static unsafe ENTITY* GetEntity(int key)
    {
        return global::Module1.GetAcisPtrFromKey(key);
    }

    public static unsafe int get_record(ENTITY* entity)
    {
        return global::Module1.GetKeyFromEntity(entity);
    }

    public static unsafe int GetRecordNoLock(ENTITY* entity)
    {
        return global::Module1.GetKeyFromEntityNoLock(entity);
    }
}
}
