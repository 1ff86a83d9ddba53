using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands.Intersect
{
    /// <summary>
    /// Records and replays a SliceBodyByFacesCommand: the bodies sliced, the cutting faces and
    /// whether the cutting surfaces are extended past the bodies.
    /// </summary>
    public class SliceBodyByFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IDocument document;
        private readonly CommandResults results;

        public SliceBodyByFacesCommandInitializer(IDocument document, ICollection<INominalBody> targetNomBodies, ICollection<INominalFace> toolNomFaces, bool extendSurfaces,
            CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            this.document = document;
            TargetNomBodies = targetNomBodies;
            ToolNomFaces = toolNomFaces;
            ExtendSurfaces = extendSurfaces;
            this.results = results;
        }

        /// <summary>The bodies sliced.</summary>
        public ICollection<INominalBody> TargetNomBodies { get; private set; }

        /// <summary>The faces the bodies are cut by.</summary>
        public ICollection<INominalFace> ToolNomFaces { get; private set; }

        /// <summary>Whether the cutting surfaces are extended past the bodies.</summary>
        public bool ExtendSurfaces { get; private set; }

        public override ICommand GetCommand()
        {
            return SliceBodyByFacesCommand.Create(this.document, TargetNomBodies, ToolNomFaces, ExtendSurfaces, this.results, false);
        }
    }
}
