using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideNavigationLink : IMelmedexControlGuideNavigatorLink, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private string topicField;

        private string hrefField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => this.Items ?? new IMelmedexControlGuideCondition[0];

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Parameter => this.Href;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Title { get; private set; }

        /// <inheritdoc />
        public void UpdateTitle(IMelmedexControlGuideResources resources)
        {
            if (!string.IsNullOrEmpty(this.Resource))
            {
                this.Title = resources.GetString(this.Resource);
            }
            else
            {
                this.Title = string.Join(string.Empty, this.Text ?? new string[0]);
            }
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
        public string Topic
        {
            get
            {
                return this.topicField;
            }
            set
            {
                this.topicField = value;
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
