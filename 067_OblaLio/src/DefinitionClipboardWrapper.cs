/*
 * Carries a definition to or from the clipboard. The constructor keeps the definition to export,
 * which Definition exposes, while SetImportDefinition stores a parsed tree that Import later
 * attaches to a parent and hands back. Import consumes the tree, so each stored tree yields its
 * definition once; a second Import without a new SetImportDefinition returns null.
 */
using System;

namespace OblaLio
{
    [Serializable]
    [System.Xml.Serialization.XmlType("DefinitionClipboardWrapper")]
    public abstract class DefinitionClipboardWrapper<TDefinition> : DefinitionWrapper
        where TDefinition : class, IDefinition
    {
        [System.Xml.Serialization.XmlIgnore]
        private TDefinition export;
        [System.Xml.Serialization.XmlIgnore]
        private XmlDefinitionTree import;

        protected DefinitionClipboardWrapper()
        {
        }

        public DefinitionClipboardWrapper(TDefinition def)
        {
            export = def;
        }

        protected TDefinition Import(IDefinitionParent parent)
        {
            DefinitionIdMapping dummy;
            // No fallback mapping is passed, and the resulting id mapping is discarded.
            return Import(parent, null, out dummy);
        }

        protected TDefinition Import(IDefinitionParent parent, DefinitionIdMapping fallback,
            out DefinitionIdMapping mapping)
        {

            if (import == null)
            {
                // With no stored tree, both the result and the mapping are null.
                mapping = null;
                return null;
            }

            import.SetParent(parent, fallback, out mapping);
            TDefinition ret = (TDefinition) import.RealObject;
            import = null;

            return ret;
        }

        public IDefinition ImportedDefinition
        {
            // This reads the stored tree, so it is only usable between SetImportDefinition and the
            // Import that clears it.
            get { return import.RealObject; }
        }

        public override IDefinition Definition
        {
            get { return (IDefinition) export; }
        }

        public override void SetImportDefinition(XmlDefinitionTree tree)
        {
            import = tree;
        }
    }
}
