using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides.Inlines;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideLink : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private string hrefField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => this.Items ?? new IMelmedexControlGuideCondition[0];

        /// <inheritdoc />
        public ObservableCollection<Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if (this.GetValidConditionsCount(properties) < 0)
            {
                return new ObservableCollection<Inline>();
            }

            var parameter = string.IsNullOrEmpty(this.Resource) ? string.Join(string.Empty, this.Text ?? new string[0]) : resources?.GetString(this.Resource) ?? string.Empty;

            string text = parameter.NormalizeWhitespace();

            return new ObservableCollection<Inline>()
            {
                new MelmedexControlGuideHyperlink(new Run(text))
                {                    
                    Command = MelmedexControlGuides.HyperlinkCommand,
                    CommandParameter = this.Href
                }
            };
        }

        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public XmlGuideCondition[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Resource
        {
            get
            {
                return this.resourceField;
            }
            set
            {
                this.resourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }
    }
}
