using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides.Inlines;

using Documents = System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Represents a heading.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideHeading : IMelmedexControlGuideHeading
    {
        private XmlGuideCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private XmlGuideHeadingType typeField;

        private bool typeFieldSpecified;

        /// <summary>
        /// Gets the heading type.
        /// </summary>
        public MelmedexControlGuideHeadingType HeadingType
        {
            get
            {
                switch (Type)
                {
                    case XmlGuideHeadingType.H1:
                        return MelmedexControlGuideHeadingType.Heading1;

                    case XmlGuideHeadingType.H2:
                        return MelmedexControlGuideHeadingType.Heading2;

                    default:
                        return MelmedexControlGuideHeadingType.Undefined;
                }
            }
        }

        /// <summary>
        /// Gets a collection of conditions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.IEnumerable<IMelmedexControlGuideCondition> Conditions => Items ?? new IMelmedexControlGuideCondition[0];

        [System.Xml.Serialization.XmlElement("Requirement")]
        public XmlGuideCondition[] Items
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

        [System.Xml.Serialization.XmlText]
        public string[] Text
        {
            get
            {
                return textField;
            }
            set
            {
                textField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Resource
        {
            get
            {
                return resourceField;
            }
            set
            {
                resourceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        public XmlGuideHeadingType Type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool TypeSpecified
        {
            get
            {
                return typeFieldSpecified;
            }
            set
            {
                typeFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets the collection of inlines representing this element's formatted text.
        /// </summary>
        /// <param name="resources">Current resources accessor.</param>
        /// <param name="properties">Collection of currently configured topic properties.</param>
        /// <returns></returns>
        public ObservableCollection<Documents.Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if ((resources == null) || (this.GetValidConditionsCount(properties) < 0))
            {
                // Return empty paragraph.
                return new();
            }

            string raw = string.IsNullOrEmpty(Resource) ? string.Join(string.Empty, Text ?? new string[0]) : resources?.GetString(Resource) ?? string.Empty;
            string content = raw.NormalizeWhitespace();

            return new ObservableCollection<Documents.Inline>()
            {
                new MelmedexControlGuideHeading(content) { HeadingType = HeadingType },
                new Run(XmlGuideConstants.HeadingSpacing)
            };
        }
    }
}
