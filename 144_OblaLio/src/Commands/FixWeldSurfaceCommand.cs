using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes a weld problem area: makes the weld surfaces between its source edges and target
    /// faces, as CreateWeldCommand does.
    /// </summary>
    public sealed class FixWeldSurfaceCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<INominalFace> faces;

        public FixWeldSurfaceCommand(IInteractionWindow window, ICollection<INominalEdge> edges, ICollection<INominalFace> faces)
            : base(window)
        {
            this.edges = (edges ?? new List<INominalEdge>()).Where(e => e != null).ToList();
            this.faces = (faces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The weld surface bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public override string NameSingular
        {
            get { return "Create Weld Surface"; }
        }

        public override string NamePlural
        {
            get { return "Create Weld Surfaces"; }
        }

        public override string ProgressMessage
        {
            get { return "Creating weld surfaces..."; }
        }

        public override void Apply()
        {
            CreatedBodies = CreateWeldCommand.CreateWelds(edges, faces);
        }
    }
}
