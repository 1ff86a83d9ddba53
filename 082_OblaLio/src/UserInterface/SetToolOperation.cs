namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether a tool replaces the active one or is pushed onto or popped from a stack.
    /// </summary>
    public enum SetToolOperation
    {
        Set,
        Push,
        Pop,
        Replace = Set,
        SetByApi = Set
    }
}
