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
        SingleEdge
    }
}
