/*
 * Provides an interactive tool that aligns selected geometry to a preselected reference, for the
 * alignment, mating and orientation subclasses chosen by Create. A click first builds the alignee
 * selection. Once something is selected, a left click on a preselected reference calls DoAlign.
 * DoAlign queues a MateCommand for geometry that belongs to a component, and a solver-derived
 * matrix for a body without one. Depending on a user setting, the mate commands run at once as one
 * session command, or AnimatedTransformCommand is stepped by CommandAnimator through Prepare and
 * repeated Apply calls with a rising Ratio. UI command handlers are registered only while the tool
 * is enabled.
 */
using Unity;
using OblaLio.ComponentConstraintSolver;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using OblaLio.ConstraintSolver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Properties;
using CollectionHelper = OblaLio.Collections.CollectionHelper;

namespace OblaLio.UserInterface
{
    class AssemblyTool : Tool, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, ICustomRender, IHasToolHints
    {
        /// <summary>
        /// Animates a mate over several ticks. Prepare solves the final pose once and records, per
        /// component, the change from its start. Apply places each component at the fraction of
        /// that change given by Ratio. Complete removes any temporary anchor and, when
        /// keepConditions is set, applies the mate commands again.
        /// </summary>
        [Command(IsDynamic = true)]
        internal class AnimatedTransformCommand : IAnimatedCommand
        {
            private readonly Dictionary<ITransformable, Matrix> transformMap;
            private readonly ICollection<IComponent> components;
            private readonly ICollection<MateCommand> mateCommands;
            /// <summary>
            /// Pose of every component of each affected part before the mate commands ran. It is
            /// filled in Prepare and used as the base for every Apply.
            /// </summary>
            private Dictionary<IComponent, Matrix> originalTransforms;
            /// <summary>
            /// For each moved component, its solved transform times the inverse of its original
            /// transform, which is the change that Apply scales by Ratio.
            /// </summary>
            private Dictionary<IComponent, Matrix> changeTransforms;
            private readonly string name;
            public double Ratio { get; set; }
            private readonly bool keepConditions;
            private readonly IComponent alignToComponent;
            /// <summary>
            /// Anchor created in Prepare when a mate used one and an align-to component is given;
            /// Complete deletes it again.
            /// </summary>
            private IMatingCondition createdAnchorCondition;

            public AnimatedTransformCommand(string name, Dictionary<ITransformable, Matrix> transformMap, ICollection<IComponent> components,
                ICollection<MateCommand> mateCommands, IComponent alignToComponent, bool keepConditions)
            {
                this.name = name;
                this.transformMap = transformMap;
                this.components = components;
                this.mateCommands = mateCommands;
                this.alignToComponent = alignToComponent;
                this.keepConditions = keepConditions;
            }

            public string Name
            {
                get { return name; }
            }

            public bool IsAborted
            {
                get { return false; }
            }

            public void Prepare()
            {
                originalTransforms = new Dictionary<IComponent, Matrix>();
                // Parents of the moved components, cast to IPart. The set removes duplicates, so a
                // part holding several moved components is recorded and updated once.
                var parts = new HashSet<IPart>(from c in components select (IPart)c.Parent);
                foreach (var part in parts)
                {
                    foreach (var component in part.Components)
                    {
                        originalTransforms[component] = component.Transform;
                    }
                }
                bool usedAnchor = false;
                // The mate commands are applied here to learn the solved poses, with
                // KeepConditions forced on for this pass whatever the keepConditions field says.
                using (new Transaction())
                {
                    foreach (var command in mateCommands)
                    {
                        command.KeepConditions = true;
                        command.Apply();
                        if (command.UsedAnchor)
                            usedAnchor = true;
                        else if (alignToComponent != null)
                            components.Add(alignToComponent);
                    }
                    changeTransforms = new Dictionary<IComponent, Matrix>();

                    foreach (var component in components)
                    {
                        // The master occurrence and its part are updated before Transform is read,
                        // so the recorded change is taken after that update.
                        var master = Occurrence.GetMaster(component);
                        master.Update();
                        master.GetParent<IPart>().Update();
                        // Example: a component with original pose O and solved pose S stores S *
                        // O⁻¹. Apply at full ratio rebuilds S as that delta times O.
                        changeTransforms.Add(component, component.Transform * originalTransforms[component].Inverse);
                    }
                }
                // Writing the recorded poses back into LastEvaluatedTransform, then updating parts
                // and components, re-evaluates the model from the starting pose before any
                // animation step runs.
                foreach (var componentMatrixPair in originalTransforms)
                {
                    componentMatrixPair.Key.LastEvaluatedTransform = componentMatrixPair.Value;
                }
                foreach (var part in parts)
                {
                    part.Update();
                }
                foreach (var component in originalTransforms.Keys)
                {
                    component.Update();
                }
                // usedAnchor is true if at least one mate command reported using an anchor.
                if (alignToComponent != null && usedAnchor)
                    createdAnchorCondition = MatingCondition.CreateAnchor((IPart)alignToComponent.Parent, alignToComponent, true);
            }

