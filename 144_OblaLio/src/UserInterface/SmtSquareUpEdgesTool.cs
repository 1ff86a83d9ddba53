/*
 * Square-up-edges tool that creates its handler on construction and passes the after-selection
 * render pass, with its pixel size and highlight flag, to the handler's Render.
 */
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class SmtSquareUpEdgesTool : AbstractSmtBaseTool, ICustomRenderAfterSelection
    {
        public SmtSquareUpEdgesTool(IInteractionWindow window)
            : base(window)
        {
            base.Handler = new SmtSquareUpEdgesHandler(window);
        }

        bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics graphics, double pixelSize, bool highLight)
        {
            return base.Handler.Render(graphics, pixelSize, highLight);
        }
    }
}
