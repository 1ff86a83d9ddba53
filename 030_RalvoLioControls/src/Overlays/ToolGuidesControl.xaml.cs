/*
 * Builds its Content as nested StackPanels from a three-level ItemsSource of groups, rows and
 * command view models. Each group becomes a ToolGuidesGroupControl, each row a
 * ToolGuidesRowControl, and each command a CommandButton. The whole tree is rebuilt whenever
 * ItemsSource or Mirror changes. Orientation and the content alignments reach the panels and
 * buttons through bindings instead, so changing them needs no rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalvoLio.Controls.Command;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    ///     This control is used to display ToolGuides.
    /// </summary>
    public partial class ToolGuidesControl : UserControl
    {
        public ToolGuidesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Discards the previous tree and creates a new one each time. A null ItemsSource leaves
        /// the control empty.
        /// </summary>
        private void Refresh()
        {
            if (ItemsSource == null)
            {
                Content = null;
                return;
            }

            #region Bind group & row orientation and alignment together
            // Each Binding object is shared by many SetBinding calls, and each call creates its
            // own expression. A later change to Orientation or the alignments therefore updates
            // every panel in place.
            var stackOrientationSource = new Binding(nameof(Orientation)) { Source = this };
            // Row panels take their orientation from the same Orientation property, but through
            // the converter, so they can lay out differently from group and window panels.
            var stackOrientationBinding = new Binding(nameof(Orientation)) { Source = this, Converter = new InverseOrientationConveter() };
            var horizontalContentAlignmentSource = new Binding(nameof(HorizontalContentAlignment)) { Source = this };
            var verticalContentAlignmentSource = new Binding(nameof(VerticalContentAlignment)) { Source = this };
            #endregion

            var window = ItemsSource;
            var windowPanel = new StackPanel();
            windowPanel.SetBinding(StackPanel.OrientationProperty, stackOrientationSource);
            windowPanel.SetBinding(VerticalAlignmentProperty, verticalContentAlignmentSource);
            windowPanel.SetBinding(HorizontalAlignmentProperty, horizontalContentAlignmentSource);
            // An empty outer sequence still yields an empty window panel as Content, not null.
            foreach (var group in window)
            {
                var groupControl = new ToolGuidesGroupControl();
                var groupPanel = new StackPanel();
                groupPanel.SetBinding(StackPanel.OrientationProperty, stackOrientationSource);
                groupPanel.SetBinding(VerticalAlignmentProperty, verticalContentAlignmentSource);
                groupPanel.SetBinding(HorizontalAlignmentProperty, horizontalContentAlignmentSource);
                foreach (var row in group)
                {
                    var rowControl = new ToolGuidesRowControl();
                    var rowPanel = new StackPanel();
                    rowPanel.SetBinding(StackPanel.OrientationProperty, stackOrientationBinding);
                    rowPanel.SetBinding(VerticalAlignmentProperty, verticalContentAlignmentSource);
                    rowPanel.SetBinding(HorizontalAlignmentProperty, horizontalContentAlignmentSource);
                    // Mirror reverses only the commands within each row, so a row [A, B, C] shows
                    // C, B, A. Group order and row order stay the same.
                    foreach (var command in Mirror ? row.Reverse() : row)
                    {
                        // The button's DataContext is the command view model, so the button's own
                        // bindings resolve against that command.
                        var button = new CommandButton() { ImageSize = 28 };
                        button.DataContext = command;
                        button.SetBinding(VerticalAlignmentProperty, verticalContentAlignmentSource);
                        button.SetBinding(HorizontalAlignmentProperty, horizontalContentAlignmentSource);
                        rowPanel.Children.Add(button);
                    }
                    rowControl.Content = rowPanel;
                    groupPanel.Children.Add(rowControl);
                }
                groupControl.Content = groupPanel;
                windowPanel.Children.Add(groupControl);
            }
            Content = windowPanel;
        }

        /// <summary>
        /// Assigning a new sequence triggers Refresh through the change callback. Changing the
        /// contents of the current sequences does not, because nothing here listens for collection
        /// changes.
        /// </summary>
        public IEnumerable<IEnumerable<IEnumerable<ViewModels.ICommandViewModel>>> ItemsSource
        {
            get => (IEnumerable<IEnumerable<IEnumerable<ViewModels.ICommandViewModel>>>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable<IEnumerable<IEnumerable<ViewModels.ICommandViewModel>>>), typeof(ToolGuidesControl), new PropertyMetadata(default, ItemsSourcePropertyChanged));

        private static void ItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ToolGuidesControl)d).Refresh();
        }

        /// <summary>
        /// No change callback is registered, since the panels follow this value through bindings.
        /// It defaults to Vertical.
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Changing this rebuilds the tree, because button order is fixed when Refresh runs.
        /// </summary>
        public bool Mirror
        {
            get => (bool)GetValue(MirrorProperty);
            set => SetValue(MirrorProperty, value);
        }

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(ToolGuidesControl), new PropertyMetadata(Orientation.Vertical));

        public static readonly DependencyProperty MirrorProperty =
            DependencyProperty.Register(nameof(Mirror), typeof(bool), typeof(ToolGuidesControl), new PropertyMetadata(false, MirrorPropertyChanged));

        private static void MirrorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ToolGuidesControl)d).Refresh();
        }
    }
}
