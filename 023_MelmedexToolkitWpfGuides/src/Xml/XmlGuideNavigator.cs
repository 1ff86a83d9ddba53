using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideNavigator : IMelmedexControlGuideNavigator
    {
        private XmlGuideNavigationLink[] homeTopicField;

        private XmlGuideNavigationLink[] nextTopicField;

        private XmlGuideNavigationLink[] lastTopicField;

        private XmlGuideNavigationLink[] parentTopicField;

        private XmlGuideNavigationLink[] childTopicField;

        private XmlGuideNavigationLink[] relatedTopicField;

        private XmlGuideProgress[] progressField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Children => this.ChildTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Next => this.NextTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Last => this.LastTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Parent => this.ParentTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Home => this.HomeTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideNavigatorLink> Related => this.RelatedTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEnumerable<IMelmedexControlGuideProgress> ProgressIndicator => this.Progress;

        [System.Xml.Serialization.XmlElementAttribute("HomeTopic")]
        public XmlGuideNavigationLink[] HomeTopic {
            get {
                return this.homeTopicField;
            }
            set {
                this.homeTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NextTopic")]
        public XmlGuideNavigationLink[] NextTopic {
            get {
                return this.nextTopicField;
            }
            set {
                this.nextTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LastTopic")]
        public XmlGuideNavigationLink[] LastTopic {
            get {
                return this.lastTopicField;
            }
            set {
                this.lastTopicField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ParentTopic")]
        public XmlGuideNavigationLink[] ParentTopic {
            get {
                return this.parentTopicField;
            }
            set {
                this.parentTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ChildTopic")]
        public XmlGuideNavigationLink[] ChildTopic
        {
            get {
                return this.childTopicField;
            }
            set {
                this.childTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RelatedTopic")]
        public XmlGuideNavigationLink[] RelatedTopic {
            get {
                return this.relatedTopicField;
            }
            set {
                this.relatedTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Progress")]
        public XmlGuideProgress[] Progress
        {
            get
            {
                return this.progressField;
            }
            set
            {
                this.progressField = value;
            }
        }
    }
}
