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
        Force3DSectionWithHatching
    }
}
