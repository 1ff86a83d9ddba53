using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideParagraph : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private object[] itemsField;

        private bool isIndentedField;

        private bool isIndentedFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => (this.Items ?? new object[0]).Where(i => i is IMelmedexControlGuideCondition).Cast<IMelmedexControlGuideCondition>();

        /// <inheritdoc />
        public ObservableCollection<Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if (this.GetValidConditionsCount(properties) < 0)
            {
                return new ObservableCollection<Inline>();
            }

            ObservableCollection<Inline> collection = new ObservableCollection<Inline>();

            if (this.IsIndentedSpecified && this.IsIndented)
            {
                collection.Add(new Run(XmlGuideConstants.ParagraphIndent));
            }

            IMelmedexControlGuideInline lastInline = null;

            for (var i = 0; i < (this.Items?.Length ?? 0); i++)
            {
                if (this.Items[i] is IMelmedexControlGuideInline inline)
                {
                    if (lastInline is XmlGuideParagraph)
                    {
                        collection.Add(new Run(XmlGuideConstants.ParagraphSpacing));
                    }
                    else if (lastInline != null && !(lastInline is XmlGuideHeading))
                    {
                        collection.Add(new Run(XmlGuideConstants.InlineSpacing));
                    }

                    collection.AddRange(inline.GetInlines(resources, properties));

                    lastInline = inline;
                }
            }

            return new ObservableCollection<Inline>(collection);
        }

        [System.Xml.Serialization.XmlElementAttribute("Gif", typeof(XmlGuideGif))]
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(XmlGuideImage))]
        [System.Xml.Serialization.XmlElementAttribute("Link", typeof(XmlGuideLink))]
        [System.Xml.Serialization.XmlElementAttribute("Markdown", typeof(XmlGuideMarkdown))]
        [System.Xml.Serialization.XmlElementAttribute("Requirement", typeof(XmlGuideCondition))]
        [System.Xml.Serialization.XmlElementAttribute("Text", typeof(XmlGuideText))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsIndented {
            get {
                return this.isIndentedField;
            }
            set {
                this.isIndentedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsIndentedSpecified {
            get {
                return this.isIndentedFieldSpecified;
            }
            set {
                this.isIndentedFieldSpecified = value;
            }
        }
    }
}
