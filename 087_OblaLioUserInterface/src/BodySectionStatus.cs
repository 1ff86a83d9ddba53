using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Every state but Alive gives the reason the section is out of date.
    /// </summary>
    public enum BodySectionStatus
    {
        DeadDeleted = 0,
        DeadPlaneChanged,
        DeadModified,
        /// <summary>
        /// Nominal body is just alive.
        /// </summary>
        Alive,
        /// <summary>
        /// Out of date because its view is deleted: DeadDeleted.
        /// </summary>
        NotUpToDate = DeadDeleted
    }
}
