namespace OblaLio.SheetMetal
{
    public enum HemCreationOption
    {
        /// <summary>
        /// Inside is the zero default.
        /// </summary>
        Inside,
        Outside,
        /// <summary>
        /// One hem along the one edge given (API V19 SheetMetalAspect.CreateHem).
        /// </summary>
        SingleEdge,
        /// <summary>
        /// The hem adds material to the sheet (088 SheetMetalManager's default). It has no
        /// counterpart among the saved tool options, which convert by name.
        /// </summary>
        AddMaterial
    }
}
