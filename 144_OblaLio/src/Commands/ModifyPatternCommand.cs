using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a pattern a new generator (new counts, steps, directions) and a new seed member: the
    /// objects of the old seed member are patterned again with the new generator, the new seed member
    /// holding them, and the old pattern with its copies goes. Patterns made of objects
    /// (IEvaluationPattern) are made again this way; other patterns are not modified here.
    /// </summary>
    public sealed class ModifyPatternCommand : WindowCommand, ICommand
    {
        private readonly IPatternBase pattern;
        private readonly int oldSeedIndex;
        private readonly int newSeedIndex;
        private readonly Matrix transform;
        private readonly IPatternGenerator generator;
        private readonly PatternCommandSelection select;

        /// <summary>
        /// transform is applied to every member transform of the new generator. select says what
        /// is selected afterwards: DontSelect leaves the selection, PatternInfo selects the new
        /// pattern, the others select the seed objects.
        /// </summary>
        public ModifyPatternCommand(IInteractionWindow window, IPatternBase pattern, int oldSeedIndex, int newSeedIndex, Matrix transform,
            IPatternGenerator generator, PatternCommandSelection select)
            : base(window)
        {
            Argument.IsNotNull("pattern", pattern);
            Argument.IsNotNull("generator", generator);
            this.pattern = pattern;
            this.oldSeedIndex = oldSeedIndex;
            this.newSeedIndex = newSeedIndex;
            this.transform = transform;
            this.generator = generator;
            this.select = select;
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
            var evaluationPattern = Occurrence.GetMaster(pattern) as IEvaluationPattern;
            if (evaluationPattern == null || evaluationPattern.Members.Count == 0 || generator.Transforms.Count == 0)
                throw CommandException.Create(Name, pattern);

            int seed = oldSeedIndex >= 0 && oldSeedIndex < evaluationPattern.Members.Count ? oldSeedIndex : 0;
            IList<IEvaluation> templates = evaluationPattern.Members[seed].Evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            if (templates.Count == 0)
                throw CommandException.Create(Name, pattern);

            bool lightweight = evaluationPattern.IsLightweight;
            if (!lightweight)
            {
                // The copies the other members hold go with the old pattern.
                for (int i = 0; i < evaluationPattern.Members.Count; i++)
                {
                    if (i == seed)
                        continue;
                    foreach (IEvaluation copy in evaluationPattern.Members[i].Evaluations.Where(e => e != null && !e.IsDeleted && !templates.Contains(e)).ToList())
                        copy.Delete();
                }
            }
            ((IEvaluation)evaluationPattern).Delete();

            IEvaluationPattern newPattern = PatternCommand.CreateEvaluationPattern(templates, generator, transform, lightweight, newSeedIndex);
            if (newPattern == null)
                throw CommandException.Create(Name, templates.First());
            Pattern = newPattern;

            switch (select)
            {
                case PatternCommandSelection.DontSelect:
                    break;
                case PatternCommandSelection.PatternInfo:
                    ((IHasSelection)Window.RootContext).Selection = new List<IEvaluation> { newPattern };
                    break;
                default:
                    ((IHasSelection)Window.RootContext).Selection = templates.ToList();
                    break;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
