using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideMarkdown : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string[] textField;

        private string resourceField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => this.Items ?? new IMelmedexControlGuideCondition[0];

        /// <inheritdoc />
        public ObservableCollection<Inline> GetInlines(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
        {
            if (this.GetValidConditionsCount(properties) < 0)
            {
                return new ObservableCollection<Inline>();
            }

            return new ObservableCollection<Inline>(ParseImages(resources));
        }

        private IEnumerable<Inline> ParseImages(IMelmedexControlGuideResources resources)
        {
            var index = 0;

            var parameter = string.IsNullOrEmpty(this.Resource) ? string.Join(string.Empty, this.Text ?? new string[0]) : resources?.GetString(this.Resource) ?? string.Empty;

            var value = parameter;

            var matches = Regex.Matches(value, @"\!\[(\w*)\]\((\w*)\)");

            if (matches.Count > 0)
            {
                for (var i = 0; i < matches.Count; i++)
                {
                    var match = matches[i];

                    var text = value.Substring(index, match.Index - index);

                    if (text.Length > 0)
                    {
                        yield return new Run()
                        {
                            Text = text
                        };
                    }

                    index = match.Index + match.Length;

                    var parse = match.Groups[1].Value;

                    var link = match.Groups[2].Value;

                    var image = resources?.GetImage(link);

                    if (image != null)
                    {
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

                        yield return new InlineUIContainer(img);
                    }
                    else
                    {
                        yield return new Run()
                        {
                            Text = parse
                        };
                    }
                }
            }

            if (index < value.Length)
            {
                var text = value.Substring(index, value.Length - index);

                yield return new Run(text);
            }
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
    }
}
