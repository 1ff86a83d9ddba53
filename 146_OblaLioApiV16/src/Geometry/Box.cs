using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// Value wrapper around the program's box (as V17's).
    /// </summary>
    [Serializable]
    public struct Box
    {
        private readonly OblaLio.Geometry.Box subject;

        private Box(OblaLio.Geometry.Box subject)
        {
            this.subject = subject;
        }

        internal static Box Wrap(OblaLio.Geometry.Box subject)
        {
            return new Box(subject);
        }

        internal static OblaLio.Geometry.Box Unwrap(string argName, Box wrapper)
        {
            return wrapper.subject;
        }
    }
}
