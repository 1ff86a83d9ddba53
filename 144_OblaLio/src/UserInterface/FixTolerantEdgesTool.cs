/*
 * Tool that adds nothing to BaseFixTool with FixTolerantEdgesHandler beyond its constructor.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Geometry;

    internal class FixTolerantEdgesTool : BaseFixTool<FixTolerantEdgesHandler>
    {
        public FixTolerantEdgesTool(IInteractionWindow window)
            : base(window)
        {
        }
    }
}
