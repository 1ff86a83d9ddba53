using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes the radius of a circular pattern by delta: the seed member's objects move away
    /// from the pattern's axis by delta (towards it for a negative delta), and the pattern is made
    /// again from them with the same generator (as ModifyPatternCommand makes it), so every member
    /// stands at the new radius.
    /// </summary>
    public sealed class ModifyCircularPatternRadiusCommand : WindowCommand, ICommand
    {
        private readonly IPatternBase pattern;
        private readonly CircularPatternGenerator generator;
        private readonly double delta;

        public ModifyCircularPatternRadiusCommand(IInteractionWindow window, IPatternBase pattern, CircularPatternGenerator generator, double delta)
            : base(window)
        {
            Argument.IsNotNull("pattern", pattern);
            Argument.IsNotNull("generator", generator);
            this.pattern = pattern;
            this.generator = generator;
            this.delta = delta;
        }

        /// <summary>The pattern made, once the command has run.</summary>
        public IEvaluationPattern Pattern { get; private set; }

        public string Name
        {
            get { return Properties.Resources.Pattern; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.LengthIsZero(delta))
                return;
            var evaluationPattern = Occurrence.GetMaster(pattern) as IEvaluationPattern;
            if (evaluationPattern == null || evaluationPattern.Members.Count == 0)
                throw CommandException.Create(Name, pattern);

            List<IEvaluation> seed = evaluationPattern.Members[0].Evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            Box box = Box.Create(seed.OfType<IBounded>(), Matrix.Identity);
            if (box.IsEmpty)
                throw CommandException.Create(Name, pattern);

            Point3D center = box.Center;
            Vector radial = center - generator.Axis.ProjectPoint(center).Point;
            if (Accuracy.LengthIsZero(radial.Magnitude))
                throw CommandException.Create(Name, pattern);
            PullHelper.UpdatePassengersPosition(seed, Matrix.CreateTranslation(delta * radial.Direction.UnitVector));

            var modify = new ModifyPatternCommand(Window, pattern, 0, 0, Matrix.Identity, generator, PatternCommandSelection.DontSelect);
            modify.Prepare();
            modify.Apply();
            Pattern = modify.Pattern;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
