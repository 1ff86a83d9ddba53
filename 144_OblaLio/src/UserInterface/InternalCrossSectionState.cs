namespace OblaLio.UserInterface
{
    /// <summary>
    /// The internal stage of the cross section view tool.
    /// </summary>
    internal enum InternalCrossSectionState
    {
        /// <summary>
        /// Starting state, no cross sections
        /// </summary>
        DragCrossSectionFeature,

        /// <summary>
        /// Waiting for the user to select a plane to create the cross section
        /// </summary>
        RepositionCuttingPlane
    }
}
