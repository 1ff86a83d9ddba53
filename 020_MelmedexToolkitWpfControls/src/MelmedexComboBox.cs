using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;


namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a styled ComboBox
    /// </summary>
    [TemplatePart(Name = "PART_Toggle", Type = typeof(ToggleButton))]
    // allow for the popup to open and close instead of clicking on the toggle button
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    public class MelmedexComboBox : ComboBox
    {
        #region Dependency Properties
        /// <summary>
        /// The Dropdown Background dependency Property
        /// </summary>
        public static readonly DependencyProperty DropdownBackgroundProperty =
            DependencyProperty.Register("DropdownBackground", typeof(Brush), typeof(MelmedexComboBox),
                new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="DropdownBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropdownBorderBrushProperty =
            DependencyProperty.Register("DropdownBorderBrush", typeof(Brush), typeof(MelmedexComboBox),
                new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// Identifies the <see cref="DropdownBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropdownBorderThicknessProperty =
            DependencyProperty.Register("DropdownBorderThickness", typeof(Thickness), typeof(MelmedexComboBox),
                new PropertyMetadata(new Thickness(1.0)));

        /// <summary>
        /// Identifies the <see cref="DropdownForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropdownForegroundProperty =
            DependencyProperty.Register("DropdownForeground", typeof(Brush), typeof(MelmedexComboBox),
                new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="DropdownPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropdownPaddingProperty =
            DependencyProperty.Register("DropdownPadding", typeof(Thickness), typeof(MelmedexComboBox),
                new PropertyMetadata(new Thickness(0.0)));

        /// <summary>
        /// The TextBoxTreatment dependency Property
        /// </summary>
        public static readonly DependencyProperty TextBoxTreatmentProperty =
            DependencyProperty.Register("TextBoxTreatment", typeof(MelmedexTextBoxTreatment), typeof(MelmedexComboBox),
                new PropertyMetadata(MelmedexTextBoxTreatment.BackgroundAndBorder));

        /// <summary>
        /// The DropdownCompactMode dependency Property
        /// </summary>
        public static readonly DependencyProperty IsCompactProperty =
            DependencyProperty.Register("IsCompact", typeof(bool), typeof(MelmedexComboBox),
                new PropertyMetadata(false));

        /// <summary>
        /// The IsTriangleIndicatorVisible dependency property
        /// </summary>
        public static readonly DependencyProperty IsTriangleIndicatorVisibleProperty =
           DependencyProperty.Register("IsTriangleIndicatorVisible", typeof(bool), typeof(MelmedexComboBox),
               new PropertyMetadata(false));


        /// <summary>
        /// The TriangleIndicatorBrush Dependency Property
        /// </summary>
        public static readonly DependencyProperty TriangleIndicatorBrushProperty =
            DependencyProperty.Register("TriangleIndicatorBrush", typeof(Brush), typeof(MelmedexComboBox),
                new PropertyMetadata(null));

        /// <summary>
        /// The TextDecorations dependency property
        /// </summary>
        public static readonly DependencyProperty TextDecorationsProperty =
            DependencyProperty.RegisterAttached("TextDecorations", typeof(TextDecorationCollection),
                typeof(MelmedexComboBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        /// <summary>
        /// This stays null until a template supplies PART_EditableTextBox as a TextBox, so the
        /// TextBox property may return null.
        /// </summary>
        private TextBox _textBox;

        /// <summary>
        /// This stays null until a template supplies PART_Toggle as a ToggleButton, so ToggleButton
        /// may return null.
        /// </summary>
        private ToggleButton _toggle;

        /// <summary>
        /// This stays null until a template supplies PART_Popup as a Popup.
        /// </summary>
        private Popup _popup;

        /// <summary>
        /// Gets the TextBox part of the combobox
        /// </summary>
        public TextBox TextBox => _textBox;

        /// <summary>
        /// Gets the Toggle button of the combo box
        /// </summary>
        public ToggleButton ToggleButton => _toggle;

        static MelmedexComboBox()
        {
            // This points the default style lookup at this type so its own style applies instead
            // of the ComboBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexComboBox), new FrameworkPropertyMetadata(typeof(MelmedexComboBox)));
        }

        public MelmedexComboBox()
        {
            // The handler is registered with handledEventsToo set to true, so it runs even when an
            // earlier handler marked the event handled. The event fires while mouse capture is
            // held and a button is pressed outside the captured element.
            AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, new MouseButtonEventHandler(OnPreviewMouseDownOutsideCapturedElementEvent), true);
        }

        #region Properties

        /// <summary>
        /// TextDecorationsProperty is registered as an inheriting attached property. A value set
        /// here flows down to descendant elements unless they set their own, and the default null
        /// means no decorations.
        /// </summary>
        public TextDecorationCollection TextDecorations
        {
            get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
            set { SetValue(TextDecorationsProperty, value); }
        }


        /// <summary>
        /// Gets or sets the Text Box Treatment visibility
        /// </summary>
        public MelmedexTextBoxTreatment TextBoxTreatment
        {
            // The default is MelmedexTextBoxTreatment.BackgroundAndBorder.
            get { return (MelmedexTextBoxTreatment)GetValue(TextBoxTreatmentProperty); }
            set { SetValue(TextBoxTreatmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the ComboBox is part of a Compact Dropdown mode
        /// </summary>
        public bool IsCompact
        {
            get { return (bool)GetValue(IsCompactProperty); }
            set { SetValue(IsCompactProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the Triangle indicator should be visible
        /// </summary>
        public bool IsTriangleIndicatorVisible
        {

            // The default is false, so the triangle indicator stays hidden unless enabled.
            get { return (bool)GetValue(IsTriangleIndicatorVisibleProperty); }
            set { SetValue(IsTriangleIndicatorVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the triangle indicator color
        /// </summary>
        public Brush TriangleIndicatorBrush
        {
            // The default is null, so no brush is supplied unless one is set.
            get { return (Brush)GetValue(TriangleIndicatorBrushProperty); }
            set { SetValue(TriangleIndicatorBrushProperty, value); }
        }


        /// <summary>
        /// Gets or sets the dropdown content background brush
        /// </summary>
        public Brush DropdownBackground
        {
            // Dropdown defaults are a white background, black foreground, a gray border one
            // device-independent pixel thick, and zero padding.
            get { return (Brush)GetValue(DropdownBackgroundProperty); }
            set { SetValue(DropdownBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown content border brush
        /// </summary>
        public Brush DropdownBorderBrush
        {
            get { return (Brush)GetValue(DropdownBorderBrushProperty); }
            set { SetValue(DropdownBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown content border thickness
        /// </summary>
        public Thickness DropdownBorderThickness
        {
            get { return (Thickness)GetValue(DropdownBorderThicknessProperty); }
            set { SetValue(DropdownBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown content foreground brush
        /// </summary>
        public Brush DropdownForeground
        {
            get { return (Brush)GetValue(DropdownForegroundProperty); }
            set { SetValue(DropdownForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the dropdown content padding
        /// </summary>
        public Thickness DropdownPadding
        {
            get { return (Thickness)GetValue(DropdownPaddingProperty); }
            set { SetValue(DropdownPaddingProperty, value); }
        }
        #endregion
        /// <summary>
        /// Helper method to retrieve the value for the dependency property
        /// </summary>
        public static TextDecorationCollection GetTextDecorations(DependencyObject obj)
        {
            // This returns null when no value is set locally or inherited.
            return (TextDecorationCollection)obj.GetValue(TextDecorationsProperty);
        }

        /// <summary>
        /// This attached setter lets TextDecorations be set on any element in XAML and be inherited
        /// by its descendants.
        /// </summary>
        public static void SetTextDecorations(DependencyObject obj, TextDecorationCollection value)
        {
            obj.SetValue(TextDecorationsProperty, value);
        }

        /// <summary>
        /// Overrides the base class implementation to grab the template parts
        /// </summary>
        public override void OnApplyTemplate()
        {
            // grab the text box
            if (Template.FindName("PART_EditableTextBox", this) is TextBox textbox)
            {
                _textBox = textbox;
            }

            if (Template.FindName("PART_Toggle", this) is ToggleButton toggle)
            {
                _toggle = toggle;
            }

            if (Template.FindName("PART_Popup", this) is Popup popup)
            {
                _popup = popup;
            }

            // The base call comes after the lookups, so the parts are already stored when base
            // template handling runs.
            base.OnApplyTemplate();
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every item that is not already a MelmedexComboBoxItem is wrapped in a new one, so
            // all items get its default style.
            return new MelmedexComboBoxItem();
        }

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // This must agree with GetContainerForItemOverride: a MelmedexComboBoxItem is used
            // directly, and anything else gets a generated container.
            return item is MelmedexComboBoxItem;
        }

        private void OnPreviewMouseDownOutsideCapturedElementEvent(object sender, MouseButtonEventArgs e)
        {
            // IsMouseCaptured is true only when this control itself holds capture, so capture held
            // by any other element is left alone.
            if (IsMouseCaptured)
            {
                // release capture from the scroll viewer so that it doesn't swallow mouse up events
                Mouse.Capture(null);
            }
        }
    }

    /// <summary>
    /// Represents a styled ComboBoxItem
    /// </summary>
    public class MelmedexComboBoxItem : ComboBoxItem
    {
        static MelmedexComboBoxItem()
        {
            // This points the default style lookup at this type so items use their own style
            // instead of the ComboBoxItem style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexComboBoxItem), new FrameworkPropertyMetadata(typeof(MelmedexComboBoxItem)));
        }


    }
}
