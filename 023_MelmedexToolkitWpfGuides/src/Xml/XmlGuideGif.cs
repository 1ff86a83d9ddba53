using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Documents;

using Melmedex.Toolkit.Wpf.Guides.Overlay;

using Documents = System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Represents an animated GIF.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public partial class XmlGuideGif : IMelmedexControlGuideInline, IMelmedexControlGuideConditionalItem
    {
        private XmlGuideCondition[] itemsField;

        private string resourceField;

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

        /// <summary>
        /// Gets the collection of inlines representing this element's content.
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

            return new ObservableCollection<Documents.Inline>()
            {
                new InlineUIContainer(new MelmedexControlGuideGif(resources.GetAnimatedGif(Resource)))
            };
        }
    }
}
