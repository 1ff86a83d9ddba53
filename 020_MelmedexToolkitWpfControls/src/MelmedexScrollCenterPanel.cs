using System;
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Stacks its children from top to bottom and shifts the stack so that the child at <see cref="Index"/> sits in the
    /// vertical center of the panel (the first child when the index is out of range).
    /// </summary>
    public class MelmedexScrollCenterPanel : Panel
    {
        /// <summary>
        /// Identifies the <see cref="Index"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(nameof(Index), typeof(int),
            typeof(MelmedexScrollCenterPanel), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the index of the child shown in the center.
        /// </summary>
        public int Index
        {
            get => (int)GetValue(IndexProperty);
            set => SetValue(IndexProperty, value);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double width = 0;
            double height = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(availableSize.Width, double.PositiveInfinity));
                width = Math.Max(width, child.DesiredSize.Width);
                height = Math.Max(height, child.DesiredSize.Height);
            }

            // The panel is as high as its tallest child unless it is given more.
            return new Size(double.IsInfinity(availableSize.Width) ? width : Math.Min(width, availableSize.Width), height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var children = InternalChildren;
            int index = Index >= 0 && Index < children.Count ? Index : 0;

            double offset = 0;
            for (int i = 0; i < index; i++)
            {
                offset += children[i].DesiredSize.Height;
            }

            double centerHeight = children.Count > 0 ? children[index].DesiredSize.Height : 0;
            double y = (finalSize.Height - centerHeight) / 2 - offset;
            foreach (UIElement child in children)
            {
                child.Arrange(new Rect(0, y, finalSize.Width, child.DesiredSize.Height));
                y += child.DesiredSize.Height;
            }

            return finalSize;
        }
    }
}
