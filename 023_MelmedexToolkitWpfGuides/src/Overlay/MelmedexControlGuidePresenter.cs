/*
 * A content control that carries an Overlay reference and sets its default style key to its own
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    public class MelmedexControlGuidePresenter : ContentControl
    {
        public static readonly DependencyProperty OverlayProperty = DependencyProperty.Register(
            "Overlay", typeof(MelmedexControlGuideOverlay), typeof(MelmedexControlGuidePresenter), new PropertyMetadata(null));

        public MelmedexControlGuideOverlay Overlay
        {
            get => (MelmedexControlGuideOverlay)this.GetValue(OverlayProperty);
            set => this.SetValue(OverlayProperty, value);
        }

        static MelmedexControlGuidePresenter()
        {
            // Makes the theme style keyed to this type apply instead of the ContentControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuidePresenter), new FrameworkPropertyMetadata(typeof(MelmedexControlGuidePresenter)));
        }
    }
}
