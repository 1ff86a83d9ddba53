/*
 * Picks a block's data template from resources found through the container element, testing the
 * block's flags in order (normal, variable, sketching). Items that are not feature-track blocks,
 * or containers that are not framework elements, get null.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script;

public class FeatureTrackTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (container is FrameworkElement element && item is not null)
            if (item is IFeatureTrackBlockViewModel block)
            {
                // The order decides ties, so a block flagged both normal and sketching gets
                // normalTemplate.
                if (block.IsNormalBlock)
                    return element.FindResource("normalTemplate") as DataTemplate;
                if (block.IsVariableBlock)
                    return element.FindResource("variableTemplate") as DataTemplate;
                if (block.IsSketching)
                    return element.FindResource("sketchingTemplate") as DataTemplate;
            }

        return null;
    }
}
