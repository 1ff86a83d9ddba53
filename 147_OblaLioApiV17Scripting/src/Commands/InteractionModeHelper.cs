/*
 * Converts between the scripting InteractionMode and the internal SectionMode through two
 * switch-based extension methods. The mapping is not one-to-one: ProjectAndSensor maps to
 * SectionMode.None, and None and Empty both map back to ProjectAndSensor, so Empty turns into None
 * after a round trip.
 */
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    [ScriptEnumConverter]
    internal static class InteractionModeHelper
    {
        public static SectionMode GetInternal(this InteractionMode mode)
        {
            switch (mode)
            {
                // Unlisted values yield SectionMode.None rather than throwing, the same result as
                // ProjectAndSensor.
                default:
                    return SectionMode.None;
                case InteractionMode.DirectTouch:
                    return SectionMode.DirectTouch;
                case InteractionMode.ProjectionOnly:
                    return SectionMode.Projection;
                case InteractionMode.ProjectAndSensor:
                    return SectionMode.None;
            }
        }

        public static InteractionMode GetExternal(this SectionMode mode)
        {
            switch (mode)
            {
                case SectionMode.DirectTouch:
                    return InteractionMode.DirectTouch;
                case SectionMode.Projection:
                    return InteractionMode.ProjectionOnly;
                case SectionMode.Empty:
                case SectionMode.None:
                    return InteractionMode.ProjectAndSensor;
                default:
                    return InteractionMode.ProjectAndSensor;
            }
        }
    }
}
