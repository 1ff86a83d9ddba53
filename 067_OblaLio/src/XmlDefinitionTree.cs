/*
 * An XML element for a definition tree that records which document its definition came from and
 * attaches it to a new parent on import. When writing, it puts the source document's key from the
 * owner document's reference map into a "doc" attribute, and DocumentKey parses that key back when
 * reading. Objects whose definition ids need remapping register through AddReference. SetParent
 * imports the tree through the reference map, remaps each registered object, adds the result to
 * the parent and then runs the follow-up actions the remapping returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace OblaLio
{
    public class XmlDefinitionTree : Definition.XmlElement
    {
        public XmlDefinitionTree(IDefinition def, XmlDefinitionDocument doc) : base(def, doc)
        {
        }

        protected internal XmlDefinitionTree(Type type, XmlDefinitionDocument doc) : base(type, doc)
        {
        }

        public new XmlDefinitionDocument OwnerDocument => (XmlDefinitionDocument)base.OwnerDocument;

        private int? docKey = null;

        internal int DocumentKey
        {
            get
            {
                if (this.docKey == null)
                {
                    int result;
                    string str = GetAttribute("doc");
                    // A missing or non-numeric attribute gives -1; the result is cached, so later
                    // changes to the attribute are not seen.
                    this.docKey = (int.TryParse(str, out result) ? (int?)result : -1);
                }
                return this.docKey.Value;
            }
        }

        public override void WriteContentTo(XmlWriter w)
        {
            // Without a reference map nothing is written: neither the doc attribute nor the base
            // content.
            if (OwnerDocument.ReferenceMap == null)
            {
                return;
            }
            int documentKey = OwnerDocument.ReferenceMap.GetDocumentKey(RealObject.Document);
            w.WriteAttributeString("doc", documentKey.ToString());
            base.WriteContentTo(w);
        }

        private List<IHasDefinitionId> references;

        /// <summary>
        /// Calls the action with the definition of this element, then with those of the nested
        /// definition elements, parents before children.
        /// </summary>
        internal void ForEachTreeElement(Action<IDefinition> action)
        {
            ForEachTreeElement(this, action);
        }

        private static void ForEachTreeElement(Definition.XmlElement element, Action<IDefinition> action)
        {
            // Pre-order: the element's own definition comes first, then each child subtree in
            // turn.
            action(element.RealObject);
            foreach (Definition.XmlElement child in element.WalkChildElements<Definition.XmlElement>())
                ForEachTreeElement(child, action);
        }

        internal void AddReference(IHasDefinitionId refObj)
        {
            if (this.references == null)
            {
                this.references = new List<IHasDefinitionId>();
            }
            this.references.Add(refObj);
        }

        public void SetParent(IDefinitionParent parent)
        {
            DefinitionIdMapping defIdMap;
            this.SetParent(parent, null, out defIdMap);
        }

        public void SetParent(IDefinitionParent parent, DefinitionIdMapping fallback, out DefinitionIdMapping mapping)
        {
            Argument.IsNotNull(nameof(parent), parent);
            // Each early exit leaves the tree unattached to the parent and returns a null mapping,
            // so a tree with no registered references is never imported.
            if (this.references == null)
            {
                mapping = null;
                return;
            }
            var persistId = parent.Document;
            if (persistId == null)
            {
                mapping = null;
                return;
            }
            var documentReference = this.OwnerDocument.ReferenceMap[this.DocumentKey];
            if (documentReference == null)
            {
                mapping = null;
                return;
            }
            // During import the element's ParentId is its own DefinitionId; it becomes the
            // parent's Id only after the import and PostSerializeDef.
            this.ParentId = this.DefinitionId;
            var idMapping = documentReference.Import(this, persistId, fallback);
            // ToArray runs every RemapContents now, before the definition joins the parent, while
            // the follow-up actions they return wait until after AddChild.
            var actionsAfterRemap = (from refObj in this.references select refObj.RemapContents(idMapping)).ToArray();
            var result = RealObject;
            ((Document)persistId).PostSerializeDef(result.Id, parent.Family);
            this.ParentId = parent.Id;
            parent.AddChild(result);
            mapping = idMapping;
            foreach (var action in actionsAfterRemap)
            {
                if (action != null)
                {
                    action();
                }
            }
            // OnRemapped runs on every reference only after all follow-up actions; null follow-ups
            // are skipped in the loop above.
            foreach (IHasDefinitionId type in this.references)
            {
                type.OnRemapped();
            }
        }
    }
}
