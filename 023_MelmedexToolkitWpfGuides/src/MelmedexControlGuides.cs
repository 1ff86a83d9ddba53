/*
 * Attached properties and routed events that let an element marked as a presenter show guided-help
 * overlays for a topic over its descendants. Setting ActiveTopic on the presenter flows down by
 * inheritance. Each descendant whose ControlKey matches one of the topic's guides raises the
 * private DisplayGuide event, which bubbles to the presenter and records the element in its
 * AnnotatedElements map. Each recording, and the presenter's own topic change, marks the adorner
 * dirty. A single render-priority dispatcher callback then rebuilds the navigator and either the
 * presenter's Overlay or an adorner, or clears them when nothing is left to show. Mouse, keyboard
 * and property-updater helpers are kept in an element's Resources while their flags are set, and a
 * full RefreshGuides re-runs the cycle by passing the active topic through a placeholder value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides.Behaviors;
using Melmedex.Toolkit.Wpf.Guides.Overlay;
using Melmedex.Toolkit.Wpf.Guides.Xml;
using System.Windows.Threading;

namespace Melmedex.Toolkit.Wpf.Guides
{
    public static class MelmedexControlGuides
    {
        public static readonly DependencyProperty OverlayResourcesProperty =
            DependencyProperty.RegisterAttached("OverlayResources", typeof(ResourceDictionary), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Set only around the placeholder step of a full refresh. While it is true on the
        /// presenter, that presenter's ActiveTopic change callback and its IsShowingGuides update
        /// are skipped. It does not inherit, so descendants still react.
        /// </summary>
        private static readonly DependencyProperty IsRefreshingProperty =
            DependencyProperty.RegisterAttached("IsRefreshing", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false));

        /// <summary>
        /// Coalesces adorner rebuilds. Its change callback queues RefreshAdorner only when the
        /// value goes from false to true, so repeated UpdateAdorner calls before the render pass
        /// produce one rebuild. RefreshAdorner sets it back to false afterwards.
        /// </summary>
        private static readonly DependencyProperty IsAdornerDirtyProperty =
            DependencyProperty.RegisterAttached("IsAdornerDirty", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false, IsAdornerDirtyPropertyChanged));

        /// <summary>
        /// Direct routing: only handlers on the raising element run. Because IsShowingGuides
        /// inherits, every FrameworkElement whose inherited value changes raises its own copy.
        /// </summary>
        public static readonly RoutedEvent IsShowingGuidesChangedEvent =
            EventManager.RegisterRoutedEvent("IsShowingGuidesChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MelmedexControlGuides));

        /// <summary>
        /// Raised only by presenters, after their topic has changed and an adorner update has been
        /// requested.
        /// </summary>
        public static readonly RoutedEvent ActiveTopicChangedEvent =
            EventManager.RegisterRoutedEvent("ActiveTopicChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexControlGuides));

        /// <summary>
        /// Raised by a presenter right after ActiveTopicChanged, and only when the new topic is
        /// null.
        /// </summary>
        public static readonly RoutedEvent ActiveTopicClearedEvent =
            EventManager.RegisterRoutedEvent("ActiveTopicCleared", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexControlGuides));

        /// <summary>
        /// Raised by a non-full RefreshGuides; this class only raises it and leaves the response to
        /// listeners.
        /// </summary>
        public static readonly RoutedEvent RefreshGuidesEvent =
            EventManager.RegisterRoutedEvent("RefreshGuides", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexControlGuides));

        public static readonly RoutedCommand HyperlinkCommand = new RoutedCommand("GuidedHelpHyperlink", typeof(MelmedexControlGuides));

        public static readonly DependencyProperty ResourcesProperty =
            DependencyProperty.RegisterAttached("Resources", typeof(IMelmedexControlGuideResources), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Inherits. On a presenter, the change callback replaces the
        /// MelmedexControlGuidePropertyUpdater kept in its Resources.
        /// </summary>
        public static readonly DependencyProperty TopicPropertiesProperty =
            DependencyProperty.RegisterAttached("TopicProperties", typeof(IMelmedexControlGuideTopicProperties), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, PropertiesPropertyChanged));

        /// <summary>
        /// The default is one selector instance, created with the metadata and shared by every
        /// element that has no value of its own.
        /// </summary>
        public static readonly DependencyProperty TopicSelectorProperty =
            DependencyProperty.RegisterAttached("TopicSelector", typeof(IMelmedexControlGuideTopicSelector), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(new MelmedexControlGuideTopicSelector(), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Not inherited, because the key names the element itself; it is matched against guide and
        /// hint keys.
        /// </summary>
        public static readonly DependencyProperty ControlKeyProperty =
            DependencyProperty.RegisterAttached("ControlKey", typeof(string), typeof(MelmedexControlGuides), new PropertyMetadata(null));

        /// <summary>
        /// Loading happens in the change callback; setting it to null leaves Topics unchanged.
        /// </summary>
        public static readonly DependencyProperty TopicsUriProperty =
            DependencyProperty.RegisterAttached("TopicsUri", typeof(Uri), typeof(MelmedexControlGuides), new PropertyMetadata(null, TopicsUriPropertyChanged));

        /// <summary>
        /// Inherits, keyed by topic Id, so topics loaded on an outer element reach everything
        /// inside it.
        /// </summary>
        public static readonly DependencyProperty TopicsProperty =
            DependencyProperty.RegisterAttached("Topics", typeof(IDictionary<string, IMelmedexControlGuideTopic>), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsKeyboardListenerProperty =
            DependencyProperty.RegisterAttached("IsKeyboardListener", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false, IsKeyboardListenerPropertyChanged));

        /// <summary>
        /// Read-only and inherited. Only UpdateAdorner writes it, and only on presenters, so
        /// descendants see their presenter's state.
        /// </summary>
        private static readonly DependencyPropertyKey IsShowingGuidesPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsShowingGuides", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, IsShowingGuidesPropertyChanged));

        public static readonly DependencyProperty IsShowingGuidesProperty = IsShowingGuidesPropertyKey.DependencyProperty;

        /// <summary>
        /// Marks each element on the visual path from an annotated element up to, but not
        /// including, the presenter. RefreshGuides does nothing on elements where it is false.
        /// </summary>
        public static readonly DependencyPropertyKey IsShowingGuidesWithinPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsShowingGuidesWithin", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false));

        public static readonly DependencyProperty IsShowingGuidesWithinProperty = IsShowingGuidesWithinPropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsMouseListenerProperty =
            DependencyProperty.RegisterAttached("IsMouseListener", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false, IsMouseListenerPropertyChanged));

        /// <summary>
        /// The change callback subscribes or unsubscribes the element to DisplayGuide, which is
        /// what makes it collect annotations.
        /// </summary>
        public static readonly DependencyProperty IsPresenterProperty =
            DependencyProperty.RegisterAttached("IsPresenter", typeof(bool), typeof(MelmedexControlGuides), new PropertyMetadata(false, IsPresenterPropertyChanged));

        /// <summary>
        /// Each read opens a new stream over the embedded schema, which the caller must dispose.
        /// GetManifestResourceStream returns null if the resource name is not found.
        /// </summary>
        public static Stream TopicsSchema => Assembly.GetAssembly(typeof(MelmedexControlGuides))
            .GetManifestResourceStream("Melmedex.Toolkit.Wpf.Guides.Xml.XmlGuideTopics.xsd");

        /// <summary>
        /// Inherits and binds two-way by default. The change callback resets annotation state on
        /// presenters and raises DisplayGuide from keyed descendants.
        /// </summary>
        public static readonly DependencyProperty ActiveTopicProperty =
            DependencyProperty.RegisterAttached("ActiveTopic", typeof(IMelmedexControlGuideTopic), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ActiveTopicPropertyChanged));

        /// <summary>
        /// Per-presenter map from each displayed annotation to the elements it points at. It is
        /// replaced with a fresh dictionary each time the presenter's topic changes, then filled by
        /// DisplayGuide.
        /// </summary>
        private static readonly DependencyPropertyKey AnnotatedElementsPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("AnnotatedElements", typeof(Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>>), typeof(MelmedexControlGuides), new PropertyMetadata(null));

        private static readonly DependencyProperty AnnotatedElementsProperty = AnnotatedElementsPropertyKey.DependencyProperty;

        /// <summary>
        /// Private and bubbling: keyed descendants raise it, and presenters, through IsPresenter,
        /// handle it.
        /// </summary>
        private static readonly RoutedEvent DisplayGuideEvent =
            EventManager.RegisterRoutedEvent("DisplayGuide", RoutingStrategy.Bubble, typeof(MelmedexControlGuideDisplayEventHandler), typeof(MelmedexControlGuides));

        public static readonly RoutedEvent GuidesUpdatedEvent =
            EventManager.RegisterRoutedEvent("GuidesUpdated", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexControlGuides));

        /// <summary>
        /// Carries the new navigator, which is null after RefreshAdorner clears it.
        /// </summary>
        public static readonly RoutedEvent NavigatorUpdatedEvent =
            EventManager.RegisterRoutedEvent("NavigatorUpdated", RoutingStrategy.Bubble, typeof(MelmedexControlGuideNavigatorUpdatedEventHandler), typeof(MelmedexControlGuides));

        /// <summary>
        /// The path is opened from disk synchronously inside the change callback.
        /// </summary>
        public static readonly DependencyProperty TopicsFileProperty =
            DependencyProperty.RegisterAttached("TopicsFile", typeof(string), typeof(MelmedexControlGuides), new PropertyMetadata(null, TopicsFilePropertyChanged));

        /// <summary>
        /// Control keys from the element that chose the active topic up through its ancestors,
        /// innermost first. The default list is one shared instance; this class only ever assigns
        /// freshly created lists and never changes that default.
        /// </summary>
        private static readonly DependencyProperty ActiveKeysProperty =
            DependencyProperty.RegisterAttached("ActiveKeys", typeof(IEnumerable<string>), typeof(MelmedexControlGuides), new PropertyMetadata(new List<string>()));

        /// <summary>
        /// Holds the active topic only when it was set as a link. RefreshActiveTopic tries it
        /// before falling back to ActiveKeys.
        /// </summary>
        private static readonly DependencyProperty ActiveLinkProperty =
            DependencyProperty.RegisterAttached("ActiveLink", typeof(IMelmedexControlGuideTopic), typeof(MelmedexControlGuides), new PropertyMetadata(null));

        public static readonly DependencyProperty IsCloseButtonVisibleProperty =
            DependencyProperty.RegisterAttached("IsCloseButtonVisible", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ExitOnMaskClickedProperty =
            DependencyProperty.RegisterAttached("ExitOnMaskClicked", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ExitOnEscapePressedProperty =
            DependencyProperty.RegisterAttached("ExitOnEscapePressed", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Read by GetNextTopic. When false on a keyed element, that element makes GetNextTopic
        /// return the current topic's Id if no annotation gives a Next.
        /// </summary>
        public static readonly DependencyProperty ExitOnClickByDefaultProperty =
            DependencyProperty.RegisterAttached("ExitOnClickByDefault", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Read-only and inherited. The change callback hooks SizeChanged on presenters and raises
        /// NavigatorUpdated.
        /// </summary>
        private static readonly DependencyPropertyKey NavigatorPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("Navigator", typeof(Overlay.MelmedexControlGuideNavigator), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, NavigatorPropertyChanged));

        public static readonly DependencyProperty NavigatorProperty = NavigatorPropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsNavigatorVisibleProperty =
            DependencyProperty.RegisterAttached("IsNavigatorVisible", typeof(bool), typeof(MelmedexControlGuides), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Priority of the no-op that ShowAdorner waits on before building the overlay. With the
        /// default Background, pending work of higher priority, such as layout and rendering, is
        /// processed first.
        /// </summary>
        public static DispatcherPriority ShowAdornerWaitDispatcherPriority { get; set; } = DispatcherPriority.Background;

        /// <summary>
        /// Replaceable lookup of the FrameworkElement under the mouse inside reference; it returns
        /// null for a null reference.
        /// </summary>
        public static Func<FrameworkElement, FrameworkElement> HoveredElement { get; set; } = reference =>
        {
            if (reference == null) return null;

            FrameworkElement hit = null;
            // Takes the first result, which is the topmost hit, and stops the test there.
            HitTestResultCallback callback = r =>
            {
                hit = r?.VisualHit as FrameworkElement;
                return HitTestResultBehavior.Stop;
            };
            // Elements that are not Visible, and every visual that is not a FrameworkElement, are
            // skipped together with their whole subtree.
            HitTestFilterCallback filter = o =>
            {
                if (o is FrameworkElement e && e.Visibility == Visibility.Visible) return HitTestFilterBehavior.Continue;
                return HitTestFilterBehavior.ContinueSkipSelfAndChildren;
            };

            // The mouse position is taken relative to reference, so the point is already in
            // reference's coordinates.
            VisualTreeHelper.HitTest(reference, filter, callback, new PointHitTestParameters(Mouse.GetPosition(reference)));

            // If nothing passes the filter, falls back to whatever the mouse is directly over,
            // provided it is a FrameworkElement.
            return hit ?? Mouse.DirectlyOver as FrameworkElement;
        };



        /// <summary>
        /// This and the Add/Remove pairs below follow the attached-event pattern. Objects that are
        /// not UIElements are ignored without error.
        /// </summary>
        public static void AddActiveTopicClearedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(ActiveTopicClearedEvent, handler);
            }
        }

        public static void RemoveActiveTopicClearedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(ActiveTopicClearedEvent, handler);
            }
        }

        public static void AddIsShowingGuidesChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(IsShowingGuidesChangedEvent, handler);
            }
        }

        public static void RemoveIsShowingGuidesChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(IsShowingGuidesChangedEvent, handler);
            }
        }

        public static void AddActiveTopicChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(ActiveTopicChangedEvent, handler);
            }
        }

        public static void RemoveActiveTopicChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(ActiveTopicChangedEvent, handler);
            }
        }

        public static void AddGuidesUpdatedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(GuidesUpdatedEvent, handler);
            }
        }

        public static void RemoveGuidesUpdatedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(GuidesUpdatedEvent, handler);
            }
        }

        public static void AddNavigatorUpdatedHandler(DependencyObject d, MelmedexControlGuideNavigatorUpdatedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(NavigatorUpdatedEvent, handler);
            }
        }

        public static void RemoveNavigatorUpdatedHandler(DependencyObject d, MelmedexControlGuideNavigatorUpdatedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(NavigatorUpdatedEvent, handler);
            }
        }

        public static void AddRefreshGuidesHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.AddHandler(RefreshGuidesEvent, handler);
            }
        }

        public static void RemoveRefreshGuidesHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement element)
            {
                element.RemoveHandler(RefreshGuidesEvent, handler);
            }
        }

        public static ResourceDictionary GetOverlayResources(DependencyObject obj)
        {
            return (ResourceDictionary)obj.GetValue(OverlayResourcesProperty);
        }

        public static void SetOverlayResources(DependencyObject obj, ResourceDictionary value)
        {
            obj.SetValue(OverlayResourcesProperty, value);
        }

        public static MelmedexControlGuideNavigator GetNavigator(DependencyObject obj)
        {
            return (MelmedexControlGuideNavigator)obj.GetValue(NavigatorProperty);
        }

        /// <summary>
        /// Private, so outside code can read the navigator but only ShowAdorner and RefreshAdorner
        /// assign it.
        /// </summary>
        private static void SetNavigator(DependencyObject obj, MelmedexControlGuideNavigator value)
        {
            obj.SetValue(NavigatorPropertyKey, value);
        }

        public static bool GetIsNavigatorVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNavigatorVisibleProperty);
        }

        public static void SetIsNavigatorVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNavigatorVisibleProperty, value);
        }

        private static bool GetIsAdornerDirty(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAdornerDirtyProperty);
        }

        private static void SetIsAdornerDirty(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAdornerDirtyProperty, value);
        }

        /// <summary>
        /// There is no public setter; only SetActiveTopicForElement writes this value.
        /// </summary>
        public static IMelmedexControlGuideTopic GetActiveLink(DependencyObject obj)
        {
            return (IMelmedexControlGuideTopic)obj.GetValue(ActiveLinkProperty);
        }

        public static bool GetExitOnClickByDefault(DependencyObject obj)
        {
            return (bool)obj.GetValue(ExitOnClickByDefaultProperty);
        }

        public static void SetExitOnClickByDefault(DependencyObject obj, bool value)
        {
            obj.SetValue(ExitOnClickByDefaultProperty, value);
        }

        public static bool GetExitOnMaskClicked(DependencyObject obj)
        {
            return (bool)obj.GetValue(ExitOnMaskClickedProperty);
        }

        public static void SetExitOnMaskClicked(DependencyObject obj, bool value)
        {
            obj.SetValue(ExitOnMaskClickedProperty, value);
        }

        public static bool GetExitOnEscapePressed(DependencyObject obj)
        {
            return (bool)obj.GetValue(ExitOnEscapePressedProperty);
        }

        public static void SetExitOnEscapePressed(DependencyObject obj, bool value)
        {
            obj.SetValue(ExitOnEscapePressedProperty, value);
        }

        public static bool GetIsCloseButtonVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCloseButtonVisibleProperty);
        }

        public static void SetIsCloseButtonVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCloseButtonVisibleProperty, value);
        }

        public static IEnumerable<string> GetActiveKeys(DependencyObject obj)
        {
            return (IEnumerable<string>)obj.GetValue(ActiveKeysProperty);
        }

        private static void SetActiveKeys(DependencyObject obj, IEnumerable<string> value)
        {
            obj.SetValue(ActiveKeysProperty, value);
        }

        public static bool GetIsShowingGuidesWithin(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsShowingGuidesWithinProperty);
        }

        public static IMelmedexControlGuideResources GetResources(DependencyObject obj)
        {
            return (IMelmedexControlGuideResources)obj.GetValue(ResourcesProperty);
        }

        public static void SetResources(DependencyObject obj, IMelmedexControlGuideResources value)
        {
            obj.SetValue(ResourcesProperty, value);
        }

        public static IMelmedexControlGuideTopicProperties GetTopicProperties(DependencyObject obj)
        {
            return (IMelmedexControlGuideTopicProperties)obj.GetValue(TopicPropertiesProperty);
        }

        public static void SetTopicProperties(DependencyObject obj, IMelmedexControlGuideTopicProperties value)
        {
            obj.SetValue(TopicPropertiesProperty, value);
        }

        public static IMelmedexControlGuideTopicSelector GetTopicSelector(DependencyObject obj)
        {
            return (IMelmedexControlGuideTopicSelector)obj.GetValue(TopicSelectorProperty);
        }

        public static void SetTopicSelector(DependencyObject obj, IMelmedexControlGuideTopicSelector value)
        {
            obj.SetValue(TopicSelectorProperty, value);
        }

        public static string GetTopicsFile(DependencyObject obj)
        {
            return (string)obj.GetValue(TopicsFileProperty);
        }

        public static void SetTopicsFile(DependencyObject obj, string value)
        {
            obj.SetValue(TopicsFileProperty, value);
        }

        public static bool GetIsPresenter(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPresenterProperty);
        }

        public static void SetIsPresenter(DependencyObject obj, bool value)
        {
            obj.SetValue(IsPresenterProperty, value);
        }

        public static Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> GetAnnotatedElements(DependencyObject obj)
        {
            return (Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>>)obj.GetValue(AnnotatedElementsProperty);
        }

        private static void SetAnnotatedElements(DependencyObject obj, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> value)
        {
            obj.SetValue(AnnotatedElementsPropertyKey, value);
        }

        public static IMelmedexControlGuideTopic GetActiveTopic(DependencyObject obj)
        {
            return (IMelmedexControlGuideTopic)obj.GetValue(ActiveTopicProperty);
        }

        /// <summary>
        /// The object acts as its own invoker, so ActiveKeys are gathered from obj and its
        /// ancestors.
        /// </summary>
        public static void SetActiveTopic(DependencyObject obj, IMelmedexControlGuideTopic value)
        {
            SetActiveTopicForElement(obj, value, obj);
        }

        public static void SetActiveTopicForElement(DependencyObject obj, IMelmedexControlGuideTopic value, DependencyObject invoker)
        {
            SetActiveTopicForElement(obj, value, invoker, false);
        }

        /// <summary>
        /// Sets the topic and link, then records the control keys of invoker and its ancestors.
        /// RefreshActiveTopic later uses those keys to find an element to derive the topic from
        /// again.
        /// </summary>
        public static void SetActiveTopicForElement(DependencyObject obj, IMelmedexControlGuideTopic value, DependencyObject invoker, bool isLink)
        {
            obj.SetValue(ActiveTopicProperty, value);
            // ActiveLink is cleared on every call that is not a link, so a link lasts only until
            // the next ordinary selection.
            obj.SetValue(ActiveLinkProperty, isLink ? value : null);

            // A null invoker, as passed by ClearActiveTopic, leaves no keys.
            if (invoker == null)
            {
                SetActiveKeys(obj, new List<string>());
                return;
            }

            var keys = new List<string>();
            // An invoker that is not a FrameworkElement starts the walk from the FrameworkElement
            // that FindParent returns for it.
            var element = (invoker as FrameworkElement) ?? invoker.FindParent<FrameworkElement>();
            // Keys are collected innermost first and without duplicates. For example, a button
            // keyed Save inside a panel keyed Toolbar inside a window keyed Main gives [Save,
            // Toolbar, Main].
            while (element != null)
            {
                var key = MelmedexControlGuides.GetControlKey(element);
                if (!string.IsNullOrEmpty(key) && !keys.Contains(key))
                {
                    keys.Add(key);
                }

                // The logical parent is used when it is a FrameworkElement; otherwise FindParent
                // continues the climb.
                element = (element.Parent as FrameworkElement) ?? element.FindParent<FrameworkElement>();
            }

            // Keys are kept only for a non-null topic, so clearing the topic also clears them.
            if (value != null)
            {
                SetActiveKeys(obj, keys);
            }
            else
            {
                SetActiveKeys(obj, new List<string>());
            }
        }

        /// <summary>
        /// A null element clears the topic. Otherwise the presenter's inherited selector picks a
        /// topic for element using the presenter's properties, and element becomes the invoker
        /// whose keys are recorded.
        /// </summary>
        public static void SetActiveTopicFromElement(DependencyObject presenter, DependencyObject element)
        {
            if (element == null)
            {
                ClearActiveTopic(presenter);
                return;
            }

            var properties = GetTopicProperties(presenter);
            var selector = GetTopicSelector(presenter);
            var topic = selector.GetTopic(element, properties);
            SetActiveTopicForElement(presenter, topic, element);
        }

        /// <summary>
        /// Checks a topic's conditions against the presenter's current properties. For a condition
        /// Role = Admin, properties {Role: User} give false, while {Role: Admin} or an empty set
        /// give true.
        /// </summary>
        public static bool MeetsConditions(DependencyObject presenter, IMelmedexControlGuideTopic topic)
        {
            // Without TopicProperties the dictionary is empty, so every condition passes.
            var properties = GetTopicProperties(presenter)?.GetProperties() ?? new Dictionary<string, string>();
            if (topic.Conditions != null)
            {
                foreach (var condition in topic.Conditions)
                {
                    // A condition fails only when its property is present with a different value;
                    // an absent property never fails it.
                    if (properties.ContainsKey(condition.Property)
                        && properties[condition.Property] != condition.IsEqualTo)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Re-derives the active topic after properties or the tree change. It first retries the
        /// active link, and otherwise falls back to the recorded keys, stopping at the first key
        /// whose element is still found.
        /// </summary>
        public static void RefreshActiveTopic(DependencyObject presenter, bool updateAdornerAfterActiveTopicUpdate = false)
        {
            var link = GetActiveLink(presenter);
            if (link != null && MeetsConditions(presenter, link))
            {
                // Setting the same topic again would raise no change, so the placeholder goes in
                // first to force the change callback to run again.
                if (link == GetActiveTopic(presenter))
                {
                    presenter.SetValue(ActiveTopicProperty, XmlGuideTopic.Empty);
                }

                presenter.SetValue(ActiveTopicProperty, link);
                // If the link still produces guides, it stands. If not, the code falls through and
                // rebuilds from the recorded keys.
                if (GetIsShowingGuides(presenter))
                {
                    return;
                }
            }

            // Keys run innermost first, so the closest keyed element that still exists decides the
            // topic. If none is found, the topic is left as it is.
            var keys = GetActiveKeys(presenter);
            foreach (var key in keys)
            {
                // The presenter's own key matches the presenter itself; any other key is looked up
                // among its descendants.
                var searchElement = GetControlKey(presenter) == key
                    ? presenter
                    : presenter.FindChild<FrameworkElement>(c => GetControlKey(c) == key);

                if (searchElement != null)
                {
                    SetActiveTopicFromElement(presenter, searchElement);
                    // Optional because the topic change already requests an adorner update on
                    // presenters. This forces one more after the topic is set.
                    if (updateAdornerAfterActiveTopicUpdate)
                    {
                        UpdateAdorner(presenter);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Passes a null topic and a null invoker, so ActiveLink and ActiveKeys are emptied too,
        /// and presenters raise ActiveTopicCleared.
        /// </summary>
        public static void ClearActiveTopic(DependencyObject presenter)
        {
            SetActiveTopicForElement(presenter, null, null);
        }

        public static bool GetIsShowingGuides(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsShowingGuidesProperty);
        }

        private static void SetIsShowingGuides(DependencyObject obj, bool value)
        {
            obj.SetValue(IsShowingGuidesPropertyKey, value);
        }

        public static bool GetIsMouseListener(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseListenerProperty);
        }

        public static void SetIsMouseListener(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseListenerProperty, value);
        }

        public static bool GetIsKeyboardListener(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsKeyboardListenerProperty);
        }

        public static void SetIsKeyboardListener(DependencyObject obj, bool value)
        {
            obj.SetValue(IsKeyboardListenerProperty, value);
        }

        private static bool GetIsRefreshing(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRefreshingProperty);
        }

        private static void SetIsRefreshing(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRefreshingProperty, value);
        }

        /// <summary>
        /// Fixed keys under which the mouse and keyboard behaviors are stored in an element's own
        /// Resources.
        /// </summary>
        private const string MelmedexControlGuideMouseBehaviorResourceKey = "MelmedexControlGuideMouseBehaviorResourceKey";
        private const string MelmedexControlGuideKeyboardBehaviorResourceKey = "MelmedexControlGuideKeyboardBehaviorResourceKey";

        public static IDictionary<string, IMelmedexControlGuideTopic> GetTopics(DependencyObject obj)
        {
            return (IDictionary<string, IMelmedexControlGuideTopic>)obj.GetValue(TopicsProperty);
        }

        public static void SetTopics(DependencyObject obj, IDictionary<string, IMelmedexControlGuideTopic> value)
        {
            obj.SetValue(TopicsProperty, value);
        }

        public static Uri GetTopicsUri(DependencyObject obj)
        {
            return (Uri)obj.GetValue(TopicsUriProperty);
        }

        public static void SetTopicsUri(DependencyObject obj, Uri value)
        {
            obj.SetValue(TopicsUriProperty, value);
        }

        public static string GetControlKey(DependencyObject obj)
        {
            return (string)obj.GetValue(ControlKeyProperty);
        }

        public static void SetControlKey(DependencyObject obj, string value)
        {
            obj.SetValue(ControlKeyProperty, value);
        }

        /// <summary>
        /// Groups every guide and every hint of the topic by Key, with guides first. For guides A
        /// and B where A has a hint keyed B, the result is {A: [guide A], B: [guide B, hint B]}.
        /// </summary>
        public static Dictionary<string, IEnumerable<IMelmedexControlGuideAnnotationBase>> GetAnnotations(IMelmedexControlGuideTopic topic)
        {
            var annotations = topic.Guides.SelectMany(a => a.Hints).AsEnumerable();
            return topic.Guides.Concat(annotations).GroupBy(g => g.Key).ToDictionary(g => g.Key, g => g.Select(i => i));
        }

        /// <summary>
        /// Walks up the visual tree from element to the first keyed element that has annotations in
        /// the topic and decides the next topic there. The element where the decision was made is
        /// returned through invoker.
        /// </summary>
        public static string GetNextTopic(FrameworkElement element, IMelmedexControlGuideTopic topic, out FrameworkElement invoker)
        {
            var annotations = GetAnnotations(topic);

            FrameworkElement current = element;
            do
            {
                invoker = current;
                var key = MelmedexControlGuides.GetControlKey(current);
                if (!string.IsNullOrEmpty(key) && annotations.ContainsKey(key))
                {
                    // True when any annotation for this key explicitly sets ExitsHelp to false, or
                    // when the current element has ExitOnClickByDefault false.
                    var exits = annotations[key].Any(
                        a => (a.ExitsHelp.HasValue && !a.ExitsHelp.Value) || !MelmedexControlGuides.GetExitOnClickByDefault(current));

                    // The first annotation with a non-empty Next wins, in GetAnnotations order,
                    // which puts guides before hints.
                    var next = annotations[key].FirstOrDefault(a => !string.IsNullOrEmpty(a.Next))?.Next;
                    if (!string.IsNullOrEmpty(next))
                    {
                        return next;
                    }

                    // If there is no Next and the flag above is set, the active topic's own Id is
                    // returned. Otherwise the search continues with the visual parent.
                    if (exits)
                    {
                        return topic.Id;
                    }
                }

                // The walk ends at the visual root or at a parent that is not a FrameworkElement.
                current = VisualTreeHelper.GetParent(current) as FrameworkElement;
            } while (current != null);

            // No element decided, so the result is null and invoker is null as well.
            invoker = null;
            return null;
        }

        /// <summary>
        /// The behavior lives in the element's own Resources, which keeps it referenced while the
        /// element lives and lets the false case find and dispose it. The Contains checks mean
        /// repeated sets of the same value create or dispose nothing extra.
        /// </summary>
        private static void IsMouseListenerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if (GetIsMouseListener(d) && !element.Resources.Contains(MelmedexControlGuideMouseBehaviorResourceKey))
                {
                    element.Resources[MelmedexControlGuideMouseBehaviorResourceKey] = new MelmedexControlGuideMouseBehavior(element);
                }
                else if (!GetIsMouseListener(d) && element.Resources.Contains(MelmedexControlGuideMouseBehaviorResourceKey))
                {
                    (element.Resources[MelmedexControlGuideMouseBehaviorResourceKey] as MelmedexControlGuideMouseBehavior)?.Dispose();
                    element.Resources.Remove(MelmedexControlGuideMouseBehaviorResourceKey);
                }
            }
        }

        /// <summary>
        /// Runs whenever the inherited Navigator changes on an element. Presenters follow their
        /// size through this callback, and every element reports the new navigator.
        /// </summary>
        private static void NavigatorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if (GetIsPresenter(element))
                {
                    // The handler is detached when a navigator is replaced or removed, and
                    // attached when a new one arrives. Both use the same static method, so the
                    // removal matches the earlier addition.
                    if (e.OldValue is MelmedexControlGuideNavigator)
                    {
                        element.RemoveHandler(FrameworkElement.SizeChangedEvent, new SizeChangedEventHandler(NavigatorSizeChanged));
                    }

                    if (e.NewValue is MelmedexControlGuideNavigator)
                    {
                        element.AddHandler(FrameworkElement.SizeChangedEvent, new SizeChangedEventHandler(NavigatorSizeChanged));
                    }
                }

                // Because Navigator inherits, each FrameworkElement under the presenter that
                // receives the new value also raises NavigatorUpdated.
                var navigator = e.NewValue as MelmedexControlGuideNavigator;
                element.RaiseEvent(new MelmedexControlGuideNavigatorUpdatedEventArgs(NavigatorUpdatedEvent, navigator));
            }
        }

        private static void NavigatorSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only acts when the sender has a navigator, and then forces a full re-render of its
            // presenter.
            if (sender is FrameworkElement element && GetNavigator(element) is MelmedexControlGuideNavigator navigator)
            {
                RefreshGuides(navigator.Presenter, true, true);
            }
        }

        private static void IsKeyboardListenerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if (GetIsKeyboardListener(d) && !element.Resources.Contains(MelmedexControlGuideKeyboardBehaviorResourceKey))
                {
                    element.Resources[MelmedexControlGuideKeyboardBehaviorResourceKey] = new MelmedexControlGuideKeyboardBehavior(element);
                }
                else if (!GetIsKeyboardListener(d) && element.Resources.Contains(MelmedexControlGuideKeyboardBehaviorResourceKey))
                {
                    (element.Resources[MelmedexControlGuideKeyboardBehaviorResourceKey] as MelmedexControlGuideKeyboardBehavior)?.Dispose();
                    element.Resources.Remove(MelmedexControlGuideKeyboardBehaviorResourceKey);
                }
            }
        }

        /// <summary>
        /// Reads the file synchronously. A missing file throws from the callback, and topics with
        /// duplicate Ids make ToDictionary throw. A null or empty path leaves Topics as it was.
        /// </summary>
        private static void TopicsFilePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is string filePath && !string.IsNullOrEmpty(filePath))
            {
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var serializer = new XmlGuideSerializer();
                    var topics = serializer.Deserialize(stream);

                    SetTopics(d, topics.ToDictionary(t => t.Id, t => t));
                }
            }
        }

        /// <summary>
        /// Same as the file loader, but reads an application resource, such as a pack URI; the
        /// stream is disposed after deserializing.
        /// </summary>
        private static void TopicsUriPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is Uri uri)
            {
                using (var stream = Application.GetResourceStream(uri).Stream)
                {
                    var serializer = new XmlGuideSerializer();
                    var topics = serializer.Deserialize(stream);

                    SetTopics(d, topics.ToDictionary(t => t.Id, t => t));
                }
            }
        }

        /// <summary>
        /// IsShowingGuides inherits, so this runs on every FrameworkElement in the presenter's
        /// subtree. Turning it off clears each element's IsShowingGuidesWithin, undoing the marks
        /// that DisplayGuide set.
        /// </summary>
        private static void IsShowingGuidesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if (!GetIsShowingGuides(element))
                {
                    element.SetValue(IsShowingGuidesWithinPropertyKey, false);
                }
                element.RaiseEvent(new RoutedEventArgs(IsShowingGuidesChangedEvent));
            }
        }

        /// <summary>
        /// Runs only on an actual change of value, so while the flag stays true no further refresh
        /// is queued. Render priority lets the DisplayGuide events from a single topic change all
        /// land before the rebuild.
        /// </summary>
        private static void IsAdornerDirtyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (GetIsAdornerDirty(d))
            {
                d.Dispatcher.BeginInvoke(new Action<DependencyObject>(RefreshAdorner), DispatcherPriority.Render, d);
            }
        }

        /// <summary>
        /// Presenter handler for DisplayGuide. It records the raising element under each of its
        /// annotations, requests an adorner update, and marks the path from the element up to the
        /// presenter as showing guides.
        /// </summary>
        private static void DisplayGuide(object d, MelmedexControlGuideDisplayEventArgs e)
        {
            if (d is FrameworkElement presenter)
            {
                var properties = GetTopicProperties(presenter);
                var annotatedElements = GetAnnotatedElements(presenter);
                foreach (var annotation in e.Annotations)
                {
                    // The annotation is registered even when GetValidConditionsCount is negative
                    // and the element is left out, which leaves an empty list. UpdateAdorner still
                    // counts such an entry.
                    if (!annotatedElements.ContainsKey(annotation))
                    {
                        annotatedElements[annotation] = new List<FrameworkElement>();
                    }

                    if (annotation.GetValidConditionsCount(properties) >= 0)
                    {
                        annotatedElements[annotation].Add(e.Element);
                    }
                }

                // Called before the marking below, so on the first annotation IsShowingGuides is
                // already true when checked, unless the presenter is refreshing.
                UpdateAdorner(presenter);

                var source = e.OriginalSource as FrameworkElement;

                if (source != null && GetIsShowingGuides(presenter))
                {
                    FrameworkElement current = source;
                    do
                    {
                        // The presenter itself and everything above it stay unmarked. If a parent
                        // is not a FrameworkElement, the walk stops there.
                        if (current == presenter)
                            break;
                        current.SetValue(IsShowingGuidesWithinPropertyKey, true);
                        current = VisualTreeHelper.GetParent(current) as FrameworkElement;
                    } while (current != null);
                }

            }
        }

        private static void ActiveTopicPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnActiveTopicPropertyChanged(d);
        }

        /// <summary>
        /// Shared by presenters and descendants. Presenters reset their map and request an adorner
        /// update, while keyed descendants announce themselves through DisplayGuide.
        /// </summary>
        private static void OnActiveTopicPropertyChanged(DependencyObject d)
        {
            var key = GetControlKey(d);
            var value = GetActiveTopic(d);
            var isElementKeyed = !string.IsNullOrEmpty(key);
            var isPresenter = GetIsPresenter(d);

            // During a full refresh's placeholder step, nothing here runs for the presenter.
            if (d is FrameworkElement element && !GetIsRefreshing(element))
            {
                if (isPresenter)
                {
                    // The presenter starts a fresh map, which descendants that receive the
                    // inherited topic fill through DisplayGuide.
                    SetAnnotatedElements(d, new Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>>());
                }

                // With a null key this would match guides whose Key is null, which is why
                // isElementKeyed is also checked below.
                var annotations = value?.Guides?.Where(a => a.Key == key);
                // Presenters never raise DisplayGuide for themselves, so guides keyed to a
                // presenter are not shown through this path.
                if (!isPresenter && isElementKeyed && annotations != null && annotations.Any())
                {
                    element.RaiseEvent(new MelmedexControlGuideDisplayEventArgs(DisplayGuideEvent, annotations, element));
                }

                if (isPresenter)
                {
                    UpdateAdorner(d);
                    element.RaiseEvent(new RoutedEventArgs(ActiveTopicChangedEvent));
                    if (value == null)
                    {
                        element.RaiseEvent(new RoutedEventArgs(ActiveTopicClearedEvent));
                    }
                }
            }
        }

        /// <summary>
        /// Only presenters act. Guides count as showing when the topic has captions or the map has
        /// any entry.
        /// </summary>
        private static void UpdateAdorner(DependencyObject d)
        {
            if (GetIsPresenter(d) && d is FrameworkElement element)
            {
                var caption = GetActiveTopic(element)?.Captions;
                var annotations = GetAnnotatedElements(element);
                // Any entry counts, including annotations whose element list is empty.
                var isShowingGuides = caption != null || (annotations != null && annotations.Any());

                // Always marks the adorner dirty; the rebuild itself happens later in
                // RefreshAdorner at render priority.
                SetIsAdornerDirty(d, true);

                if (!GetIsRefreshing(element))
                {
                    SetIsShowingGuides(element, isShowingGuides);
                }
            }
        }

        /// <summary>
        /// Dispatcher callback that does the actual rebuild: it either shows the overlay or
        /// adorner, or removes the navigator and adorners. It then clears the dirty flag and raises
        /// GuidesUpdated.
        /// </summary>
        private static void RefreshAdorner(DependencyObject d)
        {
            if (GetIsAdornerDirty(d))
            {
                if (d is FrameworkElement element)
                {
                    // The presenter's old overlay is dropped before deciding, so every rebuild on
                    // a presenter ends with a new overlay or none.
                    if (element is MelmedexControlGuidePresenter presenter)
                    {
                        presenter.Overlay = null;
                    }

                    var annotations = GetAnnotatedElements(element);
                    var caption = GetActiveTopic(element)?.Captions;

                    if (caption != null || (annotations != null && annotations.Any()))
                    {
                        ShowAdorner(element, caption, annotations);
                    }
                    else
                    {
                        // Nothing to show, so the navigator and the element's adorners are
                        // removed.
                        SetNavigator(element, null);
                        element.ClearAdorners();
                    }

                    SetIsAdornerDirty(d, false);
                    element.RaiseEvent(new RoutedEventArgs(GuidesUpdatedEvent));
                }
            }

            // Runs on every call, including when nothing was dirty, so commands re-query
            // CanExecute after guides change.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Builds a new navigator, then either gives a presenter a new overlay or creates or
        /// updates the guide adorner on any other element.
        /// </summary>
        private static void ShowAdorner(FrameworkElement element, IEnumerable<IMelmedexControlGuideCaption> caption, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> annotations)
        {
            var navigatorDesign = GetActiveTopic(element)?.Navigator;
            var resources = GetResources(element);
            var properties = GetTopicProperties(element);
            // A new navigator is created on each rebuild. Setting it fires
            // NavigatorPropertyChanged, which re-hooks SizeChanged on presenters and raises
            // NavigatorUpdated.
            SetNavigator(element, new Overlay.MelmedexControlGuideNavigator(resources, properties, element, navigatorDesign));


            // Waiting on the UI thread for a no-op queued at this priority runs a nested
            // dispatcher loop until the no-op executes. Pending work of higher priority, such as
            // layout for the new navigator, is processed before the overlay is built.
            element.Dispatcher.BeginInvoke(new Action(() => { }), ShowAdornerWaitDispatcherPriority).Wait();

            // Presenters host the overlay through their Overlay property instead of the adorner
            // layer.
            if (element is MelmedexControlGuidePresenter)
            {
                var presenter = element as MelmedexControlGuidePresenter;
                presenter.Overlay = new MelmedexControlGuideOverlay(element, annotations, caption, navigatorDesign);
                return;
            }
            // An existing guide adorner is updated in place rather than replaced; without an
            // adorner layer, a new adorner is passed to SetAdorner.
            var layer = AdornerLayer.GetAdornerLayer(element);
            var currentAdorner = layer?.GetAdorners(element)?.FirstOrDefault(a => a is MelmedexControlGuideAdorner);

            if (currentAdorner is MelmedexControlGuideAdorner adorner)
            {
                adorner.Overlay.Update(element, annotations, caption, navigatorDesign);
            }
            else
            {
                element.SetAdorner(new MelmedexControlGuideAdorner(element, annotations, caption, navigatorDesign));
            }
        }

        /// <summary>
        /// Only presenters keep a property updater. The previous one is disposed and removed before
        /// a new one is created for non-null properties, and null properties leave none.
        /// </summary>
        private static void PropertiesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && GetIsPresenter(d))
            {
                if (element.Resources.Contains("MelmedexControlGuidesPropertyUpdaterResourceKey"))
                {
                    if (element.Resources["MelmedexControlGuidesPropertyUpdaterResourceKey"] is MelmedexControlGuidePropertyUpdater updater)
                    {
                        updater.Dispose();
                        element.Resources.Remove("MelmedexControlGuidesPropertyUpdaterResourceKey");
                    }
                }

                if (e.NewValue is IMelmedexControlGuideTopicProperties properties)
                {
                    element.Resources["MelmedexControlGuidesPropertyUpdaterResourceKey"] = new MelmedexControlGuidePropertyUpdater(element, properties);
                }
            }
        }

        /// <summary>
        /// Adding and removing pass new delegates over the same static method, and these compare
        /// equal, so the removal matches the earlier addition.
        /// </summary>
        private static void IsPresenterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                if (GetIsPresenter(d))
                {
                    element.AddHandler(DisplayGuideEvent, new MelmedexControlGuideDisplayEventHandler(DisplayGuide));
                }
                else
                {
                    element.RemoveHandler(DisplayGuideEvent, new MelmedexControlGuideDisplayEventHandler(DisplayGuide));
                }
            }
        }

        public static void RefreshGuides(FrameworkElement element)
        {
            RefreshGuides(element, false);
        }

        public static void RefreshGuides(FrameworkElement element, bool render)
        {
            RefreshGuides(element, render, false);
        }

        /// <summary>
        /// Does nothing unless element lies on a marked guide path. With render set, layout is
        /// updated first, and the refresh is queued at Render priority instead of running at once.
        /// </summary>
        public static void RefreshGuides(FrameworkElement element, bool render, bool fullRefresh)
        {
            // Elements not on a path to a displayed annotation are ignored, and so is every
            // element while guides are hidden.
            if (!GetIsShowingGuidesWithin(element))
            {
                return;
            }

            if (render)
            {
                element.UpdateLayout();
                element.Dispatcher.BeginInvoke(new Action<FrameworkElement, bool>(RefreshGuidesInternal), DispatcherPriority.Render, element, fullRefresh);
            }
            else
            {
                RefreshGuidesInternal(element, fullRefresh);
            }
        }

        /// <summary>
        /// A full refresh redoes the whole display cycle on the presenter. Otherwise, only
        /// RefreshGuides is raised for listeners to handle.
        /// </summary>
        private static void RefreshGuidesInternal(FrameworkElement element, bool fullRefresh)
        {
            if (fullRefresh)
            {
                // Uses the presenter that FindParent locates. With IsRefreshing set, the presenter
                // skips the placeholder change while descendants still react to it. Setting the
                // saved topic back then differs from the placeholder, so the full display cycle
                // runs again.
                var presenter = element.FindParent<FrameworkElement>(p => GetIsPresenter(p));
                var value = GetActiveTopic(presenter);
                SetIsRefreshing(presenter, true);
                presenter.SetValue(ActiveTopicProperty, XmlGuideTopic.Empty);
                SetIsRefreshing(presenter, false);
                presenter.SetValue(ActiveTopicProperty, value);
            }
            else
            {
                // Bubbles from element, so any ancestor's RefreshGuides handler can respond.
                element.RaiseEvent(new RoutedEventArgs(RefreshGuidesEvent));
            }
        }
    }
}
