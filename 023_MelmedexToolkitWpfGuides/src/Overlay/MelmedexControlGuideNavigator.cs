/*
 * Builds the WPF navigation panel for one guide topic. The constructor reads a navigator
 * description and picks the home, next, last and parent links, the related and child link lists,
 * and a progress indicator. An entry is kept only if its valid-conditions count against the topic
 * properties is zero or more. Kept entries get their titles refreshed from the resources and are
 * exposed as dependency properties for the control template. Two command bindings on the instance
 * handle the template's buttons: following a link either activates another topic on the presenter
 * element or runs the hyperlink command with the link's parameter, and dismissing clears the
 * presenter's active topic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Provides implementation for <see cref="IMelmedexControlGuideNavigator"/> object.
    /// </summary>
    public class MelmedexControlGuideNavigator : MelmedexControlGuideItemBase
    {
        /// <summary>
        /// Identifies <see cref="DismissGuidesCommand"/> routed command.
        /// </summary>
        public static readonly RoutedCommand DismissGuidesCommand = new RoutedCommand("Dismiss Guides", typeof(MelmedexControlGuideMask));

        /// <summary>
        /// Identifies <see cref="LinkCommand"/> routed command.
        /// </summary>
        public static readonly RoutedCommand LinkCommand = new RoutedCommand("Follow Link", typeof(MelmedexControlGuideNavigator));

        /// <summary>
        /// Identifies the <see cref="ButtonStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register(
            nameof(ButtonStyle),
            typeof(Style),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="HomeTopicParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HomeTopicParameterProperty = DependencyProperty.Register(
            nameof(HomeTopicParameter),
            typeof(IMelmedexControlGuideNavigatorLink),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NextTopicParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NextTopicParameterProperty = DependencyProperty.Register(
            nameof(NextTopicParameter),
            typeof(IMelmedexControlGuideNavigatorLink),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="LastTopicParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LastTopicParameterProperty = DependencyProperty.Register(
            nameof(LastTopicParameter),
            typeof(IMelmedexControlGuideNavigatorLink),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ParentTopicParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ParentTopicParameterProperty = DependencyProperty.Register(
            nameof(ParentTopicParameter),
            typeof(IMelmedexControlGuideNavigatorLink),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IsCloseButtonVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCloseButtonVisibleProperty = DependencyProperty.Register(
            nameof(IsCloseButtonVisible),
            typeof(bool),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(/*Default value*/ false));

        /// <summary>
        /// Identifies the <see cref="ChildTopicParameters"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildTopicParametersProperty = DependencyProperty.Register(
            nameof(ChildTopicParameters),
            typeof(ObservableCollection<IMelmedexControlGuideNavigatorLink>),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Progress is registered read-only, so it can be set only through this private key. The
        /// key is used by the private setter, while outside code and templates see only
        /// ProgressProperty.
        /// </summary>
        private static readonly DependencyPropertyKey ProgressPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Progress),
            typeof(MelmedexControlGuideProgress),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Progress"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = ProgressPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="RelatedTopicParameters"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RelatedTopicParametersProperty = DependencyProperty.Register(
            nameof(RelatedTopicParameters),
            typeof(ObservableCollection<IMelmedexControlGuideNavigatorLink>),
            typeof(MelmedexControlGuideNavigator),
            new PropertyMetadata(null));

        /// <summary>
        /// Holds the element this navigator acts for. It is the source of the close-button binding,
        /// it supplies the topic table for link lookups, and it is the element passed to the topic
        /// and hyperlink calls when a command runs. It is assigned once, in the constructor.
        /// </summary>
        private readonly FrameworkElement _presenter;

        /// <summary>
        /// Overrides the default style key so the theme style keyed to this type is applied to
        /// every instance.
        /// </summary>
        static MelmedexControlGuideNavigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexControlGuideNavigator),
                new FrameworkPropertyMetadata(typeof(MelmedexControlGuideNavigator)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideNavigator"/> class.
        /// </summary>
        /// <param name="resources">Object with localized text and symbols.</param>
        /// <param name="properties">Objects with properties.</param>
        /// <param name="presenter">Object to enable links.</param>
        /// <param name="navigator">Object to enable navigation links.</param>
        public MelmedexControlGuideNavigator(
            IMelmedexControlGuideResources resources,
            IMelmedexControlGuideTopicProperties properties,
            FrameworkElement presenter,
            IMelmedexControlGuideNavigator navigator)
            : base(resources, properties)
        {
            // The presenter has to be stored before the close-button binding is created below,
            // because that binding uses the field as its source.
            _presenter = presenter;
            // With a null navigator, none of the link, collection or progress properties are
            // assigned and they keep their null defaults. The command bindings and the
            // close-button binding are still set up.
            if (navigator != null)
            {
                // The Any check makes sure the FirstOrDefault below finds an entry, so UpdateTitle
                // is not called on a null result. The first qualifying entry in list order wins,
                // not the one with the highest count. For example, with counts of -1, 2 and 0, the
                // entry with count 2 is chosen because it is the first one that is zero or more.
                if (navigator.Home != null && navigator.Home.Any(c => c.GetValidConditionsCount(properties) >= 0))
                {
                    HomeTopicParameter = navigator.Home?.FirstOrDefault(c => c.GetValidConditionsCount(properties) >= 0);
                    // The title is refreshed with the localized resources only after the link has
                    // been selected, so discarded entries keep their titles untouched.
                    HomeTopicParameter.UpdateTitle(resources);
                }

                // Same selection rule as the home link: the first Next entry with a count of zero
                // or more is used, and nothing is assigned if none qualifies.
                if (navigator.Next != null && navigator.Next.Any(c => c.GetValidConditionsCount(properties) >= 0))
                {
                    NextTopicParameter = navigator.Next?.FirstOrDefault(c => c.GetValidConditionsCount(properties) >= 0);
                    NextTopicParameter.UpdateTitle(resources);
                }

                // Same selection rule, applied to the Last entries.
                if (navigator.Last != null && navigator.Last.Any(c => c.GetValidConditionsCount(properties) >= 0))
                {
                    LastTopicParameter = navigator.Last?.FirstOrDefault(c => c.GetValidConditionsCount(properties) >= 0);
                    LastTopicParameter.UpdateTitle(resources);
                }

                // Same selection rule, applied to the Parent entries.
                if (navigator.Parent != null && navigator.Parent.Any(c => c.GetValidConditionsCount(properties) >= 0))
                {
                    ParentTopicParameter = navigator.Parent?.FirstOrDefault(c => c.GetValidConditionsCount(properties) >= 0);
                    ParentTopicParameter.UpdateTitle(resources);
                }

                // Where is lazy, so this query is enumerated twice: once by the foreach and again
                // by the ObservableCollection constructor. GetValidConditionsCount therefore runs
                // twice per entry, and the titles are updated on the entries yielded by the first
                // pass. The result is null only when Related itself is null; if no entry
                // qualifies, an empty collection is still assigned.
                IEnumerable<IMelmedexControlGuideNavigatorLink> links = navigator.Related?.Where(c => c.GetValidConditionsCount(properties) >= 0);
                if (links != null)
                {
                    foreach (IMelmedexControlGuideNavigatorLink link in links)
                    {
                        link.UpdateTitle(resources);
                    }

                    // The collection is a snapshot of the filtered entries, so entries added to
                    // navigator.Related later do not appear here.
                    RelatedTopicParameters = new ObservableCollection<IMelmedexControlGuideNavigatorLink>(links);
                }

                // The same variable is reused for the child links, which follow exactly the same
                // filter, title update and snapshot steps as the related links.
                links = navigator.Children?.Where(c => c.GetValidConditionsCount(properties) >= 0);
                if (links != null)
                {
                    foreach (IMelmedexControlGuideNavigatorLink link in links)
                    {
                        link.UpdateTitle(resources);
                    }

                    ChildTopicParameters = new ObservableCollection<IMelmedexControlGuideNavigatorLink>(links);
                }

                // The first progress entry with a count of zero or more is chosen. If
                // ProgressIndicator is null or no entry qualifies, Progress stays null.
                IMelmedexControlGuideProgress progress = navigator.ProgressIndicator?.FirstOrDefault(c => c.GetValidConditionsCount(properties) >= 0);
                if (progress != null)
                {
                    // The chosen entry is wrapped in a MelmedexControlGuideProgress, which
                    // receives the same resources and properties so it can be built in the same
                    // context as the links.
                    Progress = new MelmedexControlGuideProgress(resources, properties, progress);
                }
            }

            // The bindings are added on this instance, so LinkCommand and DismissGuidesCommand
            // raised by elements inside this control are handled here. LinkCommand expects a
            // navigator link as its command parameter.
            CommandBindings.Add(new CommandBinding(LinkCommand, LinkCommandExecuted));
            CommandBindings.Add(new CommandBinding(DismissGuidesCommand, DismissGuidesExecuted));

            // Creating the PropertyPath from the DependencyProperty makes the binding read the
            // attached MelmedexControlGuides.IsCloseButtonVisible value from the presenter
            // element.
            Binding binding = new Binding()
            {
                Path = new PropertyPath(MelmedexControlGuides.IsCloseButtonVisibleProperty),
                Source = _presenter,
            };

            // The property is not registered to bind two-way, so this binding is one-way.
            // Assigning IsCloseButtonVisible locally afterwards replaces the binding instead of
            // writing back to the presenter.
            SetBinding(IsCloseButtonVisibleProperty, binding);
        }

        /// <summary>
        /// Gets the visual element. This property should only be used to compare contextual information about the element.
        /// </summary>
        public FrameworkElement Presenter
        {
            get
            {
                // Returns the same element that the constructor stored and that both command
                // handlers act on.
                return _presenter;
            }
        }

        /// <summary>
        /// Gets the object with progress indicator properties.
        /// </summary>
        public MelmedexControlGuideProgress Progress
        {
            get
            {
                return (MelmedexControlGuideProgress)GetValue(ProgressProperty);
            }

            // This private setter writes through the read-only key, and the constructor is the
            // only place shown that assigns it.
            private set
            {
                SetValue(ProgressPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the object with navigator buttons.
        /// </summary>
        public Style ButtonStyle
        {
            get
            {
                return (Style)GetValue(ButtonStyleProperty);
            }

            set
            {
                SetValue(ButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of navigator links.
        /// </summary>
        public ObservableCollection<IMelmedexControlGuideNavigatorLink> RelatedTopicParameters
        {
            get
            {
                return (ObservableCollection<IMelmedexControlGuideNavigatorLink>)GetValue(RelatedTopicParametersProperty);
            }

            set
            {
                SetValue(RelatedTopicParametersProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of navigator links.
        /// </summary>
        public ObservableCollection<IMelmedexControlGuideNavigatorLink> ChildTopicParameters
        {
            get
            {
                return (ObservableCollection<IMelmedexControlGuideNavigatorLink>)GetValue(ChildTopicParametersProperty);
            }

            set
            {
                SetValue(ChildTopicParametersProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that determines if the close button is visible.
        /// </summary>
        public bool IsCloseButtonVisible
        {
            get
            {
                return (bool)GetValue(IsCloseButtonVisibleProperty);
            }

            set
            {
                SetValue(IsCloseButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the home topic parameter.
        /// </summary>
        public IMelmedexControlGuideNavigatorLink HomeTopicParameter
        {
            get
            {
                return (IMelmedexControlGuideNavigatorLink)GetValue(HomeTopicParameterProperty);
            }

            set
            {
                SetValue(HomeTopicParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the next topic parameter.
        /// </summary>
        public IMelmedexControlGuideNavigatorLink NextTopicParameter
        {
            get
            {
                return (IMelmedexControlGuideNavigatorLink)GetValue(NextTopicParameterProperty);
            }

            set
            {
                SetValue(NextTopicParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the last topic parameter.
        /// </summary>
        public IMelmedexControlGuideNavigatorLink LastTopicParameter
        {
            get
            {
                return (IMelmedexControlGuideNavigatorLink)GetValue(LastTopicParameterProperty);
            }

            set
            {
                SetValue(LastTopicParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the parent topic parameter.
        /// </summary>
        public IMelmedexControlGuideNavigatorLink ParentTopicParameter
        {
            get
            {
                return (IMelmedexControlGuideNavigatorLink)GetValue(ParentTopicParameterProperty);
            }

            set
            {
                SetValue(ParentTopicParameterProperty, value);
            }
        }

        /// <summary>
        /// Topic takes precedence over Parameter. If a link has a non-empty Topic that is missing
        /// from the presenter's topic table, nothing happens and its Parameter is not used as a
        /// fallback. The hyperlink path is taken only when Topic is null or empty and Parameter is
        /// not.
        /// </summary>
        private void LinkCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is IMelmedexControlGuideNavigatorLink link)
            {
                if (!string.IsNullOrEmpty(link.Topic))
                {
                    // The TryGetValue return value is ignored and the out value is checked
                    // instead. A missing key is therefore detected by topic being null on the next
                    // line.
                    MelmedexControlGuides.GetTopics(_presenter).TryGetValue(link.Topic, out IMelmedexControlGuideTopic topic);
                    if (topic != null)
                    {
                        // The presenter is passed both as the element whose active topic is set
                        // and as the second element argument, along with a true flag.
                        MelmedexControlGuides.SetActiveTopicForElement(_presenter, topic, _presenter, true);
                    }
                }
                else if (!string.IsNullOrEmpty(link.Parameter))
                {
                    // The presenter is given as the command target, so the hyperlink command is
                    // routed from the presenter rather than from this navigator.
                    MelmedexControlGuides.HyperlinkCommand.Execute(link.Parameter, _presenter);
                }
            }

            // The event is marked handled even when the parameter is not a link or no topic was
            // found, so the command does not continue to ancestor command bindings.
            e.Handled = true;
        }

        private void DismissGuidesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Clears the active topic held for the presenter element, so this navigator dismisses
            // the guides of the element it was built for.
            MelmedexControlGuides.ClearActiveTopic(_presenter);
            // The event is marked handled, so DismissGuidesCommand stops at this navigator and
            // does not reach outer command bindings.
            e.Handled = true;
        }
    }
}
