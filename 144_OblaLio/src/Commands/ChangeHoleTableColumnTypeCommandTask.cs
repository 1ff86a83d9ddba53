namespace OblaLio.Commands
{
    /// <summary>
    /// The change a hole table command makes to the table (its columns, their types, its text)
    /// when it is applied.
    /// </summary>
    public delegate void ChangeHoleTableColumnTypeCommandTask();
}
