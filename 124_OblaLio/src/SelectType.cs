namespace OblaLio
{
    /// <summary>
    /// Power is the zero default.
    /// </summary>
    public enum SelectType
    {
        Power,
        Named,
        Normal
    }
}
