using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.Extensions;

using Documents = System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideHint : XmlGuideOutlineBase, IMelmedexControlGuideAnnotationHint
    {
        private object[] itemsField;

        private XmlGuideHintTreatment treatmentField;

        private bool treatmentFieldSpecified;

        private XmlGuideTextPosition textPositionField;

        /// <summary>
        /// Gets the treatment of hint content.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MelmedexControlGuideHintTreatment HintTreatment
        {
            get
            {
                switch (Treatment)
                {
                    case XmlGuideHintTreatment.Info:
                        return MelmedexControlGuideHintTreatment.Info;

                    case XmlGuideHintTreatment.Error:
                        return MelmedexControlGuideHintTreatment.Error;

                    case XmlGuideHintTreatment.Warning:
                        return MelmedexControlGuideHintTreatment.Warning;

                    default:
                        return MelmedexControlGuideHintTreatment.Default;
                }
            }
        }

        #region IMelmedexControlGuideTopic Members

        /// <summary>
        /// Gets a collection of conditions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override IEnumerable<IMelmedexControlGuideCondition> Conditions => Items?.Where(i => i is XmlGuideCondition).Cast<IMelmedexControlGuideCondition>() ?? new IMelmedexControlGuideCondition[0];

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
        /// Gets the related control keys.
        /// </summary>
        public IEnumerable<string> RelatedControls => Items?.Where(i => i is XmlGuideRelation).Cast<XmlGuideRelation>().Select(i => i.ControlKey) ?? new string[0];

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
                if ((inline == null) || (inline is IMelmedexControlGuideAnnotation))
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

                inlines.AddRange(inline.GetInlines(resources, properties));
                current = inline;
            }

            return new(inlines);
        }


        /// <summary>
        /// Converts the <paramref name="value"/> text placement into a proper enumerator.
        /// </summary>
        /// <param name="value">Xml text position.</param>
        /// <returns>Returns a <see cref="MelmedexControlGuideLeaderPosition"/> item.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private MelmedexControlGuideLeaderPosition Convert(XmlGuideTextPosition value)
        {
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

        #endregion

        [System.Xml.Serialization.XmlElement("Gif", typeof(XmlGuideGif))]
        [System.Xml.Serialization.XmlElement("Heading", typeof(XmlGuideHeading))]
        [System.Xml.Serialization.XmlElement("Hint", typeof(XmlGuideHint))]
        [System.Xml.Serialization.XmlElement("Image", typeof(XmlGuideImage))]
        [System.Xml.Serialization.XmlElement("Link", typeof(XmlGuideLink))]
        [System.Xml.Serialization.XmlElement("Markdown", typeof(XmlGuideMarkdown))]
        [System.Xml.Serialization.XmlElement("Paragraph", typeof(XmlGuideParagraph))]
        [System.Xml.Serialization.XmlElement("Related", typeof(XmlGuideRelation))]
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
        public XmlGuideHintTreatment Treatment
        {
            get
            {
                return treatmentField;
            }
            set
            {
                treatmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool TreatmentSpecified
        {
            get
            {
                return treatmentFieldSpecified;
            }
            set
            {
                treatmentFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public XmlGuideTextPosition TextPosition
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
    }
}
