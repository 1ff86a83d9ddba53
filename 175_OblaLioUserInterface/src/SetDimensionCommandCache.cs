namespace OblaLio.UserInterface
{
    /// <summary>
    /// Shared cache of the set-dimension command: holds the object a dimension was last projected
    /// onto.
    /// </summary>
    public sealed class SetDimensionCommandCache
    {
        public static readonly SetDimensionCommandCache Instance = new SetDimensionCommandCache();

        private SetDimensionCommandCache()
        { }

        /// <summary>
        /// The evaluated object the dimension was last measured against.
        /// </summary>
        public IEvaluation DimensionEval { get; set; }
    }
}
