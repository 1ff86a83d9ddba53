namespace OblaLio.UserInterface
{
    /// <summary>
    /// The picks a two-pick constraint handler has taken (its CurrentState): none yet is 0, First after
    /// the anchor, Second after the target.
    /// </summary>
    public enum InputState
    {
        First = 1,
        Second = 2
    }
}
