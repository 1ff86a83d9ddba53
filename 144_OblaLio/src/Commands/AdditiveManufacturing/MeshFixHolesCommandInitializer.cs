using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshFixHolesCommand in the window on the loops the mesh points give.
    /// FixAll tells a fix of every hole found (SelectionPoints then the areas left out: none here)
    /// from a fix of the holes given (SelectionPoints then the one area of the mesh points).
    /// </summary>
    public class MeshFixHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IMeshPoint> meshPoints;
        private readonly IList<ITrimmedCurve> guideCurves;

        public MeshFixHolesCommandInitializer(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, MeshBodyHelper.FillOption1 options1,
            MeshBodyHelper.FillOption2 options2, IList<ITrimmedCurve> guideCurves, bool fixAll, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.meshPoints = meshPoints ?? new List<IMeshPoint>();
            this.guideCurves = guideCurves;
            Options1 = options1;
            Options2 = options2;
            FixAll = fixAll;
            SelectionPoints = fixAll
                ? new List<ICollection<SelectionPoint>>()
                : new List<ICollection<SelectionPoint>> { SelectionPoint.CreateCollection(this.meshPoints.Cast<IEvaluation>()) };
        }

        /// <summary>Patch or cap.</summary>
        public MeshBodyHelper.FillOption1 Options1 { get; private set; }

        /// <summary>The loops of a mesh together or each separately.</summary>
        public MeshBodyHelper.FillOption2 Options2 { get; private set; }

        /// <summary>Whether every hole found is filled, rather than the holes given.</summary>
        public bool FixAll { get; private set; }

        /// <summary>The problem areas as selection points, for the script generators.</summary>
        public ICollection<ICollection<SelectionPoint>> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshFixHolesCommand(window, meshPoints, Options1, Options2, guideCurves, null);
        }
    }
}
