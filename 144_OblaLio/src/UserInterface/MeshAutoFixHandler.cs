using System.Linq;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handler of the mesh auto fix tool: a picked mesh is mended at once (MeshAutoFixCommand), as
    /// the tool's box pick does.
    /// </summary>
    internal class MeshAutoFixHandler : BaseMeshClickHandler
    {
        public MeshAutoFixHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is IMesh;
        }

        /// <summary>
        /// Mends the picked meshes; the meshes mended are replaced, so the targets are cleared.
        /// </summary>
        public override bool ExecuteCommand()
        {
            var targets = AliveTargetPoints.Where(point => point.Target is IMesh).ToList();
            if (targets.Count == 0)
                return true;

            var command = new MeshAutoFixCommand(Window, targets);
            if (Session.Current.ExecuteCommand(command))
            {
                TargetPoints.Clear();
                UpdateHighlighting();
            }
            return true;
        }

        public override string Hint
        {
            get { return HintResources.MeshAutoFixSelectMesh; }
        }
    }
}
