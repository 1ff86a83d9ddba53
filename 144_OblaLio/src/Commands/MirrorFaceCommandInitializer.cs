using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the mirroring of faces (as picked) about planes, merged or not, with
    /// mirror relationships or not.
    /// </summary>
    public class MirrorFaceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly CommandResults results;

        public MirrorFaceCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointFaces, ICollection<IPlane> mirrorPlanes,
            IEvaluation mirrorPlaneEval, bool mergeObjects, bool createRelationships, CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("selPointFaces", selPointFaces);
            this.window = window;
            this.results = results ?? new CommandResults();
            SelPointFaces = selPointFaces;
            MirrorPlanes = mirrorPlanes ?? new List<IPlane>();
            MirrorPlaneEval = mirrorPlaneEval;
            MergeObjects = mergeObjects;
            CreateRelationships = createRelationships;
            Name = "Mirror";
        }

        /// <summary>The faces mirrored, as picked.</summary>
        public ICollection<SelectionPoint> SelPointFaces { get; private set; }

        public ICollection<IPlane> MirrorPlanes { get; private set; }

        /// <summary>The object the mirror plane was taken from.</summary>
        public IEvaluation MirrorPlaneEval { get; private set; }

        public bool MergeObjects { get; private set; }

        public bool CreateRelationships { get; private set; }

        public override ICommand GetCommand()
        {
            ICollection<INominalFace> faces = SelPointFaces.Select(p => p.Target).OfType<INominalFace>().ToList();
            return new MirrorFaceCommand(InteractionWindow.ActiveWindow ?? window, faces, MirrorPlanes, MirrorPlaneEval, false, MergeObjects, CreateRelationships, results);
        }
    }
}
