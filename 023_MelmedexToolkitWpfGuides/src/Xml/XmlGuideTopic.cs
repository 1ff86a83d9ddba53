namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideTopic : IMelmedexControlGuideTopic, IMelmedexControlGuideConditionalItem
    {
        
        private object[] itemsField;
        
        private string nameField;
        
        private string nextTopicField;

        /// <inheritdoc/>
        [XmlIgnore]
        public string Id => Name;

        /// <inheritdoc/>
        [XmlIgnore]
        public string Next => NextTopic;
        
        /// <inheritdoc/>
        [XmlIgnore]
        public IEnumerable<string> InvokingControl => Items?.Where((i) => i is XmlGuideInvoke).Cast<XmlGuideInvoke>().Select((s) => s.ControlKey) ?? new string[0];

        /// <inheritdoc/>
        [XmlIgnore]
        public IEnumerable<IMelmedexControlGuideCondition> Conditions => Items?.Where((i) => i is XmlGuideCondition).Cast<IMelmedexControlGuideCondition>() ?? new IMelmedexControlGuideCondition[0];

        /// <inheritdoc/>
        [XmlIgnore]
        public IEnumerable<IMelmedexControlGuideAnnotationBase> Guides =>
            (Items?
                    .Where((i) => i is XmlGuideAnnotation)?
                    .Cast<IMelmedexControlGuideAnnotationBase>() ?? new IMelmedexControlGuideAnnotationBase[0])
                .Concat(
                    Items?
                            .Where((i) => i is XmlGuideOutline)?
                            .Cast<IMelmedexControlGuideAnnotationBase>() ?? new IMelmedexControlGuideAnnotationBase[0]);

        /// <inheritdoc/>                            
        public IEnumerable<IMelmedexControlGuideCaption> Captions => Items?.Where((i) => i is XmlGuideCaption).Cast<IMelmedexControlGuideCaption>() ?? new IMelmedexControlGuideCaption[0];

        /// <inheritdoc/>
        public IMelmedexControlGuideNavigator Navigator => Items?.FirstOrDefault((i) => i is XmlGuideNavigator) as IMelmedexControlGuideNavigator;
        
        public static readonly IMelmedexControlGuideTopic Empty = new XmlGuideTopic();
        
        [XmlElement("Annotation", typeof(XmlGuideAnnotation))]
        [XmlElement("Caption", typeof(XmlGuideCaption))]
        [XmlElement("InvokeFrom", typeof(XmlGuideInvoke))]
        [XmlElement("Navigation", typeof(XmlGuideNavigator))]
        [XmlElement("Outline", typeof(XmlGuideOutline))]
        [XmlElement("Requirement", typeof(XmlGuideCondition))]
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
        
        [XmlAttribute()]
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
        
        [XmlAttribute()]
        public string NextTopic
        {
            get
            {
                return this.nextTopicField;
            }
            set
            {
                this.nextTopicField = value;
            }
        }
    }
}
