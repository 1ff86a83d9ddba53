using Melmedex.Toolkit.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// I return coordinates based on the rectangle I'm given.
    /// At a minimum, I'll give you back a rect that is as big as MinimumBracketSize.
    /// I'll also make sure that the bracket+any elements are still a part of the window, even though the user didn't explicitly give me that information.
    /// Lastly, if the bracket is still too big, I'll just give you *something*.  Maybe you don't like it, but it's all you've got.
    /// </summary>
    public class MelmedexHudLocator : Control
    {
        /// <summary>
        /// Bracket will never be smaller than this Size
        /// </summary>
        public static readonly DependencyProperty MinimumBracketSizeProperty = DependencyProperty.Register(nameof(MinimumBracketSize), typeof(Size), typeof(MelmedexHudLocator), new PropertyMetadata(new Size(300, 300), BracketInvalidatingPropertyChanged));

        /// <summary>
        /// The Bracket will never be bigger than this Size.
        /// Note that CenterContent may be larger, but it will be clipped to fit into the Bracket.
        /// </summary>
        public static readonly DependencyProperty MaximumBracketSizeProperty = DependencyProperty.Register(nameof(MaximumBracketSize), typeof(Size), typeof(MelmedexHudLocator), new PropertyMetadata(new Size(double.MaxValue, double.MaxValue), BracketInvalidatingPropertyChanged));

        /// <summary>
        /// The target around which the HUD should be placed.  This is typically a bounding rect offset from the HUD locator itself.
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register(nameof(Target), typeof(Rect), typeof(MelmedexHudLocator), new PropertyMetadata(default(Rect), BracketInvalidatingPropertyChanged));

        /// <summary>
        /// How much blank space will be allowed to fall between the Target and the Bracket edges.  The Bracket may be as large as (Target+Padding + any content site sizes).
        /// </summary>
        public static readonly DependencyProperty BracketPaddingProperty = DependencyProperty.Register(nameof(BracketPadding), typeof(Thickness), typeof(MelmedexHudLocator), new PropertyMetadata(new Thickness(100), BracketInvalidatingPropertyChanged));

        /// <summary>
        /// When set, acts as an affordance on the left edge of the Bracket.
        /// </summary>
        public static readonly DependencyProperty LeftContentProperty = DependencyProperty.Register(nameof(LeftContent), typeof(FrameworkElement), typeof(MelmedexHudLocator), new PropertyMetadata(null, ContentSitePropertyChanged));

        /// <summary>
        /// When set, acts as an affordance on the top edge of the Bracket.
        /// </summary>
        public static readonly DependencyProperty TopContentProperty = DependencyProperty.Register(nameof(TopContent), typeof(FrameworkElement), typeof(MelmedexHudLocator), new PropertyMetadata(null, ContentSitePropertyChanged));

        /// <summary>
        /// When set, acts as an affordance on the right edge of the Bracket.
        /// </summary>
        public static readonly DependencyProperty RightContentProperty = DependencyProperty.Register(nameof(RightContent), typeof(FrameworkElement), typeof(MelmedexHudLocator), new PropertyMetadata(null, ContentSitePropertyChanged));

        /// <summary>
        /// When set, acts as an affordance on the bottom edge of the Bracket.
        /// </summary>
        public static readonly DependencyProperty BottomContentProperty = DependencyProperty.Register(nameof(BottomContent), typeof(FrameworkElement), typeof(MelmedexHudLocator), new PropertyMetadata(null, ContentSitePropertyChanged));

        /// <summary>
        /// This content will be sized to the dimensions of the Bracket, up to MaximumBracketSize.
        /// </summary>
        public static readonly DependencyProperty CenterContentProperty = DependencyProperty.Register(nameof(CenterContent), typeof(object), typeof(MelmedexHudLocator), new PropertyMetadata(null));

        /// <summary>
        /// The value is always recomputed through coercion, never set directly. Every property that
        /// affects the layout calls CoerceValue on this property. Because it is inherited,
        /// descendants in the template can read the bracket through GetBracket.
        /// </summary>
        private static readonly DependencyPropertyKey BracketPropertyKey = DependencyProperty.RegisterAttachedReadOnly(nameof(Bracket), typeof(Rect), typeof(MelmedexHudLocator), new FrameworkPropertyMetadata(default(Rect), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits, null, BracketCoerceValue));

        public static readonly DependencyProperty BracketProperty = BracketPropertyKey.DependencyProperty;

        /// <summary>
        /// When true, the CenterContent will set the MinimumBracketSize to its measured size.  It will not be allowed to exceed the MaximumBracketSize.
        /// Turn this property off to provide fixed-sized CenterContent within the bracket.
        /// </summary>
        public static readonly DependencyProperty IsSizedToCenterContentProperty = DependencyProperty.Register(nameof(IsSizedToCenterContent), typeof(bool), typeof(MelmedexHudLocator), new PropertyMetadata(true));

        /// <summary>
        /// The read-only key is used only by ObstructionScope, which fills the scope element.
        /// Inheritance makes the same collection visible to every locator below it.
        /// </summary>
        private static readonly DependencyPropertyKey ObstructionsPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "Obstructions",
                typeof(ObservableCollection<Obstruction>),
                typeof(MelmedexHudLocator),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ObstructionsProperty =
            ObstructionsPropertyKey.DependencyProperty;

        private static readonly DependencyProperty ObstructionProperty = DependencyProperty.RegisterAttached(
            "Obstruction",
            typeof(Obstruction),
            typeof(MelmedexHudLocator),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsObstructionProperty =
            DependencyProperty.RegisterAttached(
                "IsObstruction",
                typeof(bool),
                typeof(MelmedexHudLocator),
                new PropertyMetadata(false, IsObstructionPropertyChanged));

        private static readonly DependencyProperty ObstructionScopeProperty =
            DependencyProperty.RegisterAttached(
                "ObstructionScope",
                typeof(ObstructionScope),
                typeof(MelmedexHudLocator),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsObstructionScopeProperty =
            DependencyProperty.RegisterAttached(
                "IsObstructionScope",
                typeof(bool),
                typeof(MelmedexHudLocator),
                new PropertyMetadata(false, IsObstructionScopePropertyChanged));

        static MelmedexHudLocator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHudLocator), new FrameworkPropertyMetadata(typeof(MelmedexHudLocator)));
            BracketProperty = BracketPropertyKey.DependencyProperty;
        }

        public MelmedexHudLocator()
        {
            // Both the bounds and the maximum-size fallback depend on ActualWidth and
            // ActualHeight, so any resize recalculates the bracket.
            AddHandler(SizeChangedEvent, new SizeChangedEventHandler(OnSizeChanged));
        }

        public bool IsSizedToCenterContent
        {
            get => (bool)GetValue(IsSizedToCenterContentProperty);
            set => SetValue(IsSizedToCenterContentProperty, value);
        }

        /// <summary>
        /// The target around which the HUD should be placed.  This is typically a bounding rect offset from the HUD locator itself.
        /// </summary>
        public Rect Target
        {
            get => (Rect)GetValue(TargetProperty);
            set => SetValue(TargetProperty, value);
        }

        /// <summary>
        /// Bracket will never be smaller than this Size
        /// </summary>
        public Size MinimumBracketSize
        {
            get => (Size)GetValue(MinimumBracketSizeProperty);
            set => SetValue(MinimumBracketSizeProperty, value);
        }

        public Size MaximumBracketSize
        {
            get => (Size)GetValue(MaximumBracketSizeProperty);
            set => SetValue(MaximumBracketSizeProperty, value);
        }

        /// <summary>
        /// The final bracket bounds calculated after placing all of the content sites.
        /// </summary>
        public Rect Bracket => (Rect)GetValue(BracketProperty);

        /// <summary>
        /// How much blank space will be allowed to fall between the Target and the Bracket edges.  The Bracket may be as large as (Target+Padding + any content site sizes).
        /// </summary>
        public Thickness BracketPadding
        {
            get => (Thickness)GetValue(BracketPaddingProperty);
            set => SetValue(BracketPaddingProperty, value);
        }

        /// <summary>
        /// When set, acts as an affordance on the left edge of the Bracket.
        /// </summary>
        public FrameworkElement LeftContent
        {
            get => (FrameworkElement)GetValue(LeftContentProperty);
            set => SetValue(LeftContentProperty, value);
        }

        /// <summary>
        /// When set, acts as an affordance on the top edge of the Bracket.
        /// </summary>
        public FrameworkElement TopContent
        {
            get => (FrameworkElement)GetValue(TopContentProperty);
            set => SetValue(TopContentProperty, value);
        }

        /// <summary>
        /// When set, acts as an affordance on the right edge of the Bracket.
        /// </summary>
        public FrameworkElement RightContent
        {
            get => (FrameworkElement)GetValue(RightContentProperty);
            set => SetValue(RightContentProperty, value);
        }

        /// <summary>
        /// When set, acts as an affordance on the bottom edge of the Bracket.
        /// </summary>
        public FrameworkElement BottomContent
        {
            get => (FrameworkElement)GetValue(BottomContentProperty);
            set => SetValue(BottomContentProperty, value);
        }

        /// <summary>
        /// This content will be sized to the dimensions of the Bracket, up to MaximumBracketSize.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(UcwStringConverter))]
        public object CenterContent
        {
            get => GetValue(CenterContentProperty);
            set => SetValue(CenterContentProperty, value);
        }

        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static Rect GetBracket(DependencyObject obj)
        {
            return (Rect)obj.GetValue(BracketProperty);
        }

        private static void BracketInvalidatingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            d.CoerceValue(BracketProperty);
        }

        /// <summary>
        /// Whatever value is passed in is discarded on a locator, and a fresh position is returned.
        /// Other objects keep the value they received.
        /// </summary>
        private static object BracketCoerceValue(DependencyObject d, object value)
        {
            if (d is MelmedexHudLocator control)
            {
                return control.CalculateBracketPosition();
            }

            return value;
        }


        /// <summary>
        /// Weak handlers resize the bracket when a site's size changes, and they do not keep the
        /// locator alive through the content element. The old handler is removed first, so
        /// replacing a site does not leave two subscriptions.
        /// </summary>
        private static void ContentSitePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            MelmedexHudLocator me = (MelmedexHudLocator)d;
            if (a.OldValue is FrameworkElement oldValue)
            {
                WeakEventManager<FrameworkElement, SizeChangedEventArgs>.RemoveHandler(oldValue, nameof(SizeChanged), me.ContentSite_SizeChanged);
            }

            if (a.NewValue is FrameworkElement newValue)
            {
                WeakEventManager<FrameworkElement, SizeChangedEventArgs>.AddHandler(newValue, nameof(SizeChanged), me.ContentSite_SizeChanged);
            }

            d.CoerceValue(BracketProperty);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Padding shrinks the visible area, and a change in visibility can change the
            // ActualWidth and ActualHeight used for the bounds.
            if (e.Property == PaddingProperty || e.Property == VisibilityProperty)
            {
                CoerceValue(BracketProperty);
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CoerceValue(BracketProperty);
        }

        /// <summary>
        /// Computes the area the bracket may occupy. That is the control's own box less Padding,
        /// narrowed to an obstruction-free subregion when needed, and then shrunk by the
        /// content-site sizes so the edge content stays visible.
        /// </summary>
        private Rect CalculateBounds()
        {
            Rect bracketRect = Target;
            bracketRect = bracketRect.Inflate(BracketPadding);
            bracketRect = RectExtensions.EnsureSize(bracketRect, MinimumBracketSize);
            Thickness contentSiteExpansion = ComputeContentSiteExpansion();
            // The content sites are added here so that obstruction tests use the full footprint,
            // including the edge content.
            bracketRect = bracketRect.Inflate(contentSiteExpansion);

            // Find all obstructed regions
            IEnumerable<Rect> obstructedRegions = GetObstructedRegions();
            // Only obstructions that touch the expanded bracket take part, so distant ones do not
            // split the visible area.
            var intersectingRegions = obstructedRegions.Where(o => o.OverlapsWith(bracketRect));

            // Define the default visible area as largest area, but shrunk such that it's interior is completely visible
            Rect visibleArea = new Rect(new Point(0, 0), new Size(ActualWidth, ActualHeight)).Shrink(Padding);

            // Preference order: a free region that fully contains the bracket, then one that
            // overlaps it, then any free region. When every free region is gone, the whole padded
            // area is kept.
            if (intersectingRegions != null && intersectingRegions.Any())
            {
                // Get all nonoverlapping subregions
                IEnumerable<Rect> visibleRegions = visibleArea.Exclude(intersectingRegions);

                // If we've got a visible subregion which still fits the hud, pull it
                var coveringRegion = visibleRegions.Where(r => r.Contains(bracketRect));

                // Otherwise, fall back to a visible subregion that at least overlaps the hud
                var overlappingRegion = visibleRegions.Where(r => r.OverlapsWith(bracketRect));

                if (coveringRegion != null && coveringRegion.Any())
                {
                    visibleArea = coveringRegion.First();
                }
                else if (overlappingRegion != null && overlappingRegion.Any())
                {
                    visibleArea = overlappingRegion.First();
                }
                else if (visibleRegions.Any())
                {
                    visibleArea = visibleRegions.First();
                }
            }

            // Make sure seats end up inside the visible area
            visibleArea = ComputeContentSiteAffordance(visibleArea);

            return visibleArea;
        }

        private Thickness ComputeContentSiteExpansion()
        {
            Thickness contentSiteExpansion = new Thickness(0);

            if (LeftContent != null)
            {
                contentSiteExpansion.Left = LeftContent.ActualWidth;
            }

            if (RightContent != null)
            {
                contentSiteExpansion.Right = RightContent.ActualWidth;
            }

            if (TopContent != null)
            {
                contentSiteExpansion.Top = TopContent.ActualHeight;
            }

            if (BottomContent != null)
            {
                contentSiteExpansion.Bottom = BottomContent.ActualHeight;
            }

            return contentSiteExpansion;
        }

        private Rect ComputeContentSiteAffordance(Rect bounds)
        {
            // The zero-width checks skip sites that have not been laid out yet, so they take no
            // space.
            if (LeftContent != null && LeftContent.ActualWidth > 0)
            {
                bounds = bounds.Shrink(new Thickness {Left = LeftContent.ActualWidth});
            }

            if (RightContent != null && RightContent.ActualWidth > 0)
            {
                bounds = bounds.Shrink(new Thickness {Right = RightContent.ActualWidth});
            }

            if (TopContent != null && TopContent.ActualHeight > 0)
            {
                bounds = bounds.Shrink(new Thickness {Top = TopContent.ActualHeight});
            }

            if (BottomContent != null && BottomContent.ActualHeight > 0)
            {
                bounds = bounds.Shrink(new Thickness {Bottom = BottomContent.ActualHeight});
            }

            return bounds;
        }


        private Rect CalculateBracketPosition()
        {
            Rect @this = CalculateBounds();
            // Despite its name, this starts as the minimum size. When sizing to CenterContent, it
            // becomes the measured size clamped between MinimumBracketSize and MaximumBracketSize.
            Size maxSize = MinimumBracketSize;
            Size maxDesiredSize = MaximumBracketSize;

            if (CenterContent is FrameworkElement element && IsSizedToCenterContent)
            {
                // The content is measured against the maximum size, so its DesiredSize can never
                // push the bracket past MaximumBracketSize.
                element.Measure(maxDesiredSize);
                var desiredSize = element.DesiredSize;
                var max = Math.Max(desiredSize.Width, maxSize.Width);
                max = Math.Min(max, maxDesiredSize.Width);

                var additionalHeight = Math.Max(desiredSize.Height, maxSize.Height);
                additionalHeight = Math.Min(additionalHeight, maxDesiredSize.Height);

                maxSize = new Size(max, additionalHeight);
            }

            Rect bracket = Target;
            bracket = bracket.Inflate(BracketPadding);
            bracket = RectExtensions.EnsureSize(bracket, maxSize);

            // Expand container to be as large as possible, while still within our bounds
            var bracketL = Math.Min(@this.Right - maxSize.Width, bracket.Left);
            var bracketR = Math.Max(@this.Left + maxSize.Width, bracket.Right);
            var bracketT = Math.Min(@this.Bottom - maxSize.Height, bracket.Top);
            var bracketB = Math.Max(@this.Top + maxSize.Height, bracket.Bottom);
            bracket = new Rect(new Point(bracketL, bracketT), new Point(bracketR, bracketB));

            // No scenario where we can exceed the bounds
            bracket = Rect.Intersect(bracket, @this);

            // Determine our preference vector
            Point idealLocation = RectExtensions.GetCenter(Target);
            Point actualLocation = RectExtensions.GetCenter(bracket);
            // The vector points from the clamped bracket's centre back to the target's centre. It
            // is used only when the bracket has to shrink to the maximum size.
            Vector preferenceDirection = idealLocation - actualLocation;

            // Restrict bracket size explicitly to maximum bracket size, preference vector when needed
            if (bracket.Width.IsGreaterThan(maxDesiredSize.Width) || bracket.Height.IsGreaterThan(maxDesiredSize.Height))
            {
                // The bias is half the excess width, which is how far the centre can move before
                // the window leaves the bracket. With a width of 800 and a maximum of 500, the
                // bias is 150.
                var horizontalBias = (bracket.Width - maxDesiredSize.Width) / 2.0;
                horizontalBias = Math.Max(0, horizontalBias);
                if (Math.Abs(preferenceDirection.X).IsGreaterThan(horizontalBias))
                {
                    // The X offset is rescaled so its size equals the bias and its sign is kept.
                    // An offset of -400 with a bias of 150 becomes -150.
                    var normalizer = horizontalBias / Math.Abs(preferenceDirection.X);
                    preferenceDirection.X *= normalizer;
                }

                var verticalBias = (bracket.Height - maxDesiredSize.Height) / 2.0;
                verticalBias = Math.Max(0, verticalBias);
                if (Math.Abs(preferenceDirection.Y).IsGreaterThan(verticalBias))
                {
                    var normalizer = verticalBias / Math.Abs(preferenceDirection.Y);
                    preferenceDirection.Y *= normalizer;
                }

                // The clamped preference vector shifts the centre toward Target by no more than
                // the excess on each axis. The MaximumBracketSize window therefore stays inside
                // the current bracket, and the intersection below keeps that full size.
                Rect explicitMaxDesiredSize = RectExtensions.CreateCentered(actualLocation + preferenceDirection, maxDesiredSize);

                // No scenario where we can exceed the maximum bracket size
                bracket = Rect.Intersect(bracket, explicitMaxDesiredSize);
            }

            // If we exceed the bounds size, we will reset to "something" in the middle using the maximum requested size
            if (bracket.Width.IsLessThan(maxSize.Width) || bracket.Height.IsLessThan(maxSize.Height))
            {
                bracket = CalculateFallbackBracketPosition(@this);
            }

            return bracket;
        }


        /// <summary>
        /// Obstruction rects are converted to this control's coordinates so they can be compared
        /// with Target and the bounds. Each element is translated from its own origin using its
        /// actual size.
        /// </summary>
        protected virtual IEnumerable<Rect> GetObstructedRegions()
        {
            // The collection is inherited from the nearest ancestor marked IsObstructionScope. It
            // is null when there is no such ancestor, and then nothing is avoided.
            ObservableCollection<Obstruction> obstructions = GetObstructions(this);
            var ret = new List<Rect>();
            if (obstructions != null)
            {
                foreach (Obstruction obstruction in obstructions)
                {
                    Point p = obstruction.Element.TranslatePoint(new Point(0, 0), this);
                    Size s = new Size(obstruction.Element.ActualWidth, obstruction.Element.ActualHeight);
                    ret.Add(new Rect(p, s));
                }
            }

            return ret;
        }


        private Rect CalculateFallbackBracketPosition(Rect bounds)
        {
            // The fallback ignores Target completely. It is centred in the bounds and may still be
            // smaller than the minimum size when the bounds themselves are smaller.
            Rect explicitMaxDesiredSize = RectExtensions.CreateCentered(bounds.GetCenter(), MaximumBracketSize);

            // No scenario where we can exceed the maximum bracket size
            bounds = Rect.Intersect(bounds, explicitMaxDesiredSize);
            return bounds;
        }

        private void ContentSite_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CoerceValue(BracketProperty);
        }

        /// <summary>
        /// The guides are refreshed on each render. The Bracket property uses AffectsRender, so
        /// every change to the bracket redraws the guides.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            MelmedexControlGuides.RefreshGuides(this);
        }

        #region Obstructions

        [AttachedPropertyBrowsableForChildren]
        private static Obstruction GetObstruction(DependencyObject obj)
        {
            return (Obstruction)obj.GetValue(ObstructionProperty);
        }

        private static void SetObstruction(DependencyObject obj, Obstruction value)
        {
            obj.SetValue(ObstructionProperty, value);
        }

        /// <summary>
        /// Gets whether this element should be treated as an obstruction by any MelmedexHudLocator controls that contain it in
        /// its visual tree and ObstructionScope.
        /// </summary>
        /// <param name="obj">The element.</param>
        /// <returns>Whether obj is an obstruction.</returns>
        [AttachedPropertyBrowsableForChildren]
        public static bool GetIsObstruction(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsObstructionProperty);
        }

        /// <summary>
        /// Sets whether this element should be treated as an obstruction by any MelmedexHudLocator controls that contain it in
        /// its visual tree and ObstructionScope.
        /// </summary>
        /// <param name="obj">The element.</param>
        /// <param name="value">The value to set.</param>
        public static void SetIsObstruction(DependencyObject obj, bool value)
        {
            obj.SetValue(IsObstructionProperty, value);
        }

        /// <summary>
        /// Gets whether this element should act as the root for MelmedexHudLocator obstruction processing.
        /// Any MelmedexHudLocators under this element in the visual tree will treat all elements marked as an obstruction as
        /// things they need to avoid.
        /// </summary>
        /// <param name="obj">The element.</param>
        /// <returns>Whether obj is an obstruction scope.</returns>
        [AttachedPropertyBrowsableForChildren]
        public static bool GetIsObstructionScope(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsObstructionScopeProperty);
        }

        /// <summary>
        /// Sets whether this element should act as the root for MelmedexHudLocator obstruction processing.
        /// </summary>
        /// <param name="obj">The element.</param>
        /// <param name="value">The value to set.</param>
        public static void SetIsObstructionScope(DependencyObject obj, bool value)
        {
            obj.SetValue(IsObstructionScopeProperty, value);
        }

        public static ObservableCollection<Obstruction> GetObstructions(DependencyObject obj)
        {
            return (ObservableCollection<Obstruction>)obj.GetValue(ObstructionsProperty);
        }

        private static void SetObstructions(DependencyObject obj, ObservableCollection<Obstruction> value)
        {
            obj.SetValue(ObstructionsPropertyKey, value);
        }

        private static ObstructionScope GetObstructionScope(DependencyObject obj)
        {
            return (ObstructionScope)obj.GetValue(ObstructionScopeProperty);
        }

        private static void SetObstructionScope(DependencyObject obj, ObstructionScope value)
        {
            obj.SetValue(ObstructionScopeProperty, value);
        }

        /// <summary>
        /// Any existing Obstruction is disposed before a new one is created. Toggling the flag
        /// twice therefore never leaves two size handlers on the element.
        /// </summary>
        private static void IsObstructionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is FrameworkElement element)
            {
                Obstruction oldObstruction = GetObstruction(element);
                if (oldObstruction != null)
                {
                    oldObstruction.Dispose();
                    SetObstruction(element, null);
                }

                if (GetIsObstruction(element))
                {
                    var obstruction = new Obstruction(element);
                    SetObstruction(element, obstruction);
                }
            }
        }

        /// <summary>
        /// The scope object is created on the element with the flag set. Its Obstructions
        /// collection is published there through the inherited read-only property.
        /// </summary>
        private static void IsObstructionScopePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            if (d is FrameworkElement element)
            {
                ObstructionScope oldObstructionScope = GetObstructionScope(element);
                if (oldObstructionScope != null)
                {
                    oldObstructionScope.Dispose();
                    SetObstructionScope(element, null);
                }

                if (GetIsObstructionScope(element))
                {
                    var placementSite = new ObstructionScope(element);
                    SetObstructionScope(element, placementSite);
                }
            }
        }

        /// <summary>
        /// Links one element marked IsObstruction to the scope above it and reports the element's
        /// size changes to that scope.
        /// </summary>
        public sealed class Obstruction : DependencyObject, IDisposable
        {
            public Obstruction(FrameworkElement element)
            {
                Element = element;
                // Binding to the inherited scope property, instead of reading it once, lets the
                // obstruction join a scope that becomes reachable later, such as after it enters
                // the tree. ScopePropertyChanged then calls Update.
                _ = BindingOperations.SetBinding(this, ScopeProperty, new Binding {Path = new PropertyPath(ObstructionScopeProperty), Source = Element});
                Element.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(ElementSizeChanged));
                Update();
            }

            public FrameworkElement Element { get; }

            private ObstructionScope Scope => (ObstructionScope)GetValue(ScopeProperty);

            #region Scope

            private static readonly DependencyProperty ScopeProperty = DependencyProperty.Register("Scope", typeof(ObstructionScope), typeof(Obstruction), new PropertyMetadata(null, ScopePropertyChanged));

            private static void ScopePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                if (d is Obstruction obs)
                {
                    (e.OldValue as ObstructionScope)?.Obstructions.Remove(obs);
                    obs.Update();
                }
            }

            #endregion

            private void ElementSizeChanged(object sender, SizeChangedEventArgs e)
            {
                // A size change of any obstruction makes every locator under the scope
                // recompute its bracket.
                Scope?.Invalidate();
            }

            /// <inheritdoc />
            public void Dispose()
            {
                Scope?.Obstructions.Remove(this);
                BindingOperations.ClearAllBindings(this);
                Element.RemoveHandler(SizeChangedEvent, new SizeChangedEventHandler(ElementSizeChanged));
            }

            private void Update()
            {
                // The Contains check stops duplicates when the scope value changes again. Entries
                // are removed when the scope changes and in Dispose.
                if (Scope != null && !Scope.Obstructions.Contains(this))
                {
                    Scope.Obstructions.Add(this);
                }
            }
        }

        /// <summary>
        /// A per-element container for obstructions. Creating it publishes its collection to
        /// descendants through ObstructionsProperty.
        /// </summary>
        private sealed class ObstructionScope : IDisposable
        {
            public ObservableCollection<Obstruction> Obstructions { get; } = new ObservableCollection<Obstruction>();

            public ObstructionScope(UIElement element)
            {
                Element = element;
                SetObstructions(Element, Obstructions);
            }

            public UIElement Element { get; }

            /// <inheritdoc />
            public void Dispose()
            {
                /* noop */
            }

            /// <summary>
            /// Every locator in the visual tree below the scope is refreshed. When no locator is
            /// found, the call does nothing.
            /// </summary>
            public void Invalidate()
            {
                // The predicate never matches, so FindChild visits every locator below the scope.
                Element.FindChild<MelmedexHudLocator>(locator =>
                {
                    locator.CoerceValue(BracketProperty);
                    return false;
                });
            }
        }

        #endregion
    }
}
