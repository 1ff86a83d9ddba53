using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Shows the shared topology of the bodies and beams: each shared face, edge and vertex group
    /// of the root part they take part in is a problem area
    /// (<see cref="ShareTopologyHelper.PopulateSharedProblemAreas"/>), for looking at; the tool
    /// changes nothing.
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(STCheckerTool))]
    internal class STCheckerToolHandler : BaseFixHandler, IUSProblemAreaFactory
    {
        private readonly IPart rootPart;

        public STCheckerToolHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPartMaster(window);
        }

        public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedFaceProblemArea(RootProblemArea, evals, null, imprintTolerance);
        }

        public ISharedFaceProblemArea CreateSharedFaceProblemArea(ICollection<IEvaluation> evals, IFaceRendering faceRendering, double imprintTolerance)
        {
            return new SharedFaceProblemArea(RootProblemArea, evals, faceRendering, imprintTolerance);
        }

        public ISharedEdgeProblemArea CreateSharedEdgeProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedEdgeProblemArea(RootProblemArea, evals, imprintTolerance);
        }

        public ISharedVertexProblemArea CreateSharedVertexProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
        {
            return new SharedVertexProblemArea(RootProblemArea, evals, imprintTolerance);
        }

        public IForceShareNSProblemArea CreateForceShareProblemArea(ICollection<IEvaluation> evals, string name)
        {
            return new ForceSharedNSProblemArea(RootProblemArea, evals, name);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            ICollection<IBeam> beams = ShareTopologyHelper.PopulateBodiesAndBeamsFromPart(Window, rootPart, false).Second;
            bool sharedInterrupted = false;
            List<IProblemArea> problemAreas = ShareTopologyHelper.PopulateSharedProblemAreas(rootPart, nomBodies, beams, this, true, ref sharedInterrupted)
                .OfType<IProblemArea>().ToList();
            interrupted = sharedInterrupted;
            return problemAreas;
        }

        /// <summary>
        /// The checker only shows: nothing is fixed.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalBody || selection is IBeam;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Bodies | PickBoxFilter.Beams; }
        }

        protected override string PostHint()
        {
            return string.Empty;
        }

        protected override string PreHint()
        {
            return string.Empty;
        }
    }
}
