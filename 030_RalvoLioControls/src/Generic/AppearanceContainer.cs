using RalvoLio.ViewModels;
using System;
using System.Windows;
using System.Windows.Data;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// A convenience control that will bind to a DataTemplate and instantiate the provided Content type for the control as the backing content.
    /// </summary>
    public class AppearanceContainer : ImageResourceScope
    {
        /// <summary>
        /// Constructor to apply a custom style to the control.
        /// </summary>
        public AppearanceContainer()
        {
            // Style follows SkinId through the converter, so changing SkinId changes the skin. A
            // Style set locally replaces this binding.
            Binding binding = new Binding("SkinId");
            binding.RelativeSource = RelativeSource.Self;
            binding.Converter = new StyleConverter();
            this.SetBinding(RalvoLio.Controls.Generic.AppearanceContainer.StyleProperty, binding);
        }

        /// <summary>
        /// Dependency property for the content type.
        /// </summary>
        public Type ContentType
        {
            get { return (Type)GetValue(ContentTypeProperty); }
            set { SetValue(ContentTypeProperty, value); }
        }
        private static void ContentTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            AppearanceContainer c = (AppearanceContainer)d;
            // Every assignment creates a new instance through the parameterless constructor,
            // replacing the old content; a type without one throws.
            if (c.ContentType != null)
            {
                c.Content = Activator.CreateInstance(c.ContentType);
            }
        }

        /// <summary>
        /// Dependency property that manages the current color scheme of the control - dynamically changing the control skin.
        /// </summary>
        public AppearanceSkinKey SkinId
        {
            get { return (AppearanceSkinKey)GetValue(SkinIdProperty); }
            set { SetValue(SkinIdProperty, value); }
        }

        /// <summary>
        /// Dependency property for the content type.
        /// </summary>
        public static readonly DependencyProperty ContentTypeProperty = DependencyProperty.Register("ContentType", typeof(Type), typeof(AppearanceContainer), new PropertyMetadata(null, ContentTypePropertyChanged));

        /// <summary>
        /// Dependency property that manages the current color scheme of the control - dynamically changing the control skin.
        /// </summary>
        public static readonly DependencyProperty SkinIdProperty = DependencyProperty.Register("SkinId", typeof(AppearanceSkinKey), typeof(AppearanceContainer), new PropertyMetadata(AppearanceSkinKey.Default));
    }
}
