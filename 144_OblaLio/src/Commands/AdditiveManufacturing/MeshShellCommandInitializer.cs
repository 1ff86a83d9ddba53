using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshShellCommand in the window: the meshes or bodies shelled (Evals),
    /// the facets picked to be open (OpenEvals as picked, or mesh points), the thickness (its sign
    /// the direction: negative inward), the infill (type, increment, strut thickness, fillet
    /// radius, custom pattern, scale to fit, variable infill), whether the originals are kept and
    /// whether nominal bodies are shelled too.
    /// </summary>
    public class MeshShellCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IMeshPoint> openMeshPoints;
        private MeshShellCommand command;

        public MeshShellCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> evals, ICollection<IMeshPoint> openMeshPoints,
            ICollection<SelectionPoint> openEvals, double o, double i, double it, double r, MeshInfillType f, bool k, INominalBody p,
            bool boundingBoxFit, bool vi, bool addToNominalBodies, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.openMeshPoints = openMeshPoints;
            Evals = evals ?? new List<SelectionPoint>();
            OpenEvals = openEvals;
            Thickness = o;
            InfillIncrement = i;
            InfillThickness = it;
            FilletRadius = r;
            InfillType = f;
            KeepOriginal = k;
            CustomPattern = p;
            ScaleToFit = boundingBoxFit;
            AllowVariableInfill = vi;
            AddToNominalBodies = addToNominalBodies;
        }

        /// <summary>The meshes or bodies shelled, as picked.</summary>
        public ICollection<SelectionPoint> Evals { get; private set; }

        /// <summary>The faces picked to be open, as picked; null when none.</summary>
        public ICollection<SelectionPoint> OpenEvals { get; private set; }

        /// <summary>The wall thickness; negative puts the wall inside.</summary>
        public double Thickness { get; private set; }

        /// <summary>The infill cell size.</summary>
        public double InfillIncrement { get; private set; }

        /// <summary>The infill strut thickness.</summary>
        public double InfillThickness { get; private set; }

        public double FilletRadius { get; private set; }

        public MeshInfillType InfillType { get; private set; }

        public bool KeepOriginal { get; private set; }

        /// <summary>The body whose shape is the infill cell; null for none.</summary>
        public INominalBody CustomPattern { get; private set; }

        /// <summary>Whether the infill is scaled to fit the bounding box.</summary>
        public bool ScaleToFit { get; private set; }

        public bool AllowVariableInfill { get; private set; }

        /// <summary>Whether nominal bodies picked are shelled too (faceted first).</summary>
        public bool AddToNominalBodies { get; private set; }

        /// <summary>The shells made; null until the command has run.</summary>
        public ICollection<IMesh> ResultMeshes
        {
            get { return command == null ? null : command.ResultMeshes; }
        }

        public override ICommand GetCommand()
        {
            List<IEvaluation> openFaces = new List<IEvaluation>();
            if (OpenEvals != null)
                openFaces.AddRange(OpenEvals.Select(sp => sp.Target));
            if (openMeshPoints != null)
                openFaces.AddRange(openMeshPoints.Cast<IEvaluation>());

            command = new MeshShellCommand(window, Evals.Select(sp => sp.Target).ToList(), openFaces, Thickness, InfillIncrement, InfillThickness,
                FilletRadius, InfillType, KeepOriginal, CustomPattern, ScaleToFit, AllowVariableInfill, AddToNominalBodies);
            return command;
        }
    }
}
