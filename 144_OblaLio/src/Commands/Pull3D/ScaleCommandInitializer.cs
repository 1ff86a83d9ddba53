using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.Pull3D
{
    /// <summary>
    /// Records and replays a scale: the objects scaled (as picked), the anchor point, the factor
    /// and the direction of a scale along one direction, or the non-uniform scale (identity when
    /// the scale is uniform or directional), and whether holes keep their sizes.
    /// </summary>
    public class ScaleCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>A uniform scale about origin, or along direction when given.</summary>
        public ScaleCommandInitializer(ICollection<IEvaluation> objects, Point3D origin, double scaleFactor, Direction? direction, bool preserveHoles,
            ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("objects", objects);
            Objects = SelectionPoint.CreateCollection(objects);
            Origin = origin;
            ScaleFactor = scaleFactor;
            Direction = direction;
            Scale = NonUniformScale.Identity;
            PreserveHoles = preserveHoles;
            Name = "Scale";
        }

        /// <summary>A non-uniform scale.</summary>
        public ScaleCommandInitializer(ICollection<IEvaluation> objects, NonUniformScale scale, bool preserveHoles, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("objects", objects);
            Argument.IsNotNull("scale", scale);
            Objects = SelectionPoint.CreateCollection(objects);
            Origin = scale.Frame.Origin;
            ScaleFactor = 1;
            Scale = scale;
            PreserveHoles = preserveHoles;
            Name = "Scale";
        }

        public ICollection<SelectionPoint> Objects { get; private set; }

        public Point3D Origin { get; private set; }

        public double ScaleFactor { get; private set; }

        public Direction? Direction { get; private set; }

        public NonUniformScale Scale { get; private set; }

        public bool PreserveHoles { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            ICollection<IEvaluation> objects = Objects.Select(p => p.Target).ToList();
            if (Scale != NonUniformScale.Identity)
                return new ScaleCommand(window, window.RootContext, objects, Scale, PreserveHoles);
            return new ScaleCommand(window, window.RootContext, objects, Origin, ScaleFactor, Direction, PreserveHoles);
        }
    }
}
