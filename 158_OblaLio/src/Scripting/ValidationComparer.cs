namespace OblaLio.Scripting
{ 
    /// <summary>
    /// How a selection count is compared with the required Count.
    /// </summary>
    public enum ValidationComparer
    {
        GreaterThan,
        LessThan,
        Equal
    }
}
