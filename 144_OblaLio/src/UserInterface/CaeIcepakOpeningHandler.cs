using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handler of the Icepak opening tool: a click on a valid face makes the openings at that face
    /// (<see cref="IcepakOpeningCommand"/>). A click on empty space does nothing.
    /// </summary>
    internal class CaeIcepakOpeningHandler : BaseToolHandler
    {
        public CaeIcepakOpeningHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Openings are made at planar faces, as the grille's face is; a face of a body that is
        /// already an internal opening or a blockage impedance is refused.
        /// </summary>
        public bool IsValidOpeningFace(INominalFace nominalFace)
        {
            if (nominalFace == null || nominalFace.IsDeleted)
                return false;
            if (nominalFace.ModelerFace.SurfaceType != SurfaceType.Plane)
                return false;

            IIcepakBodyAspect icepakBody;
            if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nominalFace.Parent, out icepakBody))
                return true;
            return icepakBody.ObjectType != IcepakObjectType.InternalOpening && icepakBody.ObjectType != IcepakObjectType.BlockageImpedance;
        }

        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint pre = ((IHasSelection)CurrentContext).PreselectionPoint;
            if (pre.IsEmpty)
                return;

            INominalFace face = pre.Target as INominalFace;
            if (!IsValidOpeningFace(face))
                return;

            Session.Current.ExecuteCommand(new IcepakOpeningCommand(Window, face));
        }

        public override string Hint
        {
            get { return OblaLio.Properties.Resources.IcepakOpeningToolSelection; }
        }
    }
}
