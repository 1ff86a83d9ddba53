/*
 * Builds the HUD option panels for the extend-surfaces fix tool. The extended and expanded panels
 * hold checkbox buttons bound to named UI commands. The primary panel holds a distance group that
 * the handler owns. On enable the group is created and seeded from the handler's DistanceValue; on
 * disable its value is written back to DistanceValue, and the group is then unsubscribed and
 * disposed.
 */
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for automatically fixing errors
    /// </summary>
    internal class FixExtendableSurfacesTool : BaseFixTool<FixExtendableSurfacesHandler>,
        IHasExpandedHudViewModelInfo
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixExtendableSurfacesTool(IInteractionWindow window) : base(window)
        {
        }

        public string CommandName => "CaeExtend";

        public string ToolState => string.Empty;

        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;

        /// <summary>
        /// A plain auto-property with no logic here; it only stores whatever the HUD sets.
        /// </summary>
        public bool IsExpanded { get; set; }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended,
            bool enable)
        {
            if (enable)
            {
                var extendedGroup = extended.CreateGroup();
                // Each button is a checkbox whose state and action come from the UI command it
                // names.
                extendedGroup.SubItems.Add(extendedGroup.CreateButton("CaeFixExtendAllowTrimSurface",
                    OptionButtonStyle.CheckBox));
                extendedGroup.SubItems.Add(extendedGroup.CreateButton("CaeFixExtendDoMerge",
                    OptionButtonStyle.CheckBox));
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel,
            bool enable)
        {
            if (enable)
            {
                var expanded = expandedOptionsPanel.CreateGroup();
                expanded.SubItems.Add(
                    expanded.CreateButton("CaeFixExtendAllowPartialIntersection", OptionButtonStyle.CheckBox));
                expanded.SubItems.Add(expanded.CreateButton("CaeFixExtendAllowSameBody", OptionButtonStyle.CheckBox));
                expanded.SubItems.Add(
                    expanded.CreateButton("CaeFixExtendAllowExtendToCurves", OptionButtonStyle.CheckBox));
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // Without a handler, neither setup nor teardown runs.
            if (Handler == null)
                return;
            if (enable)
            {

                Handler.primaryOptionsGroup = new HudFixExtendSurfacePrimaryOptionsGroup(primaryOptionsPanel);

                Handler.primaryOptionsGroup.AddInputControls(Handler);
                Handler.primaryOptionsGroup.primaryMaxDistanceInput.SetValue(Handler.DistanceValue);

                // Zero is the lowest distance the input accepts.
                Handler.primaryOptionsGroup.primaryMaxDistanceInput.MinimumValue = 0.0;

                Handler.primaryOptionsGroup.ValueChanged += Handler.optionsGroup_ValueChanged;

            }
            else
            {
                // The value is saved before the group is disposed, so DistanceValue keeps the last
                // entry; this path relies on an earlier enable having created the group.
                Handler.DistanceValue = Handler.primaryOptionsGroup.primaryMaxDistanceInput.Value;
                Handler.primaryOptionsGroup.ValueChanged -= Handler.optionsGroup_ValueChanged;
                Handler.primaryOptionsGroup.Dispose();
            }
        }
    }
}
