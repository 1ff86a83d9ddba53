using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a container of items that can be indented and can display a bracket beside its items.
    /// </summary>
    public class MelmedexTopicContainer : ItemsControl
    {
        /// <summary>Identifies the <see cref="IndentOffset"/> dependency property.</summary>
        public static readonly DependencyProperty IndentOffsetProperty = DependencyProperty.Register(
            "IndentOffset",
            typeof(double),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(10.0));

        /// <summary>Identifies the <see cref="BracketOffest"/> dependency property.</summary>
        public static readonly DependencyProperty BracketOffestProperty = DependencyProperty.Register(
            "BracketOffest",
            typeof(double),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(5.0));

        /// <summary>Identifies the <see cref="BracketStrokeBrush"/> dependency property.</summary>
        public static readonly DependencyProperty BracketStrokeBrushProperty = DependencyProperty.Register(
            "BracketStrokeBrush",
            typeof(Brush),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="BracketStrokeBrushThickness"/> dependency property.</summary>
        public static readonly DependencyProperty BracketStrokeBrushThicknessProperty = DependencyProperty.Register(
            "BracketStrokeBrushThickness",
            typeof(double),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(1.0));

        /// <summary>Identifies the <see cref="BracketDashArray"/> dependency property.</summary>
        public static readonly DependencyProperty BracketDashArrayProperty = DependencyProperty.Register(
            "BracketDashArray",
            typeof(DoubleCollection),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="IsIndented"/> dependency property.</summary>
        public static readonly DependencyProperty IsIndentedProperty = DependencyProperty.Register(
            "IsIndented",
            typeof(bool),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(false));

        /// <summary>Identifies the <see cref="ShowBracketWhenIndented"/> dependency property.</summary>
        public static readonly DependencyProperty ShowBracketWhenIndentedProperty =
            DependencyProperty.Register(
                "ShowBracketWhenIndented",
                typeof(bool),
                typeof(MelmedexTopicContainer),
                new PropertyMetadata(true));

        /// <summary>Identifies the <see cref="IsBracketVisible"/> dependency property.</summary>
        public static readonly DependencyProperty IsBracketVisibleProperty = DependencyProperty.Register(
            "IsBracketVisible",
            typeof(bool),
            typeof(MelmedexTopicContainer),
            new PropertyMetadata(false));

        /// <summary>
        /// Points default style lookup at this type, so the theme style keyed by
        /// MelmedexTopicContainer supplies the template rather than the plain ItemsControl style.
        /// </summary>
        static MelmedexTopicContainer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexTopicContainer),
                new FrameworkPropertyMetadata(typeof(MelmedexTopicContainer)));
        }

        /// <summary>
        /// Gets or sets the Brush to apply to the contour of the object.
        /// </summary>
        /// <returns>The brush that is used to draw the outline of the object. The default is null.</returns>
        public Brush BracketStrokeBrush
        {
            // Defaults to null, and no fallback brush is supplied here. Any default stroke has to
            // come from the style.
            get => (Brush)GetValue(BracketStrokeBrushProperty);
            set => SetValue(BracketStrokeBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the width of the contour of the object.
        /// </summary>
        /// <returns>The width of the outline. The default is 1.</returns>
        public double BracketStrokeBrushThickness
        {
            // Defaults to 1.0. No validation callback is registered, so zero or negative values
            // are stored as given.
            get => (double)GetValue(BracketStrokeBrushThicknessProperty);
            set => SetValue(BracketStrokeBrushThicknessProperty, value);
        }

        /// <summary>
        /// Gets or sets a collection of Double values that indicate the pattern of dashes and gaps that is used to paint the outline of the object.
        /// </summary>
        /// <returns>The DoubleCollection that specifies the dashes and gaps in the outline of the object. The default value is null.</returns>
        public DoubleCollection BracketDashArray
        {
            // Defaults to null. The collection instance is stored as given rather than copied, so
            // changes made to it later go through to whatever reads it.
            get => (DoubleCollection)GetValue(BracketDashArrayProperty);
            set => SetValue(BracketDashArrayProperty, value);
        }

        /// <summary>
        /// Gets or sets the indentation offset value.
        /// </summary>
        public double IndentOffset
        {
            // Registered with plain PropertyMetadata and no AffectsMeasure or AffectsArrange
            // flags. A change here does not by itself invalidate layout; that depends on how the
            // template consumes it. Defaults to 10.0.
            get => (double)GetValue(IndentOffsetProperty);
            set => SetValue(IndentOffsetProperty, value);
        }

        /// <summary>
        /// Gets or sets the bracket offset.
        /// </summary>
        public double BracketOffest
        {
            // Defaults to 5.0, with the same layout rule as IndentOffset: a change does not
            // invalidate measure or arrange by itself.
            get => (double)GetValue(BracketOffestProperty);
            set => SetValue(BracketOffestProperty, value);
        }

        /// <summary>
        /// Gets or sets the a value indicating whether this instance is indented.
        /// </summary>
        public bool IsIndented
        {
            // Defaults to false. No change callback is registered, so setting it updates nothing
            // in this class.
            get => (bool)GetValue(IsIndentedProperty);
            set => SetValue(IsIndentedProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance shows bracket when indented.
        /// </summary>
        public bool ShowBracketWhenIndented
        {
            // Defaults to true. Nothing here reads IsIndented when this is set; any link between
            // the two lives in the style.
            get => (bool)GetValue(ShowBracketWhenIndentedProperty);
            set => SetValue(ShowBracketWhenIndentedProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance shows bracket.
        /// </summary>
        public bool IsBracketVisible
        {
            // Stored on its own and defaults to false. No code here derives it from IsIndented or
            // ShowBracketWhenIndented.
            get => (bool)GetValue(IsBracketVisibleProperty);
            set => SetValue(IsBracketVisibleProperty, value);
        }
    }
}
