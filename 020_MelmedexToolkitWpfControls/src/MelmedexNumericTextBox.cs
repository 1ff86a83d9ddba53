/*
 * A RangeBase control that shows its numeric Value as text by binding its own Text property
 * two-way to Value through an intercepting converter and a minimum/maximum validation rule.
 * UpdateValueBinding builds that binding when the control is constructed. It rebuilds it when
 * Converter, Format or IsWatermarkVisible changes, and a FormatString change reaches it by
 * replacing Format. While text is converted back, the interceptor's ConvertingBack event records
 * the raw entry in UserEntered. When the templated inner text box writes its Text to its source,
 * TextEntered is raised with that entry and the watermark flag is cleared. The focus overrides
 * pass keyboard focus from the control to the inner text box and move focus to the previous
 * element when focus would go from the inner box back to the control.
 */
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Events;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The template must supply PART_TextBox as a MelmedexTextBox. Without it, TextBox stays null,
    /// keyboard focus is never forwarded, and TextEntered is never raised.
    /// </summary>
    [TemplatePart(Name = "PART_TextBox", Type = typeof(MelmedexTextBox))]
    public class MelmedexNumericTextBox : RangeBase
    {
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(
                "TextAlignment",
                typeof(TextAlignment),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(TextAlignment.Left));

        public static readonly DependencyProperty TextTrimmingProperty =
            DependencyProperty.Register(
                "TextTrimming",
                typeof(TextTrimming),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(TextTrimming.None));

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(
                "CornerRadius",
                typeof(CornerRadius),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        /// Bubbling routed event whose payload is UserEntered; TextBoxSourceUpdated raises it each
        /// time the inner text box pushes its Text to its source.
        /// </summary>
        public static readonly RoutedEvent TextEnteredEvent =
            EventManager.RegisterRoutedEvent(
                "TextEntered",
                RoutingStrategy.Bubble,
                typeof(Extensions.Events.ValueEventHandler<string>),
                typeof(MelmedexNumericTextBox));

        /// <summary>
        /// Has no change callback; its value comes from the self binding that UpdateValueBinding
        /// sets, so it holds Value as converted to text by the interceptor.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(null as PropertyChangedCallback));

        /// <summary>
        /// Defaults to DisplayUnitConverter.Instance, so it is null only when set to null
        /// explicitly; any change rebuilds the Value binding.
        /// </summary>
        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.Register(
                "Converter",
                typeof(IValueConverter),
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(DisplayUnitConverter.Instance, BindingPropertyChanged));

        /// <summary>
        /// Used as the binding's ConverterParameter and passed to the validation rule's
        /// conversions, so a change must rebuild the binding for new text to use it.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register(
                "Format",
                typeof(IFormatProvider),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    null,
                    BindingPropertyChanged));

        public static readonly DependencyProperty AutoFocusProperty =
            DependencyProperty.Register(
                "AutoFocus",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    false));

        /// <summary>
        /// A change does not rebuild the binding directly: FormatStringPropertyChanged replaces
        /// Format, and Format's own callback rebuilds it.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register(
                "FormatString",
                typeof(string),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    null,
                    FormatStringPropertyChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(
                "IsReadOnly",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    false));

        public static readonly DependencyProperty IsTypingProperty =
            DependencyProperty.Register(
                "IsTyping",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    false));

        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register(
                "Watermark",
                typeof(string),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    null));

        /// <summary>
        /// Binds two-way by default, so clearing it in TextBoxSourceUpdated also updates a bound
        /// source; every change rebuilds the Value binding so the interceptor's injected value
        /// matches the flag.
        /// </summary>
        public static readonly DependencyProperty IsWatermarkVisibleProperty =
            DependencyProperty.Register(
                "IsWatermarkVisible",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    IsWatermarkVisiblePropertyChanged));

        public static readonly DependencyProperty TextBoxTreatmentProperty =
            DependencyProperty.Register(
                "TextBoxTreatment",
                typeof(MelmedexTextBoxTreatment),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(MelmedexTextBoxTreatment.BackgroundAndBorder));

        public static readonly DependencyProperty IsTriangleIndicatorVisibleProperty =
            DependencyProperty.Register(
                "IsTriangleIndicatorVisible",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(false));

        public static readonly DependencyProperty TriangleIndicatorBrushProperty =
            DependencyProperty.Register(
                "TriangleIndicatorBrush",
                typeof(Brush),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(null));

        public static readonly DependencyProperty TextDecorationsProperty =
            DependencyProperty.Register(
                "TextDecorations",
                typeof(TextDecorationCollection),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(null));

        public static readonly DependencyProperty UseScrollViewerProperty =
            DependencyProperty.Register(
                "UseScrollViewer",
                typeof(bool),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(true));

        public static readonly DependencyProperty OutOfRangeMaximumMessageProperty =
            DependencyProperty.Register(
                "OutOfRangeMaximumMessage",
                typeof(string),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    null));

        public static readonly DependencyProperty OutOfRangeMinimumMessageProperty =
            DependencyProperty.Register(
                "OutOfRangeMinimumMessage",
                typeof(string),
                typeof(MelmedexNumericTextBox),
                new PropertyMetadata(
                    null));

        /// <summary>
        /// Holds the template part found in OnApplyTemplate; stays null until a template supplying
        /// PART_TextBox as a MelmedexTextBox is applied.
        /// </summary>
        private MelmedexTextBox _text;

        /// <summary>
        /// Widens the RangeBase defaults for Minimum and Maximum from 0 and 1 to the full double
        /// range, so with no limits set the validation rule accepts any finite number.
        /// </summary>
        static MelmedexNumericTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(typeof(MelmedexNumericTextBox)));

            MinimumProperty.OverrideMetadata(
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(double.MinValue));

            MaximumProperty.OverrideMetadata(
                typeof(MelmedexNumericTextBox),
                new FrameworkPropertyMetadata(double.MaxValue));
        }

        /// <summary>
        /// Builds the binding before any property is set, so Text is bound from the start; later
        /// changes to the binding inputs rebuild it through the property callbacks.
        /// </summary>
        public MelmedexNumericTextBox()
        {
            UpdateValueBinding();
        }

        public event ValueEventHandler<string> TextEntered
        {
            add
            {
                AddHandler(TextEnteredEvent, value);
            }

            remove
            {
                RemoveHandler(TextEnteredEvent, value);
            }
        }

        /// <summary>
        /// The last value passed back through the interceptor, turned into a string; null until the
        /// first conversion back, and an empty string when that value was null.
        /// </summary>
        protected string UserEntered { get; private set; }

        public TextDecorationCollection TextDecorations
        {
            get
            {
                return (TextDecorationCollection)GetValue(TextDecorationsProperty);
            }

            set
            {
                SetValue(TextDecorationsProperty, value);
            }
        }

        public MelmedexTextBoxTreatment TextBoxTreatment
        {
            get
            {
                return (MelmedexTextBoxTreatment)GetValue(TextBoxTreatmentProperty);
            }

            set
            {
                SetValue(TextBoxTreatmentProperty, value);
            }
        }

        public bool IsTriangleIndicatorVisible
        {
            get
            {
                return (bool)GetValue(IsTriangleIndicatorVisibleProperty);
            }

            set
            {
                SetValue(IsTriangleIndicatorVisibleProperty, value);
            }
        }

        public Brush TriangleIndicatorBrush
        {
            get
            {
                return (Brush)GetValue(TriangleIndicatorBrushProperty);
            }

            set
            {
                SetValue(TriangleIndicatorBrushProperty, value);
            }
        }

        public bool IsWatermarkVisible
        {
            get
            {
                return (bool)GetValue(IsWatermarkVisibleProperty);
            }

            set
            {
                SetValue(IsWatermarkVisibleProperty, value);
            }
        }

        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)GetValue(TextAlignmentProperty);
            }

            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }

        public TextTrimming TextTrimming
        {
            get
            {
                return (TextTrimming)GetValue(TextTrimmingProperty);
            }

            set
            {
                SetValue(TextTrimmingProperty, value);
            }
        }

        public bool AutoFocus
        {
            get
            {
                return (bool)GetValue(AutoFocusProperty);
            }

            set
            {
                SetValue(AutoFocusProperty, value);
            }
        }

        public string Watermark
        {
            get
            {
                return (string)GetValue(WatermarkProperty);
            }

            set
            {
                SetValue(WatermarkProperty, value);
            }
        }

        public bool IsTyping
        {
            get
            {
                return (bool)GetValue(IsTypingProperty);
            }

            set
            {
                SetValue(IsTypingProperty, value);
            }
        }

        public CornerRadius CornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(CornerRadiusProperty);
            }

            set
            {
                SetValue(CornerRadiusProperty, value);
            }
        }

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        public IValueConverter Converter
        {
            get
            {
                return (IValueConverter)GetValue(ConverterProperty);
            }

            set
            {
                SetValue(ConverterProperty, value);
            }
        }

        public IFormatProvider Format
        {
            get
            {
                return (IFormatProvider)GetValue(FormatProperty);
            }

            set
            {
                SetValue(FormatProperty, value);
            }
        }

        public string FormatString
        {
            get
            {
                return (string)GetValue(FormatStringProperty);
            }

            set
            {
                SetValue(FormatStringProperty, value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }

            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        public bool UseScrollViewer
        {
            get
            {
                return (bool)GetValue(UseScrollViewerProperty);
            }

            set
            {
                SetValue(UseScrollViewerProperty, value);
            }
        }

        public string OutOfRangeMaximumMessage
        {
            get
            {
                return (string)GetValue(OutOfRangeMaximumMessageProperty);
            }

            set
            {
                SetValue(OutOfRangeMaximumMessageProperty, value);
            }
        }

        public string OutOfRangeMinimumMessage
        {
            get
            {
                return (string)GetValue(OutOfRangeMinimumMessageProperty);
            }

            set
            {
                SetValue(OutOfRangeMinimumMessageProperty, value);
            }
        }

        /// <summary>
        /// Null until a template with a suitable PART_TextBox is applied, so callers such as
        /// OnGotKeyboardFocus check it first.
        /// </summary>
        public MelmedexTextBox TextBox
        {
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// Uses a type test, so the callback does nothing if it runs for an object that is not this
        /// control.
        /// </summary>
        private static void IsWatermarkVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexNumericTextBox textBox)
            {
                textBox.UpdateValueBinding();
            }
        }

        /// <summary>
        /// Shared by Converter and Format, the two inputs baked into the binding and its validation
        /// rule.
        /// </summary>
        private static void BindingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexNumericTextBox)d).UpdateValueBinding();
        }

        /// <summary>
        /// For example, setting FormatString to "0.00" assigns a new DoubleFormatter built from
        /// "0.00" to Format, and BindingPropertyChanged then rebuilds the binding with it as the
        /// parameter; a null new value still creates a DoubleFormatter.
        /// </summary>
        private static void FormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexNumericTextBox)d).Format = new DoubleFormatter((string)e.NewValue);
        }

        /// <summary>
        /// Hook for subclasses to add to or change the rules; it runs on the fresh rule collection
        /// of each new binding, so rules are not carried over between rebuilds.
        /// </summary>
        protected virtual void AddValidationRulesForValue(Collection<ValidationRule> validationRules)
        {
            validationRules.Add(new MinimumMaximumValidationRule(this));
        }

        /// <summary>
        /// Each call creates a new interceptor and binding, and SetBinding replaces whatever
        /// binding Text had before.
        /// </summary>
        private void UpdateValueBinding()
        {
            // A null Converter falls back to DisplayUnitConverter.Instance. The validation rule
            // uses the same fallback when it is null.
            var interceptor = new InterceptValueConverter { Converter = Converter ?? DisplayUnitConverter.Instance };
            // When the watermark is shown, the interceptor receives an empty string as its
            // injected value; once the flag clears, the next rebuild leaves InjectedValue unset.
            if (IsWatermarkVisible)
            {
                interceptor.InjectedValue = string.Empty;
            }

            // Subscribes weakly, so the interceptor does not hold this control alive; this handler
            // is the only place UserEntered is set.
            WeakEventManager<InterceptValueConverter, ValueEventArgs<object>>.AddHandler(interceptor, "ConvertingBack", ConvertingValue);

            // Path "Value" on the control itself: Value goes to Text through the interceptor's
            // Convert, and typed text goes back to Value through ConvertBack, with Format as the
            // parameter both ways.
            var binding = new Binding(ValueProperty.Name)
            {
                RelativeSource = RelativeSource.Self,
                Mode = BindingMode.TwoWay,
                Converter = interceptor,
                ConverterParameter = Format
            };

            // Validation rules run by default on the raw proposed value, which is why the range
            // rule receives the typed string before the binding converts it back.
            AddValidationRulesForValue(binding.ValidationRules);
            SetBinding(TextProperty, binding);
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so UserEntered becomes empty
        /// rather than null once any conversion back has happened.
        /// </summary>
        private void ConvertingValue(object sender, ValueEventArgs<object> e)
        {
            UserEntered = Convert.ToString(e.Value);
        }

        /// <summary>
        /// Supplies the control's own automation peer so UI Automation clients see it as this
        /// control type instead of a plain RangeBase.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexNumericTextBoxAutomationPeer(this);
        }

        /// <summary>
        /// The handlers are attached only when the part has the right type; otherwise _text and
        /// TextBox keep their previous value.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (GetTemplateChild("PART_TextBox") is MelmedexTextBox textBox)
            {
                _text = textBox;
                // A weak subscription to SourceUpdated, which fires only for bindings that request
                // source-update notifications, so TextEntered depends on how the template binds
                // the inner Text.
                WeakEventManager<FrameworkElement, DataTransferEventArgs>.AddHandler(_text, "SourceUpdated", TextBoxSourceUpdated);
                _text.AddHandler(TextBoxBase.TextChangedEvent, new RoutedEventHandler(TextBoxTextChanged));
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Runs only after _text is set, because OnApplyTemplate attaches it; it acts only when the
        /// watermark is shown, the user is typing and the inner text has become empty.
        /// </summary>
        private void TextBoxTextChanged(object sender, RoutedEventArgs e)
        {
            if (IsWatermarkVisible && _text.IsTyping && string.IsNullOrEmpty(_text.Text))
            {
                // Pulls the inner Text again from its binding source, then lets the inner box
                // recompute its typing state.
                _text.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty)?.UpdateTarget();
                _text.UpdateIsTyping();
            }
        }

        /// <summary>
        /// Reacts only to the inner Text property; other bound properties that report a source
        /// update are ignored.
        /// </summary>
        protected virtual void TextBoxSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (e.Property == System.Windows.Controls.TextBox.TextProperty)
            {
                // Raised before the watermark flag is cleared, so handlers still see
                // IsWatermarkVisible as true; clearing it afterwards rebuilds the Value binding.
                RaiseEvent(new ValueEventArgs<string>(TextEnteredEvent, UserEntered));
                IsWatermarkVisible = false;
            }
        }

        /// <summary>
        /// Focus is passed to the inner box only when it comes from outside: from something that is
        /// not a FrameworkElement, such as null or a content element, or from an element that is
        /// neither this control nor inside it.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if (TextBox != null)
            {
                if (!(e.OldFocus is FrameworkElement))
                {
                    Keyboard.Focus(TextBox);
                }
                else if (e.OldFocus is FrameworkElement focusedElement && focusedElement != this && focusedElement.FindParent<MelmedexNumericTextBox>() != this)
                {
                    Keyboard.Focus(TextBox);
                }
            }

            // The base handler runs in every case, whether or not focus was passed on.
            base.OnGotKeyboardFocus(e);
        }

        /// <summary>
        /// Acts only when focus is about to move from the inner text box to this control itself.
        /// </summary>
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if ((e.OldFocus as FrameworkElement) is FrameworkElement oldFocus && oldFocus == TextBox)
            {
                if ((e.NewFocus as FrameworkElement) is FrameworkElement newFocus && newFocus == this)
                {
                    // Moves focus to the element before this control and marks the event handled,
                    // so moving back out of the inner box skips the outer control instead of
                    // stopping on it.
                    var traversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                    MoveFocus(traversalRequest);
                    e.Handled = true;
                }
            }

            base.OnPreviewGotKeyboardFocus(e);
        }

        /// <summary>
        /// Non-string input raises FormatException, and an out-of-range value returns an invalid
        /// result carrying the message.
        /// </summary>
        private class MinimumMaximumValidationRule : ValidationRule
        {
            /// <summary>
            /// Keeps the owning control rather than copies of its values, so each Validate call
            /// reads the current Converter, Format, limits and messages.
            /// </summary>
            public MinimumMaximumValidationRule(MelmedexNumericTextBox textBox)
            {
                TextBox = textBox;
            }

            private MelmedexNumericTextBox TextBox { get; }

            /// <summary>
            /// The range check sees the converted number. For example, with Maximum 100, a blank
            /// OutOfRangeMaximumMessage and text that converts back to 150, the result is invalid
            /// with "&gt; " followed by Maximum as the converter renders it. The bounds are
            /// inclusive, so exactly 100 is valid, and a NaN result fails both comparisons and is
            /// accepted.
            /// </summary>
            public override ValidationResult Validate(object value, CultureInfo cultureInfo)
            {
                if (!(value is string))
                {
                    throw new FormatException();
                }

                if (TextBox != null)
                {
                    // The text is converted back with the same converter and Format the binding
                    // uses, so the range check sees the number that would be stored. With no
                    // converter, the same fallback converter as the binding is used.
                    double doubleValue = Convert.ToDouble(
                        (TextBox.Converter ?? DisplayUnitConverter.Instance).ConvertBack(
                            value,
                            typeof(double),
                            TextBox.Format,
                            cultureInfo),
                        cultureInfo);

                    // Maximum is checked before Minimum, so a value above the maximum always
                    // reports the maximum message.
                    if (doubleValue > TextBox.Maximum)
                    {
                        string maximumMessage = TextBox.OutOfRangeMaximumMessage;

                        // A null, empty or whitespace-only custom message is replaced by a
                        // generated one.
                        if (string.IsNullOrWhiteSpace(maximumMessage))
                        {
                            // Starts from the plain number in the given culture and, only when
                            // Converter is not null, replaces it with the converter's output;
                            // unlike the conversion above, there is no fallback converter here.
                            string text = TextBox.Maximum.ToString(cultureInfo);
                            if (TextBox.Converter != null)
                            {
                                // If Convert returns something that is not a string, text becomes
                                // null and the message is just "> ".
                                text = TextBox.Converter.Convert(
                                    TextBox.Maximum,
                                    typeof(string),
                                    TextBox.Format,
                                    cultureInfo) as string;
                            }

                            maximumMessage = $"> {text}";
                        }

                        return new ValidationResult(false, maximumMessage);
                    }

                    // Mirrors the maximum branch: a blank custom message falls back to "< " plus
                    // the Minimum text, formatted by Converter when one is set.
                    if (doubleValue < TextBox.Minimum)
                    {
                        string minimumMessage = TextBox.OutOfRangeMinimumMessage;
                        if (string.IsNullOrWhiteSpace(minimumMessage))
                        {
                            string text = TextBox.Minimum.ToString(cultureInfo);
                            if (TextBox.Converter != null)
                            {
                                text = TextBox.Converter.Convert(
                                    TextBox.Minimum,
                                    typeof(string),
                                    TextBox.Format,
                                    cultureInfo) as string;
                            }

                            minimumMessage = $"< {text}";
                        }

                        return new ValidationResult(false, minimumMessage);
                    }

                    // Reached only when the converted number lies between Minimum and Maximum,
                    // both included, or is NaN.
                    return ValidationResult.ValidResult;
                }

                throw new FormatException();
            }
        }
    }
}
