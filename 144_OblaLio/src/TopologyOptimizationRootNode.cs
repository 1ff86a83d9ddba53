/*
 * Shows one topology optimization as a tree node whose single cell reads as an on/off hyperlink,
 * and lets the user change that state from a drop-down. The state shown is on only when this
 * node's activity flag and the global enabled flag are both set. TryGetInputValue offers the two
 * drop-down items with the current global state preselected and returns the picked item's
 * localized text. TrySetValue turns that text back into a state, then either makes these settings
 * the active ones or switches optimization on or off. The nested converter and item class share
 * one state-to-text mapping.
 */
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    internal class TopologyOptimizationRootNode : TopologyOptimizationNodeBase, IHyperlinkNode
    {
        /// <summary>
        /// The root node of one topology optimization: its label, state link and icon (the active
        /// or inactive topology optimization icon) come from the settings.
        /// </summary>
        public TopologyOptimizationRootNode(ITopologyOptimizationData settings) : base(settings, true)
        {
        }

        /// <summary>
        /// Maps each constraint data type to its tree node by testing the types in a fixed order,
        /// so the first match wins. Any type not listed gives null, which a caller must handle.
        /// </summary>
        private DevComponents.AdvTree.Node GetConstraintNode(IConstraintData constraintData)
        {
            if (constraintData is PercentReductionConstraintData) return new PercentReductionConstraintNode(constraintData, settings);
            if (constraintData is TargetVolumeConstraintData) return new TargetVolumeConstraintNode(constraintData, settings);
            if (constraintData is MaximumThicknessConstraintData) return new MaximumThicknessConstraintNode(constraintData, settings);
            if (constraintData is PullDirectionConstraintData) return new PullDirectionConstraintNode(constraintData, settings);
            if (constraintData is OneSidedPullDirectionConstraintData) return new OnsSidedPullDirectionConstraintNode(constraintData, settings);
            if (constraintData is PercentComplianceIncreaseConstraintData) return new PercentComplianceIncreaseConstraintNode(constraintData, settings);
            if (constraintData is TargetFrequencyConstraintData) return new TargetFrequencyConstraintNode(constraintData, settings);
            return null;
        }

        protected override void SetupCell()
        {
            // The label is used as a format string, with the hyperlink name as {0} and the state
            // text as {1}; a label without placeholders is shown as it is.
            var cell = new DevComponents.AdvTree.Cell(string.Format(this.Label, this.HyperlinkName, this.DisplayValue));
            Cells.Add(cell);
        }

        public override string GetLabel()
        {
            return Resources.TopologyOptimizationNode + ":";
        }

        protected override string DisplayValue
        {
            get
            {
                // Both flags must be true to show the enabled text, so an inactive node reads as
                // disabled even while optimization is globally on.
                return TopologyOptimizationStateTypeConverter.Instance.ConvertToString(TopologyOptimizationStateTypeConverter.Instance.ConvertToState(this.isActive && ApolloTopologyOptimizationInstance.IsEnabled));
            }
        }

        public override string HyperlinkName
        {
            get
            {
                // Fixed name passed back into the hyperlink methods, which take a hyperlinkName
                // but do not check it.
                return "topoOptEnabled";
            }
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // An empty value counts as handled and changes nothing.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // The text is mapped back through the same converter that produced it, so the
            // localized "enabled" text gives true and the "disabled" text gives false.
            var val = TopologyOptimizationStateTypeConverter.Instance.ConvertToBool((TopoOptState)TopologyOptimizationStateTypeConverter.Instance.ConvertFromString(value));
            // Enabling settings that are not active goes through the session manager and does not
            // call EnableTopologyOptimization here. Disabling, or enabling settings that are
            // already active, toggles the special results directly.
            if (val == true && !this.settings.IsActive)
            {
                TopologyOptimizationSessionManager.Instance.SetActive(this.settings.Parent, this.settings);
            }
            else
            {
                this.SpecialResults.EnableTopologyOptimization(val);
            }

            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            var items = TopoOptEnabledDropDownItem.GetAllDropDownItems();

            // Preselects the item whose state matches the global enabled flag, not this node's own
            // activity flag.
            TopoOptEnabledDropDownItem selectedItem = items.FirstOrDefault(t => t.ConvertToBool() ==
                ApolloTopologyOptimizationInstance.IsEnabled);

            value = string.Empty;
            object objValue;
            // If the helper returns false, the method returns false and value stays empty.
            if (!HyperlinkNodeHelper.TryGetObjectInputValue(InteractionWindow.ActiveWindow, this.TreeControl, this, selectedItem, items, out objValue))
            {
                return false;
            }

            // ToString on a drop-down item gives its localized state text, which TrySetValue later
            // parses back.
            value = objValue.ToString();
            return true;
        }

        internal enum TopoOptState
        {
            Enabled,
            Disabled
        };

        public class TopologyOptimizationStateTypeConverter : MappedEnumConverter
        {
            /// <summary>
            /// Created on first access to Instance and reused after that.
            /// </summary>
            private static TopologyOptimizationStateTypeConverter instance;

            public static TopologyOptimizationStateTypeConverter Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new TopologyOptimizationStateTypeConverter();
                    }

                    return instance;
                }
            }

            public TopoOptState ConvertToState(bool enabled)
            {
                if (enabled)
                {
                    return TopoOptState.Enabled;
                }

                return TopoOptState.Disabled;
            }

            public bool ConvertToBool(TopoOptState state)
            {
                return state == TopoOptState.Enabled;
            }

            private TopologyOptimizationStateTypeConverter()
            {
                // Registers the localized text for each state; ConvertToString and
                // ConvertFromString in this file work on these two states.
                this.AddMapping(TopoOptState.Enabled, Resources.TopologyOptimizationEnabled);
                this.AddMapping(TopoOptState.Disabled, Resources.TopologyOptimizationDisabled);
            }
        }

        private class TopoOptEnabledDropDownItem
        {
            /// <summary>
            /// Cached after the first call, so every caller gets the same collection.
            /// </summary>
            private static ICollection<TopoOptEnabledDropDownItem> AllDropDownItems;
            private TopoOptState state;

            public static ICollection<TopoOptEnabledDropDownItem> GetAllDropDownItems()
            {
                if (AllDropDownItems == null)
                {
                    AllDropDownItems = new List<TopoOptEnabledDropDownItem>();

                    // Adds one item per enum value in declaration order, giving Enabled first and
                    // then Disabled.
                    foreach (TopoOptState state in Enum.GetValues(typeof(TopoOptState)))
                    {
                        AllDropDownItems.Add(new TopoOptEnabledDropDownItem(state));
                    }
                }

                return AllDropDownItems;
            }

            public TopoOptState State
            {
                get
                {
                    return this.state;
                }
            }

            public TopoOptEnabledDropDownItem(TopoOptState state)
            {
                this.state = state;
            }

            public bool ConvertToBool()
            {
                return TopologyOptimizationStateTypeConverter.Instance.ConvertToBool(this.state);
            }

            public override string ToString()
            {
                return TopologyOptimizationStateTypeConverter.Instance.ConvertToString(this.state);
            }
        }
    }
}
