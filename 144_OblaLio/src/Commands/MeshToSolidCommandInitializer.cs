using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshToSolidCommand in the active window: the meshes converted and
    /// whether faces are merged.
    /// </summary>
    public class MeshToSolidCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly ICollection<IEvaluation> meshes;

        public MeshToSolidCommandInitializer(ICollection<IEvaluation> meshes, bool mergeFaces, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.meshes = meshes == null ? new List<IEvaluation>() : meshes.ToList();
            MergeFaces = mergeFaces;
        }

        /// <summary>Whether facets lying in one surface are merged into one face.</summary>
        public bool MergeFaces { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshToSolidCommand(InteractionWindow.ActiveWindow, meshes, MergeFaces);
        }
    }
}
