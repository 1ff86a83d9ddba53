using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// The mask that a guide overlay lays over the element it covers, under the guide items: it fills the
    /// covered element's area with its <see cref="Control.Background"/>, which the theme style gives.
    /// </summary>
    public class MelmedexControlGuideMask : Control
    {
        private readonly FrameworkElement _adornedElement;

        static MelmedexControlGuideMask()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuideMask), new FrameworkPropertyMetadata(typeof(MelmedexControlGuideMask)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideMask"/> class.
        /// </summary>
        /// <param name="adornedElement">The element the guide overlay covers.</param>
        public MelmedexControlGuideMask(FrameworkElement adornedElement)
        {
            _adornedElement = adornedElement;
        }

        /// <summary>
        /// Redraws the mask over the covered element's current size.
        /// </summary>
        internal void Update()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Fills the covered element's area with the background.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.DrawRectangle(Background, null, new Rect(0, 0, _adornedElement.ActualWidth, _adornedElement.ActualHeight));
        }
    }
}
