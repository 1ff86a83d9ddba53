namespace OblaLio.Commands
{
    /// <summary>
    /// The change a welding symbol command makes to the symbol (its reference lines, weld symbols
    /// or text) when it is applied.
    /// </summary>
    public delegate void ModifyWeldingSymbolCommandTask();
}
