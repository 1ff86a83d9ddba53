using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;
using Melmedex.Toolkit.Wpf.ViewModels.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Xml.Utilities;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public class PanelContent : IXmlPanelContent, IXmlPanelInline
    {

        private object[] itemsField;

        private string nameField;

        /// <summary>
        /// Root resource of the content for localization.
        /// </summary>
        [XmlIgnore]
        public string Id => Name;

        /// <Summary>Get a collection of inlines that represent this content definition.</Summary>
        public ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources)
        {
            var inlines = new List<IInlineBaseViewModel>();
            IXmlPanelInline lastInline = null;

            for(int i =0; i<(Items?.Length ?? 0); i++)
            {
                var inline = Items[i] as IXmlPanelInline;

                //Add a spacing separator before next element
                if(inline != null)
                {
                    if (lastInline is PanelParagraph)
                    {
                        inlines.Add(new InlineTextViewModel(XmlPanelSpacing.ParagraphSpacing)); //Add new paragraph semantic
                    }
                    else if(lastInline != null && !(lastInline is PanelHeading))
                    { 
                        inlines.Add(new InlineTextViewModel(XmlPanelSpacing.InlineSpacing)); //Add new part of a string split into inlines
                    }
                    inlines.AddRange(inline.GetInlines(resources));
                    lastInline = inline;
                    }
            }
            
            return new ObservableCollection<IInlineBaseViewModel>(inlines);
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Gif", typeof(PanelGif))]
        [System.Xml.Serialization.XmlElementAttribute("Heading", typeof(PanelHeading))]
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(PanelImage))]
        [System.Xml.Serialization.XmlElementAttribute("Link", typeof(PanelLink))]
        [System.Xml.Serialization.XmlElementAttribute("Markdown", typeof(PanelMarkdown))]
        [System.Xml.Serialization.XmlElementAttribute("Paragraph", typeof(PanelParagraph))]
        [System.Xml.Serialization.XmlElementAttribute("Requirement", typeof(PanelCondition))]
        [System.Xml.Serialization.XmlElementAttribute("Text", typeof(PanelText))]
        public object[] Items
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public class PanelGif : IXmlPanelInline
    {

        private PanelCondition[] itemsField;

        private string resourceField;

        /// <Summary>Get a collection of inlines that represent this element.</Summary>
        public ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources)
        {
            return new ObservableCollection<IInlineBaseViewModel>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items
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

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public class PanelHeading : IXmlPanelHeading, IXmlPanelInline
    {
        private PanelCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private PanelHeadingType typeField;

        private bool typeFieldSpecified;

        /// <Summary>Obtain the style / size associated to this heading.</Summary>
        public InlineHeadingSize HeadingSize
        {
            get
            {
                switch (Type)
                {
                    case PanelHeadingType.H1:
                        return InlineHeadingSize.H1;
                    case PanelHeadingType.H2:
                        return InlineHeadingSize.H2;
                    default:
                        return InlineHeadingSize.H3;
                }
            }
        }

        /// <Summary>Get a collection of inlines that represent this heading.</Summary>
        public ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources)
        {
            var text = !string.IsNullOrEmpty(Resource) ? resources?.GetString(Resource) ?? string.Empty : string.Join(string.Empty, Text);

            return new ObservableCollection<IInlineBaseViewModel>()
            {
                new InlineHeadingViewModel(text) { HeadingSize = HeadingSize },
                new InlineTextViewModel(XmlPanelSpacing.HeadingSpacing)
            };
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PanelHeadingType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public class PanelImage : IXmlPanelInline
    {

        private PanelCondition[] itemsField;

        private string resourceField;

        /// <Summary>Get a collection of inlines that represent this element.</Summary>
        public ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources)
        {
            var image = resources?.GetImage(Resource);

            var inline = new InlineImageViewModel
            {
                Image = image,
            };

            return new ObservableCollection<IInlineBaseViewModel>()
            {
                inline
            };
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items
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

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public class PanelLink : IXmlPanelInline
    {

        private PanelCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        private string hrefField;

        /// <Summary>Get a collection of inlines that represent this element.</Summary>
        public ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources)
        {
            return new ObservableCollection<IInlineBaseViewModel>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Requirement")]
        public PanelCondition[] Items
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
