using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the sharp edges and vertices of the meshes (MeshBodyHelper.MeshFindSharps) as problem
    /// areas and flattens them (MeshFixSharpsCommand). Edges, vertices, convex and concave sharps
    /// are each looked for while their option is checked; the angles start at the scripting
    /// defaults (120 degrees at an edge, 270 degrees around a vertex).
    /// </summary>
    internal class MeshFixSharpsHandler : BaseFixHandler
    {
        private const double DefaultMaxEdgeAngle = 2 * Math.PI / 3;
        private const double DefaultMaxVertexAngle = 3 * Math.PI / 2;

        private readonly TextInputPersistentToolOption maxEdgeAngle;
        private readonly TextInputPersistentToolOption maxVertexAngle;
        private readonly PersistentToolOption<bool> findEdges;
        private readonly PersistentToolOption<bool> findVertices;
        private readonly PersistentToolOption<bool> findConcave;
        private readonly PersistentToolOption<bool> findConvex;

        private MeshFixSharpsOptionsPanelGroup optionsGroup;

        public MeshFixSharpsHandler(IInteractionWindow window)
            : base(window)
        {
            maxEdgeAngle = new TextInputPersistentToolOption("MeshFixSharpsMaxEdgeAngle", DefaultMaxEdgeAngle);
            maxVertexAngle = new TextInputPersistentToolOption("MeshFixSharpsMaxVertexAngle", DefaultMaxVertexAngle);
            findEdges = new PersistentToolOption<bool>("AdditiveMfgFixSharpsFindEdges", true);
            findVertices = new PersistentToolOption<bool>("AdditiveMfgFixSharpsFindVertices", true);
            findConcave = new PersistentToolOption<bool>("AdditiveMfgFixSharpsFindConcave", true);
            findConvex = new PersistentToolOption<bool>("AdditiveMfgFixSharpsFindConvex", true);
        }

        /// <summary>
        /// The tool the handler belongs to (set by the tool).
        /// </summary>
        public MeshFixSharpsTool Tool { get; set; }

        /// <summary>
        /// The tool options group; null while the options are not shown.
        /// </summary>
        public MeshFixSharpsOptionsPanelGroup OptionsGroup
        {
            get { return optionsGroup; }
        }

        /// <summary>
        /// The largest angle at an edge for which the edge is sharp, in radians.
        /// </summary>
        public double MaxEdgeAngle
        {
            get { return maxEdgeAngle.CurrentValue; }
            set { maxEdgeAngle.CurrentValue = value; }
        }

        /// <summary>
        /// The largest angle around a vertex for which the vertex is sharp, in radians.
        /// </summary>
        public double MaxVertexAngle
        {
            get { return maxVertexAngle.CurrentValue; }
            set { maxVertexAngle.CurrentValue = value; }
        }

        private MeshBodyHelper.FixSharpsFindVerticesEdgesOption GeometryOption
        {
            get
            {
                if (findEdges.CurrentValue && !findVertices.CurrentValue)
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges;
                if (findVertices.CurrentValue && !findEdges.CurrentValue)
                    return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices;
                return MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Both;
            }
        }

        private MeshBodyHelper.FixSharpsFindConvexConcaveOption ConcavityOption
        {
            get
            {
                if (findConvex.CurrentValue && !findConcave.CurrentValue)
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Convex;
                if (findConcave.CurrentValue && !findConvex.CurrentValue)
                    return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Concave;
                return MeshBodyHelper.FixSharpsFindConvexConcaveOption.Both;
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;

                maxEdgeAngle.TransferValue(this, value);
                maxVertexAngle.TransferValue(this, value);
                findEdges.TransferValue(this, value);
                findVertices.TransferValue(this, value);
                findConcave.TransferValue(this, value);
                findConvex.TransferValue(this, value);

                UICommandHelper.SetCommandHandlers("AdditiveMfgFixSharpsFindEdges", FindEdges_Execute, FindEdges_Update, value);
                UICommandHelper.SetCommandHandlers("AdditiveMfgFixSharpsFindVertices", FindVertices_Execute, FindVertices_Update, value);
                UICommandHelper.SetCommandHandlers("AdditiveMfgFixSharpsFindConcave", FindConcave_Execute, FindConcave_Update, value);
                UICommandHelper.SetCommandHandlers("AdditiveMfgFixSharpsFindConvex", FindConvex_Execute, FindConvex_Update, value);
            }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new MeshFixSharpsOptionsPanelGroup(optionsPanel, this);
                optionsGroup.MaxEdgeAngleInput.SetValue(MaxEdgeAngle);
                optionsGroup.MaxVertexAngleInput.SetValue(MaxVertexAngle);
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else if (optionsGroup != null)
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Takes the angles of the options group and looks for the sharps again.
        /// </summary>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (optionsGroup != null)
            {
                MaxEdgeAngle = optionsGroup.MaxEdgeAngleInput.Value;
                MaxVertexAngle = optionsGroup.MaxVertexAngleInput.Value;
            }
            UpdateProblemAreas(true);
            if (Tool != null)
                Tool.PanelSetValues();
        }

        #region Find options

        private void ToggleOption(PersistentToolOption<bool> option)
        {
            if (!IsActive)
                return;
            option.CurrentValue = !option.CurrentValue;
            UpdateProblemAreas(true);
        }

        private void UpdateOption(object sender, PersistentToolOption<bool> option)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = option.CurrentValue;
        }

        private void FindEdges_Execute(object sender, UICommandEventArgs e)
        {
            ToggleOption(findEdges);
        }

        private void FindEdges_Update(object sender, EventArgs e)
        {
            UpdateOption(sender, findEdges);
        }

        private void FindVertices_Execute(object sender, UICommandEventArgs e)
        {
            ToggleOption(findVertices);
        }

        private void FindVertices_Update(object sender, EventArgs e)
        {
            UpdateOption(sender, findVertices);
        }

        private void FindConcave_Execute(object sender, UICommandEventArgs e)
        {
            ToggleOption(findConcave);
        }

        private void FindConcave_Update(object sender, EventArgs e)
        {
            UpdateOption(sender, findConcave);
        }

        private void FindConvex_Execute(object sender, UICommandEventArgs e)
        {
            ToggleOption(findConvex);
        }

        private void FindConvex_Update(object sender, EventArgs e)
        {
            UpdateOption(sender, findConvex);
        }

        #endregion

        #region BaseFixHandler

        /// <summary>
        /// Design bodies have no mesh sharps; only the mesh form below finds problem areas.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        /// <summary>
        /// Each sharp vertex or edge found becomes its own problem area. Nothing is looked for
        /// while neither edges nor vertices, or neither convex nor concave sharps, are asked for.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<IMesh> meshes, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            List<IProblemArea> result = new List<IProblemArea>();
            if (!(findEdges.CurrentValue || findVertices.CurrentValue) || !(findConcave.CurrentValue || findConvex.CurrentValue))
                return result;

            OblaLio.Modeler.FindInterruptor checkInterrupt = new OblaLio.Modeler.FindInterruptor(this);
            foreach (IMesh mesh in meshes)
            {
                ICollection<IMeshPoint> sharps = MeshBodyHelper.MeshFindSharps(mesh, GeometryOption, ConcavityOption, MaxVertexAngle, MaxEdgeAngle);
                if (sharps == null)
                    continue;
                foreach (IMeshPoint sharp in sharps)
                {
                    checkInterrupt.Check();
                    IProblemArea problemArea = new MeshPolylineProblemArea(RootProblemArea, ListHelper.List(sharp), this);
                    MergeProblemArea(problemArea, result);
                    if (CheckLimitAndRefreshDisplay(result, out truncated))
                        return result;
                    if (checkInterrupt.Interrupted)
                    {
                        interrupted = true;
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens the sharps at the picked mesh points and, for a picked mesh, all its sharps.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            ICollection<IEvaluation> evals = SelectionPoint.Evaluations(selectionPoints);
            List<IMeshPoint> meshPoints = evals.OfType<IMeshPoint>().ToList();
            List<IMesh> meshes = evals.OfType<IMesh>().ToList();
            if (meshPoints.Count == 0 && meshes.Count == 0)
                return null;
            return new FixSharpsCommand(Window, new MeshFixSharpsCommand(Window, meshPoints, meshes, GeometryOption, ConcavityOption, MaxVertexAngle, MaxEdgeAngle));
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is IMesh || selection is IMeshPoint;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.None; }
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return HintResources.MeshFixSharpsGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.MeshFixSharpsComplete;
            if (Mode == SelectMode.SelectGeometry)
                return HintResources.MeshFixSharpsGeometrySelect;
            if (CurrentContext.Preselection != null)
                return HintResources.MeshFixSharpsPreSelect;
            if (SelectedProblemAreas.Count > 0)
                return HintResources.MeshFixSharpsComplete;
            if (ProblemAreas.Count > 0)
                return HintResources.MeshFixSharpsSelect;
            return HintResources.MeshFixSharpsNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return HintResources.MeshFixSharpsPreHintSingle;
            if (ProblemAreas.Count > 0)
                return string.Format(HintResources.MeshFixSharpsPreHintPlural, ProblemAreas.Count);
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// The fix of the find-and-fix tool: runs the mesh fix sharps command.
        /// </summary>
        private sealed class FixSharpsCommand : FixCommand
        {
            private readonly MeshFixSharpsCommand command;

            public FixSharpsCommand(IInteractionWindow window, MeshFixSharpsCommand command)
                : base(window)
            {
                this.command = command;
            }

            public override string NameSingular
            {
                get { return command.Name; }
            }

            public override string NamePlural
            {
                get { return command.Name; }
            }

            public override string ProgressMessage
            {
                get { return command.Name; }
            }

            public override void Apply()
            {
                Session.Current.ExecuteCommand(command);
            }
        }
    }
}
