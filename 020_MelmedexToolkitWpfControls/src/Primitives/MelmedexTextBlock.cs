/*
 * Text block whose inline content comes from a bindable collection of inlines instead of being set
 * directly. Content written inside the element in markup lands in that same collection through
 * ContentInlines. Whenever the collection is replaced or changes, the displayed Inlines are
 * cleared and rebuilt from it in order, with a trailing space run added after a final hyperlink.
 */
namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;

    /// <summary>
    /// Represents a text block whose inlines can be bound.
    /// </summary>
    [ContentProperty(nameof(ContentInlines))]
    public class MelmedexTextBlock : TextBlock
    {
        /// <summary>
        /// Identifies the <see cref="BindableInlines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BindableInlinesProperty =
            DependencyProperty.Register(
                nameof(BindableInlines),
                typeof(ObservableCollection<Inline>),
                typeof(MelmedexTextBlock),
                new PropertyMetadata(null, BindableInlinesPropertyChanged));

        static MelmedexTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTextBlock), new FrameworkPropertyMetadata(typeof(MelmedexTextBlock)));
        }

        /// <summary>
        /// Gets or sets a collection that is used to generate the contents of this control.
        /// </summary>
        public ObservableCollection<Inline> BindableInlines
        {
            get => (ObservableCollection<Inline>)GetValue(BindableInlinesProperty);
            set => SetValue(BindableInlinesProperty, value);
        }

        /// <summary>
        /// Gets a collection used to generate the content of the <see cref="TextBlock"/> object.
        /// </summary>
        public ObservableCollection<Inline> ContentInlines
        {
            // Creating the collection lazily sets BindableInlines, which runs the change callback
            // and subscribes to it, so inlines added here as element content are shown.
            get
            {
                if (BindableInlines == null)
                {
                    BindableInlines = new ObservableCollection<Inline>();
                }

                return BindableInlines;
            }
        }

        /// <summary>
        /// Unhooks the previous collection and hooks the new one, so only the current collection
        /// drives updates; a null new value clears the displayed inlines.
        /// </summary>
        private static void BindableInlinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = (MelmedexTextBlock)d;

            if (e.OldValue is ObservableCollection<Inline> oldItems)
            {
                oldItems.CollectionChanged -= textBlock.BindableInlinesCollectionChanged;
            }

            if (e.NewValue is ObservableCollection<Inline> newItems)
            {
                newItems.CollectionChanged += textBlock.BindableInlinesCollectionChanged;
            }

            textBlock.UpdateInlines(textBlock.BindableInlines);
        }

        /// <summary>
        /// Any change to the collection, whether add, remove, move or reset, triggers a full
        /// rebuild.
        /// </summary>
        private void BindableInlinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateInlines(BindableInlines);
        }

        /// <summary>
        /// Rebuilds from scratch rather than applying the change incrementally; a null collection
        /// leaves the block empty.
        /// </summary>
        private void UpdateInlines(ObservableCollection<Inline> inlines)
        {
            Inlines.Clear();

            if (inlines != null)
            {
                foreach (var i in inlines)
                {
                    Inlines.Add(i);
                }
            }

            // If the last inline is a hyperlink, a single-space run is appended after it, so the
            // displayed inlines can hold one element more than the source collection.
            if (Inlines.Any() && Inlines.Last() is Hyperlink)
            {
                Inlines.Add(new Run(" "));
            }
        }
    }
}
