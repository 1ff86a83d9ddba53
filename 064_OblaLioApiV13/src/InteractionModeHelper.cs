namespace OblaLio.Api.V13
{
    static class InteractionModeHelper
    {
        /// <summary>
        /// Values outside the three known modes fall back to Solid, so the mapping never throws.
        /// </summary>
        public static OblaLio.UserInterface.SectionMode GetInternalMode(this InteractionMode mode)
        {
            switch (mode)
            {
                case InteractionMode.Sketch:
                    return OblaLio.UserInterface.SectionMode.Sketch;
                case InteractionMode.Section:
                    return OblaLio.UserInterface.SectionMode.Section;
                case InteractionMode.Solid:
                    return OblaLio.UserInterface.SectionMode.Solid;
                default:
                    return OblaLio.UserInterface.SectionMode.Solid;
            }
        }

        /// <summary>
        /// Any unrecognised internal mode is reported as Solid, which keeps a round trip from
        /// failing on new enum values.
        /// </summary>
        public static InteractionMode GetExteralMode(this OblaLio.UserInterface.SectionMode mode)
        {
            switch (mode)
            {
                case OblaLio.UserInterface.SectionMode.Sketch:
                    return InteractionMode.Sketch;
                case OblaLio.UserInterface.SectionMode.Section:
                    return InteractionMode.Section;
                case OblaLio.UserInterface.SectionMode.Solid:
                    return InteractionMode.Solid;
                default:
                    return InteractionMode.Solid;
            }
        }
    }
}
