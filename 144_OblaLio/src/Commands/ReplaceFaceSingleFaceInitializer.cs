using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ReplaceWithSingleFaceCommand: the faces replaced, the faces the patch
    /// keeps tangent to and the three flags of the replacement (fail where a fill can heal, allow a
    /// patch per body, ask for a closed loop).
    /// </summary>
    public class ReplaceFaceSingleFaceInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;

        public ReplaceFaceSingleFaceInitializer(IRootContext rootContext, ICollection<IEvaluation> nomFaces, ICollection<IEvaluation> nomTangentFaces,
            bool failIfCanFill, bool allowMultiPatch, bool enforceClosedLoopCheck, ICommandInfo info = null, bool trackEvals = false)
            : base(trackEvals, info)
        {
            this.rootContext = rootContext;
            NomFaces = nomFaces == null ? new List<IEvaluation>() : nomFaces.ToList();
            NomTangentFaces = nomTangentFaces == null ? new List<IEvaluation>() : nomTangentFaces.ToList();
            FailIfCanFill = failIfCanFill;
            AllowMultiPatch = allowMultiPatch;
            EnforceClosedLoopCheck = enforceClosedLoopCheck;
        }

        /// <summary>The faces replaced by one face.</summary>
        public ICollection<IEvaluation> NomFaces { get; private set; }

        /// <summary>The faces the new face keeps tangent to.</summary>
        public ICollection<IEvaluation> NomTangentFaces { get; private set; }

        /// <summary>Whether nothing is done where a fill heals the faces by itself.</summary>
        public bool FailIfCanFill { get; private set; }

        /// <summary>Whether faces of several bodies each get a face.</summary>
        public bool AllowMultiPatch { get; private set; }

        /// <summary>Whether an open chain is refused rather than closed.</summary>
        public bool EnforceClosedLoopCheck { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext context = rootContext ?? InteractionWindow.ActiveWindow.RootContext;
            return ReplaceWithSingleFaceCommand.TryCreate(context, NomFaces, NomTangentFaces, FailIfCanFill, AllowMultiPatch, EnforceClosedLoopCheck);
        }
    }
}
