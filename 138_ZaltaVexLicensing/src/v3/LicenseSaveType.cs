namespace ZaltaVex.Licensing.v3
{
    /// <summary>
    /// Selects the purpose of a license save: a normal save, signing, or a signature check.
    /// </summary>
    internal enum LicenseSaveType
    {
        Normal,
        Signing,
        SignatureCheck,
        /// <summary>The save the runtime makes of the state it keeps (a normal save).</summary>
        SaveForRuntime = Normal
    }
}
