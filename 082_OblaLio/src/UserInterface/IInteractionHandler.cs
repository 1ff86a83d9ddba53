/*
 * Declares an interaction handler driven by cursor rays: mouse down, mouse move with a returned
 * flag, end of drag and abort. It also renders point arrays, optionally with a line appearance,
 * and bounds the rendering under a transform. Further members name a current context and a
 * survivor handler.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IInteractionHandler : IDrag
    {
        bool IsEnabled { get; set; }
        void MouseDown(ILine cursorRay);
        bool MouseMoved(ILine cursorRay);
        /// <summary>
        /// Both thresholds are passed by ref, so the caller supplies values that the implementation
        /// may change in place.
        /// </summary>
        void GetDragThresholdParameters(ref int pixels, ref int milliseconds);
        void EndDrag(ILine cursorRay);
        bool AbortMouseOperation();
        MouseOperation MouseOperation { get; }
        ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize);
        ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType);
        Box GetRenderingBoundBox(Matrix trans);
        IInteractionContext CurrentContext { get; }
        IInteractionHandler GetSurvivor();
        bool UsesSnapManager { get; }
    }
}
