#pragma warning disable 1591


namespace OblaLio.Api.V17
{
    internal static class DockLocationHelper
    {
        /// <summary>
        /// Maps the public dock enum to the internal one. Any value not listed, including an
        /// undefined cast integer, falls back to Left without an error.
        /// </summary>
        public static OblaLio.DockLocation ToInternal(this DockLocation dockLocation)
        {
            switch (dockLocation)
            {
                case DockLocation.Left: return OblaLio.DockLocation.Left;
                case DockLocation.Right: return OblaLio.DockLocation.Right;
                case DockLocation.Bottom: return OblaLio.DockLocation.Bottom;
                case DockLocation.Top: return OblaLio.DockLocation.Top;
                default: return OblaLio.DockLocation.Left;
            }
        }
    }
}
