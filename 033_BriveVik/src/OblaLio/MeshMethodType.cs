namespace OblaLio
{
    /// <summary>
    /// The mesh methods the add-mesh panel defaults to: patch (free) or automatic hex.
    /// </summary>
    public enum MeshMethodType
    {
        Patch = 0,
        AutomaticHex = 1
    }
}
