namespace OblaLio.UserInterface
{
    /// <summary>
    /// Groups of persistent tool options; a group's member name is the first part of the name its
    /// options are kept under.
    /// </summary>
    internal enum WellKnownGroupIds
    {
        UtilityOptions
    }
}
