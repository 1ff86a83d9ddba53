using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds faces of different bodies that lie on each other within the maximum distance
    /// without meeting (<see cref="FindFixHelper.FindDuplicateFaces"/>), one problem area a group,
    /// and makes the selected ones meet: the first face of a group keeps its place and the other
    /// faces take its surface (<see cref="ReplaceFacesCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixNearFacesTool))]
    internal class FixNearFacesHandler : BaseFixHandler
    {
        /// <summary>
        /// 0.1 mm at first, the distance the other find tools start from. Static, so the last
        /// distance outlives this handler.
        /// </summary>
        private static double maxDistance = 0.0001;

        public FindMaxDistanceOptionsPanelGroup optionsGroup;

        public FixNearFacesHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public double MaxDistance
        {
            get { return maxDistance; }
            set { maxDistance = value; }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FindMaxDistanceOptionsPanelGroup(optionsPanel, this);
                UpdateOptionsGroup();
                optionsGroup.DistanceInput.MinimumValue = Accuracy.LengthAccuracy;
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            else if (optionsGroup != null)
            {
                MaxDistance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Shows the handler's distance in the options group, when there is one.
        /// </summary>
        public void UpdateOptionsGroup()
        {
            if (optionsGroup != null)
                ((IValueOption<double>)optionsGroup.DistanceInput).SetValue(MaxDistance);
        }

        /// <summary>
        /// Any change of the distance reruns the search right away.
        /// </summary>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (optionsGroup != null)
                MaxDistance = ((IValueOption<double>)optionsGroup.DistanceInput).Value;
            UpdateProblemAreas(true);
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (IList<INominalFace> faces in FindFixHelper.FindDuplicateFaces(Window, nomBodies, MaxDistance, interruptor))
            {
                if (faces.Select(f => f.Parent).Distinct().Count() < 2)
                    continue;

                problemAreas.Add(new FaceProblemArea(RootProblemArea, faces, this));
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }

            if (interruptor.Interrupted)
                interrupted = true;
            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<INominalFace> faces = selectionPoints.Select(p => p.Target).OfType<INominalFace>().Where(f => !f.IsDeleted).Distinct().ToList();
            if (faces.Count < 2)
                return null;
            return new FixNearFacesCommand(Window, faces[0], faces.Where(f => f.Parent != faces[0].Parent).ToList());
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalFace;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Faces; }
        }

        protected override string PostHint()
        {
            return string.Empty;
        }

        protected override string PreHint()
        {
            return string.Empty;
        }

        /// <summary>
        /// The target faces take the surface of the reference face.
        /// </summary>
        private class FixNearFacesCommand : FixCommand
        {
            private readonly INominalFace reference;
            private readonly ICollection<INominalFace> targets;

            public FixNearFacesCommand(IInteractionWindow window, INominalFace reference, ICollection<INominalFace> targets)
                : base(window)
            {
                this.reference = reference;
                this.targets = targets;
            }

            public override string NameSingular { get { return "Fix Near Faces"; } }

            public override string NamePlural { get { return "Fix Near Faces"; } }

            public override string ProgressMessage { get { return "Fixing near faces..."; } }

            public override void Apply()
            {
                if (targets.Count == 0)
                    return;
                Session.Current.ExecuteCommand(new ReplaceFacesCommand(Window.RootContext, targets, new List<IEvaluation> { reference }));
            }
        }
    }
}
