/*
 * Chooses a template for each launcher tile option. Any item that is not an
 * ILauncherTileOptionViewModel, null included, gets the separator template. Radio options get the
 * radio button template, and every other option gets the checkbox template.
 */
using RalvoLio.ViewModels.Launcher;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    /// <summary>
    /// Given an ILauncherTileOptionViewModel, select from the supplied templates.
    /// </summary>
    class CheckOptionTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RadioButtonTemplate { get; set; }
        public DataTemplate CheckboxTemplate { get; set; }
        public DataTemplate SeparatorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is ILauncherTileOptionViewModel t))
                return SeparatorTemplate;
            if (t.IsRadio) return RadioButtonTemplate;
            return CheckboxTemplate;
        }
    }
}
