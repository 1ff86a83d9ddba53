using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideText : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private bool isBoldField;

        private bool isBoldFieldSpecified;

        private bool isItalicField;

        private bool isItalicFieldSpecified;

        private bool isUnderlinedField;

        private bool isUnderlinedFieldSpecified;

        private bool isSuperscriptField;

        private bool isSuperscriptFieldSpecified;

        private bool isSubscriptField;

        private bool isSubscriptFieldSpecified;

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

            Run run = new Run(text);

            if (this.IsBold)
            {
                run.FontWeight = FontWeights.Bold;
            }

            if (this.IsItalic)
            {
                run.FontStyle = FontStyles.Italic;
            }

            if (this.IsUnderlined)
            {
                run.TextDecorations = TextDecorations.Underline;
            }

            if (this.IsSuperscript)
            {
                run.BaselineAlignment = BaselineAlignment.Superscript;
            }

            if (this.IsSubscript)
            {
                run.BaselineAlignment = BaselineAlignment.Subscript;
            }

            return new ObservableCollection<Inline>() { run };
        }

        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public XmlGuideCondition[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Resource {
            get {
                return this.resourceField;
            }
            set {
                this.resourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsBold {
            get {
                return this.isBoldField;
            }
            set {
                this.isBoldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsBoldSpecified {
            get {
                return this.isBoldFieldSpecified;
            }
            set {
                this.isBoldFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsItalic {
            get {
                return this.isItalicField;
            }
            set {
                this.isItalicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsItalicSpecified {
            get {
                return this.isItalicFieldSpecified;
            }
            set {
                this.isItalicFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsUnderlined {
            get {
                return this.isUnderlinedField;
            }
            set {
                this.isUnderlinedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUnderlinedSpecified {
            get {
                return this.isUnderlinedFieldSpecified;
            }
            set {
                this.isUnderlinedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsSuperscript {
            get {
                return this.isSuperscriptField;
            }
            set {
                this.isSuperscriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSuperscriptSpecified {
            get {
                return this.isSuperscriptFieldSpecified;
            }
            set {
                this.isSuperscriptFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsSubscript {
            get {
                return this.isSubscriptField;
            }
            set {
                this.isSubscriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSubscriptSpecified {
            get {
                return this.isSubscriptFieldSpecified;
            }
            set {
                this.isSubscriptFieldSpecified = value;
            }
        }
    }
}
