using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Melmedex.Toolkit.Wpf.Guides.Xml")]
    public class XmlGuideOutline : XmlGuideOutlineBase
    {
        private XmlGuideHint[] hintField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override IEnumerable<IMelmedexControlGuideAnnotationHint> Hints => this.Hint ?? new IMelmedexControlGuideAnnotationHint[0];

        [System.Xml.Serialization.XmlElementAttribute("Hint")]
        public XmlGuideHint[] Hint {
            get {
                return this.hintField;
            }
            set {
                this.hintField = value;
            }
        }
    }
}
