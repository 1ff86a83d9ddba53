/*
 * Gives every feature-track block view model the GroupTemplate, which is set from outside through
 * its property like BlockTemplate.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script;

internal class ScriptEditorReplayBlockTemplateSelector : DataTemplateSelector
{
    public DataTemplate GroupTemplate { get; set; }
    public DataTemplate BlockTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Only the interface type is checked, so block flags play no part here.
        if (item is IFeatureTrackBlockViewModel)
            return GroupTemplate;

        throw new NotImplementedException();
    }
}
