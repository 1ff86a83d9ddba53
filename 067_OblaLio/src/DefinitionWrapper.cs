using System;

namespace OblaLio
{
    /// <summary>
    /// Base class for wrappers for definitions (or definition trees).
    /// The wrappers are used to enforce lifetimes during import/export.
    /// </summary>
    [Serializable]
    public abstract class DefinitionWrapper : Disposable
    {
        /// <summary>
        /// The wrapped definition whose lifetime the wrapper enforces during import or export.
        /// </summary>
        public abstract IDefinition Definition { get; }

        /// <summary>
        /// Attaches the XML tree read on import to this wrapper.
        /// </summary>
        public abstract void SetImportDefinition(XmlDefinitionTree tree);
    }
}
