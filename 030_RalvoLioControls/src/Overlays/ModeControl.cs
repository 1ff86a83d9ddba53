/*
 * Shows a panel whose header lists mode view models in a left and a right column, with the whole
 * visual tree built in code. ItemsSource supplies an ObservableCollection. UpdateItems copies it
 * into a list and subscribes to each item's PropertyChanged. It then wraps the list in two
 * filtered CollectionViewSources exposed as LeftView and RightView, which the template's two
 * ItemsControls bind to. Any collection change rebuilds everything, while a change to an item's
 * Location or Enabled only refreshes both views. Subscriptions are added on Loaded and when
 * ItemsSource changes, and dropped on Unloaded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalvoLio.ViewModels;
using RalvoLio.Controls.Command;

namespace RalvoLio.Controls.Overlays
{
    public class ModeControl : UserControl
    {
        /// <summary>
        /// CreateTemplate gives these names to the two ItemsControls, and CreateBorderStyle looks
        /// them up by ElementName, so both uses must share them.
        /// </summary>
        private const string leftName = "leftItems";
        private const string rightName = "rightItems";
        /// <summary>
        /// Each source filters the same Modes list with its own filter; both are replaced on every
        /// rebuild.
        /// </summary>
        private CollectionViewSource LeftSource;
        private CollectionViewSource RightSource;
        /// <summary>
        /// Snapshot of ItemsSource taken at the last rebuild. It records which items carry the
        /// Mode_PropertyChanged handler, so exactly those can be unsubscribed.
        /// </summary>
        private IEnumerable<IModeViewModel> Modes;
        /// <summary>
        /// Builds the template for one mode entry: a CommandButton docked right whose DataContext
        /// is the item's Command, and a Label showing the item's Text. The button is appended
        /// first, so the Label, as the DockPanel's last child, fills the remaining width.
        /// </summary>
        private DataTemplate CreateItemTemplate()
        {
            var item = new DataTemplate();
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            var icon = new FrameworkElementFactory(typeof(CommandButton));
            var binding = new Binding("Command");
            icon.SetBinding(DataContextProperty, binding);
            icon.SetValue(DockPanel.DockProperty, Dock.Right);
            panel.AppendChild(icon);
            var text = new FrameworkElementFactory(typeof(Label));

            // Takes the Foreground of the nearest enclosing ModeControl, so entry labels use the
            // control's Foreground directly.
            text.SetBinding(ForegroundProperty, new Binding("Foreground")
            {
                RelativeSource = new RelativeSource(
                    RelativeSourceMode.FindAncestor,
                    typeof(ModeControl),
                    1)
            });
            text.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            text.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            text.SetBinding(ContentProperty, new Binding("Text"));
            panel.AppendChild(text);
            item.VisualTree = panel;
            return item;
        }
        /// <summary>
        /// Style for the outer Border. With no items in either column it draws no border. When the
        /// leftItems or rightItems ItemsControl reports HasItems, it applies the templated
        /// control's BorderBrush and BorderThickness. The two triggers carry identical setters, so
        /// either column being non-empty is enough.
        /// </summary>
        private Style CreateBorderStyle()
        {

            var style = new Style(typeof(Border))
            {
                Setters =
                {
                    new Setter(BorderBrushProperty, null),
                    new Setter(BorderThicknessProperty, new Thickness(0)),
                }
            };

            var trigger1 = new DataTrigger
            {
                Binding = new Binding("HasItems")
                {
                    ElementName = leftName
                },
                Value = true,
            };

            // These setter bindings resolve on the styled Border. Its templated parent is the
            // ModeControl, because the style is applied inside that control's template.
            trigger1.Setters.Add(new Setter(BorderBrushProperty, new Binding("BorderBrush")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            }));
            trigger1.Setters.Add(new Setter(BorderThicknessProperty, new Binding("BorderThickness")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            }));

            style.Triggers.Add(trigger1);

            var trigger2 = new DataTrigger
            {
                Binding = new Binding("HasItems")
                {
                    ElementName = rightName
                },
                Value = true,
            };
            trigger2.Setters.Add(new Setter(BorderBrushProperty, new Binding("BorderBrush")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            }));
            trigger2.Setters.Add(new Setter(BorderThicknessProperty, new Binding("BorderThickness")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            }));

            style.Triggers.Add(trigger2);
            return style;
        }
        /// <summary>
        /// Assembles the control template: a styled Border holding a DockPanel. Its top row is a
        /// header with the left list, the right list and a ContentControl between them, and the
        /// remaining space holds a ContentPresenter for the body. In each DockPanel the last
        /// appended child fills the leftover space, which is why the header's ContentControl and
        /// the body presenter are added last.
        /// </summary>
        private ControlTemplate CreateTemplate()
        {
            var template = new ControlTemplate(typeof(UserControl));
            var grid = new FrameworkElementFactory(typeof(Border));
            grid.SetValue(StyleProperty, CreateBorderStyle());
            var header = new FrameworkElementFactory(typeof(DockPanel));
            header.SetValue(DockPanel.DockProperty, Dock.Top);
            var leftControl = new FrameworkElementFactory(typeof(ItemsControl));

            leftControl.SetValue(DockPanel.DockProperty, Dock.Left);
            // The lists are painted with the control's BorderBrush, so they match the border that
            // appears once they have items.
            leftControl.SetBinding(BackgroundProperty, new Binding("BorderBrush")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            });

            // FindAncestor at level 1 reaches the ModeControl that owns this template. A null
            // LeftView leaves the list empty.
            leftControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("LeftView")
            {
                RelativeSource = new RelativeSource(
                    RelativeSourceMode.FindAncestor,
                    typeof(ModeControl),
                    1)
            });
            leftControl.SetValue(ItemsControl.ItemsPanelProperty, new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel))));
            leftControl.SetValue(ItemsControl.ItemTemplateProperty, CreateItemTemplate());
            leftControl.Name = leftName;

            header.AppendChild(leftControl);

            var rightControl = new FrameworkElementFactory(typeof(ItemsControl));

            rightControl.SetValue(DockPanel.DockProperty, Dock.Right);
            rightControl.SetBinding(BackgroundProperty, new Binding("BorderBrush")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            });
            rightControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("RightView")
            {
                RelativeSource = new RelativeSource(
                    RelativeSourceMode.FindAncestor,
                    typeof(ModeControl),
                    1)
            });
            rightControl.SetValue(ItemsControl.ItemsPanelProperty, new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel))));
            rightControl.SetValue(ItemsControl.ItemTemplateProperty, CreateItemTemplate());
            rightControl.Name = rightName;
            header.AppendChild(rightControl);

            var body = new FrameworkElementFactory(typeof(ContentControl));
            // An empty Binding takes the ContentControl's own DataContext, inherited from the
            // ModeControl, and shows it through HeaderTemplate.
            body.SetBinding(ContentProperty, new Binding());
            body.SetBinding(ContentTemplateProperty, new Binding("HeaderTemplate")
            {
                RelativeSource = new RelativeSource(
                    RelativeSourceMode.FindAncestor,
                    typeof(ModeControl),
                    1)
            });
            header.AppendChild(body);

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetBinding(ContentPresenter.ContentTemplateProperty, new Binding("BodyTemplate")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            });

            // The control's Padding becomes the body's margin, insetting it from the border.
            content.SetBinding(MarginProperty, new Binding("Padding")
            {
                RelativeSource = RelativeSource.TemplatedParent,
            });

            var root = new FrameworkElementFactory(typeof(DockPanel));
            root.AppendChild(header);
            root.AppendChild(content);
            grid.AppendChild(root);

            template.VisualTree = grid;

            return template;
        }
        public ModeControl()
        {
            // Setting Template here makes it a local value, which outranks any Template from a
            // style; only a later direct assignment replaces it.
            Template = CreateTemplate();
            Loaded += ModeControl_Loaded;
            Unloaded += ModeControl_Unloaded;
        }

        /// <summary>
        /// ItemsSourcePropertyChanged may already have subscribed, and Unloaded removes the
        /// handler. Removing before adding keeps exactly one subscription across repeated load and
        /// unload cycles. UpdateItems then rebuilds the views and resubscribes each mode, which
        /// Unloaded also undid.
        /// </summary>
        private void ModeControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (ItemsSource != null)
            {
                ItemsSource.CollectionChanged -= ItemsSource_CollectionChanged;
                ItemsSource.CollectionChanged += ItemsSource_CollectionChanged;
            }
            UpdateItems();
        }

        /// <summary>
        /// Detaches from the collection and from every mode, so view models that outlive the
        /// control no longer reference it. LeftView and RightView are kept until the next load
        /// rebuilds them.
        /// </summary>
        private void ModeControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ItemsSource != null)
            {
                ItemsSource.CollectionChanged -= ItemsSource_CollectionChanged;
            }
            if (Modes is not null)
            {
                foreach (var mode in Modes)
                {
                    mode.PropertyChanged -= Mode_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// Read-only outside the class: the private setter goes through the key, and the template's
        /// left list binds to this property by name.
        /// </summary>
        public ICollectionView LeftView
        {
            get { return (ICollectionView)GetValue(LeftViewProperty); }
            private set { SetValue(LeftViewPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey LeftViewPropertyKey = DependencyProperty.RegisterReadOnly(nameof(LeftView), typeof(ICollectionView), typeof(ModeControl), new PropertyMetadata(null));

        private static readonly DependencyProperty LeftViewProperty = LeftViewPropertyKey.DependencyProperty;

        public ICollectionView RightView
        {
            get { return (ICollectionView)GetValue(RightViewProperty); }
            private set { SetValue(RightViewPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey RightViewPropertyKey = DependencyProperty.RegisterReadOnly(nameof(RightView), typeof(ICollectionView), typeof(ModeControl), new PropertyMetadata(null));

        public static readonly DependencyProperty RightViewProperty = RightViewPropertyKey.DependencyProperty;

        /// <summary>
        /// Both filters read only Location and Enabled, so only those changes re-run them, and
        /// Refresh re-evaluates every item in each view. The views are non-null here, because modes
        /// are subscribed only in the branch that creates them.
        /// </summary>
        private void Mode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IModeViewModel.Location) || e.PropertyName == nameof(IModeViewModel.Enabled))
            {
                LeftView.Refresh();
                RightView.Refresh();
            }
        }
        /// <summary>
        /// Handlers come off the previous snapshot first, so items that have left the collection
        /// stop triggering refreshes. A null ItemsSource clears every view and field. An item that
        /// appears twice is subscribed twice and later unsubscribed twice, so the counts stay
        /// balanced.
        /// </summary>
        private void UpdateItems()
        {
            if (Modes is not null)
            {
                foreach (var mode in Modes)
                {
                    mode.PropertyChanged -= Mode_PropertyChanged;
                }
            }

            if (ItemsSource is null)
            {
                RightSource = null;
                RightView = null;
                LeftSource = null;
                LeftView = null;
                Modes = null;
                return;
            }
            else
            {
                // Because of this copy the views never see ItemsSource directly; additions and
                // removals reach them only through the rebuild that CollectionChanged triggers.
                Modes = new List<IModeViewModel>(ItemsSource);
                foreach (var mode in Modes)
                {
                    mode.PropertyChanged += Mode_PropertyChanged;
                }
                // Two sources are needed because each CollectionViewSource applies its own Filter
                // handlers to its view; here each gets one filter over the same list.
                LeftSource = new CollectionViewSource()
                {
                    Source = Modes,
                };
                LeftSource.Filter += Left_Filter;
                LeftView = LeftSource.View;
                RightSource = new CollectionViewSource()
                {
                    Source = Modes,
                };
                RightSource.Filter += Right_Filter;
                RightView = RightSource.View;
            }
        }

        /// <summary>
        /// Accepts only enabled items placed TopRight. For example, a TopRight item with Enabled
        /// false appears in neither view, and an item at a location other than TopLeft or TopRight
        /// is never shown in either column.
        /// </summary>
        private void Right_Filter(object sender, FilterEventArgs e)
        {
            var vm = (IModeViewModel)e.Item;
            e.Accepted = vm.Location is ModeControlLocation.TopRight && vm.Enabled;
        }

        /// <summary>
        /// Same rule for TopLeft. The cast holds because the source list is typed as
        /// IModeViewModel.
        /// </summary>
        private void Left_Filter(object sender, FilterEventArgs e)
        {
            var vm = (IModeViewModel)e.Item;
            e.Accepted = vm.Location is ModeControlLocation.TopLeft && vm.Enabled;
        }

        public ObservableCollection<IModeViewModel> ItemsSource
        {
            get { return (ObservableCollection<IModeViewModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<IModeViewModel>),
                typeof(ModeControl), new PropertyMetadata(null, ItemsSourcePropertyChanged));

        /// <summary>
        /// Moves the CollectionChanged handler from the old collection to the new one and rebuilds
        /// immediately, even before the control is loaded. The Loaded handler's remove-then-add
        /// then avoids a second subscription.
        /// </summary>
        private static void ItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var modeControl = (ModeControl)d;
            var newSource = e.NewValue as ObservableCollection<IModeViewModel>;
            var oldSource = e.OldValue as ObservableCollection<IModeViewModel>;
            if (oldSource != null)
            {
                oldSource.CollectionChanged -= modeControl.ItemsSource_CollectionChanged;
            }
            if (newSource != null)
            {
                newSource.CollectionChanged += modeControl.ItemsSource_CollectionChanged;
            }
            modeControl.UpdateItems();
        }

        /// <summary>
        /// Any kind of change, including Reset or Move, triggers a full rebuild rather than an
        /// incremental update.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateItems();
        }

        /// <summary>
        /// Template for the header's middle ContentControl, applied to the control's DataContext.
        /// When it is null, WPF falls back to its default content presentation.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate),
                typeof(ModeControl), new PropertyMetadata(null));

        /// <summary>
        /// ContentTemplate for the body ContentPresenter that CreateTemplate places below the
        /// header.
        /// </summary>
        public DataTemplate BodyTemplate
        {
            get { return (DataTemplate)GetValue(BodyTemplateProperty); }
            set { SetValue(BodyTemplateProperty, value); }
        }

        public static readonly DependencyProperty BodyTemplateProperty =
            DependencyProperty.Register("BodyTemplate", typeof(DataTemplate),
                typeof(ModeControl), new PropertyMetadata(null));
    }
}
