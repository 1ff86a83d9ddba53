namespace OblaLio.Commands
{
    /// <summary>
    /// How an imprint treats the other instances of a component: leaves them alone, imprints across them, or
    /// imprints and breaks them from the shared body.
    /// </summary>
    public enum ImprintInstanceType
    {
        IgnoreInstances = 0,
        ImprintAcrossInstances = 1,
        ImprintAndBreakInstances = 2,

        // The CAE imprint handler's spellings: its commands "CaeImprintAcrossInstances" and
        // "CaeImprintAndBreakInstances" set these.
        ImprintInstances = ImprintAcrossInstances,
        ImprintInstancesAndSplit = ImprintAndBreakInstances,
        // The imprint tool's spellings (144 CaeImprintTool).
        DoNotImprint = IgnoreInstances,
        Imprint = ImprintAcrossInstances,
        ImprintAndBreak = ImprintAndBreakInstances
    }
}
