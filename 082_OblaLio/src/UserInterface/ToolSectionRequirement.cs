namespace OblaLio.UserInterface
{
    /// <summary>
    /// Section state a tool needs while it is active.
    /// </summary>
    public enum ToolSectionRequirement
    {
        None,
        NoneWithHatching,
        ForceNoSection,
        ForceSection,
        ForceSectionWithHatching,
        Force3DSection,
        Force3DSectionWithHatching,

        /// <summary>The section is forced onto the sketch plane.</summary>
        ForceSectionSketchPlane,

        /// <summary>The section starts on the sketch plane unless another is chosen.</summary>
        DefaultIsSectionSketchPlane,

        /// <summary>The view is turned normal to the section and cross sections are shown.</summary>
        ForceNormalToAndShowCrossSections
    }
}
