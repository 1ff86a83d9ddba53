/*
 * Holds five color cursors for the select and pull tools, each loaded once from an embedded cursor
 * resource when the class is first used. The static constructor fills the get-only properties, so
 * every caller shares the same instances. Any exception thrown by a ColorCursor constructor there
 * is rethrown as a TypeInitializationException on each later access to the class.
 */
using System.Reflection;

namespace OblaLio
{
    public static class PublicCursors
    {
        public static ColorCursor SelectToolMoveSelectCursor { get; }
        public static ColorCursor SelectToolDragDetachCursor { get; }
        public static ColorCursor PullToolDefaultCursor { get; }
        public static ColorCursor PullToolAddCursor { get; }
        public static ColorCursor PullToolCutCursor { get; }

        static PublicCursors()
        {
            // This is the assembly that contains this class, so every resource name below must be
            // embedded in it.
            Assembly assembly = Assembly.GetExecutingAssembly();
            SelectToolMoveSelectCursor = new ColorCursor(assembly, "OblaLio.Resources.MoveSelectCursor.cur");
            SelectToolDragDetachCursor = new ColorCursor(assembly, "OblaLio.Resources.DragSketchDetach.cur");
            PullToolDefaultCursor = new ColorCursor(assembly, "OblaLio.Resources.PullCursor.cur");
            PullToolAddCursor = new ColorCursor(assembly, "OblaLio.Resources.PullAddCursor.cur");
            PullToolCutCursor = new ColorCursor(assembly, "OblaLio.Resources.PullCutCursor.cur");
        }
    }
}
