/*
 * Draws a fixed set of faces as a secondary selection whenever the root context's modification
 * options keep mirror relationships, and draws nothing otherwise. Render reports true in both
 * cases.
 */
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    class MirrorRendererTransformHandle : AbstractHandle, ICustomRender
    {
        Set<INominalFace> mirrorFaces;

        public MirrorRendererTransformHandle(IInteractionWindow window, Set<INominalFace> mirrorFaces) : base(window)
        {
            this.mirrorFaces = mirrorFaces;
        }

        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (Window.RootContext.ModificationOptions.MaintainMirrorRelationships)
            {
                foreach (INominalFace face in mirrorFaces)
                    render.DrawFace(face, SelectionStyle.Secondary, false, true);
            }
            return true;
        }
    }
}
