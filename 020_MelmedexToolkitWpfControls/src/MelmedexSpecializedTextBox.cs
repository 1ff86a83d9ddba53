using Melmedex.Toolkit.Wpf.Controls.Automation;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A control whose template holds the text box it edits in (PART_TextBox).
    /// </summary>
    [TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
    public class MelmedexSpecializedTextBox : Control
    {
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(MelmedexSpecializedTextBox), new FrameworkPropertyMetadata(false));

        static MelmedexSpecializedTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSpecializedTextBox), new FrameworkPropertyMetadata(typeof(MelmedexSpecializedTextBox)));
        }

        /// <summary>
        /// Whether the text can be edited.
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// The text box of the template.
        /// </summary>
        public TextBox TextBox { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TextBox = GetTemplateChild("PART_TextBox") as TextBox;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexSpecializedTextBoxAutomationPeer(this);
        }
    }
}
