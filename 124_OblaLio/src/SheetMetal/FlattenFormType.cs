namespace OblaLio.SheetMetal
{
    public enum FlattenFormType
    {
        /// <summary>
        /// Outline is the zero default.
        /// </summary>
        Outline,
        Remove,
        NoFlatten
    }
}
