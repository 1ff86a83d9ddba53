namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for thickening a body.
    /// </summary>
    public class ThickenOptions
    {
        /// <summary>
        /// Whether the thicken leaves mergeable topology as it is instead of merging it (the turn
        /// profile tool thickens its flat sheets so).
        /// </summary>
        public bool IgnoreMerges { get; set; }
    }
}
