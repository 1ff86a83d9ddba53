using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshExportCommand in the window: the meshes written (Meshes, as
    /// picked) and the file.
    /// </summary>
    public class MeshExportCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public MeshExportCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> meshes, string fileName, bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Meshes = meshes == null ? new List<SelectionPoint>() : meshes.ToList();
            FileName = fileName;
        }

        /// <summary>The meshes written, as picked.</summary>
        public ICollection<SelectionPoint> Meshes { get; private set; }

        /// <summary>The STL file written.</summary>
        public string FileName { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshExportCommand(window, Meshes, FileName);
        }
    }
}
