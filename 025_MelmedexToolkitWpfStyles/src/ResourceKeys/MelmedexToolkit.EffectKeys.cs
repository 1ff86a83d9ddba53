using System.Windows;
using System.Windows.Media.Effects;
using Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="Effect"/> ComponentResourceKeys that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    [AssociatedValue(typeof(Effect))]
    public static class EffectKeys
    {
        /// <summary>
        /// A resource key which is used to store a <see cref="Effect"/> for the tool tip control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipEffectKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(ToolTipEffectKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="Effect"/> for the drag drop target container control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropTarget))]
        public static readonly ComponentResourceKey DragDropTargetEffectKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(DragDropTargetEffectKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="Effect"/> for the drag control dragging control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragControl))]
        public static readonly ComponentResourceKey DragControlDraggingEffectKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(DragControlDraggingEffectKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="Effect"/> for the HudBracket control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHudBracket))]
        public static readonly ComponentResourceKey HudBracketDragTreatmentShadowEffectKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(HudBracketDragTreatmentShadowEffectKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="Effect"/> for the textbox control.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox))]
        public static readonly ComponentResourceKey TextDropDownShadowEffectKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TextDropDownShadowEffectKey));
    }
}
