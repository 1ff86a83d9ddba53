namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Which side of the neutral plane the drafted faces are split to: not split, this side, the
    /// other side or both. The members of the later versions' DraftSide.
    /// </summary>
    public enum DraftSide
    {
        NoSplit,
        This,
        Other,
        Both
    }
}
