namespace OblaLio.Commands
{
    /// <summary>
    /// The change a modify command makes to the document when it is applied.
    /// </summary>
    public delegate void ModifyCommandTask();
}
