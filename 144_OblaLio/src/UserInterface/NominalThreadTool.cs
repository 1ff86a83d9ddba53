/*
 * Interactive tool that turns selected edges into nominal threads. While enabled, it hooks the
 * window's SelectionChanging event and pushes a selection post filter that admits only existing
 * threads and edges that can be threaded. A user selection that resolves to threads is rewritten
 * to select those threads. Otherwise, if any selected edge can be threaded, MakeThread is queued
 * through the journal. It builds a thread on each edge's master, using size choices from the
 * geometry and the options panel's series, and then queues selecting the new thread occurrence.
 * The nested render handle highlights the face a preselected edge would be threaded on.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Commands;
    using UserInterface;
    using Connect;
    using Journal;
    using Collections;
    using Geometry;
    using Numeric;

    public partial class NominalThreadTool : WindowTool, ICustomSelection, ISelectionPostFilter, IHasToolOptions
    {
        /// <summary>
        /// Created once in the constructor; its enabled state follows the tool's.
        /// </summary>
        readonly NominalThreadToolRenderHandle handle;
        NominalThreadToolOptionsPanel optionsPanel;
        /// <summary>
        /// The filter pushed on enable, kept so the same instance is popped on disable.
        /// </summary>
        ISelectionPostFilter filter;

        public NominalThreadTool(IInteractionWindow window) : base(window)
        {
            handle = new NominalThreadToolRenderHandle(window, this);
        }
        
        protected override IContextFactory CurrentContextFactory
        {
            get { return NativeContextFactoryWithFallback<IDesignContext>.Instance; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The render handle's enabled state is kept in step with the tool's.
                base.IsEnabled = value;

                if (handle != null)
                    handle.IsEnabled = value;

                if (value)
                {
                    if (Window != null)
                    {
                        Window.SelectionChanging += Window_OnSelectionChanging;
                    }

                    // When another post filter is already active, the tool's filter is combined
                    // with it, so both still apply while the tool is on.
                    ISelectionPostFilter currentFilter = ((IHasSelectionPostFilters) Window).CurrentSelectionPostFilter;
                    if (currentFilter != null)
                        filter = new CombinedFilter(new ISelectionPostFilter[] { this, currentFilter });
                    else
                        filter = this;
                    ((IHasSelectionPostFilters) Window).PushSelectionPostFilter(filter, true);
                }
                else
                {
                    if (Window != null)
                    {
                        // Unhooking and popping mirror the enable branch; filter is cleared so a
                        // second disable does not pop it again.
                        Window.SelectionChanging -= Window_OnSelectionChanging;

                        if (filter != null)
                        {
                            ((IHasSelectionPostFilters) Window).PopSelectionPostFilter(filter, true);
                            filter = null;
                        }
                    }
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.RequiredByDefault; }
        }

        /// <summary>
        /// Holds the arguments for a deferred MakeThread call, so it can run as a MethodInvoker
        /// outside the selection-changing handler.
        /// </summary>
        private class MakeThreadTask
        {
            readonly ICollection<INominalEdge> nomEdges;
            readonly NominalThreadTool tool;
            readonly IInteractionContext context;

            public MakeThreadTask(NominalThreadTool tool, IInteractionContext context, ICollection<INominalEdge> nomEdges)
            {
                this.tool = tool;
                this.context = context;
                this.nomEdges = nomEdges;
            }

            public void Task()
            {
                if (tool != null)
                    tool.MakeThread(context, nomEdges);
            }
        }

        /// <summary>
        /// Deferred selection of a newly made thread. If the target is missing or deleted by the
        /// time it runs, it clears the root selection instead.
        /// </summary>
        private class SetSelectionTask
        {
            readonly NominalThreadTool tool;
            readonly IEvaluation eval;
            readonly IInteractionContext context;

            public SetSelectionTask(NominalThreadTool tool, IInteractionContext context, IEvaluation eval)
            {
                this.tool = tool;
                this.context = context;
                this.eval = eval;
            }

            public void Task()
            {
                var interactionWindow = tool.Window;
                if (interactionWindow == null || interactionWindow.RootContext == null)
                    return;

                if (eval == null || eval.IsDeleted)
                {
                    interactionWindow.RootContext.ClearSelection();
                    return;
                }
                else
                {
                    context.SingleSelection = eval;
                }
            }
        }

        /// <summary>
        /// Existing threads are always accepted, so they can be picked while the tool is on; any
        /// other target must be an edge that CanThreadEdge approves.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            if (NominalThreadHelper.IsThread(target))
            {
                return true;
            }
            else
            {
                INominalEdge nomEdge = target as INominalEdge;
                if (nomEdge == null)
                    return false;
                
                return NominalThreadGeometryHelper.CanThreadEdge(nomEdge);
            }
        }

        /// <summary>
        /// Decides what a user selection change does. The change is cancelled unless it is
        /// rewritten to threads, because resetSelection starts true and the finally block copies it
        /// into e.Cancel. Changes already cancelled, or not made by the user, are left untouched.
        /// </summary>
        private void Window_OnSelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            if (e == null)
                return;

            if (e.Cancel)
                return;

            if (e.Originator != SelectionAction.User)
                return;
                        
            bool resetSelection = true;

            try
            {
                // These early returns leave resetSelection true, so the user's change is cancelled
                // when there is no window or view, or while undo is rolling.
                if (Window == null)
                    return;

                if (((IHostWindow)Window).ActiveView == null)
                    return;

                if(UndoManagerBase.Instance.IsRolling)
                    return;

                IInteractionContext context = CurrentContext;
                SelectionPointSet selections = NativeContextHelper.ConvertToContext(context, e.NewSelections);
                
                SelectionPointSet threadSelections = new SelectionPointSet();
                bool createdPartOcc = false;
                bool mustApply = false;
                foreach (var selection in selections)
                {
                    // Each selection point whose target maps to a thread is replaced by a point on
                    // that thread.
                    var thread = NominalThreadHelper.GetThread(selection.Target);
                    if (thread == null)
                    {
                        createdPartOcc = false;
                    }
                    else
                    {
                        createdPartOcc = true;
                        SelectionPoint sp = new SelectionPoint(selection, thread);
                        threadSelections.Add(sp);
                    }
                }

                // In this branch the new selection is swapped for the thread points and allowed
                // through, and no thread is made.
                if (createdPartOcc && !mustApply)
                {
                    e.NewSelections.Clear();
                    e.NewSelections.AddRange(NativeContextHelper.ConvertToWindow(context, threadSelections));
                    resetSelection = false;
                    return;
                }

                ICollection<INominalEdge> nomEdges = CollectionHelper.Create(SelectionPoint.WalkEvaluations<INominalEdge>(selections));
                // The loop only tests whether some edge can be threaded. One task is queued with
                // the whole edge collection, and MakeThread then tries every edge in it.
                foreach (INominalEdge edge in nomEdges)
                {
                    if (edge == null)
                        continue;
                    if (edge.IsDeleted)
                        continue;
                    if (!NominalThreadGeometryHelper.CanThreadEdge(edge))
                        continue;
                    
                    // Queued through JournalBeginInvoke on the view control instead of run here,
                    // so the thread command runs after the handler has returned; the selection
                    // change itself is still cancelled.
                    JournalManager.Instance.JournalBeginInvoke(((IHostWindow)Window).ActiveView.Host.Control,
                        new MethodInvoker(new MakeThreadTask(this, context, nomEdges).Task));                    
                    
                    break;
                }
            }
            finally
            {
                e.Cancel = resetSelection;
            }
        }

        /// <summary>
        /// Returns false without running a command when the edge is null or deleted, no adjacent
        /// face is eligible, or thread geometry or depth cannot be found. Otherwise it returns true
        /// only if the command ran and produced a thread.
        /// </summary>
        bool TryMakeThreadInMaster(IInteractionContext context, INominalEdge nomEdge, string tableHint, out INominalThread newThread)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return TryGetHelper.Failed(out newThread);
            
            INominalFace nomFace = null;
            // A failed try clears nomFace, so a null after both tries is treated as failure.
            foreach (bool isReversed in Walk.Over<bool>(true, false))
            {
                if (NominalThreadGeometryHelper.CanThreadEdge(nomEdge, out nomFace, isReversed)) //pick side
                {
                    break;
                }
                nomFace = null;
            }
            if (nomFace == null) //neither side is eligible, abort
                return TryGetHelper.Failed(out newThread);

            Point3D pos;
            Direction pitch;
            Point3D origin;
            Direction forward;
            Direction normal;
            bool internalThread;
            if (!NominalThreadGeometryHelper.TryGetThreadGeometry(nomEdge, nomFace, 0.5, out pos, out pitch, out origin, out forward, out normal, out internalThread))
                return TryGetHelper.Failed(out newThread);

            ILine threadLine = new Line(origin, forward);
            // threadRadius is the distance from pos to the thread axis through origin along
            // forward.
            double threadRadius = (pos - threadLine.ProjectPoint(pos).Point).Magnitude;
            // Internal threads get a positive offset and external ones a negative one; for a
            // radius of 5 that is 1.0 or -0.75.
            double offsetToPitchIntersection = internalThread ? 0.2 * threadRadius : -0.15 * threadRadius;

            double? depth;
            // The default depth is worked out from 1.5 times the offset, for example -1.125 for
            // the external case with radius 5.
            if (!NominalThreadGeometryHelper.TryCalculateDefaultDepthTypeAndValue(nomEdge, nomFace, 1.5 * offsetToPitchIntersection, true, out depth))
                return TryGetHelper.Failed(out newThread);            

            List<NominalThreadSizeChoice> choices = new List<NominalThreadSizeChoice>();

            if (nomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder)
            {
                // The outer radius guess is 10% above the face radius for internal threads and 10%
                // below for external ones: 5.5 or 4.5 for radius 5.
                double threadOuterRadiusGuess = internalThread ? 1.1 * threadRadius : 0.9 * threadRadius;

                var defaultChoices = NominalThreadGeometryHelper.GetDefaultStandardSeriesAndSizeCollection(nomFace, threadOuterRadiusGuess, threadLine, context.Units, internalThread, tableHint);

                if (defaultChoices != null)
                {
                    // Duplicates from the standard series lookup are dropped, keeping the first of
                    // each.
                    foreach(var item in defaultChoices)
                    {
                        if (!choices.Contains(item))
                            choices.Add(item);
                    }
                }
            }
            
            // A custom size choice is always appended last, sized by the offset's magnitude (1.0
            // or 0.75 for radius 5). This means choices is never empty, even on non-cylindrical
            // faces or when no standard size is found.
            choices.Add(new NominalThreadCustomSizeChoice(Math.Abs(offsetToPitchIntersection)));

            CreateNominalThreadOptions options = new CreateNominalThreadOptions(depth, choices);

            CreateNominalThreadCommand cmd = new CreateNominalThreadCommand(Window, nomEdge, options);            

            if (Session.Current.ExecuteCommand(cmd))
                newThread = cmd.NewNominalThread;
            else
                newThread = null;
                        
            return newThread != null;
        }

        /// <summary>
        /// Threads are made on each edge's master. GetEquivalentOccurrence then maps each new
        /// thread back to the occurrence of the edge that was selected, and selecting that
        /// occurrence is queued through the journal.
        /// </summary>
        private void MakeThread(IInteractionContext context, ICollection<INominalEdge> selections)
        {
            // optionsPanel is only set between InitializeToolOptions(enable) calls; without it no
            // series is hinted and every size table is searched.
            string tableHint = optionsPanel != null ? optionsPanel.SelectedSeriesName : null;

            foreach (INominalEdge nomEdge in selections)
            {
                INominalThread newThread;
                if (TryMakeThreadInMaster(context, Occurrence.GetMaster(nomEdge), tableHint, out newThread))
                {
                    var threadOcc = Occurrence.GetEquivalentOccurrence(nomEdge, newThread);
                    
                    JournalManager.Instance.JournalBeginInvoke(((IHostWindow)Window).ActiveView.Host.Control,
                    new MethodInvoker(new SetSelectionTask(this, context, threadOcc).Task));
                }
            }
        }

        
        /// <summary>
        /// Draws the face that the preselected or single-selected edge would be threaded on, in the
        /// secondary selection style, and returns true. Returns false when there is no context or
        /// no such edge.
        /// </summary>
        bool DoRender(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            var context = this.CurrentContext;
            if (context == null)
                return false;
            
            INominalEdge nomEdge = context.PreselectionOrSingleSelection as INominalEdge;
            
            INominalFace nomFace;
            if (nomEdge != null && NominalThreadGeometryHelper.CanThreadEdge(nomEdge, out nomFace))
            {                       
                render.DrawFace(nomFace, SelectionStyle.Secondary, false, true);
                return true;
            }
            return false;
        }

        #region ICustomSelection Members

        /// <summary>
        /// Only edge selection is allowed; every other type returns false, never null.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            return customSelectionType == CustomSelectionType.Edges;
        }

        #endregion

        #region IHasToolOptions Members

        UserControl IHasToolOptions.OptionsPanel
        {
            get { return null; }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get { return Properties.Resources.NominalThreadOptionsTitle; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tool keeps its own panel wrapper only while the options area is enabled; dropping it
        /// on disable leaves MakeThread without a series hint.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new NominalThreadToolOptionsPanel(optionsPanel, this);
            }
            else
            {
                this.optionsPanel = null;
            }
        }

        #endregion
    }
}
