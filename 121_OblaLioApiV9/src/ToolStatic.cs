/*
 * Constructs the InnerTool for Tool.Initialize; Tool obtains this factory through
 * SingleCall.Create, so construction runs on whatever instance that call returned.
 */
using OblaLio.Api.V9.Geometry;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V9.Geometry.Point;

namespace OblaLio.Api.V9
{
    internal class ToolStatic : RemoteStatic
    {
        public InnerTool CreateInnerTool( Window window, Tool tool, InteractionMode[] modes, string[] overriddenMethods, string optionsXml )
        {
            return new InnerTool( window, tool, modes, overriddenMethods, optionsXml );
        }
    }
}
