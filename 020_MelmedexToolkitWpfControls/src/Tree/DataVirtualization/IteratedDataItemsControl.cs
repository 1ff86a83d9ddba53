/*
 * Measures the items control so its height is the attached item height times the attached count,
 * capped by the available height, while width comes from the base measure. A change to either
 * attached value invalidates measure.
 */
using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors;
using System;
using System.Windows;
using static Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors.MelmedexIteratedTreeData;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

public class IteratedDataItemsControl : BaseDataItemsControl
{
    protected override Size MeasureOverride(Size constraint)
    {
        // Determine the desired height (to avoid MeasureOverride being called late)
        double height = GetItemHeight(this);
        int count = GetCount(this);
        double desiredHeight = height * count;
        // For example item height 20 and count 50 want 1000, which a 400 high constraint cuts to
        // 400.
        double hConstraint = Math.Min(constraint.Height, desiredHeight);

        Size currentSize = base.MeasureOverride(constraint);
        return new (currentSize.Width, hConstraint);
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.Property == ItemHeightProperty ||
            e.Property == CountProperty)
        {
            InvalidateMeasure();
        }

        base.OnPropertyChanged(e);
    }
}
