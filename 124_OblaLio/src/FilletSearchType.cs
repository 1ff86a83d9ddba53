namespace OblaLio
{
    /// <summary>
    /// Which blend kinds a fillet search returns; Unknown is the default value of an unset field.
    /// </summary>
    public enum FilletSearchType
    {
        Unknown,
        OnlyChamfer,
        OnlyFillet,
        /// <summary>
        /// Both means chamfers and fillets together, without full rounds.
        /// </summary>
        Both,
        OnlyFullRound,
        ChamferAndFullRound,
        FilletAndFullRound,
        /// <summary>
        /// All takes in chamfers, fillets and full rounds.
        /// </summary>
        All,
        None = Unknown
    }
}
