/*
 * Code-behind for the script editor's replay help block; it loads its XAML and exposes a style
 * that can be bound for its tree view items.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for ScriptEditorReplayHelpBlockControl.xaml
    /// </summary>
    public partial class ScriptEditorReplayHelpBlockControl : UserControl
    {
        /// <summary>
        /// The value is registered with a null default, so no item style applies until one is set
        /// or bound.
        /// </summary>
        public static readonly DependencyProperty TreeViewItemContainerStyleProperty = DependencyProperty.Register("TreeViewItemContainerStyle", typeof(Style), typeof(ScriptEditorReplayHelpBlockControl), new PropertyMetadata(null));
        public Style TreeViewItemContainerStyle
        {
            get => (Style)GetValue(TreeViewItemContainerStyleProperty);
            set => SetValue(TreeViewItemContainerStyleProperty, value);
        }

        public ScriptEditorReplayHelpBlockControl()
        {
            InitializeComponent();
        }
    }
}
