using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Resource scope for <see cref="DesignWindowOverlayControl" />.
    /// </summary>
    public class DesignWindowOverlayImageResourceScope : ImageResourceScope { }

    /// <summary>
    ///     Collection of data templates associated to view models.
    /// </summary>
    internal class TemplateDictionary : Dictionary<Type, DataTemplate> { }

    /// <summary>
    ///     Data template selector for overlay views.
    /// </summary>
    internal class OverlayTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///     Gets or sets the mapping of data types and templates.
        /// </summary>
        public TemplateDictionary Templates { get; set; }

        /// <summary>
        ///     Gets or sets the default template.
        /// </summary>
        public DataTemplate ErrorTemplate { get; set; }

        /// <summary>
        ///     Chooses the appropriate template given a data object.
        /// </summary>
        /// <param name="item">temporal instance.</param>
        /// <param name="container">temporal instance.</param>
        /// <returns>A DataTemplate, that can be null.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Uses the first key in dictionary order that the item's type can be assigned to. An
            // item matching several base types therefore gets whichever of them is enumerated
            // first, not the most specific one.
            var itemType = item == null ? null : Templates.Keys.FirstOrDefault(type => type.IsAssignableFrom(item.GetType()));

            // A null item, or a type with no registered template, falls back to ErrorTemplate,
            // which may itself be null.
            return (itemType != null) ? Templates[itemType] : ErrorTemplate;
        }
    }

    /// <summary>
    ///     Overlay control for design window instances.
    /// </summary>
    public partial class DesignWindowOverlayControl : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DesignWindowOverlayControl"/> class.
        /// </summary>
        public DesignWindowOverlayControl()
        {
            InitializeComponent();
        }
    }
}
