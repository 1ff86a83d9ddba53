/*
 * Two custom renderers tint faces on a window's graphics in translucent turquoise with alpha 100.
 * MirrorFaceRenderer keeps the window itself and draws the faces of its mirror datum display.
 * CompositeRelationshipRenderer keeps only the window id, looks the window up again on each
 * render, and draws its composite relationship faces. Both skip deleted faces and always return
 * true.
 */
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class MirrorFaceRenderer : ICustomRender
    {
        private IInteractionWindow window;

        public MirrorFaceRenderer(IInteractionWindow window)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ICollection<INominalFace> faces = window.MirrorDatumDisplay.MirrorFaces;
            // The colour and style are only built when there is at least one mirror face.
            if (faces.Count > 0)
            {
                Color color = Color.FromArgb(100, Color.Turquoise);
                SelectionStyle style = new SelectionStyle(SelectionType.Face, color);

                foreach (INominalFace face in faces)
                {
                    if (!face.IsDeleted)
                        render.DrawFace(face, style, false, true);
                }
            }
            return true;
        }
    }

    internal class CompositeRelationshipRenderer : ICustomRender
    {
        /// <summary>
        /// Only the id is stored, and each Render resolves it again through
        /// InteractionWindow.FindWindow.
        /// </summary>
        private readonly int windowId;

        public CompositeRelationshipRenderer(IInteractionWindow window)
        {
            Argument.IsNotNull("window", window);
            this.windowId = window.Id;
        }

        private IInteractionWindow Window
        {
            get { return InteractionWindow.FindWindow(this.windowId); }
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = Color.FromArgb(100, Color.Turquoise);
            SelectionStyle style = new SelectionStyle(SelectionType.Face, color);

            ICollection<INominalFace> faces = this.Window.GetCompositeRelationshipFaces();
            foreach (INominalFace face in faces)
            {
                // Null entries are skipped here as well as deleted ones, while the mirror renderer
                // checks only IsDeleted.
                if (face != null && !face.IsDeleted)
                    render.DrawFace(face, style, false, true);
            }
            return true;
        }
    }
}
