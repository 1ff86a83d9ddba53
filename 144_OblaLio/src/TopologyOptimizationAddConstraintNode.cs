/*
 * Opens a form for choosing new geometry and solution constraint types and then applies the
 * choice. Adding works as a two-step hyperlink exchange. TryGetInputValue shows the selection form
 * and keeps the chosen type lists in fields, and TrySetValue hands those lists to the session
 * manager and clears them. The nested drop-down item classes wrap each value of the two constraint
 * type enums. Each builds its item list once, on first request, caches it in a static field, and
 * renders its text through the matching type converter.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class TopologyOptimizationAddConstraintNode : TopologyOptimizationNodeBase, IHyperlinkNode
    {
        /// <summary>
        /// Pending selection held between TryGetInputValue and TrySetValue. Both lists are null
        /// after the form was cancelled or once the choice has been applied.
        /// </summary>
        IList<GeometryConstraintType> selectedGeometryConstraintTypes;
        IList<SolutionConstraintType> selectedSolutionConstraintTypes;

        public TopologyOptimizationAddConstraintNode(ITopologyOptimizationData settings) : base(settings, false)
        {

        }

        public override string GetLabel()
        {
            // No label, so the row shows only the add-constraint text.
            return string.Empty;
        }

        protected override string DisplayValue
        {
            get { return Properties.Resources.TopologyOptimizationAddConstraintNode; }
        }

        public override string HyperlinkName
        {
            get { return "topoOptAddConstraint"; }
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Nothing to apply when no selection is pending, for example after a cancelled form;
            // the call still reports success.
            if (selectedGeometryConstraintTypes == null && selectedSolutionConstraintTypes == null)
                return true;

            TopologyOptimizationSessionManager.Instance.SetConstraints(settings, selectedGeometryConstraintTypes,
                selectedSolutionConstraintTypes);

            // Cleared after applying, so a repeated TrySetValue without a new form result does
            // nothing.
            selectedGeometryConstraintTypes = null;
            selectedSolutionConstraintTypes = null;

            return true;
        }
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            // The returned text is always empty; the chosen types travel through the fields
            // instead.
            value = string.Empty;
            IList<GeometryConstraintType> geometryConstraints;
            IList<SolutionConstraintType> solutionConstraints;

            if (TopoOptConstraintSelectionForm.ShowForm(settings, out geometryConstraints, out solutionConstraints))
            {
                selectedGeometryConstraintTypes = geometryConstraints;
                selectedSolutionConstraintTypes = solutionConstraints;
            }
            else
            {
                // A cancelled form discards any selection still pending from an earlier call.
                selectedGeometryConstraintTypes = null;
                selectedSolutionConstraintTypes = null;
            }

            // Returns true even when the form was cancelled.
            return true;
        }
        #region Nested Types

        private class ConstraintTypeDropDownItemBase
        {
            /// <summary>
            /// Built once, on the first call, and then shared by all callers; the geometry items
            /// come before the solution items.
            /// </summary>
            private static ICollection<ConstraintTypeDropDownItemBase> AllDropDownItems;

            /// <summary>
            /// Holds either a GeometryConstraintType or a SolutionConstraintType; each derived
            /// class casts it back to its own enum.
            /// </summary>
            protected object constraintType;

            public static ICollection<ConstraintTypeDropDownItemBase> GetAllDropDownItems()
            {
                ///We don't expect many new constraint types therefore we break our Open Close pattern here
                if (AllDropDownItems == null)
                {
                    List<ConstraintTypeDropDownItemBase> allDropDownItems = new List<ConstraintTypeDropDownItemBase>(GeometryConstraintTypeDropDownItem.GetAllDropDownItems());
                    allDropDownItems.AddRange(SolutionConstraintTypeDropDownItem.GetAllDropDownItems());

                    AllDropDownItems = allDropDownItems;
                }
                return AllDropDownItems;
            }
            protected ConstraintTypeDropDownItemBase(object constraintType)
            {
                this.constraintType = constraintType;
            }
        }

        private class GeometryConstraintTypeDropDownItem : ConstraintTypeDropDownItemBase
        {
            private static ICollection<GeometryConstraintTypeDropDownItem> AllDropDownItems;
            public static ICollection<GeometryConstraintTypeDropDownItem> GetAllDropDownItems()
            {
                ///We don't expect many new constraint types therefore we break our Open Close pattern here
                if (AllDropDownItems == null)
                {
                    AllDropDownItems = new List<GeometryConstraintTypeDropDownItem>();
                    // Adds one item per enum value, in the order Enum.GetValues returns them,
                    // which is sorted by underlying value.
                    foreach (GeometryConstraintType constraintType in Enum.GetValues(typeof(GeometryConstraintType)))
                    {
                        AllDropDownItems.Add(new GeometryConstraintTypeDropDownItem(constraintType));
                    }
                }
                return AllDropDownItems;
            }

            public GeometryConstraintType ConstaintType
            {
                get { return (GeometryConstraintType)this.constraintType; }
            }

            public GeometryConstraintTypeDropDownItem(GeometryConstraintType constraintType)
                : base(constraintType)
            {
            }

            public override string ToString()
            {
                // The display text comes from the geometry constraint type converter, not from the
                // enum name.
                return TopologyOptimizationGeometryConstraintTypeConverter.Instance.ConvertToString(this.constraintType);
            }
        }

        private class SolutionConstraintTypeDropDownItem : ConstraintTypeDropDownItemBase
        {
            private static ICollection<SolutionConstraintTypeDropDownItem> AllDropDownItems;
            public static ICollection<SolutionConstraintTypeDropDownItem> GetAllDropDownItems()
            {
                ///We don't expect many new constraint types therefore we break our Open Close pattern here
                if (AllDropDownItems == null)
                {
                    AllDropDownItems = new List<SolutionConstraintTypeDropDownItem>();
                    foreach (SolutionConstraintType constraintType in Enum.GetValues(typeof(SolutionConstraintType)))
                    {
                        AllDropDownItems.Add(new SolutionConstraintTypeDropDownItem(constraintType));
                    }
                }
                return AllDropDownItems;
            }

            public SolutionConstraintType ConstaintType
            {
                get { return (SolutionConstraintType)this.constraintType; }
            }

            public SolutionConstraintTypeDropDownItem(SolutionConstraintType constraintType)
                : base(constraintType)
            {
            }

            public override string ToString()
            {
                return TopologyOptimizationSolutionConstraintTypeConverter.Instance.ConvertToString(this.constraintType);
            }
        }
        #endregion
    }
    }
