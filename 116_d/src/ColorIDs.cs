/// <summary>
/// Holds a local and a global colour id as a pair.
/// </summary>
struct ColorIDs
{
    public int localId;
    public int globalId;

    public ColorIDs(int local, int global)
    {
        localId = local;
        globalId = global;
    }
}
