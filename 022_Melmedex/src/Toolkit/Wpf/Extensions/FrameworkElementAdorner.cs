using System.Collections;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Defines the <see cref="Adorner"/> class.
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        /// <summary>
        /// Children are added through this collection, which parents them to the adorner as
        /// visuals.
        /// </summary>
        private readonly VisualCollection _children;
        private readonly FrameworkElement _element;

        /// <summary>
        /// Initializes a new instance of the <see cref="Adorner" />
        /// </summary>
        /// <param name="adornedElement">The adorned element</param>
        /// <param name="children">The adorners</param>
        public FrameworkElementAdorner(FrameworkElement adornedElement, params FrameworkElement[] children)
            : base(adornedElement)
        {
            _element = adornedElement;
            // Creating the VisualCollection with this adorner as parent makes each added child
            // part of the adorner's visual tree.
            _children = new VisualCollection(this);
            foreach (var child in children)
            {
                _children.Add(child);
            }
        }

        /// <summary>
        /// Gets the number of visual child elements within this visual collection.
        /// </summary>
        protected override int VisualChildrenCount => _children.Count;

        /// <summary>
        /// Gets an enumerator for logical child elements of this element.
        /// </summary>
        protected override IEnumerator LogicalChildren => _children.GetEnumerator();

        /// <summary>
        /// Returns the <see cref="Visual"/> child at the provided index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>Returns the child requested.</returns>
        protected override Visual GetVisualChild(int index) => _children[index];

        /// <summary>
        /// Updates the most recent measurements of the adorners' children from previous layout passes.
        /// </summary>
        /// <param name="constraint">Constraints.</param>
        /// <returns>Updated measurements of the adorners' children.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Every child gets the full constraint; the adorner itself always reports the adorned
            // element's current actual size.
            foreach (var child in _children)
            {
                if (child is FrameworkElement element)
                {
                    element.Measure(constraint);
                }
            }

            return new Size(_element.ActualWidth, _element.ActualHeight);
        }

        /// <summary>
        /// Measuring methods across all adorners.
        /// </summary>
        /// <param name="finalSize">Size</param>
        /// <returns>Measured values for all adorners.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each child is laid out over the whole adorner area from (0,0), so children stack
            // over one another.
            foreach (var child in _children)
            {
                if (child is FrameworkElement element)
                {
                    element.Arrange(new Rect(finalSize));
                }
            }

            return finalSize;
        }

        /// <summary>
        /// Adds the adorners to the visual collection.
        /// </summary>
        /// <param name="child">Adorner element.</param>
        protected void AddChild(FrameworkElement child)
        {
            _children.Add(child);
        }
    }
}
