namespace OblaLio.UserInterface
{
    /// <summary>
    /// The persistent tool options named by number (the Icepak grille handler's); an option's
    /// member name is the name its value is kept under.
    /// </summary>
    internal enum PersistentOptionName : uint
    {
        icepakGrilleType,
        icepakGrillePreserveOpenings
    }
}
