using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    ///   Defines a <see cref="StackPanel"/> control for indexed children.
    /// </summary>
    public class MelmedexIndexedStackPanel : StackPanel
    {
        private static readonly DependencyPropertyKey IndexPropertyKey;
        /// <summary>Identifies the <see cref="IndexProperty"/> dependency property.</summary>
        public static readonly DependencyProperty IndexProperty;

        static MelmedexIndexedStackPanel()
        {
            // The index is inherited, so any element inside a child can read its child's position;
            // it is read-only so only this panel sets it.
            IndexPropertyKey = DependencyProperty.RegisterAttachedReadOnly("Index", typeof(int?), typeof(MelmedexIndexedStackPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
            IndexProperty = IndexPropertyKey.DependencyProperty;
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexIndexedStackPanel), new FrameworkPropertyMetadata(typeof(MelmedexIndexedStackPanel)));
        }

        /// <summary>Gets the index value from the specified dependency object.</summary>
        /// <param name="obj">The obj.</param>
        /// <returns>An integer (nullable) object.</returns>
        public static int? GetIndex(DependencyObject obj)
        {
            return (int?)obj.GetValue(IndexProperty);
        }

        private static void SetIndex(DependencyObject obj, int? value)
        {
            obj.SetValue(IndexPropertyKey, value);
        }

        /// <summary>
        ///   Called when the visual children are changed.
        /// </summary>
        /// <param name="visualAdded">The visual added.</param>
        /// <param name="visualRemoved">The visual removed.</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            if (visualRemoved != null)
            {
                // Clearing the local value keeps a removed child from keeping a stale index after
                // leaving the panel.
                visualRemoved.SetValue(IndexPropertyKey, DependencyProperty.UnsetValue);
            }

            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
        }

        /// <summary>
        ///   When overridden in a derived class, participates in arrangement operations that are performed by layout systems that derive from <see cref="T:System.Windows.Controls.Panel" />
        ///   .
        /// </summary>
        /// <param name="arrangeSize">
        ///   The size that a derived <see cref="T:System.Windows.Controls.Panel" /> must use to arrange its child elements.
        /// </param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Indexes are assigned during arrange, so they are only correct after a layout pass
            // and follow child order, starting at zero.
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                UIElement uiElement = InternalChildren[i];
                if (uiElement != null)
                {
                    SetIndex(uiElement, i);
                }
            }

            return base.ArrangeOverride(arrangeSize);
        }
    }
}
