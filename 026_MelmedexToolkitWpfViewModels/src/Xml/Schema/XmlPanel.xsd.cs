namespace Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema {
    using System.Linq;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelMarkdown : Contracts.Xml.Schema.IXmlPanelInline {
        
        private PanelCondition[] itemsField;
        
        private string[] textField;
        
        private string resourceField;

        public System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel> GetInlines(Contracts.Xml.IXmlPanelResources resources) {
            return new System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel>(ParseImages(resources));
        }

        private System.Collections.Generic.IEnumerable<Contracts.Inlines.IInlineBaseViewModel> ParseImages(Contracts.Xml.IXmlPanelResources resources) {
            var index = 0;
            var text = !string.IsNullOrEmpty(Resource) ? resources?.GetString(Resource) ?? string.Empty : string.Join(string.Empty, Text);
            var regex = System.Text.RegularExpressions.Regex.Matches(text, @"\!\[(\w*)\]\((\w*)\)");
            if (regex.Count > 0)
            {
                for (var i = 0; i < regex.Count; ++i)
                {
                    var match = regex[i];
                    var inline = text.Substring(index, match.Index - index);
                    if (inline.Length > 0)
                    {
                        yield return new Inlines.InlineTextViewModel() { Text = inline };
                    }
                    index = match.Index + match.Length;
                    var altText = match.Groups[1].Value;
                    var resourceId = match.Groups[2].Value;
                    var image = resources?.GetImage(resourceId);
                    if (image != null)
                    {
                        yield return new Inlines.InlineImageViewModel() { Image = image };
                    }
                    else 
                    {
                        yield return new Inlines.InlineTextViewModel() { Text = altText };
                    }
                }
            }

            if (index < text.Length)
            {
                var inline = text.Substring(index, text.Length - index);
                yield return new Inlines.InlineTextViewModel(inline);
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items {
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelParagraph : Contracts.Xml.Schema.IXmlPanelInline {
        
        private object[] itemsField;
        
        private bool isIndentedField;
        
        private bool isIndentedFieldSpecified;

        public System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel> GetInlines(Contracts.Xml.IXmlPanelResources resources) { 
            var list = new System.Collections.Generic.List<Contracts.Inlines.IInlineBaseViewModel>();

            if (IsIndentedSpecified && IsIndented) 
            {
                list.Add(new Inlines.InlineTextViewModel(Utilities.XmlPanelSpacing.ParagraphIndent));
            }

            Contracts.Xml.Schema.IXmlPanelInline last = null;
            for (var i = 0; i < (Items?.Length ?? 0); ++i) 
            {
                if (Items[i] is Contracts.Xml.Schema.IXmlPanelInline inlineOptions) 
                {
                    if (last is PanelParagraph) 
                    {
                        list.Add(new Inlines.InlineTextViewModel(Utilities.XmlPanelSpacing.ParagraphSpacing));
                    }
                    else if (last != null && !(last is PanelHeading)) 
                    {
                        list.Add(new Inlines.InlineTextViewModel(Utilities.XmlPanelSpacing.InlineSpacing));
                    }
                    list.AddRange(inlineOptions.GetInlines(resources));
                    last = inlineOptions;
                }
            }
            return new System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel>(list);
        }

        [System.Xml.Serialization.XmlElementAttribute("Gif", typeof(PanelGif))]
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(PanelImage))]
        [System.Xml.Serialization.XmlElementAttribute("Link", typeof(PanelLink))]
        [System.Xml.Serialization.XmlElementAttribute("Markdown", typeof(PanelMarkdown))]
        [System.Xml.Serialization.XmlElementAttribute("Requirement", typeof(PanelCondition))]
        [System.Xml.Serialization.XmlElementAttribute("Text", typeof(PanelText))]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelText : Contracts.Xml.Schema.IXmlPanelInline {
        
        private PanelCondition[] itemsField;
        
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

        public System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel> GetInlines(Contracts.Xml.IXmlPanelResources resources) {
            var text = !string.IsNullOrEmpty(Resource) ? resources?.GetString(Resource) ?? string.Empty : string.Join(string.Empty, Text);

            var fontStyle = Contracts.Inlines.InlineFontStyle.Normal;
            var fontWeight = Contracts.Inlines.InlineFontWeight.Normal;
            var fontVariant = Contracts.Inlines.InlineFontVariant.Normal;
            var textDecoration = Contracts.Inlines.InlineTextDecoration.None;
            if (IsBold) 
            {
                fontWeight = Contracts.Inlines.InlineFontWeight.Bold;
            }

            if (IsItalic) 
            {
                fontStyle = Contracts.Inlines.InlineFontStyle.Italic;
            }

            if (IsUnderlined) 
            {
                textDecoration = Contracts.Inlines.InlineTextDecoration.Underline;
            }

            if (IsSubscript) 
            {
                fontVariant = Contracts.Inlines.InlineFontVariant.Subscript;
            }
            else if (IsSuperscript) 
            {
                fontVariant = Contracts.Inlines.InlineFontVariant.Superscript;
            }

            var inline = new Inlines.InlineTextViewModel(text, fontWeight, fontStyle, textDecoration, fontVariant);
            return new System.Collections.ObjectModel.ObservableCollection<Contracts.Inlines.IInlineBaseViewModel>() { inline };
        }

        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelTreeNavigationLink : Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink {
        
        private PanelTreeNavigationLink[] childLinkField;
        
        private PanelCondition[] itemsField;
        
        private string[] textField;
        
        private string resourceField;
        
        private string topicField;
        
        private string hrefField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IEnumerable<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink> ChildLinks {
            get => ChildLink?.Cast<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink>() ?? new System.Collections.Generic.List<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink>();
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Parameter => Href;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Title { get; private set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Id => Topic;

        public void UpdateTitle(Contracts.Xml.IXmlPanelResources resources) {
            Title = Resource == null ? Text?.First() :
                                       resources.GetString(Resource);
        }

        [System.Xml.Serialization.XmlElementAttribute("ChildLink")]
        public PanelTreeNavigationLink[] ChildLink {
            get {
                return this.childLinkField;
            }
            set {
                this.childLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items {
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
        public string Topic {
            get {
                return this.topicField;
            }
            set {
                this.topicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelTreeNavigator : Contracts.Xml.Schema.IXmlPanelTreeNavigator {
        
        private PanelTreeNavigationLink[] linkField;
        
        private string[] textField;
        
        private string resourceField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Title { get; private set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IEnumerable<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink> Links {
            get => Link?.Cast<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink>() ?? new System.Collections.Generic.List<Contracts.Xml.Schema.IXmlPanelTreeNavigatorLink>();
        }

        public void UpdateTitle(Contracts.Xml.IXmlPanelResources resources) {
            Title = Resource == null ? Text?.First() : resources.GetString(Resource);
        }

        [System.Xml.Serialization.XmlElementAttribute("Link")]
        public PanelTreeNavigationLink[] Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    [System.Xml.Serialization.XmlRootAttribute("XmlPanel", Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema", IsNullable=false)]
    public partial class XmlPanelSchema : Contracts.Xml.Schema.IXmlPanelSchema {
        PanelTreeNavigator navigatorField;

        private PanelContent[] contentField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IEnumerable<Contracts.Xml.Schema.IXmlPanelContent> Contents {
            get => Content?.Cast<Contracts.Xml.Schema.IXmlPanelContent>() ?? new System.Collections.Generic.List<Contracts.Xml.Schema.IXmlPanelContent>();
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Contracts.Xml.Schema.IXmlPanelTreeNavigator TreeNavigator => Navigator;

        public PanelTreeNavigator Navigator {
            get {
                return navigatorField;
            }
            set {
                navigatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public PanelContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public partial class PanelCondition {
        
        private string propertyField;
        
        private string isEqualToField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsEqualTo {
            get {
                return this.isEqualToField;
            }
            set {
                this.isEqualToField = value;
            }
        }
    }
}
