using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors;
using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders;
using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors.MelmedexIteratedTreeData;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

/// <summary>
/// Stacks children vertically in visual-index order and publishes the connector-line geometry for
/// the rows it lays out.
/// </summary>
public class IteratedDataItemsPanel : Panel
{
    #region DependencyProperties

    static IteratedDataItemsPanel()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(IteratedDataItemsPanel), new FrameworkPropertyMetadata(typeof(IteratedDataItemsPanel)));
    }

    // Using a DependencyProperty as the backing store for Lines.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty LinesProperty =
        DependencyProperty.RegisterAttached("Lines",
                                            typeof(System.Windows.Media.Geometry),
                                            typeof(IteratedDataItemsPanel),
                                            new PropertyMetadata(null));

    public static System.Windows.Media.Geometry GetLines(DependencyObject obj)
    {
        return (System.Windows.Media.Geometry)obj.GetValue(LinesProperty);
    }

    public static void SetLines(DependencyObject obj, System.Windows.Media.Geometry value)
    {
        obj.SetValue(LinesProperty, value);
    }

    #endregion

    /// <summary>
    /// Width is the widest finite child, height is the sum of child heights, so the panel asks for
    /// exactly the stacked rows.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        double width = 0;
        double height = 0;

        if (InternalChildren is not null)
        {
            foreach (UIElement element in InternalChildren)
            {
                if (element is not null)
                {
                    element.Measure(availableSize);

                    // A child that reports infinite width is skipped so one unbounded element
                    // cannot make the whole panel infinitely wide.
                    if (!double.IsInfinity(element.DesiredSize.Width))
                    {
                        width = Math.Max(width, element.DesiredSize.Width);
                    }

                    height += element.DesiredSize.Height;
                }
            }
        }

        return new(width, height);
    }

    /// <summary>
    /// Rows are placed by VisualIndex, not by their order in InternalChildren, because recycled
    /// containers keep their old position in the children collection.
    /// </summary>
    protected override Size ArrangeOverride(Size finalSize)
    {
        // Define the column width to be the width ot the panel
        double widthColumn = finalSize.Width;

        // Define a decimal to track the height offset (line start point)
        double YOffset = 0;

        // Get the LineOffsets collection to update as the arrange methods is called
        IteratedDataLeaderCollectionBase? lineOffsets = GetLineOffsets(this);

        // Try to catch any invalid line offsets being used for rendering
        bool addLines = lineOffsets is not null && lineOffsets.InRangeItems.Count == InternalChildren.Count;

        // Create a list of rectangles for determining the line offsets
        List<Rect> rectangles = new(InternalChildren.Count);

        // Loop over the list sorting by the items visual index property
        List<FrameworkElement> children =
            InternalChildren
            .Cast<FrameworkElement>()
            .Where(i => i is not null && i.DataContext is IMelmedexIteratedDataItem)
            .OrderBy(i => ((IMelmedexIteratedDataItem)i.DataContext).VisualIndex)
            .ToList();
        // Each row starts where the previous one ended; with rows of 20, 20 and 24 the tops are 0,
        // 20 and 40.
        for (int i = 0; i < children.Count; i++)
        {
            // Get the element to be arranged
            FrameworkElement element = children[i];

            // Get the desired height of the rectangle
            double heightElement = element.DesiredSize.Height;

            // Create the rectangle size and location
            Point location = new(0, YOffset);
            Size rectSize = new(widthColumn, heightElement);

            // Create the new rectangle
            Rect rect = new(location, rectSize);

            // Add the rectangle to the collection
            rectangles.Add(rect);

            // Arrange the element
            element.Arrange(rect);

            // Offset for the line geometry
            double leftOffset = MelmedexTreeGridHeader.GetLeftContentWidth(this) + 1;

            // Get the item height
            double itemHeight = MelmedexVirtualizedTreeView.GetItemHeight(this);

            // Offset for the line
            double lineOffset = itemHeight / 4.0;

            // The indent of the current element
            double indent = MelmedexTreeGrid.GetIndent(element);

            // Line width
            double lineWidth = 16;

            // Update the lines to use the new arrange rectangles
            if (addLines)
            {
                // The whole accumulated rectangle list is passed on every pass, so the last call
                // sees all rows; lines are built only when the leader collection matches the child
                // count.
                lineOffsets!.UpdateLines(rectangles, indent, finalSize.Height, lineOffset, leftOffset, lineWidth);
            }

            // Update the offset
            YOffset += heightElement;
        }

        // The geometry is also copied to the nearest ItemsControl ancestor so lines can be drawn
        // outside this panel; a null collection clears them.
        SetLines(this, lineOffsets?.Geometry);

        // Loop up to find the ideal collection
        ItemsControl? collection = this.FindParent<ItemsControl>();

        if (collection is not null)
        {
            SetLines(collection, lineOffsets?.Geometry);
        }

        return finalSize;
    }

    /// <summary>
    /// Line offset, left content width or item height all change line positions, so a re-arrange is
    /// forced.
    /// </summary>
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.Property == LineOffsetsProperty ||
            e.Property == MelmedexTreeGridHeader.LeftContentWidthProperty ||
            e.Property == MelmedexVirtualizedTreeView.ItemHeightProperty)
        {
            InvalidateArrange();
        }

        base.OnPropertyChanged(e);
    }
}
