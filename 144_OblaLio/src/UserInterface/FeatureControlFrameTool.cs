/*
 * Implements an interaction tool that places a feature control frame in a drawing view and then
 * walks the user through up to three datum feature references. Hit testing, validity checks, hints
 * and the current step are delegated to a FeatureControlFrameInteractionHandler that shares this
 * tool's selection list. A static constructor builds one shared set of UI commands: semantic
 * geometric characteristic commands that set the handler's symbol, tool guide step commands that
 * set or reflect the handler's step, and two attachment technique commands. Enabling the tool
 * through IsEnabled wires those command handlers, window selection and preselection events, a
 * selection post filter and extreme point caching, and disabling undoes each of them. Option panel
 * groups, tool guide buttons and mini toolbars are chosen from the handler's mode, symbol, step
 * and preselection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using Unity;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a tool for adding a Feature Control Frame symbol to a drawing view, followed by two datum reference frames if required.
    /// </summary>
    public class FeatureControlFrameTool : WindowTool, IHasExpandedHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, IHasToolProperties, IToolGuide, IMiniToolbar, ICustomSelection, IHasToolHints
    {
        #region OptionsPanel
        /// <summary>
        /// Created by InitializeToolOptions when options are enabled and the mode allows them;
        /// disposed and set back to null when options are disabled.
        /// </summary>
        FeatureControlFrameToolAttachmentTechniqueOptionsPanelGroup attachmentTechniqueOptionsGroup;
        /// <summary>
        /// Null whenever options are disabled or the tool runs in ShowSizeDimensionOnly mode, which
        /// InitializeToolOptions relies on before disposing.
        /// </summary>
        FeatureControlFrameToolGeometricCharacteristicSymbolOptionsPanelGroup geometricCharacteristicSymbolOptionsPanelGroup;
        #endregion

        #region Static data
        /// <summary>
        /// Static, so one value is shared by every instance: IsEnabled saves the handler's
        /// technique here on disable (only when no drawing sheet context is active) and restores it
        /// on the next enable, carrying the choice from one tool session to the next.
        /// </summary>
        static AttachmentTechnique startAttachmentTechnique;
        #endregion

        #region Fields
        /// <summary>
        /// Holds the interaction state (step, symbol, technique, preselection, Ctrl flag); this
        /// class mostly forwards UI commands and window events to it.
        /// </summary>
        readonly FeatureControlFrameInteractionHandler handler;
        /// <summary>
        /// Starts empty and is replaced by UpdatePropertyPage each time Properties is read or the
        /// selection changes.
        /// </summary>
        DynamicPropertyList[] proxyProperties = new DynamicPropertyList[0];
        /// <summary>
        /// Set after the first enable so the 3D window autoscale runs once per tool instance, not
        /// on every re-enable.
        /// </summary>
        bool calledAutoScale;
        /// <summary>
        /// The same list is passed to the handler in the constructor and assigned to
        /// CurrentContext.Selection on enable, so the handler and the window context work on one
        /// collection.
        /// </summary>
        readonly List<IEvaluation> selection = new List<IEvaluation>();
        #endregion

        #region ctor
        /// <summary>
        ///  Constructor to initialize the various mappings and commands.
        /// </summary>
        /// <param name="window">An interface object that represents a host window.</param>
        /// <param name="featureControlFrameToolMode">Indicates whether the Tool is being called from the GD&T dialog, and if so, which button was clicked.</param>
        public FeatureControlFrameTool(IInteractionWindow window, FeatureControlFrameToolMode featureControlFrameToolMode)
            : base(window)
        {
            // The mode passed here later decides whether option groups and tool guide buttons are
            // built at all (see InitializeToolOptions and InitializeToolGuideDialog).
            handler = new FeatureControlFrameInteractionHandler(window, featureControlFrameToolMode, selection);
        }
        #endregion

        #region public
        /// <summary>
        /// The name of the command.
        /// </summary>
        public string CommandName
        {
            get { return "FeatureControlFrameTool"; }
        }

        /// <summary>
        /// Save the state of the tool.
        /// </summary>
        public string ToolState
        {
            // An empty string, so no state is saved for this tool.
            get { return String.Empty; }
        }

        /// <summary>
        /// An array of commands for gesture hints.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            // Shared empty list; the tool offers no gesture hints.
            get { return EmptyList<UICommand>.Default; }
        }

        /// <summary>
        /// Gets or sets whether the options are shown expanded.
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// Gets the geometric characteristic symbol currently chosen in the handler.
        /// </summary>
        internal GeometricCharacteristicSymbol GeometricCharacteristicSymbol
        {
            // Read by FeatureControlFrameToolStep_Update to decide which datum reference steps are
            // available.
            get { return handler.GeometricCharacteristicSymbol; }
        }

        /// <summary>
        /// Gets or sets the attachment technique used by the handler.
        /// </summary>
        internal AttachmentTechnique AttachmentTechnique
        {
            // Both attachment technique command pairs and IsEnabled go through this property, so
            // the handler is the single holder of the technique.
            get { return handler.AttachmentTechnique; }
            set { handler.AttachmentTechnique = value; }
        }

        /// <summary>
        /// Initializes Primary Tool Options.
        /// </summary>
        /// <param name="primaryOptionsPanel">The dynamic tool option panel, in which the options are displayed.</param>
        /// <param name="enable">True to enable tool options.</param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Initializes Extended Tools Options.
        /// </summary>
        /// <param name="extended">The dynamic tool option panel, in which the options are displayed.</param>
        /// <param name="enable">True to enable tool options.</param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // When enable is false nothing is built or removed here.
            if (enable)
            {
                // The whole characteristic symbol layout lives in one new group: a vertical header
                // containing five labelled rows of image-only buttons.
                IDynamicToolOptionsPanelGroup geometricToleranceOptionsPanelGroup = extended.CreateGroup(true);

                //'Characteristic Symbol:' header
                IOptionGroup geometricCharacteristicSymbolHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                geometricCharacteristicSymbolHeader.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.CharacteristicSymbolHeaderText));

                // Labels are created first and placed later under their row headers; each label
                // gets a lambda that returns the resource string rather than the string itself.
                ILabelOption formTolerancesLabel = geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.FormTolerancesLabel);
                ILabelOption profileTolerancesLabel = geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.ProfileTolerancesLabel);
                ILabelOption orientationTolerancesLabel = geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.OrientationTolerancesLabel);
                ILabelOption locationTolerancesLabel = geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.LocationTolerancesLabel);
                ILabelOption runoutTolerancesLabel = geometricToleranceOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.RunoutTolerancesLabel);

                IOptionGroup formSelectionContainer = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                // Button names are the semantic command names built by
                // SetGeometricCharacteristicCommand: "Semantic" plus "GtolStraightness" gives
                // "SemanticGtolStraightness", so each button is bound to the command whose Tag is
                // the matching symbol.
                formSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolStraightness", OptionButtonStyle.ImageOnly, null));
                formSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolFlatness", OptionButtonStyle.ImageOnly, null));
                formSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolCircularity", OptionButtonStyle.ImageOnly, null));
                formSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolCylindricity", OptionButtonStyle.ImageOnly, null));

                // Each row is a vertical container holding its label above its horizontal button
                // strip; the same pattern repeats for profile, orientation, location and runout.
                IOptionGroup formSelectionContainerHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                formSelectionContainerHeader.SubItems.Add(formTolerancesLabel);
                formSelectionContainerHeader.SubItems.Add(formSelectionContainer);

                IOptionGroup profileSelectionContainer = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                profileSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolProfileLine", OptionButtonStyle.ImageOnly, null));
                profileSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolProfileSurface", OptionButtonStyle.ImageOnly, null));

                IOptionGroup profileSelectionContainerHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                profileSelectionContainerHeader.SubItems.Add(profileTolerancesLabel);
                profileSelectionContainerHeader.SubItems.Add(profileSelectionContainer);

                IOptionGroup orientationSelectionContainer = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                orientationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolAngularity", OptionButtonStyle.ImageOnly, null));
                orientationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolPerpendicularity", OptionButtonStyle.ImageOnly, null));
                orientationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolParallelism", OptionButtonStyle.ImageOnly, null));

                IOptionGroup orientationSelectionContainerHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                orientationSelectionContainerHeader.SubItems.Add(orientationTolerancesLabel);
                orientationSelectionContainerHeader.SubItems.Add(orientationSelectionContainer);

                IOptionGroup locationSelectionContainer = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                locationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolPosition", OptionButtonStyle.ImageOnly, null));
                locationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolConcentricity", OptionButtonStyle.ImageOnly, null));
                locationSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolSymmetry", OptionButtonStyle.ImageOnly, null));

                IOptionGroup locationSelectionContainerHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                locationSelectionContainerHeader.SubItems.Add(locationTolerancesLabel);
                locationSelectionContainerHeader.SubItems.Add(locationSelectionContainer);

                IOptionGroup runoutSelectionContainer = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                runoutSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolCircularRunout", OptionButtonStyle.ImageOnly, null));
                runoutSelectionContainer.SubItems.Add(geometricToleranceOptionsPanelGroup.CreateButton("SemanticGtolTotalRunout", OptionButtonStyle.ImageOnly, null));

                IOptionGroup runoutSelectionContainerHeader = geometricToleranceOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                runoutSelectionContainerHeader.SubItems.Add(runoutTolerancesLabel);
                runoutSelectionContainerHeader.SubItems.Add(runoutSelectionContainer);

                // The five rows are added in the order form, profile, orientation, location,
                // runout, the same order in which the static constructor fills the commands list.
                geometricCharacteristicSymbolHeader.SubItems.AddRange(new IOption[]
                    {
                        formSelectionContainerHeader,
                        profileSelectionContainerHeader,
                        orientationSelectionContainerHeader,
                        locationSelectionContainerHeader,
                        runoutSelectionContainerHeader
                    });

                // Only the outer header is added to the group; every label and button hangs
                // beneath it.
                geometricToleranceOptionsPanelGroup.SubItems.Add(geometricCharacteristicSymbolHeader);
            }
        }

        /// <summary>
        /// Initializes Expanded Tool Options.
        /// </summary>
        /// <param name="expandedOptionsPanel">The dynamic tool option panel, in which the options are displayed.</param>
        /// <param name="enable">True to enable tool options.</param>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                // Builds a text-only pair of buttons bound by name to the two temporary attachment
                // technique commands created in the static constructor; their Update handlers
                // check whichever one matches the handler's technique.
                IDynamicToolOptionsPanelGroup attachmentTechniqueOptionsPanelGroup = expandedOptionsPanel.CreateGroup(true);

                //'Attachment Technique:' header
                IOptionGroup attachmentTechniqueHeader = attachmentTechniqueOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                attachmentTechniqueHeader.SubItems.Add(attachmentTechniqueOptionsPanelGroup.CreateLabel(() => OblaLio.Properties.Resources.AttachmentTechniqueHeaderText));
                attachmentTechniqueHeader.SubItems.Add(attachmentTechniqueOptionsPanelGroup.CreateButton("AttachmentTechniqueSizeCallout", OptionButtonStyle.TextOnly, null));
                attachmentTechniqueHeader.SubItems.Add(attachmentTechniqueOptionsPanelGroup.CreateButton("AttachmentTechniqueDirectedLeader", OptionButtonStyle.TextOnly, null));

                attachmentTechniqueOptionsPanelGroup.SubItems.Add(attachmentTechniqueHeader);
            }
        }

        /// <summary>
        /// The name of the options panel.
        /// </summary>
        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        /// <summary>
        /// Resource text used as the options panel's name.
        /// </summary>
        public string OptionsPanelName
        {
            get { return OblaLio.Properties.Resources.GeometricToleranceOptionsPanelName; }
        }

        /// <summary>
        /// Triggered when the options panel changes.
        /// </summary>
        public event EventHandler PanelChanged;

        /// <summary>
        /// Raises PanelChanged with empty arguments when there is a subscriber.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initializes the Tool Options.
        /// </summary>
        /// <param name="optionsPanel">The dynamic tool option panel, in which the options are displayed.</param>
        /// <param name="enable">True to create the option groups, false to dispose them.</param>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // In ShowSizeDimensionOnly mode no groups are created, so the disable branch later
                // finds both fields null and has nothing to dispose.
                if (handler.FeatureControlFrameToolMode != FeatureControlFrameToolMode.ShowSizeDimensionOnly)
                {
                    // Both groups are constructed against the panel before UpdateAlignment, so
                    // alignment is computed with both present.
                    geometricCharacteristicSymbolOptionsPanelGroup = new FeatureControlFrameToolGeometricCharacteristicSymbolOptionsPanelGroup(optionsPanel);
                    attachmentTechniqueOptionsGroup = new FeatureControlFrameToolAttachmentTechniqueOptionsPanelGroup(optionsPanel, true);
                    optionsPanel.UpdateAlignment();
                }
            }
            else
            {
                // Each group is disposed and its field cleared, so a repeated disable call finds
                // null and does nothing.
                if (geometricCharacteristicSymbolOptionsPanelGroup != null)
                {
                    geometricCharacteristicSymbolOptionsPanelGroup.Dispose();
                    geometricCharacteristicSymbolOptionsPanelGroup = null;
                }
                if (attachmentTechniqueOptionsGroup != null)
                {
                    attachmentTechniqueOptionsGroup.Dispose();
                    attachmentTechniqueOptionsGroup = null;
                }
            }
        }

        #region commands
        /// <summary>
        /// Holds every semantic characteristic command; filled by the static constructor and walked
        /// by SetCommandHandlers.
        /// </summary>
        static readonly List<UICommand> commands = new List<UICommand>();

        /// <summary>
        /// Static field initializers run in textual order before the static constructor body, so
        /// each array below registers its commands through SetGeometricCharacteristicCommand before
        /// the constructor copies them into commands.
        /// </summary>
        static readonly UICommand[] formTolerances = new[]
        {
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.STRAIGHTNESS, "GtolStraightness"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.FLATNESS, "GtolFlatness"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.CIRCULARITY, "GtolCircularity"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.CYLINDRICITY, "GtolCylindricity")
        };

        static readonly UICommand[] profileTolerances = new[]
        {
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.PROFILE_OF_A_LINE, "GtolProfileLine"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE, "GtolProfileSurface")
        };

        static readonly UICommand[] orientationTolerances = new[]
        {
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.ANGULARITY, "GtolAngularity"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.PERPENDICULARITY, "GtolPerpendicularity"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.PARALLELISM, "GtolParallelism")
        };

        static readonly UICommand[] locationTolerances = new[]
        {
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.POSITION, "GtolPosition"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.CONCENTRICITY, "GtolConcentricity"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.SYMMETRY, "GtolSymmetry")
        };

        static readonly UICommand[] runoutTolerances = new[]
        {
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.CIRCULAR_RUNOUT, "GtolCircularRunout"),
            SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol.TOTAL_RUNOUT, "GtolTotalRunout"),
        };

        /// <summary>
        /// Creates and registers a semantic counterpart of an existing characteristic command: the
        /// new command borrows Text and Hint from the command already registered under
        /// nonSemanticCommandName, so that command must exist before this type is first used, and
        /// carries the symbol in Tag for the Execute and Update handlers.
        /// </summary>
        static UICommand SetGeometricCharacteristicCommand(GeometricCharacteristicSymbol geometricCharacteristicSymbol, string nonSemanticCommandName)
        {
            UICommand nonSemanticCommand;
            UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(nonSemanticCommandName, out nonSemanticCommand);

            // The image resource name uses the code of the first character of the symbol's GD&T
            // string in uppercase hexadecimal with no padding; a character code of 255, for
            // example, would give OblaLio.Resources.Symbols.Symbol_FF.png.
            Image symbolImage = ResourceHelper.LoadImage(typeof(FeatureControlFrameTool), String.Format("OblaLio.Resources.Symbols.Symbol_{0:X}.png", (int)(GDTSymbolUnicodeHelper.GetGDTString(geometricCharacteristicSymbol)[0])));

            UICommand command = new UICommand
            {
                CommandName = "Semantic" + nonSemanticCommandName,
                Image = symbolImage,
                Text = nonSemanticCommand.Text,
                Hint = nonSemanticCommand.Hint,
                Tag = geometricCharacteristicSymbol
            };
            // Registered here, unlike the tool guide commands, which the static constructor
            // registers in a loop.
            UICommandManager.Instance.UICommands.Add(command);
            return command;
        }

        /// <summary>
        /// Filled by the static constructor with the select-face, three datum reference and
        /// completion commands, in that order.
        /// </summary>
        static readonly List<UICommand> toolGuideCommands = new List<UICommand>();
        /// <summary>
        /// Tags on the tool guide commands are FeatureControlFrameToolStep values;
        /// FeatureControlFrameToolStep_Execute copies the tag into handler.Step and
        /// FeatureControlFrameToolStep_Update compares the step against it.
        /// </summary>
        static readonly UICommand[] selectFace = new UICommand[]
        {
            new UICommand
            {
                // Unlike the other step commands this one starts enabled, and
                // GeometricCharacteristicSymbol_Update toggles its Checked state when a new symbol
                // is picked.
                CommandName = "FeatureControlFrameSelectFace",
                Image = OblaLio.Properties.ImageResources.SelectFace,
                Enabled = true,
                Text = OblaLio.Properties.Resources.FeatureControlFrameSelectFaceText,
                Hint = OblaLio.Properties.Resources.FeatureControlFrameSelectFaceHint,
                Tag = FeatureControlFrameToolStep.SelectFeature
            }
        };
        /// <summary>
        /// Primary, secondary and tertiary references, added to the tool guide as one three-button
        /// group.
        /// </summary>
        static readonly UICommand[] selectDatumFeatures = new UICommand[]
        {
            new UICommand
            {
                CommandName = "SelectPrimaryDatumFeatureReference",
                Image = OblaLio.Properties.ImageResources.SelectDatumFeature1,
                Text = OblaLio.Properties.Resources.SelectPrimaryDatumFeatureReferenceText,
                Hint = OblaLio.Properties.Resources.SelectPrimaryDatumFeatureReferenceHint,
                Tag = FeatureControlFrameToolStep.SelectPrimaryReference
            },
            new UICommand
            {
                CommandName = "SelectSecondaryDatumFeatureReference",
                Image = OblaLio.Properties.ImageResources.SelectDatumFeature2,
                Text = OblaLio.Properties.Resources.SelectSecondaryDatumFeatureReferenceText,
                Hint = OblaLio.Properties.Resources.SelectSecondaryDatumFeatureReferenceHint,
                Tag = FeatureControlFrameToolStep.SelectSecondaryReference
            },
            new UICommand
            {
                CommandName = "SelectTertiaryDatumFeatureReference",
                Image = OblaLio.Properties.ImageResources.SelectDatumFeature3,
                Text = OblaLio.Properties.Resources.SelectTertiaryDatumFeatureReferenceText,
                Hint = OblaLio.Properties.Resources.SelectTertiaryDatumFeatureReferenceHint,
                Tag = FeatureControlFrameToolStep.SelectTertiaryReference
            }
        };
        /// <summary>
        /// Maps to the PlaceAnnotationPlane step and is enabled only while
        /// handler.IsOKButtonAllowed is true.
        /// </summary>
        static readonly UICommand[] completeFeatureControlFrame = new UICommand[]
        {
            new UICommand
            {
                CommandName = "FeatureControlFrameOK",
                Image = OblaLio.Properties.ImageResources.Complete32,
                Text = OblaLio.Properties.Resources.FeatureControlFrameOKText,
                Hint = OblaLio.Properties.Resources.FeatureControlFrameOKHint,
                Tag = FeatureControlFrameToolStep.PlaceAnnotationPlane
            }
        };

        /// <summary>
        /// Runs once per application domain before first use, so all instances share these command
        /// objects; each instance attaches its handlers only while it is enabled.
        /// </summary>
        static FeatureControlFrameTool()
        {
            commands.AddRange(formTolerances);
            commands.AddRange(profileTolerances);
            commands.AddRange(orientationTolerances);
            commands.AddRange(locationTolerances);
            commands.AddRange(runoutTolerances);

            // The order here fixes the order in which SetCommandHandlers walks them, though each
            // is wired independently.
            toolGuideCommands.AddRange(selectFace);
            toolGuideCommands.AddRange(selectDatumFeatures);
            toolGuideCommands.AddRange(completeFeatureControlFrame);

            foreach (UICommand command in toolGuideCommands)
            {
                UICommandManager.Instance.UICommands.Add(command);
            }
            // The attachment technique commands are created by name rather than held in fields;
            // SetCommandHandlers and the option buttons find them by the same name strings.
            UICommandHelper.CreateTemporaryCommand("AttachmentTechniqueSizeCallout", OblaLio.Properties.Resources.AttachmentTechniqueSizeCalloutText, null);
            UICommandHelper.CreateTemporaryCommand("AttachmentTechniqueDirectedLeader", OblaLio.Properties.Resources.AttachmentTechniqueDirectedLeaderText, null);
        }
        #endregion

        /// <summary>
        /// Sets the command handlers.
        /// </summary>
        /// <param name="add">Indicates whether to add or remove the handlers.</param>
        void SetCommandHandlers(bool add)
        {
            // Add and remove are symmetric, so enabling then disabling leaves none of this
            // instance's handlers on the shared static commands; a second add would subscribe
            // twice, which the early return in IsEnabled prevents.
            foreach (UICommand command in commands)
            {
                // Only commands tagged with a symbol get the symbol handlers.
                if (command.Tag is GeometricCharacteristicSymbol)
                {
                    if (add)
                    {
                        command.Execute += GeometricCharacteristicSymbol_Execute;
                        command.Update += GeometricCharacteristicSymbol_Update;
                    }
                    else
                    {
                        command.Execute -= GeometricCharacteristicSymbol_Execute;
                        command.Update -= GeometricCharacteristicSymbol_Update;
                    }
                }
            }

            foreach (UICommand command in toolGuideCommands)
            {
                if (command.Tag is FeatureControlFrameToolStep)
                {
                    if (add)
                    {
                        command.Execute += FeatureControlFrameToolStep_Execute;
                        command.Update += FeatureControlFrameToolStep_Update;
                    }
                    else
                    {
                        command.Execute -= FeatureControlFrameToolStep_Execute;
                        command.Update -= FeatureControlFrameToolStep_Update;
                    }
                }
            }

            UICommandHelper.SetCommandHandlers("AttachmentTechniqueSizeCallout", AttachmentTechniqueSizeCallout_Execute, AttachmentTechniqueSizeCallout_Update, add);
            UICommandHelper.SetCommandHandlers("AttachmentTechniqueDirectedLeader", AttachmentTechniqueDirectedLeader_Execute, AttachmentTechniqueDirectedLeader_Update, add);
        }

        /// <summary>
        /// Assigning through the property stores the choice on the handler; the matching Update
        /// handler then checks this command.
        /// </summary>
        void AttachmentTechniqueSizeCallout_Execute(object sender, UICommandEventArgs e)
        {
            AttachmentTechnique = AttachmentTechnique.SizeCallout;
        }

        void AttachmentTechniqueSizeCallout_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            // The two technique commands behave as a radio pair because the handler holds a single
            // technique value.
            command.Checked = AttachmentTechnique == AttachmentTechnique.SizeCallout;
        }

        void AttachmentTechniqueDirectedLeader_Execute(object sender, UICommandEventArgs e)
        {
            AttachmentTechnique = AttachmentTechnique.DirectedLeader;
        }

        void AttachmentTechniqueDirectedLeader_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            command.Checked = AttachmentTechnique == AttachmentTechnique.DirectedLeader;
        }

        /// <summary>
        /// Sets the Geometric Characteristic Symbol.
        /// </summary>
        void GeometricCharacteristicSymbol_Execute(object sender, UICommandEventArgs e)
        {
            // The commands are static and shared by every instance, so an instance that is not
            // active leaves the handler alone.
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            // A sender whose Tag is not a symbol changes nothing.
            if (!(command.Tag is GeometricCharacteristicSymbol))
            {
                return;
            }
            handler.GeometricCharacteristicSymbol = (GeometricCharacteristicSymbol)command.Tag;
        }

        /// <summary>
        /// Sets the checked state for the Geometric Characteristic Symbol.
        /// </summary>
        void GeometricCharacteristicSymbol_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            if (!(command.Tag is GeometricCharacteristicSymbol))
            {
                return;
            }

            // Every characteristic command is enabled while the tool is active; only the checked
            // state depends on the handler's symbol.
            command.Enabled = true;
            var newValue = handler.GeometricCharacteristicSymbol == (GeometricCharacteristicSymbol)command.Tag;
            var previousValue = command.Checked;
            command.Checked = newValue;
            // When the handler's symbol has just become this command's symbol, Select Face is set
            // false then true so its Checked value changes even if it was already true, and it
            // ends checked.
            if (!previousValue && newValue)
            {
                selectFace[0].Checked = false;
                selectFace[0].Checked = true;
            }
        }

        /// <summary>
        /// Allows for the Step value to be set from the tool guide.
        /// </summary>
        void FeatureControlFrameToolStep_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            if (!(command.Tag is FeatureControlFrameToolStep))
            {
                return;
            }

            // Clicking a tool guide button jumps the handler straight to that step; whether the
            // button can be clicked is decided in FeatureControlFrameToolStep_Update.
            handler.Step = (FeatureControlFrameToolStep)command.Tag;
        }

        void FeatureControlFrameToolStep_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            if (!(command.Tag is FeatureControlFrameToolStep))
            {
                return;
            }

            // Availability depends only on equality tests against the current step, never on enum
            // ordering. Example: symbol POSITION with step SelectSecondaryReference enables
            // primary and secondary, checks secondary, and disables tertiary because the step has
            // not yet moved past secondary.
            var tag = (FeatureControlFrameToolStep)command.Tag;
            if (tag == FeatureControlFrameToolStep.SelectFeature)
            {
                command.Enabled = true;
                command.Checked = handler.Step == (FeatureControlFrameToolStep)command.Tag;
            }
            else if (tag == FeatureControlFrameToolStep.SelectPrimaryReference)
            {
                // Form tolerances take no datum references, so all three reference steps are
                // disabled for them.
                if (GeometricCharacteristicSymbol.IsForm())
                {
                    command.Enabled = false;
                    command.Checked = false;
                }
                else
                {
                    // The primary reference becomes available once the step has left
                    // SelectFeature.
                    command.Enabled = handler.Step != FeatureControlFrameToolStep.SelectFeature;
                    command.Checked = handler.Step == (FeatureControlFrameToolStep)command.Tag;
                }
            }
            else if (tag == FeatureControlFrameToolStep.SelectSecondaryReference)
            {
                // Concentricity and symmetry allow only a primary reference, so the secondary step
                // is disabled for them as well as for form tolerances.
                if (GeometricCharacteristicSymbol.IsForm() ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.CONCENTRICITY ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY)
                {
                    command.Enabled = false;
                    command.Checked = false;
                }
                else
                {
                    command.Enabled = (handler.Step != FeatureControlFrameToolStep.SelectFeature && handler.Step != FeatureControlFrameToolStep.SelectPrimaryReference);
                    command.Checked = handler.Step == (FeatureControlFrameToolStep)command.Tag;
                }
            }
            else if (tag == FeatureControlFrameToolStep.SelectTertiaryReference)
            {
                // Besides the symbols that disable the secondary step, runout symbols (per
                // IsRunout), perpendicularity and parallelism also disable the tertiary step.
                if (GeometricCharacteristicSymbol.IsForm() ||
                    GeometricCharacteristicSymbol.IsRunout() ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PERPENDICULARITY ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.PARALLELISM ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.CONCENTRICITY ||
                    GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY)
                {
                    command.Enabled = false;
                    command.Checked = false;
                }
                else
                {
                    // Enabled only once the step is past feature, primary and secondary selection;
                    // for example at PlaceAnnotationPlane all three reference steps of a position
                    // frame are enabled.
                    command.Enabled = (handler.Step != FeatureControlFrameToolStep.SelectFeature && handler.Step != FeatureControlFrameToolStep.SelectPrimaryReference && handler.Step != FeatureControlFrameToolStep.SelectSecondaryReference);
                    command.Checked = handler.Step == (FeatureControlFrameToolStep)command.Tag;
                }
            }
            else if (tag == FeatureControlFrameToolStep.PlaceAnnotationPlane)
            {
                // The completion button depends on the handler's IsOKButtonAllowed rather than on
                // the current step.
                if (handler.IsOKButtonAllowed)
                {
                    command.Enabled = true;
                    command.Checked = handler.Step == (FeatureControlFrameToolStep)command.Tag;
                }
                else
                {
                    command.Enabled = false;
                    command.Checked = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Activates and deactivates the tool.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early when the value is unchanged keeps event and command handlers
                // from being attached twice, or removed when they were never attached.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                // The handler is switched with the same flag before the command handlers and
                // window events are wired or unwired.
                EnableHandler(handler, value);

                SetCommandHandlers(value);

                if (value)
                {
#pragma warning disable 618
                    AttachmentTechnique = startAttachmentTechnique;
#pragma warning restore 618

                    Window.SelectionChanged += SelectionChanged;
                    Window.PreselectionChanged += PreselectionChanged;
                }
                else
                {
                    // If the handler set Ctrl through ModifierKeyHelper, it is released so the
                    // modifier does not stay set after the tool ends.
                    if (handler.CtrlSet)
                    {
                        ModifierKeyHelper.SetCtrl(false);
                        handler.CtrlSet = false;
                    }

                    // The technique is saved for the next instance only when no drawing sheet
                    // context is active at disable time.
                    if (Window.GetActiveContext<IDrawingSheetContext>() == null)
                    {
                        startAttachmentTechnique = handler.AttachmentTechnique;
                    }

                    Window.PreselectionChanged -= PreselectionChanged;
                    Window.SelectionChanged -= SelectionChanged;
                }

                // The filter is pushed only with an active window; the pop needs only the window,
                // so the filter does not stay pushed when the active window is gone at disable.
                // Popping a filter that is not on the stack does nothing.
                if (Window != null && (!value || InteractionWindow.ActiveWindow != null))
                {
                    if (value)
                    {
                        // The tool itself is pushed as the post filter, so IsValid, and through it
                        // the handler, decides what may be selected while the tool is enabled; the
                        // shared selection list becomes the context's selection.
                        Window.PushSelectionPostFilter(this, true);
                        CurrentContext.Selection = selection;
                    }
                    else
                    {
                        Window.PopSelectionPostFilter(this, true);
                    }
                }

                if (value)
                {
                    // Subscribed only while enabled, so extreme point caching follows window
                    // switches during the tool's session.
                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                }
                else
                {
                    InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                }

                if (value)
                {
                    // Caching is started on enable and stopped on disable;
                    // InteractionWindow_ActiveWindowChanged adjusts it when the active window
                    // changes in between.
                    BoundedSpatialHelper.StartExtremePointsCaching();
                }
                else
                {
                    BoundedSpatialHelper.StopExtremePointsCaching();
                }

                if (value && !calledAutoScale)
                {
                    // Autoscales the 3D window through the journaled command, once per instance
                    // because of calledAutoScale.
                    OblaLio.Commands.Autoscale3DWindowCommand.JournalInvoke(Window);
                    calledAutoScale = true;
                }
            }
        }

        #region IHasToolProperties
        /// <summary>
        /// Gets the selected object as an array from the current selection's property.
        /// </summary>
        public DynamicPropertyList[] Properties
        {
            get
            {
                // The list is rebuilt on each read before it is returned.
                UpdatePropertyPage();
                return proxyProperties;
            }
        }

        /// <summary>
        /// Raised by SelectionChanged right after the property page is refreshed.
        /// </summary>
        public virtual void OnPropertiesChanged(EventArgs e)
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, e);
        }

        /// <summary>
        /// Triggered when properties are changed.
        /// </summary>
        public event EventHandler PropertiesChanged;
        #endregion
        #region IHasToolProperties Members

        public bool Ignore
        {
            get { return false; }
        }

        public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            // Returns false for every change list, leaving the changes unhandled by this tool.
            return false;
        }

        # endregion

        #region ISelectionPostFilter Members
        /// <summary>
        /// Determines whether a target object can be selected.
        /// </summary>
        /// <param name="target">A target object.</param>
        /// <param name="preselection">True if the target object is being preselected.</param>
        /// <returns>True if the target object is valid.</returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Called for selection and preselection once the tool is pushed as a post filter in
            // IsEnabled; the handler makes the decision.
            return handler.IsValid(target, preselection);
        }
        #endregion

        #region IHasToolHints Members
        //Provides the hints for this Tool.
        string IHasToolHints.Hint
        {
            // The hint text is read from the handler on each access.
            get { return handler.Hint; }
        }

        #endregion

        /// <summary>
        /// Updates the proxy properties when the overall selection changes.
        /// </summary>
        void UpdatePropertyPage()
        {
            List<DynamicPropertyList> properties = new List<DynamicPropertyList>();

            this.proxyProperties = properties.ToArray();
        }

        /// <summary>
        /// Handles active window selection changes.
        /// </summary>
        void SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The property page is refreshed and PropertiesChanged raised on every selection
            // change, before the preselection is examined.
            UpdatePropertyPage();
            OnPropertiesChanged(EventArgs.Empty);

            var preselection = handler.CurrentContextPreselection;
            // A live, valid preselection of a feature, datum feature, feature control frame or
            // datum reference frame is passed to the handler as a synthetic left-button mouse-up
            // with one click at 0,0 and a cursor ray at 0,0 in the active view, so a selection
            // change drives the handler as if the button were released over that object.
            if (preselection.IsAlive()
                && IsValid(preselection, preselection: true))
            {
                if (preselection is IFeature || preselection is IDatumFeature || preselection is IFeatureControlFrame || preselection is IDatumReferenceFrame)
                {
                    handler.OnMouseUp(
                        new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)),
                        new CursorRay(Window.ActiveView, 0, 0, true));
                }
            }
            // Ctrl is released after the handler has run, as on disable, and the flag cleared so
            // it is not released twice.
            if (handler.CtrlSet)
            {
                ModifierKeyHelper.SetCtrl(false);
                handler.CtrlSet = false;
            }
        }

        /// <summary>
        /// Stores the current preselection on the handler and raises an idle event on the foreground thread.
        /// </summary>
        void PreselectionChanged(object sender, EventArgs e)
        {
            // Stored first so MiniToolbarInstance and SelectionChanged read the newest
            // preselection and its approximate point.
            handler.CurrentContextPreselection = CurrentContext.Preselection;
            handler.CurrentContextPreselectionApproximatePoint = CurrentContext.PreselectionPoint.ApproximatePoint;

            // The idle event is raised later on the thread of the active view's host control
            // through the journal's begin-invoke, so Application.Idle subscribers run after this
            // preselection change.
            JournalManager.Instance.JournalBeginInvoke(
                Window.ActiveView.Host.Control,
                (MethodInvoker)delegate
                {
                    System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                }
            );
        }

        /// <summary>
        /// Starts or stops extreme points caching when the active window changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            // Only cache if this tool is active
            if (e.WindowChanged)
            {
                // Nothing changes when the new active window is null; otherwise caching runs only
                // if that window's active tool is a FeatureControlFrameTool, whichever instance it
                // is.
                var window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    if (window.ActiveTool is FeatureControlFrameTool)
                    {
                        BoundedSpatialHelper.StartExtremePointsCaching();
                    }
                    else
                    {
                        BoundedSpatialHelper.StopExtremePointsCaching();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the Tool Guide dialog.
        /// </summary>
        /// <param name="dialog">The Tool Guide dialog to be initialized.</param>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // In these two modes the dialog gets no buttons, so the step commands are not shown.
            if (handler.FeatureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly ||
                handler.FeatureControlFrameToolMode == FeatureControlFrameToolMode.ShowSizeDimensionOnly)
                return;

            // Groups are added in step order: select face, the three datum references, then
            // completion.
            dialog.AddButtonGroup(selectFace, 1, 1);
            dialog.AddButtonGroup(selectDatumFeatures, 3, 1);
            dialog.AddButtonGroup(completeFeatureControlFrame, 1, 1);
        }

        /// <summary>
        /// Gets a value indicating whether this instance of the tool guide is locked, or not.
        /// </summary>
        public bool Locked
        {
            get
            {
                // The guide is never reported as locked.
                return false;
            }
        }

        /// <summary>
        /// Resets the Tool Guide dialog.
        /// </summary>
        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            // Raises Reset with empty arguments when there is a subscriber.
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates an instance of MiniToolbar.
        /// </summary>
        public virtual MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                var sheetContext = CurrentContext;

                // No mini toolbar is offered while the handler reports a drag.
                if (handler.IsDragging)
                {
                    return null;
                }

                // Check the preselection.
                var preselection = handler.CurrentContextPreselection;
                if (preselection.IsAlive())
                {
                    // Is this a tolerance value or its text band?
                    var toleranceValue = preselection as IToleranceValueHandle;
                    if (toleranceValue == null)
                    {
                        // If the preselection is not itself a tolerance value, its parent is
                        // tried, so a child of a tolerance value gets the same toolbar as the
                        // value.
                        toleranceValue = preselection.Parent as IToleranceValueHandle;
                    }
                    if (toleranceValue != null)
                    {
                        return new FeatureControlFrameToleranceValueMiniToolbar(toleranceValue);
                    }

                    // Is this a datum reference?
                    var datumReference = preselection as IDatumFeatureWithModifierHandle;
                    // The datum reference check uses the preselection only, not its parent.
                    if (datumReference != null)
                    {
                        return new FeatureControlFrameDatumReferenceMiniToolbar(datumReference);
                    }
                }

                // A preselection that is not alive, or matches neither case, gives no mini
                // toolbar.
                return null;
            }
        }


        public virtual bool DisplayedOnSelection(object selectedObject)
        {
            // The toolbar is allowed for any selected object; MiniToolbarInstance decides what, if
            // anything, is shown.
            return true;
        }

        /// <summary>
        /// Returns true if an object is allowed to be selected. Otherwise, returns false.
        /// </summary>
        /// <param name="customSelectionType">The data required to query whether a selection is allowed.</param>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Select and Click return true and every other type false; null is never returned.
            if (customSelectionType.Equals(CustomSelectionType.Select) || customSelectionType.Equals(CustomSelectionType.Click))
            {
                return true;
            }
            else return false;
        }
    }
}
