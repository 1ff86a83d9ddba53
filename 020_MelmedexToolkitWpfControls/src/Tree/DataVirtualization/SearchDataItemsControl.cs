/*
 * Sizes a search-result items control to its rows. The desired height is ItemHeight times Count,
 * capped at the available height, and the width comes from the base measure. A change to either
 * attached value runs measure again.
 */
using System;
using System.Windows;

using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Behaviors;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    public class SearchDataItemsControl : BaseDataItemsControl
    {
        protected override Size MeasureOverride(Size constraint)
        {
            var height = MelmedexSearchIteratedTreeData.GetItemHeight(this);
            var count = MelmedexSearchIteratedTreeData.GetCount(this);
            var measureHeight = height * count;
            // An infinite constraint height leaves the full row total.
            var constraintHeight = Math.Min(constraint.Height, measureHeight);
            return new Size(base.MeasureOverride(constraint).Width, constraintHeight);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == MelmedexSearchIteratedTreeData.ItemHeightProperty
                || e.Property == MelmedexSearchIteratedTreeData.CountProperty)
            {
                InvalidateMeasure();
            }

            base.OnPropertyChanged(e);
        }
    }
}
