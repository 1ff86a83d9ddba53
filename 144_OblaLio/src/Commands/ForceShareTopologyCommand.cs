using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Forces two touching faces to share their topology: the faces are imprinted on each other
    /// within the tolerance (the modeler's overlapping-face imprint), and the faces they became
    /// are put in one shared topology face group of the active window's root part.
    /// </summary>
    public sealed class ForceShareTopologyCommand : WindowCommand, ICommand
    {
        private readonly INominalFace firstFace;
        private readonly INominalFace secondFace;
        private readonly double tolerance;

        public ForceShareTopologyCommand(IInteractionWindow window, INominalFace firstFace, INominalFace secondFace, double tolerance)
            : base(window)
        {
            Argument.IsNotNull("firstFace", firstFace);
            Argument.IsNotNull("secondFace", secondFace);
            this.firstFace = firstFace;
            this.secondFace = secondFace;
            this.tolerance = tolerance;
        }

        /// <summary>The shared topology face group made, if any.</summary>
        public ISharedTopologyFaceGroup Result { get; private set; }

        public string Name
        {
            get { return "Force Share Topology"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (firstFace.IsDeleted || secondFace.IsDeleted)
                return;
            INominalFace first = Occurrence.GetMaster(firstFace);
            INominalFace second = Occurrence.GetMaster(secondFace);
            using (var progress = new ProgressTrackerTask(1, false))
                DefaultModeler.Modeler.ImprintOverlappingFaces(new List<IFace> { first.ModelerFace, second.ModelerFace }, progress, tolerance);

            var shared = new List<INominalFace>();
            foreach (INominalFace face in new[] { first, second })
                shared.AddRange(face.WalkSelfOrSurvivors.OfType<INominalFace>().Where(f => !f.IsDeleted));
            IPart part = CurrentPartHelper.GetRootPart(Window);
            if (part != null && shared.Count > 1)
                Result = SharedTopologyFaceGroup.Create(part, shared.Distinct().ToList(), tolerance);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
