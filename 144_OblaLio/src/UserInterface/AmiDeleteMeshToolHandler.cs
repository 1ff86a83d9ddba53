using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Picks one body, face, beam or mesh a click and deletes its mesh through AmiDeleteMeshCommand,
    /// keeping the mesh settings and controls.
    /// </summary>
    internal class AmiDeleteMeshToolHandler : BaseToolHandler
    {
        public AmiDeleteMeshToolHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override string Hint
        {
            get { return Properties.HintResources.AmiDeleteMeshSelectBodies; }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is INominalBody || target is INominalFace || target is IBeam || target is IMesh;
        }

        public override void StartClick(ILine cursorRay)
        {
            IEvaluation target = CurrentContext.Preselection;
            if (target == null)
                return;
            Window.Session.ExecuteCommand(new AmiDeleteMeshCommand(Window, new List<IEvaluation> { target }, DeleteMeshSetting.Nothing, false, true));
        }

        public override void Click(ILine cursorRay)
        {
        }
    }
}
