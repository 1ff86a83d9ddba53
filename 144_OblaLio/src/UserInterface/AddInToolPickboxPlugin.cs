/*
 * Adapts the fix-tool pickbox to an add-in tool. Previews are suppressed while problem-area
 * selection is off, the pickbox's smart mode can be forced from OverrideIsSmart, and the add-in
 * tool gets the first chance to handle each pickbox selection before the base logic runs.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using Geometry;
    using UserInterface;

    internal class AddInToolPickboxPlugin : BaseFixToolPickboxPlugin
    {
        /// <summary>
        /// When set, it is forced onto the pickbox at every preview update and apply. When null,
        /// smart mode is turned off only in None selection mode and otherwise left alone.
        /// </summary>
        public bool? OverrideIsSmart { get; set; }

        public AddInToolPickboxPlugin(
            WindowTool tool,
            IProblemAreaHandler handler,
            PickBoxFilter filter)
            : base(tool, handler, filter)
        {
        }

        protected override void Preview(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            if (Handler.SelectionMode == ProblemAreaSelectionMode.None)
            {
                return;
            }

            base.Preview(pickBox, originalSelection, pickboxSelection);
        }

        public override bool ApplyPostFilter
        {
            get
            {
                return Handler.SelectionMode == ProblemAreaSelectionMode.Geometry;
            }
        }

        protected override void UpdatePreview(IPickBox pickBox)
        {
            SetSmartOverride(pickBox);

            base.UpdatePreview(pickBox);
        }

        protected override void ApplyPickbox(IPickBox pickBox)
        {
            SetSmartOverride(pickBox);

            // Calls DoApplyPickbox instead of base.ApplyPickbox, because the base method resets
            // OverrideIsSmart to false and would undo the value set just above.
            this.DoApplyPickbox(pickBox);
        }

        private void SetSmartOverride(IPickBox pickBox)
        {
            if (OverrideIsSmart.HasValue)
            {
                pickBox.OverrideIsSmart = OverrideIsSmart.Value;
            }
            else
            {
                if (Handler.SelectionMode == ProblemAreaSelectionMode.None)
                {
                    pickBox.OverrideIsSmart = false;
                }
            }
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // When the add-in tool reports the selection as handled, the base selection logic is
            // skipped.
            if (Tool is AddInTool tool && tool.OnPickbox(pickboxSelection))
            {
                return;
            }

            base.Select(pickBox, originalSelection, pickboxSelection);
        }
    }
}
