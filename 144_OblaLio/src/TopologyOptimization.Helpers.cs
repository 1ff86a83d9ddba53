/*
 * Holds small pieces used by the topology optimization tree. These are an image scaler, singleton
 * converters that map enum values to display text, a constraints category header node, and a node
 * that shows and changes the target solutions. The target solutions node edits in two steps.
 * TryGetInputValue opens a selection form and keeps the chosen list in a field. TrySetValue then
 * hands that list to the session manager and clears the field, so the calls only have an effect in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using Properties = OblaLio.Properties;

namespace OblaLio
{

    #region TopologyOptimizationHelpers

    internal static class TopologyOptimizationNodeHelper
    {
        /// <summary>
        /// Scales an image to the given height and keeps its aspect ratio; the width is truncated
        /// toward zero. A 100×30 image scaled to height 16 gives a ratio of about 3.33 and a width
        /// of 53. The Graphics is disposed here, and the returned Bitmap belongs to the caller.
        /// </summary>
        public static Image ResizeImage(Image image, int newHeight)
        {
            Size s = image.Size;
            double ratio = (double)s.Width / (double)s.Height;
            int newWidth = (int)((double)newHeight * ratio);
            Bitmap t = new Bitmap(newWidth, newHeight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(t);
            // High-quality bicubic interpolation is set before drawing, so the scaled result is
            // smoothed.
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, 0, 0, newWidth, newHeight);
            g.Dispose();

            return t;
        }
    }

    #endregion TopologyOptimizationHelpers
}

namespace OblaLio
{
    #region TopologyOptimizationTypeConverters

    public class TopologyOptimizationObjectiveTypeConverter : MappedEnumConverter
    {
        private static TopologyOptimizationObjectiveTypeConverter instance;
        /// <summary>
        /// The instance is created on first access and then reused.
        /// </summary>
        public static TopologyOptimizationObjectiveTypeConverter Instance
        {
            get
            {
                if (instance == null)
                    instance = new TopologyOptimizationObjectiveTypeConverter();

                return instance;
            }
        }
    }

    public class TopologyOptimizationSolutionConstraintTypeConverter : MappedEnumConverter
    {
        private static TopologyOptimizationSolutionConstraintTypeConverter instance;
        /// <summary>
        /// The constructor is private, so this lazily created instance is the only way to get the
        /// converter.
        /// </summary>
        public static TopologyOptimizationSolutionConstraintTypeConverter Instance
        {
            get
            {
                if (instance == null)
                    instance = new TopologyOptimizationSolutionConstraintTypeConverter();

                return instance;
            }
        }

        /// <summary>
        /// Maps the two constraint types to their resource strings, which are the texts the
        /// converter works with.
        /// </summary>
        private TopologyOptimizationSolutionConstraintTypeConverter()
        {
            AddMapping(SolutionConstraintType.PercentComplianceIncrease, Properties.Resources.TopologyOptimizationPercentComplianceIncrease);
            AddMapping(SolutionConstraintType.TargetFrequency, Properties.Resources.TopologyOptimizationTargetFrequency);
        }
    }

    #endregion TopologyOptimizationTypeConverters
}

namespace OblaLio
{
    /// <summary>
    /// Category header for the constraints. It shows only its label, because Label and DisplayValue
    /// are empty.
    /// </summary>
    internal class TopologyOptimizationConstraintsCatNode : TopologyOptimizationNodeBase
    {
        public TopologyOptimizationConstraintsCatNode(ITopologyOptimizationData settings) : base(settings, false)
        {
        }
        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationConstraintsNode;
        }
        protected override string Label
        {
            get { return string.Empty; }
        }
        protected override string DisplayValue
        {
            get { return string.Empty; }
        }
    }

    #region TopologyOptimizationTargetSolutionsNode

    /// <summary>
    /// Shows the solutions the optimization targets and lets the user change them through a
    /// hyperlink.
    /// </summary>
    internal class TopologyOptimizationTargetSolutionsNode : TopologyOptimizationNodeBase, IHyperlinkNode
    {
        /// <summary>
        /// Holds the selection made in the form until TrySetValue applies it; null means there is
        /// nothing to apply.
        /// </summary>
        private IList<ISpecialResultsSolution> newSelectedSolutions;

        public TopologyOptimizationTargetSolutionsNode(ITopologyOptimizationData settings) : base(settings, false)
        {

        }
        public override string GetLabel()
        {
            return Properties.Resources.TopologyOptimizationTargetSolutionsNode + ": ";
        }
        /// <summary>
        /// A null or empty solution map shows the no-solution text, a single entry shows that
        /// solution's name, and two or more show the multiple-solutions text.
        /// </summary>
        protected override string DisplayValue
        {
            get
            {
                IDictionary<ISpecialResultsSolution, TopoOptSolutionSettingsData> solutions = settings.SolutionSettings;

                if (solutions != null && solutions.Count() > 0)
                {
                    if (solutions.Count() > 1)
                    {
                        return Properties.Resources.TopologyOptimizationMultipleSolutions;
                    }
                    else
                    {
                        return solutions.Keys.First<ISpecialResultsSolution>().Name;
                    }
                }
                return Properties.Resources.TopologyOptimizationNoSolution;
            }
        }

        public override string HyperlinkName
        {
            get { return "topoOptTargetSolutions"; }
        }

        /// <summary>
        /// Returns true even when no new selection is pending. Once the list is applied, the field
        /// is cleared, so a repeated call does nothing.
        /// </summary>
        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            if (newSelectedSolutions == null)
            {
                //User did not modify the selection
                return true;
            }

            TopologyOptimizationSessionManager.Instance.SetSolutions(settings, newSelectedSolutions);
            newSelectedSolutions = null;
            return true;
        }
        /// <summary>
        /// Opens the selection form with the solutions currently in the settings. A confirmed
        /// choice is stored for TrySetValue, and a cancel clears any pending one. value stays empty
        /// and the method always returns true.
        /// </summary>
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            value = string.Empty;

            IList<ISpecialResultsSolution> chosenSolutions;
            if (TopoOptSolutionSelectionForm.ShowForm(settings.SolutionSettings.Keys.ToList(), out chosenSolutions))
            {
                newSelectedSolutions = chosenSolutions;
            }
            else
            {
                newSelectedSolutions = null;
            }

            return true;
        }
    }

    #endregion
}
