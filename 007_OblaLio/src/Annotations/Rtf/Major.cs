namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// The major class of a control token (a text token carries its character code as Major
    /// instead). The values stay below 32 apart from the group braces, so no class collides with
    /// printable text read as a Major.
    /// </summary>
    internal enum Major
    {
        Destination = 1,
        SpecialChar = 2,
        ParAttr = 3,
        CharAttr = 4,
        Unicode = 5,
        BeginGroup = 6,
        EndGroup = 7
    }
}
