using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BriveVik.MeshModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The inflation (boundary layers) tool: the faces or edges the layers grow from are picked into the
    /// selection, the bodies they grow into (the target) into the secondary selection, picked with the alternate
    /// selection (Alt). Completing the tool makes a boundary layers control from the options panel's inputs.
    /// </summary>
    internal class AmiBoundaryLayersControlToolHandler : BaseToolHandler
    {
        public enum InflationToolMode
        {
            /// <summary>
            /// Picking the faces or edges the layers grow from.
            /// </summary>
            SelectItems,

            /// <summary>
            /// Picking the bodies the layers grow into.
            /// </summary>
            SelectTarget
        }

        private readonly AmiBoundaryLayersControlTool tool;
        private BoundaryLayersControlToolOptionsGroup optionsGroup;

        public AmiBoundaryLayersControlToolHandler(IInteractionWindow window, AmiBoundaryLayersControlTool tool)
            : base(window)
        {
            this.tool = tool;
        }

        public InflationToolMode InflationToolSelectionMode
        {
            get
            {
                return Window.NextSelectionAlt || ModifierKeyHelper.IsPressed(Keys.Alt) ? InflationToolMode.SelectTarget : InflationToolMode.SelectItems;
            }
        }

        public override string Hint
        {
            get { return Resources.InflationOptionsItemsHint; }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                UICommandHelper.SetCommandHandlers("ToolGuideInflationToolComplete", ToolGuideInflationToolComplete_Execute, ToolGuideInflationToolComplete_Update, value);
            }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new BoundaryLayersControlToolOptionsGroup(optionsPanel, this);
            }
            else if (optionsGroup != null)
            {
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (InflationToolSelectionMode == InflationToolMode.SelectTarget)
                return target is INominalBody;
            return target is INominalFace || target is INominalEdge || target is INominalBody;
        }

        /// <summary>
        /// A pick adds the object to its selection, or drops it when it is already there; a picked body
        /// stands for its faces when the layers' faces are picked.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            IEvaluation target = CurrentContext.Preselection;
            if (target == null)
                return;

            if (InflationToolSelectionMode == InflationToolMode.SelectTarget)
            {
                CurrentContext.SecondarySelection = Toggle(CurrentContext.SecondarySelection, new[] { target });
            }
            else
            {
                ((IHasSelection)CurrentContext).Selection = Toggle(CurrentContext.Selection, GetItems(new[] { target }));
            }
        }

        public override void Click(ILine cursorRay)
        {
        }

        /// <summary>
        /// A box pick or a keyboard selection replaces the selection of the current mode with its valid objects.
        /// </summary>
        public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selection)
        {
            if (InflationToolSelectionMode == InflationToolMode.SelectTarget)
            {
                CurrentContext.SecondarySelection = new Collection<IEvaluation>(selection.OfType<INominalBody>().Cast<IEvaluation>().ToList());
            }
            else
            {
                ((IHasSelection)CurrentContext).Selection = GetItems(selection);
            }
        }

        /// <summary>
        /// Selection hits keep the window's own order.
        /// </summary>
        public bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            comparer = null;
            return false;
        }

        /// <summary>
        /// The faces and edges picked, a body giving its faces.
        /// </summary>
        private static List<IEvaluation> GetItems(IEnumerable<IEvaluation> selection)
        {
            var items = new List<IEvaluation>();
            foreach (IEvaluation eval in selection)
            {
                if (eval is INominalFace || eval is INominalEdge)
                    items.Add(eval);
                else if (eval is INominalBody body)
                    items.AddRange(body.Faces.Cast<IEvaluation>());
            }
            return items.Distinct().ToList();
        }

        private static List<IEvaluation> Toggle(ICollection<IEvaluation> selection, ICollection<IEvaluation> picked)
        {
            var result = selection.ToList();
            if (picked.All(result.Contains))
                result.RemoveAll(picked.Contains);
            else
                result.AddRange(picked.Where(eval => !result.Contains(eval)));
            return result;
        }

        private void ToolGuideInflationToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive || optionsGroup == null)
                return;

            List<IEvaluation> items = GetItems(CurrentContext.Selection);
            if (!items.Any())
                return;

            List<IEvaluation> target = CurrentContext.SecondarySelection.OfType<INominalBody>().Cast<IEvaluation>().ToList();
            new AmiCreateBoundaryLayersControlCommandInitializer(Window, items, optionsGroup.GetInputs(), target).Execute();

            CurrentContext.SecondarySelection = new Collection<IEvaluation>();
            ((IHasSelection)CurrentContext).Selection = new List<IEvaluation>();
        }

        private void ToolGuideInflationToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Enabled = GetItems(CurrentContext.Selection).Any();
        }

        /// <summary>
        /// The inflation option and the layer inputs, starting from the inflation defaults of the user's
        /// settings.
        /// </summary>
        private sealed class BoundaryLayersControlToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private static readonly InflationOptions[] inflationOptions =
            {
                InflationOptions.TotalThickness,
                InflationOptions.FirstLayerThickness,
                InflationOptions.SmoothTransition,
                InflationOptions.FirstAspectRatio,
                InflationOptions.LastAspectRatio
            };

            private readonly IComboOption<string> inflationOption;
            private readonly ISpinInputOption numLayers;
            private readonly ISpinInputOption maxLayers;
            private readonly INumericInputOptionWithDefault firstLayerHeight;
            private readonly INumericInputOptionWithDefault firstAspectRatio;
            private readonly INumericInputOptionWithDefault growthRate;
            private readonly INumericInputOptionWithDefault transitionRatio;
            private readonly INumericInputOptionWithDefault maxThickness;
            private readonly INumericInputOptionWithDefault aspectRatio;

            public BoundaryLayersControlToolOptionsGroup(IDynamicToolOptionsPanel panel, AmiBoundaryLayersControlToolHandler handler)
                : base(panel)
            {
                var defaults = UserSettings.Default.InflationSettings;
                int index = 0;

                IList<string> optionTexts = new[]
                {
                    Resources.MeshingInflationToolOptionTotalThickness,
                    Resources.MeshingInflationToolOptionFirstLayerThickness,
                    Resources.MeshingInflationToolOptionSmoothTransition,
                    Resources.MeshingInflationToolOptionFirstAspectRatio,
                    Resources.MeshingInflationToolOptionLastAspectRatio
                };
                inflationOption = CreateComboInput(SubItems, () => Resources.BoundaryLayersControlHeaderText, optionTexts, handler, index++, 0);
                inflationOption.Value = optionTexts[(int)defaults.DefaultInflationOption];

                numLayers = CreateIntegerSpinInput(SubItems, () => Resources.BoundaryLayersControlToolOptionsGroupNumberOfLayersLabel, handler, index++, 1, null);
                numLayers.Value = defaults.DefaultNumLayers;
                maxLayers = CreateIntegerSpinInput(SubItems, () => Resources.BoundaryLayersControlToolOptionsGroupMaxLayersLabel, handler, index++, 1, null);
                maxLayers.Value = defaults.DefaultMaxLayers;

                firstLayerHeight = CreateTextInputWithDefault(SubItems, OptionValueType.Distance, () => Resources.BoundaryLayersControlToolOptionsGroupFirstLayerHeightLabel, handler, index++);
                firstLayerHeight.SetValue(defaults.DefaultFirstLayerHeight);
                firstAspectRatio = CreateTextInputWithDefault(SubItems, OptionValueType.Double, () => Resources.BoundaryLayersControlToolOptionsGroupFirstAspectRatioLabel, handler, index++);
                firstAspectRatio.SetValue(defaults.DefaultFirstAspectRatio);
                growthRate = CreateTextInputWithDefault(SubItems, OptionValueType.Double, () => Resources.BoundaryLayersControlToolOptionsGroupGrowthRateLabel, handler, index++);
                growthRate.Hint = Resources.InflationGrowthRateHint;
                growthRate.SetValue(defaults.DefaultGrowthRate);
                transitionRatio = CreateTextInputWithDefault(SubItems, OptionValueType.Double, () => Resources.BoundaryLayersControlToolOptionsGroupTransitionRatioLabel, handler, index++);
                transitionRatio.SetValue(defaults.DefaultTransitionRatio);
                maxThickness = CreateTextInputWithDefault(SubItems, OptionValueType.Distance, () => Resources.BoundaryLayersControlToolOptionsGroupMaxThicknessLabel, handler, index++);
                maxThickness.SetValue(defaults.DefaultMaxThickness);
                aspectRatio = CreateTextInputWithDefault(SubItems, OptionValueType.Double, () => Resources.BoundaryLayersControlToolOptionsGroupAspectRatioLabel, handler, index++);
                aspectRatio.SetValue(defaults.DefaultAspectRatio);
            }

            protected override string HeaderText
            {
                get { return Resources.BoundaryLayersControlHeaderText; }
            }

            public BoundaryLayersControlInputs GetInputs()
            {
                return new BoundaryLayersControlInputs
                {
                    InflationOptions = inflationOptions[Math.Max(0, inflationOption.SelectedIndex)],
                    NumLayers = (int)numLayers.Value,
                    MaxLayers = (int)maxLayers.Value,
                    FirstLayerHeight = firstLayerHeight.Value,
                    FirstAspectRatio = firstAspectRatio.Value,
                    InflationGrowthRate = growthRate.Value,
                    TransitionRatio = transitionRatio.Value,
                    MaxThickness = maxThickness.Value,
                    AspectRatio = aspectRatio.Value
                };
            }
        }
    }
}
