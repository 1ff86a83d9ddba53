/*
 * Shows the objective of a topology optimization and lets the user pick another one from a
 * drop-down. TryGetInputValue builds the drop-down items from the objective types compatible with
 * the current solutions, with the current objective preselected, and returns the chosen enum name.
 * TrySetValue converts that text back through the objective type converter and hands it to the
 * session manager. When the solutions include both a structural and a modal one, the
 * stiffness-or-frequency objective is shown with a special text, both in the node and in the
 * drop-down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class TopologyOptimizationObjectiveNode : TopologyOptimizationNodeBase, IHyperlinkNode
    {
        public TopologyOptimizationObjectiveNode(ITopologyOptimizationData settings) : base(settings, false)
        {
        }
        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationObjectiveTypeNode + ": ";
        }

        /// <summary>
        /// Used by both the node's displayed value and the drop-down items, so the two show the
        /// same special-case text.
        /// </summary>
        static string MaximizeStiffnessFrequencySpecialCaseString
        {
            get
            {
                return Properties.Resources.MaximizeStiffnessFrequencySpecialCaseString;
            }
        }

        protected override string DisplayValue
        {
            get
            {
                //Special case: Use different displayed text for objective Maximize Stiffness or Maximize Frequency with a structural and a modal solution together
                if (IsStructuralModalCombo(settings) && settings.ObjectiveType == ObjectiveType.MaximizeStiffnessOrFrequency)
                {
                    return MaximizeStiffnessFrequencySpecialCaseString;
                }
                return TopologyOptimizationObjectiveTypeConverter.Instance.ConvertToString(settings.ObjectiveType);
            }
        }

        public override string HyperlinkName
        {
            get { return "topoOptObjective"; }
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Empty text leaves the objective unchanged and still reports success.
            if (string.IsNullOrEmpty(value))
                return true;

            var objectiveType = (ObjectiveType) TopologyOptimizationObjectiveTypeConverter.Instance.ConvertFromString(value);

            TopologyOptimizationSessionManager.Instance.SetObjective(settings, objectiveType);
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            var allItems = ObjectiveTypeDropDownItem.GetAllDropDownItems(settings);

            // This is null when the current objective is not among the compatible items, for
            // example when it is Undefined. The helper then gets no preselected item.
            var currentCmpt = allItems.FirstOrDefault(t => t.ObjectiveType == settings.ObjectiveType);

            value = string.Empty;
            object objectiveType;
            if (
                !HyperlinkNodeHelper.TryGetObjectInputValue(InteractionWindow.ActiveWindow, TreeControl, this, currentCmpt,
                    allItems, out objectiveType))
                return false;

            // Returns the enum name, not the display text; for example
            // MaximizeStiffnessOrFrequency rather than the special-case string.
            value = ((ObjectiveTypeDropDownItem) objectiveType).ObjectiveType.ToString();
            return true;
        }

        class ObjectiveTypeDropDownItem
        {
            /// <summary>
            /// Captured when the list is built, so every item in one list renders with the same
            /// structural-and-modal check.
            /// </summary>
            readonly bool isStructuralModalCombo;
            readonly ObjectiveType objectiveType;

            public ObjectiveType ObjectiveType
            {
                get { return objectiveType; }
            }
            public static ICollection<ObjectiveTypeDropDownItem> GetAllDropDownItems(ITopologyOptimizationData settings)
            {
                List<ObjectiveTypeDropDownItem> result = new List<ObjectiveTypeDropDownItem>();

                // Computed once for the whole list rather than once per item.
                bool isStructuralModalCombo = IsStructuralModalCombo(settings);

                foreach (ObjectiveType objectiveType in Enum.GetValues(typeof (ObjectiveType)))
                {
                    //The first objective type is Undefined - don't include it as a drop down options
                    //Only include the objective types compatible with this solution(s)
                    if (objectiveType != ObjectiveType.Undefined && TopologyOptimizationSessionManager.Instance.IsCompatibleObjective(settings.SolutionSettings.Keys, objectiveType))
                        result.Add(new ObjectiveTypeDropDownItem(objectiveType, isStructuralModalCombo));
                }
                return result;
            }

            public ObjectiveTypeDropDownItem(ObjectiveType objectiveType, bool isStructuralModalCombo)
            {
                this.objectiveType = objectiveType;
                this.isStructuralModalCombo = isStructuralModalCombo;
            }

            public override string ToString()
            {
                //Special case: Use different displayed text for objective Maximize Stiffness or Maximize Frequency with a structural and a modal solution together
                if (isStructuralModalCombo && objectiveType == ObjectiveType.MaximizeStiffnessOrFrequency)
                {
                    return TopologyOptimizationObjectiveNode.MaximizeStiffnessFrequencySpecialCaseString;
                }

                return TopologyOptimizationObjectiveTypeConverter.Instance.ConvertToString(objectiveType);
            }
        }

        /// <summary>
        /// Scans the solution keys and returns true as soon as both a structural and a modal
        /// solution have been seen. An empty solution set gives false, and so do two structural
        /// solutions without a modal one.
        /// </summary>
        private static bool IsStructuralModalCombo(ITopologyOptimizationData settings)
        {
            bool IsStructural = false;
            bool IsModal = false;
            foreach (var kvp in settings.SolutionSettings)
            {
                if (kvp.Key.SolutionType == SrSolutionType.StructuralSolutionType) IsStructural = true;
                if (kvp.Key.SolutionType == SrSolutionType.ModalSolutionType) IsModal = true;
                if (IsStructural && IsModal) return true;
            }
            return false;
        }
    }
}
