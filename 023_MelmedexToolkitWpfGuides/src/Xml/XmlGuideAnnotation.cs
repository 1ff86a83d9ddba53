/*
 * Adapts the XML-deserialized annotation to the guide annotation interface. Position maps the
 * serialized text position onto the leader position enum, and Hints and Conditions pick their
 * entries out of the mixed Items array by type. GetInlines flattens the child items into one
 * inline sequence, with spacing runs placed between them. When Items is null, Hints, Conditions
 * and GetInlines all yield empty results instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.Extensions;

using Documents = System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{    
    public partial class XmlGuideAnnotation : IMelmedexControlGuideAnnotation
    {
        /// <summary>
        /// Gets the layout position of the inline.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override MelmedexControlGuideLeaderPosition Position => Convert(TextPosition);

        /// <summary>
        /// Gets a collection of hints.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override IEnumerable<IMelmedexControlGuideAnnotationHint> Hints => Items?.Where(i => i is IMelmedexControlGuideAnnotationHint).Cast<IMelmedexControlGuideAnnotationHint>() ?? new IMelmedexControlGuideAnnotationHint[0];

        /// <summary>
        /// Gets a collection of conditions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override IEnumerable<IMelmedexControlGuideCondition> Conditions => Items?.Where(i => i is XmlGuideCondition).Cast<IMelmedexControlGuideCondition>() ?? new IMelmedexControlGuideCondition[0];

        /// <summary>
        /// Gets the collection of inlines representing the this element's formatted text.
        /// </summary>
        /// <param name="resources">Current resources accessor.</param>
        /// <param name="properties">Collection of currently configured topic properties.</param>
        /// <returns></returns>
        public ObservableCollection<Documents.Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            ObservableCollection<Documents.Inline> inlines = new ObservableCollection<Documents.Inline>();

            if (Items == null)
            {
                return inlines;
            }

            // Holds the last item that actually contributed inlines, and so decides which
            // separator goes in front of the next one; it stays null until the first contribution,
            // so the first item gets no separator.
            IMelmedexControlGuideInline current = null;
            for (int i = 0; i < Items.Length; i++)
            {
                IMelmedexControlGuideConditionalItem conditional = Items[i] as IMelmedexControlGuideConditionalItem;
                // A negative valid-conditions count means an unmet condition. Such an item is
                // dropped before any separator is written, so hidden items leave no stray spacing.
                // Items that are not conditional pass straight through.
                if ((conditional != null) && (conditional.GetValidConditionsCount(properties) < 0))
                {
                    // This inline contains conditions that are currently not met so don't
                    // add it to the collection of inlines.
                    continue;
                }

                IMelmedexControlGuideInline inline = Items[i] as IMelmedexControlGuideInline;
                // Entries that are not inlines, such as Requirement conditions, are skipped, and
                // so are inlines that are themselves annotations, so they are never rendered into
                // this text.
                if ((inline == null) || (inline is IMelmedexControlGuideAnnotation))
                {
                    continue;
                }

                // Example: Heading, Text, Paragraph, Text yields the heading inlines, the first
                // text, " ", the paragraph, "\n\n", then the last text. Nothing follows a heading
                // here because the heading's own GetInlines already ends with a HeadingSpacing
                // run.
                if (current is XmlGuideParagraph)
                {
                    inlines.Add(new Documents.Run(XmlGuideConstants.ParagraphSpacing));
                }
                else if ((current != null) && !(current is XmlGuideHeading))
                {
                    inlines.Add(new Documents.Run(XmlGuideConstants.InlineSpacing));
                }

                ObservableCollection<Documents.Inline> result = inline.GetInlines(resources, properties);
                // Only a non-empty result updates current, so an item that renders nothing does
                // not change the separator chosen for the next item.
                if (result.Any())
                {
                    inlines.AddRange(result);
                    current = inline;
                }
            }

            // The target-typed new builds a fresh ObservableCollection from the accumulated one.
            return new (inlines);
        }

        /// <summary>
        /// Converts the <paramref name="value"/> text placement into a proper enumerator.
        /// </summary>
        /// <param name="value">Xml text position.</param>
        /// <returns>Returns a <see cref="MelmedexControlGuideLeaderPosition"/> item.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private MelmedexControlGuideLeaderPosition Convert(XmlGuideTextPosition value)
        {
            // Each of the eight serialized positions maps to the leader position of the same name.
            // Any other value throws NotImplementedException, which means reading Position fails
            // for an undefined TextPosition value.
            switch (value)
            {
                case XmlGuideTextPosition.Top:
                    return MelmedexControlGuideLeaderPosition.Top;
                case XmlGuideTextPosition.Left:
                    return MelmedexControlGuideLeaderPosition.Left;
                case XmlGuideTextPosition.Right:
                    return MelmedexControlGuideLeaderPosition.Right;
                case XmlGuideTextPosition.Bottom:
                    return MelmedexControlGuideLeaderPosition.Bottom;
                case XmlGuideTextPosition.TopLeft:
                    return MelmedexControlGuideLeaderPosition.TopLeft;
                case XmlGuideTextPosition.TopRight:
                    return MelmedexControlGuideLeaderPosition.TopRight;
                case XmlGuideTextPosition.BottomLeft:
                    return MelmedexControlGuideLeaderPosition.BottomLeft;
                case XmlGuideTextPosition.BottomRight:
                    return MelmedexControlGuideLeaderPosition.BottomRight;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
