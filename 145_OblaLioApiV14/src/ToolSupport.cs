using OblaLio.Geometry;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Pairs a Tool with its InnerTool for the handlers that serve both (as V20's ToolSupport).
    /// </summary>
    internal class ToolSupport
    {
        private readonly Tool tool;
        private readonly InnerTool innerTool;

        public ToolSupport(Tool tool, InnerTool innerTool)
        {
            this.tool = tool;
            this.innerTool = innerTool;
        }

        public Tool Tool
        {
            get { return tool; }
        }

        public InnerTool InnerTool
        {
            get { return innerTool; }
        }

        public bool MethodIsOverridden(string methodName)
        {
            return innerTool.MethodIsOverridden(methodName);
        }

        /// <summary>
        /// Maps geometry into the tool's current interaction context, so the result changes
        /// whenever InteractionContext changes.
        /// </summary>
        public TGeometry ToContext<TGeometry>(TGeometry geom) where TGeometry : class, IGeometry
        {
            return innerTool.InteractionContext.GeometryToContext(geom);
        }
    }
}
