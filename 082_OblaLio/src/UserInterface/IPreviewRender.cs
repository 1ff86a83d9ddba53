
/*
 * Declares preview rendering at a given pixel size, plus a preview flag.
 */
namespace OblaLio.UserInterface
{
    public interface IPreviewRender
    {
        void RenderPreview(IGraphics render, double pixelSize);

        bool IsPreview { get; }
    }
}
