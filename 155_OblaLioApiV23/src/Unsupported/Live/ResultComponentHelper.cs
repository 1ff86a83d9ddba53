/*
 * Converts result components between the engine's ScComponentType and the public ComponentType,
 * where SUM and Sum differ only in case and the other members keep the same name. Null and any
 * unlisted value fall back to X in both directions, so an X result can also stand for a missing
 * component.
 */
using OblaLio.SpecialResultsFoundation.Commands;

namespace OblaLio.Api.V23.Unsupported.Live
{
    internal static class ResultComponentHelper
    {
        public static ComponentType ToExternal(this ScComponentType? internalResultComponent)
        {
            if (!internalResultComponent.HasValue)
                return ComponentType.X;
            switch (internalResultComponent.Value)
            {
                case ScComponentType.X: return ComponentType.X;
                case ScComponentType.Y: return ComponentType.Y;
                case ScComponentType.Z: return ComponentType.Z;
                case ScComponentType.SUM: return ComponentType.Sum;
            }
            return ComponentType.X;
        }

        public static ScComponentType ToInternal(this ComponentType resultComponent)
        {
            switch (resultComponent)
            {
                case ComponentType.X: return ScComponentType.X;
                case ComponentType.Y: return ScComponentType.Y;
                case ComponentType.Z: return ScComponentType.Z;
                case ComponentType.Sum: return ScComponentType.SUM;
            }
            // An unlisted public component is sent to the engine as X.
            return ScComponentType.X;
        }
    }
}
