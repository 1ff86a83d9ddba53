using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Extensions;

using Documents = System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Represents a caption.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideCaption : IMelmedexControlGuideCaption
    {
        private object[] itemsField;

        private XmlGuideCaptionPosition textPositionField;

        /// <summary>
        /// Gets the layout position of the caption.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MelmedexControlGuideCaptionPosition Position => Convert(TextPosition);

        /// <summary>
        /// Gets a collection of conditions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => Items?.Where(i => i is XmlGuideCondition).Cast<IMelmedexControlGuideCondition>() ?? new IMelmedexControlGuideCondition[0];

        [System.Xml.Serialization.XmlElement("Gif", typeof(XmlGuideGif))]
        [System.Xml.Serialization.XmlElement("Heading", typeof(XmlGuideHeading))]
        [System.Xml.Serialization.XmlElement("Image", typeof(XmlGuideImage))]
        [System.Xml.Serialization.XmlElement("Link", typeof(XmlGuideLink))]
        [System.Xml.Serialization.XmlElement("Markdown", typeof(XmlGuideMarkdown))]
        [System.Xml.Serialization.XmlElement("Paragraph", typeof(XmlGuideParagraph))]
        [System.Xml.Serialization.XmlElement("Requirement", typeof(XmlGuideCondition))]
        [System.Xml.Serialization.XmlElement("Text", typeof(XmlGuideText))]
        public object[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public XmlGuideCaptionPosition TextPosition
        {
            get
            {
                return textPositionField;
            }
            set
            {
                textPositionField = value;
            }
        }

        /// <summary>
        /// Gets the collection of inlines representing the this element's formatted text.
        /// </summary>
        /// <param name="resources">Current resources accessor.</param>
        /// <param name="properties">Collection of currently configured topic properties.</param>
        /// <returns></returns>
        public ObservableCollection<Documents.Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if (this.GetValidConditionsCount(properties) < 0)
            {
                // This inline contains conditions that are currently not met so don't
                // add it to the collection of inlines.
                return new ObservableCollection<Documents.Inline>();
            }

            ObservableCollection<Documents.Inline> inlines = new ObservableCollection<Documents.Inline>();

            if (Items == null)
            {
                return inlines;
            }

            IMelmedexControlGuideInline current = null;
            for (int i = 0; i < Items.Length; i++)
            {
                IMelmedexControlGuideConditionalItem conditional = Items[i] as IMelmedexControlGuideConditionalItem;
                if ((conditional != null) && (conditional.GetValidConditionsCount(properties) < 0))
                {
                    // This inline contains conditions that are currently not met so don't
                    // add it to the collection of inlines.
                    continue;
                }

                IMelmedexControlGuideInline inline = Items[i] as IMelmedexControlGuideInline;
                if (inline == null)
                {
                    continue;
                }

                if (current is XmlGuideParagraph)
                {
                    inlines.Add(new Documents.Run(XmlGuideConstants.ParagraphSpacing));
                }
                else if ((current != null) && !(current is XmlGuideHeading))
                {
                    inlines.Add(new Documents.Run(XmlGuideConstants.InlineSpacing));
                }

                ObservableCollection<Documents.Inline> result = inline.GetInlines(resources, properties);
                if (result.Any())
                {
                    inlines.AddRange(result);
                    current = inline;
                }
            }

            return new (inlines);
        }

        /// <summary>
        /// Converts the <paramref name="value"/> text placement into a proper enumerator.
        /// </summary>
        /// <param name="value">Xml text position.</param>
        /// <returns>Returns a <see cref="MelmedexControlGuideCaptionPosition"/> item.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private MelmedexControlGuideCaptionPosition Convert(XmlGuideCaptionPosition value)
        {
            switch (value)
            {
                case XmlGuideCaptionPosition.Top:
                    return MelmedexControlGuideCaptionPosition.Top;
                case XmlGuideCaptionPosition.Left:
                    return MelmedexControlGuideCaptionPosition.Left;
                case XmlGuideCaptionPosition.Right:
                    return MelmedexControlGuideCaptionPosition.Right;
                case XmlGuideCaptionPosition.Bottom:
                    return MelmedexControlGuideCaptionPosition.Bottom;
                case XmlGuideCaptionPosition.TopLeft:
                    return MelmedexControlGuideCaptionPosition.TopLeft;
                case XmlGuideCaptionPosition.TopRight:
                    return MelmedexControlGuideCaptionPosition.TopRight;
                case XmlGuideCaptionPosition.BottomLeft:
                    return MelmedexControlGuideCaptionPosition.BottomLeft;
                case XmlGuideCaptionPosition.BottomRight:
                    return MelmedexControlGuideCaptionPosition.BottomRight;
                case XmlGuideCaptionPosition.Center:
                    return MelmedexControlGuideCaptionPosition.Center;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
