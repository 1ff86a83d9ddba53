/*
 * Groups framework elements under a string name and fades members down to a faded value while
 * another member of the same group is hovered or marked as group focus, fading them back to 1 when
 * that ends. Setting the attached Group property creates a private Behavior object for the element
 * and stores it in a static map from group name to weak references; changing or clearing the name
 * disposes the old behavior. Each behavior binds to its element's mouse-over, guides and
 * group-focus values, and any change raises one static event that makes every behavior recompute
 * whether its own element should fade in or out and run one of its two storyboards. Durations,
 * faded level, acceleration ratios and the animated property come from attached properties read on
 * the element, several of them inherited down the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls.Behaviors
{
    /// <summary>
    /// Class FadeGroupBehavior.
    /// </summary>
    public static class FadeGroupBehavior
    {
        #region FieldsResources

        /// <summary>
        /// Maps each non-empty group name to its members. Each key is a WeakReference created in
        /// SetBehavior and compared by reference, since WeakReference&lt;T&gt; does not override
        /// Equals, so an element's entry can only be found again by scanning the keys and matching
        /// targets, as UnSetBehavior does. A group entry is created on first use and dropped by
        /// RemoveGarbageCollectedElementsFromGroup once it has no members.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<WeakReference<FrameworkElement>, Behavior>> _groups = new Dictionary<string, Dictionary<WeakReference<FrameworkElement>, Behavior>>();

        /// <summary>
        /// The group property.
        /// </summary>
        public static readonly DependencyProperty GroupProperty = DependencyProperty.RegisterAttached("Group", typeof(string), typeof(FadeGroupBehavior), new PropertyMetadata(null, GroupPropertyChanged));

        /// <summary>
        /// The faded opacity property.
        /// </summary>
        public static readonly DependencyProperty FadedOpacityProperty = DependencyProperty.RegisterAttached("FadedOpacity", typeof(double), typeof(FadeGroupBehavior), new FrameworkPropertyMetadata(0.05, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The fade out duration property.
        /// </summary>
        public static readonly DependencyProperty FadeOutDurationProperty = DependencyProperty.RegisterAttached("FadeOutDuration", typeof(Duration), typeof(FadeGroupBehavior), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(1500)), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The fade in duration property.
        /// </summary>
        public static readonly DependencyProperty FadeInDurationProperty = DependencyProperty.RegisterAttached("FadeInDuration", typeof(Duration), typeof(FadeGroupBehavior), new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(800)), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The fade out acceleration ratio property.
        /// </summary>
        public static readonly DependencyProperty FadeOutAccelerationRatioProperty = DependencyProperty.RegisterAttached("FadeOutAccelerationRatio", typeof(double), typeof(FadeGroupBehavior), new PropertyMetadata(0.5));

        /// <summary>
        /// The fade in acceleration ratio property.
        /// </summary>
        public static readonly DependencyProperty FadeInAccelerationRatioProperty = DependencyProperty.RegisterAttached("FadeInAccelerationRatio", typeof(double), typeof(FadeGroupBehavior), new PropertyMetadata(0.5));

        /// <summary>
        /// The is group focus property.
        /// </summary>
        public static readonly DependencyProperty IsGroupFocusProperty = DependencyProperty.RegisterAttached("IsGroupFocus", typeof(bool), typeof(FadeGroupBehavior), new PropertyMetadata(false));

        /// <summary>
        /// The is group focus when mouse over property.
        /// </summary>
        public static readonly DependencyProperty IsGroupFocusWhenMouseOverProperty = DependencyProperty.RegisterAttached("IsGroupFocusWhenMouseOver", typeof(bool), typeof(FadeGroupBehavior), new PropertyMetadata(true));

        /// <summary>
        /// The fade out when other focused property.
        /// </summary>
        public static readonly DependencyProperty FadeOutWhenOtherFocusedProperty = DependencyProperty.RegisterAttached("FadeOutWhenOtherFocused", typeof(bool), typeof(FadeGroupBehavior), new PropertyMetadata(true));

        /// <summary>
        /// The is fade group enabled property.
        /// </summary>
        public static readonly DependencyProperty IsFadeGroupEnabledProperty = DependencyProperty.RegisterAttached("IsFadeGroupEnabled", typeof(bool), typeof(FadeGroupBehavior), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The fade parent property.
        /// </summary>
        public static readonly DependencyProperty FadeParentProperty = DependencyProperty.RegisterAttached("FadeParent", typeof(UIElement), typeof(FadeGroupBehavior), new PropertyMetadata(null));

        /// <summary>
        /// The opacity dependency property property.
        /// </summary>
        public static readonly DependencyProperty OpacityDependencyPropertyProperty = DependencyProperty.RegisterAttached("OpacityDependencyProperty", typeof(DependencyProperty), typeof(FadeGroupBehavior), new PropertyMetadata(UIElement.OpacityProperty, OpacityDependencyPropertyChanged));

        #endregion FieldsResources

        #region Methods

        /// <summary>
        /// Gets Is Fade Group Enabled.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>bool.</returns>
        public static bool GetIsFadeGroupEnabled(DependencyObject obj)
        {
            // Inherited value, so enabling or disabling on an ancestor covers every descendant
            // without a local value; OnChanged reads it on the element, or on its fade parent when
            // one is set, and false keeps the element at full value.
            return (bool)obj.GetValue(IsFadeGroupEnabledProperty);
        }

        /// <summary>
        /// Sets Is Fade Group Enabled.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetIsFadeGroupEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFadeGroupEnabledProperty, value);
        }

        /// <summary>
        /// Gets Fade Out When Other Focused.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>bool.</returns>
        public static bool GetFadeOutWhenOtherFocused(DependencyObject obj)
        {
            // When false on the deciding element, OnChanged always takes the fade-in branch, so
            // the element never fades because other members hold focus.
            return (bool)obj.GetValue(FadeOutWhenOtherFocusedProperty);
        }

        /// <summary>
        /// Sets Fade Out When Other Focused.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeOutWhenOtherFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(FadeOutWhenOtherFocusedProperty, value);
        }

        /// <summary>
        /// Gets Is Group Focus When Mouse Over.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>bool.</returns>
        public static bool GetIsGroupFocusWhenMouseOver(DependencyObject obj)
        {
            // Default true; when false, hovering this element no longer counts as group focus for
            // the other members, nor as its own reason to stay visible.
            return (bool)obj.GetValue(IsGroupFocusWhenMouseOverProperty);
        }

        /// <summary>
        /// Sets Is Group Focus When Mouse Over.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetIsGroupFocusWhenMouseOver(DependencyObject obj, bool value)
        {
            obj.SetValue(IsGroupFocusWhenMouseOverProperty, value);
        }

        /// <summary>
        /// Gets Is Group Focus.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>bool.</returns>
        public static bool GetIsGroupFocus(DependencyObject obj)
        {
            // True marks the element as holding group focus whatever the mouse does; the inner
            // behavior binds to this value, so setting it triggers a re-evaluation of every
            // behavior.
            return (bool)obj.GetValue(IsGroupFocusProperty);
        }

        /// <summary>
        /// Sets Is Group Focus.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetIsGroupFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(IsGroupFocusProperty, value);
        }

        /// <summary>
        /// Gets Fade In Acceleration Ratio.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>double.</returns>
        public static double GetFadeInAccelerationRatio(DependencyObject obj)
        {
            return (double)obj.GetValue(FadeInAccelerationRatioProperty);
        }

        /// <summary>
        /// Sets Fade In Acceleration Ratio.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeInAccelerationRatio(DependencyObject obj, double value)
        {
            obj.SetValue(FadeInAccelerationRatioProperty, value);
        }

        /// <summary>
        /// Gets Fade Out Acceleration Ratio.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>double.</returns>
        public static double GetFadeOutAccelerationRatio(DependencyObject obj)
        {
            return (double)obj.GetValue(FadeOutAccelerationRatioProperty);
        }

        /// <summary>
        /// Sets Fade Out Acceleration Ratio.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeOutAccelerationRatio(DependencyObject obj, double value)
        {
            obj.SetValue(FadeOutAccelerationRatioProperty, value);
        }

        /// <summary>
        /// Gets Fade In Duration.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Duration.</returns>
        public static Duration GetFadeInDuration(DependencyObject obj)
        {
            // Read by the fade-in animation through a binding and by OnChanged, where a zero time
            // span skips the animation and sets the value to 1.0 directly.
            return (Duration)obj.GetValue(FadeInDurationProperty);
        }

        /// <summary>
        /// Sets Fade In Duration.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeInDuration(DependencyObject obj, Duration value)
        {
            obj.SetValue(FadeInDurationProperty, value);
        }

        /// <summary>
        /// Gets Fade Out Duration.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Duration.</returns>
        public static Duration GetFadeOutDuration(DependencyObject obj)
        {
            // Read by the fade-out animation through a binding and by OnChanged, where a zero time
            // span sets the faded opacity directly without animating.
            return (Duration)obj.GetValue(FadeOutDurationProperty);
        }

        /// <summary>
        /// Sets Fade Out Duration.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeOutDuration(DependencyObject obj, Duration value)
        {
            obj.SetValue(FadeOutDurationProperty, value);
        }

        /// <summary>
        /// Gets Fade Parent.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>UIElement.</returns>
        public static UIElement GetFadeParent(DependencyObject obj)
        {
            // An element with a fade parent is judged by the parent's hover, focus and flags
            // instead of its own; when the parent itself is evaluated, members pointing at it
            // count as part of its own family.
            return (UIElement)obj.GetValue(FadeParentProperty);
        }

        /// <summary>
        /// Sets Fade Parent.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadeParent(DependencyObject obj, UIElement value)
        {
            obj.SetValue(FadeParentProperty, value);
        }

        /// <summary>
        /// Gets Opacity Dependency Property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>DependencyProperty.</returns>
        public static DependencyProperty GetOpacityDependencyProperty(DependencyObject obj)
        {
            // Defaults to UIElement.OpacityProperty; the behavior animates whatever double
            // property this returns, read when the behavior is built.
            return (DependencyProperty)obj.GetValue(OpacityDependencyPropertyProperty);
        }

        /// <summary>
        /// Sets Opacity Dependency Property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetOpacityDependencyProperty(DependencyObject obj, DependencyProperty value)
        {
            obj.SetValue(OpacityDependencyPropertyProperty, value);
        }

        /// <summary>
        /// Gets Faded Opacity.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>double.</returns>
        public static double GetFadedOpacity(DependencyObject obj)
        {
            // Default 0.05, inherited; used as the fade-out animation's To value and as the value
            // set directly when the fade-out duration is zero.
            return (double)obj.GetValue(FadedOpacityProperty);
        }

        /// <summary>
        /// Sets Faded Opacity.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetFadedOpacity(DependencyObject obj, double value)
        {
            obj.SetValue(FadedOpacityProperty, value);
        }

        /// <summary>
        /// Gets Group.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>string.</returns>
        public static string GetGroup(DependencyObject obj)
        {
            // Returns null when no group is set; GroupPropertyChanged treats null and empty alike.
            return (string)obj.GetValue(GroupProperty);
        }

        /// <summary>
        /// Sets Group.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetGroup(DependencyObject obj, string value)
        {
            obj.SetValue(GroupProperty, value);
        }

        /// <summary>
        /// Moves the element between groups: prunes collected entries from both groups, disposes
        /// the behavior registered under the old name, then registers a new one under the new name.
        /// Example: changing from A to B disposes the element's behavior in A and creates one in B;
        /// changing to null only removes it from A.
        /// </summary>
        private static void GroupPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                // Convert.ToString turns a null value into an empty string, so an unset or cleared
                // group reaches the IsNullOrEmpty checks below as empty.
                string newGroup = Convert.ToString(e.NewValue);
                string previousGroup = Convert.ToString(e.OldValue);

                // Disposes behaviors of collected elements so their storyboards and static event
                // subscriptions are released before this element's own entries change.
                RemoveGarbageCollectedElementsFromGroup(newGroup);
                RemoveGarbageCollectedElementsFromGroup(previousGroup);

                // Must run before SetBehavior, which always adds a new entry under a fresh weak
                // reference; otherwise the old behavior would stay subscribed and keep animating
                // the element.
                UnSetBehavior(element, previousGroup);
                if (!string.IsNullOrEmpty(newGroup))
                {
                    SetBehavior(element, newGroup);
                }
            }
        }

        /// <summary>
        /// Triggered when the value of the OpacityDependencyPropertyProperty property changes. This allows that behavior to exclude the Opacity dependency property and instead change the value of another dependency property (AvailabilityProperty, ExpansionProperty, etc.).
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void OpacityDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not FrameworkElements are ignored, as in GroupPropertyChanged.
            if (d is FrameworkElement element)
            {
                string group = GetGroup(element);

                // Without a group there is no behavior to rebuild; the new property is picked up
                // later because the behavior reads it in its constructor when a group is set.
                if (string.IsNullOrEmpty(group))
                {
                    return;
                }

                // Rebuilding is required because each behavior fixes its storyboards' target
                // property at construction.
                UnSetBehavior(element, group);
                SetBehavior(element, group);
            }
        }

        private static void SetBehavior(FrameworkElement element, string group)
        {
            // Groups are created lazily; both callers pass a non-empty name.
            if (!_groups.ContainsKey(group))
            {
                _groups.Add(group, new Dictionary<WeakReference<FrameworkElement>, Behavior>());
            }

            var dict = _groups[group];
            var weakReference = new WeakReference<FrameworkElement>(element);

            // The indexer adds under the new weak reference; since keys compare by reference, this
            // never replaces an existing entry for the same element.
            dict[weakReference] = new Behavior(weakReference, group);
        }

        /// <summary>
        /// Finds the element's entry by scanning live targets, disposes its behavior and removes
        /// it; returns quietly when the name is empty or the element is not found. A non-empty name
        /// must already be a key in _groups, since the lookup below uses the indexer.
        /// </summary>
        private static void UnSetBehavior(FrameworkElement element, string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return;
            }

            var dict = _groups[group];
            WeakReference<FrameworkElement> weakReference = null;

            // Only the first matching key is taken; keys whose target was collected are skipped
            // here and left for RemoveGarbageCollectedElementsFromGroup.
            foreach (var frameworkElementRef in _groups[group].Keys)
            {
                if (frameworkElementRef.TryGetTarget(out var frameworkElement) && frameworkElement == element)
                {
                    weakReference = frameworkElementRef;
                    break;
                }
            }

            if (weakReference == null)
            {
                return;
            }

            var behavior = dict?[weakReference];
            if (behavior != null)
            {
                // dispose the behavior (removes event handlers)
                behavior?.Dispose();

                // remove the behavior of the object
                dict?.Remove(weakReference);
            }
        }

        /// <summary>
        /// Removes every entry whose element has been collected, disposing its behavior first, and
        /// removes the whole group once it is empty; unknown names, including the empty string, do
        /// nothing.
        /// </summary>
        private static void RemoveGarbageCollectedElementsFromGroup(string groupName)
        {
            if (_groups.ContainsKey(groupName))
            {
                // ToList snapshots the dead keys, because removing from a Dictionary while
                // enumerating its keys would throw.
                foreach (var weakReferenceToRemove in _groups[groupName].Keys.Where(w => !w.TryGetTarget(out _)).ToList())
                {
                    _groups[groupName][weakReferenceToRemove]?.Dispose();
                    _groups[groupName].Remove(weakReferenceToRemove);
                }

                if (_groups[groupName].Count == 0)
                {
                    _groups.Remove(groupName);
                }
            }
        }

        #endregion Methods

        #region RegionInnerClasses

        /// <summary>
        /// Per-element fade state: mirrors three of the element's values into private dependency
        /// properties so WPF change notification reaches it, and owns one fade-in and one fade-out
        /// storyboard aimed at the element's chosen property. It derives from DependencyObject to
        /// host those bound properties and receive OnPropertyChanged.
        /// </summary>
        private sealed class Behavior : DependencyObject, IDisposable
        {
            #region Constructor

            public Behavior(WeakReference<FrameworkElement> weakReference, string group)
            {
                _weakReference = weakReference;
                // The caller passes a reference to a live element, so the target is available
                // here; later methods must allow for it being gone.
                _weakReference.TryGetTarget(out var element);

                _group = group;
                Binding binding = new Binding
                {
                    Path = new PropertyPath(UIElement.IsMouseOverProperty),
                    Source = element,
                    Mode = BindingMode.OneWay
                };

                // One-way bindings copy changes from the element into this object, and each copied
                // change raises OnPropertyChanged below.
                BindingOperations.SetBinding(this, IsMouseOverProperty, binding);

                Binding binding2 = new Binding
                {
                    Path = new PropertyPath(MelmedexControlGuides.IsShowingGuidesProperty),
                    Source = element,
                    Mode = BindingMode.OneWay
                };

                // Guide visibility from MelmedexControlGuides is watched the same way, so changing
                // it also triggers a re-evaluation, although OnChanged does not read it.
                BindingOperations.SetBinding(this, IsShowingGuidesProperty, binding2);

                Binding binding3 = new Binding
                {
                    Path = new PropertyPath(IsGroupFocusProperty),
                    Source = element,
                    Mode = BindingMode.OneWay
                };

                BindingOperations.SetBinding(this, IsFocusProperty, binding3);

                // Changed is static, so every live behavior in every group subscribes to the same
                // event; a change on any one element makes all of them re-evaluate, each within
                // its own group.
                Changed += OnChanged;

                // Only To is set, so the fade-in runs from whatever value the property currently
                // has up to 1.
                DoubleAnimation animation = new DoubleAnimation
                {
                    To = 1
                };

                // Read once: both animations are aimed at this property, which is why changing
                // OpacityDependencyProperty rebuilds the behavior.
                DependencyProperty opacityDependencyProperty = GetOpacityDependencyProperty(element);

                // Duration and acceleration are bound to the element's attached values, so the
                // fade-in follows changes to them, including inherited ones.
                BindingOperations.SetBinding(animation, Timeline.DurationProperty, new Binding { Path = new PropertyPath(FadeInDurationProperty), Source = element });
                BindingOperations.SetBinding(animation, Timeline.AccelerationRatioProperty, new Binding { Path = new PropertyPath(FadeInAccelerationRatioProperty), Source = element });
                Storyboard.SetTargetProperty(animation, new PropertyPath(opacityDependencyProperty));

                _fadeIn = new Storyboard();
                _fadeIn.Children.Add(animation);
                _fadeIn.Completed += OnFadeInCompleted;

                // The fade-out's target value is bound to FadedOpacity rather than fixed; like the
                // fade-in it has no From and starts at the current value.
                DoubleAnimation animation2 = new DoubleAnimation();
                BindingOperations.SetBinding(animation2, Timeline.DurationProperty, new Binding { Path = new PropertyPath(FadeOutDurationProperty), Source = element });
                BindingOperations.SetBinding(animation2, DoubleAnimation.ToProperty, new Binding { Path = new PropertyPath(FadedOpacityProperty), Source = element });
                BindingOperations.SetBinding(animation2, Timeline.AccelerationRatioProperty, new Binding { Path = new PropertyPath(FadeOutAccelerationRatioProperty), Source = element });
                Storyboard.SetTargetProperty(animation2, new PropertyPath(opacityDependencyProperty));

                _fadeOut = new Storyboard();
                _fadeOut.Children.Add(animation2);
                _fadeOut.Completed += OnFadeOutCompleted;

                // Each storyboard is begun and stopped at once, so construction ends with neither
                // fade applied and both animation targets cleared by the Stop helpers; the first
                // real fade is chosen by OnChanged.
                BeginFadeOut(element);
                StopFadeOut();

                BeginFadeIn(element);
                StopFadeIn();
            }

            #endregion Constructor

            #region Fields

            /// <summary>
            /// The same instance is the key in _groups; the behavior re-reads its target on each
            /// change and does nothing once the element is gone.
            /// </summary>
            private readonly WeakReference<FrameworkElement> _weakReference;

            /// <summary>
            /// Name of the group whose members OnChanged compares this element against.
            /// </summary>
            private readonly string _group;

            /// <summary>
            /// Each storyboard holds a single DoubleAnimation, which SetFirstAnimationTarget aims
            /// at the element while a fade runs and at null otherwise.
            /// </summary>
            private readonly Storyboard _fadeOut;

            private readonly Storyboard _fadeIn;

            /// <summary>
            /// Private mirrors of the element's values, filled by the constructor's bindings; the
            /// false defaults apply until a binding delivers a value.
            /// </summary>
            private static readonly DependencyProperty IsMouseOverProperty = DependencyProperty.Register("IsMouseOver", typeof(bool), typeof(Behavior), new PropertyMetadata(false));

            private static readonly DependencyProperty IsShowingGuidesProperty = DependencyProperty.Register("IsShowingGuides", typeof(bool), typeof(Behavior), new PropertyMetadata(false));

            private static readonly DependencyProperty IsFocusProperty = DependencyProperty.Register("IsFocus", typeof(bool), typeof(Behavior), new PropertyMetadata(false));

            /// <summary>
            /// Shared by all behaviors of all groups; handlers are added in the constructor and
            /// removed in Dispose.
            /// </summary>
            private static event EventHandler Changed;

            #endregion Fields

            #region Methods

            /// <summary>
            /// Clears the bindings and the static subscription, and stops the fade-out storyboard
            /// so the element does not keep its faded value.
            /// </summary>
            public void Dispose()
            {
                StopFadeOut();
                BindingOperations.ClearAllBindings(this);
                Changed -= OnChanged;
                _fadeIn.Completed -= OnFadeInCompleted;
                _fadeOut.Completed -= OnFadeOutCompleted;
            }

            /// <summary>
            /// Raises the shared event when any of the three mirrored values changes; the sender is
            /// null because each handler only looks at its own element.
            /// </summary>
            protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
            {
                if (e.Property == IsMouseOverProperty || e.Property == IsShowingGuidesProperty || e.Property == IsFocusProperty)
                {
                    Changed?.Invoke(null, EventArgs.Empty);
                }

                base.OnPropertyChanged(e);
            }

            /// <summary>
            /// Decides whether this element should be at full value or faded, then runs the
            /// matching fade: the element fades only when some other member holds focus and its own
            /// side does not. Example with members A and B, default flags, mouse over B: for A
            /// another member is hovered and A is not, so A fades to 0.05; for B no other member is
            /// hovered, so B fades in to 1.
            /// </summary>
            private void OnChanged(object sender, EventArgs e)
            {
                _weakReference.TryGetTarget(out var element);

                if (element == null)
                {
                    return;
                }

                UIElement fadeParent = GetFadeParent(element);
                bool mouseHoverOrFocusedInGroup;
                bool narrow;
                DependencyProperty opacityDependencyProperty = GetOpacityDependencyProperty(element);

                // Snapshot of this group's live members and their behaviors; collected elements
                // are skipped here, not removed.
                var collectGroupObjects = new Dictionary<FrameworkElement, Behavior>();

                // The group is read by indexer; it exists while this behavior is registered in it.
                foreach (var weakReferenceGroup in _groups[_group].Keys)
                {
                    weakReferenceGroup.TryGetTarget(out var elementInCollection);

                    if (elementInCollection == null)
                    {
                        // Element may be garbage collected
                        continue;
                    }

                    collectGroupObjects.Add(elementInCollection, _groups[_group][weakReferenceGroup]);
                }

                // An element without a fade parent decides for its whole family: itself plus every
                // member whose fade parent is this element.
                if (fadeParent == null)
                {
                    IEnumerable<FrameworkElement> elementAndChildren = collectGroupObjects.Keys.Where(c => c == element || GetFadeParent(c) == element);

                    // True when a member outside the family is hovered, with hover counting as
                    // focus for that member, or has IsGroupFocus set.
                    mouseHoverOrFocusedInGroup = collectGroupObjects.Keys.Where(c => !elementAndChildren.Contains(c)).Any(c =>
                                                                               c.IsMouseOver && GetIsGroupFocusWhenMouseOver(c) || GetIsGroupFocus(c));

                    // Because && binds tighter than ||, narrow is true when the family is hovered
                    // and hover counts for this element, or no outside member holds focus, or
                    // fading on others' focus is off, or the group behavior is disabled.
                    narrow = elementAndChildren.Any(c => c.IsMouseOver) && GetIsGroupFocusWhenMouseOver(element) || GetIsGroupFocus(element) && !mouseHoverOrFocusedInGroup
                                                                                                              || !GetFadeOutWhenOtherFocused(element) || !mouseHoverOrFocusedInGroup
                                                                                                              || !GetIsFadeGroupEnabled(element);
                }
                else
                {
                    // A child defers to its parent: only the element and the parent are excluded,
                    // so other children of the same parent still count as outside focus.
                    mouseHoverOrFocusedInGroup = collectGroupObjects.Keys.Any(c => c != element && c != fadeParent && (c.IsMouseOver && GetIsGroupFocusWhenMouseOver(c) || GetIsGroupFocus(c)));

                    // Same rule as the branch above, but hovering either the element or the parent
                    // counts, and every flag is read from the parent.
                    narrow = (element.IsMouseOver || fadeParent.IsMouseOver) && GetIsGroupFocusWhenMouseOver(fadeParent) || GetIsGroupFocus(fadeParent) && !mouseHoverOrFocusedInGroup
                                                                             || !GetFadeOutWhenOtherFocused(fadeParent) || !mouseHoverOrFocusedInGroup
                                                                             || !GetIsFadeGroupEnabled(fadeParent);
                }

                // True means full value; the running fade-out is stopped before the fade-in starts
                // so only one storyboard drives the property.
                if (narrow)
                {
                    StopFadeOut();
                    if (GetFadeInDuration(element).TimeSpan == TimeSpan.Zero)
                    {
                        element?.SetValue(opacityDependencyProperty, 1.0);
                    }
                    else
                    {
                        BeginFadeIn(element);
                    }
                }
                else
                {
                    // Stopping the fade-in first leaves the fade-out as the only storyboard acting
                    // on the property.
                    StopFadeIn();
                    // A zero fade-out duration skips animation and sets the value directly.
                    if (GetFadeOutDuration(element).TimeSpan == TimeSpan.Zero)
                    {
                        element?.SetValue(opacityDependencyProperty, GetFadedOpacity(element));
                    }
                    else
                    {
                        BeginFadeOut(element);
                    }
                }
            }

            /// <summary>
            /// Aims the animation at the element before Begin, because the storyboard is started
            /// without a containing object and takes its target from the animation.
            /// </summary>
            private void BeginFadeIn(FrameworkElement element)
            {
                SetFirstAnimationTarget(_fadeIn, element);
                _fadeIn.Begin();
            }

            private void BeginFadeOut(FrameworkElement element)
            {
                SetFirstAnimationTarget(_fadeOut, element);
                _fadeOut.Begin();
            }

            /// <summary>
            /// Stops the storyboard and clears the target, so an idle storyboard does not point at
            /// the element through its animation.
            /// </summary>
            private void StopFadeIn()
            {
                _fadeIn.Stop();
                SetFirstAnimationTarget(_fadeIn, null);
            }

            private void StopFadeOut()
            {
                _fadeOut.Stop();
                SetFirstAnimationTarget(_fadeOut, null);
            }

            /// <summary>
            /// When a fade finishes, its target is cleared the same way as in the Stop helpers; the
            /// storyboard itself is not stopped here.
            /// </summary>
            private void OnFadeInCompleted(object sender, EventArgs e)
            {
                SetFirstAnimationTarget(_fadeIn, null);
            }

            private void OnFadeOutCompleted(object sender, EventArgs e)
            {
                SetFirstAnimationTarget(_fadeOut, null);
            }

            /// <summary>
            /// Only a first child that is a DoubleAnimation is touched; both storyboards are built
            /// with exactly one such child, and a null storyboard or other child type is ignored.
            /// </summary>
            private void SetFirstAnimationTarget(Storyboard storyboard, FrameworkElement element)
            {
                if (storyboard?.Children.FirstOrDefault() is DoubleAnimation doubleAnimation)
                {
                    Storyboard.SetTarget(doubleAnimation, element);
                }
            }

            #endregion Methods
        }
        #endregion RegionInnerClasses
    }
}
