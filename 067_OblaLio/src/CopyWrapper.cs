/*
 * Wraps a definition for clipboard copy and returns it through the inherited Import, which also
 * hands back the id mapping that was used, starting from the fallback mapping.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable, XmlType]
    public class CopyWrapper : DefinitionClipboardWrapper<IDefinition>
    {
        protected CopyWrapper()
        {
        }

        public CopyWrapper(IDefinition def) : base(def)
        {
        }

        public IDefinition GetDefinition(IDefinitionParent parent, DefinitionIdMapping fallbackMapping, out DefinitionIdMapping mapping)
        {
            return this.Import(parent, fallbackMapping, out mapping);
        }
    }
}
