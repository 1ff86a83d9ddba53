/*
 * Render handle that lets the thread tool draw in the window: it reports the tool's current
 * context as its own and forwards each Render call to the tool's DoRender, which highlights the
 * face an edge would be threaded on.
 */
namespace OblaLio.UserInterface
{
    using Geometry;
    using UserInterface;

    public partial class NominalThreadTool
    {
        private class NominalThreadToolRenderHandle : AbstractHandle, ICustomRender
        {
            private readonly NominalThreadTool tool;

            public NominalThreadToolRenderHandle(IInteractionWindow window, NominalThreadTool tool) : base(window)
            {
                this.tool = tool;
            }

            public override IInteractionContext CurrentContext
            {
                get
                {
                    return tool.CurrentContext;
                }
            }

            public bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
            {
                return tool.DoRender(render, pixelSize, highLight);
            }
        }
    }
}
