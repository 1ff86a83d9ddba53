/*
 * Converts visibility and interaction-mode enums between the scripting API and the internal
 * command and user-interface types. Unlike the pattern converters, these never throw. A default
 * label sits beside one named case, so any unmatched value maps to a fixed member.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [OblaLio.Commands.ScriptEnumConverter]
    internal static class VisibilityTypeHelper
    {
        /// <summary>
        /// The default label shares the Show case, so an undefined VisibilityType becomes
        /// VisType.Show.
        /// </summary>
        public static OblaLio.Commands.VisType GetInternal(this VisibilityType vType)
        {
            switch (vType)
            {
                default:
                case VisibilityType.Show:
                    return OblaLio.Commands.VisType.Show;
                case VisibilityType.Hide:
                    return OblaLio.Commands.VisType.Hide;
                case VisibilityType.AlwaysVisible:
                    return OblaLio.Commands.VisType.AlwaysVisible;
            }
        }

        /// <summary>
        /// Uses the same fallback in reverse, so an unrecognised VisType is reported as Show.
        /// </summary>
        public static VisibilityType GetExternal(this OblaLio.Commands.VisType vType)
        {
            switch (vType)
            {
                default:
                case OblaLio.Commands.VisType.Show:
                    return VisibilityType.Show;
                case OblaLio.Commands.VisType.Hide:
                    return VisibilityType.Hide;
                case OblaLio.Commands.VisType.AlwaysVisible:
                    return VisibilityType.AlwaysVisible;
            }
        }
    }

    [OblaLio.Commands.ScriptEnumConverter]
    internal static class InteractionModeHelper
    {
        /// <summary>
        /// An undefined InteractionMode shares the Auto case and becomes SectionMode.Auto.
        /// </summary>
        public static OblaLio.UserInterface.SectionMode GetInternal(this InteractionMode mode)
        {
            switch (mode)
            {
                case InteractionMode.Solid:
                    return OblaLio.UserInterface.SectionMode.Solid;
                case InteractionMode.Surface:
                    return OblaLio.UserInterface.SectionMode.Surface;
                default:
                case InteractionMode.Auto:
                    return OblaLio.UserInterface.SectionMode.Auto;
            }
        }

        /// <summary>
        /// SectionMode.Unknown has no scripting counterpart and is reported as Auto. Unknown
        /// therefore does not survive a round trip: GetExternal followed by GetInternal yields
        /// SectionMode.Auto.
        /// </summary>
        public static InteractionMode GetExternal(this OblaLio.UserInterface.SectionMode mode)
        {
            switch (mode)
            {
                case OblaLio.UserInterface.SectionMode.Solid:
                    return InteractionMode.Solid;
                case OblaLio.UserInterface.SectionMode.Surface:
                    return InteractionMode.Surface;
                case OblaLio.UserInterface.SectionMode.Unknown:
                case OblaLio.UserInterface.SectionMode.Auto:
                default:
                    return InteractionMode.Auto;
            }
        }
    }
}
