/*
 * Matches guide items against a set of named property values, carries guide data on routed events,
 * and refreshes an element's active topic when topic properties change. GetValidConditionsCount
 * reads the aggregator's properties and reports how many conditions all matched, or -1 when any of
 * them fails. The property updater listens weakly for a properties source's PropertiesChanged
 * event and queues a refresh only while the element has an active topic. Dispose removes that
 * listener.
 */
namespace Melmedex.Toolkit.Wpf.Guides
{
    public static  class MelmedexControlGuideConditionalItemExtensions
    {
        /// <summary>
        /// Returns 0 when Conditions is null, -1 on the first missing or differing property, and
        /// otherwise the number of conditions. For example, conditions Mode=Edit and Role=Admin
        /// give 2 against Mode=Edit, Role=Admin, but -1 if Role=User. A null aggregator yields an
        /// empty dictionary, so any condition makes the result -1.
        /// </summary>
        public static int GetValidConditionsCount(this Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideConditionalItem conditional, Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideTopicProperties aggregator)
        {
            System.Collections.Generic.Dictionary<string, string> properties = aggregator?.GetProperties() ?? new System.Collections.Generic.Dictionary<string, string>();
            if (conditional.Conditions == null)
            {
                return 0;
            }
            foreach (Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideCondition condition in conditional.Conditions)
            {
                string property = condition.Property;
                if (!properties.ContainsKey(property))
                {
                    return -1;
                }
                // Plain string equality, so the comparison is case-sensitive.
                if (condition.IsEqualTo != properties[property])
                {
                    return -1;
                }
            }
            // Conditions is enumerated a second time here to count it.
            return System.Linq.Enumerable.Count(conditional.Conditions);
        }
    }
    public class MelmedexControlGuideDisplayEventArgs : System.Windows.RoutedEventArgs
    {
        public MelmedexControlGuideDisplayEventArgs(System.Windows.RoutedEvent routedEvent, System.Collections.Generic.IEnumerable<Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideAnnotationBase> annotation, System.Windows.FrameworkElement element) : base(routedEvent)
        {
            Element = element;
            Annotations = annotation;
        }
        public System.Collections.Generic.IEnumerable<Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideAnnotationBase> Annotations { get; }
        public System.Windows.FrameworkElement Element { get; }
    }
    public class MelmedexControlGuideNavigatorUpdatedEventArgs : System.Windows.RoutedEventArgs
    {
        public MelmedexControlGuideNavigatorUpdatedEventArgs(System.Windows.RoutedEvent routedEvent, Melmedex.Toolkit.Wpf.Guides.Overlay.MelmedexControlGuideNavigator navigator) : base(routedEvent)
        {
            Navigator = navigator;
        }
        public Melmedex.Toolkit.Wpf.Guides.Overlay.MelmedexControlGuideNavigator Navigator { get; }
    }
    public sealed class MelmedexControlGuidePropertyUpdater : System.IDisposable
    {
        private readonly System.Windows.DependencyObject _element;
        private readonly Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideTopicProperties _properties;

        public MelmedexControlGuidePropertyUpdater(System.Windows.DependencyObject element, Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideTopicProperties properties)
        {
            _element = element;
            _properties = properties;
            // The weak subscription lets the properties source hold the updater without keeping it
            // alive.
            System.Windows.WeakEventManager<Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideTopicProperties, System.EventArgs>.AddHandler(_properties, "PropertiesChanged", PropertiesChanged);
        }

        private void PropertiesChanged(object sender, System.EventArgs e)
        {
            if (MelmedexControlGuides.GetActiveTopic(_element) != null)
            {
                // BeginInvoke queues the refresh on the element's dispatcher rather than running
                // it inside this event handler.
                _element.Dispatcher.BeginInvoke(new System.Action(() => MelmedexControlGuides.RefreshActiveTopic(_element, true)));
            }
        }

        public void Dispose()
        {
            // Removes the handler that the constructor added.
            System.Windows.WeakEventManager<Melmedex.Toolkit.Wpf.Guides.IMelmedexControlGuideTopicProperties, System.EventArgs>.RemoveHandler(_properties, "PropertiesChanged", PropertiesChanged);
        }
    }
}
