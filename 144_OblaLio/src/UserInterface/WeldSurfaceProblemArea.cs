using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Open edges of a body that lie on faces of another body, to weld onto them; shown as the
    /// edges. Its fix welds the edges onto the faces (<see cref="FixWeldSurfaceCommand"/>).
    /// </summary>
    internal class WeldSurfaceProblemArea : EdgeProblemArea, IProvideFixCommand
    {
        public WeldSurfaceProblemArea(UIObject parent, ICollection<INominalEdge> edges, ICollection<INominalFace> faces, IControlProblemAreaSelection selectionController)
            : base(parent, edges, selectionController)
        {
            Faces = faces;
        }

        /// <summary>The faces the edges are welded onto.</summary>
        public ICollection<INominalFace> Faces { get; private set; }

        public IFixCommand Fix()
        {
            return new FixWeldSurfaceCommand(InteractionWindow.ActiveWindow, TypedEvals, Faces);
        }

        public override IProblemArea Clone()
        {
            return new WeldSurfaceProblemArea(null, TypedEvals, Faces, SelectionController);
        }
    }
}
