using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ReplaceFacesCommand: the faces replaced and the surfaces (faces,
    /// planes, bodies) that replace them, in the root context given.
    /// </summary>
    public class ReplaceFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public ReplaceFacesCommandInitializer(IRootContext context, ICollection<INominalFace> targetFaces, ICollection<IEvaluation> replacements, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            TargetFaces = targetFaces ?? new List<INominalFace>();
            Replacements = replacements ?? new List<IEvaluation>();
        }

        /// <summary>The faces replaced.</summary>
        public ICollection<INominalFace> TargetFaces { get; private set; }

        /// <summary>The surfaces that replace them.</summary>
        public ICollection<IEvaluation> Replacements { get; private set; }

        public override ICommand GetCommand()
        {
            return new ReplaceFacesCommand(context ?? InteractionWindow.ActiveWindow.RootContext, TargetFaces, Replacements);
        }
    }
}
