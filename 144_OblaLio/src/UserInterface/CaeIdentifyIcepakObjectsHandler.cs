using System;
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
    /// Finds the bodies that are not yet identified as Icepak objects, one problem area a body,
    /// and identifies the selected ones as the object type chosen in the options
    /// (<see cref="FixIdentifyIcepakObjectsCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(CaeIdentifyIcepakObjectsTool))]
    internal class CaeIdentifyIcepakObjectsHandler : BaseFixHandler
    {
        /// <summary>
        /// Static, so the last type chosen outlives this handler; a block at first, the first type
        /// the options offer.
        /// </summary>
        private static IcepakObjectType objectType = IcepakObjectType.IcepakBlock;

        private CaeIdentifyIcepakObjectsOptionsPanelGroup optionsGroup;

        public CaeIdentifyIcepakObjectsHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public IcepakObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new CaeIdentifyIcepakObjectsOptionsPanelGroup(optionsPanel, this);
                optionsGroup.ObjectType = ObjectType;
                optionsGroup.ObjectTypeChanged += optionsGroup_ObjectTypeChanged;
            }
            else if (optionsGroup != null)
            {
                optionsGroup.ObjectTypeChanged -= optionsGroup_ObjectTypeChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        private void optionsGroup_ObjectTypeChanged(object sender, EventArgs e)
        {
            ObjectType = optionsGroup.ObjectType;
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            foreach (INominalBody nomBody in nomBodies)
            {
                if (interruptor.Check())
                {
                    interrupted = true;
                    break;
                }
                if (nomBody.IsDeleted || FindFixHelper.IsValidIcepakBody(nomBody))
                    continue;

                problemAreas.Add(new BodyProblemArea(RootProblemArea, new List<INominalBody> { nomBody }));
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }
            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<INominalBody> bodies = selectionPoints.Select(p => p.Target).OfType<INominalBody>().Where(b => !b.IsDeleted).Distinct().ToList();
            if (bodies.Count == 0)
                return null;
            return new FixIdentifyIcepakObjectsCommand(Window, bodies, ObjectType, false);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalBody;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Bodies; }
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return HintResources.CaeIdentifyIcepakObjectsPreHintSingular;
            if (ProblemAreas.Count > 0)
                return string.Format(HintResources.CaeIdentifyIcepakObjectsPreHintPlural, ProblemAreas.Count);
            return string.Empty;
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.ExcludeProblems)
                return HintResources.CaeIdentifyIcepakObjectsExcludeGeometry;

            if (Mode == SelectMode.SelectGeometry)
                return CurrentContext.Selection.Count > 0 ? HintResources.CaeIdentifyIcepakObjectsComplete : HintResources.CaeIdentifyIcepakObjectsSelectBodies;

            if (SelectedProblemAreas.Count > 0)
                return HintResources.CaeIdentifyIcepakObjectsComplete;

            if (ProblemAreas.Count > 0)
                return HintResources.CaeIdentifyIcepakObjectsProblemSelect;

            return HintResources.CaeIdentifyIcepakObjectsNoProblems;
        }
    }
}