            public void Apply()
            {
                foreach (var transformablePair in transformMap)
                {
                    // Bodies without conditions receive an interpolated fraction of their target
                    // matrix on each tick.
                    Matrix transform = UpdateableTransform.InterpolatedMatrix(transformablePair.Value, Ratio);
                    transformablePair.Key.Transform(transform);
                }
                foreach (var component in components)
                {
                    Matrix transform = UpdateableTransform.InterpolatedMatrix(changeTransforms[component], Ratio);

                    // The interpolated delta is composed with the stored original, not the current
                    // transform, so each tick positions the component from its starting pose and
                    // steps do not accumulate.
                    component.Transform = transform*originalTransforms[component];
                    component.SetModified();
                }
            }

            public void Complete()
            {
                // The temporary anchor from Prepare is deleted first. Then, only when
                // keepConditions is set, the mate commands are applied a second time with
                // KeepConditions on.
                if (createdAnchorCondition != null)
                    createdAnchorCondition.Delete();
                if (keepConditions)
                {
                    foreach (var command in mateCommands)
                    {
                        command.KeepConditions = true;
                        command.Apply();
                    }
                }
            }

            public void Finally(bool succeeded)
            {
            }
        }


        /// <summary>
        /// Drives an IAnimatedCommand through the session: each animator step sets the command's
        /// Ratio, applies it through ISession.ApplyCommand and refreshes the main form if one
        /// exists.
        /// </summary>
        public class CommandAnimator : Animator<double>
        {
            private readonly Tool tool;
            private readonly IAnimatedCommand command;
            private readonly ISession _session;

            /// <summary>
            /// Steps the command's ratio from 0 to 1 in 10 steps, one each animation tick, as the
            /// configurations module's animator does; Animate returns when the last step is done.
            /// </summary>
            public CommandAnimator(Tool tool, IAnimatedCommand command, ISession session)
                : base(0.0, 1.0, 10, Animator<double>.TickInterval, true)
            {
                this.tool = tool;
                this.command = command;
                this._session = session;
                Step += Animator_Step;
            }

            private void Animator_Step(object sender, OblaLio.AnimatorEventArgs<double> e)
            {
                // With a null tool no step is skipped. Once a given tool becomes inactive, the
                // remaining steps change nothing.
                if (tool != null && !tool.IsActive)
                    return;
                
                command.Ratio = e.Ratio;
                _session.ApplyCommand(command);
                if (OblaLio.MainForm.Instance != null)
                    OblaLio.MainForm.Instance.Refresh();
            }

            public void Animate()
            {
                // Ratio is reset to 0 before the base class begins stepping.
                command.Ratio = 0;
                base.Animate();
            }
        }

        /// <summary>
        /// A command the animator can step; the animator only needs to set its interpolation
        /// fraction.
        /// </summary>
        public interface IAnimatedCommand : ICommand
        {
            double Ratio { set; }
        }

        private enum MouseClickActionType
        {
            PickAlignee,
            PickReference,
        }

        private OblaLio.MatingConditionType mateType;
        private AssemblyOptionsPanel optionsPanel;
        /// <summary>
        /// When true, the next click picks alignees even though a selection exists. It is set
        /// through MouseClickAction and cleared on the cancel path of OnMouseUp.
        /// </summary>
        private bool forceNextPickAlignee;

        public string CommandName
        {
            get { return "AssemblyTool"; }
        }

        public string ToolState
        {
            get { return string.Empty; ;}
        }

        public IList<UICommand> GestureHints
        {
            get { return Collections.EmptyList<UICommand>.Default; }
        }

