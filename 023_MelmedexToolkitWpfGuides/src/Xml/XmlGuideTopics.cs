namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="Melmedex.Toolkit.Wpf.Guides.Xml")]
    [XmlRootAttribute("GuidedHelp", Namespace="Melmedex.Toolkit.Wpf.Guides.Xml", IsNullable=false)]
    public class XmlGuideTopics
    {
        
        private XmlGuideTopic[] topicField;
        
        [XmlElement("Topic")]
        public XmlGuideTopic[] Topic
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
    }
}
