using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the imprint of specific curves and points
    /// (<see cref="ImprintCurvesAndPointsCommand"/>): the objects picked, the points at which they
    /// are imprinted, and the command's tolerance and treatment of instances.
    /// </summary>
    public class FixSpecificCurveOrPointImprintCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly ImprintCurvesAndPointsCommand command;

        public FixSpecificCurveOrPointImprintCommandInitializer(ImprintCurvesAndPointsCommand command, ICollection<IEvaluation> evals, ICollection<Point3D> locationPoints,
            ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("command", command);
            this.command = command;
            Evals = evals ?? new List<IEvaluation>();
            LocationPoints = locationPoints ?? new List<Point3D>();
        }

        /// <summary>The objects picked.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>The points at which the objects are imprinted.</summary>
        public ICollection<Point3D> LocationPoints { get; private set; }

        /// <summary>The distance within which a curve or point counts as lying on a target.</summary>
        public double Tolerance
        {
            get { return command.Tolerance; }
        }

        /// <summary>How instances are treated, as the scripting interface of version 23 spells it (same numbers).</summary>
        public Api.V23.ImprintInstanceType ImprintInstanceType
        {
            get { return (Api.V23.ImprintInstanceType)(int)command.InstanceType; }
        }

        public override ICommand GetCommand()
        {
            return command;
        }
    }
}