        /// <summary>
        /// Adds one group with a horizontal row that holds the keep-conditions text button and the
        /// show-all-conditions image button. With enable false, nothing is created.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                var uiGroup = extended.CreateGroup(true);
                var toolbarGroup = uiGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                var keep = uiGroup.CreateButton("AssemblyToolKeepConditions", OptionButtonStyle.Text);
                var showAll = uiGroup.CreateButton("AssemblyToolShowAllConditions", OptionButtonStyle.ImageOnlyAlways);
                toolbarGroup.SubItems.Add(keep);
                toolbarGroup.SubItems.Add(showAll);
                uiGroup.SubItems.Add(toolbarGroup);
            }    
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }
       
        /// <summary>
        /// Maps the integer mating type to a subclass. Any value outside the three handled types
        /// returns null, so callers must check the result.
        /// </summary>
        public static AssemblyTool Create(IInteractionWindow window, int type)
        {
            switch ((OblaLio.MatingConditionType)type)
            {
                case OblaLio.MatingConditionType.Alignment:
                    return new AlignAssemblyTool(window);
                case OblaLio.MatingConditionType.Mating:
                    return new TangentAssemblyTool(window);
                case OblaLio.MatingConditionType.Orientation:
                    return new OrientAssemblyTool(window);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The integer is cast without any range check; Create is the path that rejects unknown
        /// types.
        /// </summary>
        public AssemblyTool(IInteractionWindow window, int type) : this(window, (OblaLio.MatingConditionType)type) { }

        private AssemblyTool(IInteractionWindow window, OblaLio.MatingConditionType initialMateType) : base(window)
        {
            mateType = initialMateType;
            forceNextPickAlignee = false;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Only a real change acts, so repeated sets neither register handlers nor push the
                // selection filter twice.
                if (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    SetCommandHandlers(value);

                    if (!value)
                    {
                        optionsPanel = null;
                    }

                    // While enabled, the tool is its own selection post filter, so IsValid screens
                    // what can be selected or preselected.
                    if (value)
                        Window.PushSelectionPostFilter(this, true);
                    else
                        Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Visible; }
        }

        public OblaLio.MatingConditionType MateType
        {
            get { return mateType; }
            set { mateType = value; }
        }

        protected AssemblyOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            return new AssemblyOptionsPanel(panel);
        }

        /// <summary>
        /// Derived, not stored: reference picking applies when at least one item is selected, Ctrl
        /// is not held and no alignee pick was forced. Example: one face selected without Ctrl
        /// gives PickReference; the same selection with Ctrl held gives PickAlignee.
        /// </summary>
        private MouseClickActionType MouseClickAction
        {
            get
            {
                if (CurrentContext.Selection.Count >= 1 && !ModifierKeyHelper.IsPressed(Keys.Control) &&
                    !forceNextPickAlignee)
                {
                    return MouseClickActionType.PickReference;
                }
                else
                {
                    return MouseClickActionType.PickAlignee;
                }
            }
            // Only PickAlignee changes state, by setting the force flag. Assigning PickReference
            // leaves the flag as it is, so the getter still decides from the selection and the
            // Ctrl key.
            set
            {
                if (value == MouseClickActionType.PickAlignee)
                {
                    forceNextPickAlignee = true;
                }
            }
        }

        private void ClearEvaluationsToAlign()
        {
            Window.RootContext.ClearSelection();
        }

        /// <summary>
        /// Adds or removes the execute and update handlers of all five tool commands together. This
        /// is called only from IsEnabled, so the handlers exist exactly while the tool is enabled.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideAssemblyPickReference", ToolGuideAssemblyPickReference_Execute, ToolGuideAssemblyPickReference_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideAssemblyAlign", ToolGuideAssemblyAlign_Execute, ToolGuideAssemblyAlign_Update, add);
            UICommandHelper.SetCommandHandlers("AssemblyToolKeepConditions", AssemblyToolKeepConditions_Execute, AssemblyToolKeepConditions_Update, add);
            UICommandHelper.SetCommandHandlers("AssemblyToolShowAllConditions", AssemblyToolShowAllConditions_Execute, AssemblyToolShowAllConditions_Update, add);
            UICommandHelper.SetCommandHandlers("AssemblyToolRemoveAllConditions", AssemblyToolRemoveAllConditions_Execute, AssemblyToolRemoveAllConditions_Update, add);
        }

        /// <summary>
        /// All mating conditions found under the root part are deleted inside one session command,
        /// named by the button's hint.
        /// </summary>
        private void AssemblyToolRemoveAllConditions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            if (CurrentContext is IDesignContext designContext)
            {
                var button = UICommandManager.Instance.GetUICommand("AssemblyToolRemoveAllConditions");
                Session.ExecuteCommand(button.Hint, () =>
                {
                    foreach (var condition in designContext.RootPart.WalkChildren<IMatingCondition>())
                    {
                        condition.Delete();
                    }
                });
            }
        }

        private void AssemblyToolRemoveAllConditions_Update(object sender, EventArgs e)
        {
            // Enabled only in a design context, which supplies the root part that is searched.
            if (!IsActive) return;
            ((UICommand) sender).Enabled = CurrentContext is IDesignContext;
        }

        private void AssemblyToolShowAllConditions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            if (CurrentContext is IDesignContext designContext)
            {
                // Replaces the root selection with every mating condition under the root part.
                Window.RootContext.Selection = designContext.RootPart.WalkChildren<IMatingCondition>().Cast<IEvaluation>().ToArray();
            }
        }

        private void AssemblyToolShowAllConditions_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Enabled = CurrentContext is IDesignContext;
        }

        private void AssemblyToolKeepConditions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            var uiCommand = (UICommand)sender;
            // The checked state is itself the stored setting; DoAlign reads it through
            // GetValidatedUICommand.
            uiCommand.Checked = !uiCommand.Checked;
        }

        private void AssemblyToolKeepConditions_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Enabled = true;
        }

        private void ToolGuideAssemblyPickReference_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            MouseClickAction = MouseClickActionType.PickReference;
        }

        private void ToolGuideAssemblyPickReference_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            // Reference picking is offered only when alignees are already selected.
            uiCommand.Enabled = CurrentContext.Selection.Count > 0;
            uiCommand.Checked = MouseClickAction == MouseClickActionType.PickReference;
        }

        private void ToolGuideAssemblyAlign_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            MouseClickAction = MouseClickActionType.PickAlignee;
        }

        private void ToolGuideAssemblyAlign_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = true;
            uiCommand.Checked = MouseClickAction == MouseClickActionType.PickAlignee;
        }

        /// <summary>
        /// Selection and preselection changes need no reaction, and no handles are created.
        /// </summary>
        protected override void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
        }

        protected override void Window_PreselectionChanged(object sender, EventArgs eventArgs)
        {
        }

        protected override void SetupHandles()
        {
        }

        /// <summary>
        /// Pattern members are rejected, so they can never become alignees or references.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            return !(target is IPatternMember);
        }

        /// <summary>
        /// Draws nothing and reports success.
        /// </summary>
        bool OblaLio.UserInterface.ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideAssemblyAlign"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideAssemblyPickReference"));
        }

        string IHasToolHints.Hint
        {
            get
            {
                if (MouseClickAction == MouseClickActionType.PickAlignee)
                {
                    return UICommandManager.Instance.GetUICommand("ToolGuideAssemblyAlign").Hint;
                }
                return UICommandManager.Instance.GetUICommand("ToolGuideAssemblyPickReference").Hint;
            }
        }

        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.AssemblyToolsOptionsTitle; }
        }

        public event EventHandler PanelChanged;

        protected void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged != null)
                PanelChanged(this, e);
        }

        /// <summary>
        /// Solves an alignment matrix for geometry without a stored condition. Both items must be
        /// IGeometric. The constraints built for the mate type, or its reverse, are solved with the
        /// reverse transform held constant, and the solved actual transform is returned.
        /// Non-geometric input, missing constraints, a failed solve or a null matrix all give null.
        /// </summary>
        private static Matrix GetTransform(IEvaluation alignee, IEvaluation alignTo, OblaLio.MatingConditionType mateType)
        {
            IGeometric geomAlignee = alignee as IGeometric;
            IGeometric geomAlignTo = alignTo as IGeometric;
            if (geomAlignee == null || geomAlignTo == null)
                return null;
            ICollection<Constraint> constraints;
            TransformConstraintSolver.Transform reverseTransform;
            TransformConstraintSolver.Transform actualTransform;
            bool reverseReference;

            MateCommand.CreateConditionOrReverse(mateType, geomAlignee, geomAlignTo, out actualTransform,
                out reverseTransform, out constraints, out reverseReference);
            if (constraints == null)
                return null;
            TransformConstraintSolver.CreateConstantTransformConstraints(constraints, reverseTransform);

            ConstraintSet constraintSet = new ConstraintSet(constraints);
            bool finalState = constraintSet.SolveAndSetParameterValues();

            Matrix matrix = actualTransform.ToMatrix();
            if (!finalState || matrix == null)
                return null;
            return matrix;
        }

        /// <summary>
        /// Uses the current selection as alignees and the preselection as the reference. A failure
        /// is reported to the status queue, and the selection is cleared in either case, so the
        /// next click starts a new alignee pick.
        /// </summary>
        private void DoAlign()
        {
            var context = Window.GetActiveContext<IDesignContext>();
            if (context == null || context.Preselection == null)
            {
                return;
            }
            bool keepConditions = UICommandHelper.GetValidatedUICommand("AssemblyToolKeepConditions").Checked;
            var alignees = CurrentContext.Selection;
            var alignTo = context.Preselection;
            if (!DoAlign(alignees, alignTo, mateType, keepConditions, this))
            {
                string message = Properties.Resources.AssemblyConditionFailure;
                Session.StatusQueue.ReportStatus(message);
            }
            ClearEvaluationsToAlign();
        }

        /// <summary>
        /// Plans an alignment and then runs it. Each alignee becomes a MateCommand when one can be
        /// created and its component is known; otherwise a direct transform for its nominal body is
        /// solved. An alignee with neither makes the method return false before anything is
        /// applied. With checkOnly, it only reports whether something would move. An empty alignees
        /// collection returns true and changes nothing.
        /// </summary>
        public static bool DoAlign(IEnumerable<IEvaluation> alignees, IEvaluation alignTo, MatingConditionType mateType, bool keepConditions, Tool checkTool, bool checkOnly = false)
        {
            var transforms = new Dictionary<ITransformable, Matrix>();
            var componentsToMove = new HashSet<IComponent>();
            var mateCommands = new List<MateCommand>();

            foreach (var alignee in alignees)
            {
                var command = MateCommand.TryCreate(CollectionHelper.Create(alignee, alignTo), mateType, keepConditions, enabled: true);
                var component = MateCommand.GetComponent(alignee);

                if (command != null && component != null)
                {
                    mateCommands.Add(command);
                    componentsToMove.Add(component);
                }
                else // no condition, just try to align
                {
                    var transform = GetTransform(alignee, alignTo, mateType);
                    var body = alignee.GetParent<INominalBody>();
                    if (body != null && transform != null)
                    {
                        // Only the first transform per body is kept; later alignees on the same
                        // body are ignored, and the status message appears once per body.
                        if (!transforms.ContainsKey(body))
                        {
                            transforms.Add(body, transform);
                            if (keepConditions && !checkOnly)
                            {
                                MainForm.ShowStatusMessage(Properties.Resources.ConditionsWereNotCreated, StatusMessageType.Information);
                            }
                        }
                    }
                    else
                        return false;
                }
            }

            // In check mode nothing is executed; the result says only whether any body or
            // component would move.
            if (checkOnly) return transforms.Count > 0 || componentsToMove.Count > 0;

            var commandName = MateCommand.GetName(mateType);
            var session = OblaLio.UserInterface.Session.Current;

            if (transforms.Count > 0 || componentsToMove.Count > 0)
            {
                // Without animation, the queued mate commands run together as one session command
                // named after the mate type.
                if (!UserSettings.Default.AnimateFullPull)
                {
                    session.ExecuteCommand(commandName,
                        () =>
                        {
                            foreach (var command in mateCommands)
                            {
                                command.Apply();
                            }
                        });
                }
                else
                {
                    // The reference's component, if it has one, may join the animated set and
                    // receive a temporary anchor in Prepare.
                    var component = MateCommand.GetComponent(alignTo);
                    var animatedCommand = new AnimatedTransformCommand(commandName, transforms, componentsToMove, mateCommands, component, keepConditions);
                    var ibase = InteractionWindow.ActiveWindow;
                    // A mouse drag is started only when direct body transforms exist, and it is
                    // ended after the animation if it is still active.
                    if (ibase != null && transforms.Count > 0)
                        GraphicsSceneContext.StartMouseDrag(ibase);

                    var animator = new CommandAnimator(checkTool, animatedCommand, session);
                    // Animate returns once all steps are done; only then is the session command
                    // completed.
                    animator.Animate();

                    if (GraphicsSceneContext.IsMouseDrag)
                        GraphicsSceneContext.EndMouseDrag();
                    session.CompleteCommand(false, false);
                }
            }
            return true;
        }

        #region Interface Implementation
        #region Events
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            var context = Window.GetActiveContext<IDesignContext>();
            // Clicks without a design context or preselection, or while picking alignees, go
            // straight to base handling. They also clear the force flag, so the following click
            // again uses the selection-based mode.
            if (context == null || context.Preselection == null || MouseClickAction == MouseClickActionType.PickAlignee)
            {
                // cancel alignment
                forceNextPickAlignee = false;
                base.OnMouseUp(eventArgs, cursorRay);
                return;
            }

            // Only the left button aligns; after aligning, the event is marked cancelled before
            // base handling runs.
            if (eventArgs.Button == MouseButtons.Left)
            {
                DoAlign();
                eventArgs.Cancel = true;
            }

            base.OnMouseUp(eventArgs, cursorRay);
        }
        #endregion

        /// <summary>
        /// The options wrapper exists only while the tool is enabled, and the IsEnabled setter also
        /// drops it.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                this.optionsPanel = CreateOptionsPanel(optionsPanel);
            else
                this.optionsPanel = null;
        }
        #endregion
    }
}
