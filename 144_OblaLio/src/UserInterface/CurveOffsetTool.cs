/*
 * Provides a sketch tool that offsets sketch curves, while the offset work itself is done by a
 * CurveOffsetHandler installed in the constructor. The tool keeps no offset state of its own: the
 * gap mode and both-ways settings are read and written straight through that handler. Four UI
 * commands drive it, three choosing one gap mode each and one flipping the both-ways flag, and
 * their update callbacks set the Checked state from the handler. A pickbox plugin starts
 * offsetting once a sketch selection is made. The options panel shows a both-ways toggle in the
 * extended group and a list of the three gap-mode commands in the expanded group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class CurveOffsetTool : SketchTool
    {
        /// <summary>
        /// Looked up once in the constructor and reused later as the items of the gap-mode list in
        /// the expanded options.
        /// </summary>
        private readonly UICommand curveOffsetCornerCommand;
        private readonly UICommand curveOffsetArcCommand;
        private readonly UICommand curveOffsetNatural;
        /// <summary>
        /// Set only when expanded options are initialized with enable true; otherwise it stays
        /// null.
        /// </summary>
        private IDynamicToolOptionsPanelGroup expandedOptions;

        public CurveOffsetTool(IInteractionWindow window)
            : base(window)
        {
            // The handler must be installed first, because every property below casts it to
            // CurveOffsetHandler and would throw an InvalidCastException for any other handler
            // type.
            SetHandler(new CurveOffsetHandler(window));
            curveOffsetCornerCommand = UICommandManager.Instance.GetUICommand("CurveOffsetCorner");
            curveOffsetArcCommand = UICommandManager.Instance.GetUICommand("CurveOffsetArc");
            curveOffsetNatural = UICommandManager.Instance.GetUICommand("CurveOffsetNatural");
            // The plugin picks only sketch items and uses IsAllowInitialPreselection to decide
            // whether the pickbox is shown.
            RegisterPlugin(new CurveOffsetPickboxPlugin(this, PickBoxFilter.Sketches, IsAllowInitialPreselection));
        }

        /// <summary>
        /// Forwards to the handler on every get and set, so the value lives in the handler and not
        /// in the tool.
        /// </summary>
        public OffsetCurveGapType OffsetGapMode
        {
            get
            {
                CurveOffsetHandler offsetHandler = (CurveOffsetHandler)handler;
                return offsetHandler.OffsetGapMode;
            }
            set
            {
                CurveOffsetHandler offsetHandler = (CurveOffsetHandler)handler;
                offsetHandler.OffsetGapMode = value;
            }
        }

        /// <summary>
        /// Private, so it changes only through the CurveOffsetBothWays toggle command.
        /// </summary>
        private bool CurveOffsetBothWays
        {
            get
            {
                CurveOffsetHandler offsetHandler = (CurveOffsetHandler)handler;
                return offsetHandler.OffsetBothWays;
            }
            set
            {
                CurveOffsetHandler offsetHandler = (CurveOffsetHandler)handler;
                offsetHandler.OffsetBothWays = value;
            }
        }

        #region Ui Handlers

        /// <summary>
        /// All four commands get the same enable flag, so turning the tool on or off switches every
        /// handler pair together.
        /// </summary>
        protected override void InitializeCommands(bool enable)
        {
            base.InitializeCommands(enable);

            UICommandHelper.SetCommandHandlers("CurveOffsetCorner", ExecuteCurveOffsetCorner, UpdateCurveOffsetCorner, enable);
            UICommandHelper.SetCommandHandlers("CurveOffsetArc", ExecuteCurveOffsetArc, UpdateCurveOffsetArc, enable);
            UICommandHelper.SetCommandHandlers("CurveOffsetNatural", ExecuteCurveOffsetNatural, UpdateCurveOffsetNatural, enable);
            UICommandHelper.SetCommandHandlers("CurveOffsetBothWays", ExecuteCurveOffsetBothWays, UpdateCurveOffsetBothWays, enable);
        }

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new CurveOffsetOptionsPanel(panel, handler);
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.CurveOffsetOptionsTitle; }
        }

        /// <summary>
        /// The three gap-mode commands behave as a radio group: each Execute sets one enum value,
        /// and each Update checks its button only when the mode equals that value.
        /// </summary>
        public void ExecuteCurveOffsetCorner(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            OffsetGapMode = OffsetCurveGapType.Corner;
        }

        /// <summary>
        /// While the tool is inactive this returns early, so Checked keeps whatever state it had
        /// before.
        /// </summary>
        private void UpdateCurveOffsetCorner(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = OffsetGapMode == OffsetCurveGapType.Corner;
        }

        public void ExecuteCurveOffsetArc(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            OffsetGapMode = OffsetCurveGapType.Arc;
        }

        private void UpdateCurveOffsetArc(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = OffsetGapMode == OffsetCurveGapType.Arc;
        }

        public void ExecuteCurveOffsetNatural(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            OffsetGapMode = OffsetCurveGapType.Natural;
        }

        private void UpdateCurveOffsetNatural(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = OffsetGapMode == OffsetCurveGapType.Natural;
        }

        /// <summary>
        /// Each execution flips the flag, so two clicks bring it back to where it was.
        /// </summary>
        public void ExecuteCurveOffsetBothWays(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            CurveOffsetBothWays = !CurveOffsetBothWays;
        }

        private void UpdateCurveOffsetBothWays(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = CurveOffsetBothWays;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Skips the base setter when the value has not changed; otherwise it adds nothing
                // to the base behaviour.
                if (value == base.IsEnabled)
                    return;
                
                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// Allow actual edit to commence.
        /// </summary>
        public void BeginOffsetting()
        {
            (this.handler as CurveOffsetHandler).BeginOffsetting();
        }

        /// <summary>
        /// Ties pickbox selection to the tool, so that choosing curves in the pickbox starts the
        /// offset.
        /// </summary>
        private class CurveOffsetPickboxPlugin : PickboxPlugin
        {
            private readonly CurveOffsetTool tool;

            public CurveOffsetPickboxPlugin(CurveOffsetTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            /// <summary>
            /// The base selection logic runs first, and only then does the tool begin offsetting,
            /// so each pickbox selection leads into an offset.
            /// </summary>
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                base.Select(pickBox, originalSelection, pickboxSelection);
                tool.BeginOffsetting();
            }
        }

        #endregion

        #region Overrides of WindowTool

        public override string CommandName
        {
            get { return "CurveOffset"; }
        }

        /// <summary>
        /// This is an iterator, so OverrideLabel runs only when a caller starts enumerating the
        /// result, not at the moment of the call.
        /// </summary>
        protected override IEnumerable<string> GetSpecificOptions()
        {
            OverrideLabel("CurveOffsetBothWays", Properties.Resources.CurveOffsetBothWays);
            foreach (string option in
                new List<string>()
                {
                    "CurveOffsetBothWays",
                    "CurveOffsetCorner",
                    "CurveOffsetArc",
                    "CurveOffsetNatural"
                })
            {
                yield return option;
            }
        }

        /// <summary>
        /// Override to add modifier buttons, e.g. Both Ways.
        /// </summary>
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // With enable false nothing is created or removed here.
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                group.SubItems.Add(group.CreateButton("CurveOffsetBothWays", OptionButtonStyle.Toggle));
            }
        }

        /// <summary>
        /// Override to create new buttons in the expanded options list for this tool.
        /// </summary>
        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                expandedOptions = expandedOptionsPanel.CreateGroup(true);
                Collection<UICommand> items = new Collection<UICommand>()
                {
                    curveOffsetCornerCommand,
                    curveOffsetArcCommand,
                    curveOffsetNatural
                };
                    
                // The label function returns an empty string, and index 0 selects the corner
                // command, the first item in the list, whatever the handler's current mode is.
                IComboExtendedOption<UICommand> comboOption = expandedOptions.CreateCommandListInput(expandedOptions.SubItems, () => "", items, this);
                comboOption.UpdateItems(items);
                comboOption.UpdateIndex(0);
                PopulateCommonExpandedOptions(expandedOptions, enable);
            }
        }

        #endregion

        /// <summary>
        /// Shows the pickbox when it is sticky or when nothing is preselected. For example, with
        /// isSticky false and a non-null preselection the result is false.
        /// </summary>
        private bool IsAllowInitialPreselection(bool isSticky) => isSticky || CurrentContext.Preselection == null;
    }
}
