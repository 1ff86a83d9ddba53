using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.Guides.Xml")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlGuideOutline))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlGuideHint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlGuideAnnotation))]
    public abstract class XmlGuideOutlineBase : IMelmedexControlGuideAnnotationBase, IMelmedexControlGuideConditionalItem
    {
        private string controlKeyField;

        private string nextTopicField;

        private bool exitsTopicField;

        private bool exitsTopicFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public abstract IEnumerable<IMelmedexControlGuideAnnotationHint> Hints { get; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Key => this.ControlKey;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Next => this.NextTopic;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual IEnumerable<IMelmedexControlGuideCondition> Conditions => new IMelmedexControlGuideCondition[0];

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool? ExitsHelp => this.ExitsTopicSpecified ? (bool?)this.ExitsTopic : null;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public virtual MelmedexControlGuideLeaderPosition Position => MelmedexControlGuideLeaderPosition.None;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ControlKey {
            get {
                return this.controlKeyField;
            }
            set {
                this.controlKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NextTopic {
            get {
                return this.nextTopicField;
            }
            set {
                this.nextTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ExitsTopic {
            get {
                return this.exitsTopicField;
            }
            set {
                this.exitsTopicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExitsTopicSpecified {
            get {
                return this.exitsTopicFieldSpecified;
            }
            set {
                this.exitsTopicFieldSpecified = value;
            }
        }
    }
}
