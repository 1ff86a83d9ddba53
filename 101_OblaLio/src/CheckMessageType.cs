namespace OblaLio
{
    /// <summary>
    /// The severity of a <see cref="CheckMessage"/>.
    /// </summary>
    public enum CheckMessageType
    {
        Unknown,
        Information,
        Warning,
        Error,
        Inform = Information,
        Caution = Warning,
    }
}
