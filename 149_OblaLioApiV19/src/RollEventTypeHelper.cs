/*
 * Extension method that maps the internal roll event type to the public one. Committed and
 * Temporary map by name, and any other value is reported as Committed.
 */
namespace OblaLio.Api.V19
{
    internal static class RollEventTypeHelper
    {
        public static RollEventType ToExternal(this OblaLio.SessionCore.RollEventType rollEventType)
        {
            switch (rollEventType)
            {
                case OblaLio.SessionCore.RollEventType.Committed:
                    return RollEventType.Committed;
                case OblaLio.SessionCore.RollEventType.Temporary:
                    return RollEventType.Temporary;
            }
            return RollEventType.Committed;
        }
    }
}
