/*
 * Loads six colored cursors in the static constructor from resources embedded in the executing
 * assembly and exposes them through get-only static properties. Each resource name must exactly
 * match the embedded manifest name, including its namespace prefix. Because loading happens in a
 * static constructor, an exception there surfaces as a TypeInitializationException on first use of
 * the class.
 */
using System.Reflection;

namespace OblaLio.UserInterface
{
    public static class PublicViewCursors
    {
        static PublicViewCursors()
        {
            var assembly = Assembly.GetExecutingAssembly();
            SelectNewPlaneCursor =
                new ColorCursor(assembly, "OblaLio.Resources.SelectPlane.cur");
            ZoomUpCursor =
                new ColorCursor(assembly, "OblaLio.Resources.ZoomCursorUp.cur");
            ZoomDownCursor =
                new ColorCursor(assembly, "OblaLio.Resources.ZoomCursorDown.cur");
            PanCursor =
                new ColorCursor(assembly, "OblaLio.Resources.PanCursor.cur");
            RotateCursor =
                new ColorCursor(assembly, "OblaLio.Resources.RotateCursor.cur");
            TurntableRotateCursor =
                new ColorCursor(assembly, "OblaLio.Resources.TurnCursor.cur");
        }

        public static ColorCursor SelectNewPlaneCursor { get; }
        public static ColorCursor ZoomUpCursor { get; }
        public static ColorCursor ZoomDownCursor { get; }
        public static ColorCursor PanCursor { get; }
        public static ColorCursor RotateCursor { get; }
        public static ColorCursor TurntableRotateCursor { get; }
    }
}
