/*
 * Adapts any object implementing ITreeDataSource<T> into a DataSource<T> wrapper that tree
 * controls can consume as IMelmedexVirtualizedDataSource<T> and IBaseTreeMenuSource. Convert reads
 * T from the source's implemented interface by reflection and builds the closed wrapper type,
 * caching one wrapper per source object. The wrapper forwards tree queries, drag-and-drop and menu
 * calls directly to the source, re-raises its events with translated arguments, and mirrors
 * selection state through dependency properties bound to the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class TreeSourceConverter : IValueConverter
    {
        /// <summary>
        /// Keyed by source reference; an entry lives only as long as its source, and repeated
        /// conversions of one source return the same wrapper, so its event subscriptions and
        /// bindings are made only once.
        /// </summary>
        private static readonly ConditionalWeakTable<object, object> Wrappers = new ConditionalWeakTable<object, object>();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Non-null values whose type does not implement ITreeDataSource<> throw rather than
            // converting to null.
            if (!value.GetType().IsAssignableAsRawGeneric(typeof(ITreeDataSource<>)))
            {
                throw new InvalidOperationException("Source must be an ITreeDataSource");
            }

            // Example: a source implementing ITreeDataSource<Foo> gives the arguments [Foo], so a
            // DataSource<Foo> is created with the value as its constructor argument, and reused for
            // later conversions of the same source.
            var genericArguments = value.GetType().GetTypeDefinitionForRawGeneric(typeof(ITreeDataSource<>)).GetGenericArguments();
            return Wrappers.GetValue(value, v => Activator.CreateInstance(typeof(DataSource<>).MakeGenericType(genericArguments), v));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every tree, drop and menu member passes straight to the wrapped source; only the events
        /// and selection properties add behaviour.
        /// </summary>
        public class DataSource<T> : DependencyObject, IMelmedexVirtualizedDataSource<T>, IBaseTreeMenuSource
        {
            private readonly ITreeDataSource<T> _source;
            /// <summary>
            /// The four selection collections default to null and are bound TwoWay in the
            /// constructor, so a value the control writes here flows back to the source.
            /// </summary>
            public static readonly DependencyProperty SelectionProperty = DependencyProperty.Register(
                nameof(Selection), typeof(IEnumerable), typeof(DataSource<T>),
                new PropertyMetadata(default(IEnumerable)));

            public static readonly DependencyProperty AltSelectionProperty = DependencyProperty.Register(
                nameof(AltSelection), typeof(IEnumerable), typeof(DataSource<T>),
                new PropertyMetadata(default(IEnumerable)));

            public static readonly DependencyProperty PreSelectionProperty = DependencyProperty.Register(
                nameof(PreSelection), typeof(IEnumerable), typeof(DataSource<T>),
                new PropertyMetadata(default(IEnumerable)));

            public static readonly DependencyProperty DoubleClickSelectionProperty = DependencyProperty.Register(
                nameof(DoubleClickSelection), typeof(IEnumerable), typeof(DataSource<T>),
                new PropertyMetadata(default(IEnumerable)));

            /// <summary>
            /// The enable flags default to true until their bindings deliver the source's values;
            /// their bindings use the default mode, which carries values only from the source to
            /// the wrapper.
            /// </summary>
            public static readonly DependencyProperty IsSelectionEnabledProperty = DependencyProperty.Register(
                nameof(IsSelectionEnabled), typeof(bool), typeof(DataSource<T>), new PropertyMetadata(true));

            public static readonly DependencyProperty IsAltSelectionEnabledProperty = DependencyProperty.Register(
                nameof(IsAltSelectionEnabled), typeof(bool), typeof(DataSource<T>), new PropertyMetadata(true));

            public static readonly DependencyProperty IsDoubleClickSelectionEnabledProperty = DependencyProperty.Register(
                nameof(IsDoubleClickSelectionEnabled), typeof(bool), typeof(DataSource<T>), new PropertyMetadata(true));

            public DataSource(ITreeDataSource<T> source)
            {
                _source = source;
                // The source holds these handlers, so the source keeps its wrapper referenced and
                // events reach whichever control uses that wrapper.
                _source.SourceChanged += OnSourceChanged;
                _source.RequestScroll += OnRequestScroll;

                // nameof yields the plain member name, so each binding path is the same-named
                // property on the source.
                BindingOperations.SetBinding(this, SelectionProperty,
                    new Binding(nameof(_source.Selection)) { Source = source, Mode = BindingMode.TwoWay });
                BindingOperations.SetBinding(this, AltSelectionProperty,
                    new Binding(nameof(_source.AltSelection)) { Source = source, Mode = BindingMode.TwoWay });
                BindingOperations.SetBinding(this, PreSelectionProperty,
                    new Binding(nameof(_source.PreSelection)) { Source = source, Mode = BindingMode.TwoWay });
                BindingOperations.SetBinding(this, DoubleClickSelectionProperty,
                    new Binding(nameof(_source.DoubleClickSelection)) { Source = source, Mode = BindingMode.TwoWay });

                BindingOperations.SetBinding(this, IsSelectionEnabledProperty,
                    new Binding(nameof(_source.IsSelectionEnabled)) { Source = source });
                BindingOperations.SetBinding(this, IsAltSelectionEnabledProperty,
                    new Binding(nameof(_source.IsAltSelectionEnabled)) { Source = source });
                BindingOperations.SetBinding(this, IsDoubleClickSelectionEnabledProperty,
                    new Binding(nameof(_source.IsDoubleClickSelectionEnabled)) { Source = source });
            }

            public bool IsSelectionEnabled
            {
                get => (bool)GetValue(IsSelectionEnabledProperty);
                set => SetValue(IsSelectionEnabledProperty, value);
            }
            public bool IsAltSelectionEnabled
            {
                get => (bool)GetValue(IsAltSelectionEnabledProperty);
                set => SetValue(IsAltSelectionEnabledProperty, value);
            }
            public bool IsDoubleClickSelectionEnabled
            {
                get => (bool)GetValue(IsDoubleClickSelectionEnabledProperty);
                set => SetValue(IsDoubleClickSelectionEnabledProperty, value);
            }
            public IEnumerable Selection
            {
                get => (IEnumerable)GetValue(SelectionProperty);
                set => SetValue(SelectionProperty, value);
            }
            public IEnumerable AltSelection
            {
                get => (IEnumerable)GetValue(AltSelectionProperty);
                set => SetValue(AltSelectionProperty, value);
            }
            public IEnumerable PreSelection
            {
                get => (IEnumerable)GetValue(PreSelectionProperty);
                set => SetValue(PreSelectionProperty, value);
            }
            public IEnumerable DoubleClickSelection
            {
                get => (IEnumerable)GetValue(DoubleClickSelectionProperty);
                set => SetValue(DoubleClickSelectionProperty, value);
            }
            public T GetChild(T parent, int index)
            {
                return _source.GetChild(parent, index);
            }

            public int GetChildCount(T parent)
            {
                return _source.GetChildCount(parent);
            }

            public bool GetExpanded(T node)
            {
                return _source.GetExpanded(node);
            }

            /// <summary>
            /// An oldItem that is not an IOptionBaseViewModel reaches the source as null.
            /// </summary>
            public object GetItem(T node, object oldItem)
            {
                return _source.GetItem(node, oldItem as IOptionBaseViewModel);
            }

            public T GetRoot(int index)
            {
                return _source.GetRoot(index);
            }

            public int GetRootCount()
            {
                return _source.GetRootCount();
            }

            public void SetExpanded(T node, bool value)
            {
                _source.SetExpanded(node, value);
            }

            public bool MeetsSearchCriteria(T node, string searchStr)
            {
                return _source.MeetsSearchCriteria(node, searchStr);
            }

            /// <summary>
            /// The event is re-raised with this wrapper as sender and FullUpdate and Item copied
            /// into the control's argument type.
            /// </summary>
            private void OnSourceChanged(object sender, TreeDataSourceUpdatedEventArgs<T> e)
            {
                SourceChanged?.Invoke(this, new MelmedexVirtualizedDataSourceUpdatedEventArgs<T>()
                {
                    FullUpdate = e.FullUpdate,
                    Item = e.Item
                });
            }

            private void OnRequestScroll(object sender, TreeDataRequestScrollEventArgs<T> e)
            {
                // The requested item is passed through unchanged inside the control's scroll
                // argument type.
                RequestScroll?.Invoke(this, new MelmedexVirtualizedDataSourceRequestScrollEventArgs<T>(e.Item));
            }

            public event MelmedexVirtualizedDataSourceUpdatedEventArgs<T>.TreeSourceUpdatedEventHandler SourceChanged;
            public event MelmedexVirtualizedDataSourceRequestScrollEventArgs<T>.RequestScrollEventHandler RequestScroll;

            /// <summary>
            /// Drop checks and drop operations receive target and source in the order given, with
            /// no validation here.
            /// </summary>
            public bool CanDrop(T target, T source)
            {
                return _source.CanDrop(target, source);
            }

            public void Drop(T target, T source)
            {
                _source.Drop(target, source);
            }

            public bool CanDropBefore(T target, T source)
            {
                return _source.CanDropBefore(target, source);
            }

            public void DropBefore(T target, T source)
            {
                _source.DropBefore(target, source);
            }

            public bool CanDropAfter(T target, T source)
            {
                return _source.CanDropAfter(target, source);
            }

            public void DropAfter(T target, T source)
            {
                _source.DropAfter(target, source);
            }

            public void Detach(T source)
            {
                _source.Detach(source);
            }

            /// <summary>
            /// Supplies the context-menu entries for IBaseTreeMenuSource from the source as they
            /// are.
            /// </summary>
            public IEnumerable<IOptionContextMenuBaseViewModel> GetMenu()
            {
                return _source.GetMenu();
            }
        }
    }
}
