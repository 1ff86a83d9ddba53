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
        ForceNormalToAndShowCrossSections,
        // Plain synonyms: no section needed is None; prohibited or off forces no section; required or a
        // must forces the section.
        NoneRequired = None,
        Prohibited = ForceNoSection,
        Off = ForceNoSection,
        Required = ForceSection,
        Must = ForceSection,
        // The tools' other requirements, each its own value (the next free ones, in name order).
        ActiveSection = 10,
        AllowDynamicSection = 11,
        Allowed = 12,
        Any = 13,
        AtLeastOneObject = 14,
        Autoclear = 15,
        BeforeTool = 16,
        Content = 17,
        Different = 18,
        DoNotApply = 19,
        FaceOnly = 20,
        Focused = 21,
        Graphical = 22,
        HidePreConstructionGeometry = 23,
        MayRequireSectionAdorner = 24,
        MustAddAny = 25,
        Normal = 26,
        Optional = 27,
        Plane = 28,
        RequireCurrentSection = 29,
        RequiredByDefault = 30,
        RequiresSectionContext = 31,
        ResultsSectionRequired = 32,
        SelectAndClip = 33,
        Show = 34,
        ShowNeverShow = 35,
        UserSectionPart = 36,
        Visible = 37,
        XYPlane = 38,
        XZPlane = 39,
        YZPlane = 40
    }
}
