using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Core.Design;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool handler class that allows the user to create an enclosure from an item or set of items.
    /// </summary>
    internal partial class CaeIcepakEnclosureHandler : BaseToolHandler
    {
        /// <summary>
        /// Event that is raised when a selection is made.
        /// Listeners are responsible for resetting the tool.
        /// </summary>
        public event EventHandler Reset;

        private CaeIcepakEnclosureOptionsPanel optionsGroup;

        private readonly List<INominalBody> selectionList;
        private readonly PersistentToolOption<bool> allowThinBoundaries;
        private readonly PersistentToolOption<bool> minXThick;
        private readonly PersistentToolOption<bool> maxXThick;
        private readonly PersistentToolOption<bool> minYThick;
        private readonly PersistentToolOption<bool> maxYThick;
        private readonly PersistentToolOption<bool> minZThick;
        private readonly PersistentToolOption<bool> maxZThick;
        private readonly PersistentToolOption<bool> preserveOriginal;

        /// <summary>
        /// The options persist under the names of the commands that toggle them. Defaults: no thin
        /// boundaries on any side, and the original kept (the enclosure is made as a body of its
        /// own).
        /// </summary>
        public CaeIcepakEnclosureHandler(IInteractionWindow window)
            : base(window)
        {
            selectionList = new List<INominalBody>();
            allowThinBoundaries = new PersistentToolOption<bool>("CaeIcepakEnclosureAllowThinBoundaries", false);
            minXThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinXMin", false);
            maxXThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinXMax", false);
            minYThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinYMin", false);
            maxYThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinYMax", false);
            minZThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinZMin", false);
            maxZThick = new PersistentToolOption<bool>("CaeIcepakEnclosureThinZMax", false);
            preserveOriginal = new PersistentToolOption<bool>("CaeIcepakEnclosurePreserveOriginal", true);
        }

        /// <summary>
        /// Registers the handlers when enable is true and removes them when it is false. Every
        /// command named here must use the same flag, otherwise a handler stays attached after the
        /// tool is disabled.
        /// </summary>
        private void SetCommandHandlers(bool enable)
        {
            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureAllowThinBoundaries",
                new UICommandEventHandler(CaeIcepakEnclosureAllowThinBoundaries_Execute),
                new EventHandler(CaeIcepakEnclosureAllowThinkBoundaries_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinXMin",
                new UICommandEventHandler(CaeIcepakEnclosureThinXMin_Execute),
                new EventHandler(CaeIcepakEnclosureThinXMin_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinXMax",
                new UICommandEventHandler(CaeIcepakEnclosureThinXMax_Execute),
                new EventHandler(CaeIcepakEnclosureThinXMax_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinYMin",
                new UICommandEventHandler(CaeIcepakEnclosureThinYMin_Execute),
                new EventHandler(CaeIcepakEnclosureThinYMin_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinYMax",
                new UICommandEventHandler(CaeIcepakEnclosureThinYMax_Execute),
                new EventHandler(CaeIcepakEnclosureThinYMax_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinZMin",
                new UICommandEventHandler(CaeIcepakEnclosureThinZMin_Execute),
                new EventHandler(CaeIcepakEnclosureThinZMin_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosureThinZMax",
                new UICommandEventHandler(CaeIcepakEnclosureThinZMax_Execute),
                new EventHandler(CaeIcepakEnclosureThinZMax_Update),
                enable);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakEnclosurePreserveOriginal",
                new UICommandEventHandler(CaeIcepakEnclosurePreserveOriginal_Execute),
                new EventHandler(CaeIcepakEnclosurePreserveOriginal_Update),
                enable);
        }

        #region UI Command handler functions

        private void CaeIcepakEnclosureAllowThinBoundaries_Execute(object sender, UICommandEventArgs e)
        {
            // Each command handler returns early while the tool is not active, so a shared command
            // never changes this tool's options.
            if (!IsActive) return;
            AllowThinBoundaries = !AllowThinBoundaries;
        }

        /// <summary>
        /// Keeps the check mark on the command in step with the persisted option.
        /// </summary>
        private void CaeIcepakEnclosureAllowThinkBoundaries_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinXMin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MinXThick = !MinXThick;
        }

        private void CaeIcepakEnclosureThinXMin_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            // A side only shows as checked while thin boundaries are allowed. The side's own flag
            // is kept, so it comes back when the master option is turned on again.
            command.Checked = MinXThick && AllowThinBoundaries;
            // The per-side commands are greyed out whenever the master option is off.
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinXMax_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MaxXThick = !MaxXThick;
        }

        private void CaeIcepakEnclosureThinXMax_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = MaxXThick && AllowThinBoundaries;
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinYMin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MinYThick = !MinYThick;
        }

        private void CaeIcepakEnclosureThinYMin_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = MinYThick && AllowThinBoundaries;
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinYMax_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MaxYThick = !MaxYThick;
        }

        private void CaeIcepakEnclosureThinYMax_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = MaxYThick && AllowThinBoundaries;
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinZMin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MinZThick = !MinZThick;
        }

        private void CaeIcepakEnclosureThinZMin_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = MinZThick && AllowThinBoundaries;
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosureThinZMax_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MaxZThick = !MaxZThick;
        }

        private void CaeIcepakEnclosureThinZMax_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            command.Checked = MaxZThick && AllowThinBoundaries;
            command.Enabled = AllowThinBoundaries;
        }

        private void CaeIcepakEnclosurePreserveOriginal_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            PreserveOriginal = !PreserveOriginal;
        }

        private void CaeIcepakEnclosurePreserveOriginal_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            var command = (UICommand)sender;
            // Preserve original does not depend on the thin boundary option, so it is never
            // disabled.
            command.Checked = PreserveOriginal;
        }

        #endregion

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not the tool handler is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Skipping a repeated value stops the options from being transferred twice and
                // stops the preselection handler from being subscribed twice.
                if (value == IsEnabled)
                    return;
                // The base state is set first and the options transferred afterwards, so each
                // option sees the new enabled state.
                base.IsEnabled = value;
                allowThinBoundaries.TransferValue(this, value);
                minXThick.TransferValue(this, value);
                maxXThick.TransferValue(this, value);
                minYThick.TransferValue(this, value);
                maxYThick.TransferValue(this, value);
                minZThick.TransferValue(this, value);
                maxZThick.TransferValue(this, value);
                preserveOriginal.TransferValue(this, value);

                // The command handlers are added or removed together with the options, which keeps
                // their Update callbacks in step with the loaded values.
                SetCommandHandlers(value);

                var window = Window;
                if (value == true)
                {
                    window.PreselectionHitListChanged += Window_PreselectionHitlistChanged;
                }
                else
                {
                    // Unsubscribe on disable so a window that outlives the tool no longer sends
                    // preselection changes to it.
                    window.PreselectionHitListChanged -= Window_PreselectionHitlistChanged;
                }
            }
        }

        private void Window_PreselectionHitlistChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Preselected faces are promoted to whole bodies, because the enclosure is built from
            // bodies.
            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// Callback function invoked when the mouse left button is pressed.
        /// </summary>
        /// <param name="cursorRay">
        /// The cursor direction, provided as a line from the camera through the mouse position.
        /// </param>
        public override void StartClick(ILine cursorRay)
        {
            var pre = ((IHasSelection)CurrentContext).PreselectionPoint;

            // A click on empty space only resets the tool and does not create an enclosure.
            if (pre.IsEmpty)
            {
                OnReset();
                return;
            }

            // This is null when the target is a mesh, because a mesh is not an INominalBody, or
            // when it is neither a body nor a face. Such a pick is ignored.
            var body = GetValidEvaluation(pre.Target) as INominalBody;
            if (body == null)
            {
                return;
            }

            selectionList.Add(body);

            // The enclosure is created straight away from one click, and OnReset then empties the
            // list for the next pick.
            CreateEnclosure();
            OnReset();
        }

        private void CreateEnclosure()
        {
            // Each side flag is combined with AllowThinBoundaries here, so turning the master
            // option off overrides every stored side flag. For example, MinXThick true with
            // AllowThinBoundaries false sends false.
            Session.Current.ExecuteCommand(new IcepakEnclosureCommand(Window, selectionList, MinXThick&&AllowThinBoundaries, MaxXThick&&AllowThinBoundaries, MinYThick&&AllowThinBoundaries, MaxYThick&&AllowThinBoundaries, MinZThick&&AllowThinBoundaries, MaxZThick&&AllowThinBoundaries, PreserveOriginal));
        }

        /// <summary>
        /// Bodies and meshes pass through unchanged, a face is replaced by its parent, and anything
        /// else becomes null.
        /// </summary>
        protected static IEvaluation GetValidEvaluation(IEvaluation eval)
        {
            if (eval is INominalBody || eval is IMesh)
                return eval;
            var face = eval as INominalFace;
            if (face != null)
                return face.Parent;
            return null;
        }

        /// <summary>
        /// Raises the <see cref="Reset"/> event and clears the current selection.
        /// </summary>
        public void OnReset()
        {
            // Listeners are told before the selection is cleared, so they still see the current
            // selection when they handle the event.
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }

            selectionList.Clear();
        }

        /// <summary>
        /// Adds the box-selected nominal bodies to the selection and creates an enclosure from them.
        /// </summary>
        /// <param name="potentialNomBodies">List of potential nominal bodies.</param>
        public void BodiesBoxSelected(List<IEvaluation> potentialNomBodies)
        {
            // Only nominal bodies are kept, and other evaluations are ignored. With an empty
            // result an enclosure command is still run with an empty list.
            var nomBodies = potentialNomBodies.OfType<INominalBody>().ToList();
            selectionList.AddRange(nomBodies);

            CreateEnclosure();
            OnReset();
        }

        /// <summary>
        /// A boolean value indicating if the settings allow thin regions to be created
        /// </summary>
        public bool AllowThinBoundaries
        {
            get { return allowThinBoundaries.CurrentValue; }
            set { allowThinBoundaries.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the minimum x-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MinXThick
        {
            get { return minXThick.CurrentValue; }
            set { minXThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the maximum x-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MaxXThick
        {
            get { return maxXThick.CurrentValue; }
            set { maxXThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the minimum y-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MinYThick
        {
            get { return minYThick.CurrentValue; }
            set { minYThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the maximum y-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MaxYThick
        {
            get { return maxYThick.CurrentValue; }
            set { maxYThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the minimum z-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MinZThick
        {
            get { return minZThick.CurrentValue; }
            set { minZThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the maximum z-coordinate settings allow thin regions to be created
        /// </summary>
        /// <remarks>
        /// AllowThinBoundaries must also be true for this to be allowed
        /// </remarks>
        public bool MaxZThick
        {
            get { return maxZThick.CurrentValue; }
            set { maxZThick.CurrentValue = value; }
        }
        /// <summary>
        /// A boolean value indicating if the enclosure will be created as a separate body or the original body
        /// will be modified to become the enclosure itself
        /// </summary>
        public bool PreserveOriginal
        {
            get { return preserveOriginal.CurrentValue; }
            set { preserveOriginal.CurrentValue = value; }
        }

        /// <summary>
        /// Callback function invoked to initialize the option panel
        /// </summary>
        /// <param name="optionsPanel">The options panel to initialize</param>
        /// <param name="enable">Whether or not the options panel's controls should be enabled</param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // The panel is built only when the options are enabled. When they are disabled the
            // field keeps whatever panel it held before.
            if (enable)
                optionsGroup = new CaeIcepakEnclosureOptionsPanel(optionsPanel, this);
        }

        private partial class CaeIcepakEnclosureOptionsPanel
        {
            private readonly EnclosurePanelGroup boundaryOptions;

            public CaeIcepakEnclosureOptionsPanel(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
            {
                boundaryOptions = new EnclosurePanelGroup(panel, handler);
            }

            internal sealed partial class EnclosurePanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                // The enclosure tool's group holds no options of its own: its header only.
                public EnclosurePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
                {
                }

                protected override string HeaderText
                {
                    get { return "Icepak Enclosure"; }
                }

                protected override Image HeaderImage
                {
                    get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
                }
            }
        }
    }
}
