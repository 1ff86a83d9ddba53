namespace OblaLio.UserInterface
{
    /// <summary>
    /// Describes what default weight is used in case the line pattern can't be applied.
    /// </summary>
    public enum DefaultLineWeightUsed
    {
        /// <summary>
        /// default thin
        /// </summary>
        Thin,
  
        /// <summary>
        /// default medium
        /// </summary>
        Medium,
  
        /// <summary>
        /// default thick 
        /// </summary>
        Thick,
        /// <summary>
        /// No default line weight used yet (the next value).
        /// </summary>
        None = 3
    }
}
