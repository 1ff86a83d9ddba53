namespace OblaLio.Api.V9
{
    /// <summary>
    /// Maps the interaction modes to the window's section modes and back, as the later versions'
    /// helper does; the solid mode is the window's 3D mode. A value outside the three modes
    /// falls back to the solid (3D) mode, so the mapping never throws.
    /// </summary>
    static class InteractionModeHelper
    {
        public static OblaLio.UserInterface.SectionMode GetInternalMode(this InteractionMode mode)
        {
            switch (mode)
            {
                case InteractionMode.Sketch:
                    return OblaLio.UserInterface.SectionMode.Sketch;
                case InteractionMode.Section:
                    return OblaLio.UserInterface.SectionMode.Section;
                default:
                    return OblaLio.UserInterface.SectionMode.ThreeD;
            }
        }

        public static InteractionMode GetExteralMode(this OblaLio.UserInterface.SectionMode mode)
        {
            switch (mode)
            {
                case OblaLio.UserInterface.SectionMode.Sketch:
                    return InteractionMode.Sketch;
                case OblaLio.UserInterface.SectionMode.Section:
                    return InteractionMode.Section;
                default:
                    return InteractionMode.Solid;
            }
        }
    }
}
