/*
 * Shows a set of guide items as an overlay sized to a presenter element and draws arrows and
 * outlines through a MelmedexControlGuidePanel used as the items panel. The constructor builds
 * that panel's template with bindings back to this control's geometry, presenter and treatment
 * properties, then calls the full Update. The full Update turns captions, annotated elements and
 * an optional navigator into item objects, disposes the previous items, installs the new list and
 * binds this control's size to the presenter's. The parameterless Update only asks the panel to
 * redraw, and Dispose releases the current items once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    public class MelmedexControlGuideItemsControl : ItemsControl, IDisposable
    {
        /// <summary>
        /// Of these properties, only the three geometries and the bold arrow treatment are bound
        /// onto the panel in the constructor; the brushes and stroke thicknesses are only stored
        /// here.
        /// </summary>
        public static readonly DependencyProperty BoldOutlinesProperty = DependencyProperty.Register("BoldOutlines", typeof(Geometry), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(null));
        public static readonly DependencyProperty BoldOutlineBrushProperty = DependencyProperty.Register("BoldOutlineBrush", typeof(Brush), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(Brushes.Purple));
        public static readonly DependencyProperty BoldOutlineStrokeThicknessProperty = DependencyProperty.Register("BoldOutlineStrokeThickness", typeof(double), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(3d));
        public static readonly DependencyProperty BoldArrowsProperty = DependencyProperty.Register("BoldArrows", typeof(Geometry), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(null));
        public static readonly DependencyProperty BoldArrowBrushProperty = DependencyProperty.Register("BoldArrowBrush", typeof(Brush), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(Brushes.Red));
        public static readonly DependencyProperty BoldArrowStrokeThicknessProperty = DependencyProperty.Register("BoldArrowStrokeThickness", typeof(double), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(2d));
        public static readonly DependencyProperty BoldArrowTreatmentProperty = DependencyProperty.Register("BoldArrowTreatment", typeof(MelmedexControlGuideHintTreatment), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(MelmedexControlGuideHintTreatment.Default));
        public static readonly DependencyProperty ArrowStrokeThicknessProperty = DependencyProperty.Register("ArrowStrokeThickness", typeof(double), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(1d));
        public static readonly DependencyProperty ArrowBrushProperty = DependencyProperty.Register("ArrowBrush", typeof(Brush), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(Brushes.White));
        public static readonly DependencyProperty ArrowsProperty = DependencyProperty.Register("Arrows", typeof(Geometry), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(null));
        /// <summary>
        /// The key stays private so only this class can set Presenter, while the public
        /// PresenterProperty lets bindings such as the panel's read it.
        /// </summary>
        private static readonly DependencyPropertyKey PresenterPropertyKey = DependencyProperty.RegisterReadOnly("Presenter", typeof(FrameworkElement), typeof(MelmedexControlGuideItemsControl), new PropertyMetadata(null));
        public static readonly DependencyProperty PresenterProperty = PresenterPropertyKey.DependencyProperty;

        /// <summary>
        /// Set on the first Dispose call from either path, so later calls do nothing and the items
        /// are disposed at most once.
        /// </summary>
        private bool _isDisposed;

        static MelmedexControlGuideItemsControl()
        {
            // Makes WPF look up the default style keyed by this type instead of the one for
            // ItemsControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuideItemsControl), new FrameworkPropertyMetadata(typeof(MelmedexControlGuideItemsControl)));
        }

        public MelmedexControlGuideItemsControl(FrameworkElement presenter, IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> items, IEnumerable<IMelmedexControlGuideCaption> captions, IMelmedexControlGuideNavigator navigator)
        {
            // A factory-built template is needed because ItemsControl creates its panel itself;
            // every panel built from it gets these bindings with Source set to this control, so
            // later property changes here flow into the panel.
            var factory = new FrameworkElementFactory(typeof(MelmedexControlGuidePanel));
            factory.SetBinding(MelmedexControlGuidePanel.ArrowsProperty, new Binding
            {
                Path = new PropertyPath(ArrowsProperty),
                Source = this
            });
            factory.SetBinding(MelmedexControlGuidePanel.BoldArrowsProperty, new Binding
            {
                Path = new PropertyPath(BoldArrowsProperty),
                Source = this
            });
            factory.SetBinding(MelmedexControlGuidePanel.BoldOutlinesProperty, new Binding
            {
                Path = new PropertyPath(BoldOutlinesProperty),
                Source = this
            });
            factory.SetBinding(MelmedexControlGuidePanel.PresenterProperty, new Binding
            {
                Path = new PropertyPath(PresenterProperty),
                Source = this
            });
            factory.SetBinding(MelmedexControlGuidePanel.BoldArrowTreatmentProperty, new Binding
            {
                Path = new PropertyPath(BoldArrowTreatmentProperty),
                Source = this
            });
            ItemsPanel = new ItemsPanelTemplate(factory);

            // Construction and later refreshes share one path; ItemsPanel is already set, so items
            // generated from the new source go into the bound panel.
            Update(presenter, resources, properties, items, captions, navigator);
        }

        ~MelmedexControlGuideItemsControl()
        {
            // The finalizer passes false, so only the disposed flag is set here and the items are
            // left alone.
            Dispose(false);
        }

        public MelmedexControlGuideHintTreatment BoldArrowTreatment
        {
            get => (MelmedexControlGuideHintTreatment)GetValue(BoldArrowTreatmentProperty);
            set => SetValue(BoldArrowTreatmentProperty, value);
        }

        public Brush BoldOutlineBrush
        {
            get => (Brush)GetValue(BoldOutlineBrushProperty);
            set => SetValue(BoldOutlineBrushProperty, value);
        }

        /// <summary>
        /// LengthConverter lets XAML give the thickness with a unit such as px, in, cm or pt; it is
        /// converted to device-independent pixels.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double BoldOutlineStrokeThickness
        {
            get => (double)GetValue(BoldOutlineStrokeThicknessProperty);
            set => SetValue(BoldOutlineStrokeThicknessProperty, value);
        }

        public Geometry BoldArrows
        {
            get => (Geometry)GetValue(BoldArrowsProperty);
            set => SetValue(BoldArrowsProperty, value);
        }

        public Brush BoldArrowBrush
        {
            get => (Brush)GetValue(BoldArrowBrushProperty);
            set => SetValue(BoldArrowBrushProperty, value);
        }

        [TypeConverter(typeof(LengthConverter))]
        public double BoldArrowStrokeThickness
        {
            get => (double)GetValue(BoldArrowStrokeThicknessProperty);
            set => SetValue(BoldArrowStrokeThicknessProperty, value);
        }

        public Geometry BoldOutlines
        {
            get => (Geometry)GetValue(BoldOutlinesProperty);
            set => SetValue(BoldOutlinesProperty, value);
        }

        [TypeConverter(typeof(LengthConverter))]
        public double ArrowStrokeThickness
        {
            get => (double)GetValue(ArrowStrokeThicknessProperty);
            set => SetValue(ArrowStrokeThicknessProperty, value);
        }

        public Brush ArrowBrush
        {
            get => (Brush)GetValue(ArrowBrushProperty);
            set => SetValue(ArrowBrushProperty, value);
        }

        public Geometry Arrows
        {
            get => (Geometry)GetValue(ArrowsProperty);
            set => SetValue(ArrowsProperty, value);
        }

        public FrameworkElement Presenter
        {
            get => (FrameworkElement)GetValue(PresenterProperty);
            private set => SetValue(PresenterPropertyKey, value);
        }

        public void Update()
        {
            // Does not rebuild items; it only invalidates the visual of the panel that FindChild
            // returns, and does nothing when no panel is returned, for example before the template
            // is applied.
            var panel = this.FindChild<MelmedexControlGuidePanel>();
            panel?.InvalidateVisual();
        }

        public void Update(FrameworkElement presenter, IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> items, IEnumerable<IMelmedexControlGuideCaption> captions, IMelmedexControlGuideNavigator navigator)
        {
            // Set first so the panel's Presenter binding already points at the new element when
            // the items and size change.
            Presenter = presenter;

            // Update shared items
            IEnumerable<MelmedexControlGuideItemBase> sharedItems = new MelmedexControlGuideItemBase[0];
            if (captions != null)
            {
                // Select is lazy, so no caption objects exist until ToList runs below; null
                // captions leave the empty array.
                sharedItems = captions.Select(c => new MelmedexControlGuideCaption(resources, properties, c));
            }

            // Update contextual items
            IEnumerable<MelmedexControlGuideItemBase> contextualItems = new MelmedexControlGuideItemBase[0];
            if (items != null)
            {
                // Produces one text item per element in each annotation's list, in dictionary
                // order: annotation A with two elements and B with one give three items, two for A
                // and one for B.
                contextualItems = items.SelectMany(i => i.Value.Select(c => new MelmedexControlGuideText(resources, properties, i.Key, c, presenter)));
            }
            
            // Update combined items
            var combinedItems = sharedItems.Concat(contextualItems);
            // The navigator visibility is read from the presenter's attached property, and when it
            // is set the navigator item is appended after all other items.
            if (MelmedexControlGuides.GetIsNavigatorVisible(presenter))
            {
                combinedItems = combinedItems.Concat(new MelmedexControlGuideItemBase[]{ new MelmedexControlGuideNavigator(resources, properties, presenter, navigator) });
            }

            // Runs before ItemsSource is replaced, so it disposes the old list; because the new
            // sequences are still unevaluated, none of the new items exist yet and none can be
            // disposed by mistake.
            DisposeItems();

            // ToList creates the items once, so ItemsSource holds the same instances that
            // DisposeItems later finds; a lazy source would build new objects on each enumeration.
            ItemsSource = combinedItems.ToList();
            // Width and Height follow the presenter's actual size so the overlay covers it
            // exactly; each call replaces the previous bindings with ones to the new presenter.
            this.SetBinding(WidthProperty, new Binding
            {
                Path = new PropertyPath(ActualWidthProperty),
                Source = presenter
            });
            this.SetBinding(HeightProperty, new Binding
            {
                Path = new PropertyPath(ActualHeightProperty),
                Source = presenter
            });

            // Ends with a redraw request so the panel repaints against the new items, presenter
            // and size.
            Update();
        }

        private void DisposeItems()
        {
            // ItemsSource is null before the first Update, and items that don't implement
            // IDisposable are skipped.
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    (item as IDisposable)?.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // Items are disposed only when called from Dispose(), not from the finalizer,
                // where other managed objects may already have been finalized.
                if (disposing)
                {
                    DisposeItems();
                }

                _isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the items are released here, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
