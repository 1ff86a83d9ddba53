using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshShrinkwrapCommand in the window: the bodies and meshes wrapped,
    /// the conforming faces, the minimum and maximum size, whether the feature angle was given and
    /// its value, the curvature normal angle, whether the originals are kept and the secondary gap
    /// size (-1: none).
    /// </summary>
    public class MeshShrinkwrapCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshShrinkwrapCommand command;

        public MeshShrinkwrapCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> bodies, ICollection<SelectionPoint> faces,
            double minSize, double maxSize, bool useFeatureAngle, double featureAngle, bool keepOriginal, double secondarySelectionGapSize,
            ICommandInfo info = null, bool trackEvals = false)
            : this(window, bodies, faces, minSize, maxSize, useFeatureAngle, featureAngle, 0.0, keepOriginal, secondarySelectionGapSize, info, trackEvals)
        {
        }

        public MeshShrinkwrapCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> bodies, ICollection<SelectionPoint> faces,
            double minSize, double maxSize, bool useFeatureAngle, double featureAngle, double curvatureNormalAngle, bool keepOriginal,
            double secondarySelectionGapSize, ICommandInfo info = null, bool trackEvals = false)
            : base(trackEvals || info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Bodies = bodies ?? new List<SelectionPoint>();
            Faces = faces ?? new List<SelectionPoint>();
            MinSize = minSize;
            MaxSize = maxSize;
            UseFeatureAngle = useFeatureAngle;
            FeatureAngle = featureAngle;
            CurvatureNormalAngle = curvatureNormalAngle;
            KeepOriginal = keepOriginal;
            SecondarySelectionGapSize = secondarySelectionGapSize;
        }

        /// <summary>The bodies and meshes wrapped, as picked.</summary>
        public ICollection<SelectionPoint> Bodies { get; private set; }

        /// <summary>The conforming faces, as picked (empty for none).</summary>
        public ICollection<SelectionPoint> Faces { get; private set; }

        public double MinSize { get; private set; }

        public double MaxSize { get; private set; }

        /// <summary>Whether the feature angle was given (otherwise FeatureAngle is the default).</summary>
        public bool UseFeatureAngle { get; private set; }

        public double FeatureAngle { get; private set; }

        public double CurvatureNormalAngle { get; private set; }

        public bool KeepOriginal { get; private set; }

        /// <summary>The gap size of the conforming faces; -1 when not given.</summary>
        public double SecondarySelectionGapSize { get; private set; }

        /// <summary>The wrap made; null until the command has run.</summary>
        public ICollection<IMesh> ResultMeshes
        {
            get { return command == null ? null : command.ResultMeshes; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshShrinkwrapCommand(window, Bodies.Select(sp => sp.Target).ToList(), Faces.Select(sp => sp.Target).ToList(),
                MinSize, MaxSize, SecondarySelectionGapSize, UseFeatureAngle, FeatureAngle, CurvatureNormalAngle, KeepOriginal);
            return command;
        }
    }
}
