using System.Collections;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Represents the framework container for adornements.
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        /// <summary>
        /// Represents all chidren of the framework container.
        /// </summary>
        private readonly VisualCollection _children;
        private readonly FrameworkElement _element;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameworkElementAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">Framework element.</param>
        /// <param name="children">Framework elements.</param>
        public FrameworkElementAdorner(FrameworkElement adornedElement, params FrameworkElement[] children)
            : base(adornedElement)
        {
            _element = adornedElement;
            // Passing this as parent makes the collection register each added child as a visual
            // child of the adorner; a child already parented elsewhere cannot be added.
            _children = new VisualCollection(this);
            // An empty children array gives an overlay with no visuals that still takes the
            // adorned element's size.
            foreach (var child in children)
            {
                _children.Add(child);
            }
        }

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        protected override int VisualChildrenCount => _children.Count;

        /// <summary>
        /// Gets an enumerator for the logical child of the element.
        /// </summary>
        protected override IEnumerator LogicalChildren => _children.GetEnumerator();

        /// <summary>
        /// Overrides <see cref="UIElement.GetVisualChild"/>, and returns a child at the specified index from a 
        /// collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>The requested child element.</returns>
        protected override Visual GetVisualChild(int index) => _children[index];

        /// <summary>
        /// Returns the desired size of this element in layout.
        /// </summary>
        /// <param name="constraint">An upper limit <see cref="Size"/> that should not be exceeded.</param>
        /// <returns>The desired size of the element.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Children are measured against the full constraint even though it is ignored for the
            // returned size; Measure must run before Arrange for each child.
            foreach (var visual in _children)
            {
                if (visual is FrameworkElement fe)
                {
                    fe.Measure(constraint);
                }
            }

            // Desired size is the adorned element's last rendered size, not what the children
            // asked for, so the overlay always covers exactly that element; before its first
            // layout pass both values are zero.
            return new Size(_element.ActualWidth, _element.ActualHeight);
        }

        /// <summary>
        /// When implemented in a derived class, 
        /// positions child elements and determines a size for the <see cref="FrameworkElementAdorner"/>. 
        /// </summary>
        /// <param name="finalSize">The final area that was partitioned for child elements and any content.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var visual in _children)
            {
                if (visual is FrameworkElement fe)
                {
                    // Every child gets the whole area at origin, so children overlap and stretch
                    // across the overlay; their own positions come only from their alignment and
                    // margins.
                    fe.Arrange(new Rect(finalSize));
                }
            }

            return finalSize;
        }

        /// <summary>
        /// Adds a child to the <see cref="FrameworkElementAdorner"/> container.
        /// </summary>
        /// <param name="child">Child to be added.</param>
        protected void AddChild(FrameworkElement child)
        {
            // Children added later get measured and arranged in the next layout pass, in order of
            // addition, drawn above earlier ones.
            _children.Add(child);
        }
    }
}
