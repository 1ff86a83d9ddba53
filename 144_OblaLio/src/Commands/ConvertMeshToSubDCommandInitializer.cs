using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertMeshToSubDCommand in the active window: the meshes converted
    /// and the fit tolerance; the meshes are replaced.
    /// </summary>
    public class ConvertMeshToSubDCommandInitializer : EvalTrackerCommandInitializer
    {
        public ConvertMeshToSubDCommandInitializer(ICollection<IEvaluation> meshes, double fitTol, ICommandInfo info = null)
            : base(info != null, info)
        {
            Meshes = meshes ?? new List<IEvaluation>();
            FitTol = fitTol;
        }

        /// <summary>The meshes converted, as given.</summary>
        public ICollection<IEvaluation> Meshes { get; private set; }

        public double FitTol { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertMeshToSubDCommand(InteractionWindow.ActiveWindow, Meshes.OfType<IMesh>().ToList(), FitTol, false, false);
        }
    }
}
