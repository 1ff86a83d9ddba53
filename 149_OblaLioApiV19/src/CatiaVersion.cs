namespace OblaLio.Api.V19
{
    /// <summary>
    /// CATIA V5 release numbers written on export; CatiaVersionHelper maps each to the internal
    /// CatiaV5Version release of the same number. Declared newest first, as the earlier API
    /// versions declare it.
    /// </summary>
    public enum CatiaVersion
    {
        V30,
        V29,
        V28,
        V27,
        V26,
        V25,
        V24,
        V23,
        V22,
        V21,
        V20,
        V19,
        V18,
        V17,
        V16,
        V15
    }
}
