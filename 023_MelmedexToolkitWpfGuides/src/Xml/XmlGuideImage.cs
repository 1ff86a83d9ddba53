using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideImage : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string resourceField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions
        {
            get => this.Items ?? new IMelmedexControlGuideCondition[0];
        }

        /// <inheritdoc />
        public ObservableCollection<Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if (this.GetValidConditionsCount(properties) < 0)
            {
                return new ObservableCollection<Inline>();
            }

            ImageSource image = resources?.GetImage(this.Resource);

            Image img = new Image()
            {
                Source = image
            };

            if (image is BitmapImage bmpImage)
            {
                img.MaxWidth = bmpImage.PixelWidth;
                img.MaxHeight = bmpImage.PixelHeight;
            }
            else
            {
                img.MaxHeight = 16;
                img.MaxWidth = 16;
            }

            InlineUIContainer uiContainer = new InlineUIContainer(img);

            return new ObservableCollection<Inline>() { uiContainer };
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
}
