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
    /// Checks the topology of the bodies with the modeler (<see cref="ModelerCheckLevel.TopologyOnly_Evil"/>),
    /// one problem area a body with errors, and has the modeler repair the selected bodies from
    /// the messages of the check (<see cref="CheckRepairGeometryCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixTopologyTool))]
    internal class FixTopologyHandler : BaseFixHandler
    {
        private readonly IDictionary<INominalBody, IList<CheckMessage>> messages = new Dictionary<INominalBody, IList<CheckMessage>>();

        public FixTopologyHandler(IInteractionWindow window)
            : base(window)
        {
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            List<IProblemArea> problemAreas = new List<IProblemArea>();

            messages.Clear();
            if (!CheckGeometryCommand.Execute(nomBodies, ModelerCheckLevel.TopologyOnly_Evil, false, messages))
                return problemAreas;

            foreach (KeyValuePair<INominalBody, IList<CheckMessage>> pair in messages)
            {
                if (pair.Value == null || pair.Value.Count == 0)
                    continue;

                problemAreas.Add(new BodyProblemArea(RootProblemArea, new List<INominalBody> { pair.Key }));
                if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                    return problemAreas;
            }
            interrupted = CheckInterrupt();
            return problemAreas;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            List<CheckMessage> bodyMessages = selectionPoints.Select(p => p.Target).OfType<INominalBody>().Distinct()
                .Where(b => messages.ContainsKey(b)).SelectMany(b => messages[b]).ToList();
            if (bodyMessages.Count == 0)
                return null;
            return new FixTopologyCommand(Window, bodyMessages);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalBody;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Bodies; }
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
        /// The modeler repairs the bodies of the messages.
        /// </summary>
        private class FixTopologyCommand : FixCommand
        {
            private readonly ICollection<CheckMessage> messages;

            public FixTopologyCommand(IInteractionWindow window, ICollection<CheckMessage> messages)
                : base(window)
            {
                this.messages = messages;
            }

            public override string NameSingular { get { return "Fix Topology"; } }

            public override string NamePlural { get { return "Fix Topology"; } }

            public override string ProgressMessage { get { return "Fixing topology..."; } }

            public override void Apply()
            {
                Session.Current.ExecuteCommand(new CheckRepairGeometryCommand(Window.RootContext, messages));
            }
        }
    }
}
