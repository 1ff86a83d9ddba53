namespace OblaLio
{
    /// <summary>
    /// AWS is 0 and therefore the default standard.
    /// </summary>
    public enum WeldingSymbolStandard
    {
        AWS,
        ISO
    }
}
