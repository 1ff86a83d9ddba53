using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the mirroring of a body (as picked) about planes, merged or not, with
    /// mirror relationships or not.
    /// </summary>
    public class MirrorCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly CommandResults results;

        public MirrorCommandInitializer(IRootContext context, SelectionPoint selPointNomBody, ICollection<IPlane> mirrorPlanes, IEvaluation mirrorPlaneEval,
            bool mergeObjects, bool createRelationships, CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("selPointNomBody", selPointNomBody);
            this.context = context;
            this.results = results ?? new CommandResults();
            SelPointNomBody = selPointNomBody;
            MirrorPlanes = mirrorPlanes ?? new List<IPlane>();
            MirrorPlaneEval = mirrorPlaneEval;
            MergeObjects = mergeObjects;
            CreateRelationships = createRelationships;
        }

        /// <summary>The body mirrored, as picked.</summary>
        public SelectionPoint SelPointNomBody { get; private set; }

        public ICollection<IPlane> MirrorPlanes { get; private set; }

        /// <summary>The object the mirror plane was taken from.</summary>
        public IEvaluation MirrorPlaneEval { get; private set; }

        public bool MergeObjects { get; private set; }

        public bool CreateRelationships { get; private set; }

        public override ICommand GetCommand()
        {
            var body = SelPointNomBody.Target as INominalBody;
            if (body == null)
                throw new System.ArgumentException("The selection is not a body");
            return new MirrorCommand(context, body, MirrorPlanes, MirrorPlaneEval, false, MergeObjects, CreateRelationships, results);
        }
    }
}
