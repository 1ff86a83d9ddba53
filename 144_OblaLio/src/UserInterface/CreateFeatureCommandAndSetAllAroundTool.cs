/*
 * Holds two parts of feature creation. CreateFeatureCommand is a command object whose Apply builds
 * one feature from copied faces and edges according to a CompositeFeatureType; it exposes the
 * result through Feature, and Result tells whether creation worked. SetAllAroundTool is a window
 * tool that forwards selection filtering, hints and step changes to a SetAllAroundToolHandler and
 * drives two tool-guide buttons. Those buttons are static commands shared by every instance, so
 * enabling an instance attaches its handlers, disabling detaches them, and the handlers ignore
 * events while the tool is not active.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Commands;
    using OblaLio.UICommands;
    
    public sealed class CreateFeatureCommand : ICommand, ICommandBase
    {
        private readonly List<INominalFace> faces;
        private readonly List<INominalEdge> edges;
        private readonly CompositeFeatureType compositeFeatureType;
        private readonly IPattern pattern;
        private IFeature newFeature;

        /// <summary>
        /// The faces-only and edges-only constructors pass an empty array for the other input.
        /// </summary>
        public CreateFeatureCommand(IEnumerable<INominalFace> faces, CompositeFeatureType compositeFeatureType)
            : this(new INominalEdge[0], faces, compositeFeatureType)
        {
        }

        public CreateFeatureCommand(IEnumerable<INominalEdge> edges, CompositeFeatureType compositeFeatureType)
            : this(edges, new INominalFace[0], compositeFeatureType)
        {
        }

        public CreateFeatureCommand(IEnumerable<INominalEdge> edges, IEnumerable<INominalFace> faces, CompositeFeatureType compositeFeatureType)
        {
            // Copies the sequences, so later changes to the caller's collections do not affect
            // Apply.
            this.edges = new List<INominalEdge>(edges);
            this.faces = new List<INominalFace>(faces);
            this.compositeFeatureType = compositeFeatureType;
        }

        public IFeature Feature
        {
            get { return newFeature; }
        }

        public string Name
        {
            get { return Properties.Resources.CreateFeatureCommandName; }
        }

        /// <summary>
        /// True only after an Apply whose creation call succeeded; before Apply, or after a failed
        /// TryCreate, Feature is null.
        /// </summary>
        public bool Result
        {
            get { return newFeature != null; }
        }

        /// <summary>
        /// Prepare, Complete and Finally do nothing and IsAborted is always false, so Apply carries
        /// all the work.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Picks a creation path by type and checks its inputs. AllOver needs at least one face and
        /// uses the master of the part two parents above the first face. AllAround uses only the
        /// first edge. Between needs exactly two edges and one face. Any other type builds a plain
        /// feature from the master of each face. Inputs that do not fit leave newFeature null and
        /// Result false.
        /// </summary>
        public void Apply()
        {
            if (compositeFeatureType == CompositeFeatureType.AllOver)
            {
                IAllOverFeature allOverFeature;
                if (faces.Count > 0 && AllOverFeature.TryCreate(Occurrence.GetMaster<IPart>(faces[0].Parent.Parent), out allOverFeature))
                {
                    newFeature = allOverFeature;
                }
            }
            else if (compositeFeatureType == CompositeFeatureType.AllAround)
            {
                IAllAroundFeature allAroundFeature;
                if (edges.Count > 0 && AllAroundFeature.TryCreate(edges[0], out allAroundFeature))
                {
                    newFeature = allAroundFeature;
                }
            }
            else if (compositeFeatureType == CompositeFeatureType.Between)
            {
                IBetweenFeature betweenFeature;
                if (edges.Count == 2 && faces.Count == 1 && BetweenFeature.TryCreate(edges[0], edges[1], faces[0], out betweenFeature))
                {
                    newFeature = betweenFeature;
                }
            }
            else
            {
                if (faces.Count > 0)
                {
                    IPart rootPartMaster = null;
                    List<INominalFace> masterFaces = new List<INominalFace>();
                    foreach (INominalFace nominalFace in faces)
                    {
                        // Each face is converted to its master before creation, so the feature is
                        // built from master faces, not occurrence faces.
                        INominalFace master = Occurrence.GetMaster<INominalFace>(nominalFace);
                        if (rootPartMaster == null) rootPartMaster = Part.GetRootPartMaster(master);
                        masterFaces.Add(master);
                    }
                    IFeature feature;
                    if (OblaLio.Feature.TryCreate(masterFaces, out feature, false))
                    {
                        newFeature = feature;
                    }
                }
                else
                {
                    if (pattern != null)
                    {
                        IPatternFeature patternFeature;
                        if (PatternFeature.TryCreate(Occurrence.GetMaster<IPattern>(pattern), out patternFeature))
                        {
                            newFeature = patternFeature;
                        }
                    }
                }
            }
        }

        public void Complete()
        {
        }
                
        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }

    internal class SetAllAroundTool : WindowTool, ISelectionPostFilter, IHasToolHints, IToolGuide
    {
        private readonly SetAllAroundToolHandler handler;
        private bool attachedToWindow;

        private static List<UICommand> commands = new List<UICommand>();
        /// <summary>
        /// Shared by all instances; SetCommandHandlers subscribes each enabled tool to every
        /// command in this list.
        /// </summary>
        private static List<UICommand> toolGuideCommands = new List<UICommand>();

        private static UICommand[] selectAllAroundEdge;
        private static UICommand[] completeFeature;

        /// <summary>
        /// Builds the two step commands once per type. Each one carries its SetAllAroundToolStep in
        /// Tag, which the Execute and Update handlers cast back.
        /// </summary>
        static SetAllAroundTool()
        {
            selectAllAroundEdge = new[]
            {
                new UICommand
                {
                    CommandName = "SetAllAroundToolSelectEdge",
                    Image = Properties.ImageResources.SelectAllAroundEdge,
                    Enabled = true,
                    Text = Properties.Resources.GDTToolSelectLinearEdgeText,
                    Hint = Properties.Resources.GDTToolSelectLinearEdgeHint,
                    Tag = SetAllAroundToolStep.SelectAllAroundEdge
                }
            };
            toolGuideCommands.AddRange(selectAllAroundEdge);
            completeFeature = new[]
            {
                new UICommand
                {
                    CommandName = "SetAllAroundToolCompleteFeature",
                    Image = Properties.ImageResources.Complete32,
                    Text = Properties.Resources.GDTToolOKText,
                    Hint = Properties.Resources.GDTToolCompleteCreatingFeatureHint,
                    Tag = SetAllAroundToolStep.CompleteFeature
                }
            };
            toolGuideCommands.AddRange(completeFeature);
        }

        public SetAllAroundTool(IInteractionWindow window, IFeatureControlFrame featureControlFrame, string commandName) : 
            base(window)
        {
            handler = new SetAllAroundToolHandler(window, featureControlFrame, commandName);
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target, preselection);
        }

        string IHasToolHints.Hint
        {
            get { return handler.Hint; }
        }

        /// <summary>
        /// Adds each step command to the dialog as its own button group.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(selectAllAroundEdge, 1, 1);
            dialog.AddButtonGroup(completeFeature, 1, 1);
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset only when there is a subscriber.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Returning on an unchanged value keeps the handlers and the post filter from
                // being attached twice, or removed when they were never added.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(handler, value);
                SetCommandHandlers(value);
                if (value)
                {
                    // Subscribing and pushing the filter happen only when both windows exist. The
                    // disable path checks whether this was done, so it undoes only what was done.
                    if (InteractionWindow.ActiveWindow != null && Window != null)
                    {
                        Window.PreselectionChanged += PreselectionChanged;
                        Window.PushSelectionPostFilter(this, true);
                        attachedToWindow = true;
                    }
                }
                else if (attachedToWindow && Window != null)
                {
                    Window.PreselectionChanged -= PreselectionChanged;
                    Window.PopSelectionPostFilter(this, true);
                    attachedToWindow = false;
                }
            }
        }

        private void SetCommandHandlers(bool add)
        {
            foreach (UICommand toolGuideCommand in toolGuideCommands)
            {
                if (add)
                {
                    toolGuideCommand.Execute += SetAllAroundToolStep_Execute;
                    toolGuideCommand.Update += SetAllAroundToolStep_Update;
                }
                else
                {
                    toolGuideCommand.Execute -= SetAllAroundToolStep_Execute;
                    toolGuideCommand.Update -= SetAllAroundToolStep_Update;
                }
            }
        }

        /// <summary>
        /// Switches the handler to the step stored in the clicked command's tag. Every enabled tool
        /// receives this event through the shared commands, so the IsActive check lets only the
        /// active one react.
        /// </summary>
        private void SetAllAroundToolStep_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            UICommand uiCommand = (UICommand) sender;
            handler.Step = (SetAllAroundToolStep)uiCommand.Tag;
        }

        /// <summary>
        /// Select-edge buttons act as radio buttons, checked when they match the handler's current
        /// step. The complete button is enabled only when the handler allows completion and is
        /// never shown checked. Commands whose tag is not a step are ignored.
        /// </summary>
        private void SetAllAroundToolStep_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand uiCommand = (UICommand) sender;
            if (!(uiCommand.Tag is SetAllAroundToolStep))
                return;
            SetAllAroundToolStep tag = (SetAllAroundToolStep)uiCommand.Tag;
            if (tag != SetAllAroundToolStep.CompleteFeature)
            {
                uiCommand.Enabled = true;
                uiCommand.Checked = handler.Step == tag;
            }
            else
            {
                uiCommand.Enabled = handler.IsCompleteButtonAllowed;
                uiCommand.Checked = false;
            }
        }

        /// <summary>
        /// Passes the current context's preselection to the handler on each change; the cast
        /// requires that context to implement IHasSelection.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs e)
        {
            handler.CurrentContextPreselection = ((IHasSelection) CurrentContext).Preselection;
        }
    }
}
