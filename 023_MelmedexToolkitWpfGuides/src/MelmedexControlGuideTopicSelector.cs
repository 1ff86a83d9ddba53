using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Represents a topic selector.
    /// </summary>
    public sealed class MelmedexControlGuideTopicSelector : IMelmedexControlGuideTopicSelector
    {
        /// <summary>
        /// Gets the topic for the <paramref name="element"/>.
        /// </summary>
        /// <param name="element">Source dependency object.</param>
        /// <param name="aggregator">Current properties.</param>
        /// <returns></returns>
        public IMelmedexControlGuideTopic GetTopic(DependencyObject element, IMelmedexControlGuideTopicProperties aggregator)
        {
            // Keys are tried nearest first, so a topic bound to the element's own key wins over
            // one bound to an ancestor, and the first key with any match ends the search.
            foreach (string key in GetKeys(element))
            {
                IMelmedexControlGuideTopic topic = GetTopic(element, aggregator, key);
                if (topic != null)
                {
                    return topic;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the topic from the <paramref name="key"/>.
        /// </summary>
        /// <param name="element">Source dependency object.</param>
        /// <param name="aggregator">Current properties.</param>
        /// <param name="key">Content key.</param>
        /// <returns></returns>
        private IMelmedexControlGuideTopic GetTopic(DependencyObject element, IMelmedexControlGuideTopicProperties aggregator, string key)
        {
            // A null topic table gives null here; a table with no invokable topics gives an empty
            // dictionary, whose loop leaves the candidate null.
            Dictionary<IMelmedexControlGuideTopic, int> topics = MelmedexControlGuides.GetTopics(element)?.Values.Where(t => IsInvokableFrom(t, key)).ToDictionary(t => t, t => t.GetValidConditionsCount(aggregator));
            if (topics == null)
            {
                return null;
            }

            int score = -1;
            IMelmedexControlGuideTopic candidate = null;
            foreach (IMelmedexControlGuideTopic topic in topics.Keys)
            {
                int count = topics[topic];
                // A count of -1 or less marks a topic whose conditions fail, so it is never
                // chosen. Using >= means that on a tie the later topic in the table wins: scores
                // 2, 3, 3 pick the third.
                if ((count > -1) && (count >= score))
                {
                    score = count;
                    candidate = topic;
                }
            }

            return candidate;
        }

        /// <summary>
        /// Gets the flag indicating whether the <paramref name="key"/> results in the
        /// <paramref name="topic"/> being shown in the on-screen guide.
        /// </summary>
        /// <param name="topic">Guide topic.</param>
        /// <param name="key">Invoking control key</param>
        /// <returns></returns>
        private bool IsInvokableFrom(IMelmedexControlGuideTopic topic, string key)
        {
            if (topic.InvokingControl == null)
            {
                return false;
            }
            // A key matches an invoking control name regardless of case, so "Save" and "SAVE" name
            // the same control.
            return topic.InvokingControl.Any(a => key.Equals(a, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the content keys that could provide content for the <paramref name="element"/>
        /// dependency object.
        /// </summary>
        /// <param name="element">Dependency object to check.</param>
        /// <returns></returns>
        private IEnumerable<string> GetKeys(DependencyObject element)
        {
            List<string> keys = new List<string>();

            DependencyObject visual = element;
            do
            {
                string key = MelmedexControlGuides.GetControlKey(visual);
                // Empty keys are skipped, and a key seen lower in the tree keeps its nearer
                // position when it repeats higher up.
                if ((string.IsNullOrEmpty(key) == false) && (keys.Contains(key) == false))
                {
                    keys.Add(key);
                }

                // A presenter element ends the walk after its own key is taken, so controls above
                // it never supply topics.
                if (MelmedexControlGuides.GetIsPresenter(visual))
                {
                    visual = null;
                    continue;
                }

                visual = VisualTreeHelper.GetParent(visual);
            }
            while (visual != null);

            return keys;
        }
    }
}
