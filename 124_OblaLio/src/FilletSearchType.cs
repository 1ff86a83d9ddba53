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
        None = Unknown,
        // The pull tool's spellings: side and corner faces of a fillet are fillet faces; a full fillet is a full round.
        Side = OnlyFillet,
        Corner = OnlyFillet,
        Full = OnlyFullRound,
        // The fillet-radius coupling command's spelling: it searches fillet faces.
        RadiusCoupling = OnlyFillet
    }
}
