using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a <see cref="CreateTubeCommand"/>: the path objects (edges, sketch or
    /// design curves), the extrude mode and the radius. The path is the curves of the objects.
    /// </summary>
    public class CreateTubeCommandCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;

        public CreateTubeCommandCommandInitializer(IRootContext rootContext, IEnumerable<IEvaluation> paths, ExtrudeType extrudeMode, double radius,
            ICommandInfo info, bool trackEvals)
            : base(trackEvals, info)
        {
            this.rootContext = rootContext;
            Paths = paths == null ? new List<IEvaluation>() : paths.ToList();
            ExtrudeMode = extrudeMode;
            Radius = radius;
        }

        /// <summary>The objects whose curves the tube follows.</summary>
        public ICollection<IEvaluation> Paths { get; private set; }

        /// <summary>How the tube is merged with the bodies there.</summary>
        public ExtrudeType ExtrudeMode { get; private set; }

        /// <summary>The radius of the tube.</summary>
        public double Radius { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext context = rootContext ?? InteractionWindow.ActiveWindow.RootContext;
            List<ITrimmedCurve> curves = Paths.Where(e => e != null && !e.IsDeleted)
                .Select(e => e.GetHasGeometry<ICurve>() as ITrimmedCurve)
                .Where(c => c != null).ToList();
            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            return new CreateTubeCommand(context, designContext, curves, ExtrudeMode, Radius);
        }
    }
}
